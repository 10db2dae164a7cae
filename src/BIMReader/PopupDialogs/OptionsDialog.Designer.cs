namespace BIMReader.PopupDialogs
{
    partial class OptionsDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.resetDefaultsSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.leftBorderPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.topBorderPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.optionsTreeList = new DevExpress.XtraTreeList.TreeList();
            this.descriptionTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.generalPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.skinComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.fileLocatorTakeoffButton = new System.Windows.Forms.Button();
            this.fileLocatorButton = new System.Windows.Forms.Button();
            this.takeoffDirectoryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.projectDirectoryTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.displayAsMappingPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.bimReaderMappingGridControl = new DevExpress.XtraGrid.GridControl();
            this.bimReaderMappingGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.partialMatchCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ignoreCaseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.enableMappingsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.loggingMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.treeRightSideGapPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.childPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.designReviewPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.designReviewAutoLoadCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
            this.buttonsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftBorderPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topBorderPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalPanelControl)).BeginInit();
            this.generalPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.takeoffDirectoryTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectDirectoryTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayAsMappingPanelControl)).BeginInit();
            this.displayAsMappingPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bimReaderMappingGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bimReaderMappingGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partialMatchCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCaseCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableMappingsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loggingMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeRightSideGapPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.childPanelControl)).BeginInit();
            this.childPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.designReviewPanelControl)).BeginInit();
            this.designReviewPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.designReviewAutoLoadCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonsPanelControl.Controls.Add(this.cancelSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.resetDefaultsSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.okSimpleButton);
            this.buttonsPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanelControl.Location = new System.Drawing.Point(9, 280);
            this.buttonsPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(629, 32);
            this.buttonsPanelControl.TabIndex = 3;
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Location = new System.Drawing.Point(554, 5);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(65, 23);
            this.cancelSimpleButton.TabIndex = 1;
            this.cancelSimpleButton.Text = "Cancel";
            // 
            // resetDefaultsSimpleButton
            // 
            this.resetDefaultsSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resetDefaultsSimpleButton.Location = new System.Drawing.Point(13, 5);
            this.resetDefaultsSimpleButton.Name = "resetDefaultsSimpleButton";
            this.resetDefaultsSimpleButton.Size = new System.Drawing.Size(89, 23);
            this.resetDefaultsSimpleButton.TabIndex = 2;
            this.resetDefaultsSimpleButton.Text = "Restore Defaults";
            this.resetDefaultsSimpleButton.Click += new System.EventHandler(this.resetDefaultsSimpleButton_Click);
            // 
            // okSimpleButton
            // 
            this.okSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okSimpleButton.Location = new System.Drawing.Point(483, 5);
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Size = new System.Drawing.Size(65, 23);
            this.okSimpleButton.TabIndex = 0;
            this.okSimpleButton.Text = "OK";
            this.okSimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // leftBorderPanelControl
            // 
            this.leftBorderPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.leftBorderPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftBorderPanelControl.Location = new System.Drawing.Point(0, 0);
            this.leftBorderPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.leftBorderPanelControl.Name = "leftBorderPanelControl";
            this.leftBorderPanelControl.Size = new System.Drawing.Size(9, 312);
            this.leftBorderPanelControl.TabIndex = 2;
            // 
            // topBorderPanelControl
            // 
            this.topBorderPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topBorderPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.topBorderPanelControl.Location = new System.Drawing.Point(9, 0);
            this.topBorderPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.topBorderPanelControl.Name = "topBorderPanelControl";
            this.topBorderPanelControl.Size = new System.Drawing.Size(629, 8);
            this.topBorderPanelControl.TabIndex = 3;
            // 
            // optionsTreeList
            // 
            this.optionsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.descriptionTreeListColumn});
            this.optionsTreeList.Dock = System.Windows.Forms.DockStyle.Left;
            this.optionsTreeList.Location = new System.Drawing.Point(9, 8);
            this.optionsTreeList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.optionsTreeList.Name = "optionsTreeList";
            this.optionsTreeList.BeginUnboundLoad();
            this.optionsTreeList.AppendNode(new object[] {
            "General"}, -1);
            this.optionsTreeList.AppendNode(new object[] {
            "Display As Mappings"}, -1);
            this.optionsTreeList.AppendNode(new object[] {
            "Design Review"}, -1);
            this.optionsTreeList.AppendNode(new object[] {
            "Logging"}, -1);
            this.optionsTreeList.AppendNode(new object[] {
            "Log files"}, 3);
            this.optionsTreeList.EndUnboundLoad();
            this.optionsTreeList.OptionsBehavior.Editable = false;
            this.optionsTreeList.OptionsView.ShowColumns = false;
            this.optionsTreeList.OptionsView.ShowIndicator = false;
            this.optionsTreeList.Size = new System.Drawing.Size(229, 272);
            this.optionsTreeList.TabIndex = 0;
            this.optionsTreeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.optionsTreeList_BeforeExpand);
            this.optionsTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.optionsTreeList_FocusedNodeChanged);
            // 
            // descriptionTreeListColumn
            // 
            this.descriptionTreeListColumn.Caption = "Description";
            this.descriptionTreeListColumn.FieldName = "Description";
            this.descriptionTreeListColumn.MinWidth = 52;
            this.descriptionTreeListColumn.Name = "descriptionTreeListColumn";
            this.descriptionTreeListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.descriptionTreeListColumn.OptionsColumn.ReadOnly = true;
            this.descriptionTreeListColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.descriptionTreeListColumn.Visible = true;
            this.descriptionTreeListColumn.VisibleIndex = 0;
            // 
            // generalPanelControl
            // 
            this.generalPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.generalPanelControl.Controls.Add(this.skinComboBoxEdit);
            this.generalPanelControl.Controls.Add(this.labelControl3);
            this.generalPanelControl.Controls.Add(this.fileLocatorTakeoffButton);
            this.generalPanelControl.Controls.Add(this.fileLocatorButton);
            this.generalPanelControl.Controls.Add(this.takeoffDirectoryTextEdit);
            this.generalPanelControl.Controls.Add(this.labelControl2);
            this.generalPanelControl.Controls.Add(this.projectDirectoryTextEdit);
            this.generalPanelControl.Controls.Add(this.labelControl1);
            this.generalPanelControl.Location = new System.Drawing.Point(14, 7);
            this.generalPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.generalPanelControl.Name = "generalPanelControl";
            this.generalPanelControl.Size = new System.Drawing.Size(329, 149);
            this.generalPanelControl.TabIndex = 1;
            // 
            // skinComboBoxEdit
            // 
            this.skinComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinComboBoxEdit.Location = new System.Drawing.Point(9, 124);
            this.skinComboBoxEdit.Name = "skinComboBoxEdit";
            this.skinComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.skinComboBoxEdit.Properties.DropDownRows = 8;
            this.skinComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.skinComboBoxEdit.Size = new System.Drawing.Size(289, 20);
            this.skinComboBoxEdit.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(9, 106);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(19, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Skin";
            // 
            // fileLocatorTakeoffButton
            // 
            this.fileLocatorTakeoffButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fileLocatorTakeoffButton.Location = new System.Drawing.Point(303, 76);
            this.fileLocatorTakeoffButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.fileLocatorTakeoffButton.Name = "fileLocatorTakeoffButton";
            this.fileLocatorTakeoffButton.Size = new System.Drawing.Size(24, 20);
            this.fileLocatorTakeoffButton.TabIndex = 5;
            this.fileLocatorTakeoffButton.Text = "...";
            this.fileLocatorTakeoffButton.UseVisualStyleBackColor = true;
            this.fileLocatorTakeoffButton.Click += new System.EventHandler(this.fileLocatorTakeoffButton_Click);
            // 
            // fileLocatorButton
            // 
            this.fileLocatorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fileLocatorButton.Location = new System.Drawing.Point(303, 31);
            this.fileLocatorButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.fileLocatorButton.Name = "fileLocatorButton";
            this.fileLocatorButton.Size = new System.Drawing.Size(24, 20);
            this.fileLocatorButton.TabIndex = 2;
            this.fileLocatorButton.Text = "...";
            this.fileLocatorButton.UseVisualStyleBackColor = true;
            this.fileLocatorButton.Click += new System.EventHandler(this.fileLocatorButton_Click);
            // 
            // takeoffDirectoryTextEdit
            // 
            this.takeoffDirectoryTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.takeoffDirectoryTextEdit.Location = new System.Drawing.Point(9, 78);
            this.takeoffDirectoryTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.takeoffDirectoryTextEdit.Name = "takeoffDirectoryTextEdit";
            this.takeoffDirectoryTextEdit.Size = new System.Drawing.Size(289, 20);
            this.takeoffDirectoryTextEdit.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 60);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(181, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Default takeoff data save file location";
            // 
            // projectDirectoryTextEdit
            // 
            this.projectDirectoryTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectDirectoryTextEdit.Location = new System.Drawing.Point(9, 32);
            this.projectDirectoryTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.projectDirectoryTextEdit.Name = "projectDirectoryTextEdit";
            this.projectDirectoryTextEdit.Size = new System.Drawing.Size(289, 20);
            this.projectDirectoryTextEdit.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 14);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(164, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Default model source file directory";
            // 
            // displayAsMappingPanelControl
            // 
            this.displayAsMappingPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.displayAsMappingPanelControl.Controls.Add(this.bimReaderMappingGridControl);
            this.displayAsMappingPanelControl.Controls.Add(this.panelControl1);
            this.displayAsMappingPanelControl.Location = new System.Drawing.Point(69, 162);
            this.displayAsMappingPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.displayAsMappingPanelControl.Name = "displayAsMappingPanelControl";
            this.displayAsMappingPanelControl.Size = new System.Drawing.Size(353, 245);
            this.displayAsMappingPanelControl.TabIndex = 6;
            // 
            // bimReaderMappingGridControl
            // 
            this.bimReaderMappingGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bimReaderMappingGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bimReaderMappingGridControl.Location = new System.Drawing.Point(0, 50);
            this.bimReaderMappingGridControl.MainView = this.bimReaderMappingGridView;
            this.bimReaderMappingGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bimReaderMappingGridControl.Name = "bimReaderMappingGridControl";
            this.bimReaderMappingGridControl.Size = new System.Drawing.Size(353, 195);
            this.bimReaderMappingGridControl.TabIndex = 1;
            this.bimReaderMappingGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bimReaderMappingGridView});
            this.bimReaderMappingGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bimReaderMappingGridControl_KeyDown);
            // 
            // bimReaderMappingGridView
            // 
            this.bimReaderMappingGridView.GridControl = this.bimReaderMappingGridControl;
            this.bimReaderMappingGridView.Name = "bimReaderMappingGridView";
            this.bimReaderMappingGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.bimReaderMappingGridView.OptionsCustomization.AllowColumnMoving = false;
            this.bimReaderMappingGridView.OptionsCustomization.AllowFilter = false;
            this.bimReaderMappingGridView.OptionsCustomization.AllowGroup = false;
            this.bimReaderMappingGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.bimReaderMappingGridView.OptionsCustomization.AllowRowSizing = true;
            this.bimReaderMappingGridView.OptionsCustomization.AllowSort = false;
            this.bimReaderMappingGridView.OptionsMenu.EnableColumnMenu = false;
            this.bimReaderMappingGridView.OptionsMenu.EnableFooterMenu = false;
            this.bimReaderMappingGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.bimReaderMappingGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.bimReaderMappingGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.bimReaderMappingGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.bimReaderMappingGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.bimReaderMappingGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.bimReaderMappingGridView.OptionsView.ShowGroupPanel = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.partialMatchCheckEdit);
            this.panelControl1.Controls.Add(this.ignoreCaseCheckEdit);
            this.panelControl1.Controls.Add(this.enableMappingsCheckEdit);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(353, 50);
            this.panelControl1.TabIndex = 0;
            // 
            // partialMatchCheckEdit
            // 
            this.partialMatchCheckEdit.Location = new System.Drawing.Point(4, 34);
            this.partialMatchCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.partialMatchCheckEdit.Name = "partialMatchCheckEdit";
            this.partialMatchCheckEdit.Properties.Caption = "Accept partial match";
            this.partialMatchCheckEdit.Size = new System.Drawing.Size(382, 19);
            this.partialMatchCheckEdit.TabIndex = 2;
            // 
            // ignoreCaseCheckEdit
            // 
            this.ignoreCaseCheckEdit.EditValue = true;
            this.ignoreCaseCheckEdit.Location = new System.Drawing.Point(4, 19);
            this.ignoreCaseCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ignoreCaseCheckEdit.Name = "ignoreCaseCheckEdit";
            this.ignoreCaseCheckEdit.Properties.Caption = "Ignore Case";
            this.ignoreCaseCheckEdit.Size = new System.Drawing.Size(382, 19);
            this.ignoreCaseCheckEdit.TabIndex = 1;
            // 
            // enableMappingsCheckEdit
            // 
            this.enableMappingsCheckEdit.EditValue = true;
            this.enableMappingsCheckEdit.Location = new System.Drawing.Point(4, 4);
            this.enableMappingsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.enableMappingsCheckEdit.Name = "enableMappingsCheckEdit";
            this.enableMappingsCheckEdit.Properties.Caption = "Enable automatic mapping of properties to takeoff result types.";
            this.enableMappingsCheckEdit.Size = new System.Drawing.Size(382, 19);
            this.enableMappingsCheckEdit.TabIndex = 0;
            // 
            // loggingMemoEdit
            // 
            this.loggingMemoEdit.Location = new System.Drawing.Point(14, 161);
            this.loggingMemoEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.loggingMemoEdit.Name = "loggingMemoEdit";
            this.loggingMemoEdit.Properties.AllowFocused = false;
            this.loggingMemoEdit.Properties.ReadOnly = true;
            this.loggingMemoEdit.Size = new System.Drawing.Size(41, 104);
            this.loggingMemoEdit.TabIndex = 2;
            this.loggingMemoEdit.UseOptimizedRendering = true;
            // 
            // treeRightSideGapPanelControl
            // 
            this.treeRightSideGapPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeRightSideGapPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeRightSideGapPanelControl.Location = new System.Drawing.Point(238, 8);
            this.treeRightSideGapPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.treeRightSideGapPanelControl.Name = "treeRightSideGapPanelControl";
            this.treeRightSideGapPanelControl.Size = new System.Drawing.Size(9, 272);
            this.treeRightSideGapPanelControl.TabIndex = 5;
            // 
            // childPanelControl
            // 
            this.childPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.childPanelControl.Controls.Add(this.designReviewPanelControl);
            this.childPanelControl.Controls.Add(this.loggingMemoEdit);
            this.childPanelControl.Controls.Add(this.generalPanelControl);
            this.childPanelControl.Controls.Add(this.displayAsMappingPanelControl);
            this.childPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childPanelControl.Location = new System.Drawing.Point(247, 8);
            this.childPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.childPanelControl.Name = "childPanelControl";
            this.childPanelControl.Size = new System.Drawing.Size(391, 272);
            this.childPanelControl.TabIndex = 7;
            // 
            // designReviewPanelControl
            // 
            this.designReviewPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.designReviewPanelControl.Controls.Add(this.designReviewAutoLoadCheckEdit);
            this.designReviewPanelControl.Controls.Add(this.labelControl4);
            this.designReviewPanelControl.Location = new System.Drawing.Point(348, 7);
            this.designReviewPanelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.designReviewPanelControl.Name = "designReviewPanelControl";
            this.designReviewPanelControl.Size = new System.Drawing.Size(41, 149);
            this.designReviewPanelControl.TabIndex = 7;
            // 
            // designReviewAutoLoadCheckEdit
            // 
            this.designReviewAutoLoadCheckEdit.Location = new System.Drawing.Point(14, 8);
            this.designReviewAutoLoadCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.designReviewAutoLoadCheckEdit.Name = "designReviewAutoLoadCheckEdit";
            this.designReviewAutoLoadCheckEdit.Properties.Caption = "Design Review Auto Load";
            this.designReviewAutoLoadCheckEdit.Size = new System.Drawing.Size(265, 19);
            this.designReviewAutoLoadCheckEdit.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(29, 30);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(313, 39);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Please note: some DWFx files can take over 45 minutes to render. It is highly recommended that this option remains un-checked to ensure no long waits when loading takeoff.";
            // 
            // OptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelSimpleButton;
            this.ClientSize = new System.Drawing.Size(638, 312);
            this.Controls.Add(this.childPanelControl);
            this.Controls.Add(this.treeRightSideGapPanelControl);
            this.Controls.Add(this.optionsTreeList);
            this.Controls.Add(this.buttonsPanelControl);
            this.Controls.Add(this.topBorderPanelControl);
            this.Controls.Add(this.leftBorderPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "OptionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
            this.buttonsPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftBorderPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topBorderPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalPanelControl)).EndInit();
            this.generalPanelControl.ResumeLayout(false);
            this.generalPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.takeoffDirectoryTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectDirectoryTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayAsMappingPanelControl)).EndInit();
            this.displayAsMappingPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bimReaderMappingGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bimReaderMappingGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.partialMatchCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreCaseCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableMappingsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loggingMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeRightSideGapPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.childPanelControl)).EndInit();
            this.childPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.designReviewPanelControl)).EndInit();
            this.designReviewPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.designReviewAutoLoadCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl buttonsPanelControl;
        private DevExpress.XtraEditors.PanelControl leftBorderPanelControl;
        private DevExpress.XtraEditors.PanelControl topBorderPanelControl;
        private DevExpress.XtraTreeList.TreeList optionsTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn descriptionTreeListColumn;
        internal DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        internal DevExpress.XtraEditors.SimpleButton okSimpleButton;
        private DevExpress.XtraEditors.PanelControl generalPanelControl;
        private DevExpress.XtraEditors.MemoEdit loggingMemoEdit;
        private DevExpress.XtraEditors.PanelControl treeRightSideGapPanelControl;
        private DevExpress.XtraEditors.TextEdit takeoffDirectoryTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit projectDirectoryTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Button fileLocatorTakeoffButton;
        private System.Windows.Forms.Button fileLocatorButton;
        internal DevExpress.XtraEditors.SimpleButton resetDefaultsSimpleButton;
        private DevExpress.XtraEditors.PanelControl displayAsMappingPanelControl;
        private DevExpress.XtraEditors.CheckEdit enableMappingsCheckEdit;
        private DevExpress.XtraEditors.PanelControl childPanelControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl bimReaderMappingGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView bimReaderMappingGridView;
        private DevExpress.XtraEditors.CheckEdit ignoreCaseCheckEdit;
        private DevExpress.XtraEditors.CheckEdit partialMatchCheckEdit;
        private DevExpress.XtraEditors.PanelControl designReviewPanelControl;
        private DevExpress.XtraEditors.CheckEdit designReviewAutoLoadCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit skinComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
