// Stand-in for DevExpress WinForms (not served by any registry here): tree list layout (header, indicator, rows, column bounds) and the header painter (DevExpress.XtraTreeList.ViewInfo).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class ColumnInfo
    {
        internal ColumnInfo(TreeListColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
            CaptionRect = new Rectangle(bounds.X + 4, bounds.Y, Math.Max(0, bounds.Width - 8), bounds.Height);
        }

        public Rectangle Bounds { get; }
        public Rectangle CaptionRect { get; set; }
        internal TreeListColumn Column { get; }
    }

    public class TreeListViewRects
    {
        internal TreeListViewRects()
        {
        }

        /// <summary>The area inside the border, less the scroll bar.</summary>
        public Rectangle Client { get; internal set; }

        /// <summary>Width of the row indicator at the left (0 when hidden).</summary>
        public int IndicatorWidth { get; internal set; }
    }

    public class TreeListColumnsInfo
    {
        internal TreeListColumnsInfo()
        {
        }

        public ColumnInfo this[TreeListColumn column] => Items.Find(info => info.Column == column);

        internal List<ColumnInfo> Items { get; private set; } = new List<ColumnInfo>();

        internal void Set(List<ColumnInfo> items) => Items = items;
    }

    public class TreeListViewInfo
    {
        internal const int LevelIndent = 18;
        private readonly TreeList treeList;

        internal TreeListViewInfo(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListViewRects ViewRects { get; } = new TreeListViewRects();

        public TreeListAppearanceCollection PaintAppearance => treeList.Appearance.WithDefaults();

        public TreeListColumnsInfo ColumnsInfo
        {
            get
            {
                Calc();
                return Columns;
            }
        }

        internal TreeListColumnsInfo Columns { get; } = new TreeListColumnsInfo();
        internal int RowHeight { get; private set; }
        internal Rectangle Header { get; private set; }
        internal Rectangle Rows { get; private set; }
        internal int FullRows => Math.Max(1, Rows.Height / RowHeight);

        public TreeListHitInfo GetHitTest(Point point) => treeList.CalcHitInfo(point);

        internal void Calc()
        {
            var bar = treeList.ScrollBar;
            var client = Rectangle.Inflate(treeList.ClientRectangle, -1, -1);
            client.Width = Math.Max(0, client.Width - (bar != null && bar.Visible ? bar.Width : 0));
            ViewRects.Client = client;
            ViewRects.IndicatorWidth = treeList.OptionsView.ShowIndicator ? treeList.IndicatorWidth : 0;
            // Row height in this stub comes only from the font, with a floor of 18 pixels, whereas
            // DevExpress also honours its RowHeight setting.
            RowHeight = Math.Max(18, treeList.Font.Height + 5);
            Header = new Rectangle(client.X, client.Y, client.Width, treeList.OptionsView.ShowColumns ? RowHeight + 2 : 0);
            Rows = Rectangle.FromLTRB(client.X, Header.Bottom, client.Right, Math.Max(Header.Bottom, client.Bottom));

            // The visible columns share the width right of the indicator in proportion to their widths.
            var visible = treeList.Columns.GetVisible();
            // Columns here always stretch to fill the width, whereas DevExpress stretches them
            // only while OptionsView.AutoWidth is on.
            var left = client.X + ViewRects.IndicatorWidth;
            var available = Math.Max(0, client.Right - left);
            var total = 0L;
            visible.ForEach(column => total += Math.Max(1, column.Width));
            var items = new List<ColumnInfo>();
            var sum = 0L;
            var x = left;
            foreach (var column in visible)
            {
                sum += Math.Max(1, column.Width);
                var right = left + (int)(available * sum / total);
                items.Add(new ColumnInfo(column, Rectangle.FromLTRB(x, client.Y, right, Header.Bottom)));
                x = right;
            }

            Columns.Set(items);
        }
    }

    public class HeaderObjectPainter
    {
        private readonly Graphics graphics;
        private readonly Font font;

        internal HeaderObjectPainter(Graphics graphics, Font font)
        {
            this.graphics = graphics;
            this.font = font;
        }

        public void DrawObject(ColumnInfo info)
        {
            DrawBackground(graphics, info.Bounds);
            TextRenderer.DrawText(graphics, info.Column.Caption, font, info.CaptionRect, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// In this stub, headers are drawn flat with system brushes and pens, whereas DevExpress
        /// paints them with the current skin or paint style.
        /// </summary>
        internal static void DrawBackground(Graphics graphics, Rectangle r)
        {
            if (r.Width > 0 && r.Height > 0)
            {
                graphics.FillRectangle(SystemBrushes.Control, r);
                graphics.DrawLines(SystemPens.ControlLightLight, new[] { new Point(r.Left, r.Bottom - 1), r.Location, new Point(r.Right - 1, r.Top) });
                graphics.DrawLines(SystemPens.ControlDark, new[] { new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1), new Point(r.Left, r.Bottom - 1) });
            }
        }
    }
}
