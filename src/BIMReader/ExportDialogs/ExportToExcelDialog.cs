/*
 * Lets the user pick a folder and file name and exports a report built from a DWF object tree to
 * Excel. On load the directory box is filled from the saved default DWF directory. Export builds
 * the report using both check box options and forms a .xls path. It creates the folder, asks
 * before overwriting, checks that Excel is registered and finally constructs ExcelExporter. Unlike
 * the CSV dialog, empty boxes do not stop the export; the exporter then gets an empty path.
 */
using System;

using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;

using System.IO;

using BIMReaderCommon;


namespace BIMReader.ExportDialogs
{
    public class ExportToExcelDialog : DevExpress.XtraEditors.XtraForm
    {
        private BIMReaderCommon.DWFObject rootObject;

        public ExportToExcelDialog(BIMReaderCommon.DWFObject rootObject)
        {
            InitializeComponent();
            this.rootObject = rootObject;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // GetDirectoryName returns the parent unless the stored value ends with a separator:
            // C:\A\B gives C:\A, while C:\A\B\ gives C:\A\B.
            this.directoryTextBox.Text = Path.GetDirectoryName(BimOptions.LoadOptions().DefaultDWFDirectory);
        }

        private void ExportSimpleButton_Click(object sender, EventArgs e)
        {
                BIMReaderForms.ExportDialogs.DwfExportDataFormat exportDwfDataFormat = new BIMReaderForms.ExportDialogs.DwfExportDataFormat(this.rootObject);
                // Both check boxes shape the report here, including the separate-groups option.
                BIMExcelExport.ReportLineItem table = exportDwfDataFormat.GetExportData(this.separateResultsCheckEdit.Checked, this.showDetailsCheckBox.Checked);

                if (table == null)
                {
                    XtraMessageBox.Show("There is no data to export.");
                    return;
                }

                // Any typed extension is replaced, so report.txt becomes report.xls.
                string fullPath = Path.Combine(this.directoryTextBox.Text, Path.GetFileNameWithoutExtension(this.fileNameTextBox.Text) + ".xls");
                if (this.directoryTextBox.Text != string.Empty && this.fileNameTextBox.Text != string.Empty)
                {
                    if (!Directory.Exists(this.directoryTextBox.Text))
                    {
                        Directory.CreateDirectory(this.directoryTextBox.Text);
                    }
                    if (File.Exists(fullPath) && (XtraMessageBox.Show(string.Format("The file {0} already exists. Are you sure you wish to overwrite the file?", fullPath), "File Exists", MessageBoxButtons.YesNo) == DialogResult.No))
                    {
                        return;
                    }
                }
                else
                {
                    // An empty box clears the path instead of stopping. The folder and overwrite
                    // steps are skipped and the exporter still runs.
                    fullPath = string.Empty;
                }

                // This check runs after the overwrite prompt, so a user may confirm overwriting
                // and then be told Excel is missing.
                if (BIMReaderForms.ComTypes.GetTypeFromProgID("Excel.Application") == null)
                {
                    XtraMessageBox.Show("The trade items cannot be exported because Microsoft Excel is not installed on the computer.");
                    return;
                }

                // Only the constructor is called and no confirmation message is shown here.
                new BIMExcelExport.ExcelExporter(fullPath, table, this.showDetailsCheckBox.Checked);
        }

