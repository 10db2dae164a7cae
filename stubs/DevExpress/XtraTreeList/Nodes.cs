// Stand-in for DevExpress WinForms (not served by any registry here): tree list nodes and node lists (DevExpress.XtraTreeList.Nodes).
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// One row of the tree. An unbound node keeps its cell values; a virtual node keeps its data
    /// object, asks the tree for its cell values and loads its children when they are first read.
    /// </summary>
    public class TreeListNode
    {
        private readonly TreeListNodes nodes;

        internal TreeListNode(TreeList treeList, TreeListNode parent, TreeListNodes owner)
        {
            TreeList = treeList;
            ParentNode = parent;
            Owner = owner;
            nodes = new TreeListNodes(treeList, this);
        }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public object Tag { get; set; }
        public bool HasChildren => Nodes.Count > 0;
        public string GetDisplayText(int columnIndex) => TreeList.GetNodeDisplayText(this, columnIndex);

        public TreeListNodes Nodes
        {
            get
            {
                TreeList.LoadChildren(this);
                return nodes;
            }
        }

        public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool Expanded
        {
            get { return IsExpanded; }
            set { TreeList.SetExpanded(this, value); }
        }

        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set
            {
                if (value)
                {
                    TreeList.Selection.Add(this);
                }
                else
                {
                    TreeList.Selection.Remove(this);
                }
            }
        }

        internal TreeListNodes Owner { get; }
        internal TreeListNodes LoadedNodes => nodes;
        internal bool IsExpanded { get; set; }
        internal bool Checked { get; set; }
        internal bool ChildrenLoaded { get; set; }

        /// <summary>The data object of a virtual node (null for an unbound node).</summary>
        internal object DataRecord { get; set; }

        internal object[] Values { get; set; }

        /// <summary>Values posted by cell editors.</summary>
        internal Dictionary<TreeListColumn, object> Edits { get; } = new Dictionary<TreeListColumn, object>();
    }

    public class TreeListNodes : IEnumerable
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();
        private readonly TreeList treeList;

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            this.treeList = treeList;
            ParentNode = parentNode;
        }

        public int Count => list.Count;
        public TreeListNode this[int index] => list[index];
        public TreeListNode FirstNode => list.Count > 0 ? list[0] : null;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
        internal TreeListNode ParentNode { get; }
        internal TreeListNode LastNode => list.Count > 0 ? list[list.Count - 1] : null;
        internal List<TreeListNode> ToList() => new List<TreeListNode>(list);
        internal void ClearSilently() => list.Clear();

        public void Clear()
        {
            var removed = list.ToArray();
            list.Clear();
            treeList.OnNodesRemoved(this, removed);
        }

        internal TreeListNode CreateNode()
        {
            var node = new TreeListNode(treeList, ParentNode, this);
            list.Add(node);
            return node;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    // The program imports this namespace without using anything from it.
    internal static class OperationsNamespace
    {
    }
}
