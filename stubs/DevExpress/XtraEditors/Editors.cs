// Stand-in for DevExpress WinForms (not served by any registry here): the value editors (text, memo, check, combo box, lookup) built on the standard WinForms controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor: a control that hosts one standard control (Inner) and keeps an edit value.
    /// EditValueChanged is the event of Properties, raised with the editor as sender, so an
    /// in-cell editor created by RepositoryItem.CreateEditor reports through its column's item.
    /// </summary>
    public class BaseEdit : Control
    {
        private object editValue;
        private string errorText = string.Empty;
        private ErrorProvider errorProvider;
        private int updating;

        internal BaseEdit(RepositoryItem properties)
        {
            Properties = properties;
            Inner = CreateInner();
            Inner.KeyDown += (s, e) => OnKeyDown(e);
            Inner.KeyUp += (s, e) => OnKeyUp(e);
            Inner.KeyPress += (s, e) => OnKeyPress(e);
            Inner.MouseDown += (s, e) => OnMouseDown(e);
            Inner.MouseUp += (s, e) => OnMouseUp(e);
            Inner.Click += (s, e) => OnClick(e);
            Inner.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(Inner);
            properties.PropertiesChanged += PropertiesOnChanged;
            ApplyPropertiesCore();
        }

        /// <summary>Raised for this editor only (EditValueChanged goes to every user of a shared item).</summary>
        internal event EventHandler ValueChanged;

        public event EventHandler EditValueChanged
        {
            add { Properties.EditValueChanged += value; }
            remove { Properties.EditValueChanged -= value; }
        }

        public RepositoryItem Properties { get; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }

                LoadValue(value);
                OnEditValueChanged();
            }
        }

        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value ?? string.Empty;
                if (errorProvider == null && errorText.Length > 0)
                {
                    // The error is shown by a WinForms ErrorProvider icon beside the control,
                    // created on the first non-empty text, whereas DevExpress draws its error icon
                    // inside the editor itself.
                    errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                }

                errorProvider?.SetError(this, errorText);
            }
        }

        public override string Text
        {
            get { return Inner != null ? Inner.Text : base.Text; }
            set
            {
                if (Inner != null)
                {
                    Inner.Text = value;
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        /// <summary>The standard control that shows and edits the value.</summary>
        internal Control Inner { get; }

        public virtual void SelectAll()
        {
        }

        /// <summary>Shows a value without raising EditValueChanged (used to load a cell's value).</summary>
        internal void LoadValue(object value)
        {
            editValue = value;
            updating++;
            try
            {
                ShowValue(value);
            }
            finally
            {
                updating--;
            }
        }

        protected override System.Drawing.Size DefaultSize
        {
            get { return new System.Drawing.Size(100, 20); }
        }

        internal virtual Control CreateInner()
        {
            return new TextBox();
        }

        /// <summary>Puts the value into the inner control.</summary>
        internal virtual void ShowValue(object value)
        {
            Inner.Text = Properties.GetDisplayText(value);
        }

        /// <summary>Reads the value the person entered from the inner control.</summary>
        internal virtual object ReadValue()
        {
            return Inner.Text;
        }

        /// <summary>Copies the repository item's settings onto the inner control.</summary>
        internal virtual void ApplyProperties()
        {
            Inner.TabStop = Properties.AllowFocused;
            TabStop = Properties.AllowFocused;
        }

        /// <summary>Called by the inner control when the person changes the value.</summary>
        internal void OnInnerValueChanged()
        {
            if (updating > 0)
            {
                return;
            }

            var value = ReadValue();
            if (!Equals(value, editValue))
            {
                editValue = value;
                OnEditValueChanged();
            }
        }

        /// <summary>The inner control fills the editor (set here, not by Dock, which Mono undoes for a memo).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Inner.SetBounds(0, 0, ClientSize.Width, ClientSize.Height);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Properties.AllowFocused)
            {
                Inner.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Properties.PropertiesChanged -= PropertiesOnChanged;
                errorProvider?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnEditValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        private void PropertiesOnChanged(object sender, EventArgs e)
        {
            ApplyPropertiesCore();
        }

        private void ApplyPropertiesCore()
        {
            updating++;
            try
            {
                ApplyProperties();
                ShowValue(editValue);
            }
            finally
            {
                updating--;
            }
        }
    }

    /// <summary>A single-line text editor.</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItem())
        {
        }

        internal TextEdit(RepositoryItem properties) : base(properties)
        {
        }

        public int SelectionStart
        {
            get { return (Inner as TextBoxBase)?.SelectionStart ?? ((ComboBox)Inner).SelectionStart; }
            set
            {
                var box = Inner as TextBoxBase;
                if (box != null)
                {
                    box.SelectionStart = value;
                }
                else
                {
                    ((ComboBox)Inner).SelectionStart = value;
                }
            }
        }

        public int SelectionLength
        {
            get { return (Inner as TextBoxBase)?.SelectionLength ?? ((ComboBox)Inner).SelectionLength; }
            set
            {
                var box = Inner as TextBoxBase;
                if (box != null)
                {
                    box.SelectionLength = value;
                }
                else
                {
                    ((ComboBox)Inner).SelectionLength = value;
                }
            }
        }

        public override void SelectAll()
        {
            var box = Inner as TextBoxBase;
            if (box != null)
            {
                box.SelectAll();
            }
            else
            {
                ((ComboBox)Inner).SelectAll();
            }
        }

        internal override Control CreateInner()
        {
            var box = new TextBox { MaxLength = int.MaxValue };
            box.TextChanged += (s, e) => OnInnerValueChanged();
            return box;
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            // Only a text box inner control receives ReadOnly. A read-only ComboBoxEdit or
            // LookUpEdit still lets a pick from its list change the value, whereas DevExpress
            // blocks value changes in every read-only editor.
            var box = Inner as TextBoxBase;
            if (box != null)
            {
                box.ReadOnly = Properties.ReadOnly;
            }
        }
    }

    /// <summary>A multi-line text editor with a vertical scroll bar.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItem())
        {
        }

        public bool UseOptimizedRendering { get; set; }

        internal override Control CreateInner()
        {
            var box = (TextBox)base.CreateInner();
            box.Multiline = true;
            box.AcceptsReturn = true;
            box.WordWrap = true;
            box.ScrollBars = ScrollBars.Vertical;
            return box;
        }
    }

    /// <summary>Base of the editors with a drop-down list; the inner control is a combo box.</summary>
    public class PopupBaseEdit : TextEdit
    {
        internal PopupBaseEdit(RepositoryItemPopupBase properties) : base(properties)
        {
        }

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        internal ComboBox Combo
        {
            get { return (ComboBox)Inner; }
        }

        /// <summary>Drops the list down.</summary>
        public void ShowPopup()
        {
            if (!Properties.ReadOnly && Combo.Items.Count > 0)
            {
                Combo.Focus();
                Combo.DroppedDown = true;
            }
        }

        internal override Control CreateInner()
        {
            var combo = new ComboBox { IntegralHeight = false };
            combo.SelectedIndexChanged += (s, e) => OnInnerValueChanged();
            combo.TextChanged += (s, e) =>
            {
                if (combo.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    OnInnerValueChanged();
                }
            };
            return combo;
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            // HideTextEditor is treated like DisableTextEditor here, giving a list that cannot be
            // typed into, whereas DevExpress hides the text box and leaves only the buttons.
            Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        /// <summary>Replaces the list, keeping the shown value.</summary>
        internal void SetListItems(IEnumerable<object> items)
        {
            Combo.BeginUpdate();
            Combo.Items.Clear();
            Combo.Items.AddRange(items.ToArray());
            Combo.EndUpdate();
        }

        /// <summary>Selects the list entry matching the predicate, or shows the text when none does.</summary>
        internal void SelectListItem(Func<object, bool> match, string text)
        {
            var index = -1;
            for (var i = 0; i < Combo.Items.Count; i++)
            {
                if (match(Combo.Items[i]))
                {
                    index = i;
                    break;
                }
            }

            Combo.SelectedIndex = index;
            if (index < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown)
            {
                Combo.Text = text;
            }
        }
    }

    /// <summary>A combo box listing Properties.Items; its value is the picked item (or the typed text).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox())
        {
        }

        internal ComboBoxEdit(RepositoryItemComboBox properties) : base(properties)
        {
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        public object SelectedItem
        {
            get { return EditValue; }
            set { EditValue = value; }
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            Combo.MaxDropDownItems = Math.Max(1, Math.Min(100, Properties.DropDownRows));
            SetListItems(Properties.Items);
        }

        internal override void ShowValue(object value)
        {
            SelectListItem(item => Equals(item, value), Properties.GetDisplayText(value));
        }

        internal override object ReadValue()
        {
            if (Combo.SelectedIndex >= 0)
            {
                return Combo.SelectedItem;
            }

            return Combo.DropDownStyle == ComboBoxStyle.DropDown ? Combo.Text : null;
        }
    }

    /// <summary>
    /// Lists the DisplayMember of each row of Properties.DataSource; its value is the picked row's
    /// ValueMember.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        internal LookUpEdit(RepositoryItemLookUpEdit properties) : base(properties)
        {
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            // A lookup always gets a drop-down list here, so its TextEditStyle has no effect,
            // whereas in DevExpress the Standard style lets the person type into a lookup.
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            var rows = Properties.GetRows();
            // Only the DisplayMember text of each row is listed; DevExpress instead shows a grid
            // of the item's Columns in the lookup popup.
            var entries = rows == null ? new List<object>() : rows.Cast<object>().Select(row => (object)new Row(Properties.GetRowText(row), Properties.GetRowValue(row)));
            SetListItems(entries);
        }

        internal override void ShowValue(object value)
        {
            var text = Properties.GetDisplayText(value);
            SelectListItem(entry => Equals(((Row)entry).Value, value) || ((Row)entry).Text == text && value != null, text);
        }

        internal override object ReadValue()
        {
            var row = Combo.SelectedItem as Row;
            return row == null ? null : row.Value;
        }

        private sealed class Row
        {
            internal Row(string text, object value)
            {
                Text = text;
                Value = value;
            }

            internal string Text { get; }

            internal object Value { get; }

            public override string ToString()
            {
                return Text;
            }
        }
    }

    /// <summary>A check box; its value is a bool.</summary>
    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : this(new RepositoryItemCheckEdit())
        {
        }

        internal CheckEdit(RepositoryItemCheckEdit properties) : base(properties)
        {
            LoadValue(false);
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public bool Checked
        {
            get { return CheckEditViewInfo.IsChecked(EditValue); }
            set { EditValue = value; }
        }

        public void Toggle()
        {
            Checked = !Checked;
        }

        internal override Control CreateInner()
        {
            var box = new CheckBox();
            box.CheckedChanged += (s, e) => OnInnerValueChanged();
            return box;
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            var box = (CheckBox)Inner;
            box.Text = Properties.Caption;
            box.AutoCheck = !Properties.ReadOnly;
        }

        internal override void ShowValue(object value)
        {
            ((CheckBox)Inner).Checked = CheckEditViewInfo.IsChecked(value);
        }

        internal override object ReadValue()
        {
            return ((CheckBox)Inner).Checked;
        }
    }
}
