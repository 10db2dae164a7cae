// Stand-in for DevExpress WinForms (not served by any registry here): the grid's view base, event arguments, options and view infos (DevExpress.XtraGrid.Views.*).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Utils
{
    /// <summary>When a grid cell opens its editor; both values open it on a click.</summary>
    public enum EditorShowMode
    {
        Default,
        MouseDownFocused
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>When editor buttons are drawn in cells: in the focused cell (Default) or always.</summary>
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways
    }

    /// <summary>A way of showing the grid's data; the grid draws through its MainView.</summary>
    public class BaseView : ISupportInitialize
    {
        private GridControl gridControl;

        internal BaseView()
        {
        }

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl != value)
                {
                    gridControl = value;
                    Bind();
                }
            }
        }

        public virtual void LayoutChanged()
        {
            gridControl?.Invalidate();
        }

        internal virtual void Bind()
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>Asks for (IsGetData) or hands over (IsSetData) the value of an unbound cell.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, object row, object value, bool isGetData)
        {
            Column = column;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; }

        public object Row { get; }

        public bool IsGetData { get; }

        public bool IsSetData
        {
            get { return !IsGetData; }
        }

        public object Value { get; set; }
    }

    /// <summary>Lets a handler change the look of one cell before it is drawn.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; }

        public AppearanceObject Appearance { get; }
    }

    /// <summary>Before a cell is drawn: change DisplayText or Cell's ViewInfo, or set Handled to draw nothing.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, string displayText, object cell)
        {
            RowHandle = rowHandle;
            Column = column;
            DisplayText = displayText;
            Cell = cell;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public string DisplayText { get; set; }

        public bool Handled { get; set; }

        public object Cell { get; }
    }

    /// <summary>Lets a handler give the cell about to be edited another editor.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        internal CustomRowCellEditEventArgs(RepositoryItem item)
        {
            RepositoryItem = item;
        }

        public RepositoryItem RepositoryItem { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Where the row for adding a new record is shown.</summary>
    public enum NewItemRowPosition
    {
        None,
        Bottom
    }

    public class GridOptionsBehavior
    {
        internal GridOptionsBehavior()
        {
        }

        /// <summary>Creates a column per data member when a source is bound to a view without columns.</summary>
        public bool AutoPopulateColumns { get; set; } = true;

        public bool Editable { get; set; } = true;

        public EditorShowMode EditorShowMode { get; set; }

        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsCustomization
    {
        internal GridOptionsCustomization()
        {
        }

        public bool AllowGroup { get; set; } = true;

        public bool AllowColumnMoving { get; set; } = true;

        public bool AllowFilter { get; set; } = true;

        public bool AllowQuickHideColumns { get; set; } = true;

        public bool AllowRowSizing { get; set; }

        public bool AllowSort { get; set; } = true;
    }

    /// <summary>Context menu settings (the stand-in shows no grid menus).</summary>
    public class GridOptionsMenu
    {
        internal GridOptionsMenu()
        {
        }

        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool EnableGroupPanelMenu { get; set; } = true;

        public bool ShowAutoFilterRowItem { get; set; } = true;

        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;

        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public class GridOptionsView
    {
        internal GridOptionsView()
        {
        }

        public bool ShowGroupPanel { get; set; } = true;

        /// <summary>The narrow column at the left that marks the focused row and the new row.</summary>
        public bool ShowIndicator { get; set; } = true;

        public bool ShowAutoFilterRow { get; set; }

        public bool ShowGroupExpandCollapseButtons { get; set; } = true;

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>Bottom adds a "Click here to add a new row" row whose first edit adds a record.</summary>
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What the view last laid out: one entry in RowsInfo per row handle.</summary>
    public class GridViewInfo
    {
        internal GridViewInfo()
        {
        }

        public List<GridRowInfo> RowsInfo { get; } = new List<GridRowInfo>();
    }

    public class GridRowInfo
    {
        internal GridRowInfo(ObjectState state)
        {
            State = state;
        }

        public ObjectState State { get; }
    }

    /// <summary>A cell being drawn; ViewInfo paints its value (a ButtonEditViewInfo for combo and lookup columns).</summary>
    public class GridCellInfo
    {
        internal GridCellInfo(BaseEditViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public BaseEditViewInfo ViewInfo { get; }
    }
}
