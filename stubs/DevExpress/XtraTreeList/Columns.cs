// Stand-in for DevExpress WinForms (not served by any registry here): tree list columns and their collection (DevExpress.XtraTreeList.Columns).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private string caption = string.Empty;
        private int width = 75;
        private int visibleIndex = -1;
        private RepositoryItem columnEdit;

        public TreeListColumn()
        {
            Format = new TreeListColumnFormat(Changed);
        }

        public string Name { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public int MinWidth { get; set; } = 20;
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListColumnFormat Format { get; }
        public int AbsoluteIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);
        internal TreeList TreeList { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Changed(); }
        }

        /// <summary>The wanted width; the visible columns are scaled to fill the tree together.</summary>
        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? (TreeList == null ? 0 : TreeList.Columns.NextVisibleIndex()) : -1;
                }
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = Math.Max(-1, value); Changed(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; Changed(); }
        }

        private void Changed() => TreeList?.LayoutChanged();
    }

    public class TreeListOptionsColumn
    {
        internal TreeListOptionsColumn()
        {
        }

        public bool AllowEdit { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumnFormat
    {
        private readonly Action changed;
        private string formatString = string.Empty;

        internal TreeListColumnFormat(Action changed)
        {
            this.changed = changed;
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? string.Empty; changed(); }
        }

        /// <summary>
        /// FormatString applies here with no format type set, while the real column format ignores
        /// FormatString while its FormatType is None.
        /// </summary>
        internal string Format(object value)
        {
            var formattable = value as IFormattable;
            if (formatString.Length == 0 || value == null)
            {
                return Convert.ToString(value);
            }

            return formatString.Contains("{0") ? string.Format(formatString, value) : formattable?.ToString(formatString, null) ?? Convert.ToString(value);
        }
    }

    public class TreeListColumnCollection : ICollection
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        private readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count => columns.Count;
        public TreeListColumn this[int index] => columns[index];
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => columns;

        public TreeListColumn Add()
        {
            var column = new TreeListColumn();
            AddRange(new[] { column });
            return column;
        }

        public void AddRange(TreeListColumn[] newColumns)
        {
            foreach (var column in newColumns.Where(c => c != null && !columns.Contains(c)))
            {
                columns.Add(column);
                column.TreeList = treeList;
            }

            treeList.LayoutChanged();
        }

        public void Remove(TreeListColumn column)
        {
            if (columns.Remove(column))
            {
                column.TreeList = null;
                treeList.OnColumnRemoved(column);
            }
        }

        public int IndexOf(TreeListColumn column) => columns.IndexOf(column);
        public TreeListColumn ColumnByName(string columnName) => columns.FirstOrDefault(column => column.Name == columnName);
        public IEnumerator GetEnumerator() => columns.GetEnumerator();
        void ICollection.CopyTo(Array array, int index) => ((ICollection)columns).CopyTo(array, index);

        internal List<TreeListColumn> GetVisible() => columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(IndexOf).ToList();

        internal int NextVisibleIndex() => columns.Where(c => c.Visible).Select(c => c.VisibleIndex + 1).DefaultIfEmpty(0).Max();
    }
}
