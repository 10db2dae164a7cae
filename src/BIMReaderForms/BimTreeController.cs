/*
 * Drives a virtual tree of the model objects and a list of the focused object's properties, and
 * reports selection changes to listeners such as the takeoff grid. The tree holds a placeholder
 * object as its data source. The child-node and cell-value handlers build rows on demand from that
 * placeholder down through each object's children. Moving the focus makes the focused object
 * active: its property list is refilled, its edit event is watched, and ActiveDwfObjectChanged is
 * raised. Loading or clearing a model resets the tree the same way and raises the same event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BIMReader;
using BIMReaderCommon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using System.ComponentModel;
using BIMReaderForms.Properties;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace BIMReaderForms
{
    public class BimTreeController : IDWFSelectionChanged
    {
        private TreeListColumn descriptionColumn;
        private TreeListColumn dwfObjectStateColumn;
        /// <summary>
        /// Read-only viewer: editing is turned off here, and the ShowingEditor handler cancels
        /// every editor.
        /// </summary>
        private readonly CustomTreeList bimTreeList;
        private readonly ListView bimPropertyListView;
        private readonly PopupMenu contextMenu;
        private readonly BarManager barManager;
        private DWFObject activeDwfObject;

        // Set while SelectedDwfNodes selects several nodes, so a focus change does not make the
        // focused node the only selected one.
        private bool selectingDwfNodes;
        [field: NonSerialized]
        public event EventHandler<ActiveDwfObjectChangedEventArg> ActiveDwfObjectChanged;

        [field: NonSerialized]
        public event EventHandler ActiveObjectEdited;

        /// <summary>
        /// Placeholder root for the virtual tree; the child-node handler tells it apart from model
        /// objects by reference.
        /// </summary>
        object dataSourceObject = new object();

        public BimTreeController(CustomTreeList treeList, ListView bimPropertyListView, PopupMenu contextMenu, BarManager barManager)
        {
            this.contextMenu = contextMenu;
            this.barManager = barManager;

            bimTreeList = treeList;
            bimTreeList.OptionsBehavior.Editable = false;
            bimTreeList.ShowingEditor += BimTreeList_ShowingEditor;
            // Unfocused selected rows and the focused cell are drawn like the focused row.
            bimTreeList.Appearance.HideSelectionRow.Assign(bimTreeList.ViewInfo.PaintAppearance.FocusedRow);
            bimTreeList.Appearance.FocusedCell.Assign(bimTreeList.ViewInfo.PaintAppearance.FocusedRow);

            this.bimPropertyListView = bimPropertyListView;

            CreateDWFObjectColumns();

            bimTreeList.VirtualTreeGetCellValue += BimObjectTreeList_VirtualTreeGetCellValue;
            bimTreeList.VirtualTreeGetChildNodes += BimObjectTreeList_VirtualTreeGetChildNodes;
            bimTreeList.CustomDrawNodeCell += BimTreeList_CustomDrawNodeCell;
            bimTreeList.FocusedNodeChanged += BimObjectTreeList_FocusedNodeChanged;
            bimTreeList.MouseDown += BimTreeList_MouseDown;
        }

        public DWFObject RootDwfNode { get; private set; }

        /// <summary>
        /// Each id is searched through the created nodes, and every match is focused and added to
        /// the selection. Inside the update, the tree shows only the final state.
        /// </summary>
        public void SelectedDwfNodes(IEnumerable<string> dwfId)
        {
            bimTreeList.BeginUpdate();
            bimTreeList.Selection.Clear();
            // The selection is cleared before the flag is set, so the ids given form the whole new
            // selection.
            selectingDwfNodes = true;
            foreach (var id in dwfId)
            {
                SelectNodeInTree(id, bimTreeList.Nodes);
            }
            selectingDwfNodes = false;
            bimTreeList.EndUpdate();
        }

        /// <summary>
        /// Depth-first search; a match ends the scan of the current level only, and the caller's
        /// loop carries on with its next sibling.
        /// </summary>
        private void SelectNodeInTree(string selectedId, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (((DWFObject)bimTreeList.GetDataRecordByNode(node)).DesignReviewId == selectedId)
                {
                    node.TreeList.MakeNodeVisible(node);
                    node.TreeList.FocusedNode = node;
                    node.TreeList.Selection.Add(node);
                    // Opens the direct parent so the matched node can be seen.
                    if (node.ParentNode != null)
                    {
                        node.ParentNode.Expanded = true;
                    }
                    return;
                }
                if (node.Nodes != null)
                {
                    SelectNodeInTree(selectedId, node.Nodes);
                }
            }
        }

        public void LoadBimModel(DWFObject rootNode)
        {
            RootDwfNode = rootNode;
            // Setting the same placeholder again and refreshing makes the tree ask for its
            // children anew, which now yields RootDwfNode.
            bimTreeList.DataSource = dataSourceObject;
            bimTreeList.RefreshDataSource();
            // Leaves every node collapsed before only the first one is opened, showing the root's
            // direct children.
            bimTreeList.ExpandAll();
            bimTreeList.CollapseAll();
            if (bimTreeList.Nodes.Count > 0)
            {
                bimTreeList.Nodes.FirstNode.Expanded = true;
                
                // Raised only when a root node was made; an empty tree raises nothing.
                ActiveDwfObjectChanged.Raise(this, new ActiveDwfObjectChangedEventArg(RootDwfNode));
            }
        }

        public void Clear()
        {
            RootDwfNode = null;
            bimTreeList.DataSource = dataSourceObject;
            bimTreeList.RefreshDataSource();
            bimPropertyListView.Items.Clear();
            // Raised with a null object, so listeners drop their data, as the takeoff grid does on
            // a null selection.
            ActiveDwfObjectChanged.Raise(this, new ActiveDwfObjectChangedEventArg(RootDwfNode));
        }

        private void CreateDWFObjectColumns()
        {
            descriptionColumn = bimTreeList.Columns.Add();
            descriptionColumn.Name = "description";
            descriptionColumn.Caption = "Description";
            descriptionColumn.Visible = true;
            descriptionColumn.Width = 250;

            dwfObjectStateColumn = bimTreeList.Columns.Add();
            // The state column uses a picture editor; its image is drawn by
            // BimTreeList_CustomDrawNodeCell.
            RepositoryItem repositoryItemPictureEdit = bimTreeList.RepositoryItems.Add("PictureEdit");
            dwfObjectStateColumn.Name = "dwfstate";
            dwfObjectStateColumn.ColumnEdit = repositoryItemPictureEdit;
            dwfObjectStateColumn.Visible = true;
            dwfObjectStateColumn.Width = 30;
        }

        /// <summary>
        /// Refreshes the list for the current active object, or just clears it when there is none.
        /// </summary>
        public void PopulateSelectedObjectProperties()
        {
            PopulateSelectedObjectProperties(activeDwfObject);
        }

        private void PopulateSelectedObjectProperties(DWFObject selectedDwfObject)
        {
            bimPropertyListView.Items.Clear();
            bimPropertyListView.Groups.Clear();
            if (selectedDwfObject != null)
            {
               
                foreach (DWFProperty property in selectedDwfObject.Properties)
                {
                    // Each row shows the name and the raw text value.
                    var viewItem = new ListViewItem(new[] { property.Name, property.Value });
                    ListViewGroup group = null;
                    if (!string.IsNullOrEmpty(property.Category))
                    {
                        // Groups are matched by header text, so all properties of one category
                        // share a group; those with no category stay ungrouped.
                        foreach (ListViewGroup existingGroup in bimPropertyListView.Groups)
                        {
                            if (existingGroup.Header == property.Category)
                            {
                                group = existingGroup;
                                break;
                            }
                        }
                        if (group == null)
                        {
                            group = new ListViewGroup(property.Category);
                            bimPropertyListView.Groups.Add(group);
                        }
                        viewItem.Group = group;
                    }
                    bimPropertyListView.Items.Add(viewItem);
                }
            }
        }

        private void BimTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            var hitTest = bimTreeList.ViewInfo.GetHitTest(e.Location);
            if (e.Button == MouseButtons.Right && hitTest.Node != null)
            {
                // A right click selects the node under the pointer before the menu opens, so menu
                // commands act on that node.
                hitTest.Node.Selected = true;
                contextMenu.ShowPopup(barManager, bimTreeList.PointToScreen(e.Location));
            }

        }

        private void BimObjectTreeList_VirtualTreeGetChildNodes(object sender,
            VirtualTreeGetChildNodesInfo e)
        {
            if (e.Node == dataSourceObject)
            {
                // With no model loaded, the placeholder has no children, so no empty root row is made.
                e.Children = new BindingList<DWFObject>(RootDwfNode == null ? new List<DWFObject>() : new List<DWFObject> { RootDwfNode });
                return;
            }
            var dwfObject = e.Node as DWFObject;
            // Children are taken from the object's own list on each request, so the tree mirrors
            // the model as it is then.
            e.Children = new BindingList<DWFObject>(dwfObject.Childrens);
        }

        private void BimObjectTreeList_VirtualTreeGetCellValue(object sender, VirtualTreeGetCellValueInfo e)
        {
            var dwfObject = e.Node as DWFObject;
            // The placeholder root has no cells, so nothing is supplied for it.
            if (dwfObject == null)
            {
                return;
            }
            if (e.Column == descriptionColumn)
            {
                e.CellData = dwfObject.Label;
            }
            else if (e.Column == dwfObjectStateColumn)
            {
                e.CellData = dwfObject.State;
            }
        }

        /// <summary>
        /// Draws the state as a square icon at the right of the cell. Example: bounds X 100, width
        /// 30, height 20 give an 18 by 18 icon at X 100 + (30 - 18 - 1) = 111, one pixel down.
        /// States not listed draw nothing, and Handled stops the default painting of the state
        /// value in every case.
        /// </summary>
        private void BimTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == dwfObjectStateColumn)
            {
                var bounds = e.Bounds;
                bounds.Height -= 2;
                bounds.Width = bounds.Height;
                bounds.X = bounds.X + (e.Bounds.Width - bounds.Width - 1);
                bounds.Y += 1;
                var value = (DwfState)e.CellValue;
                if (value == DwfState.isHidden)
                {
                    e.Graphics.DrawImage(Resources.x_14x14, bounds);
                }
                else if (value == DwfState.modified)
                {
                    e.Graphics.DrawImage(Resources.plus_16x16, bounds);
                }
                else if (value == DwfState.hasModifiedProperty)
                {
                    e.Graphics.DrawImage(Resources.pen_alt_16x16, bounds);
                }
                else if (value == DwfState.hasModifiedChildren)
                {
                    e.Graphics.DrawImage(Resources.pen_alt2_16x16, bounds);
                }
                e.Handled = true;
            }
        }

        private void BimTreeList_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Swaps the edit subscription from the old active object to the new one, refreshes the
        /// property list and tells listeners. The event is raised even when the new node has no
        /// object, passing null.
        /// </summary>
        private void BimObjectTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            var treeList = (CustomTreeList)sender;
            TreeListNode node = treeList.FocusedNode;
            treeList.BeginUpdate();
            if (activeDwfObject != null)
            {
                // Unhooked first, so edits to an object that is no longer active do not refresh
                // the list.
                activeDwfObject.PropertyValueChanged -= ActiveDwfObject_PropertyValueChanged;
            }
            activeDwfObject = treeList.GetDataRecordByNode(node) as DWFObject;
            PopulateSelectedObjectProperties(activeDwfObject);

            if (activeDwfObject != null)
            {
                activeDwfObject.PropertyValueChanged += ActiveDwfObject_PropertyValueChanged;
            }
            if (treeList.FocusedNode != null && activeDwfObject != null && !selectingDwfNodes)
            {
                // A normal focus change makes the focused node the only selection.
                treeList.Selection.Set(treeList.FocusedNode);
            }

            ActiveDwfObjectChanged.Raise(this, new ActiveDwfObjectChangedEventArg(activeDwfObject));

            // Focus is returned only after the current event work finishes, so the tree keeps the
            // keyboard after handlers elsewhere have run.
            treeList.BeginInvoke((MethodInvoker)(() =>
            {
                treeList.Focus();
            }));

            treeList.EndUpdate();
        }

        /// <summary>
        /// An edit to the active object is reported and its property list redrawn with the new
        /// values.
        /// </summary>
        private void ActiveDwfObject_PropertyValueChanged(object sender, EventArgs e)
        {
            ActiveObjectEdited?.Raise(this, new EventArgs());
            PopulateSelectedObjectProperties(activeDwfObject);
        }
    }
}
