// Stand-in for DevExpress WinForms (not served by any registry here): repository items, the editor settings that standalone and in-cell editors share (DevExpress.XtraEditors.Repository).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a text editor, and the base of the other editors' settings. An editor's
    /// Properties is its repository item; in-cell editors share the item of their column.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        private bool readOnly;
        private bool allowFocused = true;
        private int initCount;

        internal RepositoryItem()
        {
        }

        public event EventHandler EditValueChanged;

        /// <summary>Raised when a setting changes so that editors using the item re-apply it.</summary>
        internal event EventHandler PropertiesChanged;

        public string Name { get; set; }

        /// <summary>
        /// AutoHeight is only stored and no editor here reads it, while DevExpress fits the
        /// editor's height to its font when it is true.
        /// </summary>
        public bool AutoHeight { get; set; } = true;

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                OnPropertiesChanged();
            }
        }

        public bool AllowFocused
        {
            get { return allowFocused; }
            set
            {
                allowFocused = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>Maps an editor name ("CheckEdit", "ComboBox", "LookUpEdit", "PictureEdit", "TextEdit") to a new item.</summary>
        internal static RepositoryItem CreateByName(string editorName)
        {
            switch (editorName)
            {
                case "CheckEdit":
                    return new RepositoryItemCheckEdit();
                case "ComboBox":
                case "ComboBoxEdit":
                    return new RepositoryItemComboBox();
                case "LookUpEdit":
                    return new RepositoryItemLookUpEdit();
                case "PictureEdit":
                    return new RepositoryItemPictureEdit();
                default:
                    return new RepositoryItem();
            }
        }

        /// <summary>Creates an editor control whose Properties is this item.</summary>
        internal virtual BaseEdit CreateEditor()
        {
            return new TextEdit(this);
        }

        /// <summary>Creates the view info that paints a cell holding a value of this editor.</summary>
        internal virtual BaseEditViewInfo CreateViewInfo()
        {
            return new BaseEditViewInfo(this);
        }

        /// <summary>Text shown for a value when the editor is not open.</summary>
        internal virtual string GetDisplayText(object value)
        {
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value);
        }

        /// <summary>Raises EditValueChanged with the editor as sender.</summary>
        internal void RaiseEditValueChanged(object editor, EventArgs e)
        {
            EditValueChanged?.Invoke(editor, e);
        }

        internal void OnPropertiesChanged()
        {
            if (initCount == 0)
            {
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initCount++;
        }

        void ISupportInitialize.EndInit()
        {
            if (initCount > 0 && --initCount == 0)
            {
                OnPropertiesChanged();
            }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                OnPropertiesChanged();
            }
        }

        internal override BaseEdit CreateEditor()
        {
            return new CheckEdit(this);
        }

        internal override BaseEditViewInfo CreateViewInfo()
        {
            return new CheckEditViewInfo(this);
        }

        internal override string GetDisplayText(object value)
        {
            return string.Empty;
        }
    }

    /// <summary>Base of the editors with a drop-down (combo box, lookup).</summary>
    public class RepositoryItemPopupBase : RepositoryItem
    {
        private TextEditStyles textEditStyle;

        internal RepositoryItemPopupBase()
        {
        }

        /// <summary>
        /// Buttons are only collected and no editor here shows them, while DevExpress draws each
        /// one at the editor's right.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set
            {
                textEditStyle = value;
                OnPropertiesChanged();
            }
        }

        internal override BaseEditViewInfo CreateViewInfo()
        {
            return new ButtonEditViewInfo(this);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private int dropDownRows = 7;

        public RepositoryItemComboBox()
        {
            var items = new NotifyingCollection<object>();
            items.Changed += (s, e) => OnPropertiesChanged();
            Items = items;
        }

        public Collection<object> Items { get; }

        public int DropDownRows
        {
            get { return dropDownRows; }
            set
            {
                dropDownRows = value;
                OnPropertiesChanged();
            }
        }

        internal override BaseEdit CreateEditor()
        {
            return new ComboBoxEdit(this);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private object dataSource;
        private string valueMember = string.Empty;
        private string displayMember = string.Empty;
        private string nullText = string.Empty;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                OnPropertiesChanged();
            }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set
            {
                valueMember = value ?? string.Empty;
                OnPropertiesChanged();
            }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set
            {
                displayMember = value ?? string.Empty;
                OnPropertiesChanged();
            }
        }

        public string NullText
        {
            get { return nullText; }
            set
            {
                nullText = value ?? string.Empty;
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// ShowHeader, ShowDropDown and Columns are only stored; LookUpEdit lists just the
        /// DisplayMember text, while DevExpress shows these columns in its popup, with a header row
        /// when ShowHeader is true.
        /// </summary>
        public bool ShowHeader { get; set; } = true;

        public ShowDropDown ShowDropDown { get; set; }

        public Collection<LookUpColumnInfo> Columns { get; } = new Collection<LookUpColumnInfo>();

        /// <summary>The rows of DataSource (a list, or a list source such as a DataTable).</summary>
        internal IList GetRows()
        {
            var source = dataSource as IListSource;
            return source != null ? source.GetList() : dataSource as IList;
        }

        internal object GetRowValue(object row)
        {
            return GetMember(row, valueMember);
        }

        internal string GetRowText(object row)
        {
            var text = GetMember(row, displayMember);
            return text == null ? string.Empty : Convert.ToString(text);
        }

        /// <summary>The row whose ValueMember equals the value (compared as text when types differ).</summary>
        internal object FindRow(object value)
        {
            var rows = GetRows();
            if (rows == null || value == null || value is DBNull)
            {
                return null;
            }

            foreach (var row in rows)
            {
                var rowValue = GetRowValue(row);
                if (Equals(rowValue, value) || (rowValue != null && Convert.ToString(rowValue) == Convert.ToString(value)))
                {
                    return row;
                }
            }

            return null;
        }

        internal override string GetDisplayText(object value)
        {
            var row = FindRow(value);
            if (row != null)
            {
                return GetRowText(row);
            }

            return value == null || value is DBNull ? nullText : Convert.ToString(value);
        }

        internal override BaseEdit CreateEditor()
        {
            return new LookUpEdit(this);
        }

        private static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
            {
                return row;
            }

            var property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? row : property.GetValue(row);
        }
    }

    /// <summary>Shows an image value (the "PictureEdit" editor of a tree or grid cell).</summary>
    internal class RepositoryItemPictureEdit : RepositoryItem
    {
        internal override BaseEditViewInfo CreateViewInfo()
        {
            return new PictureEditViewInfo(this);
        }

        internal override string GetDisplayText(object value)
        {
            return value is Image ? string.Empty : base.GetDisplayText(value);
        }
    }

    /// <summary>The editors a tree or grid has on hand for its cells.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        internal RepositoryItemCollection()
        {
        }

        public RepositoryItem Add(string editorName)
        {
            var item = RepositoryItem.CreateByName(editorName);
            Add(item);
            return item;
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>A collection that reports every change (used for the combo box items).</summary>
    internal class NotifyingCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
