// Stand-in for DevExpress WinForms (not served by any registry here): the dock manager and dock panels (DevExpress.XtraBars.Docking).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Left,
        Right,
        Fill
    }

    public enum DockVisibility
    {
        Visible,
        Hidden
    }

    public enum TabsPosition
    {
        Top
    }

    /// <summary>
    /// Keeps the form's dock panels in order: panels docked to a side (each with a splitter to
    /// resize it) come inside the ribbon and bar dock controls, and the document panel fills the rest.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        private DockPanel activePanel;
        private int updating;

        public DockManager(IContainer container)
        {
            container?.Add(this);
        }

        public BarAndDockingController Controller { get; set; }

        public ContainerControl Form { get; set; }

        public BarManager MenuManager { get; set; }

        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();

        /// <summary>
        /// Not read in this stub; DevExpress keeps the controls listed here above its dock panels
        /// in z-order.
        /// </summary>
        public List<string> TopZIndexControls { get; } = new List<string>();

        /// <summary>The panels a person closed or the program hid, until they are made visible again.</summary>
        public IList<DockPanel> HiddenPanels => RootPanels.Where(p => p.Visibility == DockVisibility.Hidden).ToList().AsReadOnly();

        public DockPanel ActivePanel
        {
            get { return activePanel; }
            set
            {
                activePanel?.Invalidate();
                activePanel = value;
                value?.Invalidate();
                if (value != null && !value.ContainsFocus)
                {
                    value.SelectNextControl(null, true, true, true, false);
                }
            }
        }

        public void BeginUpdate()
        {
            if (updating++ == 0)
            {
                Form?.SuspendLayout();
            }
        }

        public void EndUpdate()
        {
            if (updating > 0 && --updating == 0)
            {
                Arrange();
                Form?.ResumeLayout(true);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Arrange();
        }

        /// <summary>Puts every panel on the form, side panels (then their splitters) docking before the document panel.</summary>
        internal void Arrange()
        {
            if (Form == null || updating > 0)
            {
                return;
            }

            foreach (var panel in RootPanels.OrderBy(p => p.Dock == DockingStyle.Fill ? 1 : p.Dock == DockingStyle.Float ? 2 : 0).ToList())
            {
                panel.Manager = this;
                var side = panel.Dock == DockingStyle.Left || panel.Dock == DockingStyle.Right || panel.Dock == DockingStyle.Top;
                if (side)
                {
                    panel.Splitter.Dock = ((Control)panel).Dock;
                }

                panel.Splitter.Visible = side && panel.Visibility == DockVisibility.Visible;
                foreach (var control in new Control[] { panel, panel.Splitter })
                {
                    if (control.Parent != Form)
                    {
                        Form.Controls.Add(control);
                    }

                    control.BringToFront();
                }
            }

            Form.PerformLayout();
        }
    }

    public class DockPanelOptions
    {
        internal DockPanelOptions()
        {
        }

        /// <summary>
        /// Only ShowCloseButton has any effect in this stub: the panel draws no auto-hide or
        /// maximize button, and a double click does not float it, unlike DevExpress.
        /// </summary>
        public bool FloatOnDblClick { get; set; } = true;

        public bool ShowAutoHideButton { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;
    }

    /// <summary>The panel's content area, below its caption.</summary>
    public class ControlContainer : Panel
    {
    }

    /// <summary>
    /// A pane with a caption bar, whose close button hides it, docked to a side of the form or
    /// filling the rest of it as the tabbed document (then the caption is the document's tab).
    /// </summary>
    public class DockPanel : Control
    {
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility;
        private bool tabbed;

        public DockPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        internal DockManager Manager { get; set; }

        internal Splitter Splitter { get; } = new Splitter { MinSize = 60, MinExtra = 60 };

        public ControlContainer ControlContainer => Controls.OfType<ControlContainer>().FirstOrDefault();

        public DockPanelOptions Options { get; } = new DockPanelOptions();

        public new DockingStyle Dock
        {
            get { return dock; }
            set { DockTo(value); }
        }

        public bool DockedAsTabbedDocument
        {
            get { return tabbed; }
            set
            {
                if (value != tabbed)
                {
                    SetDock(value ? DockingStyle.Fill : DockingStyle.Float, value);
                }
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                Visible = value == DockVisibility.Visible;
                if (!Visible && Manager?.ActivePanel == this)
                {
                    Manager.ActivePanel = null;
                }

                Manager?.Arrange();
            }
        }

        /// <summary>
        /// The ID, sizes, float location and saved dock values are only stored here and never read
        /// back, whereas DevExpress uses them to place panels and restore their layout.
        /// </summary>
        public Guid ID { get; set; }

        public Size OriginalSize { get; set; }

        public Point FloatLocation { get; set; }

        public bool FloatVertical { get; set; }

        public DockingStyle SavedDock { get; set; }

        public int SavedIndex { get; set; }

        public TabsPosition TabsPosition { get; set; }

        private int CaptionHeight => Font.Height + 9;

        private Rectangle CloseBox => Options.ShowCloseButton && !tabbed ? new Rectangle(Width - 20, 3, 16, CaptionHeight - 6) : Rectangle.Empty;

        public void DockTo(DockingStyle style)
        {
            SetDock(style, false);
        }

        public void DockAsMdiDocument()
        {
            SetDock(DockingStyle.Fill, true);
        }

        /// <summary>A floated panel stays where it is in the form, on top of the others.</summary>
        public void MakeFloat()
        {
            var bounds = Bounds;
            // DevExpress moves a floated panel into its own floating window; here the panel stays
            // a child of the form with DockStyle.None and keeps its old bounds, and Arrange brings
            // it in front of the docked panels.
            SetDock(DockingStyle.Float, false);
            Bounds = bounds;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!(e.Control is ControlContainer))
            {
                e.Control.BringToFront();
            }

            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (Control child in Controls)
            {
                child.Bounds = new Rectangle(0, CaptionHeight, Width, Math.Max(0, Height - CaptionHeight));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (Manager != null && Manager.ActivePanel != this)
            {
                Manager.ActivePanel = this;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var caption = new Rectangle(0, 0, Width, CaptionHeight);
            var active = Manager?.ActivePanel == this && !tabbed;
            var text = Rectangle.FromLTRB(6, 0, CloseBox.IsEmpty ? Width - 4 : CloseBox.Left - 2, CaptionHeight);
            g.Clear(SystemColors.Control);
            if (tabbed)
            {
                text = new Rectangle(2, 2, BarPainter.TextWidth(Text, Font) + 24, CaptionHeight - 2);
                g.FillRectangle(SystemBrushes.Window, text);
                g.DrawRectangle(SystemPens.ControlDark, text);
            }
            else
            {
                using (var brush = new SolidBrush(active ? BarPainter.HotBack : SystemColors.ControlLight))
                {
                    g.FillRectangle(brush, caption);
                }
            }

            g.DrawLine(SystemPens.ControlDark, 0, caption.Bottom - 1, Width, caption.Bottom - 1);
            BarPainter.DrawText(g, Text, Font, text, active ? BarPainter.Accent : ForeColor, true, tabbed ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            if (!CloseBox.IsEmpty)
            {
                var c = new Point(CloseBox.X + CloseBox.Width / 2, CloseBox.Y + CloseBox.Height / 2);
                using (var pen = new Pen(ForeColor, 1.6f))
                {
                    g.DrawLine(pen, c.X - 4, c.Y - 4, c.X + 4, c.Y + 4);
                    g.DrawLine(pen, c.X - 4, c.Y + 4, c.X + 4, c.Y - 4);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && CloseBox.Contains(e.Location))
            {
                Visibility = DockVisibility.Hidden;
            }
            else if (Manager != null)
            {
                Manager.ActivePanel = this;
            }
        }

        private void SetDock(DockingStyle style, bool document)
        {
            dock = style;
            tabbed = document;
            base.Dock = style switch
            {
                DockingStyle.Top => DockStyle.Top,
                DockingStyle.Left => DockStyle.Left,
                DockingStyle.Right => DockStyle.Right,
                DockingStyle.Fill => DockStyle.Fill,
                _ => DockStyle.None
            };
            Invalidate();
            Manager?.Arrange();
        }
    }
}
