// Stand-in for DevExpress WinForms (not served by any registry here): appearance, alignment and drawing helpers (DevExpress.Utils, DevExpress.Utils.Drawing, DevExpress.Utils.Menu, DevExpress.Data).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public class TextOptions
    {
        private HorzAlignment hAlignment;

        internal TextOptions()
        {
        }

        internal event EventHandler Changed;

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set
            {
                hAlignment = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class AppearanceOptions
    {
        private bool useBackColor;

        internal AppearanceOptions()
        {
        }

        internal event EventHandler Changed;

        public bool UseBackColor
        {
            get { return useBackColor; }
            set
            {
                useBackColor = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        internal bool UseFont { get; set; }
    }

    /// <summary>Colours, font and text alignment of one painted element.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Font font;

        internal AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            Options.Changed += (s, e) => OnChanged();
            TextOptions.Changed += (s, e) => OnChanged();
        }

        internal event EventHandler Changed;

        /// <summary>
        /// Setting BackColor leaves Options.UseBackColor as it is, so the colour is filled or
        /// applied only once UseBackColor is also set; in DevExpress, setting BackColor turns
        /// UseBackColor on by itself.
        /// </summary>
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                OnChanged();
            }
        }

        /// <summary>Never null: falls back to the default control font until one is set.</summary>
        public Font Font
        {
            get { return font ?? Control.DefaultFont; }
            set
            {
                font = value;
                Options.UseFont = value != null;
                OnChanged();
            }
        }

        public AppearanceOptions Options { get; }

        public TextOptions TextOptions { get; }

        public void Assign(AppearanceObject source)
        {
            if (source == null)
            {
                return;
            }

            backColor = source.backColor;
            font = source.font;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseFont = source.Options.UseFont;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            OnChanged();
        }

        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            // Always draws in the system control-text colour, whereas DevExpress draws with the
            // appearance's own fore colour.
            DrawString(cache.Graphics, text, bounds, SystemColors.ControlText);
        }

        internal void DrawString(Graphics graphics, string text, Rectangle bounds, Color foreColor)
        {
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
            if (TextOptions.HAlignment == HorzAlignment.Far)
            {
                flags |= TextFormatFlags.Right;
            }
            else if (TextOptions.HAlignment == HorzAlignment.Center)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }

            TextRenderer.DrawText(graphics, text ?? string.Empty, Font, bounds, foreColor, flags);
        }

        /// <summary>Fills the bounds with the back colour when UseBackColor is set.</summary>
        internal void FillBackground(Graphics graphics, Rectangle bounds)
        {
            if (Options.UseBackColor && !backColor.IsEmpty)
            {
                using (var brush = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(brush, bounds);
                }
            }
        }

        /// <summary>Copies the used settings onto a control (back colour, font).</summary>
        internal void ApplyTo(Control control)
        {
            if (Options.UseBackColor && !backColor.IsEmpty)
            {
                control.BackColor = backColor;
            }

            if (Options.UseFont && font != null)
            {
                control.Font = font;
            }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState
    {
        Normal = 0,
        Disabled = 4,
        Selected = 8
    }

    /// <summary>Wraps the Graphics a custom-draw event paints on.</summary>
    public class GraphicsCache
    {
        internal GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        internal Graphics Graphics { get; }
    }
}

namespace DevExpress.Utils.Menu
{
    // The program imports this namespace without using anything from it.
    internal static class MenuNamespace
    {
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Decimal,
        String
    }
}
