// Stand-in for DevExpress WinForms (not served by any registry here): bar items, item links, popup menus, the bar manager and its controller (DevExpress.XtraBars).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public enum BarButtonStyle
    {
        Default,
        DropDown
    }

    public enum BarDockStyle
    {
        None,
        Bottom
    }

    [Flags]
    public enum BarCanDockStyle
    {
        None = 0,
        Bottom = 8
    }

    /// <summary>A command. Wherever it is shown, a click raises ItemClick unless it is disabled or hidden.</summary>
    public class BarItem
    {
        private string caption = string.Empty;
        private Image glyph;
        private Image largeGlyph;
        private bool enabled = true;
        private BarItemVisibility visibility;

        /// <summary>The control that shows the item (the ribbon) and is repainted when it changes.</summary>
        internal Control Host { get; set; }

        /// <summary>The link lists (groups, toolbars, menus) the item was added to.</summary>
        internal List<BarItemLinkCollection> Owners { get; } = new List<BarItemLinkCollection>();

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Changed(); }
        }

        public string Description { get; set; }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; Changed(); }
        }

        public Image LargeGlyph
        {
            get { return largeGlyph; }
            set { largeGlyph = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Changed(); }
        }

        public RibbonItemStyles RibbonStyle { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        internal bool IsShown => visibility != BarItemVisibility.Never;

        internal void PerformClick()
        {
            if (enabled && IsShown)
            {
                ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        /// <summary>Takes the item out of every group, toolbar and menu it was added to.</summary>
        internal void Detach()
        {
            foreach (var owner in Owners.ToArray())
            {
                owner.Links.RemoveAll(l => l.Item == this);
            }

            Owners.Clear();
        }

        private void Changed() => Host?.Invalidate();
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonStyle ButtonStyle { get; set; }

        /// <summary>The menu offered by the arrow part of a drop-down button.</summary>
        public PopupMenu DropDownControl { get; set; }
    }

    public class BarButtonGroup : BarItem
    {
    }

    internal sealed class BarLink
    {
        internal BarItem Item;
        internal bool BeginGroup;
    }

    /// <summary>The items shown by a page group, toolbar or menu, in order; BeginGroup starts a new section.</summary>
    public class BarItemLinkCollection
    {
        internal BarItemLinkCollection()
        {
        }

        internal List<BarLink> Links { get; } = new List<BarLink>();

        public void Add(BarItem item)
        {
            Add(item, false);
        }

        /// <summary>
        /// Returns nothing, whereas DevExpress's Add gives back the new BarItemLink; adding the
        /// same item again still adds a second link, but the item lists this collection as an owner
        /// only once.
        /// </summary>
        public void Add(BarItem item, bool beginGroup)
        {
            Links.Add(new BarLink { Item = item, BeginGroup = beginGroup });
            if (!item.Owners.Contains(this))
            {
                item.Owners.Add(this);
            }

            item.Host?.Invalidate();
        }
    }

    /// <summary>All items of a ribbon or bar manager; removing one takes it out of every menu it was in.</summary>
    public class BarItems : Collection<BarItem>
    {
        private readonly Control host;

        internal BarItems(Control host)
        {
            this.host = host;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Host = host ?? item.Host;
            host?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.Detach();
            host?.Invalidate();
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        internal BarItem Item { get; }
    }

    /// <summary>A context menu whose entries raise their items' ItemClick.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip strip;
        private int mergedPersistInfo;

        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container)
        {
            container?.Add(this);
        }

        public string Name { get; set; }

        public RibbonControl Ribbon { get; set; }

        public BarManager Manager { get; set; }

        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        internal BarItemLinkCollection Links { get; } = new BarItemLinkCollection();

        public void AddItem(BarItem item)
        {
            Links.Add(item);
        }

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            Manager = Manager ?? manager;
            Show(manager?.Form, screenPoint);
        }

        internal virtual void Show(Control owner, Point screenPoint)
        {
            for (; mergedPersistInfo < LinksPersistInfo.Count; mergedPersistInfo++)
            {
                Links.Add(LinksPersistInfo[mergedPersistInfo].Item);
            }

            strip?.Dispose();
            strip = new ContextMenuStrip();
            foreach (var link in Links.Links)
            {
                var item = link.Item;
                if (!item.IsShown)
                {
                    continue;
                }

                if (link.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }

                var entry = new ToolStripMenuItem(item.Caption, item.Glyph) { Enabled = item.Enabled };
                entry.Click += (s, e) => item.PerformClick();
                strip.Items.Add(entry);
            }

            if (strip.Items.Count > 0)
            {
                strip.Show(screenPoint);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>
        /// Empty here, whereas DevExpress builds the menu's links from LinksPersistInfo when
        /// initialization ends; this stub adds those entries in Show instead, and the running index
        /// stops any entry from being added twice.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>A panel shown inside a popup (the application menu's right and bottom panes).</summary>
    public class PopupControlContainer : PanelControl
    {
        public PopupControlContainer(IContainer container)
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            container?.Add(this);
        }

        public AppearanceObject Appearance { get; }

        public RibbonControl Ribbon { get; set; }
    }

    public class BarOptions
    {
        internal BarOptions()
        {
        }

        public bool AllowQuickCustomization { get; set; } = true;

        public bool DrawDragBorder { get; set; } = true;

        public bool UseWholeRow { get; set; }
    }

    /// <summary>A bar of the bar manager (here only the empty status bar).</summary>
    public class Bar
    {
        public string BarName { get; set; }

        public string Text { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    /// <summary>A strip along one form edge where bars dock (the bottom one holds the empty status bar).</summary>
    public class BarDockControl : Control
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>
        /// Bars, dock controls and the status bar are only held in these members; nothing docks or
        /// draws them, while DevExpress's bar manager puts its bars on the form.
        /// </summary>
        public List<Bar> Bars { get; } = new List<Bar>();

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        public BarItems Items { get; } = new BarItems(null);

        public BarAndDockingController Controller { get; set; }

        public Docking.DockManager DockManager { get; set; }

        public Control Form { get; set; }

        public int MaxItemId { get; set; }

        public Bar StatusBar { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class BarPropertiesBar
    {
        internal BarPropertiesBar()
        {
        }

        public bool AllowLinkLighting { get; set; } = true;

        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);

        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
    }

    /// <summary>Shared settings of the ribbon, bars and dock panels (glyph sizes, look and feel).</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>
        /// A separate skin holder: setting its SkinName changes no painting here, unlike
        /// DevExpress, where the controller's look-and-feel restyles the bars and panels that use
        /// it.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public BarPropertiesBar PropertiesBar { get; } = new BarPropertiesBar();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>Drawing shared by the ribbon and the application menu.</summary>
    internal static class BarPainter
    {
        internal static readonly Color Accent = Color.FromArgb(43, 87, 154);
        internal static readonly Color HotBack = Color.FromArgb(213, 231, 248);
        private static readonly Color HotBorder = Color.FromArgb(132, 172, 221);

        internal static void DrawHot(Graphics g, Rectangle r)
        {
            using (var brush = new SolidBrush(HotBack))
            using (var pen = new Pen(HotBorder))
            {
                g.FillRectangle(brush, r);
                g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }

        internal static void DrawGlyph(Graphics g, Image image, Rectangle r, bool enabled)
        {
            if (image == null)
            {
                return;
            }

            using (var attributes = new ImageAttributes())
            {
                if (!enabled)
                {
                    attributes.SetColorMatrix(new ColorMatrix { Matrix33 = 0.35f });
                }

                g.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        internal static void DrawText(Graphics g, string text, Font font, Rectangle r, Color color, bool enabled, TextFormatFlags flags)
        {
            flags |= TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(g, text ?? string.Empty, font, r, enabled ? color : SystemColors.GrayText, flags);
        }

        internal static void DrawArrow(Graphics g, int x, int y, bool enabled)
        {
            var points = new[] { new Point(x - 3, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) };
            g.FillPolygon(enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, points);
        }

        internal static int TextWidth(string text, Font font)
        {
            return TextRenderer.MeasureText(text ?? string.Empty, font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Width;
        }
    }
}
