namespace BIMReader
{
    partial class BimMainForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl formRibbonControl;
        private DevExpress.XtraBars.BarButtonItem insertPlanDropDownBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem takeoffSaveBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem excelExportBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage homeRibbonPage;
        private DevExpress.XtraEditors.LabelControl autodeskMissingLabel;
        private DevExpress.XtraBars.BarButtonItem csvExportBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem takeoffOpenDropDownBarButtonItem;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup4;
        private DevExpress.XtraBars.BarButtonItem designReviewDisplayBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup designReviewRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem addUserObjectBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem removeUserObjectBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem moveUpBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem moveDownBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem takeoffAddChildBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem takeoffNavigationUnindentBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem takeoffNavigationIndentBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem newBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem refreshBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup homeDataRibbonPageGroup;
        internal DevExpress.XtraBars.BarButtonItem mergeBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem designReviewResetPathBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem screenshotBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem returnToCubitBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem cubitCancelBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup cubitRibbonPageGroup;
        internal DevExpress.XtraBars.BarButtonItem convertBarButtonItem;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        internal DevExpress.XtraBars.BarButtonItem showHideBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem hideOthersBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem transparentBarButtonItem;
        private DevExpress.XtraBars.PopupMenu contextMenu;
        private DevExpress.XtraBars.BarButtonItem showAllBarButtonItem;
        private DevExpress.XtraEditors.SimpleButton autoDeskSimpleButton;
        private DevExpress.XtraLayout.LayoutControl autodeskMissingLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraEditors.SimpleButton exitButton;
        private DevExpress.XtraEditors.SimpleButton optionsButton;
        private DevExpress.XtraBars.PopupControlContainer optionsPopupControlContainer;
        private DevExpress.XtraBars.PopupControlContainer recentItemsPopupControlContainer;
        private DevExpress.XtraLayout.LayoutControl recentItemsLayoutControl;
        private DevExpress.XtraEditors.LabelControl recentTakeoffLabelControl;
        private DevExpress.XtraEditors.PanelControl recentTakeoffPanelControl;
        private DevExpress.XtraEditors.PanelControl recentPlansPanelControl;
        private DevExpress.XtraEditors.LabelControl recentPlansLabelControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.SplitContainerControl objectsSplitContainer;
        private System.Windows.Forms.ListView bimPropertyListView;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
        private DevExpress.XtraEditors.GroupControl takeoffGroupControl;
        private DevExpress.XtraGrid.GridControl takeoffGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView takeoffGridView;
        private DevExpress.XtraEditors.GroupControl objectPropertiesGroupControl;
        private DevExpress.XtraEditors.TextEdit nameTextBox;
        private DevExpress.XtraEditors.TextEdit idTextEdit;
        private DevExpress.XtraEditors.TextEdit aliasTextBox;
        private DevExpress.XtraEditors.LabelControl labelAlias;
        private DevExpress.XtraEditors.LabelControl labelName;
        internal DevExpress.XtraBars.BarButtonItem bimInsertPlanBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem takeoffOpenBarButtonItem;
        internal DevExpress.XtraBars.BarButtonItem aboutBarButtonItem;
        internal BIMReaderForms.CustomTreeList bimObjectTreeList;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel viewportDockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraBars.Docking.DockPanel takeoffDockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraBars.Docking.DockPanel modelDockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup documentGroup1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document1;
        private DevExpress.XtraBars.BarButtonItem modelBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem takeoffBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup panesRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem defaultLayoutBarButtonItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit10;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit11;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit12;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit13;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit14;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit15;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit16;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit17;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit18;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit19;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit20;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit21;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit22;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit23;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit24;
        internal DevExpress.XtraBars.BarButtonItem newQuickAccessBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem takeoffSaveQuickAccessBarButtonItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit25;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit27;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit26;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit28;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BimMainForm));
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit treeListCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer dockingContainer1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer();
            this.repositoryItemCheckEdit28 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.documentGroup1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup(this.components);
            this.document1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document(this.components);
            this.repositoryItemCheckEdit26 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit27 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit25 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit24 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit23 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit22 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit21 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit20 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit19 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit18 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit17 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit16 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit15 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit14 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit13 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit12 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit11 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.optionsPopupControlContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.optionsButton = new DevExpress.XtraEditors.SimpleButton();
            this.exitButton = new DevExpress.XtraEditors.SimpleButton();
            this.formRibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.bimInsertPlanBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.newBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffOpenBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffSaveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.mergeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.excelExportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.csvExportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recentItemsPopupControlContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.recentItemsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.recentTakeoffLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.recentTakeoffPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.recentPlansPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.recentPlansLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.insertPlanDropDownBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffOpenDropDownBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup4 = new DevExpress.XtraBars.BarButtonGroup();
            this.designReviewDisplayBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.designReviewResetPathBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.screenshotBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.returnToCubitBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.cubitCancelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.convertBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.aboutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.modelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.defaultLayoutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.newQuickAccessBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffSaveQuickAccessBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.cubitRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.designReviewRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.homeDataRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.panesRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.addUserObjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.removeUserObjectBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveUpBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveDownBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffAddChildBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffNavigationUnindentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.takeoffNavigationIndentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.autodeskMissingLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.autodeskMissingLabel = new DevExpress.XtraEditors.LabelControl();
            this.autoDeskSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.modelDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.objectsSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.bimObjectTreeList = new BIMReaderForms.CustomTreeList();
            this.bimPropertyListView = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.takeoffDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.objectPropertiesGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.nameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.idTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.aliasTextBox = new DevExpress.XtraEditors.TextEdit();
            this.labelAlias = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.takeoffGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.takeoffGridControl = new DevExpress.XtraGrid.GridControl();
            this.takeoffGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.viewportDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.showHideBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.hideOthersBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.transparentBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.showAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPopupControlContainer)).BeginInit();
            this.optionsPopupControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formRibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentItemsPopupControlContainer)).BeginInit();
            this.recentItemsPopupControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentItemsLayoutControl)).BeginInit();
            this.recentItemsLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentTakeoffPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentPlansPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autodeskMissingLayoutControl)).BeginInit();
            this.autodeskMissingLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.modelDockPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectsSplitContainer)).BeginInit();
            this.objectsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bimObjectTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(treeListCheckEdit)).BeginInit();
            this.takeoffDockPanel.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectPropertiesGroupControl)).BeginInit();
            this.objectPropertiesGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliasTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.takeoffGroupControl)).BeginInit();
            this.takeoffGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.takeoffGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.takeoffGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            this.viewportDockPanel.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit28
            // 
            this.repositoryItemCheckEdit28.AutoHeight = false;
            this.repositoryItemCheckEdit28.Name = "repositoryItemCheckEdit28";
            // 
            // documentGroup1
            // 
            this.documentGroup1.Items.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.Document[] {
            this.document1});
            // 
            // document1
            // 
            this.document1.Caption = "Viewport";
            this.document1.ControlName = "viewportDockPanel";
            this.document1.FloatLocation = new System.Drawing.Point(644, 402);
            this.document1.FloatSize = new System.Drawing.Size(200, 200);
            this.document1.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            this.document1.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
            this.document1.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemCheckEdit26
            // 
            this.repositoryItemCheckEdit26.AutoHeight = false;
            this.repositoryItemCheckEdit26.Name = "repositoryItemCheckEdit26";
            // 
            // repositoryItemCheckEdit27
            // 
            this.repositoryItemCheckEdit27.AutoHeight = false;
            this.repositoryItemCheckEdit27.Name = "repositoryItemCheckEdit27";
            // 
            // repositoryItemCheckEdit25
            // 
            this.repositoryItemCheckEdit25.AutoHeight = false;
            this.repositoryItemCheckEdit25.Name = "repositoryItemCheckEdit25";
            // 
            // repositoryItemCheckEdit24
            // 
            this.repositoryItemCheckEdit24.AutoHeight = false;
            this.repositoryItemCheckEdit24.Caption = "Check";
            this.repositoryItemCheckEdit24.Name = "repositoryItemCheckEdit24";
            // 
            // repositoryItemCheckEdit23
            // 
            this.repositoryItemCheckEdit23.AutoHeight = false;
            this.repositoryItemCheckEdit23.Caption = "Check";
            this.repositoryItemCheckEdit23.Name = "repositoryItemCheckEdit23";
            // 
            // repositoryItemCheckEdit22
            // 
            this.repositoryItemCheckEdit22.AutoHeight = false;
            this.repositoryItemCheckEdit22.Caption = "Check";
            this.repositoryItemCheckEdit22.Name = "repositoryItemCheckEdit22";
            // 
            // repositoryItemCheckEdit21
            // 
            this.repositoryItemCheckEdit21.AutoHeight = false;
            this.repositoryItemCheckEdit21.Caption = "Check";
            this.repositoryItemCheckEdit21.Name = "repositoryItemCheckEdit21";
            // 
            // repositoryItemCheckEdit20
            // 
            this.repositoryItemCheckEdit20.AutoHeight = false;
            this.repositoryItemCheckEdit20.Caption = "Check";
            this.repositoryItemCheckEdit20.Name = "repositoryItemCheckEdit20";
            // 
            // repositoryItemCheckEdit19
            // 
            this.repositoryItemCheckEdit19.AutoHeight = false;
            this.repositoryItemCheckEdit19.Caption = "Check";
            this.repositoryItemCheckEdit19.Name = "repositoryItemCheckEdit19";
            // 
            // repositoryItemCheckEdit18
            // 
            this.repositoryItemCheckEdit18.AutoHeight = false;
            this.repositoryItemCheckEdit18.Caption = "Check";
            this.repositoryItemCheckEdit18.Name = "repositoryItemCheckEdit18";
            // 
            // repositoryItemCheckEdit17
            // 
            this.repositoryItemCheckEdit17.AutoHeight = false;
            this.repositoryItemCheckEdit17.Caption = "Check";
            this.repositoryItemCheckEdit17.Name = "repositoryItemCheckEdit17";
            // 
            // repositoryItemCheckEdit16
            // 
            this.repositoryItemCheckEdit16.AutoHeight = false;
            this.repositoryItemCheckEdit16.Caption = "Check";
            this.repositoryItemCheckEdit16.Name = "repositoryItemCheckEdit16";
            // 
            // repositoryItemCheckEdit15
            // 
            this.repositoryItemCheckEdit15.AutoHeight = false;
            this.repositoryItemCheckEdit15.Caption = "Check";
            this.repositoryItemCheckEdit15.Name = "repositoryItemCheckEdit15";
            // 
            // repositoryItemCheckEdit14
            // 
            this.repositoryItemCheckEdit14.AutoHeight = false;
            this.repositoryItemCheckEdit14.Caption = "Check";
            this.repositoryItemCheckEdit14.Name = "repositoryItemCheckEdit14";
            // 
            // repositoryItemCheckEdit13
            // 
            this.repositoryItemCheckEdit13.AutoHeight = false;
            this.repositoryItemCheckEdit13.Caption = "Check";
            this.repositoryItemCheckEdit13.Name = "repositoryItemCheckEdit13";
            // 
            // repositoryItemCheckEdit12
            // 
            this.repositoryItemCheckEdit12.AutoHeight = false;
            this.repositoryItemCheckEdit12.Caption = "Check";
            this.repositoryItemCheckEdit12.Name = "repositoryItemCheckEdit12";
            // 
            // repositoryItemCheckEdit11
            // 
            this.repositoryItemCheckEdit11.AutoHeight = false;
            this.repositoryItemCheckEdit11.Caption = "Check";
            this.repositoryItemCheckEdit11.Name = "repositoryItemCheckEdit11";
            // 
            // repositoryItemCheckEdit10
            // 
            this.repositoryItemCheckEdit10.AutoHeight = false;
            this.repositoryItemCheckEdit10.Caption = "Check";
            this.repositoryItemCheckEdit10.Name = "repositoryItemCheckEdit10";
            // 
            // repositoryItemCheckEdit9
            // 
            this.repositoryItemCheckEdit9.AutoHeight = false;
            this.repositoryItemCheckEdit9.Caption = "Check";
            this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
            // 
            // repositoryItemCheckEdit8
            // 
            this.repositoryItemCheckEdit8.AutoHeight = false;
            this.repositoryItemCheckEdit8.Caption = "Check";
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            // 
            // repositoryItemCheckEdit7
            // 
            this.repositoryItemCheckEdit7.AutoHeight = false;
            this.repositoryItemCheckEdit7.Caption = "Check";
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Caption = "Check";
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // repositoryItemCheckEdit6
            // 
            this.repositoryItemCheckEdit6.AutoHeight = false;
            this.repositoryItemCheckEdit6.Caption = "Check";
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Caption = "Check";
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Caption = "Check";
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Caption = "Check";
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // optionsPopupControlContainer
            // 
            this.optionsPopupControlContainer.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.optionsPopupControlContainer.Appearance.Options.UseBackColor = true;
            this.optionsPopupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.optionsPopupControlContainer.Controls.Add(this.optionsButton);
            this.optionsPopupControlContainer.Controls.Add(this.exitButton);
            this.optionsPopupControlContainer.Location = new System.Drawing.Point(27, 19);
            this.optionsPopupControlContainer.Name = "optionsPopupControlContainer";
            this.optionsPopupControlContainer.Ribbon = this.formRibbonControl;
            this.optionsPopupControlContainer.Size = new System.Drawing.Size(163, 30);
            this.optionsPopupControlContainer.TabIndex = 12;
            this.optionsPopupControlContainer.Visible = false;
            // 
            // optionsButton
            // 
            this.optionsButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsButton.Image")));
            this.optionsButton.Location = new System.Drawing.Point(3, 3);
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Size = new System.Drawing.Size(75, 23);
            this.optionsButton.TabIndex = 0;
            this.optionsButton.Text = "Options";
            this.optionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Image = ((System.Drawing.Image)(resources.GetObject("exitButton.Image")));
            this.exitButton.Location = new System.Drawing.Point(84, 3);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 1;
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // formRibbonControl
            // 
            this.formRibbonControl.ApplicationButtonDropDownControl = this.applicationMenu;
            this.formRibbonControl.ApplicationButtonText = "File";
            this.formRibbonControl.Controller = this.barAndDockingController;
            this.formRibbonControl.ExpandCollapseItem.Id = 0;
            this.formRibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.formRibbonControl.ExpandCollapseItem,
            this.insertPlanDropDownBarButtonItem,
            this.takeoffSaveBarButtonItem,
            this.excelExportBarButtonItem,
            this.csvExportBarButtonItem,
            this.takeoffOpenDropDownBarButtonItem,
            this.barButtonGroup4,
            this.designReviewDisplayBarButtonItem,
            this.newBarButtonItem,
            this.refreshBarButtonItem,
            this.mergeBarButtonItem,
            this.designReviewResetPathBarButtonItem,
            this.screenshotBarButtonItem,
            this.returnToCubitBarButtonItem,
            this.cubitCancelBarButtonItem,
            this.convertBarButtonItem,
            this.bimInsertPlanBarButtonItem,
            this.takeoffOpenBarButtonItem,
            this.aboutBarButtonItem,
            this.modelBarButtonItem,
            this.takeoffBarButtonItem,
            this.defaultLayoutBarButtonItem,
            this.newQuickAccessBarButtonItem,
            this.takeoffSaveQuickAccessBarButtonItem});
            this.formRibbonControl.Location = new System.Drawing.Point(0, 0);
            this.formRibbonControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.formRibbonControl.MaxItemId = 52;
            this.formRibbonControl.Name = "formRibbonControl";
            this.formRibbonControl.PageHeaderItemLinks.Add(this.aboutBarButtonItem);
            this.formRibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage});
            this.formRibbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.formRibbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.formRibbonControl.ShowToolbarCustomizeItem = false;
            this.formRibbonControl.Size = new System.Drawing.Size(1105, 146);
            this.formRibbonControl.Toolbar.ItemLinks.Add(this.insertPlanDropDownBarButtonItem);
            this.formRibbonControl.Toolbar.ItemLinks.Add(this.newQuickAccessBarButtonItem);
            this.formRibbonControl.Toolbar.ItemLinks.Add(this.takeoffOpenDropDownBarButtonItem);
            this.formRibbonControl.Toolbar.ItemLinks.Add(this.takeoffSaveQuickAccessBarButtonItem);
            this.formRibbonControl.Toolbar.ShowCustomizeItem = false;
            this.formRibbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Above;
            // 
            // applicationMenu
            // 
            this.applicationMenu.BottomPaneControlContainer = this.optionsPopupControlContainer;
            this.applicationMenu.ItemLinks.Add(this.bimInsertPlanBarButtonItem, true);
            this.applicationMenu.ItemLinks.Add(this.newBarButtonItem, true);
            this.applicationMenu.ItemLinks.Add(this.takeoffOpenBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.takeoffSaveBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.mergeBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.excelExportBarButtonItem, true);
            this.applicationMenu.ItemLinks.Add(this.csvExportBarButtonItem);
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.formRibbonControl;
            this.applicationMenu.RightPaneControlContainer = this.recentItemsPopupControlContainer;
            this.applicationMenu.RightPaneWidth = 300;
            this.applicationMenu.ShowRightPane = true;
            // 
            // bimInsertPlanBarButtonItem
            // 
            this.bimInsertPlanBarButtonItem.Caption = "Insert Plan";
            this.bimInsertPlanBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Plan_Add_16;
            this.bimInsertPlanBarButtonItem.Id = 39;
            this.bimInsertPlanBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Plan_Add_32;
            this.bimInsertPlanBarButtonItem.Name = "bimInsertPlanBarButtonItem";
            this.bimInsertPlanBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BimOpenBarButtonItem_ItemClick);
            // 
            // newBarButtonItem
            // 
            this.newBarButtonItem.Caption = "New";
            this.newBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.New_16;
            this.newBarButtonItem.Id = 25;
            this.newBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.New_32;
            this.newBarButtonItem.Name = "newBarButtonItem";
            this.newBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewBarButtonItem_ItemClick);
            // 
            // takeoffOpenBarButtonItem
            // 
            this.takeoffOpenBarButtonItem.Caption = "Open";
            this.takeoffOpenBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Open_16;
            this.takeoffOpenBarButtonItem.Id = 40;
            this.takeoffOpenBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Open_32;
            this.takeoffOpenBarButtonItem.Name = "takeoffOpenBarButtonItem";
            this.takeoffOpenBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TakeoffLoadBarButtonItem_ItemClick);
            // 
            // takeoffSaveBarButtonItem
            // 
            this.takeoffSaveBarButtonItem.Caption = "Save";
            this.takeoffSaveBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Save_16;
            this.takeoffSaveBarButtonItem.Id = 2;
            this.takeoffSaveBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Save_32;
            this.takeoffSaveBarButtonItem.Name = "takeoffSaveBarButtonItem";
            this.takeoffSaveBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.takeoffSaveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TakeoffSaveBarButtonItem_ItemClick);
            // 
            // mergeBarButtonItem
            // 
            this.mergeBarButtonItem.Caption = "Add Revision";
            this.mergeBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Revision_Add_16;
            this.mergeBarButtonItem.Id = 30;
            this.mergeBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Revision_Add_32;
            this.mergeBarButtonItem.Name = "mergeBarButtonItem";
            this.mergeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddRevisionBarButtonItem_ItemClick);
            // 
            // excelExportBarButtonItem
            // 
            this.excelExportBarButtonItem.Caption = "Excel Export";
            this.excelExportBarButtonItem.Description = "Export to Excel";
            this.excelExportBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Export_Excel_16;
            this.excelExportBarButtonItem.Id = 4;
            this.excelExportBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Export_Excel_32;
            this.excelExportBarButtonItem.Name = "excelExportBarButtonItem";
            this.excelExportBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.excelExportBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExcelExportBarButtonItem_ItemClick);
            // 
            // csvExportBarButtonItem
            // 
            this.csvExportBarButtonItem.Caption = "CSV   Export";
            this.csvExportBarButtonItem.Description = "Export to CSV";
            this.csvExportBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("csvExportBarButtonItem.Glyph")));
            this.csvExportBarButtonItem.Id = 6;
            this.csvExportBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("csvExportBarButtonItem.LargeGlyph")));
            this.csvExportBarButtonItem.Name = "csvExportBarButtonItem";
            this.csvExportBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.csvExportBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CsvExportBarButtonItem_ItemClick);
            // 
            // recentItemsPopupControlContainer
            // 
            this.recentItemsPopupControlContainer.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.recentItemsPopupControlContainer.Appearance.Options.UseBackColor = true;
            this.recentItemsPopupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.recentItemsPopupControlContainer.Controls.Add(this.recentItemsLayoutControl);
            this.recentItemsPopupControlContainer.Location = new System.Drawing.Point(46, 266);
            this.recentItemsPopupControlContainer.Name = "recentItemsPopupControlContainer";
            this.recentItemsPopupControlContainer.Ribbon = this.formRibbonControl;
            this.recentItemsPopupControlContainer.Size = new System.Drawing.Size(200, 166);
            this.recentItemsPopupControlContainer.TabIndex = 18;
            this.recentItemsPopupControlContainer.Visible = false;
            // 
            // recentItemsLayoutControl
            // 
            this.recentItemsLayoutControl.Controls.Add(this.recentTakeoffLabelControl);
            this.recentItemsLayoutControl.Controls.Add(this.recentTakeoffPanelControl);
            this.recentItemsLayoutControl.Controls.Add(this.recentPlansPanelControl);
            this.recentItemsLayoutControl.Controls.Add(this.recentPlansLabelControl);
            this.recentItemsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recentItemsLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.recentItemsLayoutControl.Name = "recentItemsLayoutControl";
            this.recentItemsLayoutControl.Root = this.layoutControlGroup2;
            this.recentItemsLayoutControl.Size = new System.Drawing.Size(200, 166);
            this.recentItemsLayoutControl.TabIndex = 0;
            this.recentItemsLayoutControl.Text = "layoutControl1";
            // 
            // recentTakeoffLabelControl
            // 
            this.recentTakeoffLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.recentTakeoffLabelControl.Location = new System.Drawing.Point(5, 87);
            this.recentTakeoffLabelControl.Name = "recentTakeoffLabelControl";
            this.recentTakeoffLabelControl.Size = new System.Drawing.Size(87, 13);
            this.recentTakeoffLabelControl.StyleController = this.recentItemsLayoutControl;
            this.recentTakeoffLabelControl.TabIndex = 7;
            this.recentTakeoffLabelControl.Text = "Recent Takeoff";
            // 
            // recentTakeoffPanelControl
            // 
            this.recentTakeoffPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.recentTakeoffPanelControl.Location = new System.Drawing.Point(3, 102);
            this.recentTakeoffPanelControl.Name = "recentTakeoffPanelControl";
            this.recentTakeoffPanelControl.Size = new System.Drawing.Size(194, 61);
            this.recentTakeoffPanelControl.TabIndex = 6;
            // 
            // recentPlansPanelControl
            // 
            this.recentPlansPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.recentPlansPanelControl.Location = new System.Drawing.Point(3, 20);
            this.recentPlansPanelControl.Name = "recentPlansPanelControl";
            this.recentPlansPanelControl.Size = new System.Drawing.Size(194, 65);
            this.recentPlansPanelControl.TabIndex = 5;
            // 
            // recentPlansLabelControl
            // 
            this.recentPlansLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.recentPlansLabelControl.Location = new System.Drawing.Point(5, 5);
            this.recentPlansLabelControl.Name = "recentPlansLabelControl";
            this.recentPlansLabelControl.Size = new System.Drawing.Size(73, 13);
            this.recentPlansLabelControl.StyleController = this.recentItemsLayoutControl;
            this.recentPlansLabelControl.TabIndex = 4;
            this.recentPlansLabelControl.Text = "Recent Plans";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup2.Size = new System.Drawing.Size(200, 166);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.recentPlansLabelControl;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(194, 17);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.recentPlansPanelControl;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(194, 65);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.recentTakeoffPanelControl;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 99);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem5.Size = new System.Drawing.Size(194, 61);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.recentTakeoffLabelControl;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 82);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(194, 17);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.LookAndFeel.SkinName = "Office 2013";
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // insertPlanDropDownBarButtonItem
            // 
            this.insertPlanDropDownBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.insertPlanDropDownBarButtonItem.Caption = "Insert Plan";
            this.insertPlanDropDownBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Plan_Add_16_Light;
            this.insertPlanDropDownBarButtonItem.Id = 1;
            this.insertPlanDropDownBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Plan_Add_32;
            this.insertPlanDropDownBarButtonItem.Name = "insertPlanDropDownBarButtonItem";
            this.insertPlanDropDownBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.insertPlanDropDownBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BimOpenBarButtonItem_ItemClick);
            // 
            // takeoffOpenDropDownBarButtonItem
            // 
            this.takeoffOpenDropDownBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.takeoffOpenDropDownBarButtonItem.Caption = "Open";
            this.takeoffOpenDropDownBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Open_16_Light;
            this.takeoffOpenDropDownBarButtonItem.Id = 9;
            this.takeoffOpenDropDownBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Open_32;
            this.takeoffOpenDropDownBarButtonItem.Name = "takeoffOpenDropDownBarButtonItem";
            this.takeoffOpenDropDownBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.takeoffOpenDropDownBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TakeoffLoadBarButtonItem_ItemClick);
            // 
            // barButtonGroup4
            // 
            this.barButtonGroup4.Caption = "barButtonGroup4";
            this.barButtonGroup4.Id = 12;
            this.barButtonGroup4.Name = "barButtonGroup4";
            // 
            // designReviewDisplayBarButtonItem
            // 
            this.designReviewDisplayBarButtonItem.Caption = "Display";
            this.designReviewDisplayBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Display_16;
            this.designReviewDisplayBarButtonItem.Id = 15;
            this.designReviewDisplayBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Display_32;
            this.designReviewDisplayBarButtonItem.Name = "designReviewDisplayBarButtonItem";
            this.designReviewDisplayBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DesignReviewDisplayBarButtonItem_ItemClick);
            // 
            // refreshBarButtonItem
            // 
            this.refreshBarButtonItem.Caption = "Refresh";
            this.refreshBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Refresh_16;
            this.refreshBarButtonItem.Id = 26;
            this.refreshBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Refresh_32;
            this.refreshBarButtonItem.Name = "refreshBarButtonItem";
            this.refreshBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshBarButtonItem_ItemClick);
            // 
            // designReviewResetPathBarButtonItem
            // 
            this.designReviewResetPathBarButtonItem.Caption = "Reset Path";
            this.designReviewResetPathBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Path_Reset_16;
            this.designReviewResetPathBarButtonItem.Id = 32;
            this.designReviewResetPathBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Path_Reset_32;
            this.designReviewResetPathBarButtonItem.Name = "designReviewResetPathBarButtonItem";
            this.designReviewResetPathBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DesignReviewResetPathBarButtonItem_ItemClick);
            // 
            // screenshotBarButtonItem
            // 
            this.screenshotBarButtonItem.Caption = "Snapshot";
            this.screenshotBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Photo_Landscape_16;
            this.screenshotBarButtonItem.Id = 33;
            this.screenshotBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Photo_Landscape_32;
            this.screenshotBarButtonItem.Name = "screenshotBarButtonItem";
            this.screenshotBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.screenshotBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DesignReviewScreenshotBarButtonItem_ItemClick);
            // 
            // returnToCubitBarButtonItem
            // 
            this.returnToCubitBarButtonItem.Caption = "Return to Cubit";
            this.returnToCubitBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Result_Return_16;
            this.returnToCubitBarButtonItem.Id = 34;
            this.returnToCubitBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Result_Return_32;
            this.returnToCubitBarButtonItem.Name = "returnToCubitBarButtonItem";
            this.returnToCubitBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ReturnToCubitBarButtonItem_ItemClick);
            // 
            // cubitCancelBarButtonItem
            // 
            this.cubitCancelBarButtonItem.Caption = "Cancel";
            this.cubitCancelBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Result_Cancel_16;
            this.cubitCancelBarButtonItem.Id = 35;
            this.cubitCancelBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Result_Cancel_32;
            this.cubitCancelBarButtonItem.Name = "cubitCancelBarButtonItem";
            this.cubitCancelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CubitCancelBarButtonItem_ItemClick);
            // 
            // convertBarButtonItem
            // 
            this.convertBarButtonItem.Caption = "Convert";
            this.convertBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Convert_16;
            this.convertBarButtonItem.Id = 36;
            this.convertBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Convert_32;
            this.convertBarButtonItem.Name = "convertBarButtonItem";
            this.convertBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ConvertBarButtonItem_ItemClick);
            // 
            // aboutBarButtonItem
            // 
            this.aboutBarButtonItem.Caption = "About";
            this.aboutBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.About_16_Light;
            this.aboutBarButtonItem.Id = 41;
            this.aboutBarButtonItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("aboutBarButtonItem.LargeGlyph")));
            this.aboutBarButtonItem.Name = "aboutBarButtonItem";
            this.aboutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AboutBarButtonItem_ItemClick);
            // 
            // modelBarButtonItem
            // 
            this.modelBarButtonItem.Caption = "Model";
            this.modelBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Model_16;
            this.modelBarButtonItem.Id = 45;
            this.modelBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Model_32;
            this.modelBarButtonItem.Name = "modelBarButtonItem";
            this.modelBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.modelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ModelBarButtonItem_ItemClick);
            // 
            // takeoffBarButtonItem
            // 
            this.takeoffBarButtonItem.Caption = "Takeoff";
            this.takeoffBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Takeoff_16;
            this.takeoffBarButtonItem.Id = 46;
            this.takeoffBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.Takeoff_32;
            this.takeoffBarButtonItem.Name = "takeoffBarButtonItem";
            this.takeoffBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.takeoffBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TakeoffBarButtonItem_ItemClick);
            // 
            // defaultLayoutBarButtonItem
            // 
            this.defaultLayoutBarButtonItem.Caption = "Default layout";
            this.defaultLayoutBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.pane_default_layout_16;
            this.defaultLayoutBarButtonItem.Id = 47;
            this.defaultLayoutBarButtonItem.LargeGlyph = global::BIMReaderForms.Properties.Resources.pane_default_layout_32;
            this.defaultLayoutBarButtonItem.Name = "defaultLayoutBarButtonItem";
            this.defaultLayoutBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.defaultLayoutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DefaultLayoutBarButtonItem_ItemClick);
            // 
            // newQuickAccessBarButtonItem
            // 
            this.newQuickAccessBarButtonItem.Caption = "New";
            this.newQuickAccessBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.New_16_Light;
            this.newQuickAccessBarButtonItem.Id = 49;
            this.newQuickAccessBarButtonItem.Name = "newQuickAccessBarButtonItem";
            this.newQuickAccessBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewBarButtonItem_ItemClick);
            // 
            // takeoffSaveQuickAccessBarButtonItem
            // 
            this.takeoffSaveQuickAccessBarButtonItem.Caption = "Save";
            this.takeoffSaveQuickAccessBarButtonItem.Glyph = global::BIMReaderForms.Properties.Resources.Save_16_Light;
            this.takeoffSaveQuickAccessBarButtonItem.Id = 51;
            this.takeoffSaveQuickAccessBarButtonItem.Name = "takeoffSaveQuickAccessBarButtonItem";
            this.takeoffSaveQuickAccessBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TakeoffSaveBarButtonItem_ItemClick);
            // 
            // homeRibbonPage
            // 
            this.homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.cubitRibbonPageGroup,
            this.designReviewRibbonPageGroup,
            this.homeDataRibbonPageGroup,
            this.panesRibbonPageGroup});
            this.homeRibbonPage.Name = "homeRibbonPage";
            this.homeRibbonPage.Text = "Home";
            this.homeRibbonPage.Visible = false;
            // 
            // cubitRibbonPageGroup
            // 
            this.cubitRibbonPageGroup.ItemLinks.Add(this.returnToCubitBarButtonItem);
            this.cubitRibbonPageGroup.ItemLinks.Add(this.cubitCancelBarButtonItem);
            this.cubitRibbonPageGroup.Name = "cubitRibbonPageGroup";
            this.cubitRibbonPageGroup.ShowCaptionButton = false;
            this.cubitRibbonPageGroup.Text = "Cubit";
            // 
            // designReviewRibbonPageGroup
            // 
            this.designReviewRibbonPageGroup.AllowTextClipping = false;
            this.designReviewRibbonPageGroup.ItemLinks.Add(this.designReviewDisplayBarButtonItem);
            this.designReviewRibbonPageGroup.ItemLinks.Add(this.screenshotBarButtonItem);
            this.designReviewRibbonPageGroup.ItemLinks.Add(this.designReviewResetPathBarButtonItem);
            this.designReviewRibbonPageGroup.Name = "designReviewRibbonPageGroup";
            this.designReviewRibbonPageGroup.ShowCaptionButton = false;
            this.designReviewRibbonPageGroup.Text = "Design Review";
            // 
            // homeDataRibbonPageGroup
            // 
            this.homeDataRibbonPageGroup.ItemLinks.Add(this.mergeBarButtonItem);
            this.homeDataRibbonPageGroup.ItemLinks.Add(this.convertBarButtonItem);
            this.homeDataRibbonPageGroup.ItemLinks.Add(this.refreshBarButtonItem);
            this.homeDataRibbonPageGroup.Name = "homeDataRibbonPageGroup";
            this.homeDataRibbonPageGroup.ShowCaptionButton = false;
            this.homeDataRibbonPageGroup.Text = "Data";
            // 
            // panesRibbonPageGroup
            // 
            this.panesRibbonPageGroup.ItemLinks.Add(this.defaultLayoutBarButtonItem);
            this.panesRibbonPageGroup.ItemLinks.Add(this.modelBarButtonItem, true);
            this.panesRibbonPageGroup.ItemLinks.Add(this.takeoffBarButtonItem);
            this.panesRibbonPageGroup.Name = "panesRibbonPageGroup";
            this.panesRibbonPageGroup.ShowCaptionButton = false;
            this.panesRibbonPageGroup.Text = "Panes";
            // 
            // addUserObjectBarButtonItem
            // 
            this.addUserObjectBarButtonItem.Caption = "Add";
            this.addUserObjectBarButtonItem.Id = 16;
            this.addUserObjectBarButtonItem.Name = "addUserObjectBarButtonItem";
            // 
            // removeUserObjectBarButtonItem
            // 
            this.removeUserObjectBarButtonItem.Caption = "Remove";
            this.removeUserObjectBarButtonItem.Id = 17;
            this.removeUserObjectBarButtonItem.Name = "removeUserObjectBarButtonItem";
            // 
            // moveUpBarButtonItem
            // 
            this.moveUpBarButtonItem.Caption = "Move Up";
            this.moveUpBarButtonItem.Id = 20;
            this.moveUpBarButtonItem.Name = "moveUpBarButtonItem";
            // 
            // moveDownBarButtonItem
            // 
            this.moveDownBarButtonItem.Caption = "Move Down";
            this.moveDownBarButtonItem.Id = 21;
            this.moveDownBarButtonItem.Name = "moveDownBarButtonItem";
            // 
            // takeoffAddChildBarButtonItem
            // 
            this.takeoffAddChildBarButtonItem.Caption = "Add Child";
            this.takeoffAddChildBarButtonItem.Id = 22;
            this.takeoffAddChildBarButtonItem.Name = "takeoffAddChildBarButtonItem";
            // 
            // takeoffNavigationUnindentBarButtonItem
            // 
            this.takeoffNavigationUnindentBarButtonItem.Caption = "Unindent";
            this.takeoffNavigationUnindentBarButtonItem.Id = 23;
            this.takeoffNavigationUnindentBarButtonItem.Name = "takeoffNavigationUnindentBarButtonItem";
            // 
            // takeoffNavigationIndentBarButtonItem
            // 
            this.takeoffNavigationIndentBarButtonItem.Caption = "Indent";
            this.takeoffNavigationIndentBarButtonItem.Id = 24;
            this.takeoffNavigationIndentBarButtonItem.Name = "takeoffNavigationIndentBarButtonItem";
            // 
            // autodeskMissingLayoutControl
            // 
            this.autodeskMissingLayoutControl.Controls.Add(this.recentItemsPopupControlContainer);
            this.autodeskMissingLayoutControl.Controls.Add(this.autodeskMissingLabel);
            this.autodeskMissingLayoutControl.Controls.Add(this.autoDeskSimpleButton);
            this.autodeskMissingLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autodeskMissingLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.autodeskMissingLayoutControl.Name = "autodeskMissingLayoutControl";
            this.autodeskMissingLayoutControl.Root = this.layoutControlGroup1;
            this.autodeskMissingLayoutControl.Size = new System.Drawing.Size(499, 431);
            this.autodeskMissingLayoutControl.TabIndex = 2;
            this.autodeskMissingLayoutControl.Text = "layoutControl1";
            // 
            // autodeskMissingLabel
            // 
            this.autodeskMissingLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.autodeskMissingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.autodeskMissingLabel.Location = new System.Drawing.Point(30, 129);
            this.autodeskMissingLabel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.autodeskMissingLabel.Name = "autodeskMissingLabel";
            this.autodeskMissingLabel.Size = new System.Drawing.Size(439, 26);
            this.autodeskMissingLabel.StyleController = this.autodeskMissingLayoutControl;
            this.autodeskMissingLabel.TabIndex = 0;
            this.autodeskMissingLabel.Text = "Unable to locate Autodesk Design Review 12.0 or later. Please go to the Autodesk website and download and install their free application to view the DWF/DWFx files.";
            // 
            // autoDeskSimpleButton
            // 
            this.autoDeskSimpleButton.Location = new System.Drawing.Point(152, 173);
            this.autoDeskSimpleButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.autoDeskSimpleButton.MaximumSize = new System.Drawing.Size(190, 0);
            this.autoDeskSimpleButton.Name = "autoDeskSimpleButton";
            this.autoDeskSimpleButton.Size = new System.Drawing.Size(190, 22);
            this.autoDeskSimpleButton.StyleController = this.autodeskMissingLayoutControl;
            this.autoDeskSimpleButton.TabIndex = 0;
            this.autoDeskSimpleButton.Text = "Autodesk Design Review website";
            this.autoDeskSimpleButton.Click += new System.EventHandler(this.AutoDeskSimpleButton_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem2,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.emptySpaceItem1,
            this.emptySpaceItem3,
            this.emptySpaceItem6,
            this.emptySpaceItem7});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(499, 431);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.autoDeskSimpleButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(140, 161);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(194, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.autodeskMissingLabel;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(18, 117);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(443, 30);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(18, 187);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(443, 224);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(18, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(443, 117);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(18, 147);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(443, 14);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(18, 411);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(461, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(18, 411);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(18, 161);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(122, 26);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(334, 161);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(127, 26);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager.Controller = this.barAndDockingController;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.showHideBarButtonItem,
            this.hideOthersBarButtonItem,
            this.transparentBarButtonItem,
            this.showAllBarButtonItem});
            this.barManager.MaxItemId = 4;
            this.barManager.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1105, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 607);
            this.barDockControlBottom.Size = new System.Drawing.Size(1105, 18);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 607);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1105, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 607);
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.Form = this;
            this.dockManager.MenuManager = this.barManager;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.modelDockPanel,
            this.takeoffDockPanel,
            this.viewportDockPanel});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // modelDockPanel
            // 
            this.modelDockPanel.Controls.Add(this.dockPanel1_Container);
            this.modelDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.modelDockPanel.ID = new System.Guid("7925d4bb-fd65-4878-928a-d8551e9d8aed");
            this.modelDockPanel.Location = new System.Drawing.Point(0, 146);
            this.modelDockPanel.Name = "modelDockPanel";
            this.modelDockPanel.OriginalSize = new System.Drawing.Size(250, 200);
            this.modelDockPanel.Size = new System.Drawing.Size(250, 461);
            this.modelDockPanel.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.modelDockPanel.Text = "Model";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.objectsSplitContainer);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 38);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(242, 419);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // objectsSplitContainer
            // 
            this.objectsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectsSplitContainer.Horizontal = false;
            this.objectsSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.objectsSplitContainer.Name = "objectsSplitContainer";
            this.objectsSplitContainer.Panel1.Controls.Add(this.bimObjectTreeList);
            this.objectsSplitContainer.Panel1.Controls.Add(this.optionsPopupControlContainer);
            this.objectsSplitContainer.Panel1.Text = "Panel1";
            this.objectsSplitContainer.Panel2.Controls.Add(this.bimPropertyListView);
            this.objectsSplitContainer.Panel2.Text = "Panel2";
            this.objectsSplitContainer.Size = new System.Drawing.Size(242, 419);
            this.objectsSplitContainer.SplitterPosition = 221;
            this.objectsSplitContainer.TabIndex = 0;
            this.objectsSplitContainer.Text = "splitContainerControl1";
            this.objectsSplitContainer.SplitterMoved += new System.EventHandler(this.ObjectsSplitContainer_SplitterMoved);
            this.objectsSplitContainer.Resize += new System.EventHandler(this.ObjectsSplitContainer_Resize);
            // 
            // bimObjectTreeList
            // 
            this.bimObjectTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightGreen;
            this.bimObjectTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.bimObjectTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.White;
            this.bimObjectTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.bimObjectTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bimObjectTreeList.HasAddRow = false;
            this.bimObjectTreeList.Location = new System.Drawing.Point(0, 0);
            this.bimObjectTreeList.Name = "bimObjectTreeList";
            this.bimObjectTreeList.NodeIndicatorResizable = false;
            treeListCheckEdit.AutoHeight = false;
            this.bimObjectTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            treeListCheckEdit,
            this.repositoryItemCheckEdit28,
            this.repositoryItemCheckEdit26,
            this.repositoryItemCheckEdit27,
            this.repositoryItemCheckEdit25,
            this.repositoryItemCheckEdit24,
            this.repositoryItemCheckEdit23,
            this.repositoryItemCheckEdit22,
            this.repositoryItemCheckEdit21,
            this.repositoryItemCheckEdit20,
            this.repositoryItemCheckEdit19,
            this.repositoryItemCheckEdit18,
            this.repositoryItemCheckEdit17,
            this.repositoryItemCheckEdit16,
            this.repositoryItemCheckEdit15,
            this.repositoryItemCheckEdit14,
            this.repositoryItemCheckEdit13,
            this.repositoryItemCheckEdit12,
            this.repositoryItemCheckEdit11,
            this.repositoryItemCheckEdit10,
            this.repositoryItemCheckEdit9,
            this.repositoryItemCheckEdit8,
            this.repositoryItemCheckEdit7,
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit6,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit3});
            this.bimObjectTreeList.Size = new System.Drawing.Size(242, 221);
            this.bimObjectTreeList.TabIndex = 13;
            this.bimObjectTreeList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            // 
            // bimPropertyListView
            // 
            this.bimPropertyListView.BackColor = System.Drawing.SystemColors.Window;
            this.bimPropertyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colValue});
            this.bimPropertyListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bimPropertyListView.FullRowSelect = true;
            this.bimPropertyListView.Location = new System.Drawing.Point(0, 0);
            this.bimPropertyListView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bimPropertyListView.MultiSelect = false;
            this.bimPropertyListView.Name = "bimPropertyListView";
            this.bimPropertyListView.Size = new System.Drawing.Size(242, 186);
            this.bimPropertyListView.TabIndex = 1;
            this.bimPropertyListView.UseCompatibleStateImageBehavior = false;
            this.bimPropertyListView.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 79;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 158;
            // 
            // takeoffDockPanel
            // 
            this.takeoffDockPanel.Controls.Add(this.dockPanel2_Container);
            this.takeoffDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.takeoffDockPanel.ID = new System.Guid("4cec655e-dabb-4657-b324-a2ffac2971a1");
            this.takeoffDockPanel.Location = new System.Drawing.Point(755, 146);
            this.takeoffDockPanel.Name = "takeoffDockPanel";
            this.takeoffDockPanel.OriginalSize = new System.Drawing.Size(350, 200);
            this.takeoffDockPanel.Size = new System.Drawing.Size(350, 461);
            this.takeoffDockPanel.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.takeoffDockPanel.Text = "Takeoff";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.layoutControl1);
            this.dockPanel2_Container.Location = new System.Drawing.Point(4, 38);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(342, 419);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.objectPropertiesGroupControl);
            this.layoutControl1.Controls.Add(this.takeoffGroupControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup3;
            this.layoutControl1.Size = new System.Drawing.Size(342, 419);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // objectPropertiesGroupControl
            // 
            this.objectPropertiesGroupControl.Controls.Add(this.nameTextBox);
            this.objectPropertiesGroupControl.Controls.Add(this.idTextEdit);
            this.objectPropertiesGroupControl.Controls.Add(this.aliasTextBox);
            this.objectPropertiesGroupControl.Controls.Add(this.labelAlias);
            this.objectPropertiesGroupControl.Controls.Add(this.labelName);
            this.objectPropertiesGroupControl.Location = new System.Drawing.Point(3, 3);
            this.objectPropertiesGroupControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.objectPropertiesGroupControl.MaximumSize = new System.Drawing.Size(0, 70);
            this.objectPropertiesGroupControl.MinimumSize = new System.Drawing.Size(0, 70);
            this.objectPropertiesGroupControl.Name = "objectPropertiesGroupControl";
            this.objectPropertiesGroupControl.Size = new System.Drawing.Size(336, 70);
            this.objectPropertiesGroupControl.TabIndex = 0;
            this.objectPropertiesGroupControl.Text = "Object properties";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Enabled = false;
            this.nameTextBox.Location = new System.Drawing.Point(108, 22);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(255, 20);
            this.nameTextBox.TabIndex = 7;
            // 
            // idTextEdit
            // 
            this.idTextEdit.Location = new System.Drawing.Point(108, 67);
            this.idTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.idTextEdit.Name = "idTextEdit";
            this.idTextEdit.Size = new System.Drawing.Size(364, 20);
            this.idTextEdit.TabIndex = 10;
            this.idTextEdit.Visible = false;
            // 
            // aliasTextBox
            // 
            this.aliasTextBox.Location = new System.Drawing.Point(108, 45);
            this.aliasTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.aliasTextBox.Name = "aliasTextBox";
            this.aliasTextBox.Size = new System.Drawing.Size(255, 20);
            this.aliasTextBox.TabIndex = 10;
            // 
            // labelAlias
            // 
            this.labelAlias.Location = new System.Drawing.Point(14, 47);
            this.labelAlias.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelAlias.Name = "labelAlias";
            this.labelAlias.Size = new System.Drawing.Size(26, 13);
            this.labelAlias.TabIndex = 9;
            this.labelAlias.Text = "Alias:";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(14, 24);
            this.labelName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(31, 13);
            this.labelName.TabIndex = 8;
            this.labelName.Text = "Name:";
            // 
            // takeoffGroupControl
            // 
            this.takeoffGroupControl.Controls.Add(this.takeoffGridControl);
            this.takeoffGroupControl.Location = new System.Drawing.Point(3, 77);
            this.takeoffGroupControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.takeoffGroupControl.Name = "takeoffGroupControl";
            this.takeoffGroupControl.Size = new System.Drawing.Size(336, 339);
            this.takeoffGroupControl.TabIndex = 1;
            this.takeoffGroupControl.Text = "Object takeoff";
            // 
            // takeoffGridControl
            // 
            this.takeoffGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.takeoffGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.takeoffGridControl.Location = new System.Drawing.Point(2, 21);
            this.takeoffGridControl.MainView = this.takeoffGridView;
            this.takeoffGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.takeoffGridControl.Name = "takeoffGridControl";
            this.takeoffGridControl.Size = new System.Drawing.Size(332, 316);
            this.takeoffGridControl.TabIndex = 5;
            this.takeoffGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.takeoffGridView});
            // 
            // takeoffGridView
            // 
            this.takeoffGridView.GridControl = this.takeoffGridControl;
            this.takeoffGridView.Name = "takeoffGridView";
            this.takeoffGridView.OptionsCustomization.AllowColumnMoving = false;
            this.takeoffGridView.OptionsCustomization.AllowFilter = false;
            this.takeoffGridView.OptionsCustomization.AllowGroup = false;
            this.takeoffGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.takeoffGridView.OptionsCustomization.AllowRowSizing = true;
            this.takeoffGridView.OptionsCustomization.AllowSort = false;
            this.takeoffGridView.OptionsMenu.EnableColumnMenu = false;
            this.takeoffGridView.OptionsMenu.EnableFooterMenu = false;
            this.takeoffGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.takeoffGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.takeoffGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.takeoffGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.takeoffGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.takeoffGridView.OptionsView.ShowGroupPanel = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem8});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup3.Size = new System.Drawing.Size(342, 419);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.takeoffGroupControl;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(340, 343);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.objectPropertiesGroupControl;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(340, 74);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // viewportDockPanel
            // 
            this.viewportDockPanel.Controls.Add(this.dockPanel3_Container);
            this.viewportDockPanel.DockedAsTabbedDocument = true;
            this.viewportDockPanel.FloatLocation = new System.Drawing.Point(644, 402);
            this.viewportDockPanel.FloatVertical = true;
            this.viewportDockPanel.ID = new System.Guid("3faf71dd-3f4c-4b4b-a4cf-a1d3c5107d06");
            this.viewportDockPanel.Name = "viewportDockPanel";
            this.viewportDockPanel.Options.FloatOnDblClick = false;
            this.viewportDockPanel.Options.ShowAutoHideButton = false;
            this.viewportDockPanel.Options.ShowCloseButton = false;
            this.viewportDockPanel.Options.ShowMaximizeButton = false;
            this.viewportDockPanel.OriginalSize = new System.Drawing.Size(499, 426);
            this.viewportDockPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Top;
            this.viewportDockPanel.SavedIndex = 2;
            this.viewportDockPanel.Text = "Viewport";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.autodeskMissingLayoutControl);
            this.dockPanel3_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(499, 431);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // showHideBarButtonItem
            // 
            this.showHideBarButtonItem.Caption = "Show/Hide";
            this.showHideBarButtonItem.Id = 0;
            this.showHideBarButtonItem.Name = "showHideBarButtonItem";
            this.showHideBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowHideBarButtonItem_ItemClick);
            // 
            // hideOthersBarButtonItem
            // 
            this.hideOthersBarButtonItem.Caption = "Hide others";
            this.hideOthersBarButtonItem.Id = 1;
            this.hideOthersBarButtonItem.Name = "hideOthersBarButtonItem";
            this.hideOthersBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HideOthersBarButtonItem_ItemClick);
            // 
            // transparentBarButtonItem
            // 
            this.transparentBarButtonItem.Caption = "Transparent";
            this.transparentBarButtonItem.Id = 2;
            this.transparentBarButtonItem.Name = "transparentBarButtonItem";
            this.transparentBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TransparentBarButtonItem_ItemClick);
            // 
            // showAllBarButtonItem
            // 
            this.showAllBarButtonItem.Caption = "Show all";
            this.showAllBarButtonItem.Id = 3;
            this.showAllBarButtonItem.Name = "showAllBarButtonItem";
            this.showAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowAllBarButtonItem_ItemClick);
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.showHideBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.hideOthersBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showAllBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.transparentBarButtonItem)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "contextMenu";
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2016 Colorful";
            // 
            // documentManager
            // 
            this.documentManager.ContainerControl = this;
            this.documentManager.View = this.tabbedView1;
            this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.DocumentGroups.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup[] {
            this.documentGroup1});
            this.tabbedView1.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[] {
            this.document1});
            dockingContainer1.Element = this.documentGroup1;
            this.tabbedView1.RootContainer.Nodes.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer[] {
            dockingContainer1});
            // 
            // BimMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1105, 625);
            this.Controls.Add(this.takeoffDockPanel);
            this.Controls.Add(this.modelDockPanel);
            this.Controls.Add(this.formRibbonControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "BimMainForm";
            this.Ribbon = this.formRibbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BIM Reader";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPopupControlContainer)).EndInit();
            this.optionsPopupControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formRibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentItemsPopupControlContainer)).EndInit();
            this.recentItemsPopupControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recentItemsLayoutControl)).EndInit();
            this.recentItemsLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recentTakeoffPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentPlansPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autodeskMissingLayoutControl)).EndInit();
            this.autodeskMissingLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.modelDockPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectsSplitContainer)).EndInit();
            this.objectsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(treeListCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bimObjectTreeList)).EndInit();
            this.takeoffDockPanel.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectPropertiesGroupControl)).EndInit();
            this.objectPropertiesGroupControl.ResumeLayout(false);
            this.objectPropertiesGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliasTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.takeoffGroupControl)).EndInit();
            this.takeoffGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.takeoffGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.takeoffGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            this.viewportDockPanel.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
