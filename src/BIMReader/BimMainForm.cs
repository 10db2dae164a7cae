/*
 * Main window for reading DWF/DWFx plan models and editing takeoff files built from them. The
 * constructor wraps the designer controls in a tree controller, a takeoff grid controller, a
 * viewer controller and an edit controller, and subscribes to their events. OnLoad then loads the
 * options, applies the skin, builds the recent-file menus and sets the default dock layout. A plan
 * flows from LoadBim through ProcessBim and ProcessBimFile into the tree controller and the
 * viewer. Takeoffs are XML .bui files, read by LoadTakeoff and LoadNode and written by
 * TakeoffSaveBarButtonItem_ItemClick and SaveNode. The editsPending flag is set by edits and
 * revision merges, cleared by loads and saves, and checked before any action that would replace
 * the current tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BIMReader.ExportDialogs;
using BIMReader.PopupDialogs;
using BIMReaderCommon;
using BIMReaderForms;
using BIMReaderForms.AboutBox;
using BIMReaderForms.Controllers;
using BIMReaderForms.PopupDialogs;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using Ionic.Zip;
using Galretia.SkinUtilities;
using WindowsTaskDialog;

using DevGridView=DevExpress.XtraGrid.Views.Grid.GridView;
using DevPadding=DevExpress.XtraLayout.Utils.Padding;
using DevForm=DevExpress.XtraEditors.XtraForm;

namespace BIMReader
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class BimMainForm : RibbonForm
    {
        /// <summary>
        /// Prompt shown before any action that would replace the current model while editsPending
        /// is true, including closing the form.
        /// </summary>
        private const string ConfirmLoadNewWithOutSavingChanges = "There are unsaved edits pending. Are you sure you wish to load a new file without saving the changes?";
        private const string ConfirmLoadNewTakeOffWithOutSavingChanges = "There are unsaved edits pending. Are you sure you wish to load new takeoff without saving the changes?";

        // The menu to use when the users clicks the inset button for a new BIM
        private PopupMenu bimMenu = new PopupMenu();

        // The menu to use when the users clicks the open button for a new takeoff
        private PopupMenu takeoffMenu = new PopupMenu();

        /// <summary>
        /// Owns the object tree and the property list; every other controller and most handlers
        /// read RootDwfNode from it.
        /// </summary>
        private readonly BimTreeController bimTreeGridController;
        private readonly BimTakeoffGridController takeoffGridController;
        private readonly DesignReviewViewController viewController;
        private DwfObjectEditController editController;

        /// <summary>
        /// Path of the plan file that the viewer shows; saved into a takeoff's designreviewfilename
        /// attribute and restored from it on load.
        /// </summary>
        private string designReviewFilename;

        // Set to true when the user edits the object label
        private bool editsPending;

        // Pointer to all the options the user has set
        private BimOptions options;

        // Used to store list of buttons created
        private IList<BarButtonItem> buttonMenus = new List<BarButtonItem>();

        /// <summary>
        /// Chooses which ribbon groups RefreshButtonMenus shows; it is stored in the constructor
        /// and first read in OnLoad.
        /// </summary>
        private BimFormMode mode;
        /// <summary>
        /// Splitter position as a fraction of the split container height, so the split keeps its
        /// proportion when the panel is resized.
        /// </summary>
        private double objectSpliterPosition = 0.5;
        private const int defaultModelDockPanelWidth = 280;
        private const int defaultTakeoffDockPanelWidth = 350;

        /// <summary>
        ///     Initializes a new instance of the <see cref="BimMainForm" /> class.
        /// </summary>
        public BimMainForm(BimFormMode mode)
        {
            // Must run first: every controller below is built around controls that this call
            // creates.
            InitializeComponent();

            // The takeoff grid and the edit controller both take the tree controller, so it has to
            // exist before them.
            this.bimTreeGridController = new BimTreeController(bimObjectTreeList, bimPropertyListView, contextMenu, barManager);
            this.takeoffGridController = new BimTakeoffGridController(takeoffGridControl, this.bimTreeGridController);
            this.editController = new DwfObjectEditController(bimTreeGridController, nameTextBox, aliasTextBox, idTextEdit);

            // Edits in the tree set editsPending, and a change of active object re-evaluates which
            // data buttons are enabled.
            this.bimTreeGridController.ActiveObjectEdited += this.BimTreeGridController_ActiveObjectEdited;
            this.bimTreeGridController.ActiveDwfObjectChanged += this.BimTreeGridController_ActiveDwfObjectChanged;
            this.takeoffGridController.PropertyConverted += this.DWF_PropertyConverted;

            // Initialise has to run before DesignReviewAvailable is read on the next lines, since
            // those lines decide the ribbon and the viewport content.
            this.viewController = new DesignReviewViewController(bimTreeGridController, this, viewportDockPanel);
            this.viewController.Initialise();
            this.viewController.BimSelectionChanged += this.BimSelectionChanged;

            // When the viewer is present, its ribbon group is shown and the not-installed message
            // and its button are hidden; when it is absent, the reverse.
            designReviewRibbonPageGroup.Visible = this.viewController.DesignReviewAvailable;
            autodeskMissingLabel.Visible = !this.viewController.DesignReviewAvailable;
            autoDeskSimpleButton.Visible = !this.viewController.DesignReviewAvailable;
            if (this.viewController.DesignReviewAvailable)
            {
                // With the viewer present, the not-installed layout is taken out of the viewport
                // container so it does not cover the viewer.
                this.viewportDockPanel.ControlContainer.Controls.Remove(this.autodeskMissingLayoutControl);
            }

            // Mode is stored before the first UpdateBarButtonState; RefreshButtonMenus, which
            // reads it, only runs later in OnLoad.
            this.Closing += BimMainForm_Closing;
            this.mode = mode;
            this.UpdateBarButtonState();
        }

        /// <summary>
        /// Merge, convert and refresh all act on the loaded model, so they are enabled only while
        /// the tree controller has a root node; this runs at construction and on every
        /// active-object change.
        /// </summary>
        private void UpdateBarButtonState()
        {
            this.mergeBarButtonItem.Enabled = this.bimTreeGridController.RootDwfNode != null;
            this.convertBarButtonItem.Enabled = this.bimTreeGridController.RootDwfNode != null;
            this.refreshBarButtonItem.Enabled = this.bimTreeGridController.RootDwfNode != null;
        }

        /// <summary>
        /// The order matters here: the options must be loaded before the skin and the recent-file
        /// menus read them, and each drop-down menu needs its Ribbon set before RefreshButtonMenus
        /// adds items to it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            options = BimOptions.LoadOptions();

            this.UpdateDefaultSkin();
            ApplySkin();

            // Later skin changes from the options dialog re-run ApplySkin through
            // Options_SkinChanged.
            options.SkinChanged += Options_SkinChanged;

            this.bimMenu.Name = "bimMenu";
            this.bimMenu.Ribbon = this.formRibbonControl;
            insertPlanDropDownBarButtonItem.DropDownControl = this.bimMenu;

            this.takeoffMenu.Ribbon = this.formRibbonControl;
            takeoffOpenDropDownBarButtonItem.DropDownControl = this.takeoffMenu;

            // Builds the recent-plan and recent-takeoff drop-downs and panels, and applies the
            // mode's ribbon visibility.
            this.RefreshButtonMenus();

            PerformDefaultLayout();

            // Starts with an empty title and a cleared viewer; Clear does not empty the tree.
            this.Clear();
        }

        /// <summary>
        /// This is a one-time migration, guarded by DefaultSkinUpdated. An empty skin or "Office
        /// 2013 White" is replaced with the current default. Any other user choice is left alone.
        /// Either way the flag is set and saved, so the check does not run again.
        /// </summary>
        private void UpdateDefaultSkin()
        {
            if(this.options.DefaultSkinUpdated) return;

            if(string.IsNullOrEmpty(this.options.Skin) || this.options.Skin=="Office 2013 White")
                this.options.Skin = SkinUtility.DefaultSkinDisplayName;
            this.options.DefaultSkinUpdated = true;
            BimOptions.SaveOptions(this.options);

        }

        /// <summary>
        /// The back colour of the recent-items pane is copied from the application menu after the
        /// skin name is set, so it follows the new skin's menu colour.
        /// </summary>
        private void ApplySkin()
        {
            this.defaultLookAndFeel.LookAndFeel.SkinName = SkinUtility.GetSkinName(this.options.Skin);

            this.recentItemsPopupControlContainer.BackColor = this.applicationMenu.MenuAppearance.Menu.BackColor;

            this.SetupIconsForCurrentSkin();
        }

        /// <summary>
        /// Only the quick-access toolbar items, the About item and the form icon have light
        /// variants; skins whose colour settings ask for light icons get those, and all other skins
        /// get the normal images.
        /// </summary>
        private void SetupIconsForCurrentSkin()
        {
            var colour = SkinUtility.GetSkinColourSettings(this.options.Skin);
            if (colour.UseLightIcons)
            {
                this.insertPlanDropDownBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.Plan_Add_16_Light;
                this.newQuickAccessBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.New_16_Light;
                this.takeoffOpenDropDownBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.Open_16_Light;
                this.takeoffSaveQuickAccessBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.Save_16_Light;
                this.aboutBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.About_16_Light;

                this.Icon = BIMReaderForms.Properties.Resources.BIM_Reader_White;
            }
            else
            {
                this.insertPlanDropDownBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.Plan_Add_16;
                this.newQuickAccessBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.New_16;
                this.takeoffOpenDropDownBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.Open_16;
                this.takeoffSaveQuickAccessBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.Save_16;
                this.aboutBarButtonItem.Glyph = BIMReaderForms.Properties.Resources.About_16;

                this.Icon = BIMReaderForms.Properties.Resources.BIM_Reader;
            }
        }

        /// <summary>
        /// Selection made in the viewer is mirrored into the object tree by id.
        /// </summary>
        private void BimSelectionChanged(object sender, BimSelectionChangedEventArgs e)
        {
            this.bimTreeGridController.SelectedDwfNodes(e.SelectedId);
        }

        /// <summary>
        /// Rebuilds the dynamic menu items from the option lists. Items made by earlier calls are
        /// tracked in buttonMenus and removed from the ribbon first, so repeated calls after each
        /// load or save do not pile up duplicates.
        /// </summary>
        private void RefreshButtonMenus()
        {
            // We will take all the buttons on the menu and delete them.
            foreach (BarButtonItem currentButton in this.buttonMenus)
                this.formRibbonControl.Items.Remove(currentButton);

            // The list is emptied here because the plan and takeoff loops below add every new item
            // back to it.
            this.buttonMenus.Clear();

            // Now I will work trough the filenames in the settings file and insert a button for each filename.
            foreach (
                var newButtonMenu in
                    from filename in this.options.bimFilenames
                    select
                        new BarButtonItem
                            {
                                Caption = filename
                            })
            {
                // The button caption is the filename, and BimButtonMenuClick loads it directly
                // from e.Item.Caption.
                newButtonMenu.ItemClick += this.BimButtonMenuClick;

                this.formRibbonControl.Items.Add(newButtonMenu);
                this.bimMenu.AddItem(newButtonMenu);

                this.buttonMenus.Add(newButtonMenu);
            }
            // The application menu's recent-plans pane is filled from the same list as the
            // drop-down.
            this.PopulatePanel(this.recentPlansPanelControl, this.options.bimFilenames, this.RecentPlanLabel_Click);

            // Now I will work trough the filenames in the settings file and insert a button for each filename.
            foreach (
                var newButtonMenu in
                    from filename in this.options.takeoffFilenames
                    select
                        new BarButtonItem
                            {
                                Caption = filename
                            })
            {
                // Takeoff items share buttonMenus with plan items, so one removal pass at the top
                // clears both kinds.
                newButtonMenu.ItemClick += this.TakeoffButtonMenuClick;

                this.formRibbonControl.Items.Add(newButtonMenu);
                this.takeoffMenu.AddItem(newButtonMenu);

                this.buttonMenus.Add(newButtonMenu);
            }
            // The same list also fills the recent-takeoff pane of the application menu.
            this.PopulatePanel(this.recentTakeoffPanelControl, this.options.takeoffFilenames, this.RecentTakeoffLabel_Click);

            // Depending on the mode, we may or may not want to have the custom label available
            switch (this.mode)
            {
                // Integrated mode hides both the host group and the data group;
                // IntegratedForImport shows both; Standard shows only the data group. Exit is
                // hidden in both integrated modes, and Standard leaves it as the designer set it.
                case BimFormMode.Integrated:
                    cubitRibbonPageGroup.Visible = false;
                    homeDataRibbonPageGroup.Visible = false;
                    exitButton.Visible = false;
                    break;
                case BimFormMode.IntegratedForImport:
                    cubitRibbonPageGroup.Visible = true;
                    homeDataRibbonPageGroup.Visible = true;
                    exitButton.Visible = false;
                    break;
                case BimFormMode.Standard:
                    cubitRibbonPageGroup.Visible = false;
                    homeDataRibbonPageGroup.Visible = true;
                    break;
                // An unrecognised mode throws here, and because this runs from OnLoad, the form
                // fails while loading.
                default:
                    throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// The caption of the clicked recent item is the plan's path.
        /// </summary>
        private void BimButtonMenuClick(object sender, ItemClickEventArgs e)
        {
            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            this.LoadBim(e.Item.Caption);
        }

        /// <summary>
        /// Loads the takeoff named by the item caption and also applies its viewer and recent-file
        /// side effects.
        /// </summary>
        private void TakeoffButtonMenuClick(object sender, ItemClickEventArgs e)
        {
            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            this.LoadTakeoff(e.Item.Caption, true);
        }

        /// <summary>
        /// Raised by the takeoff controller after a unit conversion, so the tree properties are
        /// reloaded to show the converted values.
        /// </summary>
        private void DWF_PropertyConverted(object sender, EventArgs e)
        {
            this.NotifyParentChildChanged();
        }

        /// <summary>
        ///     If the user edits a value, it is important to notify the parent to invoke the ChildrenChanged event.
        ///     If a user edited the Top (root node) this method is not invoked.
        /// </summary>
        private void NotifyParentChildChanged()
        {
            // With an empty tree there is no root to refresh.
            if (this.bimObjectTreeList.Nodes.Count == 0)
            {
                return;
            }

            // The first top-level tree node is treated as the model root, and its record is read
            // back as a DWFObject.
            var node =
                this.bimObjectTreeList.GetDataRecordByNode(this.bimObjectTreeList.Nodes[0])
                as DWFObject;
            // The child properties are reloaded with true before the property list is repopulated
            // and the takeoff grid is told its layout changed, so both show the recalculated
            // values.
            node.LoadObjectChildProperties(true);
            this.bimTreeGridController.PopulateSelectedObjectProperties();
            this.takeoffGridControl.MainView.LayoutChanged();
        }

        /// <summary>
        /// Loads a plan. The state is reset, the tree is built, and only when that succeeds are the
        /// viewer, title, ribbon and recent list updated. A failed or non-zip file stops after
        /// ProcessBim, so it is never added to the recent list.
        /// </summary>
        private void LoadBim(string filename)
        {
            this.Clear();

            if (!this.ProcessBim(filename))
            {
                return;
            }

            // Lets the window repaint after the tree load, before the viewer starts on the same
            // file.
            Application.DoEvents();

            this.designReviewFilename = filename;

            this.viewController.LoadBim(filename, options);

            this.Text = string.Format("BIM Reader [{0}]", filename);

            this.homeRibbonPage.Visible = true;

            this.formRibbonControl.SelectedPage = this.homeRibbonPage;

            // The path is recorded in the options, and the menus are rebuilt so it shows at once.
            this.options.AddFilenameBim(filename);

            this.RefreshButtonMenus();
        }


        /// <summary>
        ///     Loads the object tree of the given BIM file.
        /// </summary>
        /// <returns> true if successful </returns>
        public bool ProcessBim(string filename)
        {
            // Returns true only when the file produced an object tree.
            DWFObject dwfTree = null;

            // Files that are not zip archives cannot be parsed into a tree; they are passed to the
            // viewer alone, the tree is emptied, and false stops LoadBim.
            if (ZipFile.IsZipFile(filename) == false)
            {
                //onlythe interactive viewer can display these files
                viewController.DesignReviewSelectDWF(filename, true, true);
                this.bimTreeGridController.Clear();
                return false;
            }
            // editsPending is reset only when parsing returns without throwing.
            try
            {
                dwfTree = this.ProcessBimFile(filename);

                this.editsPending = false;
            }
            finally
            {
                // The finally block always reloads the tree controller. If ProcessBimFile throws,
                // dwfTree is still null, so the tree is cleared and the exception continues to the
                // caller.
                if (dwfTree != null)
                {
                    dwfTree.LoadObjectChildProperties(false);
                }

                this.bimTreeGridController.LoadBimModel(dwfTree);
            }

            return dwfTree != null;
        }

        /// <summary>
        /// Picks the parser by file extension without regard to case, so ".Dwf" and ".DWF" match
        /// alike. Any other extension returns null, which ProcessBim and the revision merge both
        /// treat as no model.
        /// </summary>
        private DWFObject ProcessBimFile(string fileName)
            {
                 DWFObject dwfTree = null;

                switch (Path.GetExtension(fileName).ToUpper())
                {
                    case ".DWFX":
                        dwfTree = DWFSupport.Instance.ProcessDWFX(fileName, this.options);
                        break;

                    case ".DWF":
                        dwfTree = DWFSupport.Instance.ProcessDWF(fileName, this.options);
                        break;
            }
                return dwfTree;
            }




        /// <summary>
        /// Resets the title, the plan path, the pending flag and the viewer. The tree is not
        /// emptied here; NewBarButtonItem_ItemClick clears it separately, and LoadBim replaces it
        /// through ProcessBim.
        /// </summary>
        private void Clear()
        {
            this.designReviewFilename = string.Empty;

            this.editsPending = false;

            this.Text = "BIM Reader";

            this.homeRibbonPage.Visible = true;

            this.viewController.Clear();
        }

        /// <summary>
        /// Reads a .bui takeoff. Returns false and empties the tree when the file is missing, and
        /// returns false without touching the tree when the XML is malformed or its root element is
        /// not "root". With loadDesignReview false only the tree is replaced; the title, pending
        /// flag, recent list and viewer stay as they were.
        /// </summary>
        public bool LoadTakeoff(string filename, bool loadDesignReview)
        {
            // Check the file exists
            if (File.Exists(filename) == false)
            {
                // The missing-file warning is shown as a task dialog owned by this form.
                var invalidFilePathTaskDialog = new WindowsTaskDialog.TaskDialog
                {
                    MainIcon = TaskDialogIcon.Warning,
                    WindowTitle = "Invalid file path",
                    Content = "Unable to locate the in the specified folder location",
                    CommonButtons = TaskDialogCommonButtons.Close,
                    DefaultButton = (int)TaskDialogCommonButtons.Close
                };
                invalidFilePathTaskDialog.Show(this);
                this.bimTreeGridController.LoadBimModel(null);
                return false;
            }

            // Load the xml into a variable
            var reader = new XmlDocument();
            // With a null resolver, the load does not fetch any external resources the file refers
            // to.
            reader.XmlResolver = null;
            // Parse errors are caught and merged into the single invalid-format message below,
            // rather than shown as an exception.
            bool wellFormed = true;
            try
            {
                reader.Load(filename);
            }
            catch (XmlException)
            {
                wellFormed = false;
            }

            // Check it was loaded appropriately
            if (!wellFormed || reader.DocumentElement == null || reader.DocumentElement.Name != "root")
            {
                XtraMessageBox.Show(
                    string.Format("The file {0} was an invalid format. Unable to load the file.", filename), 
                    "File failed to load");
                return false;
            }

            // There are some elements at the root level that shouldn't be contained in the object layout
            XmlNode parentNode = reader.DocumentElement;

            // An older or hand-made file without this attribute gives an empty plan path.
            this.designReviewFilename = parentNode.Attributes["designreviewfilename"] == null
                                            ? string.Empty
                                            : parentNode.Attributes["designreviewfilename"].Value;

            // Get the root object
            XmlNode treeRootNode = parentNode.ChildNodes[0];

            // The first child of "root" is the top object, matching the order written by the save
            // handler.
            DWFObject dwfTree = this.LoadNode(treeRootNode);
            this.bimTreeGridController.LoadBimModel(dwfTree);

            if (loadDesignReview)
            {
                this.Text = string.Format("BIM Reader - Takeoff [{0}]", filename);

                this.homeRibbonPage.Visible = true;
                this.editsPending = false;
                this.options.AddFilenameTakeoff(filename);
                this.RefreshButtonMenus();
                // The linked plan is opened automatically only when the viewer is installed, its
                // instance exists, and the user enabled auto-load in the options.
                if (this.viewController.DesignReviewAvailable 
                    && this.viewController.DesignReviewPtr != null 
                    && this.options.DesignReviewAutoLoad)
                {
                    this.viewController.DesignReviewSelectDWF(this.designReviewFilename, false, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the tree depth first. Each node's third child node is taken as its children
        /// container, which matches SaveNode appending "children" after the content that
        /// DWFObject.ToXml writes, so the two methods must stay in step.
        /// </summary>
        private DWFObject LoadNode(XmlNode node)
        {
            var retNode = new DWFObject(node);
            // The loop adds one DWFObject per child element; an empty "children" element gives a
            // leaf node.
            XmlNode childrenNode = node.ChildNodes[2];
            for (int i = 0; i < childrenNode.ChildNodes.Count; i++)
            {
                retNode.Childrens.Add(this.LoadNode(childrenNode.ChildNodes[i]));
            }

            return retNode;
        }

        /// <summary>
        /// Replaces a recent-files pane. The existing labels are copied to a list before disposal,
        /// because disposing a control removes it from the collection being iterated.
        /// </summary>
        private void PopulatePanel(PanelControl panelControl, IEnumerable<string> filenames, EventHandler labelClickHandler)
        {
            foreach (Control label in panelControl.Controls.Cast<Control>().ToList())
            {
                label.Dispose();
            }

            // The labels are added in the reverse of the option list's order.
            foreach(var filename in filenames.Reverse())
            {
                var label = this.CreateRecentDocumentLabel(filename, labelClickHandler);
                panelControl.Controls.Add(label);
            }
        }

        /// <summary>
        /// The filename is both the text and the tag; the click handlers read the Text property as
        /// the path to load.
        /// </summary>
        private AppMenuFileLabel CreateRecentDocumentLabel(string filename, EventHandler labelClickHandler)
        {
            var label = new AppMenuFileLabel
                            {
                                Text = filename,
                                Tag=filename,
                                ToolTip = filename,
                                Dock = DockStyle.Top,
                                AutoHeight = true,
                                ShowCheckButton = false
                            };
           label.Click += labelClickHandler;
            return label;
        }

        /// <summary>
        /// Activating a panel that is already visible only brings it to the front; a hidden one is
        /// first made visible.
        /// </summary>
        private void ShowDockPanel(DockPanel dockPanel)
        {
            MakeDockPanelVisible(dockPanel);
            if(dockPanel != null)
                this.dockManager.ActivePanel = dockPanel;
        }

        /// <summary>
        /// Only panels in HiddenPanels are touched, and a null panel is ignored.
        /// </summary>
        private void MakeDockPanelVisible(DockPanel dockPanel)
        {
            if(dockPanel != null && this.dockManager.HiddenPanels.Contains(dockPanel))
                dockPanel.Visibility = DockVisibility.Visible;
        }

        /// <summary>
        /// Resets the docking to a fixed arrangement: the viewport as the tabbed document, Model
        /// docked left at 280 pixels, and Takeoff docked right at 350. The update is wrapped in
        /// BeginUpdate and EndUpdate inside try/finally, so an exception cannot leave the dock
        /// manager suspended.
        /// </summary>
        public void PerformDefaultLayout()
        {
            this.dockManager.BeginUpdate();
            try
            {
                // Index 0 is read every time, because a panel that becomes visible leaves
                // HiddenPanels; the loop ends once no panel is hidden.
                while (this.dockManager.HiddenPanels.Count > 0)
                {
                    var panel = this.dockManager.HiddenPanels[0];
                    panel.Visibility = DockVisibility.Visible;
                    panel.MakeFloat();
                }

                // Floating all three panels first detaches any tab or split nesting the user made,
                // so the docking below starts from a known state.
                this.viewportDockPanel.MakeFloat();
                this.modelDockPanel.MakeFloat();
                this.takeoffDockPanel.MakeFloat();

                // The viewport goes back into the document manager's tabbed view as the central
                // document.
                this.viewportDockPanel.DockAsMdiDocument();
                this.viewportDockPanel.Visibility = DockVisibility.Visible;

                this.modelDockPanel.Visibility = DockVisibility.Visible;
                // Each width is set after docking, so it applies to the panel's docked size.
                this.modelDockPanel.DockTo(DockingStyle.Left);
                this.modelDockPanel.Width = defaultModelDockPanelWidth;
                this.takeoffDockPanel.Visibility = DockVisibility.Visible;
                this.takeoffDockPanel.Dock = DockingStyle.Right;
                this.takeoffDockPanel.Width = defaultTakeoffDockPanelWidth;
            }
            finally
            {
                this.dockManager.EndUpdate();
            }
        }

        private void Options_SkinChanged(object sender, EventArgs e)
        {
            this.ApplySkin();
        }

        /// <summary>
        /// Asks to discard pending edits, lets the user pick a .dwf or .dwfx file, and loads it.
        /// Cancelling the dialog leaves the current model as it was.
        /// </summary>
        private void BimOpenBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // bim file requested, open it
            var openFileDialog = new OpenFileDialog
                                 {
                                     InitialDirectory = options.DefaultDWFDirectory,
                                     Filter = "bim files (*.dwf;*.dwfx;)|*.dwf;*.dwfx;|dwfx files (*.dwfx)|*.dwfx|dwf files (*.dwf)|*.dwf|All files (*.*)|*.*"
                                 };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Application.DoEvents();

            // Open the selected file
            string filename = openFileDialog.FileName;

            LoadBim(filename);
        }

        /// <summary>
        /// Opens the download page for the viewer from the not-installed message shown in the
        /// viewport.
        /// </summary>
        private void AutoDeskSimpleButton_Click(object sender, EventArgs e)
        {
            Process.Start("http://usa.autodesk.com/design-review/");
        }

        /// <summary>
        /// Both export dialogs receive the current root, which may be null when no model is loaded.
        /// </summary>
        private void ExcelExportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var exportToExcelForm = new ExportToExcelDialog(bimTreeGridController.RootDwfNode))
            {
                exportToExcelForm.ShowDialog();
            }
        }

        private void CsvExportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var exportToCsvForm = new ExportToCsvDialog(bimTreeGridController.RootDwfNode))
            {
                exportToCsvForm.ShowDialog();
            }
        }

        /// <summary>
        /// Starts an empty takeoff. Clear resets the form state and the viewer, then the tree
        /// controller empties the tree.
        /// </summary>
        private void NewBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewTakeOffWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            this.Clear();
            this.bimTreeGridController.Clear();
        }

        /// <summary>
        /// Opens a .bui takeoff through the file dialog; the dialog itself checks that the path and
        /// the file exist.
        /// </summary>
        private void TakeoffLoadBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewTakeOffWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            var openFileDialog = new OpenFileDialog
            {
                ValidateNames = true,
                CheckFileExists = true,
                CheckPathExists = true,
                InitialDirectory = options.DefaultTakeoffDirectory,
                Filter = "Galretia project files (*.bui)|*.bui"
            };
            if (openFileDialog.ShowDialog(this.Owner)!=DialogResult.OK)
                return;

            Application.DoEvents();

            this.LoadTakeoff(openFileDialog.FileName, true);
        }

        /// <summary>
        /// Writes the tree to a .bui XML file. It refuses when there is no root, when the root has
        /// no children, or when nothing has changed since the last load or save.
        /// </summary>
        private void TakeoffSaveBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var currentTreeRoot = this.bimTreeGridController.RootDwfNode;
            // An unchanged tree is not saved again, even after a plain load.
            if (currentTreeRoot == null || currentTreeRoot.Childrens.Count == 0 || !this.editsPending)
            {
                XtraMessageBox.Show("There are no pending edits to save.");
                return;
            }

            // Now do the saving of the object tree.
            // Get the file path and name
            var saveFileDialog = new SaveFileDialog
                                 {
                                     InitialDirectory = options.DefaultTakeoffDirectory,
                                     FileName = currentTreeRoot.Label + ".bui",
                                     Filter = "Galretia project files (*.bui)|*.bui"
                                 };
            if (saveFileDialog.ShowDialog(this.Owner) == DialogResult.OK)
            {
                // Check the folder in which to save exists
                if (!Directory.Exists(Path.GetDirectoryName(saveFileDialog.FileName)))
                {
                    // A missing target folder is created before the XML is written.
                    Directory.CreateDirectory(Path.GetDirectoryName(saveFileDialog.FileName));
                }

                // Create an xml document to store the elements to.
                var doc = new XmlDocument();
                // The XML declaration is appended before the "root" element, so it opens the saved
                // document.
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(docNode);

                // The version string has to stay as three dot-separated parts, MAJOR.MINOR.BUILD,
                // as the existing comment below sets out.
                XmlNode writerRootNode = doc.CreateElement("root");
                XmlAttribute writerRootNodeAttribute = doc.CreateAttribute("versionnumber");

                // This is used to control the version number having available
                // Must be a string with three octets: MAJOR.MINOR.BUILD
                writerRootNodeAttribute.Value = "1.100.000";
                writerRootNode.Attributes.Append(writerRootNodeAttribute);
                // The plan path is stored so that LoadTakeoff can reopen the same plan in the
                // viewer.
                writerRootNodeAttribute = doc.CreateAttribute("designreviewfilename");
                writerRootNodeAttribute.Value = this.designReviewFilename;
                writerRootNode.Attributes.Append(writerRootNodeAttribute);
                doc.AppendChild(writerRootNode);

                // The whole tree is written as a single child of "root", which LoadTakeoff later
                // reads back as ChildNodes[0].
                SaveNode(currentTreeRoot, doc, writerRootNode);

                doc.Save(saveFileDialog.FileName);

                XtraMessageBox.Show(string.Format("The file {0} was saved.", saveFileDialog.FileName), "File Saved");

                // Only a completed save clears the flag and adds the file to the recent takeoffs.
                this.editsPending = false;

                this.options.AddFilenameTakeoff(saveFileDialog.FileName);

                this.RefreshButtonMenus();
            }
        }

        /// <summary>
        /// Serialises one node and then its subtree. A "children" element is appended even when it
        /// is empty, so every saved node has the container LoadNode looks for at index 2.
        /// </summary>
        private void SaveNode(DWFObject nodeToSave, XmlDocument doc, XmlNode parent)
        {
            if (nodeToSave == null)
            {
                return;
            }

            XmlNode node = nodeToSave.ToXml(doc);

            XmlNode childrenNode = doc.CreateElement("children");
            foreach (var child in nodeToSave.Childrens)
            {
                this.SaveNode(child, doc, childrenNode);
            }

            node.AppendChild(childrenNode);
            parent.AppendChild(node);
        }

        /// <summary>
        /// Merges a newer plan revision into the loaded model. The button is enabled only while a
        /// root exists, so the exception guards calls made any other way.
        /// </summary>
        private void AddRevisionBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bimTreeGridController.RootDwfNode == null)
            {
                throw new InvalidOperationException("No model loaded to perform revision.");
            }

            OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "bim files (*.dwf;*.dwfx)|*.dwf;*.dwfx" };

            // Cancelling the file dialog, or choosing a file that yields no tree, leaves the model
            // untouched.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                DWFObject newRootNode = this.ProcessBimFile(openFileDialog.FileName);

                if (newRootNode != null)
                {
                    // The viewer's entity ids are captured before the new file is loaded into it,
                    // and again afterwards, so the comparer can tell entities that existed before
                    // from those that are new.
                    HashSet<string> previousEntityIds = this.viewController.GetDrawingEntityIds();
                    var reviewDisplayed = this.viewController.DesignReviewDisplayed;
                    this.viewController.DesignReviewSelectDWF(openFileDialog.FileName, true, !reviewDisplayed);
                    HashSet<string> latestEntityIds = this.viewController.GetDrawingEntityIds();

                    // Child properties of the new tree are loaded before comparing, and the merged
                    // result is loaded again before it is shown.
                    newRootNode.LoadObjectChildProperties(true);
                    Dictionary<DWFObject, int> duplicateObjects;
                    // Compare returns the merged tree and, through duplicateObjects, the objects
                    // that occurred more than once, each with its count.
                    var comparer = new DwfComparer(this.bimTreeGridController.RootDwfNode, newRootNode, previousEntityIds, latestEntityIds);
                    DWFObject compareResult = comparer.Compare(out duplicateObjects);

                    compareResult.LoadObjectChildProperties(true);

                    // The merged tree replaces the current model in the object tree.
                    this.bimTreeGridController.LoadBimModel(compareResult);
                    // The merged model is not saved anywhere yet.
                    this.editsPending = true;

                    this.ShowDuplicateIgnoredMessage(duplicateObjects);
                }
            }
        }

        /// <summary>
        /// Lists objects that occurred more than once during the merge. An empty dictionary shows
        /// nothing.
        /// </summary>
        private void ShowDuplicateIgnoredMessage(Dictionary<DWFObject, int> duplicateObjects)
        {
            if (duplicateObjects.Count <= 0)
            {
                return;
            }

            // Each dictionary entry becomes one grid row holding the object and its count.
            IList<GridObject> gridSource = duplicateObjects.Select(obj => new GridObject(obj.Key, obj.Value)).ToList();

            var dialog = new CustomMessageBoxForm();
            DevGridView view = dialog.gridView1;

            // Automatic columns are turned off so that only the two unbound columns below appear.
            view.OptionsBehavior.AutoPopulateColumns = false;

            view.OptionsCustomization.AllowGroup = false;
            view.OptionsCustomization.AllowColumnMoving = false;
            view.OptionsCustomization.AllowFilter = false;

            view.OptionsView.ShowAutoFilterRow = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowIndicator = false;

            view.OptionsBehavior.Editable = false;

            // Both columns are unbound; their values come from GridView_CustomUnboundColumnData.
            var labelColumn = new GridColumn();
            labelColumn.Caption = "Label";
            labelColumn.Width = 150;
            labelColumn.FieldName = "UnboundModeLabel";
            labelColumn.Visible = true;
            labelColumn.UnboundType = UnboundColumnType.String;

            var countColumn = new GridColumn
                {
                    Caption = "Number", 
                    Width = 25, 
                    FieldName = "UnboundModeCount", 
                    Visible = true, 
                    UnboundType = UnboundColumnType.String
                };
            countColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            view.Columns.AddRange(new[] { labelColumn, countColumn });
            // The handler tells the columns apart by caption, so the captions "Label" and "Number"
            // must stay in step with it.
            view.CustomUnboundColumnData += this.GridView_CustomUnboundColumnData;

            dialog.gridControl1.DataSource = new BindingList<GridObject>(gridSource);
            dialog.StartPosition = FormStartPosition.CenterParent;

            dialog.DialogResult = DialogResult.OK;

            dialog.ShowDialog(this);
            dialog.Dispose();
        }

        /// <summary>
        /// Fills the unbound cells. A column with the caption "Label" gets the object's label, and
        /// every other column gets the count.
        /// </summary>
        private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                if (e.Column.Caption == "Label")
                {
                    e.Value = ((GridObject)e.Row).DwfObject.Label;
                }
                else
                {
                    e.Value = ((GridObject)e.Row).Count;
                }
            }
        }

        /// <summary>
        /// Reloads the root's child properties and refreshes the property list and the takeoff
        /// grid.
        /// </summary>
        private void RefreshBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.NotifyParentChildChanged();
        }

        private void ConvertBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var currentProject = this.bimTreeGridController.RootDwfNode;

            if (currentProject == null)
            {
                return;
            }

            // The takeoff controller shows the conversion dialog and reports a conversion through
            // PropertyConverted.
            this.takeoffGridController.ConvertUnits(currentProject);
        }

        /// <summary>
        /// The application menu is closed before the modal options dialog opens.
        /// </summary>
        private void OptionsButton_Click(object sender, EventArgs e)
        {
            this.applicationMenu.HidePopup();

            using (var optionsForm = new OptionsDialog(options))
            {
                optionsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Exit ends the application, not just this form; it is hidden in both integrated modes.
        /// </summary>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Runs for every close, including the two host-group buttons. Answering No cancels the
        /// close and keeps the pending edits.
        /// </summary>
        private void BimMainForm_Closing(object sender, CancelEventArgs e)
        {
            this.applicationMenu.HidePopup();

            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hands the tree to the SendToCubit subscribers and then closes the form.
        /// </summary>
        private void ReturnToCubitBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var newTreeRoot = this.bimTreeGridController.RootDwfNode;

            // Only a tree with at least one child is sent; a missing or empty tree just closes the
            // form.
            if (newTreeRoot != null && newTreeRoot.Childrens.Count > 0)
            {
                this.SendToCubit.Raise(this, new EventArgs<DWFObject>(newTreeRoot));
            }

            this.Close();
        }

        private void CubitCancelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Raised with the current root object when the user returns the model to the host from the
        /// integrated import mode.
        /// </summary>
        public event EventHandler<EventArgs<BIMReaderCommon.DWFObject>> SendToCubit;

        /// <summary>
        /// The four context-menu commands pass straight through to the viewer controller.
        /// </summary>
        private void ShowHideBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.viewController.ShowHide();
        }

        private void HideOthersBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.viewController.HideOthers();
        }

        private void ShowAllBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.viewController.ShowAll();
        }

        private void TransparentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.viewController.Transparent();
        }

        /// <summary>
        /// Keeps the stored proportion as the container's height changes. For example, a ratio of
        /// 0.5 and a height of 400 put the splitter at 200.
        /// </summary>
        private void ObjectsSplitContainer_Resize(object sender, EventArgs e)
        {
            this.objectsSplitContainer.SplitterPosition = (int)(this.objectsSplitContainer.Height * this.objectSpliterPosition);
        }

        /// <summary>
        /// Stores the new position as a fraction of the height. For example, moving to 100 in a
        /// 400-pixel container stores 0.25, so a later resize to 800 puts the splitter at 200.
        /// </summary>
        private void ObjectsSplitContainer_SplitterMoved(object sender, EventArgs e)
        {
            objectSpliterPosition = (double)this.objectsSplitContainer.SplitterPosition/this.objectsSplitContainer.Height;
        }

        /// <summary>
        /// The application menu is closed first, so the prompt and the load are not hidden behind
        /// the popup.
        /// </summary>
        private void RecentPlanLabel_Click(object sender, EventArgs e)
        {
            this.applicationMenu.HidePopup();
            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            this.LoadBim(((AppMenuFileLabel)sender).Text);
        }

        /// <summary>
        /// Loads the takeoff named by the label text, with all its viewer and recent-file side
        /// effects.
        /// </summary>
        private void RecentTakeoffLabel_Click(object sender, EventArgs e)
        {
            this.applicationMenu.HidePopup();
            if (this.editsPending && XtraMessageBox.Show(ConfirmLoadNewWithOutSavingChanges, "Changes pending", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            this.LoadTakeoff(((AppMenuFileLabel)sender).Text, true);
        }

        private void AboutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var aboutbox = new BIMAboutBox())
            {
                aboutbox.ShowDialog(this);
            }
        }

        /// <summary>
        /// Any edit reported by the tree controller marks the model as unsaved.
        /// </summary>
        private void BimTreeGridController_ActiveObjectEdited(object sender, EventArgs e)
        {
            this.editsPending = true;
        }

        /// <summary>
        /// The active object changes when the tree is loaded or cleared, so the data buttons follow
        /// whether a root exists.
        /// </summary>
        private void BimTreeGridController_ActiveDwfObjectChanged(object sender, ActiveDwfObjectChangedEventArg e)
        {
            this.UpdateBarButtonState();
        }

        /// <summary>
        /// The Model and Takeoff buttons reopen their panel if it was hidden and then activate it.
        /// </summary>
        private void ModelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowDockPanel(this.modelDockPanel);
        }

        private void TakeoffBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowDockPanel(this.takeoffDockPanel);
        }

        private void DefaultLayoutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.PerformDefaultLayout();
        }

        /// <summary>
        /// Lets the user point the takeoff at a moved plan file. Cancel keeps the old path; any
        /// other result takes the dialog's path, which the Display button and the next save then
        /// use.
        /// </summary>
        private void DesignReviewResetPathBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var designReviewNewFileLinkDialog = new DesignReviewNewFileLinkDialog
            {
                Filename = this.designReviewFilename
            };
            if (designReviewNewFileLinkDialog.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            this.designReviewFilename = designReviewNewFileLinkDialog.Filename;
        }

        /// <summary>
        /// Shows the linked plan in the viewer, using the stored path as it stands.
        /// </summary>
        private void DesignReviewDisplayBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.viewController.DesignReviewSelectDWF(this.designReviewFilename, false, false);
        }

        private void DesignReviewScreenshotBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.viewController.SaveAsImage();
        }

        /// <summary>
        /// One row of the duplicate-objects grid: a duplicated object paired with the count that
        /// the comparer reported for it.
        /// </summary>
        private class GridObject
        {
            internal GridObject(DWFObject dwfObject, int count)
            {
                this.DwfObject = dwfObject;
                this.Count = count;
            }

            public DWFObject DwfObject { get; private set; }

            public int Count { get; private set; }
        }
    }
}
