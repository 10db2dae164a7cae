/*
 * Reads DWF and DWFX packages, which are zip archives of XML parts, into a tree of DWFObject nodes
 * under a root named after the file. Both entry points open the archive, parse its XML entries
 * through GetXmlDocument, and then walk object and instance lists recursively, adding properties
 * whose display type and units come from BimOptions. GetXmlDocument retries with extra namespace
 * prefixes when parsing fails. For DWF, GeneratePaths first builds two index-aligned lists that
 * link each definition file to an id path, and ProcessDWFNode prefixes that id path onto each
 * instance's node path to form DesignReviewId. DWFX instead derives one id path from the resource
 * list and walks nested Object elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BIMReader;
using BIMReaderCommon;
using DevExpress.XtraEditors;
using Ionic.Zip;

namespace BIMReaderForms
{
  /// <summary>
  /// Holds no state apart from the shared instance; each public call opens and reads its own
  /// archive.
  /// </summary>
  public class DWFSupport
  {
    private static DWFSupport instance;

    /// <summary>
    /// Created on first access and reused for every later access.
    /// </summary>
    public static DWFSupport Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new DWFSupport();
        }

        return instance;
      }
    }

    /// <summary>
    /// Extracts the entry into memory and parses it with the prefix native already declared, so a
    /// document that uses that prefix without declaring it still loads. If parsing throws an
    /// XmlException, the error is logged and the overload that takes the error text takes over, and
    /// its result is returned instead.
    /// </summary>
    private XmlDocument GetXmlDocument( string filename, ZipEntry entry )
    {
      XmlDocument xmlDocument = new XmlDocument();
      Stream xmlStream = new MemoryStream();
      entry.Extract( xmlStream );
      XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager( new NameTable() );
      xmlNamespaceManager.AddNamespace( "native", "native" );
      XmlParserContext xmlParserContext = new XmlParserContext( null, xmlNamespaceManager, null, XmlSpace.None );
      // Rewinds after extraction, since Extract leaves the position at the end and the reader
      // would otherwise see no content.
      xmlStream.Position = 0;
      XmlTextReader xmlTextReader = new XmlTextReader( xmlStream, XmlNodeType.Document, xmlParserContext );
      // A null resolver stops the reader from fetching external DTDs or entities that the entry
      // refers to.
      xmlTextReader.XmlResolver = null;

      try
      {
        xmlDocument.Load( xmlTextReader );
      }
      catch ( XmlException ex )
      {
        BIMReader.Logging.Logging.Log( string.Format( "When loading the file {0} the following error occured.\r\n {1}", filename, ex.Message ) );
        xmlDocument = GetXmlDocument( entry, ex.Message );
      }

      xmlStream.Close();
      return xmlDocument;
    }

    /// <summary>
    /// Recovers from undeclared-prefix errors. It takes the text between the first pair of single
    /// quotes in the last error message, registers that text as a prefix bound to a namespace of
    /// the same text, and reparses from the start. Each failed load passes its message to the next
    /// attempt, so each pass adds one prefix.
    /// </summary>
    private XmlDocument GetXmlDocument( ZipEntry entry, string errorText )
    {
      XmlDocument xmlDocument = new XmlDocument();
      Stream xmlStream = new MemoryStream();
      entry.Extract( xmlStream );
      XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager( new NameTable() );
      XmlParserContext xmlParserContext = new XmlParserContext( null, xmlNamespaceManager, null, XmlSpace.None );
      bool   processed = false;
      int    attempts  = 0;
      while ( !processed )
      {
        attempts++;
        try
        {
          // Stops after 1000 attempts and returns the document as it stands, which bounds the loop
          // when new errors keep naming prefixes.
          if ( attempts > 1000 )
          {
            return xmlDocument;
          }

          // Example: for a message that begins "'abc' is an undeclared prefix.", the first cut
          // leaves "abc' is an...", and the second cut leaves "abc". A message with no quote at
          // all is used whole as the prefix.
          int    ix    = errorText.IndexOf( "'" );
          string newNs = ix > -1 ? errorText.Substring( ix + 1, errorText.Length - ix - 1 ) : errorText;
          ix    = newNs.IndexOf( "'" );
          newNs = ix > -1 ? newNs.Substring( 0, ix ) : newNs;
          xmlNamespaceManager.AddNamespace( newNs, newNs );
          xmlStream.Position = 0;
          XmlTextReader xmlTextReader = new XmlTextReader( xmlStream, XmlNodeType.Document, xmlParserContext );
          xmlTextReader.XmlResolver = null;
          xmlDocument.Load( xmlTextReader );
          processed = true;
        }
        catch ( System.Exception ex )
        {
          errorText = ex.Message;
          // Any other error ends the attempts, including one raised by AddNamespace itself, and
          // the document is returned without further retries.
          if ( ex.Message.IndexOf( "is an undeclared namespace." ) == -1 && ex.Message.IndexOf( "is an undeclared prefix." ) == -1 )
          {
            return xmlDocument;
          }
        }
      }

      return xmlDocument;
    }

    /// <summary>
    /// paths and idPaths are index-aligned, so the position of an exact, case-sensitive match in
    /// paths selects the id path. For a duplicate name the first occurrence wins, and an unknown
    /// name yields an empty string.
    /// </summary>
    private string GetIdFromFilename( IList<string> paths, IList<string> idPaths, string filename )
    {
      int ix = paths.IndexOf( filename );
      if ( ix == -1 )
      {
        return string.Empty;
      }

      return idPaths[ ix ];
    }

    /// <summary>
    /// Scans every entry whose name ends in descriptor.xml, ignoring case. For each resource whose
    /// role is object definition or content definition, it appends the href to paths and a derived
    /// id path to idPaths. Exactly one item is added to each list per resource, which keeps the two
    /// lists aligned for GetIdFromFilename.
    /// </summary>
    private void GeneratePaths( string filename, ZipFile zip, IList<string> paths, IList<string> idPaths )
    {
      foreach ( ZipEntry xmlEntry in zip )
      {
        if ( xmlEntry.FileName.ToUpper().EndsWith( "DESCRIPTOR.XML" ) )
        {
          XmlDocument  xmlDocument           = GetXmlDocument( filename, xmlEntry );
          XmlNodeList  resourcesList         = xmlDocument.SelectNodes( "/*[local-name()='Space']/*[local-name()='Resources']/*[local-name()='Resource']" );
          XmlNodeList  contentResourcesList  = xmlDocument.SelectNodes( "/*[local-name()='Space']/*[local-name()='Resources']/*[local-name()='ContentPresentationResource']" );
          if ( resourcesList.Count > 0 )
          {
            foreach ( XmlNode resourceItem in resourcesList )
            {
              if ( resourceItem.Attributes["role"] != null )
              {
                if ( ( resourceItem.Attributes["role"].Value == "object definition" || resourceItem.Attributes["role"].Value == "content definition" ) )
                {
                  string path     = resourceItem.Attributes["href"] != null ? resourceItem.Attributes["href"].Value : string.Empty;
                  string parentId = resourceItem.Attributes["parentObjectId"] != null ? resourceItem.Attributes["parentObjectId"].Value : string.Empty;
                  if ( contentResourcesList != null && contentResourcesList.Count > 0 )
                  {
                    paths.Add( resourceItem.Attributes["href"] != null ? resourceItem.Attributes["href"].Value : string.Empty );
                  }
                  else
                  {
                    paths.Add( path );
                  }

                  // The id path is the directory of the href, cut so it begins at the model marker
                  // segment, plus ::parentObjectId when that attribute is present. Example: a
                  // directory that ends in the portion S starting at the marker, with
                  // parentObjectId 7, becomes S::7; without parentObjectId it is just S.
                  path = Path.GetDirectoryName( path );
                  // The test is > 0, so a directory that already starts with the marker is kept
                  // whole.
                  if ( path.IndexOf( "com.autodesk.dwf.eModel" ) > 0 )
                  {
                    path = path.Substring( path.IndexOf( "com.autodesk.dwf.eModel" ) );
                  }

                  idPaths.Add( path + ( parentId != string.Empty ? "::" + parentId : string.Empty ) );
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Turns each shared Properties element into a DWFObject keyed by its id that holds its
    /// Property children, each mapped by name through options. ProcessDWFNode later copies these
    /// sets into any instance that lists the id in its refs attribute.
    /// </summary>
    private IList<DWFObject> ProcessDWFRefs( XmlNodeList refList, BimOptions options )
    {
      IList<DWFObject> referencedObjects = new List<DWFObject>();
      for ( int ix = 0; ix < refList.Count; ix++ )
      {
        XmlNode element       = refList[ix];
        string  id            = element.Attributes["id"] == null ? string.Empty : element.Attributes["id"].Value;
        XmlNodeList propertyListInElement = element.SelectNodes( "*[local-name()='Property']" );   
        DWFObject newDwfObject = new DWFObject( id, "", propertyListInElement.Count );

        for ( int j = 0; j < propertyListInElement.Count; j++ )
        {
          XmlNode                    property            = propertyListInElement[j];
          string                     category            = property.Attributes["category"] == null ? string.Empty : property.Attributes["category"].Value;
          string                     name                = property.Attributes["name"] == null ? string.Empty : property.Attributes["name"].Value;
          string                     value               = property.Attributes["value"] == null ? string.Empty : property.Attributes["value"].Value;
          BimReaderMapping           propertyMapping     = options.GetBimReaderMapping( name );
          newDwfObject.NewProperty( name, propertyMapping.AssociatedDisplayType, value, category, propertyMapping.AssociatedUnits );
        }

        referencedObjects.Add( newDwfObject );
      }

      return referencedObjects;
    }

    /// <summary>
    /// Builds the descriptor path lists, then treats each entry ending in .xml (ignoring case)
    /// whose root is SpaceObjectDefinition as a model. For each model, shared property sets are
    /// read first, and then instances are walked from index 0 with no limit. Every qualifying entry
    /// starts a fresh root named after the file, so when several entries qualify the returned tree
    /// comes from the last one; when none qualify the result is null.
    /// </summary>
    public DWFObject ProcessDWF( string filename, BimOptions options )
    {
      // A file that is not a zip is reported to the user in a message box and gives null, so
      // callers must handle a null result.
      if ( !ZipFile.IsZipFile( filename ) )
      {
        XtraMessageBox.Show( "The file " + filename + " is not a valid DWF file or cannot be opened." );
        return null;
      }
      DWFObject dwfObject = null;
      using ( ZipFile zip = ZipFile.Read( filename ) )
      {
        IList<string> paths   = new List<string>();
        IList<string> idPaths = new List<string>();
        GeneratePaths( filename, zip, paths, idPaths );
        foreach ( ZipEntry xmlEntry in zip )
        {
          if ( xmlEntry.FileName.ToUpper().EndsWith( ".XML" ) )
          {
            XmlDocument  xmlDocument           = GetXmlDocument( filename, xmlEntry );
            XmlNodeList  nodes                 = xmlDocument.SelectNodes( "/*[local-name()='SpaceObjectDefinition']" );

            if ( nodes == null || nodes.Count == 0 )
            {
              continue;
            }
            // Looks up the entry's full archive name among the hrefs gathered from the
            // descriptors. With no match the id path is empty, and DesignReviewId then stays the
            // bare nodes value.
            string propertiesIdInFile = GetIdFromFilename( paths, idPaths, xmlEntry.FileName );
            string name               = Path.GetFileNameWithoutExtension( filename );
            dwfObject = new DWFObject( name, name, 0 );
            XmlNodeList referencedProperties = xmlDocument.SelectNodes( "/*[local-name()='SpaceObjectDefinition']/*[local-name()='Properties']" );
            XmlNodeList hierarchyList = xmlDocument.SelectNodes( "/*[local-name()='SpaceObjectDefinition']/*[local-name()='Objects']/*[local-name()='Object']" );
            XmlNodeList instancesList = xmlDocument.SelectNodes( "/*[local-name()='SpaceObjectDefinition']/*[local-name()='Instances']/*[local-name()='Instance']" );
            int instanceIndex = 0;
            IList<DWFObject> referencedObjects = ProcessDWFRefs( referencedProperties, options );
            ProcessDWFNode( hierarchyList, instancesList, referencedObjects, dwfObject, ref instanceIndex, -1, propertiesIdInFile, options );
          }
        }
      }

      return dwfObject;
    }

    /// <summary>
    /// Creates one DWFObject per instance under parentDwfObject. An instance takes its id from the
    /// first object, searched from currentNodesStart onward, whose id equals the instance's object
    /// attribute, and its label from that object's first Property value. With no match, the
    /// instance keeps its own id and label attributes. Properties come from the instance itself
    /// first, then from each shared set named in its refs attribute.
    /// </summary>
    private void ProcessDWFNode( XmlNodeList nodes, XmlNodeList instances, IList<DWFObject> refs, DWFObject parentDwfObject, ref int instanceIndex, int instanceLimit, string idPath, BimOptions options )
    {
      // Reset on every call, so a nested call searches the objects from the start, while the
      // caller keeps its own position for its next instance.
      int currentNodesStart = 0;
      // The instance list is flat; a call may consume only the entries before instanceLimit, and -1
      // means the whole list.
      int end = Math.Min( instanceLimit > -1 ? instanceLimit : instances.Count, instances.Count );
      // instanceIndex is shared through ref across recursive calls, so each instance is consumed
      // exactly once in document order and nested calls advance the caller's position.
      while ( instanceIndex < end )
      {
        XmlNode instance = instances[ instanceIndex ];
        // A null entry is skipped but still advances the shared index toward the limit.
        if ( instance == null )
        {
          instanceIndex = instanceIndex + 1;
          continue;
        }

        string id       = instance.Attributes["id"]       == null ? string.Empty : instance.Attributes["id"].Value;
        string label    = instance.Attributes["label"]    == null ? string.Empty : instance.Attributes["label"].Value;
        string nodepath = instance.Attributes["nodes"]    == null ? string.Empty : instance.Attributes["nodes"].Value;
        // Example: idPath m::7 with nodes 12 gives DesignReviewId m::7::12; if either part is
        // empty, the nodes value is used unchanged.
        if ( ( !string.IsNullOrEmpty( idPath ) ) && ( !string.IsNullOrEmpty( nodepath ) ) )
        {
          nodepath = idPath + "::" + nodepath;
        }
        string nodeRef  = instance.Attributes["object"]   == null ? string.Empty : instance.Attributes["object"].Value;
        string children = instance.Attributes["children"] == null ? string.Empty : instance.Attributes["children"].Value;

        for ( int j    = currentNodesStart; j < nodes.Count; j++ )
        {
          XmlNode item   = nodes[ j ];
          string  nodeId = item.Attributes["id"] == null ? string.Empty : item.Attributes["id"].Value;

          if ( nodeId == nodeRef )
          {
            id = nodeId;
            // Later instances in this call search only past this match, so matching relies on
            // objects appearing in the same order as the instances that reference them.
            currentNodesStart = j + 1;
            XmlNodeList propertyListInElement = item.SelectNodes( "*[local-name()='Properties']/*[local-name()='Property']" );
            if ( propertyListInElement.Count > 0 )
            {
              label = propertyListInElement[ 0 ].Attributes["value"] == null ? string.Empty : propertyListInElement[ 0 ].Attributes["value"].Value;
            }

            break;
          }
        }

        XmlNodeList nodeRefs = instance.SelectNodes( "*[local-name()='Properties']/*[local-name()='Property']" );
        DWFObject newDwfObject = new DWFObject( id, label, nodeRefs.Count );
        newDwfObject.DesignReviewId = nodepath;
        for ( int j = 0; j < nodeRefs.Count; j++ )
        {
          XmlNode              element = nodeRefs[ j ];
          string               category        = element.Attributes["category"] == null ? string.Empty : element.Attributes["category"].Value;
          string               name            = element.Attributes["name"]     == null ? string.Empty : element.Attributes["name"].Value;
          string               value           = element.Attributes["value"]    == null ? string.Empty : element.Attributes["value"].Value;
          BimReaderMapping     propertyMapping = options.GetBimReaderMapping( name );
          newDwfObject.NewProperty( name, propertyMapping.AssociatedDisplayType, value, category, propertyMapping.AssociatedUnits );
        }

        XmlNodeList propertyRefsList = instance.SelectNodes( "*[local-name()='Properties']" );
        if ( propertyRefsList.Count > 0 )
        {
          string propertyRefStr = propertyRefsList[ 0 ].Attributes["refs"] == null ? string.Empty : propertyRefsList[ 0 ].Attributes["refs"].Value;
          // refs is a space-separated list of ids produced by ProcessDWFRefs. Each id copies the
          // properties of the first shared set with that id, and an unknown id adds nothing.
          // Copied properties are mapped again by name, so they follow the same options as the
          // instance's own properties.
          string[] refArray = propertyRefStr.Split( new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries );
          for ( int j = 0; j < refArray.Length; j++ )
          {
            for ( int k = 0; k < refs.Count; k++ )
            {
              if ( refs[ k ].Id == refArray[ j ] )
              {
                for ( int h = 0; h < refs[ k ].Properties.Count; h++ )
                {
                  DWFProperty      refProperty     = refs[ k ].Properties[ h ];
                  string           category        = refProperty.Category;
                  string           name            = refProperty.Name;
                  string           value           = refProperty.Value;
                  BimReaderMapping propertyMapping = options.GetBimReaderMapping( name );
                  newDwfObject.NewProperty( name, propertyMapping.AssociatedDisplayType, value, category, propertyMapping.AssociatedUnits );
                }   

                break;
              }
            }
          }
        }

        // instanceIndex is advanced before recursing so the children are read from the entries that
        // follow this instance.
        parentDwfObject.Childrens.Add( newDwfObject );
        instanceIndex = instanceIndex + 1;
        // One nested call is made per child id, each bounded to instanceIndex + 1, so it normally
        // consumes a single following instance; the child ids themselves are not matched.
        string[] childrenArray = children.Split( new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries );
        for ( int j = 0; j < childrenArray.Length; j++ )
        {
          // Because instanceIndex has already moved on, the bound instanceIndex + 1 lets the nested
          // call take one instance and any descendants it pulls in through its own children.
          ProcessDWFNode( nodes, instances, refs, newDwfObject, ref instanceIndex, instanceIndex + 1, idPath, options );
        }
      }
    }

    /// <summary>
    /// Collects four lists across all entries whose names end in lowercase .xml. Each list is taken
    /// from the first entry that gives a non-empty result, and later entries cannot replace it.
    /// Objects come from Content roots, instances from SectionContent roots, and resources from
    /// Space roots.
    /// </summary>
    public DWFObject ProcessDWFX( string filename, BimOptions options )
    {
      // A file that is not a zip is reported to the user in a message box and gives null.
      if ( !ZipFile.IsZipFile( filename ) )
      {
        XtraMessageBox.Show( "The file " + filename + " is not a valid DWF file or cannot be opened." );
        return null;
      }

      DWFObject dwfObject = null;
      using ( ZipFile zip = ZipFile.Read( filename ) )
      {
        XmlNodeList nodes = null;
        XmlNodeList instances = null;
        XmlNodeList resourcesList = null;
        XmlNodeList contentResourcesList = null;

        foreach ( ZipEntry xmlEntry in zip )
        {
          if ( xmlEntry.FileName.EndsWith( ".xml" ) )
          {
            XmlDocument xmlDocument = GetXmlDocument( filename, xmlEntry );
            if ( ( nodes == null || nodes.Count == 0 ) )
            {
              string xPath = "/*[local-name()='Content']/*[local-name()='Objects']/*[local-name()='Object']";
              nodes = xmlDocument.SelectNodes( xPath );
            }

            if ( ( instances == null ) || ( instances.Count == 0 ) )
            {
              string xPath = "/*[local-name()='SectionContent']/*[local-name()='Instances']/*[local-name()='Instance']";
              instances = xmlDocument.SelectNodes( xPath );
            }

            if ( ( resourcesList == null ) || ( resourcesList.Count == 0 ) )
            {
              string xPath = "/*[local-name()='Space']/*[local-name()='Resources']/*[local-name()='Resource']";
              resourcesList = xmlDocument.SelectNodes( xPath );
            }

            if ( ( contentResourcesList == null ) || ( contentResourcesList.Count == 0 ) )
            {
              string xPath = "/*[local-name()='Space']/*[local-name()='Resources']/*[local-name()='ContentPresentationResource']";
              contentResourcesList = xmlDocument.SelectNodes( xPath );
            }
          }  
        }

        // Each qualifying resource overwrites idPath, so one id path, taken from the last such
        // resource, applies to every object in the file.
        string idPath = string.Empty;
        if ( ( resourcesList != null ) && ( resourcesList.Count > 0 ) )
        {
          foreach ( XmlNode resourceItem in resourcesList )
          {
            if ( resourceItem.Attributes["role"] != null )
            {
              if ( ( resourceItem.Attributes["role"].Value == "object definition" || resourceItem.Attributes["role"].Value == "content definition" ) )
              {
                string path     = resourceItem.Attributes["href"] != null ? resourceItem.Attributes["href"].Value : string.Empty;
                string parentId = resourceItem.Attributes["parentObjectId"] != null ? resourceItem.Attributes["parentObjectId"].Value : string.Empty;
                path = Path.GetDirectoryName( path );
                if ( path.IndexOf( "com.autodesk.dwf.eModel" ) > 0 )
                {
                  path = path.Substring( path.IndexOf( "com.autodesk.dwf.eModel" ) );
                }

                idPath = path + ( parentId != string.Empty ? "::" + parentId : string.Empty );
              }
            }
          }
        }

        // Without any Object elements the method returns null rather than an empty root.
        if ( ( nodes != null ) && ( nodes.Count > 0 ) )
        {
          string name = Path.GetFileNameWithoutExtension( filename );
          dwfObject = new DWFObject( name, name, 0 );
          ProcessDWFXNode( nodes, instances, dwfObject, idPath, options );
        }
      }  
    
      return dwfObject;
    }


    /// <summary>
    /// Creates a DWFObject for each Object that has a label attribute and recurses into its nested
    /// Object elements; an Object without a label is skipped together with everything nested under
    /// it. DesignReviewId comes from the node attribute of the first instance whose renderableRef
    /// equals the object's id, prefixed with idPath in the same way as the DWF path. The instance
    /// search runs once per object.
    /// </summary>
    private void ProcessDWFXNode( XmlNodeList nodes, XmlNodeList instances, DWFObject parentDwfObject, string idPath, BimOptions options )
    {
      for ( int ix = 0; ix < nodes.Count; ix++ )
      {
        XmlNode item = nodes[ix];
        if ( ( item != null ) && ( item.Attributes["label"] != null ) )
        {
          string       id         = item.Attributes["id"] == null ? string.Empty : item.Attributes["id"].Value;
          string       label      = item.Attributes["label"] == null ? string.Empty : item.Attributes["label"].Value;
          string       nodepath   = string.Empty;

          if ( instances != null )
          {
            for ( int instancePos = 0; instancePos < instances.Count; instancePos++ )
            {
              if ( ( instances[ instancePos ].Attributes["renderableRef"] != null ) && ( instances[ instancePos ].Attributes["renderableRef"].Value == id ) )
              {
                nodepath = instances[instancePos].Attributes["node"] == null ? string.Empty : instances[instancePos].Attributes["node"].Value;
                break;
              }
            }
          }

          if ( ( !string.IsNullOrEmpty( idPath ) ) && ( !string.IsNullOrEmpty( nodepath ) ) )
          {
            nodepath = idPath + "::" + nodepath;
          }

          // Only direct Property children are read; this path merges no shared property sets.
          XmlNodeList propertyRefs = item.SelectNodes( "*[local-name()='Property']" );
          DWFObject newDwfObject = new DWFObject( id, label, propertyRefs.Count );
          newDwfObject.DesignReviewId = nodepath;

          for ( int j = 0; j < propertyRefs.Count; j++ )
          {
            XmlNode element = propertyRefs[ j ];
            string  category = element.Attributes["category"] == null ? string.Empty : element.Attributes["category"].Value;
            string  name = element.Attributes["name"] == null ? string.Empty : element.Attributes["name"].Value;
            string  value = element.Attributes["value"] == null ? string.Empty : element.Attributes["value"].Value;
            BimReaderMapping propertyMapping = options.GetBimReaderMapping( name );
            newDwfObject.NewProperty( name, propertyMapping.AssociatedDisplayType, value, category, propertyMapping.AssociatedUnits );
          }

          parentDwfObject.Childrens.Add( newDwfObject );

          XmlNodeList children = item.SelectNodes( "*[local-name()='Object']" );
          if ( ( children != null ) && ( children.Count > 0 ) )
          {
            ProcessDWFXNode( children, instances, newDwfObject, idPath, options );
          }
        }
      }
    }
  }
}
