/*
 * Shows a fixed dialog with the program's name and the running assembly's version; its OK button
 * serves as both accept and cancel.
 */
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BIMReaderForms.AboutBox
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class BIMAboutBox : XtraForm
    {
        private LabelControl productLabelControl;
        private LabelControl versionLabelControl;
        private SimpleButton okSimpleButton;

        public BIMAboutBox()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates this label and leaves its text empty.
            this.versionLabelControl.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            this.productLabelControl = new LabelControl();
            this.versionLabelControl = new LabelControl();
            this.okSimpleButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // productLabelControl
            // 
            this.productLabelControl.Location = new System.Drawing.Point(16, 16);
            this.productLabelControl.Name = "productLabelControl";
            this.productLabelControl.Size = new System.Drawing.Size(260, 16);
            this.productLabelControl.Text = "BIM Reader";
            // 
            // versionLabelControl
            // 
            this.versionLabelControl.Location = new System.Drawing.Point(16, 40);
            this.versionLabelControl.Name = "versionLabelControl";
            this.versionLabelControl.Size = new System.Drawing.Size(260, 16);
            // 
            // okSimpleButton
            // 
            this.okSimpleButton.DialogResult = DialogResult.OK;
            this.okSimpleButton.Location = new System.Drawing.Point(201, 72);
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Size = new System.Drawing.Size(75, 26);
            this.okSimpleButton.Text = "OK";
            // 
            // BIMAboutBox
            // 
            this.AcceptButton = this.okSimpleButton;
            this.CancelButton = this.okSimpleButton;
            this.ClientSize = new System.Drawing.Size(292, 110);
            this.Controls.Add(this.productLabelControl);
            this.Controls.Add(this.versionLabelControl);
            this.Controls.Add(this.okSimpleButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BIMAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About BIM Reader";
            this.ResumeLayout(false);
        }
    }
}
