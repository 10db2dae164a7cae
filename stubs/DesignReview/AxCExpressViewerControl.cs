// Stand-in for the Design Review viewer control (ActiveX; cannot be had here): a plain Control that
// loads .dwf/.dwfx packages named by SourcePath and shows their drawable objects as a list (id,
// label, state) instead of drawing them. Picking objects in the list selects them and raises
// OnSelectObjectEx then OnBeginDraw, as the real viewer does after a pick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ECompositeViewer;

namespace AxExpressViewerDll
{
    public delegate void IAdViewerEvents_OnSelectObjectExEventHandler(object sender, IAdViewerEvents_OnSelectObjectExEvent e);

    public delegate void IAdViewerEvents_OnBeginDrawEventHandler(object sender, IAdViewerEvents_OnBeginDrawEvent e);

    public class IAdViewerEvents_OnSelectObjectExEvent
    {
    }

    public class IAdViewerEvents_OnBeginDrawEvent
    {
    }

    [ProgId("AdView.AdViewer")]
    public class AxCExpressViewerControl : Control, ISupportInitialize
    {
        private readonly CompositeViewer viewer;
        private readonly ListView list;
        private readonly Label header;
        private string sourcePath = string.Empty;
        private bool updatingList;
        private bool pickPending;

        public AxCExpressViewerControl()
        {
            this.viewer = new CompositeViewer(this.ShowStates);
            this.list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = true };
            this.list.Columns.Add("Id", 320);
            this.list.Columns.Add("Label", 220);
            this.list.Columns.Add("State", 160);
            this.list.SelectedIndexChanged += this.List_SelectedIndexChanged;
            this.header = new Label { Dock = DockStyle.Top, Height = 20, Text = "Design Review stand-in: no file" };
            this.Controls.Add(this.list);
            this.Controls.Add(this.header);
        }

        public event IAdViewerEvents_OnSelectObjectExEventHandler OnSelectObjectEx;

        public event IAdViewerEvents_OnBeginDrawEventHandler OnBeginDraw;

        public AxHost.State OcxState { get; set; }

        public int AutoOpenPalettesDisabled { get; set; }

        public object ECompositeViewer => this.viewer;

        /// <summary>
        /// Setting a .dwf or .dwfx file loads its objects; any other value, "" included, empties
        /// the view.
        /// </summary>
        public string SourcePath
        {
            get
            {
                return this.sourcePath;
            }

            set
            {
                string extension = Path.GetExtension(value ?? string.Empty).ToLowerInvariant();
                this.viewer.Objects = (extension == ".dwf" || extension == ".dwfx") ? DwfPackageReader.ReadObjects(value) : new List<ViewerObject>();
                this.sourcePath = value ?? string.Empty;
                this.header.Text = "Design Review stand-in: " + (this.sourcePath.Length == 0 ? "no file" : Path.GetFileName(this.sourcePath) + ", " + this.viewer.Objects.Count + " objects");
                this.updatingList = true;
                this.list.BeginUpdate();
                this.list.Items.Clear();
                foreach (ViewerObject item in this.viewer.Objects)
                {
                    this.list.Items.Add(new ListViewItem(new[] { item.Id, item.Label, string.Empty }) { Tag = item });
                }

                this.list.EndUpdate();
                this.updatingList = false;
                this.ShowStates();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Writes each object's state into the list and mirrors its selection, without counting
        /// that as a pick.
        /// </summary>
        private void ShowStates()
        {
            this.updatingList = true;
            try
            {
                foreach (ListViewItem row in this.list.Items)
                {
                    var item = (ViewerObject)row.Tag;
                    var words = new[] { item.Hidden ? "hidden" : "visible", item.Transparent ? "transparent" : null, item.Selected ? "selected" : null };
                    row.SubItems[2].Text = string.Join(", ", words.Where(word => word != null));
                    row.ForeColor = item.Hidden ? SystemColors.GrayText : item.Transparent ? Color.SteelBlue : SystemColors.WindowText;
                    if (row.Selected != item.Selected)
                    {
                        row.Selected = item.Selected;
                    }
                }
            }
            finally
            {
                this.updatingList = false;
            }
        }

        /// <summary>
        /// A pick in the list selects the picked objects. The events are raised once per pick, after
        /// the list has settled, since one click can change several rows.
        /// </summary>
        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updatingList)
            {
                return;
            }

            foreach (ListViewItem row in this.list.Items)
            {
                ((ViewerObject)row.Tag).Selected = row.Selected;
            }

            this.ShowStates();
            if (!this.pickPending && this.IsHandleCreated)
            {
                this.pickPending = true;
                this.BeginInvoke((Action)this.RaisePicked);
            }
        }

        private void RaisePicked()
        {
            this.pickPending = false;
            this.OnSelectObjectEx?.Invoke(this, new IAdViewerEvents_OnSelectObjectExEvent());
            this.OnBeginDraw?.Invoke(this, new IAdViewerEvents_OnBeginDrawEvent());
        }
    }
}
