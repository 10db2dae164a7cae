// Stand-in for DevExpress WinForms (not served by any registry here): editor settings types (DevExpress.XtraEditors.Controls).
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    /// <summary>How the text box part of a popup editor behaves.</summary>
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum ShowDropDown
    {
        SingleClick
    }

    public enum ButtonPredefines
    {
        Combo
    }

    /// <summary>A button shown at the right of a popup editor.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        internal ButtonPredefines Kind { get; }
    }

    /// <summary>A column of a lookup editor's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName)
        {
            FieldName = fieldName;
        }

        internal string FieldName { get; }
    }
}
