// Stand-in for DevExpress WinForms (DevExpress.XtraTreeList): a TreeView whose node text is the node's column values.
// Written from the callers in this tree.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private int _visibleIndex = -1;
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; Visible = value >= 0; } }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(int id, object[] data) { Id = id; Data = data; }
        public int Id { get; }
        internal object[] Data { get; }
        internal TreeNode View { get; set; }
        internal object GetValue(int columnIndex) => columnIndex >= 0 && columnIndex < Data.Length ? Data[columnIndex] : null;
    }

    public class TreeListNodes : Collection<TreeListNode>
    {
        internal TreeList Tree;
        protected override void ClearItems()
        {
            base.ClearItems();
            Tree?.ClearNodes();
        }
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>A tree of nodes whose data are the column values; AppendNode adds a node under the node with the parent id (-1: root).</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private int _nextId;
        private readonly System.Collections.Generic.Dictionary<int, TreeListNode> _byId = new System.Collections.Generic.Dictionary<int, TreeListNode>();

        public TreeList() { base.Nodes.Clear(); Nodes.Tree = this; HideSelection = false; }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public new TreeListNodes Nodes { get; } = new TreeListNodes();
        public object SelectImageList { get => ImageList; set => ImageList = value as ImageList; }

        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();

        internal void ClearNodes() { base.Nodes.Clear(); _byId.Clear(); _nextId = 0; }

        public TreeListNode AppendNode(object[] nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex) =>
            AppendNode(nodeData, parentNodeId, imageIndex, selectImageIndex);

        public TreeListNode AppendNode(object[] nodeData, int parentNodeId, int imageIndex, int selectImageIndex)
        {
            _byId.TryGetValue(parentNodeId, out var parent);
            var node = new TreeListNode(_nextId++, nodeData ?? new object[0]);
            _byId[node.Id] = node;
            var shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => Columns.IndexOf(c))
                .Select(i => node.GetValue(i)?.ToString()).Where(t => !string.IsNullOrEmpty(t));
            node.View = new TreeNode(string.Join("    ", shown)) { ImageIndex = imageIndex, SelectedImageIndex = selectImageIndex, Tag = node };
            (parent?.View.Nodes ?? base.Nodes).Add(node.View);
            if (parent == null) Nodes.Add(node);
            return node;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
