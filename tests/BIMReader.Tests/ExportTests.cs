/*
 * Checks the CSV and spreadsheet exporters and the line tables DwfExportDataFormat builds for
 * them, using a small priced tree of walls and doors. PricedModel builds the tree, fills the
 * inherited properties and then gives them rates through Price. The export tests write a temporary
 * file and read it back. The table tests walk the returned tree of lines, including the null
 * result when nothing can be displayed.
 */
using System.IO;
using System.Linq;
using BIMExcelExport;
using BIMReaderCommon;
using BIMReaderForms;
using BIMReaderForms.ExportDialogs;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace BIMReader.Tests
{
    public class ExportTests
    {
        // Model > Walls > Wall 1, Wall 2 (Area, Volume, an undisplayed Guid); Model > Doors > Door 1,
        // Door 2 (Count). Area is priced at 2, Count at 100 with a 10 % markup.
        internal static DWFObject PricedModel()
        {
            var root = new DWFObject("0", "Model", 0);
            var walls = Add(root, "Walls");
            var wall1 = Add(walls, "Wall 1");
            wall1.NewProperty("Area", "Area", "10", "Dimensions", "m2");
            wall1.NewProperty("Volume", "Volume", "3", "Dimensions", "m3");
            wall1.NewProperty("Guid", "", "g-1", "Identity", "");
            var wall2 = Add(walls, "Wall 2");
            wall2.NewProperty("Area", "Area", "5", "Dimensions", "m2");
            wall2.NewProperty("Volume", "Volume", "1.5", "Dimensions", "m3");
            // Add returns the child it made, so this creates Doors and Door 1 together; Doors is
            // the root's second child, which is why the next line reaches it as Childrens[1].
            Add(Add(root, "Doors"), "Door 1").NewProperty("Count", "Count", "1", "Identity", "ea");
            Add(root.Childrens[1], "Door 2").NewProperty("Count", "Count", "1", "Identity", "ea");
            // Must run before Price, because the inherited ChildProperties built here also get
            // rates.
            root.LoadObjectChildProperties(false);
            Price(root);
            return root;
        }

        [Fact]
        public void CsvExportWritesHeadingsWithSubtotalsAndQuantityLinesOnlyWithDetails()
        {
            string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".csv");
            var table = new DwfExportDataFormat(PricedModel()).GetExportDataWithoutLeaves();

            // True asks for quantity lines under each heading. Walls Area is 10 + 5 = 15 at rate
            // 2, giving 30; Volume has rate 0; Doors Count is 1 + 1 = 2 at 100 with 10 %, giving
            // 220; the model is 30 + 220 = 250.
            new CsvExporter(path, table, true);
            Assert.Equal(new[]
            {
                "Level,Item,Quantity,Units,Rate,Markup %,Total",
                "1,Model,,,,,250",
                "2,Walls,,,,,30",
                "3,Area,15,m2,2,0,30",
                "3,Volume,4.5,m3,0,0,0",
                "2,Doors,2,ea,100,10,220",
                "0,Report total,,,,,250"
            }, File.ReadAllLines(path));

            // The same table written again without details overwrites the file, leaving only
            // heading rows and the report total.
            new CsvExporter(path, table, false);
            // Skip(1) passes over the column heading row.
            Assert.Equal(new[] { "1,Model,,,,,250", "2,Walls,,,,,30", "0,Report total,,,,,250" }, File.ReadAllLines(path).Skip(1));
            File.Delete(path);
        }

        [Fact]
        public void ExcelExportThroughTheStandInWritesOneGroupPerResultTypeWithTheDetails()
        {
            string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".xls");
            var table = new DwfExportDataFormat(PricedModel()).GetExportData(true, true);
            // Requires a COM type to resolve for this ProgID before exporting.
            Assert.NotNull(ComTypes.GetTypeFromProgID("Excel.Application"));

            new ExcelExporter(path, table, true);

            using (var stream = File.OpenRead(path))
            {
                var sheet = new HSSFWorkbook(stream).GetSheet("Report");
                var rows = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).ToList();
                Assert.Equal("Markup %", rows[0].GetCell(5).StringCellValue);
                // Rows at level 1 name the groups: one each for Area, Volume and Count, in that
                // order.
                Assert.Equal(new[] { "Area", "Volume", "Count" }, rows.Where(row => row.GetCell(0).CellType == CellType.Numeric && row.GetCell(0).NumericCellValue == 1).Select(row => row.GetCell(1).StringCellValue));
                // Wall 1 has both an m2 and an m3 line, so the units in column 3 pick the Area
                // one; ?. covers rows with no units cell.
                var wall1Area = rows.Single(row => row.GetCell(1).StringCellValue == "Wall 1" && row.GetCell(3)?.StringCellValue == "m2");
                // Columns 2, 4 and 6 hold the 10 m2, the rate 2 and the total 10 × 2 = 20.
                Assert.Equal(new[] { 5.0, 10, 2, 20 }, new[] { 0, 2, 4, 6 }.Select(column => wall1Area.GetCell(column).NumericCellValue));
                Assert.Equal("Report total", rows.Last().GetCell(1).StringCellValue);
                // Compared to 6 decimal places, because the 220 share comes from a floating-point
                // markup.
                Assert.Equal(250, rows.Last().GetCell(6).NumericCellValue, 6);
                Assert.True(rows.Last().GetCell(1).CellStyle.GetFont(sheet.Workbook).IsBold);
            }

            File.Delete(path);
        }

        [Fact]
        public void WithoutLeavesTheParentCarriesTheLeafQuantitiesAndRepeatedNamesAreMerged()
        {
            var root = PricedModel();
            var walls = root.Childrens[0];
            // Two own properties with one name, both typed Area, are expected to merge into a
            // single Paint line of 1.5 + 2 = 3.5.
            walls.NewProperty("Paint", "Area", "1.5", "Finish", "m2");
            walls.NewProperty("Paint", "Area", "2", "Finish", "m2");

            var model = new DwfExportDataFormat(root).GetExportDataWithoutLeaves().Children.Single();

            // Several displayable inherited properties: a heading with a line for each, after the
            // object's own (merged) ones.
            var wallLines = model.Children[0].Children;
            Assert.True(model.Children[0].IsHeading);
            Assert.Equal(new[] { "Paint 3.5", "Area 15", "Volume 4.5" }, wallLines.Select(line => line.Name + " " + line.Value));
            // A single one: the quantity is the parent's own line.
            var doors = model.Children[1];
            // Rounded because 2 × 100 with a 10 % markup reaches 220 only up to floating-point
            // error.
            Assert.Equal(new object[] { "Doors", 2.0, "ea", 220.0 }, new object[] { doors.Name, doors.Value, doors.Units, System.Math.Round(doors.Total, 6) });
            Assert.Empty(doors.Children);
        }

        [Fact]
        public void DetailsGiveALeafLinePerShownPropertyAndNothingDisplayableGivesNoTable()
        {
            var root = PricedModel();
            // This becomes Walls' third child, and its area of 99 must not show once it is hidden.
            Add(root.Childrens[0], "Removed wall").NewProperty("Area", "Area", "99", "Dimensions", "m2");
            root.Childrens[0].Childrens[2].State = DwfState.isHidden;

            var walls = new DwfExportDataFormat(root).GetExportData(false, true).Children.Single().Children[0];
            Assert.Equal(new[] { "Wall 1", "Wall 2" }, walls.Children.Select(line => line.Name));
            // Leaf lines take the object's name, one per shown property; the Guid has an empty
            // display type and gets none.
            Assert.Equal(new[] { "Wall 1 10 m2", "Wall 1 3 m3" }, walls.Children[0].Children.Select(line => line.Name + " " + line.Value + " " + line.Units));
            Assert.All(walls.Children[0].Children, line => Assert.True(line.IsDetail && line.Parent == walls.Children[0]));

            var plain = new DWFObject("0", "Model", 0);
            // The only properties here are a not-displayed Area and a Guid with an empty type, so
            // each of the three builders is expected to return null.
            Add(Add(plain, "Walls"), "Wall").NewProperty("Area", DWFProperty.NotDisplayed, "10", "Dimensions", "m2");
            plain.Childrens[0].Childrens[0].NewProperty("Guid", "", "g-1", "Identity", "");
            plain.LoadObjectChildProperties(false);
            var empty = new DwfExportDataFormat(plain);
            Assert.Null(empty.GetExportDataWithoutLeaves());
            Assert.Null(empty.GetExportData(true, true));
            Assert.Null(empty.GetExportData(false, true));
        }

        private static DWFObject Add(DWFObject parent, string label)
        {
            var child = new DWFObject(label, label, 0);
            parent.Childrens.Add(child);
            return child;
        }

        private static void Price(DWFObject node)
        {
            // Own and inherited properties alike: Area costs 2, Count costs 100 with a 10 %
            // markup, and everything else costs 0.
            foreach (var property in node.Properties.Concat(node.ChildProperties))
            {
                property.InternalRate = property.Name == "Area" ? 2 : property.Name == "Count" ? 100 : 0;
                property.InternalMarkupPct = property.Name == "Count" ? 10 : 0;
            }

            foreach (var child in node.Childrens)
            {
                Price(child);
            }
        }
    }
}
