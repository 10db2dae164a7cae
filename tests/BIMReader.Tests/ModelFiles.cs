/*
 * Builds zip packages on disk for the reading tests. Dwfx and Dwf assemble XML text for a
 * descriptor plus content, section or object-definition entries. Write zips these name/content
 * pairs into the given folder and returns the file path. Property formats each property element,
 * so all entries share one attribute layout.
 */
using System.IO;
using Ionic.Zip;

namespace BIMReader.Tests
{
    /// <summary>
    /// Writes small .dwf and .dwfx packages in the shapes DWFSupport reads.
    /// </summary>
    internal static class ModelFiles
    {
        /// <summary>
        /// Folder prefix for every entry except descriptor.xml; the descriptor's href points into
        /// it.
        /// </summary>
        private const string Model = "Documents/1/com.autodesk.dwf.eModel/";

        /// <summary>
        /// Building > Wall (Area 10, Guid g-wall), Floor (Area 20, Guid g-floor) > Tile (Area 2);
        /// the content part uses the undeclared prefixes dwf: and eCommon:.
        /// </summary>
        public static string Dwfx(string folder, string name, string wallArea = "10", bool withFloor = true, bool withDoor = false, bool withWallCopy = false)
        {
            // Objects and instances are built side by side, and each instance's renderableRef
            // names an object id.
            string objects = "<dwf:Object id=\"w\" label=\"Wall\">" + Property("Area", wallArea, "Dimensions") + Property("Guid", "g-wall", "Identity") + "</dwf:Object>";
            string instances = "<Instance renderableRef=\"w\" node=\"11\"/>";
            if (withWallCopy)
            {
                // The copy reuses the Guid g-wall, so a package built with it holds two objects
                // sharing one Guid.
                objects += "<dwf:Object id=\"w2\" label=\"Wall copy\">" + Property("Area", wallArea, "Dimensions") + Property("Guid", "g-wall", "Identity") + "</dwf:Object>";
                instances += "<Instance renderableRef=\"w2\" node=\"15\"/>";
            }

            if (withFloor)
            {
                // Tile's element is nested inside Floor's, which makes it Floor's child.
                objects += "<dwf:Object id=\"f\" label=\"Floor\">" + Property("Area", "20", "Dimensions") + Property("Guid", "g-floor", "Identity")
                    + "<dwf:Object id=\"t\" label=\"Tile\">" + Property("Area", "2", "Dimensions") + "</dwf:Object></dwf:Object>";
                instances += "<Instance renderableRef=\"f\" node=\"12\"/><Instance renderableRef=\"t\" node=\"13\"/>";
            }

            if (withDoor)
            {
                objects += "<dwf:Object id=\"d\" label=\"Door\">" + Property("Count", "1", "Dimensions") + Property("Guid", "g-door", "Identity") + "</dwf:Object>";
                instances += "<Instance renderableRef=\"d\" node=\"14\"/>";
            }

            // Entries alternate path and content; the content root and note use the dwf: and
            // eCommon: prefixes without declaring them.
            return Write(folder, name + ".dwfx",
                "descriptor.xml", "<Space><Resources><Resource role=\"content definition\" href=\"" + Model + "content.xml\" parentObjectId=\"7\"/></Resources></Space>",
                Model + "content.xml", "<dwf:Content><dwf:Objects>" + objects + "</dwf:Objects><eCommon:Note/></dwf:Content>",
                Model + "section.xml", "<SectionContent><Instances>" + instances + "</Instances></SectionContent>");
        }

        /// <summary>
        /// Plan > Wall (object o1 names it; Area 10 own, Material through refs) > Window (Area 2).
        /// </summary>
        public static string Dwf(string folder, string name)
        {
            return Write(folder, name + ".dwf",
                "descriptor.xml", "<Space><Resources><Resource role=\"object definition\" href=\"" + Model + "objects.xml\" parentObjectId=\"7\"/></Resources></Space>",
                Model + "objects.xml",
                "<dwf:SpaceObjectDefinition><dwf:Properties id=\"P1\">" + Property("Material", "Concrete", "Identity") + "</dwf:Properties>"
                + "<Objects><Object id=\"o1\"><Properties>" + Property("Name", "Wall", "Identity") + "</Properties></Object></Objects>"
                + "<Instances><Instance id=\"i1\" label=\"first\" object=\"o1\" nodes=\"21\" children=\"i2\"><Properties refs=\"P1\">" + Property("Area", "10", "Dimensions") + "</Properties></Instance>"
                + "<Instance id=\"i2\" label=\"Window\" nodes=\"22\"><Properties>" + Property("Area", "2", "Dimensions") + "</Properties></Instance></Instances>"
                + "</dwf:SpaceObjectDefinition>");
        }

        private static string Property(string name, string value, string category)
        {
            // Values go in as given with no escaping, so callers pass text without quotes,
            // ampersands or angle brackets.
            return "<Property name=\"" + name + "\" value=\"" + value + "\" category=\"" + category + "\"/>";
        }

        private static string Write(string folder, string fileName, params string[] entries)
        {
            string path = Path.Combine(folder, fileName);
            using (var zip = new ZipFile())
            {
                // Steps by two through the name/content pairs, so entries must have an even
                // length.
                for (int i = 0; i < entries.Length; i += 2)
                {
                    zip.AddEntry(entries[i], entries[i + 1]);
                }

                zip.Save(path);
            }

            return path;
        }
    }
}
