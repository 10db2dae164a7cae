using System.Windows.Forms;

namespace Galretia.SkinUtilities
{
    /// <summary>
    /// A clickable file entry for the application menu's recent files panels; the text is the
    /// file's path, shortened with an ellipsis when it does not fit.
    /// </summary>
    public class AppMenuFileLabel : Label
    {
        private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        private bool autoHeight;

        public AppMenuFileLabel()
        {
            AutoEllipsis = true;
            Cursor = Cursors.Hand;
            Padding = new Padding(4);
        }

        public string ToolTip
        {
            get { return toolTip.GetToolTip(this); }
            set { toolTip.SetToolTip(this, value); }
        }

        /// <summary>
        /// When set, the label is as tall as its text.
        /// </summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                if (autoHeight)
                {
                    Height = PreferredHeight;
                }
            }
        }

        public bool ShowCheckButton { get; set; }
    }
}
