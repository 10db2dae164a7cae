// Stand-in for the Design Review viewer's ECompositeViewer interop types (ActiveX; cannot be had
// here): the viewer, its commands, the loaded section with its content, and the drawable objects.
// Nothing is drawn; each object keeps a selected/hidden/transparent state instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AdCommon;

namespace ECompositeViewer
{
    public interface IAdECompositeViewer
    {
        object Commands { get; }

        object Section { get; }

        void WaitForSectionLoaded();

        void ExecuteCommand(string name);

        void ExecuteCommandEx(string name, int args);
    }

    public interface IAdCommand
    {
        bool Enabled { get; set; }
    }

    public interface IAdSection
    {
        object Content { get; }
    }

    public interface IAdContent2
    {
        object get_Objects(int type);

        void set_Objects(int type, object objects);
    }

    public interface IAdObject2
    {
        string Id { get; }
    }

    public interface IAdObject3 : IAdObject2
    {
    }

    internal sealed class ViewerCommand : IAdCommand
    {
        public bool Enabled { get; set; }
    }

    internal sealed class ViewerObject : IAdObject3
    {
        internal ViewerObject(string id, string label)
        {
            this.Id = id;
            this.Label = label;
        }

        public string Id { get; }

        internal string Label { get; }

        internal bool Selected { get; set; }

        internal bool Hidden { get; set; }

        internal bool Transparent { get; set; }
    }

    /// <summary>
    /// The viewer with its single section; the section is its own content. Loading is done at once,
    /// so there is never a section to wait for. The view commands start disabled, as the caller
    /// enables the ones it uses.
    /// </summary>
    internal sealed class CompositeViewer : IAdECompositeViewer, IAdSection, IAdContent2
    {
        private readonly CAdUserCollectionClass commands = new CAdUserCollectionClass();
        private readonly Action statesChanged;

        internal CompositeViewer(Action statesChanged)
        {
            this.statesChanged = statesChanged;
            foreach (string name in new[] { "INITIALVIEW", "SELECT", "HIDE", "ISOLATE", "SHOWALL", "TRANSPARENT" })
            {
                this.commands.AddItem(name, new ViewerCommand { Enabled = name == "INITIALVIEW" || name == "SELECT" });
            }
        }

        internal List<ViewerObject> Objects { get; set; } = new List<ViewerObject>();

        public object Commands => this.commands;

        public object Section => this;

        public object Content => this;

        public void WaitForSectionLoaded()
        {
        }

        public void ExecuteCommandEx(string name, int args)
        {
            this.ExecuteCommand(name);
        }

        /// <summary>
        /// Runs a command on the selected objects; a disabled command does nothing. INITIALVIEW and
        /// SELECT change no state here.
        /// </summary>
        public void ExecuteCommand(string name)
        {
            var command = this.commands.Find(name) as ViewerCommand;
            if (command == null)
            {
                throw new ArgumentException("Unknown viewer command: " + name);
            }

            if (!command.Enabled)
            {
                return;
            }

            foreach (ViewerObject item in this.Objects)
            {
                switch (name)
                {
                    case "HIDE":
                        item.Hidden |= item.Selected;
                        break;
                    case "ISOLATE":
                        item.Hidden |= !item.Selected;
                        break;
                    case "SHOWALL":
                        item.Hidden = false;
                        item.Transparent = false;
                        break;
                    case "TRANSPARENT":
                        item.Transparent |= item.Selected;
                        break;
                }
            }

            this.statesChanged();
        }

        public object get_Objects(int type)
        {
            if (type != (int)ADOBJECTS_TYPE.ADOT_SELECTED && type != (int)ADOBJECTS_TYPE.ADOT_ALLNONSELECTED)
            {
                throw new ArgumentOutOfRangeException(nameof(type));
            }

            var result = new CAdUserCollectionClass();
            foreach (ViewerObject item in this.Objects.Where(o => o.Selected == (type == (int)ADOBJECTS_TYPE.ADOT_SELECTED)))
            {
                result.AddItem(item);
            }

            return result;
        }

        /// <summary>
        /// Replaces the selection with the objects whose ids are in the collection. Only the selected
        /// set can be written.
        /// </summary>
        public void set_Objects(int type, object objects)
        {
            if (type != (int)ADOBJECTS_TYPE.ADOT_SELECTED)
            {
                throw new NotSupportedException("Only the selected objects can be set.");
            }

            var ids = new HashSet<string>(((IEnumerable)objects).OfType<IAdObject2>().Select(o => o.Id));
            foreach (ViewerObject item in this.Objects)
            {
                item.Selected = ids.Contains(item.Id);
            }

            this.statesChanged();
        }
    }
}
