/*
 * Tests the DWFObject model: inherited totals and how hidden, not-displayed and refreshed
 * properties change them, XML and protobuf round trips, deep and shallow cloning, and parent links
 * and change events. SmallModel supplies the shared tree. AssertSameTree compares two trees
 * recursively by id, label and a text form of each property list, and other test classes reuse it.
 * Save and Load nest each node's XML with a children element placed after the nodes ToXml writes.
 */
using System.IO;
using System.Linq;
using System.Xml;
using BIMReaderCommon;
using ProtoBuf;
using Xunit;

namespace BIMReader.Tests
{
    public class ModelTests
    {
        internal static DWFObject SmallModel()
        {
            // Wall's 10.5 and Slab's 4 give the root an inherited Area of 14.5; Floor has no area
            // of its own and inherits the slab's 4.
            var root = new DWFObject("root", "Model", 0);
            var wall = new DWFObject("1", "Wall", 2) { DesignReviewId = "eModel::1" };
            wall.NewProperty("Area", "Area", "10.5", "Dimensions", "m2");
            wall.NewProperty("Guid", "", "g-1", "Identity", "");
            var floor = new DWFObject("2", "Floor", 1);
            var slab = new DWFObject("3", "Slab", 1);
            slab.NewProperty("Area", "Area", "4", "Dimensions", "m2");
            floor.Childrens.Add(slab);
            root.Childrens.Add(wall);
            root.Childrens.Add(floor);
            root.LoadObjectChildProperties(false);
            return root;
        }

        [Fact]
        public void InheritedTotalsLeaveOutHiddenChildrenAndNotDisplayedTypes()
        {
            var root = SmallModel();
            var hidden = new DWFObject("4", "Hidden", 1) { State = DwfState.isHidden };
            hidden.NewProperty("Area", "Area", "100", "Dimensions", "m2");
            var notShown = new DWFObject("5", "Not shown", 1);
            notShown.NewProperty("Area", DWFProperty.NotDisplayed, "1000", "Dimensions", "m2");
            root.Childrens.Add(hidden);
            root.Childrens.Add(notShown);
            // True rebuilds the inherited properties with the two new children; the hidden 100 and
            // the not-displayed 1000 both stay out, which leaves 10.5 + 4 = 14.5.
            root.LoadObjectChildProperties(true);

            var area = root.FindInheritedProperty("Area");
            Assert.Equal(14.5, area.InternalValue);
            Assert.True(area.IsInherited);
            Assert.Same(root, area.Owner);
            Assert.Equal(4, root.Childrens[1].FindInheritedProperty("Area").InternalValue);
            // The Guid has an empty display type but is still listed among the root's inherited
            // names.
            Assert.Equal(new[] { "Area", "Guid" }, root.ChildProperties.Select(p => p.Name));

            // Without refresh the inherited property keeps what the grid set on it.
            area.Units = "ft2";
            root.LoadObjectChildProperties(false);
            Assert.Same(area, root.FindInheritedProperty("Area"));
            Assert.Equal("ft2", area.Units);
            root.LoadObjectChildProperties(true);
            Assert.Equal("m2", area.Units);

            // A total keeps a displayed type while any property below it of that name is displayed,
            // though the first one is not.
            var level = new DWFObject("6", "Level", 2);
            level.Childrens.Add(new DWFObject("7", "Wall 1", 1));
            level.Childrens[0].NewProperty("Area", DWFProperty.NotDisplayed, "12.5", "Dimensions", "m2");
            level.Childrens.Add(new DWFObject("8", "Wall 2", 1));
            level.Childrens[1].NewProperty("Area", "Area", "8", "Dimensions", "m2");
            // Inserted first, so the first Area the totals meet is the not-displayed one.
            root.Childrens.Insert(0, level);
            root.LoadObjectChildProperties(true);
            // Wall 2 is displayed, so both totals keep the type Area: Level sums only 8, and the
            // root 8 + 10.5 + 4 = 22.5.
            Assert.Equal(new[] { "Area", "Area" }, new[] { level, root }.Select(o => o.FindInheritedProperty("Area").InternalType));
            Assert.Equal(new[] { 8, 22.5 }, new[] { level, root }.Select(o => o.FindInheritedProperty("Area").InternalValue));

            // "Not displayed" set on an inherited row, and pushed down to its children, holds.
            level.FindInheritedProperty("Area").InternalType = DWFProperty.NotDisplayed;
            level.Childrens[1].FindProperty("Area").InternalType = DWFProperty.NotDisplayed;
            // After refresh Level stays NotDisplayed and adds nothing, so the root falls back to
            // 10.5 + 4 = 14.5.
            root.LoadObjectChildProperties(true);
            Assert.Equal(new[] { DWFProperty.NotDisplayed, "Area" }, new[] { level, root }.Select(o => o.FindInheritedProperty("Area").InternalType));
            Assert.Equal(14.5, area.InternalValue);
        }

