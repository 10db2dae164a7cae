/*
 * Shows a BimOptions instance for editing and, on OK, writes the edited values back into that same
 * instance and saves it. The constructor builds the mapping DataTable. OnLoad stacks every content
 * panel in one spot and then fills the editors through LoadOptions. Choosing a tree node hides
 * every panel and shows the one whose root caption matches, and the Logging node's children are
 * read from disk on first expansion only. OK checks the directories and mapping rows, changes the
 * options only if every check passes, then saves them.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using BIMReader.Logging;
using Galretia.SkinUtilities;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace BIMReader.PopupDialogs
{
    public partial class OptionsDialog : XtraForm
    {
        /// <summary>
        /// The caller's instance: every write here, including Restore Defaults, changes that object
        /// directly.
        /// </summary>
        private BimOptions options;
        /// <summary>
        /// Set after the Logging node is first filled, so later expansions keep the file list read
        /// that first time.
        /// </summary>
        private bool loggingLoaded = false;
        /// <summary>
        /// Columns are Property, DisplayAs and Units in that order; okSimpleButton_Click reads them
        /// by index 0, 1 and 2, so the order must not change.
        /// </summary>
        private DataTable mappingTable;

        public OptionsDialog(BimOptions options)
        {
            this.InitializeComponent();

            this.options = options;

            // Created once and kept; LoadOptions only clears its rows, so the grid stays bound to
            // this one table.
            mappingTable = new DataTable();
            mappingTable.Columns.Add(new DataColumn("Property"));
            mappingTable.Columns.Add(new DataColumn("DisplayAs"));
            mappingTable.Columns.Add(new DataColumn("Units"));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Docking every content panel to Fill stacks them in the same area, so visibility
            // alone picks the one shown; General starts visible to match the first tree node.
            this.generalPanelControl.Dock = DockStyle.Fill;
            this.generalPanelControl.Visible = true;

            this.loggingMemoEdit.Dock = DockStyle.Fill;
            this.loggingMemoEdit.Visible = false;

            this.childPanelControl.Dock = DockStyle.Fill;
            this.childPanelControl.Visible = true;

            this.displayAsMappingPanelControl.Dock = DockStyle.Fill;
            this.displayAsMappingPanelControl.Visible = false;

            this.designReviewPanelControl.Dock = DockStyle.Fill;
            this.designReviewPanelControl.Visible = false;

            // Called after the docking above so the editors are filled in their final layout.
            this.LoadOptions();
        }

        private void LoadOptions()
        {
            this.projectDirectoryTextEdit.Text = this.options.DefaultDWFDirectory;
            this.takeoffDirectoryTextEdit.Text = this.options.DefaultTakeoffDirectory;

            // Cleared first because Restore Defaults calls this again and would otherwise add
            // every skin name twice.
            this.skinComboBoxEdit.Properties.Items.Clear();

            foreach (var s in SkinUtility.GetSkinDisplayNames())
            {
                this.skinComboBoxEdit.Properties.Items.Add(s);
            }

            this.skinComboBoxEdit.SelectedItem = this.options.Skin;
            // Sizes the drop-down to the item count so it opens without scrolling; with 12 skins
            // it shows 12 rows.
            this.skinComboBoxEdit.Properties.DropDownRows = this.skinComboBoxEdit.Properties.Items.Count;

            // enableMappingsCheckEdit is not read from the options, so it keeps its current state
            // (initially checked) on load and on reset.
            this.ignoreCaseCheckEdit.Checked = this.options.BimReaderMappingsIgnoreCase;
            this.partialMatchCheckEdit.Checked = this.options.BimReaderMappingsAcceptPartialMatch;

            this.mappingTable.Rows.Clear();

            foreach (var bmr in this.options.BimReaderMappings)
            {
                var row = this.mappingTable.NewRow();

                // Values go in the same order as the table's columns: property, display type,
                // units.
                row.ItemArray = new object[] { bmr.PropertyName, bmr.AssociatedDisplayType, bmr.AssociatedUnits };
                this.mappingTable.Rows.Add(row);
            }

            this.bimReaderMappingGridControl.DataSource = this.mappingTable;

            this.designReviewAutoLoadCheckEdit.Checked = this.options.DesignReviewAutoLoad;
        }

        private void okSimpleButton_Click(object sender, EventArgs e)
        {
            // The project directory must exist; otherwise the user is told, the field is focused
            // and the dialog stays open with the options untouched.
            if (!System.IO.Directory.Exists(this.projectDirectoryTextEdit.Text))
            {
                XtraMessageBox.Show(string.Format("The path {0} does not exist, please enter a valid directory.", this.projectDirectoryTextEdit.Text));

                this.projectDirectoryTextEdit.Focus();

                return;
            }

            // The takeoff directory passes if it exists or if it equals the stored value, so an
            // unchanged stored path is accepted even when the folder is gone.
            if (!System.IO.Directory.Exists(this.takeoffDirectoryTextEdit.Text) && this.options.DefaultTakeoffDirectory != this.takeoffDirectoryTextEdit.Text)
            {
                XtraMessageBox.Show(string.Format("The path {0} does not exist, please enter a valid directory.", this.takeoffDirectoryTextEdit.Text));

                this.takeoffDirectoryTextEdit.Focus();

                return;
            }

            // Rows are checked only when mappings are enabled; a cell that is empty or only
            // whitespace in any of the three columns stops the save. An empty DBNull cell also
            // fails, because its ToString gives an empty string.
            if (this.enableMappingsCheckEdit.Checked == true)
            {
                foreach (DataRow dr in this.mappingTable.Rows)
                {
                    if (String.IsNullOrEmpty(dr.ItemArray[0].ToString()) || dr.ItemArray[0].ToString().Trim() == string.Empty)
                    {
                        XtraMessageBox.Show("One or more grid mappings have a blank property field. Please ensure all mappings have property, display as and default unit fields");

                        return;
                    }

                    if (String.IsNullOrEmpty(dr.ItemArray[1].ToString()) || dr.ItemArray[1].ToString().Trim() == string.Empty)
                    {
                        XtraMessageBox.Show("One or more grid mappings have a blank display as field. Please ensure all mappings have property, display as and default unit fields");

                        return;
                    }

                    if (String.IsNullOrEmpty(dr.ItemArray[2].ToString()) || dr.ItemArray[2].ToString().Trim() == string.Empty)
                    {
                        XtraMessageBox.Show("One or more grid mappings have a blank default unit field. Please ensure all mappings have property, display as and default unit fields");

                        return;
                    }
                }
            }

            // Reached only after every check above has passed, so the options are never partly
            // updated.
            this.options.DefaultDWFDirectory = this.projectDirectoryTextEdit.Text;
            this.options.DefaultTakeoffDirectory = this.takeoffDirectoryTextEdit.Text;
            this.options.Skin = (string)this.skinComboBoxEdit.SelectedItem;

            this.options.DesignReviewAutoLoad = this.designReviewAutoLoadCheckEdit.Checked;

            this.options.BimReaderMappingsIgnoreCase = this.ignoreCaseCheckEdit.Checked;
            this.options.BimReaderMappingsAcceptPartialMatch = this.partialMatchCheckEdit.Checked;

            // Cleared every time; with mappings disabled the saved list ends up empty, so the grid
            // rows are dropped.
            this.options.BimReaderMappings.Clear();

            if (this.enableMappingsCheckEdit.Checked == true)
            {
                foreach (DataRow dr in this.mappingTable.Rows)
                {
                    this.options.BimReaderMappings.Add(new BimReaderMapping(dr.ItemArray[0].ToString(), dr.ItemArray[1].ToString(), dr.ItemArray[2].ToString()));
                }
            }

            // Saves first; the DialogResult that follows closes the modal dialog.
            BimOptions.SaveOptions(this.options);

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void optionsTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // RootNode maps both the Logging node and any of its log-file children to the Logging
            // root.
            var node = e.Node.RootNode;

            // Matches on caption text, so the tree captions here and in the switch below must stay
            // in step with the designer's node captions.
            if (!this.loggingLoaded && node.GetDisplayText(0) == "Logging")
            {
                var files = BIMReader.Logging.Logging.GetLogFiles();

                // Removes the designer's placeholder child before adding the real file names.
                node.Nodes.Clear();

                if (files.Length == 0)
                {
                    this.optionsTreeList.AppendNode(new object[] { "No log files found" }, node);
                }
                else
                {
                    foreach (var file in files)
                    {
                        this.optionsTreeList.AppendNode(new object[] { file }, node);
                    }
                }

                this.loggingLoaded = true;
            }
        }

        private void optionsTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Hides every panel first so exactly one is visible after the switch.
            this.generalPanelControl.Visible = false;
            this.loggingMemoEdit.Visible = false;
            this.displayAsMappingPanelControl.Visible = false;
            this.designReviewPanelControl.Visible = false;

            switch (e.Node.RootNode.GetDisplayText(0))
            {
                case "General": // General Node
                    this.generalPanelControl.Visible = true;
                    break;
                case "Logging": // Logging Node
                    this.loggingMemoEdit.Visible = true;

                    // Selecting the Logging root clears the memo; a child's caption is passed as
                    // the log file name to read.
                    var text = e.Node.GetDisplayText(0);

                    if (text == "Logging")
                    {
                        this.loggingMemoEdit.Text = string.Empty;
                    }
                    else
                    {
                        this.loggingMemoEdit.Text = BIMReader.Logging.Logging.GetLogFileText(text);
                    }

                    break;
                case "Display As Mappings":
                    this.displayAsMappingPanelControl.Visible = true;

                    break;
                case "Design Review":
                    this.designReviewPanelControl.Visible = true;

                    break;
                default:
                    break;
            }
        }

        private void fileLocatorButton_Click(object sender, EventArgs e)
        {
            using (var diag = new OpenFileDialog())
            {
                diag.ValidateNames = true;
                diag.CheckFileExists = false;
                diag.CheckPathExists = true;
                // A dummy name with CheckFileExists off lets the user accept a folder; only the
                // directory part of the returned path is kept.
                diag.FileName = "Folder Selection.";

                if (diag.ShowDialog(this.Owner) == DialogResult.OK)
                {
                    this.projectDirectoryTextEdit.Text = Path.GetDirectoryName(diag.FileName);
                }
            }
        }

        private void fileLocatorTakeoffButton_Click(object sender, EventArgs e)
        {
            using (var diag = new OpenFileDialog())
            {
                diag.ValidateNames = true;
                diag.CheckFileExists = false;
                diag.CheckPathExists = true;
                diag.FileName = "Folder Selection.";

                if (diag.ShowDialog(this.Owner) == DialogResult.OK)
                {
                    this.takeoffDirectoryTextEdit.Text = Path.GetDirectoryName(diag.FileName);
                }
            }
        }

        private void resetDefaultsSimpleButton_Click(object sender, EventArgs e)
        {
            // Clears the shared instance, then reloads the editors from it; nothing is written to
            // disk unless OK is pressed afterwards.
            this.options.Clear();
            this.LoadOptions();
        }

        private void bimReaderMappingGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // On Yes, the focused grid row is deleted, which removes it from the bound
                // mappingTable.
                if (XtraMessageBox.Show("Delete row?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    var view = this.bimReaderMappingGridControl.MainView as GridView;

                    view.DeleteRow(view.FocusedRowHandle);
                }
            }
        }
    }
}
