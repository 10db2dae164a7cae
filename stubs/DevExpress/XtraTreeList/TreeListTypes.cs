// Stand-in for DevExpress WinForms (not served by any registry here): tree list options, appearances, selection, hit info, painters and event arguments (DevExpress.XtraTreeList).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public enum LineStyle
    {
        /// <summary>
        /// Only one line style is declared in this stub; the DevExpress LineStyle enum has several
        /// more values.
        /// </summary>
        Percent50
    }

    /// <summary>
    /// Only some hit kinds are declared in this stub; the DevExpress HitInfoType enum has more, for
    /// parts of the tree list that are left out here.
    /// </summary>
    public enum HitInfoType
    {
        None,
        Button,
        Cell,
        Row,
        RowIndicator,
        RowIndicatorEdge,
        RowPreview,
        Column,
        ColumnButton,
        ColumnEdge
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(Point point)
        {
            MousePoint = point;
        }

        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Point MousePoint { get; }
    }

    public class TreeListOptionsView
    {
        internal TreeListOptionsView()
        {
        }

        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;

        public bool ShowCheckBoxes { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        internal TreeListOptionsBehavior()
        {
        }

        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        internal TreeListOptionsSelection()
        {
        }

        public bool MultiSelect { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        internal TreeListAppearanceCollection()
        {
        }

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        internal TreeListAppearanceCollection WithDefaults()
        {
            var result = new TreeListAppearanceCollection();
            // The fallback back colors here are fixed values, while DevExpress takes the default
            // paint colors from the active skin or paint style.
            Fill(result.FocusedRow, FocusedRow, Color.FromArgb(186, 211, 245));
            Fill(result.SelectedRow, SelectedRow, Color.FromArgb(214, 228, 248));
            Fill(result.HideSelectionRow, HideSelectionRow, Color.FromArgb(222, 222, 222));
            result.FocusedCell.Assign(FocusedCell);
            return result;
        }

        internal static void Merge(AppearanceObject target, AppearanceObject layer)
        {
            if (layer.Options.UseBackColor)
            {
                target.BackColor = layer.BackColor;
            }
        }

        private static void Fill(AppearanceObject target, AppearanceObject source, Color backColor)
        {
            target.Assign(source);
            if (!target.Options.UseBackColor)
            {
                target.BackColor = backColor;
                target.Options.UseBackColor = true;
            }
        }
    }

    public class TreeListSelection
    {
        private readonly HashSet<TreeListNode> nodes = new HashSet<TreeListNode>();
        private readonly Action changed;

        internal TreeListSelection(Action changed)
        {
            this.changed = changed;
        }

        public int Count => nodes.Count;
        public bool Contains(TreeListNode node) => node != null && nodes.Contains(node);

        public void Clear()
        {
            nodes.Clear();
            changed();
        }

        public void Add(TreeListNode node)
        {
            if (node != null && nodes.Add(node))
            {
                changed();
            }
        }

        public void Remove(TreeListNode node)
        {
            if (node != null && nodes.Remove(node))
            {
                changed();
            }
        }

        /// <summary>Makes the node the only selected one.</summary>
        public void Set(TreeListNode node)
        {
            nodes.Clear();
            Add(node);
            changed();
        }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeExpandEventArgs : EventArgs
    {
        internal BeforeExpandEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
        public bool CanExpand { get; set; } = true;
    }

    /// <summary>
    /// In this stub the arguments carry only CanCollapse, unlike DevExpress, which also gives the
    /// node that is about to collapse.
    /// </summary>
    public class BeforeCollapseEventArgs : EventArgs
    {
        internal BeforeCollapseEventArgs()
        {
        }

        public bool CanCollapse { get; set; } = true;
    }

    /// <summary>
    /// DevExpress also gives the previously focused node as OldNode; in this stub only the newly
    /// focused node is passed.
    /// </summary>
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        internal FocusedNodeChangedEventArgs(TreeListNode node)
        {
            Node = node;
        }

        /// <summary>The newly focused node (null when the tree became empty).</summary>
        public TreeListNode Node { get; }
    }

    public class VirtualTreeGetChildNodesInfo : EventArgs
    {
        internal VirtualTreeGetChildNodesInfo(object node)
        {
            Node = node;
        }

        public object Node { get; }
        public IList Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo : EventArgs
    {
        internal VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }

    /// <summary>A cell about to be painted (its background is already filled); set Handled when it is drawn.</summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        internal CustomDrawNodeCellEventArgs(Graphics graphics, TreeListColumn column, Rectangle bounds, AppearanceObject appearance, BaseEditViewInfo editViewInfo)
        {
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            Column = column;
            Bounds = bounds;
            Appearance = appearance;
            EditViewInfo = editViewInfo;
        }

        public Graphics Graphics { get; }
        public GraphicsCache Cache { get; }
        public TreeListColumn Column { get; }
        public Rectangle Bounds { get; }
        public object CellValue { get; internal set; }
        public string CellText { get; internal set; }
        public AppearanceObject Appearance { get; }

        public bool Focused { get; internal set; }

        public BaseEditViewInfo EditViewInfo { get; }

        public bool Handled { get; set; }
    }

    public class CustomDrawColumnHeaderEventArgs : EventArgs
    {
        internal CustomDrawColumnHeaderEventArgs(Graphics graphics, ColumnInfo info, HeaderObjectPainter painter)
        {
            Graphics = graphics;
            ObjectArgs = info;
            Painter = painter;
        }

        public Graphics Graphics { get; }
        public ColumnInfo ObjectArgs { get; }
        public HeaderObjectPainter Painter { get; }
        public TreeListColumn Column => ObjectArgs.Column;
        public Rectangle Bounds => ObjectArgs.Bounds;
        public bool Handled { get; set; }
    }

    public class TreeListPainter
    {
        internal TreeListPainter()
        {
        }

        public TreeListPaintHelper DefaultPaintHelper { get; } = new TreeListPaintHelper();
    }

    public class TreeListPaintHelper
    {
        internal TreeListPaintHelper()
        {
        }

        public void DrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            e.EditViewInfo.DisplayText = e.CellText;
            e.EditViewInfo.EditValue = e.CellValue;
            e.Appearance.FillBackground(e.Graphics, e.Bounds);
            e.EditViewInfo.Paint(e.Graphics, e.Appearance);
        }
    }
}
