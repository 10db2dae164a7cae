// Stand-in for the Design Review viewer's file loading (ActiveX; cannot be had here): reads from a
// .dwf or .dwfx package (a zip of XML parts) only the drawable instances and the ids the viewer
// gives them, "<id path>::<node>", where the id path comes from the descriptor resource of the
// object or content definition ("<directory from com.autodesk.dwf.eModel>[::parentObjectId]").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;

namespace ECompositeViewer
{
    internal static class DwfPackageReader
    {
        private const string ModelMarker = "com.autodesk.dwf.eModel";

        /// <summary>
        /// Lists one object per instance that names a node, in package order. In a .dwf the nodes
        /// are in SpaceObjectDefinition parts, each with the id path of the resource that points at
        /// it; in a .dwfx they are in SectionContent parts, with the id path of the last qualifying
        /// resource of the first part that lists resources.
        /// </summary>
        internal static List<ViewerObject> ReadObjects(string fileName)
        {
            var parts = new List<Part>();
            using (ZipFile zip = ZipFile.Read(fileName))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.FileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        using (Stream stream = entry.OpenReader())
                        {
                            parts.Add(Part.Read(entry.FileName, stream));
                        }
                    }
                }
            }

            var result = new List<ViewerObject>();
            if (string.Equals(Path.GetExtension(fileName), ".dwfx", StringComparison.OrdinalIgnoreCase))
            {
                Part descriptor = parts.FirstOrDefault(p => p.Resources.Count > 0);
                Dictionary<string, string> resource = descriptor?.Resources.LastOrDefault(IsDefinition);
                string idPath = resource == null ? string.Empty : IdPath(resource);
                var labels = parts.SelectMany(p => p.Objects).GroupBy(o => Get(o, "id")).ToDictionary(g => g.Key, g => Get(g.First(), "label"));
                foreach (Dictionary<string, string> instance in parts.SelectMany(p => p.SectionInstances))
                {
                    labels.TryGetValue(Get(instance, "renderableRef"), out string label);
                    Add(result, idPath, Get(instance, "node"), label);
                }
            }
            else
            {
                var idPaths = new Dictionary<string, string>();
                foreach (Dictionary<string, string> resource in parts.Where(p => p.Name.EndsWith("DESCRIPTOR.XML", StringComparison.OrdinalIgnoreCase)).SelectMany(p => p.Resources).Where(IsDefinition))
                {
                    if (!idPaths.ContainsKey(Get(resource, "href")))
                    {
                        idPaths.Add(Get(resource, "href"), IdPath(resource));
                    }
                }

                foreach (Part part in parts)
                {
                    idPaths.TryGetValue(part.Name, out string idPath);
                    foreach (Dictionary<string, string> instance in part.SpaceInstances)
                    {
                        Add(result, idPath, Get(instance, "nodes"), Get(instance, "label"));
                    }
                }
            }

            return result;
        }

        private static void Add(List<ViewerObject> objects, string idPath, string node, string label)
        {
            if (!string.IsNullOrEmpty(node))
            {
                objects.Add(new ViewerObject(string.IsNullOrEmpty(idPath) ? node : idPath + "::" + node, label ?? string.Empty));
            }
        }

        private static bool IsDefinition(Dictionary<string, string> resource)
        {
            return Get(resource, "role") == "object definition" || Get(resource, "role") == "content definition";
        }

        private static string IdPath(Dictionary<string, string> resource)
        {
            string href = Get(resource, "href");
            string path = href.Length == 0 ? string.Empty : Path.GetDirectoryName(href);
            if (path.IndexOf(ModelMarker) > 0)
            {
                path = path.Substring(path.IndexOf(ModelMarker));
            }

            string parentId = Get(resource, "parentObjectId");
            return parentId.Length == 0 ? path : path + "::" + parentId;
        }

        private static string Get(Dictionary<string, string> attributes, string name)
        {
            return attributes.TryGetValue(name, out string value) ? value : string.Empty;
        }

        /// <summary>
        /// The elements of one XML part that matter for ids. Namespaces are not processed, so
        /// undeclared prefixes do not stop the reading; element names are compared without prefix.
        /// </summary>
        private sealed class Part
        {
            internal string Name;
            internal readonly List<Dictionary<string, string>> Resources = new List<Dictionary<string, string>>();
            internal readonly List<Dictionary<string, string>> SpaceInstances = new List<Dictionary<string, string>>();
            internal readonly List<Dictionary<string, string>> SectionInstances = new List<Dictionary<string, string>>();
            internal readonly List<Dictionary<string, string>> Objects = new List<Dictionary<string, string>>();

            internal static Part Read(string name, Stream stream)
            {
                var part = new Part { Name = name };
                var path = new List<string>();
                var reader = new XmlTextReader(stream) { Namespaces = false, DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    path.RemoveRange(reader.Depth, path.Count - reader.Depth);
                    path.Add(reader.Name.Substring(reader.Name.LastIndexOf(':') + 1));
                    string where = string.Join("/", path);
                    List<Dictionary<string, string>> list =
                        where == "Space/Resources/Resource" ? part.Resources
                        : where == "SpaceObjectDefinition/Instances/Instance" ? part.SpaceInstances
                        : where == "SectionContent/Instances/Instance" ? part.SectionInstances
                        : where.StartsWith("Content/Objects/") && path[path.Count - 1] == "Object" ? part.Objects
                        : null;
                    if (list != null)
                    {
                        var attributes = new Dictionary<string, string>();
                        for (bool more = reader.MoveToFirstAttribute(); more; more = reader.MoveToNextAttribute())
                        {
                            attributes[reader.Name] = reader.Value;
                        }

                        list.Add(attributes);
                    }
                }

                return part;
            }
        }
    }
}
