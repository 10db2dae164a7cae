using System.Collections.Generic;
using System.Linq;

namespace BIMExcelExport
{
    /// <summary>
    /// One line of an export report: a quantity with its units, rate, markup and total, or a
    /// heading (units "HEAD1") over the lines below it. The root line is the report total.
    /// </summary>
    public class ReportLineItem
    {
        public const string Heading = "HEAD1";

        public ReportLineItem Parent { get; private set; }

        public List<ReportLineItem> Children { get; } = new List<ReportLineItem>();

        public string Name { get; set; }

        public double Value { get; set; }

        public string Units { get; set; }

        public double Rate { get; set; }

        public double MarkupPct { get; set; }

        public double Total { get; set; }

        public bool IsHeading
        {
            get { return this.Units == Heading; }
        }

        /// <summary>
        /// A line with no lines below it that is not a heading: shown only in a details report.
        /// </summary>
        public bool IsDetail
        {
            get { return !this.IsHeading && this.Children.Count == 0; }
        }

        /// <summary>
        /// The line's own total and the subtotals of all lines below it.
        /// </summary>
        public double SubTotal
        {
            get { return this.Total + this.Children.Sum(child => child.SubTotal); }
        }

        /// <summary>
        /// Makes a line that knows its parent; the caller adds it to the parent's Children.
        /// </summary>
        public static ReportLineItem CreateNode(ReportLineItem parent, string name, double value, string units, double rate, double markupPct, double total)
        {
            return new ReportLineItem { Parent = parent, Name = name, Value = value, Units = units, Rate = rate, MarkupPct = markupPct, Total = total };
        }

        public static ReportLineItem FindChild(ReportLineItem line, string name)
        {
            return line.Children.FirstOrDefault(child => child.Name == name);
        }

        /// <summary>
        /// Merges a repeated line into the one already there: the quantities and totals add up,
        /// the rate and markup of the first stay.
        /// </summary>
        public static void UpdateParent(ReportLineItem newLine, ReportLineItem found)
        {
            found.Value += newLine.Value;
            found.Total += newLine.Total;
        }

        /// <summary>
        /// The lines below this one in report order, each with its depth (1 for the lines directly
        /// below); without details the detail lines are left out.
        /// </summary>
        public IEnumerable<KeyValuePair<int, ReportLineItem>> Lines(bool showDetails, int depth = 1)
        {
            foreach (var child in this.Children.Where(child => showDetails || !child.IsDetail))
            {
                yield return new KeyValuePair<int, ReportLineItem>(depth, child);
                foreach (var line in child.Lines(showDetails, depth + 1))
                {
                    yield return line;
                }
            }
        }
    }
}
