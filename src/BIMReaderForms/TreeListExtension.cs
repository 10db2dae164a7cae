/*
 * Extension methods that find the next or previous visible TreeList column with wrap-around, and
 * that set an appearance's background colour with UseBackColor enabled so the colour takes effect.
 */
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using System.Drawing;
using DevExpress.XtraTreeList.Columns;

namespace BIMReaderForms
{
    public static class TreeListExtension
    {

        public static TreeListColumn GetNextVisibleColumn(this TreeList treeList, TreeListColumn column)
        {
            // Searches to the right of the column, then wraps from index 0 up to the column. For
            // example, with four columns, the column at 2 and column 3 hidden, it returns column
            // 0. It returns null when no other column is visible.
            int i = treeList.Columns.IndexOf(column);

            while (treeList.Columns.Count > ++i)
                if (treeList.Columns[i].Visible)
                    return treeList.Columns[i];

            for (i = 0; i < column.AbsoluteIndex; i++)
                if (treeList.Columns[i].Visible)
                    return treeList.Columns[i];

            return null;
        }

        public static TreeListColumn GetPreviousVisibleColumn(this TreeList treeList, TreeListColumn column)
        {
            int i;
            if (column.AbsoluteIndex > 0)
            {
                i = column.AbsoluteIndex - 1;

                for (; i >= 0; i--)
                    if (treeList.Columns[i].Visible)
                        return treeList.Columns[i];
            }

            // The mirror of GetNextVisibleColumn: it searches leftward first, then wraps from the
            // last column down to just past this one.
            i = treeList.Columns.Count - 1;
            for (; i > column.AbsoluteIndex; i--)
                if (treeList.Columns[i].Visible)
                    return treeList.Columns[i];

            return null;
        }

        public static void SetBackgroundColour(this AppearanceObject rowAppearance, Color colour)
        {
            rowAppearance.BackColor = colour;
            rowAppearance.Options.UseBackColor = true;
        }
    }
}
