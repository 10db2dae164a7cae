using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BIMExcelExport
{
    /// <summary>
    /// Writes a report to a CSV file (UTF-8, comma separated, numbers to two decimals with a
    /// point) when constructed; without details the detail lines are left out.
    /// </summary>
    public class CsvExporter
    {
        public CsvExporter(string path, ReportLineItem table, bool showDetails)
        {
            var rows = new[] { ReportRows.Columns }.Concat(ReportRows.Rows(table, showDetails).Select(row => row.Cells));
            File.WriteAllLines(path, rows.Select(cells => string.Join(",", cells.Select(Field))), new UTF8Encoding(true));
        }

        private static string Field(object value)
        {
            string text = value is double number ? number.ToString("0.##", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
