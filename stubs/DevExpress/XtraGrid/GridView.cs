// Stand-in for DevExpress WinForms (not served by any registry here): the table view of the grid, which draws rows and opens cell editors (DevExpress.XtraGrid.Views.Grid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Rows under a header. Row handles are indexes into the data source; with a new item row,
    /// the handle after the last row is that row. A click on a cell focuses it and opens its
    /// editor; the value is written back when the editor closes, through CustomUnboundColumnData
    /// for unbound columns. Unbound values are never cached.
    /// </summary>
    public class GridView : BaseView
    {
        private const int IndicatorWidth = 15;
        private static readonly Color FocusedRowColor = Color.FromArgb(214, 228, 248);
        private static readonly Color FocusedCellColor = Color.FromArgb(176, 204, 242);
        private static readonly Color LineColor = Color.FromArgb(216, 216, 216);

        private readonly RepositoryItem textItem = new RepositoryItem();
        private readonly GridViewInfo viewInfo = new GridViewInfo();
        private IList list;
        private IBindingList bindingList;
        private PropertyDescriptorCollection fields;
        private int infoFocus = -2;
        private BaseEdit editor;
        private int editRow;
        private GridColumn editColumn;
        private bool editorModified;
        private bool closing;
        private bool popupPending;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public event EventHandler<CustomColumnDataEventArgs> CustomUnboundColumnData;

        public event CancelEventHandler ShowingEditor;

        public event EventHandler<CustomRowCellEditEventArgs> CustomRowCellEditForEditing;

        public event EventHandler HiddenEditor;

        public event EventHandler<RowCellStyleEventArgs> RowCellStyle;

        public event EventHandler<RowCellCustomDrawEventArgs> CustomDrawCell;

        public GridColumnCollection Columns { get; }

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>The focused row; -1 when there are no rows.</summary>
        public int FocusedRowHandle { get; private set; } = -1;

        /// <summary>
        /// The setter is private here, so callers cannot move the focus. DevExpress lets code
        /// assign FocusedColumn and FocusedRowHandle directly.
        /// </summary>
        public GridColumn FocusedColumn { get; private set; }

        /// <summary>The first row shown.</summary>
        internal int TopRow { get; private set; }

        private int RowCount => list == null ? 0 : list.Count;

        private bool HasNewItemRow => OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && OptionsBehavior.Editable && bindingList != null && bindingList.AllowNew;

        private int TotalRows => RowCount + (HasNewItemRow ? 1 : 0);

        private int RowHeight => GridControl.Font.Height + 8;

        private int HeaderHeight => GridControl.Font.Height + 10;

        /// <summary>The row object (a DataRowView for a DataTable), or null for no row.</summary>
        public object GetRow(int rowHandle)
        {
            // The handle just after the last row stands for the new item row here, and GetRow
            // gives null for it. DevExpress gives that row the negative
            // GridControl.NewItemRowHandle instead. Its handles also follow sorting and grouping,
            // so they can differ from data source indexes; this view does neither.
            return rowHandle >= 0 && rowHandle < RowCount ? list[rowHandle] : null;
        }

        /// <summary>Writes a value as an edit of the cell would, then repaints.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            WriteValue(rowHandle, column, value);
        }

        /// <summary>Removes the row from the data source (a DataTable row from its table).</summary>
        public void DeleteRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null)
            {
                return;
            }

            CloseEditor(false);
            var rowView = row as DataRowView;
            if (rowView != null)
            {
                rowView.Row.Table.Rows.Remove(rowView.Row);
            }
            else if (!list.IsFixedSize && !list.IsReadOnly)
            {
                list.RemoveAt(rowHandle);
            }

            RefreshRows();
        }

        /// <summary>Writes the open editor's value to its cell now; the editor stays open.</summary>
        public void PostEditor()
        {
            // Nothing is returned here. DevExpress PostEditor returns a bool that tells whether
            // the value was posted.
            if (editor != null && editorModified && !closing)
            {
                editorModified = false;
                WriteValue(editRow, editColumn, editor.EditValue);
            }
        }

        /// <summary>Closes the column chooser; the stand-in has none.</summary>
        public void HideCustomization()
        {
        }

        public GridViewInfo GetViewInfo()
        {
            if (viewInfo.RowsInfo.Count != RowCount || infoFocus != FocusedRowHandle)
            {
                viewInfo.RowsInfo.Clear();
                viewInfo.RowsInfo.AddRange(Enumerable.Range(0, RowCount).Select(i => new GridRowInfo(i == FocusedRowHandle ? ObjectState.Selected : ObjectState.Normal)));
                infoFocus = FocusedRowHandle;
            }

            return viewInfo;
        }

        public override void LayoutChanged()
        {
            if (FocusedColumn == null || !FocusedColumn.Visible || FocusedColumn.View != this)
            {
                FocusedColumn = VisibleColumns().FirstOrDefault();
            }

            UpdateScroll();
            base.LayoutChanged();
        }

        internal override void Bind()
        {
            CloseEditor(false);
            if (bindingList != null)
            {
                bindingList.ListChanged -= OnListChanged;
            }

            var source = GridControl?.DataSource;
            list = source is IListSource ? ((IListSource)source).GetList() : source as IList;
            bindingList = list as IBindingList;
            if (bindingList != null)
            {
                bindingList.ListChanged += OnListChanged;
            }

            fields = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            if (OptionsBehavior.AutoPopulateColumns && Columns.Count == 0 && fields != null)
            {
                foreach (PropertyDescriptor field in fields)
                {
                    var caption = Regex.Replace(field.DisplayName, "(?<=[a-z])(?=[A-Z])", " ");
                    Columns.Add(new GridColumn { FieldName = field.Name, Caption = caption, VisibleIndex = Columns.Count });
                }
            }

            TopRow = 0;
            FocusedRowHandle = -1;
            RefreshRows();
        }

        internal void Paint(Graphics g)
        {
            var grid = GridControl;
            g.Clear(grid.BackColor);
            var content = ContentBounds();
            List<GridColumn> columns;
            var bounds = LayoutColumns(out columns);
            var state = g.Save();
            g.SetClip(content);
            var header = new Rectangle(content.X, content.Y, content.Width, HeaderHeight);
            g.FillRectangle(SystemBrushes.Control, header);
            for (var i = 0; i < columns.Count; i++)
            {
                var cell = new Rectangle(bounds[i].X, header.Y, bounds[i].Width, header.Height);
                g.DrawLine(SystemPens.ControlDark, cell.Right - 1, cell.Top + 2, cell.Right - 1, cell.Bottom - 3);
                columns[i].AppearanceHeader.DrawString(g, columns[i].HeaderText, Rectangle.Inflate(cell, -3, 0), SystemColors.ControlText);
            }

            g.DrawLine(SystemPens.ControlDark, header.Left, header.Bottom - 1, header.Right, header.Bottom - 1);
            GetViewInfo();
            using (var linePen = new Pen(LineColor))
            {
                for (int row = TopRow, y = header.Bottom; row < TotalRows && y < content.Bottom; row++, y += RowHeight)
                {
                    PaintRow(g, row, new Rectangle(content.X, y, content.Width, RowHeight), columns, bounds, linePen);
                }
            }

            g.Restore(state);
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, grid.ClientSize.Width - 1, grid.ClientSize.Height - 1);
        }

        internal void OnMouseDown(MouseEventArgs e)
        {
            CloseEditor(true);
            GridControl.Focus();
            var content = ContentBounds();
            var y = e.Y - content.Y - HeaderHeight;
            var row = TopRow + y / RowHeight;
            if (!content.Contains(e.Location) || y < 0 || row >= TotalRows)
            {
                return;
            }

            List<GridColumn> columns;
            var bounds = LayoutColumns(out columns);
            var index = Array.FindIndex(bounds, b => e.X >= b.Left && e.X < b.Right);
            FocusCell(row, index < 0 ? FocusedColumn : columns[index]);
            if (e.Button == MouseButtons.Left && index >= 0)
            {
                ShowEditor();
                popupPending = editor is PopupBaseEdit;
            }
        }

        internal void OnMouseUp()
        {
            if (popupPending)
            {
                popupPending = false;
                ShowPopupLater();
            }
        }

        /// <summary>Arrow keys move the focused cell; Enter or F2 opens its editor.</summary>
        internal void OnKeyDown(KeyEventArgs e)
        {
            var columns = VisibleColumns();
            var column = columns.IndexOf(FocusedColumn) + (e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1 : 0);
            var row = FocusedRowHandle + (e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : 0);
            // Only Enter and F2 open an editor here. In DevExpress grids, typing a printable
            // character in the focused cell also starts editing with that character.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F2)
            {
                ShowEditor();
                ShowPopupLater();
            }
            else if (e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Down && TotalRows > 0 && columns.Count > 0)
            {
                FocusCell(Math.Max(0, Math.Min(TotalRows - 1, row)), columns[Math.Max(0, Math.Min(columns.Count - 1, column))]);
            }
            else
            {
                return;
            }

            e.Handled = true;
        }

        /// <summary>Enter keeps and Escape drops the open editor's edit.</summary>
        internal bool ProcessEditorKey(Keys keyData)
        {
            if (editor == null || (keyData != Keys.Enter && keyData != Keys.Escape))
            {
                return false;
            }

            CloseEditor(keyData == Keys.Enter);
            return true;
        }

        internal void OnResize()
        {
            CloseEditor(true);
            LayoutChanged();
        }

        /// <summary>
        /// DevExpress exposes the first shown row as the public TopRowIndex property. Here it moves
        /// only through this internal method or through the scroll bar and the mouse wheel.
        /// </summary>
        internal void ScrollTo(int row)
        {
            CloseEditor(true);
            TopRow = row;
            UpdateScroll();
            GridControl?.Invalidate();
        }

        private List<GridColumn> VisibleColumns()
        {
            return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
        }

        private Rectangle ContentBounds()
        {
            var size = GridControl.ClientSize;
            var scrollWidth = GridControl.ScrollBar.Visible ? GridControl.ScrollBar.Width : 0;
            return new Rectangle(1, 1, Math.Max(0, size.Width - 2 - scrollWidth), Math.Max(0, size.Height - 2));
        }

        /// <summary>Column strips, left to right: fixed-width columns keep their Width, the others share the rest in proportion to theirs.</summary>
        private Rectangle[] LayoutColumns(out List<GridColumn> columns)
        {
            // Columns are always squeezed or stretched to the view's width, with no horizontal
            // scrolling. DevExpress does this only while OptionsView.ColumnAutoWidth is on, and
            // scrolls sideways otherwise.
            var content = ContentBounds();
            columns = VisibleColumns();
            var left = content.X + (OptionsView.ShowIndicator ? IndicatorWidth : 0);
            var fixedSum = columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            var flexSum = columns.Sum(c => c.Width) - fixedSum;
            var flexSpace = Math.Max(20, content.Right - left - fixedSum);
            var bounds = new Rectangle[columns.Count];
            int flexSeen = 0, flexUsed = 0;
            for (var i = 0; i < columns.Count; i++)
            {
                var width = columns[i].Width;
                if (!columns[i].OptionsColumn.FixedWidth)
                {
                    flexSeen += width;
                    var right = (int)((long)flexSpace * flexSeen / flexSum);
                    width = Math.Max(1, right - flexUsed);
                    flexUsed = right;
                }

                bounds[i] = new Rectangle(left, content.Y, width, content.Height);
                left += width;
            }

            return bounds;
        }

        private int VisibleRowCount()
        {
            return Math.Max(1, (ContentBounds().Height - HeaderHeight) / RowHeight);
        }

        private void FocusCell(int row, GridColumn column)
        {
            FocusedRowHandle = row;
            FocusedColumn = column;
            TopRow = Math.Max(Math.Min(TopRow, row), row - VisibleRowCount() + 1);
            UpdateScroll();
            GridControl.Invalidate();
        }

        private void UpdateScroll()
        {
            var grid = GridControl;
            if (grid == null)
            {
                return;
            }

            var scrollBar = grid.ScrollBar;
            var visibleRows = VisibleRowCount();
            TopRow = Math.Max(0, Math.Min(TopRow, TotalRows - visibleRows));
            if (TotalRows > visibleRows)
            {
                scrollBar.SetBounds(grid.ClientSize.Width - 1 - scrollBar.Width, 1, scrollBar.Width, Math.Max(0, grid.ClientSize.Height - 2));
                scrollBar.Maximum = TotalRows - 1;
                scrollBar.LargeChange = visibleRows;
                scrollBar.Value = TopRow;
            }

            scrollBar.Visible = TotalRows > visibleRows;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged)
            {
                CloseEditor(false);
                RefreshRows();
            }

            GridControl?.Invalidate();
        }

        /// <summary>Keeps the focus on an existing row after the rows changed, and repaints.</summary>
        private void RefreshRows()
        {
            if (FocusedRowHandle >= RowCount && !(FocusedRowHandle == RowCount && HasNewItemRow))
            {
                FocusedRowHandle = RowCount - 1;
            }

            if (FocusedRowHandle < 0 && RowCount > 0)
            {
                FocusedRowHandle = 0;
            }

            LayoutChanged();
        }

        private void PaintRow(Graphics g, int row, Rectangle bounds, List<GridColumn> columns, Rectangle[] columnBounds, Pen linePen)
        {
            var focused = row == FocusedRowHandle;
            var isNewRow = row == RowCount;
            if (focused)
            {
                using (var brush = new SolidBrush(FocusedRowColor))
                {
                    g.FillRectangle(brush, bounds);
                }
            }

            if (OptionsView.ShowIndicator)
            {
                var indicator = new Rectangle(bounds.X, bounds.Y, IndicatorWidth, bounds.Height);
                g.FillRectangle(SystemBrushes.Control, indicator);
                g.DrawLine(SystemPens.ControlDark, indicator.Right - 1, indicator.Top, indicator.Right - 1, indicator.Bottom);
                var middle = indicator.Y + indicator.Height / 2;
                if (focused)
                {
                    g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(indicator.X + 4, middle - 4), new Point(indicator.X + 4, middle + 4), new Point(indicator.X + 8, middle) });
                }
                else if (isNewRow)
                {
                    TextRenderer.DrawText(g, "*", GridControl.Font, indicator, SystemColors.ControlText);
                }
            }

            if (isNewRow && (editor == null || editRow != row) && columnBounds.Length > 0)
            {
                var text = new Rectangle(columnBounds[0].X + 2, bounds.Y, Math.Max(0, bounds.Right - columnBounds[0].X - 2), bounds.Height);
                TextRenderer.DrawText(g, "Click here to add a new row", GridControl.Font, text, SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }

            for (var i = 0; i < columns.Count; i++)
            {
                var cell = new Rectangle(columnBounds[i].X, bounds.Y, columnBounds[i].Width - 1, bounds.Height - 1);
                var focusedCell = focused && columns[i] == FocusedColumn;
                if (focusedCell && GridControl.Focused)
                {
                    using (var brush = new SolidBrush(FocusedCellColor))
                    {
                        g.FillRectangle(brush, cell);
                    }
                }

                if (!isNewRow)
                {
                    PaintCell(g, row, columns[i], cell, focusedCell);
                }

                g.DrawLine(linePen, cell.Right, cell.Top, cell.Right, cell.Bottom);
            }

            g.DrawLine(linePen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
        }

        private void PaintCell(Graphics g, int row, GridColumn column, Rectangle bounds, bool focusedCell)
        {
            var appearance = new AppearanceObject();
            appearance.Assign(column.AppearanceCell);
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(row, appearance));
            var item = column.ColumnEdit ?? textItem;
            var value = GetCellValue(row, column);
            var info = item.CreateViewInfo();
            info.Bounds = bounds;
            info.EditValue = value;
            var args = new RowCellCustomDrawEventArgs(row, column, item.GetDisplayText(value), new GridCellInfo(info));
            CustomDrawCell?.Invoke(this, args);
            if (args.Handled)
            {
                return;
            }

            // Editor buttons show always, or in the focused cell only.
            if (info is ButtonEditViewInfo && OptionsView.ShowButtonMode != ShowButtonModeEnum.ShowAlways && !focusedCell)
            {
                info = new BaseEditViewInfo(item) { Bounds = bounds, EditValue = value };
            }

            info.DisplayText = args.DisplayText;
            info.CalcViewInfo(g);
            info.Paint(g, appearance);
        }

        private object GetCellValue(int row, GridColumn column)
        {
            var record = GetRow(row);
            if (record == null || column.UnboundType == UnboundColumnType.Bound)
            {
                return record == null ? null : FindField(column)?.GetValue(record);
            }

            var args = new CustomColumnDataEventArgs(column, record, null, true);
            CustomUnboundColumnData?.Invoke(this, args);
            return args.Value;
        }

        private PropertyDescriptor FindField(GridColumn column)
        {
            return fields == null || string.IsNullOrEmpty(column.FieldName) ? null : fields.Find(column.FieldName, true);
        }

        /// <summary>Writes a cell value; on the new item row it first adds a record.</summary>
        private void WriteValue(int row, GridColumn column, object value)
        {
            var isNew = row == RowCount && HasNewItemRow && column != null;
            var record = isNew ? bindingList.AddNew() : GetRow(row);
            if (column == null || record == null)
            {
                return;
            }

            var field = FindField(column);
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, record, value, false));
            }
            else if (field != null && !field.IsReadOnly)
            {
                // A value that fails conversion is dropped without a word here. DevExpress instead
                // raises InvalidValueException, which by default shows an error and keeps the
                // editor open.
                try
                {
                    var type = Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType;
                    var blank = value == null || value is DBNull || (Convert.ToString(value).Length == 0 && type != typeof(string));
                    field.SetValue(record, blank ? null : type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
                {
                    // A value the column cannot hold leaves the cell as it was.
                }
            }

            if (isNew)
            {
                (record as IEditableObject)?.EndEdit();
                FocusedRowHandle = list.IndexOf(record);
                RefreshRows();
            }

            GridControl?.Invalidate();
        }

        /// <summary>
        /// This is private here. DevExpress makes ShowEditor public so code can open the focused
        /// cell's editor.
        /// </summary>
        private void ShowEditor()
        {
            var grid = GridControl;
            if (!OptionsBehavior.Editable || FocusedColumn == null || FocusedRowHandle < 0 || FocusedRowHandle >= TotalRows)
            {
                return;
            }

            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel)
            {
                return;
            }

            var args = new CustomRowCellEditEventArgs(FocusedColumn.ColumnEdit ?? textItem);
            CustomRowCellEditForEditing?.Invoke(this, args);
            List<GridColumn> columns;
            var strips = LayoutColumns(out columns);
            var index = columns.IndexOf(FocusedColumn);
            var y = ContentBounds().Y + HeaderHeight + (FocusedRowHandle - TopRow) * RowHeight;
            if (index < 0 || y + RowHeight > ContentBounds().Bottom)
            {
                return;
            }

            var bounds = strips[index];
            var edit = (args.RepositoryItem ?? textItem).CreateEditor();
            edit.LoadValue(GetCellValue(FocusedRowHandle, FocusedColumn));
            edit.Bounds = Rectangle.Intersect(new Rectangle(bounds.X, y, bounds.Width - 1, RowHeight - 1), ContentBounds());
            var box = edit.Inner as TextBox;
            if (box != null && FocusedColumn.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far)
            {
                box.TextAlign = HorizontalAlignment.Right;
            }

            editor = edit;
            editRow = FocusedRowHandle;
            editColumn = FocusedColumn;
            editorModified = false;
            edit.ValueChanged += (s, e) => editorModified |= editor == edit;
            edit.Inner.LostFocus += (s, e) =>
            {
                // The value is written at once, so a button clicked next (OK) already sees it.
                if (editor == edit)
                {
                    PostEditor();
                }

                Later(edit, () => !edit.ContainsFocus, () => CloseEditor(true));
            };
            var popup = edit as PopupBaseEdit;
            if (popup != null)
            {
                // A pick from a list-only drop-down finishes the edit.
                popup.Combo.DropDownClosed += (s, e) => Later(edit, () => popup.Combo.DropDownStyle == ComboBoxStyle.DropDownList, () => CloseEditor(true));
            }

            grid.Controls.Add(edit);
            edit.BringToFront();
            edit.Focus();
            edit.SelectAll();
        }

        private void ShowPopupLater()
        {
            var popup = editor as PopupBaseEdit;
            if (popup != null)
            {
                Later(popup, () => true, popup.ShowPopup);
            }
        }

        /// <summary>Runs the action once the current event is done, if the editor is still open and the condition holds.</summary>
        private void Later(BaseEdit edit, Func<bool> condition, Action action)
        {
            if (GridControl != null && GridControl.IsHandleCreated)
            {
                GridControl.BeginInvoke(new Action(() =>
                {
                    if (editor == edit && condition())
                    {
                        action();
                    }
                }));
            }
        }

        /// <summary>
        /// This is private and takes a commit flag here. DevExpress offers public CloseEditor,
        /// which posts the value, and HideEditor, which drops it.
        /// </summary>
        private void CloseEditor(bool commit)
        {
            var edit = editor;
            if (edit == null || closing)
            {
                return;
            }

            closing = true;
            try
            {
                if (commit && editorModified)
                {
                    editorModified = false;
                    WriteValue(editRow, editColumn, edit.EditValue);
                }
            }
            finally
            {
                editor = null;
                closing = false;
            }

            var grid = GridControl;
            if (edit.ContainsFocus && grid != null)
            {
                grid.Focus();
            }

            // Hidden now, disposed once the event that closed it is done.
            edit.Visible = false;
            if (grid != null && grid.IsHandleCreated)
            {
                grid.BeginInvoke(new Action(edit.Dispose));
            }
            else
            {
                edit.Dispose();
            }

            HiddenEditor?.Invoke(this, EventArgs.Empty);
            grid?.Invalidate();
        }
    }
}
