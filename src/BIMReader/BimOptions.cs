/*
 * Keeps the user's settings between sessions and stores them as one XML file under the local
 * application data folder. The constructor and Clear set defaults. LoadOptions builds a fresh
 * instance and overwrites those defaults with whatever the file holds, and SaveOptions rebuilds
 * the whole file from an instance. AddFilenameBim and AddFilenameTakeoff maintain two
 * most-recently-used lists capped at five entries and save straight after each change.
 * GetBimReaderMapping returns the first BimReaderMapping whose Match accepts a property string,
 * using the two matching flags held next to the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Galretia.SkinUtilities;

namespace BIMReader
{
    /// <summary>
    /// Options saved between each session of the software usage.
    /// </summary>
    public class BimOptions
    {
        /// <summary>
        /// Backing field for Skin; a null or empty value is replaced by the default skin name on
        /// the next read.
        /// </summary>
        private string skin;

        /// <summary>
        /// Written into the root element's version attribute on every save.
        /// </summary>
        const string version = "1.100.002";

        /// <summary>
        /// Upper bound on the length of both recently used filename lists, enforced each time a
        /// name is added.
        /// </summary>
        const int itemsShownInRecentlyUsedLists = 5;

        /// <summary>
        /// Clear runs first to set the directory, mapping and auto-load defaults; the filename
        /// lists are created afterwards because Clear does not touch them.
        /// </summary>
        public BimOptions()
        {
            Clear();

            bimFilenames = new List<string>();
            takeoffFilenames = new List<string>();
        }

        /// <summary>
        /// Stores the default directory for saving DWFs to.
        /// </summary>
        public string DefaultDWFDirectory { get; set; }

        /// <summary>
        /// Stores the default directory for saving Takeoffs to.
        /// </summary>
        public string DefaultTakeoffDirectory { get; set; }

        /// <summary>
        /// Raised by the Skin setter only when the new value differs from the stored one.
        /// </summary>
        public event EventHandler SkinChanged;

        /// <summary>
        /// stores the current skin for the application.
        /// </summary>
        public string Skin
        {
            // An unset skin is stored and returned as the default skin name, so it also reads that
            // way when saved.
            get
            {
                if (string.IsNullOrEmpty(skin))
                {
                    skin = SkinUtility.DefaultSkinDisplayName;
                }

                return skin;
            }
            set
            {
                // The comparison is ordinal, so assigning the same string raises nothing, while a
                // change of case alone counts as a change.
                if (skin != value)
                {
                    skin = value;

                    if (SkinChanged != null)
                    {
                        SkinChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether the default skin has been updated.
        /// </summary>
        public bool DefaultSkinUpdated { get; set; }

        /// <summary>
        /// Holds a list of filenames of the previously saved files.
        /// </summary>
        public IList<string> bimFilenames { get; set; }

        /// <summary>
        /// Holds a list of filenames of the previously saved takeoff files.
        /// </summary>
        public IList<string> takeoffFilenames { get; set; }

        /// <summary>
        /// Indicates whether the case is ignored when matching BIM Reader mappings.
        /// </summary>
        public bool BimReaderMappingsIgnoreCase { get; set; }

        /// <summary>
        /// Indicates whether partial matching is allowed when matching BIM Reader mappings.
        /// </summary>
        public bool BimReaderMappingsAcceptPartialMatch { get; set; }

        /// <summary>
        /// Holds a list of mappings between BIM Reader properties and takeoff 'types'.
        /// </summary>
        public IList<BimReaderMapping> BimReaderMappings { get; set; }

        /// <summary>
        /// True to auto-load the dwf with a content export into Design Review on first run.
        /// </summary>
        public bool DesignReviewAutoLoad { get; set; }

        /// <summary>
        /// Resets the directories, the mappings and the auto-load flag; Skin, DefaultSkinUpdated
        /// and both filename lists keep their values.
        /// </summary>
        public void Clear()
        {
            DefaultDWFDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Built by plain string concatenation, so the trailing backslash is part of the stored
            // value.
            DefaultTakeoffDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                                      "\\Galretia\\BIMReader\\Save Files\\";

            ClearBimReaderMappings();

            DesignReviewAutoLoad = false;
        }

        /// <summary>
        /// Restores the built-in mappings with case-insensitive, whole-string matching; the list is
        /// replaced by a new one, not cleared in place.
        /// </summary>
        private void ClearBimReaderMappings()
        {
            BimReaderMappings = null;

            BimReaderMappingsIgnoreCase = true;
            BimReaderMappingsAcceptPartialMatch = false;

            BimReaderMappings = new List<BimReaderMapping>();

            // Order matters because GetBimReaderMapping returns the first entry that matches.
            BimReaderMappings.Add(new BimReaderMapping("Area", "Area", "m2"));
            BimReaderMappings.Add(new BimReaderMapping("Volume", "Volume", "m3"));
            BimReaderMappings.Add(new BimReaderMapping("Length", "Length", "mm"));
        }

        /// <summary>
        /// Load and save both use this path, so they always read and write the same file.
        /// </summary>
        private static string GetOptionsFilename()
        {
            return
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                "\\Galretia\\BIMReader\\bimreaderoptions.bld";
        }

        /// <summary>
        /// Moves an existing name, or inserts a new one, at the front, drops entries from the end
        /// beyond the cap, then writes the whole options file. Example with the cap of five:
        /// [a,b,c,d,e] plus c gives [c,a,b,d,e]; plus f gives [f,c,a,b,d]. Names that differ only
        /// in case count as separate entries.
        /// </summary>
        public void AddFilenameBim(string filename)
        {
            if (bimFilenames.IndexOf(filename) > -1)
            {
                bimFilenames.Remove(filename);
            }
            bimFilenames.Insert(0, filename);
            while (bimFilenames.Count > itemsShownInRecentlyUsedLists && bimFilenames.Count > 0)
            {
                bimFilenames.RemoveAt(bimFilenames.Count - 1);
            }
            SaveOptions(this);
        }

        /// <summary>
        /// Same most-recently-used handling as AddFilenameBim, applied to the takeoff list; it
        /// saves every option, not only this list.
        /// </summary>
        public void AddFilenameTakeoff(string filename)
        {
            if (takeoffFilenames.IndexOf(filename) > -1)
            {
                takeoffFilenames.Remove(filename);
            }
            takeoffFilenames.Insert(0, filename);
            while (takeoffFilenames.Count > itemsShownInRecentlyUsedLists && takeoffFilenames.Count > 0)
            {
                takeoffFilenames.RemoveAt(takeoffFilenames.Count - 1);
            }
            SaveOptions(this);
        }

        /// <summary>
        /// Reads in the previously saved options file and creates a BimOptions based
        /// on the saved options.
        /// </summary>
        public static BimOptions LoadOptions()
        {
            // Starts from the constructor defaults, so a missing file, a missing root element or
            // an exception part-way through still yields a usable instance; after an exception,
            // values read before it stay applied.
            var returnOptions = new BimOptions();

            var optionsFilename = GetOptionsFilename();

            if (File.Exists(optionsFilename))
            {
                try
                {
                    var optionXml = new XmlDocument();
                    optionXml.Load(optionsFilename);

                    // Matching on local-name() finds the root element whatever namespace prefix it
                    // carries.
                    var rootElementList = optionXml.SelectNodes("/*[local-name()='root']");

                    if (rootElementList.Count == 0)
                    {
                        return returnOptions;
                    }

                    // A missing attribute gives an empty string here, not the Personal-folder
                    // default that Clear set.
                    returnOptions.DefaultDWFDirectory = rootElementList[0].Attributes["defaultdwfdirectory"] == null
                                                            ? string.Empty
                                                            : rootElementList[0].Attributes["defaultdwfdirectory"].
                                                                                 Value;
                    returnOptions.DefaultTakeoffDirectory =
                        rootElementList[0].Attributes["defaulttakeoffdirectory"] == null
                            ? string.Empty
                            : rootElementList[0].Attributes["defaulttakeoffdirectory"].Value;

                    // An empty skin attribute also ends up as the default skin, because the Skin
                    // getter substitutes it.
                    returnOptions.Skin = rootElementList[0].Attributes["skin"] == null
                                             ? SkinUtility.DefaultSkinDisplayName
                                             : rootElementList[0].Attributes["skin"].Value;

                    var defaultSkinUpdated = false;

                    if (rootElementList[0].Attributes["defaultSkinUpdated"] != null)
                    {
                        // This flag is written with bool.ToString, as True or False, not t/f like
                        // the others; a value that fails to parse leaves it false.
                        bool.TryParse(rootElementList[0].Attributes["defaultSkinUpdated"].Value, out defaultSkinUpdated);
                    }

                    returnOptions.DefaultSkinUpdated = defaultSkinUpdated;

                    var xmlNodeList = rootElementList[0].SelectNodes(
                                                                     "*[local-name()='bimfilenames']/*[local-name()='file']");

                    for (int i = 0; i < xmlNodeList.Count; i++)
                    {
                        // Reads each file element's first attribute by position, which SaveOptions
                        // writes as value; a file listing more than five names loads them all, and
                        // the next add trims the list back to the cap.
                        returnOptions.bimFilenames.Add(xmlNodeList[i].Attributes[0].Value);
                    }

                    xmlNodeList =
                        rootElementList[0].SelectNodes(
                                                       "*[local-name()='takeofffilenames']/*[local-name()='file']");

                    for (int i = 0; i < xmlNodeList.Count; i++)
                    {
                        returnOptions.takeoffFilenames.Add(xmlNodeList[i].Attributes[0].Value);
                    }

                    // Drops the built-in defaults; if the file has no bimReaderMappings element
                    // the list stays empty and GetBimReaderMapping can only return the empty
                    // mapping.
                    returnOptions.BimReaderMappings.Clear();

                    var xmlMappings = rootElementList[0].SelectNodes("*[local-name()='bimReaderMappings']");

                    if (xmlMappings.Count > 0)
                    {
                        // A missing ignoreCase or partialMatch attribute reads as true and any
                        // value other than t reads as false, so partial matching ends up on here
                        // when the attribute is absent, whereas Clear turns it off.
                        returnOptions.BimReaderMappingsIgnoreCase = xmlMappings[0].Attributes["ignoreCase"] == null ||
                                                                    xmlMappings[0].Attributes["ignoreCase"].Value ==
                                                                    "t";
                        returnOptions.BimReaderMappingsAcceptPartialMatch =
                            xmlMappings[0].Attributes["partialMatch"] == null ||
                            xmlMappings[0].Attributes["partialMatch"].Value == "t";

                        xmlNodeList =
                            rootElementList[0].SelectNodes(
                                                           "*[local-name()='bimReaderMappings']/*[local-name()='bimReaderMapping']");

                        for (int i = 0; i < xmlNodeList.Count; i++)
                        {
                            // Attributes are taken by position as property, map and units, the
                            // order SaveOptions writes them; an element with fewer than three
                            // attributes raises an exception that ends the load at this point.
                            returnOptions.BimReaderMappings.Add(new BimReaderMapping(
                                                                                     xmlNodeList[i].Attributes[0].Value,
                                                                                     xmlNodeList[i].Attributes[1].Value,
                                                                                     xmlNodeList[i].Attributes[2].Value));
                        }
                    }

                    // Only the exact value t turns auto-load on; an absent attribute or any other
                    // value leaves it off.
                    returnOptions.DesignReviewAutoLoad = rootElementList[0].Attributes["designreviewautoload"] != null &&
                                                         rootElementList[0].Attributes["designreviewautoload"].Value ==
                                                         "t";
                }
                catch
                {
                }
            }

            return returnOptions;
        }

        /// <summary>
        /// Builds a new document from the given instance on each call and overwrites the existing
        /// file.
        /// </summary>
        public static void SaveOptions(BimOptions options)
        {
            var filenameToWrite = GetOptionsFilename();

            try
            {
                var document = new XmlDocument();
                var initNode = document.CreateXmlDeclaration("1.0", "UTF-8", null);
                document.AppendChild(initNode);
                XmlNode root = document.CreateElement("root");
                document.AppendChild(root);

                // write the version for compatibility checks
                XmlAttribute attr = document.CreateAttribute("version");
                attr.Value = version;
                root.Attributes.Append(attr);
                attr = document.CreateAttribute("defaultdwfdirectory");
                attr.Value = options.DefaultDWFDirectory;
                root.Attributes.Append(attr);
                attr = document.CreateAttribute("defaulttakeoffdirectory");
                attr.Value = options.DefaultTakeoffDirectory;
                root.Attributes.Append(attr);
                attr = document.CreateAttribute("skin");
                attr.Value = options.Skin;
                root.Attributes.Append(attr);
                attr = document.CreateAttribute("defaultSkinUpdated");
                attr.Value = options.DefaultSkinUpdated.ToString();
                root.Attributes.Append(attr);
                attr = document.CreateAttribute("itemsshowninrecentlyusedlists");
                root.Attributes.Append(attr);
                XmlNode bimFilenamesNode = document.CreateElement("bimfilenames");
                foreach (string bimFilename in options.bimFilenames)
                {
                    XmlNode currentItem = document.CreateElement("file");
                    attr = document.CreateAttribute("value");
                    attr.Value = bimFilename;
                    currentItem.Attributes.Append(attr);
                    bimFilenamesNode.AppendChild(currentItem);
                }
                root.AppendChild(bimFilenamesNode);
                attr = document.CreateAttribute("designreviewautoload");
                // Flags are written as t or f, and LoadOptions compares them with t exactly.
                attr.Value = options.DesignReviewAutoLoad ? "t" : "f";
                root.Attributes.Append(attr);
                XmlNode takeoffFilenamesNode = document.CreateElement("takeofffilenames");
                foreach (string takeoffFilename in options.takeoffFilenames)
                {
                    XmlNode currentItem = document.CreateElement("file");
                    attr = document.CreateAttribute("value");
                    attr.Value = takeoffFilename;
                    currentItem.Attributes.Append(attr);
                    takeoffFilenamesNode.AppendChild(currentItem);
                }
                root.AppendChild(takeoffFilenamesNode);
                XmlNode mappingsNode = document.CreateElement("bimReaderMappings");
                attr = document.CreateAttribute("ignoreCase");
                attr.Value = options.BimReaderMappingsIgnoreCase ? "t" : "f";
                mappingsNode.Attributes.Append(attr);
                attr = document.CreateAttribute("partialMatch");
                attr.Value = options.BimReaderMappingsAcceptPartialMatch ? "t" : "f";
                mappingsNode.Attributes.Append(attr);
                foreach (BimReaderMapping mapping in options.BimReaderMappings)
                {
                    XmlNode currentItem = document.CreateElement("bimReaderMapping");
                    // Keep the order property, map, units: LoadOptions reads these attributes by
                    // index, not by name.
                    attr = document.CreateAttribute("property");
                    attr.Value = mapping.PropertyName;
                    currentItem.Attributes.Append(attr);
                    attr = document.CreateAttribute("map");
                    attr.Value = mapping.AssociatedDisplayType;
                    currentItem.Attributes.Append(attr);
                    attr = document.CreateAttribute("units");
                    attr.Value = mapping.AssociatedUnits;
                    currentItem.Attributes.Append(attr);
                    mappingsNode.AppendChild(currentItem);
                }
                root.AppendChild(mappingsNode);

                if (!Directory.Exists(filenameToWrite))
                {
                    // Creates the folder chain under local application data on the first save;
                    // CreateDirectory does nothing if the folders already exist.
                    Directory.CreateDirectory(Path.GetDirectoryName(filenameToWrite));
                }

                document.Save(filenameToWrite);
            }
            catch
            {
            } // we don't really mind if this doesn't work, as it is just a usability issue
        }

        /// <summary>
        /// Scans the mappings in list order and returns the first one accepted; with no match it
        /// returns a mapping whose three fields are empty strings, not null. Example with the
        /// defaults and ignore-case on: "volume" matches the Volume entry. The result is a struct
        /// copy, so changing it does not alter the stored list.
        /// </summary>
        public BimReaderMapping GetBimReaderMapping(string stringToMatch)
        {
            for (var i = 0; i < BimReaderMappings.Count; i++)
            {
                if (BimReaderMappings[i].Match(stringToMatch, BimReaderMappingsIgnoreCase, BimReaderMappingsAcceptPartialMatch))
                {
                    return BimReaderMappings[i];
                }
            }

            return new BimReaderMapping("", "", "");
        }

    }

    /// <summary>
    /// Value type pairing a BIM property name with the takeoff display type and units it maps to,
    /// along with its matching rule.
    /// </summary>
    public struct BimReaderMapping
    {
        public string PropertyName;
        public string AssociatedDisplayType;
        public string AssociatedUnits;

        public BimReaderMapping(string propertyName, string displayType, string units)
        {
            PropertyName = propertyName;
            AssociatedDisplayType = displayType;
            AssociatedUnits = units;
        }

        /// <summary>
        /// With ignoreCase both sides are upper-cased first; with partialMatch the input only has
        /// to begin with PropertyName, otherwise the two must be equal. Example: PropertyName Area,
        /// input "area gross", both flags on: AREA GROSS starts with AREA, so the result is true;
        /// with partialMatch off it is false. An empty PropertyName with partialMatch accepts any
        /// input.
        /// </summary>
        public bool Match(string stringToMatch, bool ignoreCase, bool partialMatch)
        {
            var propertyName = PropertyName;
            var matchValue = stringToMatch;

            if (ignoreCase)
            {
                propertyName = propertyName.ToUpper();
                matchValue = matchValue.ToUpper();
            }

            if (partialMatch)
            {
                return matchValue.StartsWith(propertyName);
            }

            return propertyName.Equals(matchValue);
        }
    }
}
