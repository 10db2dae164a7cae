// Stand-in for DevExpress WinForms (not served by any registry here): the ribbon form, ribbon control, pages, groups and application menu (DevExpress.XtraBars.Ribbon).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles
    {
        Default,
        Large,
        SmallWithText
    }

    public enum RibbonControlStyle
    {
        Office2013
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Above
    }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonPage
    {
        private bool visible = true;

        internal RibbonControl Owner { get; set; }

        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();

        public string Name { get; set; }

        public string Text { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Owner?.Invalidate(); }
        }
    }

    public class RibbonPageGroup
    {
        private bool visible = true;

        internal RibbonControl Owner { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public string Name { get; set; }

        public string Text { get; set; }

        public bool ShowCaptionButton { get; set; }

        public bool AllowTextClipping { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Owner?.Invalidate(); }
        }
    }

    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar()
        {
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>
    /// The ribbon: the quick access toolbar on top, then the application button, the page tabs and
    /// the page header items, then the selected page's groups with a button per item. Hidden pages,
    /// groups and items are left out; a drop-down button's arrow part opens its DropDownControl.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private const int ToolbarHeight = 26;
        private const int TabHeight = 24;
        private const int Arrow = 12;
        private readonly List<Hit> hits = new List<Hit>();
        private readonly List<Tuple<Rectangle, string>> frames = new List<Tuple<Rectangle, string>>();
        private RibbonPage selectedPage;
        private Rectangle hot;

        /// <summary>
        /// The height is fixed at 146 and the control docks to the top, whereas the DevExpress
        /// ribbon works out its own height from its skin and content.
        /// </summary>
        public RibbonControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Dock = DockStyle.Top;
            Height = 146;
            Items = new BarItems(this);
            ExpandCollapseItem = new BarButtonItem();
        }

        public BarItems Items { get; }

        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();

        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();

        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();

        public BarButtonItem ExpandCollapseItem { get; }

        public ApplicationMenu ApplicationButtonDropDownControl { get; set; }

        public string ApplicationButtonText { get; set; }

        public BarAndDockingController Controller { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>
        /// RibbonStyle, ShowExpandCollapseButton, ShowToolbarCustomizeItem and ToolbarLocation are
        /// only stored in this stub. The quick access toolbar is always drawn on top, and no
        /// expand/collapse or customize button is drawn. DevExpress applies each of these settings;
        /// for example, a Below location puts the toolbar under the ribbon.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }

        public DefaultBoolean ShowExpandCollapseButton { get; set; }

        public bool ShowToolbarCustomizeItem { get; set; }

        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>The page whose groups are shown: the chosen one while it is visible, else the first visible page.</summary>
        public RibbonPage SelectedPage
        {
            get { return selectedPage != null && selectedPage.Visible && Pages.Contains(selectedPage) ? selectedPage : Pages.FirstOrDefault(p => p.Visible); }
            set { selectedPage = value; Invalidate(); }
        }

        private Size SmallGlyph => Controller?.PropertiesBar.DefaultGlyphSize ?? new Size(16, 16);

        private Size LargeGlyph => Controller?.PropertiesBar.DefaultLargeGlyphSize ?? new Size(32, 32);

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Invalidate();
        }

        /// <summary>
        /// The stub paints everything itself with system colors and the BarPainter accent, whereas
        /// in DevExpress the active skin gives the ribbon its look.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Arrange();
            g.Clear(BackColor);
            var top = ToolbarHeight + TabHeight;
            g.FillRectangle(SystemBrushes.Window, 0, top, Width, Height - top);
            g.DrawLine(SystemPens.ControlDark, 0, top - 1, Width, top - 1);
            g.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
            foreach (var frame in frames)
            {
                var r = frame.Item1;
                g.DrawLine(SystemPens.ControlLight, r.Right, r.Top + 4, r.Right, r.Bottom - 4);
                BarPainter.DrawText(g, frame.Item2, Font, new Rectangle(r.X, r.Bottom - Font.Height - 6, r.Width, Font.Height + 4), SystemColors.GrayText, true, TextFormatFlags.HorizontalCenter);
            }

            foreach (var hit in hits)
            {
                PaintHit(g, hit);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var bounds = hits.FirstOrDefault(h => h.Bounds.Contains(e.Location))?.Bounds ?? Rectangle.Empty;
            if (bounds != hot)
            {
                hot = bounds;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot = Rectangle.Empty;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Arrange();
            var hit = hits.FirstOrDefault(h => h.Bounds.Contains(e.Location));
            if (e.Button != MouseButtons.Left || hit == null)
            {
                return;
            }

            var below = PointToScreen(new Point(hit.Bounds.Left, hit.Bounds.Bottom));
            var menu = (hit.Item as BarButtonItem)?.DropDownControl;
            if (hit.Page != null)
            {
                SelectedPage = hit.Page;
            }
            else if (hit.Item == null)
            {
                ApplicationButtonDropDownControl?.Show(this, below);
            }
            else if (hit.Drop.Contains(e.Location) && menu != null && hit.Item.Enabled)
            {
                menu.Show(this, below);
            }
            else
            {
                hit.Item.PerformClick();
            }
        }

        /// <summary>Works out where every button, tab and group goes.</summary>
        private void Arrange()
        {
            hits.Clear();
            frames.Clear();
            var x = 4;
            foreach (var link in Toolbar.ItemLinks.Links.Where(l => l.Item.IsShown))
            {
                x = AddSmall(link.Item, x, 2) + 2;
            }

            var appWidth = BarPainter.TextWidth(ApplicationButtonText, Font) + 28;
            hits.Add(new Hit { Bounds = new Rectangle(0, ToolbarHeight, appWidth, TabHeight) });
            x = appWidth + 4;
            foreach (var page in Pages)
            {
                page.Owner = this;
                page.Groups.ForEach(group => group.Owner = this);
                if (page.Visible)
                {
                    var width = BarPainter.TextWidth(page.Text, Font) + 24;
                    hits.Add(new Hit { Page = page, Bounds = new Rectangle(x, ToolbarHeight + 2, width, TabHeight - 2) });
                    x += width;
                }
            }

            var right = Width - 4;
            foreach (var link in PageHeaderItemLinks.Links.Where(l => l.Item.IsShown).Reverse())
            {
                right -= SmallWidth(link.Item) + 2;
                AddSmall(link.Item, right, ToolbarHeight + 1);
            }

            var top = ToolbarHeight + TabHeight;
            var bottom = Height - Font.Height - 10;
            x = 4;
            foreach (var group in SelectedPage?.Groups.Where(g => g.Visible) ?? Enumerable.Empty<RibbonPageGroup>())
            {
                var column = x + 3;
                var row = 0;
                var columnWidth = 0;
                foreach (var link in group.ItemLinks.Links.Where(l => l.Item.IsShown))
                {
                    var item = link.Item;
                    var large = item.RibbonStyle != RibbonItemStyles.SmallWithText;
                    if (row > 0 && (row == 3 || link.BeginGroup || large))
                    {
                        column += columnWidth + 3;
                        row = columnWidth = 0;
                    }

                    if (large)
                    {
                        var width = Math.Max(LargeGlyph.Width + 12, Lines(item).Max(l => BarPainter.TextWidth(l, Font)) + (HasArrow(item) ? Arrow : 0) + 8);
                        var bounds = new Rectangle(column, top + 3, width, bottom - top - 3);
                        var drop = HasArrow(item) ? Rectangle.FromLTRB(bounds.Left, bounds.Top + LargeGlyph.Height + 6, bounds.Right, bounds.Bottom) : Rectangle.Empty;
                        hits.Add(new Hit { Item = item, Bounds = bounds, Drop = drop, Large = true });
                        column += width + 3;
                    }
                    else
                    {
                        columnWidth = Math.Max(columnWidth, AddSmall(item, column, top + 3 + row++ * 22) - column);
                    }
                }

                var groupWidth = Math.Max(column + columnWidth - x + 3, BarPainter.TextWidth(group.Text, Font) + 16);
                frames.Add(Tuple.Create(new Rectangle(x, top, groupWidth, Height - top - 1), group.Text));
                x += groupWidth + 2;
            }
        }

        private static bool HasArrow(BarItem item)
        {
            return (item as BarButtonItem)?.ButtonStyle == BarButtonStyle.DropDown;
        }

        private int SmallWidth(BarItem item)
        {
            return SmallGlyph.Width + BarPainter.TextWidth(item.Caption, Font) + 12 + (HasArrow(item) ? Arrow : 0);
        }

        /// <summary>Adds a small button (glyph and caption) at x, y and returns its right edge.</summary>
        private int AddSmall(BarItem item, int x, int y)
        {
            var bounds = new Rectangle(x, y, SmallWidth(item), 22);
            var drop = HasArrow(item) ? Rectangle.FromLTRB(bounds.Right - Arrow, y, bounds.Right, bounds.Bottom) : Rectangle.Empty;
            hits.Add(new Hit { Item = item, Bounds = bounds, Drop = drop });
            return bounds.Right;
        }

        /// <summary>A large button's caption on at most two lines, split where the longer line is shortest.</summary>
        private string[] Lines(BarItem item)
        {
            var words = item.Caption.Split(' ');
            return Enumerable.Range(1, words.Length - 1)
                .Select(i => new[] { string.Join(" ", words.Take(i)), string.Join(" ", words.Skip(i)) })
                .Concat(new[] { new[] { item.Caption } })
                .OrderBy(lines => lines.Max(l => BarPainter.TextWidth(l, Font)))
                .First();
        }

        private void PaintHit(Graphics g, Hit hit)
        {
            var r = hit.Bounds;
            var item = hit.Item;
            if (r == hot && item?.Enabled != false && hit.Page == null)
            {
                BarPainter.DrawHot(g, r);
                if (!hit.Drop.IsEmpty)
                {
                    BarPainter.DrawHot(g, hit.Drop);
                }
            }

            if (hit.Page != null)
            {
                var selected = hit.Page == SelectedPage;
                if (selected)
                {
                    g.FillRectangle(SystemBrushes.Window, r.X, r.Y, r.Width, r.Height + 1);
                    g.DrawLines(SystemPens.ControlDark, new[] { new Point(r.X, r.Bottom), r.Location, new Point(r.Right, r.Y), new Point(r.Right, r.Bottom) });
                }

                BarPainter.DrawText(g, hit.Page.Text, Font, r, selected ? BarPainter.Accent : ForeColor, true, TextFormatFlags.HorizontalCenter);
            }
            else if (item == null)
            {
                using (var brush = new SolidBrush(r == hot ? ControlPaint.Light(BarPainter.Accent) : BarPainter.Accent))
                {
                    g.FillRectangle(brush, r);
                }

                BarPainter.DrawText(g, ApplicationButtonText, Font, r, Color.White, true, TextFormatFlags.HorizontalCenter);
            }
            else if (hit.Large)
            {
                var glyph = new Rectangle(r.X + (r.Width - LargeGlyph.Width) / 2, r.Y + 3, LargeGlyph.Width, LargeGlyph.Height);
                BarPainter.DrawGlyph(g, item.LargeGlyph ?? item.Glyph, glyph, item.Enabled);
                var lines = Lines(item);
                for (var i = 0; i < lines.Length; i++)
                {
                    var arrow = i == lines.Length - 1 && !hit.Drop.IsEmpty ? Arrow : 0;
                    var line = new Rectangle(r.X, glyph.Bottom + 3 + i * Font.Height, r.Width - arrow, Font.Height);
                    BarPainter.DrawText(g, lines[i], Font, line, ForeColor, item.Enabled, TextFormatFlags.HorizontalCenter);
                    if (arrow > 0)
                    {
                        BarPainter.DrawArrow(g, line.Right + Arrow / 2 - 2, line.Y + line.Height / 2, item.Enabled);
                    }
                }
            }
            else
            {
                BarPainter.DrawGlyph(g, item.Glyph ?? item.LargeGlyph, new Rectangle(new Point(r.X + 3, r.Y + (r.Height - SmallGlyph.Height) / 2), SmallGlyph), item.Enabled);
                var text = Rectangle.FromLTRB(r.X + SmallGlyph.Width + 7, r.Top, r.Right - (hit.Drop.IsEmpty ? 2 : Arrow), r.Bottom);
                BarPainter.DrawText(g, item.Caption, Font, text, ForeColor, item.Enabled, TextFormatFlags.Left);
                if (!hit.Drop.IsEmpty)
                {
                    BarPainter.DrawArrow(g, hit.Drop.X + hit.Drop.Width / 2, hit.Drop.Y + hit.Drop.Height / 2, item.Enabled);
                }
            }
        }

        /// <summary>A clickable area: an item's button, a page tab (Page) or the application button (neither).</summary>
        private sealed class Hit
        {
            internal Rectangle Bounds;
            internal Rectangle Drop;
            internal BarItem Item;
            internal RibbonPage Page;
            internal bool Large;
        }
    }

    public class MenuAppearance
    {
        internal MenuAppearance()
        {
            Menu.BackColor = SystemColors.Window;
            Menu.Options.UseBackColor = true;
        }

        public AppearanceObject Menu { get; } = new AppearanceObject();
    }

    /// <summary>
    /// The menu of the application ("File") button: its items on the left, the right pane container
    /// beside them and the bottom pane container below, in one popup.
    /// </summary>
    public class ApplicationMenu : PopupMenu
    {
        private readonly List<Button> buttons = new List<Button>();
        private ToolStripDropDown dropDown;
        private ToolStripControlHost host;
        private Surface surface;

        public ApplicationMenu(IContainer container)
            : base(container)
        {
        }

        public BarItemLinkCollection ItemLinks => Links;

        public PopupControlContainer RightPaneControlContainer { get; set; }

        public PopupControlContainer BottomPaneControlContainer { get; set; }

        public int RightPaneWidth { get; set; } = 200;

        public bool ShowRightPane { get; set; }

        public MenuAppearance MenuAppearance { get; } = new MenuAppearance();

        public void HidePopup()
        {
            dropDown?.Close();
        }

        /// <summary>
        /// In this stub the menu is a WinForms ToolStripDropDown holding one flat Button per shown
        /// item, and the buttons are disposed and rebuilt each time the menu opens. DevExpress
        /// draws its application menu as its own popup.
        /// </summary>
        internal override void Show(Control owner, Point screenPoint)
        {
            if (dropDown == null)
            {
                surface = new Surface { BorderStyle = BorderStyle.FixedSingle };
                host = new ToolStripControlHost(surface) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
                dropDown = new ToolStripDropDown { Padding = Padding.Empty };
                dropDown.Items.Add(host);
            }

            // The panes keep the font they were laid out with, not the drop-down's own.
            surface.Font = owner?.Font ?? Control.DefaultFont;
            surface.BackColor = MenuAppearance.Menu.BackColor;
            buttons.ForEach(b => b.Dispose());
            buttons.Clear();
            var y = 3;
            foreach (var link in Links.Links.Where(l => l.Item.IsShown))
            {
                var item = link.Item;
                y += link.BeginGroup && buttons.Count > 0 ? 6 : 0;
                var button = new Button
                {
                    Text = item.Caption,
                    Image = item.LargeGlyph ?? item.Glyph,
                    Enabled = item.Enabled,
                    FlatStyle = FlatStyle.Flat,
                    TextAlign = ContentAlignment.MiddleLeft,
                    ImageAlign = ContentAlignment.MiddleLeft,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    Bounds = new Rectangle(3, y, Math.Max(180, BarPainter.TextWidth(item.Caption, surface.Font) + 60), 40)
                };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (s, e) =>
                {
                    HidePopup();
                    item.PerformClick();
                };
                buttons.Add(button);
                y += 40;
            }

            var left = buttons.Select(b => b.Right).DefaultIfEmpty(180).Max() + 3;
            buttons.ForEach(b => b.Width = left - 6);
            surface.Controls.AddRange(buttons.ToArray());
            var right = ShowRightPane ? RightPaneControlContainer : null;
            var bottom = BottomPaneControlContainer;
            var height = Math.Max(y + 3, right?.Height ?? 0);
            var width = left + (right == null ? 0 : RightPaneWidth) + 2;
            Place(right, new Rectangle(left, 0, RightPaneWidth, height));
            Place(bottom, bottom == null ? Rectangle.Empty : new Rectangle(width - bottom.Width - 6, height + 3, bottom.Width, bottom.Height));
            surface.Size = new Size(width, height + (bottom == null ? 0 : bottom.Height + 6) + 2);
            host.Size = surface.Size;
            dropDown.Show(screenPoint);
            surface.Location = Point.Empty;
        }

        private void Place(Control pane, Rectangle bounds)
        {
            if (pane != null)
            {
                pane.Parent = surface;
                pane.Bounds = bounds;
                pane.Visible = true;
            }
        }

        /// <summary>The popup's content; the drop-down sizes its host to this panel's own size.</summary>
        private sealed class Surface : Panel
        {
            public override Size GetPreferredSize(Size proposedSize)
            {
                return Size;
            }
        }
    }
}
