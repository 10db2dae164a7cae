// Stand-in for Microsoft Excel automation (a host program that cannot be had here): the
// "Excel.Application" object with only what BIMExcelExport.ExcelExporter calls - a new workbook,
// its first sheet, cell values, bold fonts, SaveAs, Close and Quit. Cells go straight into an
// NPOI (HSSF) workbook, so SaveAs writes a real .xls whatever file format is asked for. Nothing is
// shown: Visible, UserControl and DisplayAlerts are only kept.
using System;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Excel
{
    [ProgId("Excel.Application")]
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public bool DisplayAlerts { get; set; } = true;

        public bool Visible { get; set; }

        public bool UserControl { get; set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add()
        {
            return new Workbook();
        }
    }

    /// <summary>
    /// A new workbook has one sheet, "Sheet1".
    /// </summary>
    public class Workbook
    {
        internal readonly HSSFWorkbook Book = new HSSFWorkbook();
        private ICellStyle boldStyle;

        public Workbook()
        {
            this.Book.CreateSheet("Sheet1");
            this.Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; }

        internal ICellStyle BoldStyle
        {
            get
            {
                if (this.boldStyle == null)
                {
                    IFont font = this.Book.CreateFont();
                    font.IsBold = true;
                    this.boldStyle = this.Book.CreateCellStyle();
                    this.boldStyle.SetFont(font);
                }

                return this.boldStyle;
            }
        }

        public void SaveAs(string fileName, object fileFormat)
        {
            using (var stream = File.Create(fileName))
            {
                this.Book.Write(stream);
            }
        }

        public void Close(bool saveChanges)
        {
            this.Book.Close();
        }
    }

    /// <summary>
    /// The sheets of a workbook, numbered from 1.
    /// </summary>
    public class Sheets
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public Worksheet this[int index]
        {
            get { return new Worksheet(this.workbook, this.workbook.Book.GetSheetAt(index - 1)); }
        }
    }

    public class Worksheet
    {
        private readonly Workbook workbook;
        private readonly ISheet sheet;

        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            this.workbook = workbook;
            this.sheet = sheet;
            this.Cells = new Cells(this);
        }

        public string Name
        {
            get { return this.sheet.SheetName; }
            set { this.workbook.Book.SetSheetName(this.workbook.Book.GetSheetIndex(this.sheet), value); }
        }

        /// <summary>
        /// The cells by row and column, both numbered from 1.
        /// </summary>
        public Cells Cells { get; }

        internal Range Cell(int row, int column)
        {
            IRow line = this.sheet.GetRow(row - 1) ?? this.sheet.CreateRow(row - 1);
            return new Range(this.workbook, line.GetCell(column - 1) ?? line.CreateCell(column - 1));
        }
    }

    public class Cells
    {
        private readonly Worksheet sheet;

        internal Cells(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[int row, int column]
        {
            get { return this.sheet.Cell(row, column); }
        }
    }

    /// <summary>
    /// One cell: a string value is kept as text, any other as a number.
    /// </summary>
    public class Range
    {
        private readonly ICell cell;

        internal Range(Workbook workbook, ICell cell)
        {
            this.cell = cell;
            this.Font = new Font(workbook, cell);
        }

        public object Value2
        {
            set
            {
                if (value is string text)
                {
                    this.cell.SetCellValue(text);
                }
                else
                {
                    this.cell.SetCellValue(Convert.ToDouble(value));
                }
            }
        }

        public Font Font { get; }
    }

    public class Font
    {
        private readonly Workbook workbook;
        private readonly ICell cell;

        internal Font(Workbook workbook, ICell cell)
        {
            this.workbook = workbook;
            this.cell = cell;
        }

        /// <summary>
        /// Only making a cell bold is needed; false leaves it as it is.
        /// </summary>
        public bool Bold
        {
            set
            {
                if (value)
                {
                    this.cell.CellStyle = this.workbook.BoldStyle;
                }
            }
        }
    }
}
