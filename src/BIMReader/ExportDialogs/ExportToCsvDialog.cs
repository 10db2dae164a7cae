/*
 * Lets the user pick a folder and file name and writes a CSV report built from a DWF object tree.
 * On load it fills both boxes from a path it forms by reading InstDataPath from the Global section
 * of off.ini through the Win32 profile API. Export builds the report and stops if there is none.
 * It then forms a .csv path, creates the folder, asks before overwriting and constructs
 * CsvExporter. The folder button only changes the directory box, which Export reads later.
 */
using System;

using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;
using System.IO;

using BIMReaderCommon;

namespace BIMReader.ExportDialogs
{
    public class ExportToCsvDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Root of the tree to export. It is kept from the constructor and read only when Export is
        /// clicked.
        /// </summary>
        private BIMReaderCommon.DWFObject rootObject;

        public ExportToCsvDialog(BIMReaderCommon.DWFObject rootObject)
        {
            InitializeComponent();
            this.rootObject = rootObject;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            string errorText;
            string csvFilePath = GetESWBimReaderCSVPath(out errorText);

            // An empty result means the lookup threw. errorText is then ignored and the boxes keep
            // their designer values.
            if (csvFilePath != string.Empty)
            {
                directoryTextBox.Text = Path.GetDirectoryName(csvFilePath);
                fileNameTextBox.Text = Path.GetFileName(csvFilePath);
            }
        }

        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnString, int nSize, string lpFilename);

        /// <summary>
        /// Public and static, so it can be called without a dialog. Any exception gives an empty
        /// return and puts its message in errorText.
        /// </summary>
        public static string GetESWBimReaderCSVPath(out string errorText)
        {
            errorText = string.Empty;
            try
            {
                string dataDirectory = new String(' ', 1024);
                GetPrivateProfileString("Global", "InstDataPath", "", dataDirectory, 1024, "off.ini");
                // The API ends its text with a null character, so only the part before the first
                // '\0' is kept.
                dataDirectory = dataDirectory.Split('\0')[0];

                // For a data path of D:\Data this yields D:\Data\bimreader\bimreaderinfo.csv.
                return Path.Combine(dataDirectory, "bimreader\\bimreaderinfo.csv");
            }
            catch (Exception e)
            {
                errorText = e.Message;
                return string.Empty;
            }
        }
        private void ExportSimpleButton_Click(object sender, EventArgs e)
        {
                BIMReaderForms.ExportDialogs.DwfExportDataFormat exportDwfDataFormat = new BIMReaderForms.ExportDialogs.DwfExportDataFormat(this.rootObject);
                // This variant leaves out leaf items. A null result stops Export before any path
                // is checked.
                BIMExcelExport.ReportLineItem table = exportDwfDataFormat.GetExportDataWithoutLeaves();

                if (table == null)
                {
                    XtraMessageBox.Show("There is no data to export.");
                    return;
                }

                // Any extension the user types is replaced: report.txt and report both become
                // report.csv.
                string fullPath = Path.Combine(this.directoryTextBox.Text, Path.GetFileNameWithoutExtension(this.fileNameTextBox.Text) + ".csv");
                // If either box is empty, nothing is written and no message is shown.
                if (this.directoryTextBox.Text != string.Empty && this.fileNameTextBox.Text != string.Empty)
                {
                    if (!Directory.Exists(this.directoryTextBox.Text))
                    {
                        Directory.CreateDirectory(this.directoryTextBox.Text);
                    }
                    // The prompt appears only when the file exists. Answering No returns and
                    // leaves the file untouched.
                    if (File.Exists(fullPath) && (XtraMessageBox.Show(string.Format("The file {0} already exists. Are you sure you wish to overwrite the file?", fullPath), "File Exists", MessageBoxButtons.YesNo) == DialogResult.No))
                    {
                        return;
                    }

                    // Only the constructor is called and the instance is not kept. The Show
                    // Details check box value is passed through.
                    new BIMExcelExport.CsvExporter(fullPath, table, this.showDetailsCheckBox.Checked);

                    // Reached only when the constructor returns without throwing.
                    XtraMessageBox.Show(string.Format("The csv has been exported correctly to {0}", fullPath));
                }
        }

        private void fileLocatorButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog filePathDialog = new FolderBrowserDialog())
            {
                filePathDialog.SelectedPath = this.directoryTextBox.Text;
                // Cancelling the browser leaves the directory box as it was.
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

        /// <summary>
        /// Show Details starts checked. Export is the form's AcceptButton, so Enter triggers it.
        /// Cancel carries DialogResult.Cancel and is the form's CancelButton, so Escape acts like
        /// clicking it.
        /// </summary>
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
            // ExportToCsvDialog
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
            this.Name = "ExportToCsvDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export To CSV";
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
