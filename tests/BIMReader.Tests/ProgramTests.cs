/*
 * Drives BimMainForm through FormHarness for the main window's jobs: opening packages, rolling up
 * edited quantities, saving and loading takeoffs, merging a revision, New, Refresh, unit
 * conversion, the options dialog, the start argument and the activity log. Models come from
 * ModelFiles; the house has Wall 10, Floor 20 and Tile 2, so its root Area is 32. Modal windows
 * are answered by FormHarness.Answer steps, which must be started before the call that opens them.
 * State is read through the harness's reflection helpers and the takeoff grid.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using BIMReader.PopupDialogs;
using BIMReaderCommon;
using BIMReaderForms.PopupDialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace BIMReader.Tests
{
    /// <summary>
    /// The main window's jobs, run through BimMainForm as the program joins its controllers.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void OpeningADwfxAndADwfShowsTheTreeAndTheRootTakeoff()
        {
            using (var harness = new FormHarness())
            {
                Assert.True(harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house")));
                var tree = harness.Form.bimObjectTreeList;
                TreeListNode root = tree.Nodes[0];
                Assert.Equal(new[] { "Wall", "Floor" }, root.Nodes.Cast<TreeListNode>().Select(node => ((DWFObject)tree.GetDataRecordByNode(node)).Label));
                Assert.Equal(new[] { "Area|32" }, TakeoffRows(harness));

                // A second file replaces the tree; the plan's wall area of 10 plus its window's 2
                // gives 12.
                Assert.True(harness.Form.ProcessBim(ModelFiles.Dwf(harness.Folder, "plan")));
                var plan = (DWFObject)tree.GetDataRecordByNode(tree.Nodes[0]);
                Assert.Equal("Window", plan.Childrens[0].Childrens[0].Label);
                Assert.Equal(new[] { "Area|12" }, TakeoffRows(harness));

                // A file that is not a package goes to the viewer alone, after its prompt.
                using (FormHarness.Answer(FormHarness.Press("Don't display")))
                {
                    // ProcessBim blocks on the prompt, so the answering step is already running;
                    // afterwards the tree is empty.
                    Assert.False(harness.Form.ProcessBim(Path.Combine(harness.Folder, "missing.dwfx")));
                }

                Assert.Equal(0, tree.Nodes.Count);
            }
        }

        [Fact]
        public void EditingAPickedObjectsQuantityRollsUpToItsParents()
        {
            using (var harness = new FormHarness())
            {
                harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house"));
                var tree = harness.Form.bimObjectTreeList;
                // Nodes[1] is Floor, and its first node is Tile, whose own Area of 2 fills the
                // takeoff grid.
                var floorNode = tree.Nodes[0].Nodes[1];
                harness.Pick(floorNode.Nodes[0]);
                Assert.Equal(new[] { "Area|2" }, TakeoffRows(harness));
                Assert.False(harness.Field<bool>("editsPending"));

                var view = (GridView)harness.Field<GridControl>("takeoffGridControl").MainView;
                // Tile's Area becomes 5, so Floor inherits 5 and the house root totals 10 + 20 + 5
                // = 35, with edits now pending.
                view.SetRowCellValue(0, view.Columns.Single(column => column.Caption == "Quantity"), "5");

                var floor = (DWFObject)tree.GetDataRecordByNode(floorNode);
                Assert.Equal(5, floor.FindInheritedProperty("Area").InternalValue);
                Assert.Equal(35, floor.Parent.FindInheritedProperty("Area").InternalValue);
                Assert.True(harness.Field<bool>("editsPending"));

                // An own quantity that is no longer displayed leaves its parents' totals.
                view.SetRowCellValue(0, view.Columns.Single(column => column.Caption == "Display as"), DWFProperty.NotDisplayed);
                // Tile's area is no longer displayed, so Floor drops to 0 and the root to 10 + 20
                // = 30.
                Assert.Equal(0, floor.FindInheritedProperty("Area").InternalValue);
                Assert.Equal(30, floor.Parent.FindInheritedProperty("Area").InternalValue);
            }
        }

        [Fact]
        public void ATakeoffIsSavedWithTheTypedAliasAndLoadsBack()
        {
            using (var harness = new FormHarness())
            {
                harness.TypeAWallAliasInTheHouse();
                var tree = harness.Form.bimObjectTreeList;
                Assert.True(harness.Field<bool>("editsPending"));

                string path = Path.Combine(harness.Folder, "house.bui");
                // Two modal steps in order: the save dialog gets the path, then the message that
                // follows is confirmed with OK.
                using (FormHarness.Answer(FormHarness.ChooseFile(path), FormHarness.Press("OK")))
                {
                    harness.Call("TakeoffSaveBarButtonItem_ItemClick", harness.Form, null);
                }

                Assert.False(harness.Field<bool>("editsPending"));
                // The loaded takeoff still totals 32, and the saved path heads the takeoff file
                // list in the stored options.
                Assert.True(harness.Form.LoadTakeoff(path, true));
                var loaded = (DWFObject)tree.GetDataRecordByNode(tree.Nodes[0]);
                Assert.Equal("North wall", loaded.Childrens[0].Alias);
                Assert.Equal(32, loaded.FindInheritedProperty("Area").InternalValue);
                Assert.Equal(path, BimOptions.LoadOptions().takeoffFilenames[0]);

                using (FormHarness.Answer(FormHarness.Press("Close")))
                {
                    // A missing takeoff file is answered with Close and leaves the tree empty.
                    Assert.False(harness.Form.LoadTakeoff(Path.Combine(harness.Folder, "gone.bui"), true));
                }

                Assert.Equal(0, tree.Nodes.Count);

                string broken = Path.Combine(harness.Folder, "broken.bui");
                // Unclosed XML; loading is expected to fail after its message is confirmed with
                // OK.
                File.WriteAllText(broken, "<root><object>");
                using (FormHarness.Answer(FormHarness.Press("OK")))
                {
                    Assert.False(harness.Form.LoadTakeoff(broken, true));
                }
            }
        }

        [Fact]
        public void MergingARevisionMarksAddedRemovedAndChangedObjectsAndListsTheDuplicate()
        {
            using (var harness = new FormHarness())
            {
                harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house"));
                // Revision: Wall at 12, a Wall copy with the same Guid, a Door, and no Floor.
                string revision = ModelFiles.Dwfx(harness.Folder, "revision", wallArea: "12", withFloor: false, withDoor: true, withWallCopy: true);
                int duplicates = 0;
                // Three windows in order: the file dialog, a prompt answered by its button, and
                // the duplicate list, whose row count is recorded before OK.
                using (FormHarness.Answer(
                    FormHarness.ChooseFile(revision),
                    FormHarness.Press("Display in Design Review"),
                    form => (duplicates = ((IList)((CustomMessageBoxForm)form).gridControl1.DataSource).Count) > 0 && FormHarness.Press("OK")(form)))
                {
                    harness.Call("AddRevisionBarButtonItem_ItemClick", harness.Form, null);
                }

                var tree = harness.Form.bimObjectTreeList;
                var merged = (DWFObject)tree.GetDataRecordByNode(tree.Nodes[0]);
                // The merged root is named after both files; the copy is Modified, the new door
                // Added, and Floor with its Tile Removed.
                Assert.Equal("house-revision", merged.Label);
                Assert.Equal(DwfState.Modified, merged.Childrens.Single(c => c.Label == "Wall copy").State);
                Assert.Equal(DwfState.Added, merged.Childrens.Single(c => c.Label == "Door").State);
                Assert.Equal(new[] { "Floor", "Tile" }, merged.Childrens.Where(c => c.State == DwfState.Removed).Select(c => c.Label).OrderBy(l => l));
                Assert.Equal(1, duplicates);
                Assert.Equal(12, merged.FindInheritedProperty("Area").InternalValue);
                Assert.True(harness.Field<bool>("editsPending"));
            }
        }

        [Fact]
        public void AStartArgumentThatNamesNoModeStartsInStandardMode()
        {
            using (new FormHarness())
            {
                Assert.Equal(BimFormMode.Standard, StartedMode("5"));
                Assert.Equal(BimFormMode.Integrated, StartedMode("1"));
            }
        }

        [Fact]
        public void NewEmptiesTheModelAndLeavesTheWindowAsItStarts()
        {
            using (var harness = new FormHarness())
            {
                harness.TypeAWallAliasInTheHouse();
                var tree = harness.Form.bimObjectTreeList;

                using (FormHarness.Answer(FormHarness.Press("Yes")))
                {
                    // Yes answers the prompt raised by the unsaved alias.
                    harness.Click("newBarButtonItem");
                }

                Assert.Equal(0, tree.Nodes.Count);
                Assert.Empty(harness.Field<ListView>("bimPropertyListView").Items);
                Assert.Empty(TakeoffRows(harness));
                Assert.Equal(string.Empty, harness.Field<TextEdit>("aliasTextBox").Text);
                Assert.False(harness.Field<BarButtonItem>("refreshBarButtonItem").Enabled);
                Assert.False(harness.Field<bool>("editsPending"));
            }
        }

        [Fact]
        public void RefreshLeavesOutANotDisplayedFirstChildAndTheGridShowsTheNewTotal()
        {
            using (var harness = new FormHarness())
            {
                harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house"));
                var tree = harness.Form.bimObjectTreeList;
                var grid = harness.Field<GridControl>("takeoffGridControl");
                var view = (GridView)grid.MainView;
                // Changed in the model itself, so only Refresh brings the totals up to date.
                ((DWFObject)tree.GetDataRecordByNode(tree.Nodes[0].Nodes[0])).FindProperty("Area").InternalType = DWFProperty.NotDisplayed;

                string shown = null;
                // Keeps the text last drawn in the Quantity column, so the checks see what the
                // grid shows rather than the stored value.
                view.CustomDrawCell += (sender, e) => shown = e.Column.Caption == "Quantity" ? e.DisplayText : shown;
                harness.Pick(tree.Nodes[0]);
                Assert.Equal("32", shown);

                harness.Click("refreshBarButtonItem");
                // Update forces the pending repaint, so CustomDrawCell runs with the new total
                // before it is read.
                grid.Update();
                // Without the wall's 10, the root shows Floor 20 + Tile 2 = 22, and its total
                // keeps the Area type from the displayed Floor.
                Assert.Equal("22", shown);
                Assert.Equal("Area", ((DWFObject)tree.GetDataRecordByNode(tree.Nodes[0])).FindInheritedProperty("Area").InternalType);
            }
        }

        [Fact]
        public void TheActivityLogWritesA24HourTimeToAFileNamedByTheWholeDate()
        {
            // A zone where it is afternoon now, where a 12-hour hour differs from the 24-hour one.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // The expression equals (15 − h) mod 24, which puts local time at 15:00. At 03 UTC it
            // is 12, giving Etc/GMT-12 (UTC+12); at 20 UTC it is 19, over 14, giving Etc/GMT+5
            // (UTC−5), since Etc/GMT names invert the sign.
            int offset = (39 - DateTime.UtcNow.Hour) % 24;
            Environment.SetEnvironmentVariable("TZ", offset > 14 ? "Etc/GMT+" + (24 - offset) : "Etc/GMT-" + offset);
            // Clearing the cache makes DateTime.Now use the new TZ.
            TimeZoneInfo.ClearCachedData();
            try
            {
                using (var harness = new FormHarness())
                {
                    // The package's undeclared prefixes are logged as they are read.
                    harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house"));

                    // Assert.Single also requires that exactly one log file exists.
                    string file = Assert.Single(Logging.Logging.GetLogFiles());
                    Assert.Equal("bimreader" + DateTime.Now.ToString("yyyyMMdd") + ".log", Path.GetFileName(file));
                    // At 15:00 the HH hour is 15, while a 12-hour clock would give 03.
                    Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd:HH"), Logging.Logging.GetLogFileText(file));
                }
            }
            finally
            {
                // Restores the zone even when an assertion fails, because every test shares the
                // process environment.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void ConvertingUnitsScalesTheModelAndRefreshesTheTotals()
        {
            using (var harness = new FormHarness())
            {
                harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house"));
                var tree = harness.Form.bimObjectTreeList;
                var root = (DWFObject)tree.GetDataRecordByNode(tree.Nodes[0]);
                Convert(harness, Measurement.sqft);
                // 10 m2 times about 10.764 gives 107.64 sqft, and the root's 32 m2 gives 344.45.
                Assert.Equal("sqft", root.Childrens[0].FindProperty("Area").Units);
                Assert.Equal("107.64", root.Childrens[0].FindProperty("Area").Value);
                Assert.Equal(new[] { "Area|344.45" }, TakeoffRows(harness));
                // The floor's own area is converted in place; its inherited total of the tile comes
                // from the refresh that the conversion announces.
                Assert.Equal(21.53, root.Childrens[1].FindInheritedProperty("Area").DisplayValue);
                // Tile's 2 m2 reaches Floor's inherited total as 21.53 sqft.
                Assert.Equal("sqft", root.Childrens[1].FindInheritedProperty("Area").Units);

                // A unit the conversion wrote can be converted again.
                Convert(harness, Measurement.m2);
                Assert.Equal("m2", root.Childrens[0].FindProperty("Area").Units);
                // Converting back writes two decimals, 10.00, and the root again shows 32.
                Assert.Equal("10.00", root.Childrens[0].FindProperty("Area").Value);
                Assert.Equal(new[] { "Area|32" }, TakeoffRows(harness));
            }
        }

        [Fact]
        public void OptionsChangedInTheDialogAreSavedAndReadBack()
        {
            using (var harness = new FormHarness())
            {
                using (FormHarness.Answer(form =>
                {
                    // mappingTable and skinComboBoxEdit are the dialog's non-public fields,
                    // reached by reflection.
                    var mappings = (DataTable)typeof(OptionsDialog).GetField("mappingTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    mappings.Rows.Add("Count", "Count", "each");
                    ((ComboBoxEdit)typeof(OptionsDialog).GetField("skinComboBoxEdit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).SelectedItem = "Office 2013 White";
                    return FormHarness.Press("OK")(form);
                }))
                {
                    harness.Call("OptionsButton_Click", harness.Form, System.EventArgs.Empty);
                }

                var options = BimOptions.LoadOptions();
                Assert.Equal("Office 2013 White", options.Skin);
                Assert.Equal("Office 2013 White", harness.Field<BimOptions>("options").Skin);
                // The added mapping is found with a lowercase key.
                Assert.Equal("Count", options.GetBimReaderMapping("count").AssociatedDisplayType);
                Assert.Equal(4, options.BimReaderMappings.Count);

                // The next start keeps the chosen skin; the default-skin migration ran once.
                using (var restarted = new BimMainForm(BimFormMode.Standard))
                {
                    // A second form reading the same options folder must keep the chosen skin.
                    restarted.Show();
                    Assert.Equal("Office 2013 White", BimOptions.LoadOptions().Skin);
                }
            }
        }

        /// <summary>
        /// Runs the program's entry point with the argument and answers the mode its window
        /// started in, closing that window.
        /// </summary>
        private static BimFormMode StartedMode(string argument)
        {
            // Stays -1 unless the timer finds a newly started window.
            var mode = (BimFormMode)(-1);
            // Windows already open, including the harness's, are skipped when looking for the
            // started one.
            var earlier = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var started = Application.OpenForms.OfType<BimMainForm>().FirstOrDefault(form => form.Visible && !earlier.Contains(form));
                    if (started != null)
                    {
                        // Reads the non-public mode field before closing the window.
                        mode = (BimFormMode)typeof(BimMainForm).GetField("mode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(started);
                        started.Close();
                    }
                };
                timer.Start();
                typeof(BimMainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { argument } });
            }

            return mode;
        }

        private static void Convert(FormHarness harness, Measurement target)
        {
            using (FormHarness.Answer(form =>
            {
                var dialog = (DwfPropertyAttributeConversionForm)form;
                var view = (GridView)dialog.attributeConvertGridControl.MainView;
                var convertTo = view.Columns.Single(column => column.Caption == "Convert To");
                // A cleared cell is no choice.
                view.SetRowCellValue(0, convertTo, null);
                view.SetRowCellValue(0, convertTo, target);
                // Change is pressed inside the step itself, and the step returns true at once so
                // that Answer stops its timer.
                dialog.changeButton.PerformClick();
                return true;
            }))
            {
                harness.Click("convertBarButtonItem");
            }
        }

        private static string[] TakeoffRows(FormHarness harness)
        {
            var view = (GridView)harness.Field<GridControl>("takeoffGridControl").MainView;
            // Reads the first 20 row handles; any result that is not a DWFProperty is dropped by
            // OfType.
            return Enumerable.Range(0, 20).Select(view.GetRow).OfType<DWFProperty>().Select(p => p.Name + "|" + p.DisplayValue).ToArray();
        }
    }
}
