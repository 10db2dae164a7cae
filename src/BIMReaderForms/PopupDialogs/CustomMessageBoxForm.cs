/*
 * Builds in code a label, a stretching grid and an OK button; the grid and its view are public so
 * callers can fill them.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BIMReaderForms.PopupDialogs
{
    /// <summary>
    /// A message with a read-only grid under it, closed by its OK button; used to list the
    /// duplicated objects a merge ignored.
    /// </summary>
    public class CustomMessageBoxForm : XtraForm
    {
        public DevExpress.XtraGrid.GridControl gridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private LabelControl messageLabelControl;
        private SimpleButton okSimpleButton;

        public CustomMessageBoxForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Escape each close the form
        /// with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.messageLabelControl = new LabelControl();
            this.okSimpleButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // messageLabelControl
            // 
            this.messageLabelControl.Location = new System.Drawing.Point(12, 12);
            this.messageLabelControl.Name = "messageLabelControl";
            this.messageLabelControl.Size = new System.Drawing.Size(360, 16);
            this.messageLabelControl.Text = "Duplicated objects were found and ignored:";
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControl1.Location = new System.Drawing.Point(12, 34);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(360, 180);
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // okSimpleButton
            // 
            this.okSimpleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okSimpleButton.DialogResult = DialogResult.OK;
            this.okSimpleButton.Location = new System.Drawing.Point(297, 222);
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Size = new System.Drawing.Size(75, 26);
            this.okSimpleButton.Text = "OK";
            // 
            // CustomMessageBoxForm
            // 
            this.AcceptButton = this.okSimpleButton;
            this.CancelButton = this.okSimpleButton;
            this.ClientSize = new System.Drawing.Size(384, 260);
            this.Controls.Add(this.messageLabelControl);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.okSimpleButton);
            this.Name = "CustomMessageBoxForm";
            this.ShowInTaskbar = false;
            this.Text = "Duplicates ignored";
            this.ResumeLayout(false);
        }
    }
}
