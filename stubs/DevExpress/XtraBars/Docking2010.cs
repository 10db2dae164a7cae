// Stand-in for DevExpress WinForms (not served by any registry here): the document manager and its tabbed view (DevExpress.XtraBars.Docking2010). The dock panel a document names becomes the form's tabbed document and fills its free area.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManager : Component, ISupportInitialize
    {
        public DocumentManager(IContainer container)
        {
            container?.Add(this);
        }

        public ContainerControl ContainerControl { get; set; }

        public BaseView View { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>Docks the panel named by each document of the tabbed view as the form's document.</summary>
        void ISupportInitialize.EndInit()
        {
            var view = View as TabbedView;
            var managers = Container?.Components.OfType<DockManager>().Where(m => m.Form == ContainerControl).ToList();
            if (view == null || managers == null)
            {
                return;
            }

            foreach (var document in view.Documents.OfType<Document>())
            {
                var panel = managers.SelectMany(m => m.RootPanels).FirstOrDefault(p => p.Name == document.ControlName);
                if (panel != null && !panel.DockedAsTabbedDocument)
                {
                    panel.DockAsMdiDocument();
                }
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseView : Component, ISupportInitialize
    {
        internal BaseView()
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class BaseDocument : Component, ISupportInitialize
    {
        internal BaseDocument()
        {
        }

        public string Caption { get; set; }

        public string ControlName { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class TabbedView : BaseView
    {
        public TabbedView(IContainer container)
        {
            container?.Add(this);
        }

        public List<DocumentGroup> DocumentGroups { get; } = new List<DocumentGroup>();

        public List<BaseDocument> Documents { get; } = new List<BaseDocument>();

        public DockingContainer RootContainer { get; } = new DockingContainer();
    }

    public class DocumentProperties
    {
        internal DocumentProperties()
        {
        }

        public DefaultBoolean AllowClose { get; set; }

        public DefaultBoolean AllowFloat { get; set; }

        public DefaultBoolean AllowFloatOnDoubleClick { get; set; }
    }

    /// <summary>
    /// FloatLocation, FloatSize and the AllowClose and AllowFloat flags are only stored in this
    /// stub, so no document floats or is closed through them, whereas DevExpress applies them to
    /// its tabbed documents.
    /// </summary>
    public class Document : BaseDocument
    {
        public Document(IContainer container)
        {
            container?.Add(this);
        }

        public Point FloatLocation { get; set; }

        public Size FloatSize { get; set; }

        public DocumentProperties Properties { get; } = new DocumentProperties();
    }

    public class DocumentGroup : Component, ISupportInitialize
    {
        public DocumentGroup(IContainer container)
        {
            container?.Add(this);
        }

        public List<Document> Items { get; } = new List<Document>();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class DockingContainer
    {
        public DocumentGroup Element { get; set; }

        public List<DockingContainer> Nodes { get; } = new List<DockingContainer>();
    }
}
