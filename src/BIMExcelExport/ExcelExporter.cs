using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace BIMExcelExport
{
    /// <summary>
    /// Writes a report into a new Excel workbook by automation ("Excel.Application", late bound)
    /// when constructed, in the CSV layout with bold headings. With a path the workbook is saved
    /// there as .xls and Excel is closed; with an empty path Excel is left open, showing it.
    /// </summary>
    public class ExcelExporter
    {
        private const int XlExcel8 = 56;

        public ExcelExporter(string path, ReportLineItem table, bool showDetails)
        {
            dynamic excel = Interaction.CreateObject("Excel.Application");
            excel.DisplayAlerts = false;
            dynamic workbook = excel.Workbooks.Add();
            dynamic sheet = workbook.Worksheets[1];
            sheet.Name = "Report";
            int row = 1;
            WriteRow(sheet, row, ReportRows.Columns, true);
            foreach (var line in ReportRows.Rows(table, showDetails))
            {
                WriteRow(sheet, ++row, line.Cells, line.Heading);
            }

            if (string.IsNullOrEmpty(path))
            {
                excel.DisplayAlerts = true;
                excel.Visible = true;
                excel.UserControl = true;
            }
            else
            {
                workbook.SaveAs(path, XlExcel8);
                workbook.Close(false);
                excel.Quit();
            }

            Release(sheet);
            Release(workbook);
            Release(excel);
        }

        private static void WriteRow(dynamic sheet, int row, object[] cells, bool bold)
        {
            for (int column = 0; column < cells.Length; column++)
            {
                if (cells[column] != null)
                {
                    dynamic cell = sheet.Cells[row, column + 1];
                    cell.Value2 = cells[column];
                    if (bold)
                    {
                        cell.Font.Bold = true;
                    }
                }
            }
        }

        private static void Release(object value)
        {
            if (Marshal.IsComObject(value))
            {
                Marshal.ReleaseComObject(value);
            }
        }
    }
}
