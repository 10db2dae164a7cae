// Stand-in for DevExpress WinForms (not served by any registry here): form, message box, label, button, panels and split container (DevExpress.XtraEditors).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    /// <summary>A modal message box that returns the button the person clicked.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }
    }

    /// <summary>Something that lends its style to controls (a layout control does).</summary>
    public interface IStyleController
    {
    }

    public enum LabelAutoSizeMode
    {
        Default,
        Vertical
    }

    /// <summary>
    /// A label. By default it sizes itself to its text; in Vertical mode it keeps its width,
    /// wraps the text and grows downwards.
    /// </summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;
        private bool fitting;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default;
                FitHeight();
            }
        }

        public IStyleController StyleController { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || fitting || Width <= 0)
            {
                return;
            }

            fitting = true;
            try
            {
                var flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
                var size = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Width - Padding.Horizontal, int.MaxValue), flags);
                Height = size.Height + Padding.Vertical;
            }
            finally
            {
                fitting = false;
            }
        }
    }

    /// <summary>A push button; its image is drawn before the text.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            UseVisualStyleBackColor = true;
        }

        public IStyleController StyleController { get; set; }
    }

    /// <summary>A panel that lays out its children by their Dock and Anchor, with an optional border.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>A panel with a caption frame.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Two panels with a movable splitter. Horizontal (the default) puts them side by side;
    /// SplitterPosition is the size of Panel1. A position that does not fit yet is applied once
    /// the control is large enough.
    /// </summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private int pendingPosition = -1;
        private int settingPosition;

        public SplitContainerControl()
        {
            base.SplitterMoved += (s, e) =>
            {
                if (settingPosition == 0)
                {
                    SplitterMoved?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        public new event EventHandler SplitterMoved;

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set
            {
                Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
                ApplyPosition();
            }
        }

        public int SplitterPosition
        {
            get { return pendingPosition >= 0 ? pendingPosition : SplitterDistance; }
            set
            {
                pendingPosition = Math.Max(0, value);
                ApplyPosition();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            var extent = Orientation == Orientation.Vertical ? Width : Height;
            var max = extent - Panel2MinSize - SplitterWidth;
            if (pendingPosition < 0 || max < Panel1MinSize)
            {
                return;
            }

            settingPosition++;
            try
            {
                SplitterDistance = Math.Max(Panel1MinSize, Math.Min(max, pendingPosition));
                pendingPosition = -1;
            }
            finally
            {
                settingPosition--;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
