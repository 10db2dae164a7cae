/*
 * Modal dialog that collects a BIM data filename, typed in or picked with a file browser, and
 * accepts it only when the file exists. Load closes the dialog with OK, first asking for
 * confirmation when the file is larger than five million bytes; the caller then reads Filename.
 * Cancel closes it through the button's own DialogResult.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BIMReader.PopupDialogs
{
    public partial class DesignReviewNewFileLinkDialog : XtraForm
    {
        public DesignReviewNewFileLinkDialog()
        {
            InitializeComponent();
        }

        public string Filename
        {
            get { return filenameTextBox.Text; }
            set { filenameTextBox.Text = value; }
        }

        /// <summary>
        /// FileInfo.Length throws for a missing file and the constructor throws for an empty or
        /// malformed path; both land in the catch, which keeps the dialog open. Answering No to the
        /// size prompt also leaves it open.
        /// </summary>
        private void loadSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                var f = new System.IO.FileInfo(Filename);

                if (f.Length > 5000000 &&
                    XtraMessageBox.Show("The file you want to display will require substantial processing time to display. This is approximately 2 minutes for a 5MB to 45 minutes for a 15MB model. Are you sure you wish to load the display?\n Note: The design review will give little visual feedback until it is rendered, please be patient.", "Design Review load time may be lengthly",
                                        MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                DialogResult = DialogResult.OK;
            }
            catch
            {
                XtraMessageBox.Show("The file selected is not valid, please enter a valid filename.");
                return;
            }
        }

        /// <summary>
        /// Only copies the chosen path into the text box; it neither checks the file nor closes the
        /// dialog.
        /// </summary>
        private void fileLocatorButton_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "bim files (*.dwf;*.dwfx)|*.dwf;*.dwfx|dwfx files (*.dwfx)|*.dwfx|dwf files (*.dwf)|*.dwf|All files (*.*)|*.*";

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                Application.DoEvents();
                Filename = dlg.FileName;
            }
        }
    }
}
