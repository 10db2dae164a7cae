using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BIMReaderCommon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BIMReader.Tests
{
    /// <summary>
    /// Runs the real main form under the test display, with the options and log folders in a
    /// temporary folder, and answers the modal windows the program opens.
    /// </summary>
    internal sealed class FormHarness : IDisposable
    {
        public FormHarness(BimFormMode mode = BimFormMode.Standard)
        {
            Folder = Path.Combine(Path.GetTempPath(), "bimreader-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            // Mono's file dialog falls back to the desktop folder when its start folder (or the
            // last folder it kept in ~/.mono) is missing; a missing desktop leaves its Open/Save
            // button in a message nothing answers.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Folder);
            Form = new BimMainForm(mode);
            Form.Show();
            Application.DoEvents();
        }

        public string Folder { get; private set; }

        public BimMainForm Form { get; private set; }

        public T Field<T>(string name)
        {
            return (T)typeof(BimMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(BimMainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
        }

        /// <summary>
        /// Focuses the node in the model tree, as a click on it does.
        /// </summary>
        public void Pick(TreeListNode node)
        {
            Form.bimObjectTreeList.FocusedNode = node;
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the house model and types an alias for its wall, an unsaved edit; answers the
        /// alias box.
        /// </summary>
        public TextEdit TypeAWallAliasInTheHouse()
        {
            Form.ProcessBim(ModelFiles.Dwfx(Folder, "house"));
            Pick(Form.bimObjectTreeList.Nodes[0].Nodes[0]);
            var alias = Field<TextEdit>("aliasTextBox");
            alias.Text = "North wall";
            return alias;
        }

        /// <summary>
        /// Clicks the ribbon or menu item held in the named field, as a click on it does.
        /// </summary>
        public void Click(string itemName)
        {
            typeof(DevExpress.XtraBars.BarItem).GetMethod("PerformClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<DevExpress.XtraBars.BarItem>(itemName), null);
            Application.DoEvents();
        }

        /// <summary>
        /// Answers the modal windows that open, one step a window in order, each step from within
        /// that window's own message loop; a step says whether it has dealt with the window.
        /// </summary>
        public static IDisposable Answer(params Func<Form, bool>[] steps)
        {
            int step = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).Reverse().ToList())
                {
                    if (step < steps.Length && steps[step](form) && ++step == steps.Length)
                    {
                        timer.Stop();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Clicks the button captioned text, anywhere in the window.
        /// </summary>
        public static Func<Form, bool> Press(string text)
        {
            return form =>
            {
                var button = All(form).OfType<Button>().FirstOrDefault(b => b.Text == text && b.Visible);
                button?.PerformClick();
                return button != null;
            };
        }

        /// <summary>
        /// Types path as the file name of an open or save file dialog and confirms it.
        /// </summary>
        public static Func<Form, bool> ChooseFile(string path)
        {
            return form =>
            {
                var fileName = All(form).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName == null)
                {
                    return false;
                }

                fileName.Text = path;
                return Press("Open")(form) || Press("Save")(form);
            };
        }

        private static IEnumerable<Control> All(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
        }

        public void Dispose()
        {
            Form.Dispose();
            Application.DoEvents();
        }
    }
}
