// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.UltraWinTree), written from the program's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// A TreeView of keyed UltraTreeNodes. Single selection with cancellable BeforeSelect, children
    /// filled in BeforeExpand (a placeholder child shows the expander), label editing with validation,
    /// sorting by Override.SortComparer, and events that EventManager can switch off.
    /// </summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        readonly UltraTreeNodeCollection m_nodes;
        readonly SelectedNodesCollection m_selectedNodes;
        readonly TreeEventManager m_eventManager = new TreeEventManager();
        Override m_override;
        bool m_sortPending;
        internal int Quiet;

        public UltraTree()
        {
            m_nodes = new UltraTreeNodeCollection(base.Nodes, this, null);
            m_selectedNodes = new SelectedNodesCollection(this, null);
            Override = new Override();
        }

        public void BeginInit() { }

        public void EndInit() { }

        public new UltraTreeNodeCollection Nodes { get { return m_nodes; } }

        public SelectedNodesCollection SelectedNodes { get { return m_selectedNodes; } }

        /// <summary>Searches the whole tree.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            return Find(m_nodes, key);
        }

        static UltraTreeNode Find(UltraTreeNodeCollection nodes, string key)
        {
            foreach (UltraTreeNode node in nodes)
            {
                UltraTreeNode found = node.Key == key ? node : Find(node.Nodes, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            return GetNodeAt(point) as UltraTreeNode;
        }

        public TreeEventManager EventManager { get { return m_eventManager; } }

        /// <summary>Expands every node that has children now; children loaded meanwhile stay collapsed.</summary>
        public new void ExpandAll()
        {
            foreach (UltraTreeNode node in m_nodes.ToArray())
                node.ExpandAll();
        }

        /// <summary>
        /// Only stored: nothing in this stub reads it, while in Infragistics it controls horizontal
        /// scrolling of the tree.
        /// </summary>
        public DefaultableBoolean AutoScrollHorizontal { get; set; }

        public Override Override
        {
            get { return m_override; }
            set
            {
                m_override = value;
                value.Owner = this;
                value.Apply();
            }
        }

        /// <summary>
        /// Only stored and never read here; in Infragistics it makes the tree scroll while
        /// something is dragged near its edge.
        /// </summary>
        public bool AllowAutoDragScrolling { get; set; }

        public new event BeforeNodeChangedEventHandler BeforeExpand;

        public new event BeforeNodeChangedEventHandler BeforeLabelEdit;

        public event ValidateLabelEditEventHandler ValidateLabelEdit;

        public new event AfterNodeChangedEventHandler AfterLabelEdit;

        public new event AfterNodeSelectEventHandler AfterSelect;

        public new event BeforeNodeSelectEventHandler BeforeSelect;

        /// <summary>Sorts once the caller has finished filling nodes (their Override.Tag is read by comparers).</summary>
        internal void ScheduleSort()
        {
            if (m_sortPending)
                return;
            m_sortPending = true;
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(SortNodes));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (m_sortPending)
                BeginInvoke(new MethodInvoker(SortNodes));
        }

        void SortNodes()
        {
            m_sortPending = false;
            if (IsDisposed || m_override.Sort == SortType.Default)
                return;
            // Setting the sorter sorts the whole tree.
            TreeViewNodeSorter = new NodeSorter(m_override);
        }

        class NodeSorter : IComparer
        {
            readonly Override m_override;

            public NodeSorter(Override sortOverride)
            {
                m_override = sortOverride;
            }

            public int Compare(object x, object y)
            {
                int result = m_override.SortComparer != null ? m_override.SortComparer.Compare(x, y)
                    : string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text);
                return m_override.Sort == SortType.Descending ? -result : result;
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (node == null)
                return;
            if (BeforeExpand != null && m_eventManager.IsEnabled(TreeEventIds.BeforeExpand))
            {
                CancelableNodeEventArgs args = new CancelableNodeEventArgs(node);
                BeforeExpand(this, args);
                e.Cancel = args.Cancel;
            }
            if (!e.Cancel)
                node.Nodes.RemovePlaceholder();
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (node == null || Quiet > 0 || BeforeSelect == null || !m_eventManager.IsEnabled(TreeEventIds.BeforeSelect))
                return;
            BeforeSelectEventArgs args = new BeforeSelectEventArgs(node);
            BeforeSelect(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // The args carry nothing here, whereas the Infragistics SelectEventArgs holds the new
            // selection; handlers in this stub must read the tree's SelectedNodes instead.
            if (e.Node is UltraTreeNode && Quiet == 0 && AfterSelect != null && m_eventManager.IsEnabled(TreeEventIds.AfterSelect))
                AfterSelect(this, new SelectEventArgs());
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            if (BeforeLabelEdit == null)
                return;
            CancelableNodeEventArgs args = new CancelableNodeEventArgs((UltraTreeNode)e.Node);
            BeforeLabelEdit(this, args);
            e.CancelEdit = args.Cancel;
        }

        /// <summary>ValidateLabelEdit may reject the new text; AfterLabelEdit ends every edit, with the text in place.</summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            UltraTreeNode node = (UltraTreeNode)e.Node;
            if (e.Label != null)
            {
                ValidateLabelEditEventArgs args = new ValidateLabelEditEventArgs(node, node.Text, e.Label);
                if (ValidateLabelEdit != null)
                    ValidateLabelEdit(this, args);
                if (!args.Cancel)
                    node.Text = e.Label;
            }
            e.CancelEdit = true;
            // Raised with empty args here, whereas the Infragistics NodeEventArgs names the edited
            // node.
            if (AfterLabelEdit != null)
                AfterLabelEdit(this, new NodeEventArgs());
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (m_eventManager.IsEnabled(TreeEventIds.DoubleClick))
                base.OnMouseDoubleClick(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (m_eventManager.IsEnabled(TreeEventIds.LostFocusEvents))
                base.OnLeave(e);
        }
    }

    /// <summary>A tree node; Key is the TreeNode's Name.</summary>
    public class UltraTreeNode : TreeNode
    {
        readonly UltraTreeNodeCollection m_nodes;
        Override m_override;
        ImagesCollection m_leftImages;

        internal UltraTreeNode(string key, string text) : base(text)
        {
            Name = key;
            m_nodes = new UltraTreeNodeCollection(base.Nodes, null, this);
        }

        public string Key { get { return Name; } set { Name = value; } }

        public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }

        public UltraTreeNode RootNode
        {
            get
            {
                UltraTreeNode node = this;
                while (node.Parent != null)
                    node = node.Parent;
                return node;
            }
        }

        public new UltraTreeNodeCollection Nodes { get { return m_nodes; } }

        internal UltraTree Tree { get { return TreeView as UltraTree; } }

        /// <summary>Setting true selects the node through BeforeSelect / AfterSelect.</summary>
        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set
            {
                if (TreeView == null)
                    return;
                if (value)
                    TreeView.SelectedNode = this;
                else if (Selected)
                    Tree.SelectedNodes.Clear();
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }

        public bool HasNodes { get { return m_nodes.Count > 0; } }

        public Override Override
        {
            get
            {
                if (m_override == null)
                    m_override = new Override();
                return m_override;
            }
        }

        public ImagesCollection LeftImages
        {
            get
            {
                if (m_leftImages == null)
                    m_leftImages = new ImagesCollection();
                return m_leftImages;
            }
        }

        /// <summary>Removes without select events; removing the selected node or its ancestor leaves none selected.</summary>
        public new void Remove()
        {
            UltraTree tree = Tree;
            if (tree == null)
            {
                base.Remove();
                return;
            }
            TreeNode selected = tree.SelectedNode;
            while (selected != null && selected != this)
                selected = selected.Parent;
            tree.Quiet++;
            try
            {
                base.Remove();
                if (selected != null)
                    tree.SelectedNode = null;
            }
            finally { tree.Quiet--; }
        }

        /// <summary>Expands this node and its loaded descendants that have children.</summary>
        public new void ExpandAll()
        {
            if (!HasNodes)
                return;
            Expand();
            foreach (UltraTreeNode node in m_nodes.ToArray())
                node.ExpandAll();
        }

        public bool IsRootLevelNode { get { return base.Parent == null; } }
    }

    /// <summary>
    /// Images are only collected: this stub never draws them, while Infragistics draws a node's
    /// left images beside its text.
    /// </summary>
    public class ImagesCollection
    {
        readonly List<object> m_images = new List<object>();

        public int Add(object image)
        {
            m_images.Add(image);
            return m_images.Count - 1;
        }
    }

    /// <summary>The UltraTreeNodes of a tree or node (a placeholder TreeNode that only shows the expander is skipped).</summary>
    public class UltraTreeNodeCollection : IEnumerable
    {
        readonly TreeNodeCollection m_nodes;
        readonly UltraTree m_tree;
        readonly UltraTreeNode m_owner;

        internal UltraTreeNodeCollection(TreeNodeCollection nodes, UltraTree tree, UltraTreeNode owner)
        {
            m_nodes = nodes;
            m_tree = tree;
            m_owner = owner;
        }

        UltraTree Tree { get { return m_tree ?? m_owner.Tree; } }

        public int Count { get { return ToArray().Length; } }

        public UltraTreeNode this[int index] { get { return ToArray()[index]; } }

        public UltraTreeNode Add(string text)
        {
            return Add(text, text);
        }

        /// <summary>
        /// No check for a key already in the tree: this stub adds the duplicate, and GetNodeByKey
        /// then returns the first match in depth-first order, whereas Infragistics requires keys
        /// unique across the tree and throws.
        /// </summary>
        public UltraTreeNode Add(string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(key, text);
            RemovePlaceholder();
            m_nodes.Add(node);
            UltraTree tree = Tree;
            if (tree != null)
            {
                if (tree.Override.ShowExpansionIndicator != ShowExpansionIndicator.Default)
                    ((TreeNode)node).Nodes.Add(new TreeNode());
                tree.ScheduleSort();
            }
            return node;
        }

        public void Remove(UltraTreeNode node)
        {
            node.Remove();
        }

        public void Clear()
        {
            UltraTree tree = Tree;
            if (tree != null)
                tree.Quiet++;
            try { m_nodes.Clear(); }
            finally
            {
                if (tree != null)
                    tree.Quiet--;
            }
        }

        internal void RemovePlaceholder()
        {
            if (m_nodes.Count == 1 && !(m_nodes[0] is UltraTreeNode))
                m_nodes.RemoveAt(0);
        }

        internal UltraTreeNode[] ToArray()
        {
            List<UltraTreeNode> nodes = new List<UltraTreeNode>(m_nodes.Count);
            foreach (TreeNode node in m_nodes)
            {
                if (node is UltraTreeNode)
                    nodes.Add((UltraTreeNode)node);
            }
            return nodes.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return ToArray().GetEnumerator();
        }
    }

    /// <summary>The tree's selection (at most one node), or the node about to be selected.</summary>
    public class SelectedNodesCollection
    {
        readonly UltraTree m_tree;
        readonly UltraTreeNode m_node;

        internal SelectedNodesCollection(UltraTree tree, UltraTreeNode node)
        {
            m_tree = tree;
            m_node = node;
        }

        UltraTreeNode Node { get { return m_tree != null ? m_tree.SelectedNode as UltraTreeNode : m_node; } }

        public int Count { get { return Node == null ? 0 : 1; } }

        public UltraTreeNode this[int index]
        {
            get
            {
                if (index != 0 || Node == null)
                    throw new ArgumentOutOfRangeException("index");
                return Node;
            }
        }

        /// <summary>Deselects without raising the select events.</summary>
        public void Clear()
        {
            m_tree.Quiet++;
            try { m_tree.SelectedNode = null; }
            finally { m_tree.Quiet--; }
        }
    }

    /// <summary>Tree-level or per-node settings; only the tree-level sort, expander and label-edit settings act.</summary>
    public class Override
    {
        IComparer m_sortComparer;
        SortType m_sort;
        DefaultableBoolean m_labelEdit;
        readonly Appearance m_nodeAppearance = new Appearance();
        readonly Appearance m_expandedNodeAppearance = new Appearance();
        internal UltraTree Owner;

        public object Tag { get; set; }

        public Appearance NodeAppearance { get { return m_nodeAppearance; } }

        public Appearance ExpandedNodeAppearance { get { return m_expandedNodeAppearance; } }

        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }

        public IComparer SortComparer { get { return m_sortComparer; } set { m_sortComparer = value; Apply(); } }

        public SortType Sort { get { return m_sort; } set { m_sort = value; Apply(); } }

        public DefaultableBoolean LabelEdit { get { return m_labelEdit; } set { m_labelEdit = value; Apply(); } }

        internal void Apply()
        {
            if (Owner == null)
                return;
            Owner.LabelEdit = m_labelEdit == DefaultableBoolean.True;
            Owner.ScheduleSort();
        }
    }

    public enum ShowExpansionIndicator { Default, CheckOnDisplay, CheckOnExpand }

    public enum SortType { Default, Ascending, Descending }

    /// <summary>
    /// AfterExpand is never checked, because this stub raises no AfterExpand event, whereas the
    /// Infragistics tree does.
    /// </summary>
    public enum TreeEventIds { AfterSelect, BeforeSelect, BeforeExpand, AfterExpand, DoubleClick, LostFocusEvents }

    /// <summary>Per-event switches honoured by the tree when it raises events.</summary>
    public class TreeEventManager
    {
        readonly Dictionary<TreeEventIds, bool> m_disabled = new Dictionary<TreeEventIds, bool>();

        public void SetEnabled(TreeEventIds eventId, bool enabled)
        {
            m_disabled[eventId] = !enabled;
        }

        internal bool IsEnabled(TreeEventIds eventId)
        {
            bool disabled;
            return !m_disabled.TryGetValue(eventId, out disabled) || !disabled;
        }
    }

    public class NodeEventArgs : EventArgs { }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        readonly UltraTreeNode m_treeNode;

        internal CancelableNodeEventArgs(UltraTreeNode treeNode)
        {
            m_treeNode = treeNode;
        }

        public UltraTreeNode TreeNode { get { return m_treeNode; } }
    }

    public class SelectEventArgs : EventArgs { }

    public class BeforeSelectEventArgs : CancelEventArgs
    {
        readonly SelectedNodesCollection m_newSelections;

        internal BeforeSelectEventArgs(UltraTreeNode node)
        {
            m_newSelections = new SelectedNodesCollection(null, node);
        }

        public SelectedNodesCollection NewSelections { get { return m_newSelections; } }
    }

    public class ValidateLabelEditEventArgs : CancelEventArgs
    {
        readonly UltraTreeNode m_node;
        readonly string m_originalText, m_labelEditText;

        internal ValidateLabelEditEventArgs(UltraTreeNode node, string originalText, string labelEditText)
        {
            m_node = node;
            m_originalText = originalText;
            m_labelEditText = labelEditText;
        }

        public UltraTreeNode Node { get { return m_node; } }

        public string LabelEditText { get { return m_labelEditText; } }

        public string OriginalText { get { return m_originalText; } }
    }

    public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);
}
