// Stand-in for DevExpress WinForms (not served by any registry here): grid columns and their options (DevExpress.XtraGrid.Columns).
using System.Collections.ObjectModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Per-column settings; only FixedWidth changes what the grid does.</summary>
    public class OptionsColumn
    {
        internal OptionsColumn()
        {
        }

        /// <summary>The column keeps its Width while the others share the rest of the view's width.</summary>
        public bool FixedWidth { get; set; }

        public bool AllowMove { get; set; } = true;

        public bool AllowShowHide { get; set; } = true;

        public bool ShowInCustomizationForm { get; set; } = true;

        public bool ShowInExpressionEditor { get; set; } = true;

        public DefaultBoolean AllowSort { get; set; }
    }

    /// <summary>
    /// One grid column: a bound column shows the FieldName member of each row; an unbound one
    /// (UnboundType set) asks the view's CustomUnboundColumnData for every value.
    /// </summary>
    public class GridColumn
    {
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell.Changed += (s, e) => Changed();
            AppearanceHeader.Changed += (s, e) => Changed();
        }

        public string Name { get; set; }

        public string FieldName { get; set; } = string.Empty;

        public UnboundColumnType UnboundType { get; set; }

        public string Caption { get; set; } = string.Empty;

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Changed();
            }
        }

        /// <summary>Position among the visible columns; setting 0 or more also shows the column.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value < 1 ? 1 : value;
                Changed();
            }
        }

        /// <summary>The editor that shows and edits this column's cells (text when null).</summary>
        public RepositoryItem ColumnEdit { get; set; }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public AppearanceObject AppearanceCell { get; }

        public AppearanceObject AppearanceHeader { get; }

        internal GridView View { get; set; }

        internal string HeaderText
        {
            get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        }

        private void Changed()
        {
            View?.LayoutChanged();
        }
    }

    /// <summary>The columns of a view, in the order they were added.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
            {
                column.View = null;
            }

            base.ClearItems();
            view.LayoutChanged();
        }
    }
}
