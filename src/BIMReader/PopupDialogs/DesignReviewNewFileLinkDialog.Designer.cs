namespace BIMReader.PopupDialogs
{
    partial class DesignReviewNewFileLinkDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.loadSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.fileLocatorButton = new System.Windows.Forms.Button();
            this.fileNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.filenameTextBox = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.filenameTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(324, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Please select a BIM data filename to link to this save file.";
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Location = new System.Drawing.Point(427, 106);
            this.cancelSimpleButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(66, 28);
            this.cancelSimpleButton.TabIndex = 27;
            this.cancelSimpleButton.Text = "Cancel";
            // 
            // loadSimpleButton
            // 
            this.loadSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loadSimpleButton.Location = new System.Drawing.Point(355, 106);
            this.loadSimpleButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadSimpleButton.Name = "loadSimpleButton";
            this.loadSimpleButton.Size = new System.Drawing.Size(66, 28);
            this.loadSimpleButton.TabIndex = 26;
            this.loadSimpleButton.Text = "Load";
            this.loadSimpleButton.Click += new System.EventHandler(this.loadSimpleButton_Click);
            // 
            // fileLocatorButton
            // 
            this.fileLocatorButton.Location = new System.Drawing.Point(465, 63);
            this.fileLocatorButton.Name = "fileLocatorButton";
            this.fileLocatorButton.Size = new System.Drawing.Size(28, 24);
            this.fileLocatorButton.TabIndex = 25;
            this.fileLocatorButton.Text = "...";
            this.fileLocatorButton.UseVisualStyleBackColor = true;
            this.fileLocatorButton.Click += new System.EventHandler(this.fileLocatorButton_Click);
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Location = new System.Drawing.Point(13, 67);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(57, 16);
            this.fileNameLabel.TabIndex = 23;
            this.fileNameLabel.Text = "Filename:";
            // 
            // filenameTextBox
            // 
            this.filenameTextBox.Location = new System.Drawing.Point(92, 64);
            this.filenameTextBox.Name = "filenameTextBox";
            this.filenameTextBox.Size = new System.Drawing.Size(368, 22);
            this.filenameTextBox.TabIndex = 24;
            // 
            // DesignReviewNewFileLinkDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 146);
            this.Controls.Add(this.cancelSimpleButton);
            this.Controls.Add(this.loadSimpleButton);
            this.Controls.Add(this.fileLocatorButton);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.filenameTextBox);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DesignReviewNewFileLinkDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select BIM Data File";
            ((System.ComponentModel.ISupportInitialize)(this.filenameTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        internal DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        internal DevExpress.XtraEditors.SimpleButton loadSimpleButton;
        private System.Windows.Forms.Button fileLocatorButton;
        private DevExpress.XtraEditors.LabelControl fileNameLabel;
        private DevExpress.XtraEditors.TextEdit filenameTextBox;
    }
}
