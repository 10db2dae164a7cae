/*
 * Shows a modal dialog where the user picks a target unit for each dimension property of a DWF
 * object, then rescales that property across the object's whole tree. The constructor wraps every
 * property in the Dimensions category from the root's own and child property lists, binds those
 * wrappers to an unbound DevExpress grid, and blocks in ShowDialog until Change or Cancel sets the
 * dialog result. Grid events read and write wrapper members, open a per-row lookup limited to
 * units that share the current unit's low two bits, and keep the editor closed for rows that
 * cannot be converted. On Change, each wrapper with a target is applied to the root and every
 * descendant: its value is multiplied by the wrapper's factor and its units are renamed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BIMReader;
using BIMReaderCommon;
using BIMReaderForms.PopupDialogs;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace BIMReaderForms.Controllers
{
    /// <summary>
    /// All work happens inside the constructor, which returns only after the dialog closes, so
    /// Converted can be read as soon as construction finishes.
    /// </summary>
    public class PropertyAttributeCoversionController
    {
        /// <summary>
        /// Root of the object tree whose properties, and whose descendants' matching properties,
        /// are rewritten on Change.
        /// </summary>
        private DWFObject rootDwfObject;
        private readonly GridControl gridControl;
        private readonly GridView propertyAttributeGridView;
        private GridColumn attributeNameColumn;
        private GridColumn attributeDisplayColumn;
        private GridColumn attributeUnitColumn;
        private GridColumn attributeConvertToColumn;
        /// <summary>
        /// A BindingList, so the grid is notified of list changes; rows are added only in the
        /// constructor.
        /// </summary>
        private readonly IList<PropertyWrapper> dwfObjectProperties;
        private readonly DwfPropertyAttributeConversionForm form;
        /// <summary>
        /// Lookup items built for the row whose Convert To editor is open; it is set when the
        /// editor is created and cleared when the editor hides.
        /// </summary>
        private IList<MeasurementLookupItem> datasource;

        /// <summary>
        /// Columns and grid events are set up before the data source is assigned, so the unbound
        /// columns already exist when the rows first bind.
        /// </summary>
        public PropertyAttributeCoversionController(DWFObject dwfObject)
        {
            form = new DwfPropertyAttributeConversionForm();
            dwfObjectProperties = new BindingList<PropertyWrapper>();

            form.changeButton.Click += ChangeButton_Click;
            form.cancelButton.Click += CancelButton_Click;
            gridControl = form.attributeConvertGridControl;
            propertyAttributeGridView = form.attributeConvertGridControl.MainView as GridView;
            rootDwfObject = dwfObject;

            SetupPropertyGrid();
            InitialiseEvents();

            // Only properties in the Dimensions category become rows, first from the root's own
            // properties and then from its child properties.
            foreach (var dwfProperty in rootDwfObject.Properties.Where(pro => pro.Category == "Dimensions"))
            {
                dwfObjectProperties.Add(new PropertyWrapper(dwfProperty));
            }
            foreach (var dwfProperty in rootDwfObject.ChildProperties.Where(pro => pro.Category == "Dimensions"))
            {
                dwfObjectProperties.Add(new PropertyWrapper(dwfProperty));
            }

            gridControl.DataSource = dwfObjectProperties;

            // Blocks until a button handler sets the form's DialogResult; any conversion has
            // already happened inside ChangeButton_Click by the time this returns.
            form.ShowDialog();
            gridControl.MainView.LayoutChanged();
            form.Dispose();
        }

        /// <summary>
        /// True once the Change button has converted at least one attribute.
        /// </summary>
        public bool Converted { get; private set; }

        /// <summary>
        /// Editors open on the mouse down that focuses a cell, and the customization window, group
        /// panel and row indicator are hidden.
        /// </summary>
        private void InitialiseEvents()
        {
            propertyAttributeGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            propertyAttributeGridView.HideCustomization();
            propertyAttributeGridView.OptionsView.ShowGroupPanel = false;
            propertyAttributeGridView.OptionsView.ShowIndicator = false;

            // Every column is unbound, so all displayed values and edits pass through these
            // handlers rather than through bound fields.
            propertyAttributeGridView.CustomUnboundColumnData += PropertyAttributeGridView_CustomUnboundColumnData;
            propertyAttributeGridView.CustomRowCellEditForEditing += PropertyAttributeGridView_CustomRowCellEditForEditing;
            propertyAttributeGridView.ShowingEditor += PropertyAttributeGridView_ShowingEditor;
            propertyAttributeGridView.HiddenEditor += PropertyAttributeGridView_HiddenEditor;
            propertyAttributeGridView.CustomDrawCell += PropertyAttributeGridView_CustomDrawCell;
        }


        /// <summary>
        /// Greys out the Convert To drop-down button on count and not-displayed rows, matching the
        /// rows whose editor PropertyAttributeGridView_ShowingEditor refuses to open.
        /// </summary>
        private void PropertyAttributeGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == attributeConvertToColumn)
            {
                var dwfProperty = (PropertyWrapper) propertyAttributeGridView.GetRow(e.RowHandle);
                var editInfo = (ButtonEditViewInfo) (e.Cell as GridCellInfo).ViewInfo;

                if (dwfProperty.InternalType == "BIM_Count" || dwfProperty.InternalType == DWFProperty.NotDisplayed)
                    editInfo.RightButtons[0].State = ObjectState.Disabled;
                else
                    editInfo.RightButtons[0].State = ObjectState.Normal;
            }
        }

        /// <summary>
        /// Drops the per-row lookup list once editing ends, so a stale list is never kept for
        /// another row.
        /// </summary>
        private void PropertyAttributeGridView_HiddenEditor(object sender, EventArgs e)
        {
            if (datasource != null) datasource = null;
        }

        /// <summary>
        /// Replaces the shared lookup from SetupPropertyGrid with a fresh one for the focused row,
        /// listing only units convertible from that row's current unit.
        /// </summary>
        private void
            PropertyAttributeGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            var view = sender as GridView;
            if (view == null || view.FocusedColumn != attributeConvertToColumn) return;

            // EditValueChanged is wired so that each pick is written to the row right away, not
            // only when the editor closes.
            var editor = new RepositoryItemLookUpEdit
            {
                ShowHeader = false,
                ValueMember = "AttributeColumnNewField",
                DisplayMember = "Description",
                NullText = string.Empty
            };
            editor.Columns.Add(new LookUpColumnInfo("Description"));
            editor.EditValueChanged += Edit_EditValueChanged;

            if (view.FocusedColumn == attributeConvertToColumn)
            {
                var wrapper = (PropertyWrapper) view.GetRow(view.FocusedRowHandle);
                var currentMeasurement = wrapper.CurrentMeasurement;
                // The low two bits of a Measurement value act as its dimension group; for example
                // a hypothetical value 6 gives 6 & 3 = 2, so only members whose value & 3 is also
                // 2 are offered.
                var measurementDimension = (int) currentMeasurement & 3;

                // A current unit with group 0 returns early, leaving e.RepositoryItem unchanged;
                // ShowingEditor already cancels editing for such rows.
                if (measurementDimension == 0) return;

                // Excludes the current unit itself and the zero-valued member, keeping only the
                // other members of the same group.
                var enumValues = Enum.GetValues(typeof(Measurement)).Cast<Measurement>()
                    .Where(x =>
                        x != currentMeasurement && (int) x != 0 && ((int) x & 3) == measurementDimension);
                datasource = new List<MeasurementLookupItem>();
                foreach (var enumValue in enumValues)
                    datasource.Add(new MeasurementLookupItem
                    {
                        Description = enumValue.ToString(),
                        AttributeColumnNewField = enumValue
                    });
                editor.DataSource = datasource;
                editor.DisplayMember = "Description";
                editor.DisplayMember = "AttributeColumnNewField";
                e.RepositoryItem = editor;
            }
        }

        /// <summary>
        /// Get requests map each unbound column to a wrapper member, and set requests write the
        /// Convert To or Unit value back into the wrapper.
        /// </summary>
        private void PropertyAttributeGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                var wrapper = (PropertyWrapper) e.Row;
                if (e.Column == attributeNameColumn) e.Value = wrapper.Name;

                if (e.Column == attributeUnitColumn) e.Value = wrapper.Units;

                if (e.Column == attributeDisplayColumn) e.Value = wrapper.InternalType;

                // Leaves the cell empty while no target is chosen, so the lookup shows its empty
                // NullText.
                if (e.Column == attributeConvertToColumn && wrapper.ConvertToMeasurement != Measurement.none)
                    e.Value = wrapper.ConvertToMeasurement;
            }
            else if (e.IsSetData)
            {
                if (e.Column == attributeConvertToColumn)
                {
                    // The incoming value may be an enum member or its text, so it is parsed back
                    // from its string form; a cleared cell is none.
                    var convertToMeas = (Measurement) Enum.Parse(typeof(Measurement), (e.Value ?? Measurement.none).ToString());
                    ((PropertyWrapper) e.Row).ConvertToMeasurement = convertToMeas;
                }
                else if (e.Column == attributeUnitColumn)
                {
                    ((PropertyWrapper) e.Row).Units = e.Value.ToString();
                }
            }
        }

        /// <summary>
        /// Builds the four unbound columns, all locked against moving, hiding, sorting and
        /// expression editing, and gives Convert To a default lookup listing every Measurement
        /// member.
        /// </summary>
        private void SetupPropertyGrid()
        {
            attributeNameColumn = new GridColumn
            {
                Caption = "Attribute",
                FieldName = "AttributeColumnField",
                Visible = true,
                VisibleIndex = 0,
                UnboundType = UnboundColumnType.String
            };

            attributeNameColumn.OptionsColumn.AllowMove = false;
            attributeNameColumn.OptionsColumn.AllowShowHide = false;
            attributeNameColumn.OptionsColumn.ShowInCustomizationForm = false;
            attributeNameColumn.OptionsColumn.ShowInExpressionEditor = false;
            attributeNameColumn.OptionsColumn.AllowSort = DefaultBoolean.False;

            attributeDisplayColumn = new GridColumn
            {
                Caption = "Display As",
                FieldName = "AttributeInternalTypeField",
                Name = "AttributeInternalType",
                Visible = true,
                VisibleIndex = 1,
                UnboundType = UnboundColumnType.String
            };

            attributeDisplayColumn.OptionsColumn.AllowMove = false;
            attributeDisplayColumn.OptionsColumn.AllowShowHide = false;
            attributeDisplayColumn.OptionsColumn.ShowInCustomizationForm = false;
            attributeDisplayColumn.OptionsColumn.ShowInExpressionEditor = false;
            attributeDisplayColumn.OptionsColumn.AllowSort = DefaultBoolean.False;

            attributeDisplayColumn = new GridColumn
            {
                Caption = "Display As",
                FieldName = "AttributeInternalTypeField",
                Name = "AttributeInternalType",
                Visible = true,
                VisibleIndex = 1,
                UnboundType = UnboundColumnType.String
            };

            attributeDisplayColumn.OptionsColumn.AllowMove = false;
            attributeDisplayColumn.OptionsColumn.AllowShowHide = false;
            attributeDisplayColumn.OptionsColumn.ShowInCustomizationForm = false;
            attributeDisplayColumn.OptionsColumn.ShowInExpressionEditor = false;
            attributeDisplayColumn.OptionsColumn.AllowSort = DefaultBoolean.False;

            attributeUnitColumn = new GridColumn
            {
                Caption = "Unit",
                FieldName = "AttributeUnitField",
                Name = "AttributeUnit",
                Visible = true,
                VisibleIndex = 1,
                UnboundType = UnboundColumnType.String
            };

            attributeUnitColumn.OptionsColumn.AllowMove = false;
            attributeUnitColumn.OptionsColumn.AllowShowHide = false;
            attributeUnitColumn.OptionsColumn.ShowInCustomizationForm = false;
            attributeUnitColumn.OptionsColumn.ShowInExpressionEditor = false;
            attributeUnitColumn.OptionsColumn.AllowSort = DefaultBoolean.False;

            // Default Convert To editor used for display; when a cell is actually edited,
            // CustomRowCellEditForEditing swaps in a filtered one.
            var repositoryItemLookUpEdit = new RepositoryItemLookUpEdit
            {
                ShowHeader = false,
                ValueMember = "AttributeColumnNewField",
                DisplayMember = "Description",
                ShowDropDown = ShowDropDown.SingleClick
            };
            repositoryItemLookUpEdit.Columns.Add(new LookUpColumnInfo("Description"));
            gridControl.RepositoryItems.Add(repositoryItemLookUpEdit);

            attributeConvertToColumn = new GridColumn
            {
                Caption = "Convert To",
                FieldName = "AttributeColumnNewField",
                Name = "NewAttributeUnit",
                Visible = true,
                VisibleIndex = 2,
                UnboundType = UnboundColumnType.String,
                ColumnEdit = repositoryItemLookUpEdit
            };

            attributeConvertToColumn.OptionsColumn.AllowMove = false;
            attributeConvertToColumn.OptionsColumn.AllowShowHide = false;
            attributeConvertToColumn.OptionsColumn.ShowInCustomizationForm = false;
            attributeConvertToColumn.OptionsColumn.ShowInExpressionEditor = false;
            attributeConvertToColumn.OptionsColumn.AllowSort = DefaultBoolean.False;

            var dataSourceList = new List<MeasurementLookupItem>();
            foreach (Measurement enumValue in Enum.GetValues(typeof(Measurement)))
                dataSourceList.Add(new MeasurementLookupItem
                {
                    Description = enumValue.ToString(),
                    AttributeColumnNewField = enumValue
                });

            repositoryItemLookUpEdit.DataSource = dataSourceList;
            repositoryItemLookUpEdit.NullText = string.Empty;

            propertyAttributeGridView.Columns.AddRange(new GridColumn[]
                {attributeNameColumn, attributeDisplayColumn, attributeUnitColumn, attributeConvertToColumn});
            // Keeps the drop-down buttons visible in every row, so CustomDrawCell's disabled state
            // can be seen without focusing a cell.
            propertyAttributeGridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        }

        /// <summary>
        /// SetRowCellValue sends the chosen value through the IsSetData branch of
        /// CustomUnboundColumnData and on into the wrapper's ConvertToMeasurement setter.
        /// </summary>
        private void Edit_EditValueChanged(object sender, EventArgs e)
        {
            var edit = (LookUpEdit) sender;
            propertyAttributeGridView.SetRowCellValue(propertyAttributeGridView.FocusedRowHandle, attributeConvertToColumn,
                edit.EditValue);
        }

        /// <summary>
        /// Only the Unit and Convert To columns can be edited; Attribute and Display As are
        /// read-only, and a focused row that is not a wrapper is refused.
        /// </summary>
        private void PropertyAttributeGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            var wrapper = propertyAttributeGridView.GetRow(propertyAttributeGridView.FocusedRowHandle) as PropertyWrapper;
            if (wrapper == null)
            {
                e.Cancel = true;
                return;
            }

            // Unit is editable on every row, including count and not-displayed ones.
            if (propertyAttributeGridView.FocusedColumn == attributeUnitColumn) return;

            if (propertyAttributeGridView.FocusedColumn == attributeConvertToColumn)
            {
                // Units whose dimension bits are zero have no compatible target, and count and not
                // displayed rows are not converted, so their editor never opens.
                if ((wrapper.CurrentMeasurement & (Measurement) 3) == 0 || wrapper.InternalType == "BIM_Count" || wrapper.InternalType == DWFProperty.NotDisplayed) e.Cancel = true;
            }
            else
            {
                // Any other column is treated as read-only.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it; nothing is converted and Converted stays
        /// as it was.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each wrapper with a chosen target is applied to the whole tree, with children handled by
        /// Convert and the root handled last.
        /// </summary>
        private void ChangeButton_Click(object sender, EventArgs e)
        {
            foreach (var propertyWrapper in dwfObjectProperties)
                if (propertyWrapper.ConvertToMeasurement != Measurement.none)
                {
                    Convert(rootDwfObject, propertyWrapper);
                    ConvertProperty(rootDwfObject, propertyWrapper);
                    Converted = true;
                }

            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Depth-first: each child's descendants are converted before the child itself, so every
        /// object below the argument is visited once per call.
        /// </summary>
        private void Convert(DWFObject dwfObject, PropertyWrapper propertyWrapper)
        {
            foreach (var child in dwfObject.Childrens)
            {
                Convert(child, propertyWrapper);
                ConvertProperty(child, propertyWrapper);
            }
        }

        /// <summary>
        /// Looks up the property by the wrapper's name, first on the object and then among its
        /// inherited properties; objects with neither are skipped.
        /// </summary>
        private void ConvertProperty(DWFObject dwfObject, PropertyWrapper propertyWrapper)
        {
            var prop = dwfObject.FindProperty(propertyWrapper.Name);
            if (prop == null)
            {
                prop = dwfObject.FindInheritedProperty(propertyWrapper.Name);
                if (prop == null)
                    return;
            }

            // Example: an internal value of 1.5 with a factor of 1000 becomes 1500, and Value
            // becomes the text 1500.00.
            prop.InternalValue *= propertyWrapper.MeasurementConversionFactor;
            // Units becomes the enum member's name, the same text the lookup shows as its
            // description.
            prop.Units = Enum.GetName(typeof(Measurement), propertyWrapper.ConvertToMeasurement);
            prop.Value = prop.InternalValue.ToString("f2");
        }

        /// <summary>
        /// Wraps a DWFProperty and holds the chosen target unit together with the factor that
        /// converts the current unit into that target.
        /// </summary>
        private class PropertyWrapper : INotifyPropertyChanged
        {
            private Measurement convertToMeasurement;


            private Measurement currentMeasurement;


            /// <summary>
            /// Stays 0 until a convertor is found for the current and target pair.
            /// </summary>
            private double propertyConversionFactor;


            private DWFProperty property;

            /// <summary>
            /// The current unit is derived from the property's own units when the wrapper is
            /// created.
            /// </summary>
            public PropertyWrapper(DWFProperty sourceProperty)
            {
                property = sourceProperty;
                currentMeasurement = property.GetMeasurement();
            }

            public string Name => property.Name;

            public string InternalType => property.InternalType;

            /// <summary>
            /// Writing Units changes the wrapped DWFProperty straight away, before Change or
            /// Cancel, and then works out the current unit again.
            /// </summary>
            public string Units
            {
                get => property.Units;
                set
                {
                    property.Units = value;
                    currentMeasurement = property.GetMeasurement();

                    var conversion = MeasurementConversionChart.Instance.GetConvertor(currentMeasurement,
                        convertToMeasurement);
                    // When the new unit cannot reach the chosen target, the target is cleared to
                    // none and the grid is told to refresh it.
                    if (conversion == null)
                    {
                        convertToMeasurement = Measurement.none;
                        RaisePropertyChanged("ConvertToMeasurement");
                        return;
                    }

                    // Otherwise the factor is recomputed, so the pending target now converts from
                    // the new unit.
                    propertyConversionFactor = conversion.ConversionFactor;
                    RaisePropertyChanged("CurrentMeasurement");
                }
            }

            public Measurement CurrentMeasurement => currentMeasurement;

            /// <summary>
            /// The setter ignores any target for which the chart has no convertor, keeping the
            /// previous target and factor unchanged.
            /// </summary>
            public Measurement ConvertToMeasurement
            {
                get => convertToMeasurement;
                set
                {
                    var conversion = MeasurementConversionChart.Instance.GetConvertor(currentMeasurement, value);
                    if (conversion != null)
                    {
                        convertToMeasurement = value;
                        propertyConversionFactor = conversion.ConversionFactor;
                    }
                }
            }

            /// <summary>
            /// The multiplier ConvertProperty applies to every matching property in the tree.
            /// </summary>
            public double MeasurementConversionFactor => propertyConversionFactor;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Copies nothing and notifies only when a handler is attached; the name passed is the
            /// member the grid should refresh.
            /// </summary>
            public void RaisePropertyChanged(string name)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
