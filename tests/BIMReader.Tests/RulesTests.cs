/*
 * Checks the model rules through their public entry points, with no window involved. DWFSupport
 * reads .dwf and .dwfx packages that ModelFiles puts in a shared temp folder. DwfComparer merges
 * two DWFObject trees built in memory with the Add helper. MeasurementConversionChart supplies
 * unit factors, and BimOptions resolves display-as mappings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BIMReaderCommon;
using BIMReaderForms;
using BIMReaderForms.Controllers;
using Xunit;

namespace BIMReader.Tests
{
    /// <summary>
    /// The rules the main window's jobs rest on: reading packages, comparing revisions, unit
    /// factors and the display-as mappings.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// CreateDirectory returns the existing folder without error, so later runs reuse it.
        /// </summary>
        private static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bimreader-rules")).FullName;

        [Fact]
        public void DwfInstancesTakeTheirObjectsNameTheirRefsAndOneChildEach()
        {
            var plan = DWFSupport.Instance.ProcessDWF(ModelFiles.Dwf(Folder, "plan"), new BimOptions());

            // Single() fails the test unless the plan root holds exactly one top-level object.
            var wall = plan.Childrens.Single();
            Assert.Equal("plan", plan.Label);
            Assert.Equal("o1", wall.Id);
            Assert.Equal("Wall", wall.Label);
            // The expected id is the full reference string, not the object's own id o1.
            Assert.Equal("com.autodesk.dwf.eModel::7::21", wall.DesignReviewId);
            // The property order is asserted too: Area before Material.
            Assert.Equal(new[] { "Area", "Material" }, wall.Properties.Select(p => p.Name));
            Assert.Equal("Concrete", wall.FindProperty("Material").Value);
            Assert.Equal("Area", wall.FindProperty("Area").InternalType);
            Assert.Equal("m2", wall.FindProperty("Area").Units);
            // A property with no internal type gives an empty string, not null.
            Assert.Equal("", wall.FindProperty("Material").InternalType);
            Assert.Equal("Window", wall.Childrens.Single().Label);
        }

        [Fact]
        public void DwfxObjectsNestWithTheirNodeIdsDespiteTwoUndeclaredPrefixes()
        {
            var house = DWFSupport.Instance.ProcessDWFX(ModelFiles.Dwfx(Folder, "house"), new BimOptions());

            Assert.Equal(new[] { "Wall", "Floor" }, house.Childrens.Select(c => c.Label));
            Assert.Equal("Tile", house.Childrens[1].Childrens.Single().Label);
            Assert.Equal("com.autodesk.dwf.eModel::7::13", house.Childrens[1].Childrens[0].DesignReviewId);
            // The Area value is compared as the number 10, not as text.
            Assert.Equal(10, house.Childrens[0].FindProperty("Area").InternalValue);
        }

        [Fact]
        public void ComparerMatchesByGuidAndMarksChangesRemovalsAdditionsAndDuplicates()
        {
            // Source tree: a1 has Area 1 and a plain child, and b has an Extra property and a room
            // with two children.
            var source = new DWFObject("root", "A", 0);
            var a = Add(source, "a1", "a", "Guid", "g-a", "Area", "1");
            Add(a, "child", "child");
            // A removed object whose children are removed too.
            var room = Add(Add(source, "b", "b", "Extra", "x"), "room", "room");
            Add(room, "r1", "r1");
            Add(room, "r2", "r2");
            // Revision tree: a9 shares a1's Guid but has Area 2. The id x appears under both a9
            // and b, and the id c appears twice under the root.
            var revision = new DWFObject("root", "B", 0);
            var revisedA = Add(revision, "a9", "a", "Guid", "g-a", "Area", "2");
            // A later duplicate that is drawn wins over an earlier one under another parent.
            Add(revisedA, "x", "x");
            Add(Add(revision, "b", "b"), "x", "x copy").DesignReviewId = "drawn-x";
            Add(revision, "c", "c");
            // Same id as the line above, so only one c is kept and the root counts a duplicate.
            Add(revision, "c", "c twin");

            Dictionary<DWFObject, int> duplicates;
            var merged = new DwfComparer(source, revision, new HashSet<string>(), new HashSet<string> { "drawn-x" }).Compare(out duplicates);

            Assert.Equal("A-B", merged.Label);
            var mergedA = merged.Childrens[0];
            // a9 matches a1 through the Guid value g-a rather than by id, and the merged node
            // keeps the source id.
            Assert.Equal("a1", mergedA.Id);
            // Area changed from 1 to 2.
            Assert.Equal(DwfState.Modified, mergedA.State);
            // The x under a9 lost to the drawn copy under b, so only the source's child remains,
            // marked Removed.
            Assert.Equal(DwfState.Removed, mergedA.Childrens.Single().State);
            Assert.Null(mergedA.Childrens[0].DesignReviewId);
            // b is Modified because the source's b has the Extra property and the revision's b
            // does not.
            Assert.Equal(DwfState.Modified, merged.Childrens[1].State);
            Assert.Equal(new object[] { "x copy", DwfState.Added, "room", DwfState.Removed }, merged.Childrens[1].Childrens.SelectMany(c => new object[] { c.Label, c.State }));
            Assert.Equal(DwfState.Added, merged.Childrens.Single(c => c.Label == "c").State);
            // One duplicate is counted under the root (c twin) and one under a (the dropped x).
            Assert.Equal(new[] { 1, 1 }, new[] { duplicates[merged], duplicates[mergedA] });
            Assert.Equal(2, duplicates.Count);
            // Compare leaves the revision's own objects in their normal state.
            Assert.Equal(DwfState.normal, revisedA.State);
        }

        [Fact]
        public void ConversionFactorsFollowTheDimensionOfTheSourceUnit()
        {
            var chart = MeasurementConversionChart.Instance;

            Assert.Equal(100, chart.GetConvertor(Measurement.m, Measurement.cm).ConversionFactor);
            // Area factors are the length factor squared: 100 × 100.
            Assert.Equal(10000, chart.GetConvertor(Measurement.m2, Measurement.cm2).ConversionFactor, 6);
            // Volume factors are cubed: 12 × 12 × 12 = 1728.
            Assert.Equal(1728, chart.GetConvertor(Measurement.cuft, Measurement.cuin).ConversionFactor, 6);
            Assert.Null(chart.GetConvertor(Measurement.m, Measurement.m2));
            // count has no convertor, not even to itself.
            Assert.Null(chart.GetConvertor(Measurement.count, Measurement.count));
            // Both the ya2 and yd2 unit spellings resolve to sqyd.
            Assert.Equal(Measurement.sqyd, new DWFProperty("A", "Area", "1", "", "ya2").GetMeasurement());
            Assert.Equal(Measurement.sqyd, new DWFProperty("A", "Area", "1", "", "yd2").GetMeasurement());
        }

        [Fact]
        public void MappingsMatchByCaseAndPrefixAsSetAndTheFirstMatchWins()
        {
            var options = new BimOptions();
            // Inserted at index 0 so that it is tried before the default mappings.
            options.BimReaderMappings.Insert(0, new BimReaderMapping("Area", "Custom", "ft2"));

            Assert.Equal("Custom", options.GetBimReaderMapping("AREA").AssociatedDisplayType);
            // With no match, the mapping that comes back has empty fields rather than being null.
            Assert.Equal("", options.GetBimReaderMapping("AreaNet").AssociatedDisplayType);
            options.BimReaderMappingsAcceptPartialMatch = true;
            // A partial match means a prefix match: Area starts AreaNet.
            Assert.Equal("ft2", options.GetBimReaderMapping("AreaNet").AssociatedUnits);
            // NetArea contains Area but does not start with it, so there is still no match.
            Assert.Equal("", options.GetBimReaderMapping("NetArea").AssociatedUnits);
            options.BimReaderMappingsIgnoreCase = false;
            Assert.Equal("", options.GetBimReaderMapping("area").AssociatedDisplayType);
        }

        /// <summary>
        /// The properties array holds name and value pairs and must have an even length. Each pair
        /// gets the fixed arguments Area, Dimensions and m2.
        /// </summary>
        private static DWFObject Add(DWFObject parent, string id, string label, params string[] properties)
        {
            var child = new DWFObject(id, label, 0);
            for (int i = 0; i < properties.Length; i += 2)
            {
                child.NewProperty(properties[i], "Area", properties[i + 1], "Dimensions", "m2");
            }

            parent.Childrens.Add(child);
            return child;
        }
    }
}
