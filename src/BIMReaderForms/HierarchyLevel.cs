/*
 * Builds the line items of a cost report from a DWFObject tree. Each HierarchyLevel links a tree
 * node to its owner level and to the ReportLineItem it adds under the owner's line item. A level
 * with no owner creates the Report total root, and deeper levels attach headings and value lines
 * beneath their owner's line. Because of this, an owner must be built before its children.
 */
using System.Collections.Generic;
using System.Linq;
using BIMExcelExport;
using BIMReaderCommon;

namespace BIMReaderForms
{
  public class HierarchyLevel
  {
    public DWFObject      Node;
    public int            Index;
    public HierarchyLevel Owner;

    public ReportLineItem LineItem;

    public HierarchyLevel()
    {
    }
    
    /// <summary>
    /// Gives objects with no children, or with no displayable children, no line item, which leaves
    /// LineItem null. When every child is a leaf, the displayable child properties decide the
    /// shape: none adds nothing; one becomes a single line carrying its value, units, rate, markup
    /// and total; several become a heading with one line per property. Any other object becomes a
    /// heading. The object's own properties are then merged under whichever line was created.
    /// </summary>
    public HierarchyLevel( HierarchyLevel owner, DWFObject dwfObject, bool withoutLeaves )
    {
      this.Node = dwfObject;
      this.Owner = owner;
      this.Index = 0;
      if ( owner == null )
      {
        LineItem = ReportLineItem.CreateNode( null, "Report total", 0, "", 0, 0, 0 );
      }
      else
      {
        if ( dwfObject == null || dwfObject.Childrens.Count == 0 )
        {
          return;
        }

        if ( !dwfObject.HasDisplayableChildren )
        {
          return;
        }

        if ( IsParentToLeafItem( dwfObject ) )
        {
          IList<DWFProperty> properties = new List<DWFProperty>();
          for ( int propertyPos = 0; propertyPos < dwfObject.ChildProperties.Count; propertyPos++ )
          {
            DWFProperty property = dwfObject.ChildProperties[ propertyPos ];
            if ( property.ShouldBeDisplayed )
            {
              properties.Add( property );
            }
          }

          if ( properties.Count == 0 )
          {
            return;
          }

          if ( properties.Count == 1 )
          {
            LineItem = ReportLineItem.CreateNode( owner.LineItem, dwfObject.Alias, properties[ 0 ].InternalValue, properties[ 0 ].Units, properties[ 0 ].InternalRate, properties[ 0 ].InternalMarkupPct, properties[ 0 ].InternalTotal );
            owner.LineItem.Children.Add( LineItem );
            DisplayProperties( LineItem, dwfObject );
          }
          else
          {
            LineItem = ReportLineItem.CreateNode( owner.LineItem, dwfObject.Alias, 0, ReportLineItem.Heading, 0, 0, 0 );
            owner.LineItem.Children.Add( LineItem );
            DisplayProperties( LineItem, dwfObject );
            for ( int i = 0; i < properties.Count; i++ )
            {
              ReportLineItem lineItem = ReportLineItem.CreateNode( LineItem, properties[ i ].Name, properties[ i ].InternalValue, properties[ i ].Units, properties[ i ].InternalRate, properties[ i ].InternalMarkupPct, properties[ i ].InternalTotal );
              LineItem.Children.Add( lineItem );
            }
          }
        }
        else
        {
          LineItem = ReportLineItem.CreateNode( owner.LineItem, dwfObject.Alias, 0, ReportLineItem.Heading, 0, 0, 0 );
          owner.LineItem.Children.Add( LineItem );
          DisplayProperties( LineItem, dwfObject );
        }
      }
    }

    /// <summary>
    /// Always creates a line item when there is an owner: Unknown item for a null object, otherwise
    /// a heading. Each displayable property becomes a line labelled with the object's alias rather
    /// than with the property name. The heading is attached to the owner only after its property
    /// lines have been added.
    /// </summary>
    public HierarchyLevel( HierarchyLevel owner, DWFObject dwfObject )
    {
      this.Owner = owner;
      this.Index = 0;
      if ( owner == null )
      {
        LineItem = ReportLineItem.CreateNode( null, "Report total", 0, "", 0, 0, 0 );
      }
      else
      {
        if ( dwfObject == null )
        {
          LineItem = ReportLineItem.CreateNode( owner.LineItem, "Unknown item", 0, "", 0, 0, 0 );
        }
        else
        {
          LineItem = ReportLineItem.CreateNode( owner.LineItem, dwfObject.Alias, 0, ReportLineItem.Heading, 0, 0, 0 );

          for ( int i = 0; i < dwfObject.Properties.Count; i++ )
          {
            DWFProperty property = dwfObject.Properties[i];
            if ( property.ShouldBeDisplayed )
            {
              LineItem.Children.Add( ReportLineItem.CreateNode( LineItem, dwfObject.Alias, property.InternalValue, property.Units, property.InternalRate, property.InternalMarkupPct, property.InternalTotal ) );
            }
          }
        }

        owner.LineItem.Children.Add( LineItem );
      }
    }

    /// <summary>
    /// True when every child is a leaf. All also returns true for an object with no children, but
    /// the constructor returns before reaching that case.
    /// </summary>
    private bool IsParentToLeafItem( DWFObject dwfObject )
    {
      return dwfObject.Childrens.All( child => child.Childrens.Count == 0 );
    }

    /// <summary>
    /// Adds one line per displayable property whose name does not yet appear under lineItem. When a
    /// line with that name already exists, a new line for the property is passed to UpdateParent
    /// together with the existing one instead of being added here as another child.
    /// </summary>
    public void DisplayProperties( ReportLineItem lineItem, DWFObject item )
    {
      for ( int propertyPos = 0; propertyPos < item.Properties.Count; propertyPos++ )
      {
        DWFProperty dwfProperty = item.Properties[ propertyPos ];
        if ( dwfProperty.ShouldBeDisplayed )
        {
          ReportLineItem found = ReportLineItem.FindChild( lineItem, dwfProperty.Name );
          if ( found == null )
          {
            lineItem.Children.Add( ReportLineItem.CreateNode( lineItem, dwfProperty.Name, dwfProperty.InternalValue, dwfProperty.Units, dwfProperty.InternalRate, dwfProperty.InternalMarkupPct, dwfProperty.InternalTotal ) );
          }
          else
          {
            ReportLineItem.UpdateParent( ReportLineItem.CreateNode( lineItem, dwfProperty.Name, dwfProperty.InternalValue, dwfProperty.Units, dwfProperty.InternalRate, dwfProperty.InternalMarkupPct, dwfProperty.InternalTotal ), found );
          }
        }
      }
    }
  }
}
