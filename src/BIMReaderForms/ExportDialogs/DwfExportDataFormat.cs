using System;
using System.Collections.Generic;
using System.Linq;
using BIMExcelExport;
using BIMReaderCommon;

namespace BIMReaderForms.ExportDialogs
{
  /// <summary>
  /// Turns the model into the report tree the export dialogs write, through HierarchyLevel. The
  /// model root gets a level of its own below the "Report total" line, like any other object, so a
  /// root that holds the leaves directly still reports them. Hidden objects and everything below
  /// them are left out.
  /// </summary>
  public class DwfExportDataFormat
  {
    private static readonly string[] ResultTypes = { "Area", "Volume", "Length", "Count", "Custom" };

    private readonly DWFObject root;

    public DwfExportDataFormat( DWFObject root )
    {
      this.root = root;
    }

    /// <summary>
    /// With details, a heading for every object that has something displayable in or below it,
    /// with a leaf line for each of its own displayed properties; without details, the shape of
    /// GetExportDataWithoutLeaves. Separating result types puts one heading per display type
    /// (Area, Volume, Length, Count, Custom, then any other) under the total, each over the lines
    /// of that type only. Null when there is nothing to export.
    /// </summary>
    public ReportLineItem GetExportData( bool separateResultTypes, bool showDetails )
    {
      HierarchyLevel total = new HierarchyLevel( null, null );
      if ( !separateResultTypes )
      {
        AddLevels( total, root, showDetails );
      }
      else
      {
        foreach ( string type in DisplayTypes( root ) )
        {
          ReportLineItem group = ReportLineItem.CreateNode( total.LineItem, type, 0, ReportLineItem.Heading, 0, 0, 0 );
          AddLevels( new HierarchyLevel { Owner = total, LineItem = group }, OnlyType( root, type ), showDetails );
          if ( HasQuantities( group ) )
          {
            total.LineItem.Children.Add( group );
          }
        }
      }

      return HasQuantities( total.LineItem ) ? total.LineItem : null;
    }

    /// <summary>
    /// A line only for the objects above the leaves with something displayable below them; the
    /// leaves' inherited totals go on their parent's line. Null when there is nothing to export.
    /// </summary>
    public ReportLineItem GetExportDataWithoutLeaves()
    {
      return GetExportData( false, false );
    }

    private static void AddLevels( HierarchyLevel owner, DWFObject dwfObject, bool withLeaves )
    {
      if ( dwfObject == null || dwfObject.State == DwfState.isHidden )
      {
        return;
      }

      HierarchyLevel level;
      if ( withLeaves )
      {
        if ( !dwfObject.HasDisplayableChildren && !dwfObject.Properties.Any( property => property.ShouldBeDisplayed ) )
        {
          return;
        }

        level = new HierarchyLevel( owner, dwfObject );
      }
      else
      {
        // A leaf adds no level: its quantities are on its parent's line.
        level = dwfObject.Childrens.Count == 0 ? null : new HierarchyLevel( owner, dwfObject, true );
        if ( level == null || level.LineItem == null )
        {
          return;
        }
      }

      foreach ( DWFObject child in dwfObject.Childrens )
      {
        AddLevels( level, child, withLeaves );
      }
    }

    private static bool HasQuantities( ReportLineItem line )
    {
      return line.Children.Any( child => !child.IsHeading || HasQuantities( child ) );
    }

    private static IEnumerable<DWFObject> Shown( DWFObject dwfObject )
    {
      return dwfObject.State == DwfState.isHidden ? Enumerable.Empty<DWFObject>() : new[] { dwfObject }.Concat( dwfObject.Childrens.SelectMany( Shown ) );
    }

    private static IEnumerable<string> DisplayTypes( DWFObject model )
    {
      return Shown( model ).SelectMany( dwfObject => dwfObject.Properties.Concat( dwfObject.ChildProperties ) )
        .Where( property => property.ShouldBeDisplayed ).Select( property => property.InternalType ).Distinct()
        .OrderBy( type => Array.IndexOf( ResultTypes, type ) < 0 ? ResultTypes.Length : Array.IndexOf( ResultTypes, type ) ).ToList();
    }

    /// <summary>
    /// A copy of the model in which only the properties of one display type are displayed.
    /// </summary>
    private static DWFObject OnlyType( DWFObject model, string type )
    {
      DWFObject copy = model.Clone( true );
      foreach ( DWFObject dwfObject in Shown( copy ) )
      {
        foreach ( DWFProperty property in dwfObject.Properties.Concat( dwfObject.ChildProperties ).Where( other => other.InternalType != type ) )
        {
          property.InternalType = DWFProperty.NotDisplayed;
        }
      }

      return copy;
    }
  }
}
