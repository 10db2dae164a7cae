using System.Collections.Generic;

namespace BIMExcelExport
{
    /// <summary>
    /// The report layout both exporters write: a column header, then one row per line in tree
    /// order with its depth in the Level column, then the report total. A heading row shows only
    /// its subtotal; a quantity row shows its own figures.
    /// </summary>
    internal static class ReportRows
    {
        public static readonly object[] Columns = { "Level", "Item", "Quantity", "Units", "Rate", "Markup %", "Total" };

        public static IEnumerable<(object[] Cells, bool Heading)> Rows(ReportLineItem table, bool showDetails)
        {
            foreach (var entry in table.Lines(showDetails))
            {
                ReportLineItem line = entry.Value;
                yield return line.IsHeading
                    ? (new object[] { entry.Key, line.Name, null, null, null, null, line.SubTotal }, true)
                    : (new object[] { entry.Key, line.Name, line.Value, line.Units, line.Rate, line.MarkupPct, line.Total }, false);
            }

            yield return (new object[] { 0, table.Name, null, null, null, null, table.SubTotal }, true);
        }
    }
}
