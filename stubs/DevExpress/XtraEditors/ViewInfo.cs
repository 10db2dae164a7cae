// Stand-in for DevExpress WinForms (not served by any registry here): view infos that lay out and paint an editor's value inside a tree or grid cell (DevExpress.XtraEditors.ViewInfo).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>
    /// Paints a value the way its repository item shows it: set Bounds and the value, call
    /// CalcViewInfo, then Paint.
    /// </summary>
    public class BaseEditViewInfo
    {
        private Rectangle bounds;
        private bool calculated;

        internal BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public Rectangle Bounds
        {
            get { return bounds; }
            set
            {
                bounds = value;
                calculated = false;
            }
        }

        internal RepositoryItem Item { get; }

        internal object EditValue { get; set; }

        /// <summary>Text to draw; when null the item's display text for EditValue is drawn.</summary>
        internal string DisplayText { get; set; }

        internal Color ForeColor { get; set; } = SystemColors.ControlText;

        /// <summary>Where the text (or glyph) goes, worked out by CalcViewInfo.</summary>
        internal Rectangle ContentRect { get; private set; }

        public void CalcViewInfo(Graphics g)
        {
            ContentRect = CalcContentRect(bounds);
            calculated = true;
        }

        /// <summary>Fills the back colour of the appearance (if used) and draws the value.</summary>
        internal void Paint(Graphics g, AppearanceObject appearance)
        {
            if (!calculated)
            {
                CalcViewInfo(g);
            }

            appearance = appearance ?? new AppearanceObject();
            appearance.FillBackground(g, bounds);
            PaintContent(g, appearance);
        }

        internal virtual Rectangle CalcContentRect(Rectangle area)
        {
            return new Rectangle(area.X + 2, area.Y, Math.Max(0, area.Width - 4), area.Height);
        }

        internal virtual void PaintContent(Graphics g, AppearanceObject appearance)
        {
            var text = DisplayText ?? Item.GetDisplayText(EditValue);
            appearance.DrawString(g, text, ContentRect, ForeColor);
        }
    }

    /// <summary>State and place of one editor button in a cell.</summary>
    public class EditorButtonObjectInfoArgs
    {
        internal EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
        }

        public ObjectState State { get; set; }

        internal EditorButton Button { get; }

        internal Rectangle Bounds { get; set; }
    }

    /// <summary>View info of a popup editor: the text with drop-down buttons at the right.</summary>
    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        private const int ButtonWidth = 17;

        internal ButtonEditViewInfo(RepositoryItemPopupBase item) : base(item)
        {
            var buttons = item.Buttons.Count > 0 ? item.Buttons : new List<EditorButton> { new EditorButton(ButtonPredefines.Combo) };
            foreach (var button in buttons)
            {
                RightButtons.Add(new EditorButtonObjectInfoArgs(button));
            }
        }

        public List<EditorButtonObjectInfoArgs> RightButtons { get; } = new List<EditorButtonObjectInfoArgs>();

        internal override Rectangle CalcContentRect(Rectangle area)
        {
            var right = area.Right;
            for (var i = RightButtons.Count - 1; i >= 0; i--)
            {
                var width = Math.Min(ButtonWidth, Math.Max(0, right - area.X));
                RightButtons[i].Bounds = new Rectangle(right - width, area.Y + 1, width, Math.Max(0, area.Height - 2));
                right -= width;
            }

            return base.CalcContentRect(new Rectangle(area.X, area.Y, right - area.X, area.Height));
        }

        internal override void PaintContent(Graphics g, AppearanceObject appearance)
        {
            base.PaintContent(g, appearance);
            foreach (var button in RightButtons)
            {
                if (button.Bounds.Width > 0 && button.Bounds.Height > 0)
                {
                    ControlPaint.DrawComboButton(g, button.Bounds, button.State == ObjectState.Disabled ? ButtonState.Inactive : ButtonState.Normal);
                }
            }
        }
    }

    /// <summary>Paints a check box, ticked when the value is true.</summary>
    internal class CheckEditViewInfo : BaseEditViewInfo
    {
        private const int GlyphSize = 13;

        internal CheckEditViewInfo(RepositoryItemCheckEdit item) : base(item)
        {
        }

        internal static bool IsChecked(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }

            bool parsed;
            return value != null && bool.TryParse(Convert.ToString(value), out parsed) && parsed;
        }

        internal override Rectangle CalcContentRect(Rectangle area)
        {
            var size = Math.Min(GlyphSize, Math.Min(area.Width, area.Height));
            return new Rectangle(area.X + (area.Width - size) / 2, area.Y + (area.Height - size) / 2, size, size);
        }

        internal override void PaintContent(Graphics g, AppearanceObject appearance)
        {
            if (ContentRect.Width > 0)
            {
                var state = (IsChecked(EditValue) ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat;
                ControlPaint.DrawCheckBox(g, ContentRect, state);
            }
        }
    }

    /// <summary>Paints an image value scaled into the cell, keeping its proportions.</summary>
    internal class PictureEditViewInfo : BaseEditViewInfo
    {
        internal PictureEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        internal override void PaintContent(Graphics g, AppearanceObject appearance)
        {
            var image = EditValue as Image;
            if (image == null)
            {
                base.PaintContent(g, appearance);
                return;
            }

            var area = ContentRect;
            var scale = Math.Min(1f, Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height));
            var width = (int)(image.Width * scale);
            var height = (int)(image.Height * scale);
            g.DrawImage(image, area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
        }
    }
}
