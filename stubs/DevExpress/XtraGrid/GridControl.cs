// Stand-in for DevExpress WinForms (not served by any registry here): the grid control that hosts a view (DevExpress.XtraGrid).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The record navigator bar of a grid (never shown by the stand-in).</summary>
    public class GridControlNavigator
    {
        internal GridControlNavigator()
        {
        }

        public Padding Margin { get; set; }
    }

    /// <summary>
    /// Shows DataSource (a list or a DataTable) through MainView; painting, mouse and keys go to
    /// the view. Cell editors and the vertical scroll bar are child controls.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            TabStop = true;
            ScrollBar = new VScrollBar { Visible = false, TabStop = false };
            ScrollBar.Scroll += (s, e) => View?.ScrollTo(e.NewValue);
            Controls.Add(ScrollBar);
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    if (value.GridControl == this)
                    {
                        value.LayoutChanged();
                    }
                    else
                    {
                        value.GridControl = this;
                    }
                }

                Invalidate();
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                mainView?.Bind();
            }
        }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();

        internal VScrollBar ScrollBar { get; }

        private GridView View
        {
            get { return mainView as GridView; }
        }

        /// <summary>
        /// Empty here, so properties set between BeginInit and EndInit take effect at once. The
        /// DevExpress GridControl uses this pair to hold back layout and data loading until
        /// EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (View != null)
            {
                View.Paint(e.Graphics);
            }
            else
            {
                e.Graphics.Clear(BackColor);
            }

            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            View?.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            View?.OnMouseUp();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            View?.ScrollTo(View.TopRow - e.Delta / 120 * 3);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && View != null)
            {
                View.OnKeyDown(e);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;
            return (key >= Keys.Left && key <= Keys.Down) || base.IsInputKey(keyData);
        }

        /// <summary>Enter and Escape in an open cell editor close it (keeping or dropping the edit).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (View != null && View.ProcessEditorKey(keyData))
            {
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            View?.OnResize();
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dataSource = null;
                mainView?.Bind();
            }

            base.Dispose(disposing);
        }
    }
}
