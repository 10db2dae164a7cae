/*
 * Shows the dimension properties of the selected model object in an editable takeoff grid and
 * pushes each edit through the object tree. The grid is fed by a binding list of the model's own
 * property objects, and every column is unbound, so reads and writes go through
 * CustomUnboundColumnData. A selection change from IDWFSelectionChanged refills the list. A
 * written cell goes to CellValueChanging. For an inherited row, that method copies the new setting
 * down to the children and re-totals them. It then walks the ancestors and shifts their totals by
 * the change in this row's contribution.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using BIMReader;
using BIMReaderCommon;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace BIMReaderForms
{
    public class BimTakeoffGridController
    {
                
        /// <summary>
        /// Rows are the model's DWFProperty instances themselves, so an edit in the grid changes
        /// the model; the BindingList tells the grid about each Clear and Add.
        /// </summary>
        private readonly BindingList<DWFProperty> dwfProperties;
        private GridColumn attributeColumn;
        private GridColumn displayAsCol;
        private GridColumn rateColumn;
        private GridColumn markupColumn;
        private GridColumn quantityColumn;
        private GridColumn unitColumn;
        private RepositoryItemComboBox propertyOptionCombobox;
        /// <summary>
        /// Last object reported by the selection source, or null when nothing is selected.
        /// </summary>
        private DWFObject activeDwfObject;
        private GridControl takeoffGridControl;
        private GridView view;
        /// <summary>
        /// Italic font made on first use from the first inherited cell's font and reused for all
        /// later inherited cells.
        /// </summary>
        private System.Drawing.Font inheritedRowFont;
                
        public BimTakeoffGridController(GridControl takeoffGridControl, IDWFSelectionChanged dwfSelection)
        {
            // The list must exist before InitialiseTakeoffGrid binds it as the data source.
            dwfProperties = new BindingList<DWFProperty>();
            this.takeoffGridControl = takeoffGridControl;
            // InitialiseTakeoffGrid reads the takeoffGridControl field, so the field is set first;
            // view is read only after the grid is configured, and InitialiseEvents needs it.
            InitialiseTakeoffGrid();
            view = this.takeoffGridControl.MainView as GridView;
            InitialiseEvents(dwfSelection);
        }
                
        public event EventHandler PropertyConverted;
                
        /// <summary>
        /// Shows the unit conversion dialog for the model. A conversion that changed something is
        /// announced through PropertyConverted and the grid is redrawn with the new values.
        /// </summary>
        public void ConvertUnits(DWFObject rootDwfObject)
        {
            // Constructing the conversion controller runs the dialog; the event and redraw happen
            // only when it reports a change.
            if (new Controllers.PropertyAttributeCoversionController(rootDwfObject).Converted)
            {
                PropertyConverted.Raise(this, EventArgs.Empty);
                // Needed because the unbound cells cache nothing and show the converted values
                // only on the next redraw.
                view.LayoutChanged();
            }
        }

        private void InitialiseEvents(IDWFSelectionChanged dwfSelection)
        {
            view.RowCellStyle += GridView_RowCellStyle;
            view.ShowingEditor += TakeoffGridShowingEditor;
            view.CustomDrawCell += GridView_CustomDrawCell;
            dwfSelection.ActiveDwfObjectChanged += ActiveDwfObjectChanged;
            // Supplies every cell value and receives every edit, since no column maps to a real
            // member of DWFProperty.
            view.CustomUnboundColumnData += CustomUnboundColumnData;
        }
                
        private void InitialiseTakeoffGrid()
        {
            var gridView = takeoffGridControl.MainView as GridView;
            // Without this the grid would make columns from DWFProperty's public members, next to
            // the unbound ones.
            gridView.OptionsBehavior.AutoPopulateColumns = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.OptionsView.ShowAutoFilterRow = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;

            propertyOptionCombobox = new RepositoryItemComboBox();
            propertyOptionCombobox.Items.Add("Not displayed");
            propertyOptionCombobox.Items.Add("Area");
            propertyOptionCombobox.Items.Add("Volume");
            propertyOptionCombobox.Items.Add("Length");
            propertyOptionCombobox.Items.Add("Count");
            propertyOptionCombobox.Items.Add("Custom");
            // The list is fixed, so a Display-as value can only be one of these six strings.
            propertyOptionCombobox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Commits the choice as soon as it is picked, not only when the cell loses focus.
            propertyOptionCombobox.EditValueChanged += DisplayAsEditValueChanged;

            takeoffGridControl.RepositoryItems.Add(propertyOptionCombobox);

            attributeColumn = new GridColumn();
            attributeColumn.Caption = "Attribute";
            attributeColumn.Width = 140;
            attributeColumn.FieldName = "NameColumn";
            attributeColumn.Visible = true;
            attributeColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;

            displayAsCol = new GridColumn();
            displayAsCol.OptionsColumn.FixedWidth = true;
            displayAsCol.Width = 80;
            displayAsCol.FieldName = "InternalTypeColumn";
            displayAsCol.Caption = "Display as";
            displayAsCol.ColumnEdit = propertyOptionCombobox;
            displayAsCol.Visible = true;
            displayAsCol.UnboundType = DevExpress.Data.UnboundColumnType.String;

            rateColumn = new GridColumn();
            rateColumn.Caption = "Rate";
            rateColumn.OptionsColumn.FixedWidth = true;
            rateColumn.Width = 50;
            rateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            rateColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            rateColumn.FieldName = "InternalRateColumn";
            rateColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;

            markupColumn = new GridColumn();
            markupColumn.Caption = "Markup";
            markupColumn.OptionsColumn.FixedWidth = true;
            markupColumn.Width = 80;
            markupColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            markupColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            markupColumn.FieldName = "InternalMarkupPct";
            markupColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;

            quantityColumn = new GridColumn();
            quantityColumn.Caption = "Quantity";
            quantityColumn.OptionsColumn.FixedWidth = true;
            quantityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            quantityColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            quantityColumn.FieldName = "DisplayValueColumn";
            quantityColumn.Visible = true;
            quantityColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;

            unitColumn = new GridColumn();
            unitColumn.Caption = "Unit";
            unitColumn.OptionsColumn.FixedWidth = true;
            unitColumn.Width = 50;
            unitColumn.FieldName = "UnitsColumn";
            unitColumn.Visible = true;
            unitColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;

            gridView.Columns.Clear();
            // The grid shows only these four columns; rateColumn and markupColumn are built but
            // not added.
            gridView.Columns.AddRange(new[] { attributeColumn,  displayAsCol, quantityColumn, unitColumn });
           
            takeoffGridControl.DataSource = dwfProperties;
        }

        private void ActiveDwfObjectChanged(object sender, ActiveDwfObjectChangedEventArg e)
        {
            // The list is cleared first, so a null selection leaves an empty grid.
            dwfProperties.Clear();
            if (e.ActiveDwfObject == null)
            {
                activeDwfObject = null;
                return;
            }
            activeDwfObject = e.ActiveDwfObject;
            LoadTakeoffGridData(activeDwfObject);
        }
                
        private void LoadTakeoffGridData(DWFObject item)
        {
            // Only the Dimensions category is shown, own properties first and then the child
            // properties; Distinct removes duplicates within each source but not across the two.
            foreach (var prop in item.Properties.Where(prop => prop.Category == "Dimensions").Distinct())
            {
                dwfProperties.Add(prop);
            }
            foreach (var prop in item.ChildProperties.Where(prop => prop.Category == "Dimensions").Distinct())
            {
                dwfProperties.Add(prop);
            }
        }
                
        /// <summary>
        /// Sets one property on each child from property, by opType, then totals the displayed
        /// values into dwfObject's inherited property of the same name. A child with an inherited
        /// property is handled depth first, so its own total is up to date before it is added.
        /// Example: child A holds 5 displayed, child B holds 3 but is hidden, and child C's
        /// inherited total is 7; the node's inherited value becomes 5 + 7 = 12. The hidden check
        /// applies only to a child's own property.
        /// </summary>
        private void UpdateTakeoffNode(DWFObject dwfObject, DWFProperty property, UpdateTakeoffNodeType opType)
        {
            double totalValue = 0;
            for (int index = 0; index < dwfObject.Childrens.Count; index++)
            {
                //childrens properties
                DWFObject child = dwfObject.Childrens[index];
                var childProperty = child.FindProperty(property.Name);
                if(childProperty != null)
                {
                    UpdateTakeoffProperty(childProperty, property, opType);
                    if (childProperty.InternalType != DWFProperty.NotDisplayed && child.State != DwfState.isHidden)
                    {
                        totalValue += childProperty.InternalValue;
                    }
                }
                //childrens inherited properties
                childProperty = child.FindInheritedProperty(property.Name);
                if (childProperty != null)
                {
                    UpdateTakeoffNode(child, property, opType);
                    UpdateTakeoffProperty(childProperty, property, opType);
                    if(childProperty.InternalType != DWFProperty.NotDisplayed)
                    {
                        totalValue += childProperty.InternalValue;
                    }
                }
            }
            var inheritedProperty = dwfObject.FindInheritedProperty(property.Name);
            if (inheritedProperty != null)
            {
                // Totals are written only when dwfObject has an inherited property of that name;
                // otherwise the sum is dropped.
                inheritedProperty.InternalValue = totalValue;
            }
        }
                
        /// <summary>
        /// Any opType not listed, such as DisplayAs or Value, copies type, markup, rate and units
        /// together but leaves the child's value alone.
        /// </summary>
        private void UpdateTakeoffProperty(DWFProperty childProperty, DWFProperty property, UpdateTakeoffNodeType opType)
        {
            if (opType == UpdateTakeoffNodeType.Markup)
            {
                childProperty.InternalMarkupPct = property.InternalMarkupPct;
            }
            else if (opType == UpdateTakeoffNodeType.Rate)
            {
                childProperty.InternalRate = property.InternalRate;
            }
            else if (opType == UpdateTakeoffNodeType.Units)
            {
                childProperty.Units = property.Units;
            }
            else
            {
                childProperty.InternalType = property.InternalType;
                childProperty.InternalMarkupPct = property.InternalMarkupPct;
                childProperty.InternalRate = property.InternalRate;
                childProperty.Units = property.Units;
            }
        }
                
        /// <summary>
        /// Called for every cell write. It applies the new value to property. For an inherited row,
        /// it then copies the edit to the whole subtree and recomputes this row's total. Last, it
        /// adjusts each ancestor's inherited total by this row's change in contribution.
        /// </summary>
        private void CellValueChanging(DWFProperty property, GridColumn column, object newValue)
        {
            var parentObject = property.Owner;
            bool isInherited = property.IsInherited;
            // This is what the property added to its parents' totals before the edit, nothing while
            // it was not displayed. Parent totals are shifted by (new - prev); for example, prev 10
            // and new 14 add 4 to each parent total.
            double prevValue = property.InternalType == DWFProperty.NotDisplayed ? 0 : property.InternalValue;
            if (column == displayAsCol)
            {
                property.InternalType = (string)newValue;
            }
            else if (!string.IsNullOrEmpty(property.InternalType))
            {
                var value = newValue.ToString();
                if (column == unitColumn)
                {
                    property.Units = value;
                    
                }
                else
                {
                    double result;
                    // A failed parse leaves result at 0, so unreadable input is stored as zero.
                    double.TryParse(value, out result);
                    if (column == rateColumn)
                    {
                        property.InternalRate = result;
                    }
                    else if (column == markupColumn)
                    {
                        property.InternalMarkupPct = result;
                    }
                    else if (column == quantityColumn)
                    {
                        // The text form is kept rounded to two places, so 12.345 is stored as
                        // "12.35" while InternalValue keeps 12.345.
                        property.Value = result.ToString("F2");
                        property.InternalValue = result;
                    }
                }

            }
            if (isInherited)
            {
                // The value is reset before the subtree recomputes the inherited total under this
                // name.
                property.InternalValue = 0;
                parentObject.LoadObjectChildProperties(false);
                if (column == displayAsCol)
                {
                    // Default units are filled only when none are set, so a unit the user chose is
                    // kept; Custom gets no default.
                    if (property.Units == string.Empty)
                    {
                        switch (property.InternalType.ToUpper())
                        {
                            case "AREA":
                                property.Units = "m2";
                                break;
                            case "VOLUME":
                                property.Units = "m3";
                                break;
                            case "LENGTH":
                                property.Units = "mm";
                                break;
                            case "COUNT":
                                property.Units = "each";
                                break;
                        }
                    }

                    UpdateTakeoffNode(parentObject, property, UpdateTakeoffNodeType.DisplayAs);
                }
                else if (column == rateColumn)
                {
                    UpdateTakeoffNode(parentObject, property, UpdateTakeoffNodeType.Rate);
                }
                else if (column == markupColumn)
                {
                    UpdateTakeoffNode(parentObject, property, UpdateTakeoffNodeType.Markup);
                }
                else if (column == quantityColumn)
                {
                    UpdateTakeoffNode(parentObject, property, UpdateTakeoffNodeType.Value);
                }
                else if (column == unitColumn)
                {
                    UpdateTakeoffNode(parentObject, property, UpdateTakeoffNodeType.Units);
                }
            }

            // Updating parents properties
            double currentValue = property.InternalType == DWFProperty.NotDisplayed ? 0 : property.InternalValue;
            // The walk starts at the owner's parent, because the owner's own inherited total was
            // already set by UpdateTakeoffNode.
            var parent = parentObject.Parent;
            while (parent != null)
            {
                // If what it adds did not change, no ancestor needs adjusting, so the walk stops.
                if (prevValue == currentValue)
                {
                    break;
                }

                var parentProperty = parent.FindInheritedProperty(property.Name);
                if (parentProperty != null)
                {
                    // Example: a parent total of 40, prev 10 and current 14 gives 40 - 10 + 14 =
                    // 44.
                    parentProperty.InternalValue = parentProperty.InternalValue - prevValue + currentValue;
                }

                parent = parent.Parent;
            }
        }
                
        private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var property = (DWFProperty)view.GetRow(e.RowHandle);
            if (e.Column == quantityColumn || e.Column == unitColumn)
            {
                // Quantity and unit are blanked for rows the property marks as not to be
                // displayed; other columns still draw.
                if (!property.ShouldBeDisplayed)
                {
                    e.DisplayText = "";
                    e.Handled = true;
                }
            }
        }
                
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView gridView = sender as GridView;
            GridViewInfo viewInfo = gridView.GetViewInfo() as GridViewInfo;
            var property = (DWFProperty)gridView.GetRow(e.RowHandle);
            // A row handle beyond the row info list counts as not selected. Inherited rows are
            // italic unless selected, so selected rows keep the selection look.
            if ((e.RowHandle >= viewInfo.RowsInfo.Count || viewInfo.RowsInfo[e.RowHandle].State != DevExpress.Utils.Drawing.ObjectState.Selected) && property.IsInherited)
            {
                e.Appearance.Font = inheritedRowFont ?? (inheritedRowFont = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Italic));

            }
        }
                
        private void TakeoffGridShowingEditor(object sender, CancelEventArgs e)
        {
            var gridView = sender as GridView;
            var property = (DWFProperty)gridView.GetRow(gridView.FocusedRowHandle);
            // The attribute name is never editable.
            if (gridView.FocusedColumn == attributeColumn)
            {
                e.Cancel = true;
                return;
            }
            if (property.InternalType == DWFProperty.NotDisplayed)
            {
                if (gridView.FocusedColumn == rateColumn || gridView.FocusedColumn == markupColumn || gridView.FocusedColumn == quantityColumn || gridView.FocusedColumn == unitColumn)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // An inherited quantity is the sum of its children, so it cannot be typed in.
            if (gridView.FocusedColumn == quantityColumn && property.IsInherited)
            {
                e.Cancel = true;
            }
        }
                
        private void CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                var dwfProperty = (DWFProperty)e.Row;
                if (e.Column == attributeColumn)
                {
                    e.Value = dwfProperty.Name;
                }
                else if (e.Column == displayAsCol)
                {
                    e.Value = dwfProperty.InternalType;
                }
                else if (e.Column == quantityColumn)
                {
                    // The quantity cell shows DisplayValue, while edits to it write Value and
                    // InternalValue.
                    e.Value = dwfProperty.DisplayValue;
                }
                else if (e.Column == unitColumn)
                {
                    e.Value = dwfProperty.Units;
                }
            }
            else if (e.IsSetData)
            {
                // The grid's write-back becomes a model update; nothing is stored in the grid
                // itself.
                CellValueChanging((DWFProperty)e.Row, e.Column, e.Value);
            }
        }
                
        private void DisplayAsEditValueChanged(object sender, EventArgs e)
        {
            (takeoffGridControl.MainView as GridView).PostEditor();
        }
    }
}