        [Fact]
        public void XmlRoundTripKeepsTheTreeInTheTakeoffFileShape()
        {
            var root = SmallModel();
            root.Childrens[0].Alias = "North wall";
            root.Childrens[0].State = DwfState.Modified;
            root.Childrens[0].Properties[0].InternalRate = 2.5;
            var doc = new XmlDocument();
            doc.AppendChild(Save(root, doc));

            // ToXml yields two child nodes, so the children element Save appends is the third,
            // which Load reads as ChildNodes[2].
            Assert.Equal(2, root.ToXml(doc).ChildNodes.Count);
            var loaded = Load(doc.DocumentElement);

            AssertSameTree(root, loaded);
            Assert.Equal("North wall", loaded.Childrens[0].Alias);
            Assert.Equal(DwfState.Modified, loaded.Childrens[0].State);
            Assert.Equal(2.5, loaded.Childrens[0].Properties[0].InternalRate);
            // Floor's inherited 4 is present again after loading, although only the tree shape and
            // own fields were written by Save.
            Assert.Equal(4, loaded.Childrens[1].FindInheritedProperty("Area").InternalValue);
        }

        [Fact]
        public void ProtobufRoundTripRestoresParentsAndOwners()
        {
            var root = SmallModel();
            var stream = new MemoryStream();
            Serializer.Serialize(stream, root);
            stream.Position = 0;

            var received = Serializer.Deserialize<DWFObject>(stream);

            AssertSameTree(root, received);
            Assert.Same(received, received.Childrens[1].Parent);
            Assert.Same(received.Childrens[0], received.Childrens[0].Properties[0].Owner);
        }

        [Fact]
        public void DeepCloneIsLeftUnchangedWhenTheOriginalChanges()
        {
            var root = SmallModel();
            // Clone(true) copies the whole subtree, while Clone() copies none of the children.
            var copy = root.Clone(true);
            var shallow = root.Clone();

            // The original changes after both clones exist: one value, and Floor's children.
            root.Childrens[0].Properties[0].InternalValue = 99;
            root.Childrens[1].Childrens.Clear();

            Assert.Equal(10.5, copy.Childrens[0].Properties[0].InternalValue);
            Assert.Single(copy.Childrens[1].Childrens);
            Assert.Same(copy, copy.Childrens[0].Parent);
            Assert.Empty(shallow.Childrens);
            // The shallow copy still carries as many inherited properties as the original.
            Assert.Equal(root.ChildProperties.Count, shallow.ChildProperties.Count);
        }

        [Fact]
        public void ChildListKeepsParentLinksAndEditsRaisePropertyValueChanged()
        {
            var root = SmallModel();
            var wall = root.Childrens[0];
            int raised = 0;
            wall.PropertyValueChanged += (s, e) => raised++;

            wall.Properties[0].InternalType = "Volume";
            wall.Properties[0].InternalRate = 3;
            wall.Alias = "Wall A";
            root.Childrens.Remove(wall);

            // Of these edits, two raise PropertyValueChanged in all.
            Assert.Equal(2, raised);
            Assert.Null(wall.Parent);
            // Removal clears the removed child's Parent and leaves the remaining child linked to
            // root.
            Assert.Same(root, root.Childrens[0].Parent);
        }

        internal static void AssertSameTree(DWFObject expected, DWFObject actual)
        {
            Assert.Equal(expected.Id, actual.Id);
            Assert.Equal(expected.Label, actual.Label);
            // A null DesignReviewId and an empty one count as equal.
            Assert.Equal(expected.DesignReviewId ?? string.Empty, actual.DesignReviewId ?? string.Empty);
            Assert.Equal(Describe(expected.Properties), Describe(actual.Properties));
            Assert.Equal(Describe(expected.ChildProperties), Describe(actual.ChildProperties));
            Assert.Equal(expected.Childrens.Count, actual.Childrens.Count);
            for (int i = 0; i < expected.Childrens.Count; i++)
            {
                AssertSameTree(expected.Childrens[i], actual.Childrens[i]);
            }
        }

        private static string[] Describe(System.Collections.Generic.IEnumerable<DWFProperty> properties)
        {
            // Joining the fields per property makes order, count and each listed field part of the
            // comparison.
            return properties.Select(p => string.Join("|", p.Name, p.Value, p.Category, p.Units, p.InternalType, p.InternalValue, p.IsInherited)).ToArray();
        }

        // The same shape as BimMainForm.SaveNode and LoadNode.
        private static XmlNode Save(DWFObject node, XmlDocument doc)
        {
            XmlNode element = node.ToXml(doc);
            XmlNode children = doc.CreateElement("children");
            foreach (var child in node.Childrens)
            {
                children.AppendChild(Save(child, doc));
            }

            element.AppendChild(children);
            return element;
        }

        private static DWFObject Load(XmlNode node)
        {
            var result = new DWFObject(node);
            // Index 2 relies on ToXml's two nodes coming first, as the XML round-trip test
            // asserts.
            foreach (XmlNode child in node.ChildNodes[2].ChildNodes)
            {
                result.Childrens.Add(Load(child));
            }

            return result;
        }
    }
}
