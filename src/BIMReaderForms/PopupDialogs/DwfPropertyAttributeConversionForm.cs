/*
 * Lays out in code a grid that grows with the form, above Change and Cancel buttons kept at its
 * bottom right.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BIMReaderForms.PopupDialogs
{
    /// <summary>
    /// The Convert dialog: a grid of the model's dimension attributes, each with the unit to
    /// convert it to. Its controller handles the two buttons.
    /// </summary>
    public class DwfPropertyAttributeConversionForm : XtraForm
    {
        public DevExpress.XtraGrid.GridControl attributeConvertGridControl;
        public SimpleButton changeButton;
        public SimpleButton cancelButton;
        private DevExpress.XtraGrid.Views.Grid.GridView attributeConvertGridView;

        public DwfPropertyAttributeConversionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No DialogResult, AcceptButton or CancelButton is set, so neither clicks nor Enter nor
        /// Escape close the form by themselves.
        /// </summary>
        private void InitializeComponent()
        {
            this.attributeConvertGridControl = new DevExpress.XtraGrid.GridControl();
            this.attributeConvertGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.changeButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // attributeConvertGridControl
            // 
            this.attributeConvertGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.attributeConvertGridControl.Location = new System.Drawing.Point(12, 12);
            this.attributeConvertGridControl.MainView = this.attributeConvertGridView;
            this.attributeConvertGridControl.Name = "attributeConvertGridControl";
            this.attributeConvertGridControl.Size = new System.Drawing.Size(460, 240);
            this.attributeConvertGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.attributeConvertGridView});
            // 
            // attributeConvertGridView
            // 
            this.attributeConvertGridView.GridControl = this.attributeConvertGridControl;
            this.attributeConvertGridView.Name = "attributeConvertGridView";
            // 
            // changeButton
            // 
            this.changeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.changeButton.Location = new System.Drawing.Point(316, 262);
            this.changeButton.Name = "changeButton";
            this.changeButton.Size = new System.Drawing.Size(75, 26);
            this.changeButton.Text = "Change";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new System.Drawing.Point(397, 262);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 26);
            this.cancelButton.Text = "Cancel";
            // 
            // DwfPropertyAttributeConversionForm
            // 
            this.ClientSize = new System.Drawing.Size(484, 300);
            this.Controls.Add(this.attributeConvertGridControl);
            this.Controls.Add(this.changeButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "DwfPropertyAttributeConversionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Convert Units";
            this.ResumeLayout(false);
        }
    }
}