        private void fileLocatorButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog filePathDialog = new FolderBrowserDialog())
            {
                // The browser opens at the current directory box text. Cancelling leaves that text
                // unchanged.
                filePathDialog.SelectedPath = this.directoryTextBox.Text;
                if (filePathDialog.ShowDialog(this.Owner) == DialogResult.OK)
                {
                    this.directoryTextBox.Text = filePathDialog.SelectedPath;
                }
            }
        }

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fileLocatorButton = new System.Windows.Forms.Button();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.fileNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.directoryTextBox = new DevExpress.XtraEditors.TextEdit();
            this.fileNameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.separateResultsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.showDetailsCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.directoryTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separateResultsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showDetailsCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // fileLocatorButton
            // 
            this.fileLocatorButton.Location = new System.Drawing.Point(448, 39);
            this.fileLocatorButton.Name = "fileLocatorButton";
            this.fileLocatorButton.Size = new System.Drawing.Size(28, 24);
            this.fileLocatorButton.TabIndex = 18;
            this.fileLocatorButton.Text = "...";
            this.fileLocatorButton.UseVisualStyleBackColor = true;
            this.fileLocatorButton.Click += new System.EventHandler(this.fileLocatorButton_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 16);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Directory:";
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Location = new System.Drawing.Point(17, 15);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(57, 16);
            this.fileNameLabel.TabIndex = 14;
            this.fileNameLabel.Text = "Filename:";
            // 
            // directoryTextBox
            // 
            this.directoryTextBox.Location = new System.Drawing.Point(136, 40);
            this.directoryTextBox.Name = "directoryTextBox";
            this.directoryTextBox.Size = new System.Drawing.Size(307, 22);
            this.directoryTextBox.TabIndex = 17;
            // 
            // fileNameTextBox
            // 
            this.fileNameTextBox.Location = new System.Drawing.Point(136, 12);
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.Size = new System.Drawing.Size(337, 22);
            this.fileNameTextBox.TabIndex = 15;
            // 
            // separateResultsCheckEdit
            // 
            this.separateResultsCheckEdit.Location = new System.Drawing.Point(134, 94);
            this.separateResultsCheckEdit.Name = "separateResultsCheckEdit";
            this.separateResultsCheckEdit.Properties.Caption = "Separate group for each result type";
            this.separateResultsCheckEdit.Size = new System.Drawing.Size(340, 21);
            this.separateResultsCheckEdit.TabIndex = 20;
            // 
            // showDetailsCheckBox
            // 
            this.showDetailsCheckBox.EditValue = true;
            this.showDetailsCheckBox.Location = new System.Drawing.Point(134, 70);
            this.showDetailsCheckBox.Name = "showDetailsCheckBox";
            this.showDetailsCheckBox.Properties.Caption = "Show Details Report";
            this.showDetailsCheckBox.Size = new System.Drawing.Size(340, 21);
            this.showDetailsCheckBox.TabIndex = 19;
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Location = new System.Drawing.Point(408, 162);
            this.cancelSimpleButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(66, 28);
            this.cancelSimpleButton.TabIndex = 22;
            this.cancelSimpleButton.Text = "Cancel";
            // 
            // exportSimpleButton
            // 
            this.exportSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportSimpleButton.Location = new System.Drawing.Point(336, 162);
            this.exportSimpleButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.exportSimpleButton.Name = "exportSimpleButton";
            this.exportSimpleButton.Size = new System.Drawing.Size(66, 28);
            this.exportSimpleButton.TabIndex = 21;
            this.exportSimpleButton.Text = "Export";
            this.exportSimpleButton.Click += new System.EventHandler(this.ExportSimpleButton_Click);
            // 
            // ExportToExcelDialog
            // 
            this.AcceptButton = this.exportSimpleButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelSimpleButton;
            this.ClientSize = new System.Drawing.Size(485, 203);
            this.Controls.Add(this.cancelSimpleButton);
            this.Controls.Add(this.exportSimpleButton);
            this.Controls.Add(this.fileLocatorButton);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.directoryTextBox);
            this.Controls.Add(this.fileNameTextBox);
            this.Controls.Add(this.separateResultsCheckEdit);
            this.Controls.Add(this.showDetailsCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExportToExcelDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export To Excel";
            ((System.ComponentModel.ISupportInitialize)(this.directoryTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separateResultsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showDetailsCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        internal DevExpress.XtraEditors.SimpleButton exportSimpleButton;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button fileLocatorButton;
        private LabelControl labelControl1;
        private LabelControl fileNameLabel;
        private TextEdit directoryTextBox;
        private TextEdit fileNameTextBox;
        private CheckEdit separateResultsCheckEdit;
        private CheckEdit showDetailsCheckBox;

        #endregion
    }
}
