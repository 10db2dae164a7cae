/*
 * Drives BimMainForm through FormHarness, with each test using its own harness that is disposed at
 * the end. OpenInViewer loads the house model, declines the viewer prompt, then clicks Display and
 * returns the ListView that stands in the viewer control. Ids, Selected and States turn tree nodes
 * and viewer rows into sorted id lists or state strings, so each test can compare the tree with
 * the viewer. The tests cover picking, the viewer commands, docking panes, integrated mode and
 * closing with unsaved edits.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BIMReaderCommon;
using BIMReaderForms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace BIMReader.Tests
{
    /// <summary>
    /// The main window's viewer pane, panes, modes and closing, run through BimMainForm.
    /// </summary>
    public class WindowTests
    {
        [Fact]
        public void APickInTheTreeSelectsExactlyThatObjectAndItsDescendantsInTheViewer()
        {
            using (var harness = new FormHarness())
            {
                var viewer = OpenInViewer(harness);
                var tree = harness.Form.bimObjectTreeList;
                // The house model's tree is a root holding Wall and Floor, and Floor holds Tile.
                TreeListNode root = tree.Nodes[0], wall = root.Nodes[0], floor = root.Nodes[1], tile = floor.Nodes[0];

                harness.Pick(floor);
                harness.Pick(tile);
                // Picking tile after floor leaves only tile selected, so each pick replaces the
                // one before it.
                Assert.Equal(Ids(tree, tile), Selected(viewer));

                harness.Pick(wall);
                harness.Pick(root);
                // A pick on the root selects all of its descendants. The root's own record is not
                // among the expected ids.
                Assert.Equal(Ids(tree, wall, floor, tile), Selected(viewer));
            }
        }

        [Fact]
        public void TheViewerCommandsChangeWhatTheViewerHoldsAndAPickThereFocusesTheTree()
        {
            using (var harness = new FormHarness())
            {
                var viewer = OpenInViewer(harness);
                var tree = harness.Form.bimObjectTreeList;
                harness.Pick(tree.Nodes[0].Nodes[0]);

                // The viewer rows run wall, floor, tile, and the wall is the picked object.
                harness.Click("showHideBarButtonItem");
                Assert.Equal(new[] { "hidden, selected", "visible", "visible" }, States(viewer));
                // Hide others shows the picked wall again and hides every other row.
                harness.Click("hideOthersBarButtonItem");
                Assert.Equal(new[] { "visible, selected", "hidden", "hidden" }, States(viewer));
                harness.Click("showAllBarButtonItem");
                // Show all runs first so that only the transparency flag differs from the plain
                // state.
                harness.Click("transparentBarButtonItem");
                Assert.Equal(new[] { "visible, transparent, selected", "visible", "visible" }, States(viewer));

                viewer.Items[0].Selected = false;
                viewer.Items[2].Selected = true;
                // DoEvents lets the queued selection events reach the tree before the assertion.
                Application.DoEvents();
                Assert.Same(tree.Nodes[0].Nodes[1].Nodes[0], tree.FocusedNode);

                // A pick of several objects there selects each of them in the tree.
                viewer.Items[0].Selected = true;
                Application.DoEvents();
                Assert.True(tree.Selection.Count == 2 && tree.Selection.Contains(tree.Nodes[0].Nodes[0]));
            }
        }

        [Fact]
        public void ClosedPanesComeBackFromTheirButtonsAndTheDefaultLayout()
        {
            using (var harness = new FormHarness())
            {
                var model = harness.Field<DockPanel>("modelDockPanel");
                var takeoff = harness.Field<DockPanel>("takeoffDockPanel");

                // As their close buttons do.
                model.Visibility = takeoff.Visibility = DockVisibility.Hidden;
                // Each button restores only its own pane.
                harness.Click("modelBarButtonItem");
                Assert.Equal(new[] { DockVisibility.Visible, DockVisibility.Hidden }, new[] { model.Visibility, takeoff.Visibility });
                harness.Click("takeoffBarButtonItem");
                Assert.Equal(DockVisibility.Visible, takeoff.Visibility);

                model.Visibility = takeoff.Visibility = DockVisibility.Hidden;
                // The default layout restores both panes and docks them left and right.
                harness.Click("defaultLayoutBarButtonItem");
                Assert.Equal(new[] { DockVisibility.Visible, DockVisibility.Visible }, new[] { model.Visibility, takeoff.Visibility });
                Assert.Equal(new[] { DockingStyle.Left, DockingStyle.Right }, new[] { model.Dock, takeoff.Dock });
            }
        }

        [Fact]
        public void IntegratedModeHidesTheDataAndSendGroupsAndExitAndStillOpensAModel()
        {
            using (var harness = new FormHarness(BimFormMode.Integrated))
            {
                Assert.False(harness.Field<RibbonPageGroup>("homeDataRibbonPageGroup").Visible);
                Assert.False(harness.Field<RibbonPageGroup>("cubitRibbonPageGroup").Visible);

                var menu = harness.Field<ApplicationMenu>("applicationMenu");
                // Visible reports true only while the parent is shown, so the non-public Show is
                // invoked to open the menu before its buttons are checked.
                typeof(ApplicationMenu).GetMethod("Show", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { harness.Form, Point.Empty });
                Assert.True(harness.Field<SimpleButton>("optionsButton").Visible);
                Assert.False(harness.Field<SimpleButton>("exitButton").Visible);
                // Closes the menu again before the model is loaded.
                menu.HidePopup();

                // Integrated mode still loads the house, with its two top-level objects.
                Assert.True(harness.Form.ProcessBim(ModelFiles.Dwfx(harness.Folder, "house")));
                Assert.Equal(2, harness.Form.bimObjectTreeList.Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void ClosingWithUnsavedEditsAsksFirst()
        {
            using (var harness = new FormHarness())
            {
                // Typing an alias leaves an unsaved edit in place.
                var alias = harness.TypeAWallAliasInTheHouse();

                // Answering No to the prompt cancels the close.
                using (FormHarness.Answer(FormHarness.Press("No")))
                {
                    harness.Form.Close();
                }

                Assert.True(harness.Form.Visible);
                Assert.Equal("North wall", alias.Text);

                // Answering Yes lets the close go through, and the form is disposed.
                using (FormHarness.Answer(FormHarness.Press("Yes")))
                {
                    harness.Form.Close();
                }

                Assert.True(harness.Form.IsDisposed);
            }
        }

        /// <summary>
        /// Opens the house model, declines the viewer's prompt, then shows it with Display; answers
        /// the viewer's list of objects.
        /// </summary>
        private static ListView OpenInViewer(FormHarness harness)
        {
            // The answer covers only the prompt raised while LoadBim runs.
            using (FormHarness.Answer(FormHarness.Press("Don't display")))
            {
                harness.Call("LoadBim", ModelFiles.Dwfx(harness.Folder, "house"));
            }

            harness.Click("designReviewDisplayBarButtonItem");
            // The viewer control's single ListView child lists one row per object.
            return ((Control)harness.Field<DesignReviewViewController>("viewController").DesignReviewPtr).Controls.OfType<ListView>().Single();
        }

        private static string[] Ids(TreeList tree, params TreeListNode[] nodes)
        {
            // Sorting makes the comparison ignore the order of picks and rows.
            return nodes.Select(node => ((DWFObject)tree.GetDataRecordByNode(node)).DesignReviewId).OrderBy(id => id).ToArray();
        }

        private static string[] Selected(ListView viewer)
        {
            // The third column holds the state text, and a row counts as selected when that text
            // ends with "selected". The row text is the object's id.
            return viewer.Items.Cast<ListViewItem>().Where(row => row.SubItems[2].Text.EndsWith("selected")).Select(row => row.Text).OrderBy(id => id).ToArray();
        }

        private static string[] States(ListView viewer)
        {
            // Rows keep their viewer order here, so the position of each state matters.
            return viewer.Items.Cast<ListViewItem>().Select(row => row.SubItems[2].Text).ToArray();
        }
    }
}
