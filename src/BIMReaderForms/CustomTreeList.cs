/*
 * A DevExpress TreeList subclass that changes how cells are edited, how nodes are selected and
 * navigated, and how cells and headers are painted. Editing of the focused column is switched off
 * at the start of each key press and each mouse-up, and switched back on only on the paths that
 * are meant to open an editor. Check and popup columns open on a single click through
 * ActivateSingleClickEditor. Mouse down, move and up share the point fields and resize flags so
 * the user can drag the node indicator wider or narrower. That drag ends in LayoutColumns and
 * NodeIndicatorWidthChanged. When check boxes are shown, the first column header paints a
 * check-all box whose state is kept in allChecked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace BIMReaderForms
{
    public partial class CustomTreeList : TreeList
    {
        /// <summary>
        /// Width in pixels, measured in from the right edge of a header hit, within which
        /// OnMouseMove treats the pointer as over the indicator resize grip.
        /// </summary>
        const int NodeIndicatorResizeAreaWidth = 3;
        /// <summary>
        /// OnMouseUp adds the X distance between these two points to IndicatorWidth; for example, a
        /// press at X=40 and a last move at X=65 widen the indicator by 25.
        /// </summary>
        protected Point mouseDownPoint = Point.Empty;
        protected Point mouseCurrentPoint = Point.Empty;

        /// <summary>
        /// True when the pressed node was already in Selection, so that a plain click on it keeps
        /// the multi-selection instead of replacing it.
        /// </summary>
        bool isNodePreviouslySelected;
        private TreeListNode mouseDownNode;
        /// <summary>
        /// Set by OnMouseMove only while the pointer is in the grip of a ColumnButton hit; a mouse
        /// down in this mode sets isIndicatorBeingResized until mouse up.
        /// </summary>
        protected bool inRowIndicatorResizeMode;
        protected bool isIndicatorBeingResized;
        /// <summary>
        /// Created when a resize drag starts, used to draw the guide line, and disposed in
        /// OnMouseUp.
        /// </summary>
        protected System.Drawing.Graphics treeGridGraphics;

        /// <summary>
        /// True only while OnDoubleClick runs, so that the BeforeExpand and BeforeCollapse handlers
        /// cancel the expand or collapse a double-click would otherwise cause.
        /// </summary>
        bool processingDoubleClick;

        /// <summary>
        /// Repository check editor used only to paint the check-all box in the first column header.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit;
        bool allChecked;

        /// <summary>
        /// Private copies of the subscribers to the public MouseDown and MouseUp events, so
        /// OnMouseDown can call them itself on the paths that skip base.OnMouseDown.
        /// </summary>
        private event MouseEventHandler mouseDown;
        private event MouseEventHandler mouseUp;

        /// <summary>
        /// Hides the base event; each handler is registered both here and on the base event, so it
        /// runs through the base on normal clicks and through mouseDown when the base call is
        /// skipped.
        /// </summary>
        public event MouseEventHandler MouseDown
        {
            add
            {
                mouseDown += value;
                base.MouseDown += value;
            }
            remove
            {
                mouseDown -= value;
                base.MouseDown -= value;
            }
        }

        public event MouseEventHandler MouseUp
        {
            add
            {
                mouseUp += value;
                base.MouseUp += value;
            }
            remove
            {
                mouseUp -= value;
                base.MouseUp -= value;
            }
        }

        public bool NodeIndicatorResizable { get; set; }

        public bool HasAddRow { get; set; }

        /// <summary>
        /// The three handlers hooked here are unhooked again in Dispose.
        /// </summary>
        public CustomTreeList()
        {
            TreeLineStyle = LineStyle.Percent50;

            SetColours();

            BeforeCollapse += CustomTreeList_BeforeCollapse;
            BeforeExpand += CustomTreeList_BeforeExpand;
            EditorKeyDown += CustomTreeList_EditorKeyDown;

            // The check editor added here is never bound to a column; RaiseCustomDrawColumnHeader
            // uses it only for painting.
            checkEdit = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)this.RepositoryItems.Add("CheckEdit");
        }

        public void SetColours()
        {
            Appearance.FocusedRow.SetBackgroundColour(Color.LightGreen);
            Appearance.SelectedRow.SetBackgroundColour(Color.White);
        }

        public TreeListNode FindNodeByTag(object tag)
        {
            // Searches only the root-level Nodes, not their children, and compares with
            // object.Equals. A null tag therefore matches the first root node whose Tag is null.
            // Returns null when nothing matches.
            return Nodes.Cast<TreeListNode>().FirstOrDefault(treeListNode => Equals(treeListNode.Tag, tag));
        }

        protected override void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            base.RaiseCustomDrawNodeCell(e);

            // Only the focused cell is painted here; the 2-pixel black frame is drawn around the
            // editor bounds, and Handled stops the default painting.
            if (e.Focused)
            {
                var rect = e.EditViewInfo.Bounds;
                Pen pn;

                if (e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemComboBox ||
                    e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
                {
                    // The editor bounds are widened to the whole cell for painting, then restored
                    // and recalculated, so that an editor opened later still uses its own layout.
                    var bounds = e.EditViewInfo.Bounds;
                    e.EditViewInfo.Bounds = e.Bounds;
                    e.EditViewInfo.CalcViewInfo(e.Graphics);
                    Painter.DefaultPaintHelper.DrawNodeCell(e);
                    e.EditViewInfo.Bounds = bounds;
                    e.EditViewInfo.CalcViewInfo(e.Graphics);
                }
                else
                {
                    // Other columns draw only the text, inset 5 pixels on each side.
                    e.Appearance.DrawString(e.Cache, e.CellText, new Rectangle(e.Bounds.X + 5, e.Bounds.Y, e.Bounds.Width - 10, e.Bounds.Height));
                }

                pn = new Pen(Color.Black, 2);

                e.Graphics.DrawRectangle(pn, rect);
                pn.Dispose();
                e.Handled = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Editing is off by default, so a key press does not open an editor unless a case
            // below turns it back on.
            FocusedColumn.OptionsColumn.AllowEdit = false;

            if (e.Modifiers == Keys.None || e.Modifiers == Keys.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        // The base handler gets Return first; if it leaves the key unhandled,
                        // focus moves down one visible node and any editor is closed.
                        base.OnKeyDown(e);
                        if (e.Handled)
                            return;
                        MoveToNextVisibleNode();
                        CloseEditor();
                        return;
                    case Keys.F2:
                        // F2 opens check and popup editors directly; editing is then re-enabled so
                        // the base F2 handling can still open a text editor for other columns.
                        e.Handled = ActivateSingleClickEditor();
                        FocusedColumn.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        FocusedColumn.OptionsColumn.AllowEdit = true;
                        break;
                }

                base.OnKeyDown(e);

                return;
            }

            // With no focused node, or with any modifier other than a lone Ctrl (for example Alt
            // or Ctrl+Shift), the default handling runs while editing stays off.
            if (FocusedNode == null || e.Modifiers != Keys.Control)
            {
                base.OnKeyDown(e);
                return;
            }

            if (e.KeyCode == Keys.Left)
            {
                if (FocusedNode.Expanded)
                {
                    FocusedNode.Expanded = false;

                    foreach (TreeListNode childNode in FocusedNode.Nodes)
                    {
                        // The children become hidden on collapse, so they are dropped from the
                        // selection.
                        Selection.Remove(childNode);
                    }
                }
                else
                {
                    // Root nodes are at level 0 and have no parent to move to.
                    if (FocusedNode.Level > 0)
                        FocusNode(FocusedNode.ParentNode);
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                // Ctrl+Right expands a collapsed node first, and moves into its first child only
                // on a second press.
                if (!FocusedNode.HasChildren)
                    return;
                if (!FocusedNode.Expanded)
                    FocusedNode.Expanded = true;
                else
                    FocusNode(FocusedNode.Nodes[0]);
            }
            else
            {
                base.OnKeyDown(e);
            }

        }

        /// <summary>
        /// Adds the node to the selection without clearing it, and puts back the column that was
        /// focused before the node changed.
        /// </summary>
        private void FocusNode(TreeListNode node)
        {
            var focusedColumn = FocusedColumn;

            Selection.Add(node);
            FocusedNode = node;
            FocusedColumn = focusedColumn;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (inRowIndicatorResizeMode)
            {
                // Starts an indicator resize drag; the rest of the click handling still runs.
                mouseDownPoint = e.Location;
                isIndicatorBeingResized = true;
                treeGridGraphics = CreateGraphics();
            }
            if (ActiveEditor != null)
                CloseEditor();
            var hi = CalcHitInfo(e.Location);

            mouseDownNode = hi.Node;

            var mouseDownColumn = hi.Column;
            // A header-button click that is not a resize replaces the selection with every visible
            // node.
            if (hi.HitInfoType == HitInfoType.ColumnButton && !inRowIndicatorResizeMode)
            {
                SelectVisibleNodes();
                return;
            }

            // Clicks away from a node, on the preview row, or with a button other than the left
            // one get only the default handling.
            if (mouseDownNode == null || hi.HitInfoType == HitInfoType.RowPreview ||
                e.Button != MouseButtons.Left)
            {
                CloseEditor();
                isNodePreviouslySelected = false;
                base.OnMouseDown(e);
                return;
            }

            // Stops base.OnMouseDown from opening a text editor for the pressed column;
            // ActivateSingleClickEditor decides what opens.
            if (mouseDownColumn != null) mouseDownColumn.OptionsColumn.AllowEdit = false;

            if (!OptionsSelection.MultiSelect)
            {
                base.OnMouseDown(e);
                ActivateSingleClickEditor();
                return;
            }

            //Enabling multi-selection using Ctrl key
            isNodePreviouslySelected = Selection.Contains(mouseDownNode);
            // A Ctrl-click with nothing selected selects and focuses the node directly, without
            // the base toggle logic.
            if (ModifierKeys == Keys.Control && Selection.Count == 0)
            {
                Selection.Set(mouseDownNode);
                SetFocusedNode(mouseDownNode);
                FocusedColumn = mouseDownColumn;
                return;
            }

            if (hi.HitInfoType != HitInfoType.Cell)
            {
                TreeListColumn oldFocused = FocusedColumn;
                EndCurrentEdit();
                // A plain click on the indicator edge of a node that is already selected only
                // moves the focus and keeps the selection. Because the base is skipped, MouseDown
                // subscribers are called here.
                if (ModifierKeys != Keys.Control && isNodePreviouslySelected
                    && hi.HitInfoType == HitInfoType.RowIndicatorEdge)
                {
                    SetFocusedNode(mouseDownNode);
                    if (mouseDown != null)
                        mouseDown(this, e);
                    return;
                }
                base.OnMouseDown(e);
                FocusedColumn = oldFocused;
            }
            else
            {
                // A plain click on a cell of a node that is already selected keeps the
                // multi-selection: subscribers are called directly, and the focus and editor move
                // to the clicked cell.
                if (ModifierKeys != Keys.Control
                    && ModifierKeys != Keys.Shift
                    && isNodePreviouslySelected)
                {
                    if (mouseDown != null)
                        mouseDown(this, e);

                    SetFocusedNode(mouseDownNode);

                    FocusedColumn = mouseDownColumn;

                    ActivateSingleClickEditor();
                    return;
                }

                // Otherwise the base handles the selection change, and then the clicked column is
                // focused for the single-click editor.
                base.OnMouseDown(e);

                FocusedColumn = mouseDownColumn;
                ActivateSingleClickEditor();
            }
        }

        /// <summary>
        /// Activates the editor for the current node and column if it is the right type
        /// </summary>
        /// <returns>True if the editor was activated, the node should not become selected</returns>
        protected virtual bool ActivateSingleClickEditor()
        {
            // Expects FocusedColumn to be set. Check columns are toggled and closed at once, and
            // popup columns open with their popup showing. Any other editor type, or an editor
            // that is already open, returns false and is left to the normal handling.
            if (ActiveEditor != null)
                return false;
            else if (FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
            {
                ToggleCheckEdit();
                return true;
            }
            else if (FocusedColumn.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemPopupBase)
            {
                ActivatePopupEdit();
                return true;
            }
            return false;
        }

        /// <summary>
        /// If the editor that opened is not a popup editor, it is closed instead of being left
        /// open.
        /// </summary>
        protected void ActivatePopupEdit()
        {
            ActivateEditor();

            var popup = this.ActiveEditor as PopupBaseEdit;
            if (popup != null)
                popup.ShowPopup();
            else
                CloseEditor();
        }

        /// <summary>
        /// Opens the editor, flips its value and closes it straight away, so one click changes the
        /// value without leaving an editor active.
        /// </summary>
        protected void ToggleCheckEdit()
        {
            ActivateEditor();

            var checkedit = this.ActiveEditor as CheckEdit;
            if (checkedit != null)
                checkedit.Toggle();
            CloseEditor();
        }

        /// <summary>
        /// AllowEdit must be switched on here because the key and mouse handlers switch it off;
        /// ShowEditor runs only when no editor is open.
        /// </summary>
        private void ActivateEditor()
        {
            FocusedColumn.OptionsColumn.AllowEdit = true;

            if (ActiveEditor == null)
                ShowEditor();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            processingDoubleClick = true;

            // EventArgs carries no location, so the hit test uses the current pointer position.
            var mouseInfo = CalcHitInfo(PointToClient(MousePosition));

            mouseDownNode = mouseInfo.Node;

            var col = mouseInfo.Column;

            if (mouseDownNode != null && col != null)
            {
                // Opens an editor for FocusedColumn, which OnMouseDown has already set to the
                // clicked column on most paths.
                FocusedColumn.OptionsColumn.AllowEdit = true;

                ShowEditor();
            }

            base.OnDoubleClick(e);

            processingDoubleClick = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (OptionsView.ShowCheckBoxes)
            {
                // The hit rectangle is the same 12x12 box at Left+1, Top+3 that
                // RaiseCustomDrawColumnHeader paints. Sorting is switched on first and switched
                // off only when the box is hit, so a click on the box does not also sort the
                // column.
                Point p = new Point(e.X, e.Y);
                TreeListHitInfo hitInfo = this.CalcHitInfo(p);
                if (hitInfo.Column != null && hitInfo.Column.VisibleIndex == 0)
                {
                    hitInfo.Column.OptionsColumn.AllowSort = true;
                    ColumnInfo ci = this.ViewInfo.ColumnsInfo[hitInfo.Column];
                    Rectangle rectangle = new Rectangle(ci.Bounds.Left + 1, ci.Bounds.Top + 3, 12, 12);
                    if (rectangle.Contains(p))
                    {
                        ToggleCheckAllCheckBox();
                        hitInfo.Column.OptionsColumn.AllowSort = false;
                    }
                }
            }

            if (isIndicatorBeingResized)
            {
                // For example, IndicatorWidth 30 with a press at X=40 and a last move at X=65
                // gives 55. LayoutColumns then lets the first column absorb the change.
                IndicatorWidth = IndicatorWidth + (mouseCurrentPoint.X - mouseDownPoint.X);

                LayoutColumns();
                this.isIndicatorBeingResized = false;
                treeGridGraphics.Dispose();

                EventHandlerExtensions.Raise(NodeIndicatorWidthChanged, this, new System.EventArgs());
            }

            // Editing is switched off again so that the next plain click does not open a text
            // editor.
            if (FocusedColumn != null)
                FocusedColumn.OptionsColumn.AllowEdit = false;

            base.OnMouseUp(e);
        }

        private void ToggleCheckAllCheckBox()
        {
            SetAllChecked(!allChecked);
        }

        /// <summary>
        /// Records the state for the header box, checks or unchecks every node, and repaints so the
        /// box shows the new state.
        /// </summary>
        public void SetAllChecked(bool check)
        {
            allChecked = check;

            if (allChecked)
                CheckAll();
            else
                UncheckAll();

            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (NodeIndicatorResizable)
            {
                var tlhi = this.CalcHitInfo(e.Location);
                // The grip is the last 3 pixels of a header-button or column-edge hit; for
                // example, a right edge at 50 and a pointer at 48 gives 2. Only a ColumnButton hit
                // enters resize mode, while a ColumnEdge hit only changes the cursor.
                if ((tlhi.HitInfoType == HitInfoType.ColumnButton ||
                    tlhi.HitInfoType == HitInfoType.ColumnEdge) &&
                    tlhi.Bounds.Right - tlhi.MousePoint.X <= NodeIndicatorResizeAreaWidth)
                {
                    this.Cursor = Cursors.SizeWE;
                    inRowIndicatorResizeMode = tlhi.HitInfoType == HitInfoType.ColumnButton;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    inRowIndicatorResizeMode = false;
                }

                // Updated only while NodeIndicatorResizable is true, so drag tracking depends on
                // that property.
                mouseCurrentPoint = e.Location;
            }

            base.OnMouseMove(e);
        }

        protected override void RaiseCustomDrawColumnHeader(CustomDrawColumnHeaderEventArgs e)
        {
            base.RaiseCustomDrawColumnHeader(e);
            // Shifts the caption of the first visible column 20 pixels right, paints the header,
            // and then draws the check-all box in the freed space.
            if (OptionsView.ShowCheckBoxes && e.Column != null && e.Column.VisibleIndex == 0)
            {
                Rectangle rectangle = new Rectangle(e.Bounds.Left + 1, e.Bounds.Top + 3, 12, 12);
                DevExpress.XtraTreeList.ViewInfo.ColumnInfo cInfo = (DevExpress.XtraTreeList.ViewInfo.ColumnInfo)e.ObjectArgs;
                cInfo.CaptionRect = new Rectangle(new Point(e.Bounds.Left + 20, cInfo.CaptionRect.Top), cInfo.CaptionRect.Size);

                e.Painter.DrawObject(cInfo);

                DrawCheckBox(e.Graphics, this.checkEdit, rectangle, this.allChecked);
                e.Handled = true;
            }

            if (isIndicatorBeingResized)
            {
                // During a drag, a vertical guide line is drawn at the pointer's X across the full
                // client height. Invalidate queues a repaint that clears earlier guide lines.
                Invalidate();

                Point start = Point.Empty;
                Point end = Point.Empty;
                start.X = end.X = mouseCurrentPoint.X;
                start.Y = this.ClientRectangle.Top;
                end.Y = this.ClientRectangle.Bottom;
                treeGridGraphics.DrawLine(Pens.Black, start, end);
            }
        }

        protected override void RaiseShownEditor()
        {
            base.RaiseShownEditor();
            if (ActiveEditor != null)
            {
                // Selecting all text makes typing replace the cell value instead of appending to
                // it.
                ActiveEditor.SelectAll();
            }
        }

        internal bool ColumnsWiderThanGridWidth()
        {
            // Adds the indicator width and every visible column width, then compares the total
            // with the client width; for example, 20 + 100 + 150 = 270 against a width of 250
            // gives true.
            int cumulativeColumnsWidths = ViewInfo.ViewRects.IndicatorWidth;
            foreach (var column in VisibleColumns)
            {
                cumulativeColumnsWidths += column.Width;
            }
            return cumulativeColumnsWidths > ViewInfo.ViewRects.Client.Width;
        }

        internal void LayoutColumns()
        {
            // The first column absorbs the leftover width; with no columns, nothing changes.
            if (Columns.Count > 0)
                this.ResizeColumn(Columns[0]);
        }

        private void ResizeColumn(TreeListColumn column)
        {
            TreeListColumn autoResizeColumn;

            if ((autoResizeColumn = Columns.ColumnByName(column.Name)) != null)
            {
                int totalWidth = 0;

                // The target column and hidden columns count as zero. For example, a client width
                // of 500, other columns of 120 and 80, and an indicator of 20 give 500 - 200 - 20
                // = 280.
                for (int i = 0; i < Columns.Count; i++)
                    totalWidth += autoResizeColumn == Columns[i] || !Columns[i].Visible ? 0 : Columns[i].Width;

                totalWidth = ViewInfo.ViewRects.Client.Width - totalWidth - ViewInfo.ViewRects.IndicatorWidth;

                autoResizeColumn.Width = totalWidth;
            }
        }

        private void MoveToNextVisibleNode()
        {
            var col = FocusedColumn;
            // On the last visible node nothing changes; otherwise the next visible node becomes
            // both the focus and the only selected node, and the focused column is kept.
            int focusedVisibleHandle = GetVisibleIndexByNode(FocusedNode);

            if (FocusedNode != null && focusedVisibleHandle + 1 < VisibleNodesCount)
            {
                FocusedNode = GetNodeByVisibleIndex(focusedVisibleHandle + 1);
                Selection.Set(FocusedNode);
                FocusedColumn = col;
            }
        }

        private void ProcessKeyDownInPopupBaseEdit(KeyEventArgs e)
        {
            // Only unmodified keys are handled. Enter is marked handled so the grid does not also
            // act on it. Tab, Left and Right are left unhandled so the grid still navigates after
            // the value is posted.
            if (e.Modifiers != Keys.None)
                return;
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    PostEditor();
                    CloseEditor();
                    e.Handled = true;
                    break;
                case Keys.Tab:
                case Keys.Left:
                case Keys.Right:
                    PostEditor();
                    CloseEditor();
                    break;
            }
        }

        private void SelectVisibleNodes()
        {
            Selection.Clear();

            // When HasAddRow is set, the last visible node is treated as the add row and left out;
            // for example, 6 visible nodes select indices 0 to 4.
            int count = HasAddRow ? this.VisibleNodesCount - 1 : this.VisibleNodesCount;

            for (int i = 0; i < count; i++)
            {
                Selection.Add(GetNodeByVisibleIndex(i));
            }
        }

        public Dictionary<TreeListColumn, TreeListColumnProperties> CreateOverridingColumnProperties()
        {
            // Snapshots the caption and format string of each column, keyed by the column object,
            // for ApplyOverridingColumnProperties.
            var columnPropertiesCollection = new Dictionary<TreeListColumn, TreeListColumnProperties>();

            foreach (TreeListColumn treeListColumn in Columns)
            {
                var treeListColumnProperty = new TreeListColumnProperties {Caption = treeListColumn.Caption, FormatString = treeListColumn.Format.FormatString};
                columnPropertiesCollection.Add(treeListColumn, treeListColumnProperty);
            }

            return columnPropertiesCollection;
        }

        public void ApplyOverridingColumnProperties(Dictionary<TreeListColumn, TreeListColumnProperties> columnPropertiesCollection)
        {
            // The loop runs over a copy because columns are removed from Columns inside it.
            // Columns missing from the dictionary are removed, and entries for columns no longer
            // in the grid are ignored.
            var findColumns = new System.Collections.ArrayList(Columns);
            foreach (TreeListColumn column in findColumns)
            {
                if (!columnPropertiesCollection.ContainsKey(column))
                {
                    Columns.Remove(column);
                    continue;
                }

                column.Caption = columnPropertiesCollection[column].Caption;
                column.Format.FormatString = columnPropertiesCollection[column].FormatString;
            }
        }

        protected override void Dispose(bool disposing)
        {
            BeforeCollapse -= CustomTreeList_BeforeCollapse;
            BeforeExpand -= CustomTreeList_BeforeExpand;
            EditorKeyDown -= CustomTreeList_EditorKeyDown;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised once, from OnMouseUp, when a resize drag of the indicator ends.
        /// </summary>
        public event System.EventHandler NodeIndicatorWidthChanged;

        private void CustomTreeList_EditorKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the editor and then falls through; with no editor left, the cast below
            // yields null and the handler returns.
            if (e.KeyCode == Keys.Escape)
                CloseEditor();

            var editControl = ActiveEditor as TextEdit;
            if (editControl == null) return;

            if (editControl is PopupBaseEdit)
            {
                ProcessKeyDownInPopupBaseEdit(e);
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Return:
                    // A value is posted only when it is not null. If validation leaves error text,
                    // the editor stays open and the focus does not move.
                    if (ActiveEditor.EditValue != null) PostEditor();
                    if (ActiveEditor != null && !string.IsNullOrEmpty(ActiveEditor.ErrorText)) return;
                    MoveToNextVisibleNode();
                    HideEditor();
                    e.Handled = true;
                    break;
                case Keys.Right:
                    if (e.Modifiers == Keys.Shift) return;
                    // Left and Right move the caret one character, limited to 0 and the text
                    // length, and collapse the selection. They are marked handled so the grid does
                    // not change column; Shift+arrow is left to the editor so it can extend the
                    // selection.
                    if (editControl.SelectionStart < editControl.Text.Length)
                        editControl.SelectionStart = editControl.SelectionStart + 1;
                    editControl.SelectionLength = 0;
                    e.Handled = true;
                    break;
                case Keys.Left:
                    if (e.Modifiers == Keys.Shift) return;
                    if (editControl.SelectionStart > 0)
                        editControl.SelectionStart = editControl.SelectionStart - 1;
                    editControl.SelectionLength = 0;
                    e.Handled = true;
                    break;
                case Keys.Tab:
                case Keys.Up:
                case Keys.Down:
                    // Tab, Up and Down post the value and hide the editor, but stay unhandled so
                    // the grid then moves the focus.
                    if (ActiveEditor.EditValue != null) PostEditor();
                    if (ActiveEditor != null && !string.IsNullOrEmpty(ActiveEditor.ErrorText)) return;
                    HideEditor();
                    break;
            }
        }

        private void CustomTreeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // Cancels the collapse or expand that a double-click on a node would trigger.
            if (processingDoubleClick)
                e.CanCollapse = false;
        }

        private void CustomTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (processingDoubleClick)
                e.CanExpand = false;
        }
    }
}
