/*
 * Caption and format string of one column, saved and reapplied by CustomTreeList.
 */
namespace BIMReaderForms
{
    public class TreeListColumnProperties
    {
        public string Caption { get; set; }
        public string FormatString { get; set; }
    }
}
