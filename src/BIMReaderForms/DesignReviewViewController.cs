/*
 * Hosts the Design Review ActiveX viewer inside a container control on a DevExpress form and keeps
 * its selection in step with the rest of the application. Initialise creates the control once.
 * After that, LoadBim or DesignReviewSelectDWF point it at a file and set DesignReviewDisplayed.
 * Selection flows both ways: ActiveDwfObjectChanged pushes a chosen DWF object and its descendants
 * into the viewer's selected set, and viewer select events surface as BimSelectionChanged at the
 * next draw. The DesignReviewProcessing flag is shared by these paths so reads and writes of the
 * viewer selection do not overlap, and the command methods release the COM interface they obtain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BIMReader;
using BIMReader.PopupDialogs;
using BIMReaderCommon;
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace BIMReaderForms
{
    using System.Drawing;
    using System.IO;

    using ECompositeViewer;

    public class DesignReviewViewController
    {
        /// <summary>
        /// Set by a viewer select event and consumed by the next begin-draw event, so the selection
        /// is read once per select, after the viewer has started redrawing.
        /// </summary>
        private bool designReviewSelectionPending = false;
        /// <summary>
        /// Owner form: its layout is suspended while the control is added, and it parents the
        /// display prompt and the save dialog.
        /// </summary>
        private XtraForm form;
        /// <summary>
        /// Receives the ActiveX viewer control, docked to fill it.
        /// </summary>
        private Control designReviewViewContainerControl;

        /// <summary>
        /// Raised from the begin-draw handler with the Design Review ids of the objects currently
        /// selected in the viewer.
        /// </summary>
        public event EventHandler<BimSelectionChangedEventArgs> BimSelectionChanged;

        /// <summary>
        /// Subscribes to the selection controller so a DWF object chosen elsewhere is highlighted
        /// in the viewer; the viewer control itself is not created until Initialise runs.
        /// </summary>
        public DesignReviewViewController(IDWFSelectionChanged selectionController, XtraForm form, Control designReviewViewContainerControl)
        {
            DesignReviewProcessing = false;
            this.form = form;
            this.designReviewViewContainerControl = designReviewViewContainerControl;

            selectionController.ActiveDwfObjectChanged += this.ActiveDwfObjectChanged;
        }

        /// <summary>
        /// Holds the ActiveX viewer control typed as object; methods cast it back, and
        /// GetCompositeViewer returns null while it is unset.
        /// </summary>
        public object DesignReviewPtr { get; private set; }

        /// <summary>
        /// False until Initialise succeeds; stays false when the viewer ProgID is not registered or
        /// control creation throws.
        /// </summary>
        public bool DesignReviewAvailable { get; private set; }

        /// <summary>
        /// True after a file loaded without error through DesignReviewSelectDWF; Clear resets it,
        /// and selection sync and id reads are skipped while it is false.
        /// </summary>
        public bool DesignReviewDisplayed { get; private set; }

        /// <summary>
        /// Re-entrancy guard set while this class reads or writes the viewer selection;
        /// GetDrawingEntityIds, DesignReviewChangeSelectedItem and SaveAsImage return early while
        /// it is true.
        /// </summary>
        public bool DesignReviewProcessing { get; private set; }

        /// <summary>
        /// The path last requested, recorded before any prompt, so it keeps the requested name even
        /// when the load is declined or the file is relinked to another path.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Creates the viewer only when the AdView.AdViewer ProgID resolves to a type; otherwise it
        /// returns with DesignReviewAvailable left false and no exception.
        /// </summary>
        public void Initialise()
        {
            if (ComTypes.GetTypeFromProgID("AdView.AdViewer") == null)
            {
                return;
            }

            try
            {
                // The control's saved OcxState is read from BimMainForm's resources under the key
                // used below, so that key and resource must stay in step.
                var resources = new System.ComponentModel.ComponentResourceManager(typeof(BimMainForm));
                var axCExpressViewerControl1 = new AxExpressViewerDll.AxCExpressViewerControl();
                ((ISupportInitialize)(axCExpressViewerControl1)).BeginInit();
                // BeginInit and SuspendLayout bracket the property setup and the add to the
                // container; EndInit and ResumeLayout(false) close them.
                this.form.SuspendLayout();

                axCExpressViewerControl1.Enabled = true;
                axCExpressViewerControl1.Location = new System.Drawing.Point(3, 2);
                axCExpressViewerControl1.Name = "axCExpressViewerControl1";
                axCExpressViewerControl1.OcxState = (AxHost.State)(resources.GetObject("axCExpressViewerControl1.OcxState"));
                axCExpressViewerControl1.Size = new System.Drawing.Size(938, 459);
                axCExpressViewerControl1.TabIndex = 0;
                axCExpressViewerControl1.Dock = DockStyle.Fill;

                designReviewViewContainerControl.Controls.Add(axCExpressViewerControl1);
                ((ISupportInitialize)(axCExpressViewerControl1)).EndInit();
                this.form.ResumeLayout(false);

                // These settings and the event hooks are applied after EndInit, once the ActiveX
                // state has been loaded.
                axCExpressViewerControl1.AutoOpenPalettesDisabled = 1;
                axCExpressViewerControl1.OnSelectObjectEx += axCExpressViewerControl1_OnSelectObjectEx;
                axCExpressViewerControl1.OnBeginDraw += axCExpressViewerControl1_OnBeginDraw;
                this.DesignReviewPtr = axCExpressViewerControl1;

                // Set from the stored control before EnableCommands, which reaches the composite
                // viewer through DesignReviewPtr.
                this.DesignReviewAvailable = this.DesignReviewPtr != null;
                EnableCommands();
            }
            catch (Exception)
            {
                // Any failure marks the viewer unavailable and is rethrown to the caller.
                this.DesignReviewAvailable = false;
                throw;
            }
        }

        /// <summary>
        /// DoEvents lets pending window messages run before the load; when
        /// options.DesignReviewAutoLoad is true the display prompt is skipped, while the large-file
        /// warning stays enabled.
        /// </summary>
        public void LoadBim(string filename, BimOptions options)
        {
            Application.DoEvents();
            if (this.DesignReviewAvailable && this.DesignReviewPtr != null)
            {
                this.DesignReviewSelectDWF(filename, false, !options.DesignReviewAutoLoad);
            }
        }

        private void ActiveDwfObjectChanged(object sender, ActiveDwfObjectChangedEventArg e)
        {
            // A null active object leaves the viewer selection unchanged.
            if (e.ActiveDwfObject == null)
            {
                return;
            }

            this.DesignReviewChangeSelectedItem(e.ActiveDwfObject);
        }

        /// <summary>
        /// Asks whether to show the BIM; returns true only when the button with id 0, which is also
        /// the default, is chosen.
        /// </summary>
        private bool PromptToDisplayBIM()
        {
            var taskDialog = new WindowsTaskDialog.TaskDialog
                                 {
                                     WindowTitle = "Display in Design Review",
                                     MainIcon = (WindowsTaskDialog.TaskDialogIcon)0xFFFD,
                                     MainInstruction = "Do you want to display the loaded BIM in Design Review?",
                                     Buttons =
                                         new[]
                                             {
                                                 new WindowsTaskDialog.TaskDialogButton(
                                                     0,
                                                     "Display in Design Review"),
                                                 new WindowsTaskDialog.TaskDialogButton(
                                                     1,
                                                     "Don't display")
                                             },
                                     DefaultButton = 0,
                                     UseCommandLinks = true
                                 };

            var result = taskDialog.Show(this.form);

            return result == 0;
        }

        /// <summary>
        /// Enables the TRANSPARENT, ISOLATE, SHOWALL and HIDE viewer commands, which the
        /// Transparent, HideOthers, ShowAll and ShowHide methods run.
        /// </summary>
        private void EnableCommands()
        {
            var compViewerPtr = this.GetCompositeViewer();
            if (compViewerPtr == null)
            {
                return;
            }

            AdCommon.IAdCollection adCommands = (AdCommon.IAdCollection)compViewerPtr.Commands;
            // The name of each enumerated command is read with get_ItemName at a 1-based index
            // advanced in step with the foreach, so position n in the enumeration is paired with
            // index n.
            int commandIndex = 1;
            foreach (IAdCommand adCommand in adCommands)
            {
                if (adCommands.get_ItemName(commandIndex) == "TRANSPARENT"
                    || adCommands.get_ItemName(commandIndex) == "ISOLATE"
                    || adCommands.get_ItemName(commandIndex) == "SHOWALL"
                    || adCommands.get_ItemName(commandIndex) == "HIDE")
                {
                    adCommand.Enabled = true;
                }

                commandIndex++;
            }
        }

        /// <summary>
        /// Returns null when no viewer control is stored or its ECompositeViewer does not implement
        /// IAdECompositeViewer.
        /// </summary>
        private IAdECompositeViewer GetCompositeViewer()
        {
            var designReviewControl = this.DesignReviewPtr as AxExpressViewerDll.AxCExpressViewerControl;
            if (designReviewControl == null)
            {
                return null;
            }

            return designReviewControl.ECompositeViewer as IAdECompositeViewer;
        }

        /// <summary>
        /// Loads a file into the viewer; showPrompt asks first whether to display it and
        /// noPromptLargeFileLoadMsg skips the size warning. Nothing is loaded when the answer is no
        /// or the viewer is unavailable.
        /// </summary>
        public void DesignReviewSelectDWF(string designReviewFile, bool noPromptLargeFileLoadMsg, bool showPrompt = true)
        {
            this.FileName = designReviewFile;
            string filename = designReviewFile;

            // The prompt is shown before availability is checked, so it can appear even when no
            // viewer exists.
            bool promptResult = showPrompt ? this.PromptToDisplayBIM() : true;
            if (this.DesignReviewAvailable && this.DesignReviewPtr != null && promptResult)
            {
                AxExpressViewerDll.AxCExpressViewerControl axCExpressViewerControl1 = this.DesignReviewPtr as AxExpressViewerDll.AxCExpressViewerControl;
                try
                {
                    //Do not set the sourcepath to the same path as this will cause the viewer to crash, so the
                    //path already shown is cleared first
                    if (axCExpressViewerControl1.Visible && axCExpressViewerControl1.SourcePath == filename)
                    {
                        axCExpressViewerControl1.SourcePath = "";
                    }

                    // A missing file opens the relink dialog: cancelling returns without loading,
                    // otherwise the chosen path is used and the size check is not applied to it.
                    if (!File.Exists(filename))
                    {
                        //Design Review needs to have the file open to be able to read it.  We have lost the link to the file and 
                        //so we need to allow the user to set the path for the matched file
                        using (DesignReviewNewFileLinkDialog designReviewNewFileLink = new DesignReviewNewFileLinkDialog())
                        {
                            designReviewNewFileLink.Filename = filename;
                            if (designReviewNewFileLink.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }
                            else
                            {
                                filename = designReviewNewFileLink.Filename;
                            }
                        }
                    }
                    else
                    {
                        if (!noPromptLargeFileLoadMsg)
                        {
                            // The threshold is 1000 * 5000 = 5,000,000 bytes: a 6,000,000-byte
                            // file shows the Yes/No warning and No abandons the load, while a
                            // 4,000,000-byte file loads without asking.
                            FileInfo fileInf = new FileInfo(filename);
                            string message = "The file you want to display will require substantial processing time to display. This is approximately 2 minutes for a 5MB to 45 minutes for a 15MB model. Are you sure you wish to load the display?" + Environment.NewLine +
                            "Note: The design review will give little visual feedback until it is rendered, please be patient.";
                            //give warning if file is larger than 5MB
                            if (fileInf.Length > (1000 * 5000L) && XtraMessageBox.Show(message, "Design Review load time may be lengthly", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }

                    // Setting SourcePath starts the load; WaitForSectionLoaded blocks until the
                    // section is ready, so INITIALVIEW and SELECT act on the loaded model.
                    axCExpressViewerControl1.SourcePath = filename;

                    IAdECompositeViewer compositeViewer = this.GetCompositeViewer();
                    compositeViewer.WaitForSectionLoaded();
                    compositeViewer.ExecuteCommandEx("INITIALVIEW", (int)AdCommon.ADCOMMANDEX_ARGS.ADCMDEX_ARGS_NONE);
                    compositeViewer.ExecuteCommandEx("SELECT", (int)AdCommon.ADCOMMANDEX_ARGS.ADCMDEX_ARGS_NONE);

                    this.DesignReviewDisplayed = true;
                }
                catch (Exception objE)
                {
                    // The exception is reported here and swallowed, leaving DesignReviewDisplayed
                    // unchanged.
                    XtraMessageBox.Show("An error occured during the loading of the Autodesk model.\n Try closing applications to free resources if the file is a large one.\n" + objE.Message);
                }
            }
        }

        /// <summary>
        /// Runs the viewer's HIDE command; each of these command methods does nothing when no
        /// composite viewer is available and releases the COM interface after the command.
        /// </summary>
        public void ShowHide()
        {
            IAdECompositeViewer compositeViewer = this.GetCompositeViewer();
            if (compositeViewer == null)
            {
                return;
            }

            compositeViewer.ExecuteCommand("HIDE");
            ComTypes.ReleaseComObject(compositeViewer);
        }

        public void HideOthers()
        {
            IAdECompositeViewer compositeViewer = this.GetCompositeViewer();
            if (compositeViewer == null)
            {
                return;
            }
            
            // SHOWALL is executed before ISOLATE, so objects hidden by an earlier HIDE are shown
            // again before the isolate command runs.
            compositeViewer.ExecuteCommand("SHOWALL");
            compositeViewer.ExecuteCommand("ISOLATE");
            ComTypes.ReleaseComObject(compositeViewer);
        }

        public void ShowAll()
        {
            IAdECompositeViewer compositeViewer = this.GetCompositeViewer();
            if (compositeViewer == null)
            {
                return;
            }

            compositeViewer.ExecuteCommand("SHOWALL");
            ComTypes.ReleaseComObject(compositeViewer);
        }

        public void Transparent()
        {
            IAdECompositeViewer compositeViewer = this.GetCompositeViewer();
            if (compositeViewer == null)
            {
                return;
            }
            
            compositeViewer.ExecuteCommand("TRANSPARENT");
            ComTypes.ReleaseComObject(compositeViewer);
        }

        /// <summary>
        /// Empties the viewer's source path when a viewer exists; DesignReviewDisplayed is cleared
        /// in every case.
        /// </summary>
        public void Clear()
        {
            if (this.DesignReviewAvailable && this.DesignReviewPtr != null)
            {
                AxExpressViewerDll.AxCExpressViewerControl axCExpressViewerControl1 = this.DesignReviewPtr as AxExpressViewerDll.AxCExpressViewerControl;
                if (axCExpressViewerControl1 != null) axCExpressViewerControl1.SourcePath = "";
            }
            this.DesignReviewDisplayed = false;
        }

        /// <summary>
        /// Returns the ids the ADOT_ALLNONSELECTED query yields; the set is empty when nothing is
        /// displayed, a selection update is running, or any interface in the viewer, section,
        /// content chain is missing. Duplicate ids collapse into one entry.
        /// </summary>
        public HashSet<string> GetDrawingEntityIds()
        {
            HashSet<string> result = new HashSet<string>();
            if (!this.DesignReviewDisplayed || this.DesignReviewProcessing)
            {
                return result;
            }

            IAdECompositeViewer compositeViewer = null;
            IAdSection viewSection = null;
            IAdContent2 adContent = null;
            // Any exception inside the try is swallowed, so the caller gets the ids gathered
            // before the failure.
            try
            {
                compositeViewer = this.GetCompositeViewer();
                if (compositeViewer == null)
                {
                    return result;
                }

                viewSection = compositeViewer.Section as IAdSection;
                if (viewSection == null)
                {
                    return result;
                }

                adContent = viewSection.Content as IAdContent2;
                if (adContent == null)
                {
                    return result;
                }

                foreach (IAdObject2 adObject2 in (AdCommon.IAdUserCollection) adContent.get_Objects((int)AdCommon.ADOBJECTS_TYPE.ADOT_ALLNONSELECTED))
                {
                    result.Add(adObject2.Id);
                }
            }
            catch
            {
            }
            finally
            {
                // Interfaces are released in the reverse order they were obtained, whether the
                // method returned early, failed or finished.
                if (adContent != null){
                    ComTypes.ReleaseComObject(adContent);
                }

                if (viewSection != null){
                    ComTypes.ReleaseComObject(viewSection);
                }

                if (compositeViewer != null){
                    ComTypes.ReleaseComObject(compositeViewer);
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the viewer's selection with the objects whose ids belong to the given DWF
        /// object or any of its descendants; skipped while nothing is displayed or another
        /// selection update is running.
        /// </summary>
        private void DesignReviewChangeSelectedItem(DWFObject selectedDwfObject)
        {
            if (!this.DesignReviewDisplayed || this.DesignReviewProcessing)
            {
                return;
            }

            // Set before any COM call and cleared in the finally, so early returns and exceptions,
            // which are not caught here, still release the guard.
            this.DesignReviewProcessing = true;
            IAdECompositeViewer compositeViewer = null;
            IAdSection viewSection = null;
            IAdContent2 adContent = null;

            try
            {
                compositeViewer = this.GetCompositeViewer();
                if (compositeViewer == null)
                {
                    return;
                }

                viewSection = compositeViewer.Section as IAdSection;
                if (viewSection == null)
                {
                    return;
                }

                adContent = viewSection.Content as IAdContent2;
                if (adContent == null)
                {
                    return;
                }

                // The selected set is emptied first, so every object is searched, and the result
                // replaces the viewer's selected set.
                var baseCollection = new AdCommon.CAdUserCollectionClass();
                adContent.set_Objects((int)AdCommon.ADOBJECTS_TYPE.ADOT_SELECTED, new AdCommon.CAdUserCollectionClass());
                // activeIds is a list, so each Contains test scans it in order.
                var activeIds = this.GetDesignReviewIDs(selectedDwfObject);
                foreach (IAdObject2 adObject2 in (AdCommon.IAdUserCollection) adContent.get_Objects((int)AdCommon.ADOBJECTS_TYPE.ADOT_ALLNONSELECTED))
                {
                    if (activeIds.Contains(adObject2.Id))
                    {
                        baseCollection.AddItem(adObject2);
                    }
                }

                adContent.set_Objects((int)AdCommon.ADOBJECTS_TYPE.ADOT_SELECTED, baseCollection);
            }
            finally
            {
                if (adContent != null){
                    ComTypes.ReleaseComObject(adContent);
                }

                if (viewSection != null){
                    ComTypes.ReleaseComObject(viewSection);
                }

                if (compositeViewer != null){
                    ComTypes.ReleaseComObject(compositeViewer);
                }

                this.DesignReviewProcessing = false;
            }
        }

        /// <summary>
        /// Collects Design Review ids depth-first, parent before children: for A with children B
        /// and C, where C has child D, the result is A, B, C, D.
        /// </summary>
        private IEnumerable<string> GetDesignReviewIDs(DWFObject dwfObject)
        {
            var results = new List<string>();
            results.Add(dwfObject.DesignReviewId);

            if (dwfObject.Childrens.Count > 0)
            {
                foreach (var childDwfObject in dwfObject.Childrens)
                {
                    results.AddRange(this.GetDesignReviewIDs(childDwfObject));
                }
            }

            return results;
        }

        /// <summary>
        /// Only flags the selection; the ids are read in the begin-draw handler.
        /// </summary>
        private void axCExpressViewerControl1_OnSelectObjectEx(object sender, AxExpressViewerDll.IAdViewerEvents_OnSelectObjectExEvent e)
        {
            this.designReviewSelectionPending = true;
        }

        private void axCExpressViewerControl1_OnBeginDraw(object sender, AxExpressViewerDll.IAdViewerEvents_OnBeginDrawEvent e)
        {
            if (!this.designReviewSelectionPending)
            {
                return;
            }

            // The pending flag is cleared before reading, so one select event raises at most one
            // BimSelectionChanged.
            this.designReviewSelectionPending = false;
            
            try
            {
                // The guard stays set while the selection is read and the event handlers run, and
                // is cleared in the finally even if reading throws.
                this.DesignReviewProcessing = true;
                IAdECompositeViewer ecv = this.GetCompositeViewer();

                ecv.WaitForSectionLoaded();
                // Each direct cast in this chain throws if the viewer returns a different
                // interface, unlike the as-casts used elsewhere.
                AdCommon.IAdCollection selectedCollection = (AdCommon.IAdCollection)((IAdContent2)((IAdSection)ecv.Section).Content).get_Objects((int)AdCommon.ADOBJECTS_TYPE.ADOT_SELECTED);
                BimSelectionChangedEventArgs selectionChangedEventArgs = new BimSelectionChangedEventArgs();
                foreach (IAdObject3 selectedObject in selectedCollection)
                {
                    selectionChangedEventArgs.AddSelectedId(selectedObject.Id);
                }

                BimSelectionChanged.Raise(this, selectionChangedEventArgs);
            }
            finally
            {
                this.DesignReviewProcessing = false;
            }
        }

        /// <summary>
        /// Copies the screen pixels inside the viewer's bounds into a bitmap, so any window lying
        /// over the viewer is captured too; returns at once while a selection update runs.
        /// </summary>
        public void SaveAsImage()
        {
            if (this.DesignReviewProcessing)
            {
                return;
            }

            var axCtl = this.DesignReviewPtr as AxExpressViewerDll.AxCExpressViewerControl;

            var pos = axCtl.PointToScreen(axCtl.Location);
            var r   = new Rectangle(pos.X, pos.Y, axCtl.Width, axCtl.Height);
            using (var bmp = new Bitmap(r.Width, r.Height))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(new Point(r.Left, r.Top), Point.Empty, r.Size);
                }

                // The image is saved where the user chooses, after the screen has been copied.
                using (var saveFileDialog = new SaveFileDialog { Filter = "png files (*.png)|*.png" })
                {
                    // Cancelling the dialog discards the captured bitmap; the using blocks dispose
                    // it either way.
                    if (saveFileDialog.ShowDialog(this.form) == DialogResult.OK)
                    {
                        bmp.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
            }
        }
    }
}
