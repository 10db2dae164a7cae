// Stand-in for the Windows task dialog wrapper (the Windows API it wraps is not available here): shows the same texts and buttons in a modal WinForms dialog.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsTaskDialog
{
    /// <summary>The icon beside the texts; (TaskDialogIcon)0xFFFD is the information icon.</summary>
    public enum TaskDialogIcon
    {
        Warning = 0xFFFF
    }

    /// <summary>Standard buttons; a clicked common button's id is its flag value.</summary>
    [Flags]
    public enum TaskDialogCommonButtons
    {
        OK = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 16,
        Close = 32
    }

    public class TaskDialogButton
    {
        public TaskDialogButton(int id, string text)
        {
            Id = id;
            Text = text;
        }

        internal int Id { get; }

        internal string Text { get; }
    }

    /// <summary>A modal dialog with an icon, a main instruction, content text and buttons.</summary>
    public class TaskDialog
    {
        private const int DialogWidth = 440;
        private const int Margin = 12;

        public TaskDialogIcon MainIcon { get; set; }

        public string WindowTitle { get; set; }

        public string MainInstruction { get; set; }

        public string Content { get; set; }

        public TaskDialogCommonButtons CommonButtons { get; set; }

        public int DefaultButton { get; set; }

        public TaskDialogButton[] Buttons { get; set; }

        public bool UseCommandLinks { get; set; }

        /// <summary>Shows the dialog and returns the id of the clicked button (the cancel or close id when the window is closed).</summary>
        public int Show(IWin32Window owner)
        {
            // Here the window can always be closed from its title bar. Closing it returns the
            // Close id when Close is set without Cancel, and the Cancel id otherwise. A Windows
            // task dialog can be closed that way only when it has a Cancel button or allows
            // cancellation.
            var result = CloseId();
            using (var form = new Form())
            {
                form.Text = WindowTitle ?? string.Empty;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;

                var y = Margin;
                var left = Margin;
                var icon = GetIcon();
                if (icon != null)
                {
                    form.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Bounds = new Rectangle(Margin, Margin, 32, 32) });
                    left += 32 + Margin;
                }

                var textWidth = DialogWidth - left - Margin;
                y = AddText(form, MainInstruction, new Font(form.Font.FontFamily, form.Font.Size * 1.3f, FontStyle.Bold), left, y, textWidth);
                y = AddText(form, Content, form.Font, left, y, textWidth);
                y = Math.Max(y, icon != null ? Margin + 32 + Margin : y);

                var clicked = new Action<int>(id =>
                {
                    result = id;
                    form.DialogResult = DialogResult.OK;
                });
                var rowButtons = new List<Button>();
                foreach (var custom in Buttons ?? new TaskDialogButton[0])
                {
                    var button = CreateButton(custom.Id, custom.Text, clicked, form);
                    // In this stub, command links are plain left-aligned buttons, whereas Windows
                    // draws them with an arrow glyph and can show a second line of note text.
                    if (UseCommandLinks)
                    {
                        button.TextAlign = ContentAlignment.MiddleLeft;
                        button.Bounds = new Rectangle(left, y, textWidth, 36);
                        form.Controls.Add(button);
                        y += button.Height + 4;
                    }
                    else
                    {
                        rowButtons.Add(button);
                    }
                }

                foreach (TaskDialogCommonButtons common in Enum.GetValues(typeof(TaskDialogCommonButtons)))
                {
                    if ((CommonButtons & common) != 0)
                    {
                        // In this stub, each common button's caption is its English enum name,
                        // whereas Windows shows the system's localized captions.
                        rowButtons.Add(CreateButton((int)common, common.ToString(), clicked, form));
                    }
                }

                y += Margin;
                var x = DialogWidth - Margin;
                for (var i = rowButtons.Count - 1; i >= 0; i--)
                {
                    var button = rowButtons[i];
                    button.Width = Math.Max(75, TextRenderer.MeasureText(button.Text, form.Font).Width + 16);
                    button.Height = 25;
                    x -= button.Width;
                    button.Location = new Point(x, y);
                    form.Controls.Add(button);
                    x -= 6;
                }

                if (rowButtons.Count > 0)
                {
                    y += 25 + Margin;
                }

                form.ClientSize = new Size(DialogWidth, y);
                form.ShowDialog(owner);
            }

            return result;
        }

        private static int AddText(Form form, string text, Font font, int left, int y, int width)
        {
            if (string.IsNullOrEmpty(text))
            {
                return y;
            }

            var height = TextRenderer.MeasureText(text, font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak).Height;
            form.Controls.Add(new Label { Text = text, Font = font, AutoSize = false, Bounds = new Rectangle(left, y, width, height + 4) });
            return y + height + 4 + Margin;
        }

        private Button CreateButton(int id, string text, Action<int> clicked, Form form)
        {
            var button = new Button { Text = text, UseVisualStyleBackColor = true };
            button.Click += (s, e) => clicked(id);
            if (id == DefaultButton)
            {
                form.AcceptButton = button;
                form.Shown += (s, e) => button.Focus();
            }

            return button;
        }

        private Icon GetIcon()
        {
            switch ((int)MainIcon)
            {
                case 0xFFFF:
                    return SystemIcons.Warning;
                case 0xFFFE:
                    return SystemIcons.Error;
                case 0xFFFD:
                    return SystemIcons.Information;
                case 0xFFFC:
                    return SystemIcons.Shield;
                default:
                    return null;
            }
        }

        /// <summary>The id returned when the window is closed without a click.</summary>
        private int CloseId()
        {
            return (CommonButtons & TaskDialogCommonButtons.Close) != 0 && (CommonButtons & TaskDialogCommonButtons.Cancel) == 0
                ? (int)TaskDialogCommonButtons.Close
                : (int)TaskDialogCommonButtons.Cancel;
        }
    }
}
