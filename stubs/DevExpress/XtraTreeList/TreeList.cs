// Stand-in for DevExpress XtraTreeList written for this project on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// A TreeView over its DataSource (rows linked by KeyFieldName/ParentFieldName) or over nodes added
    /// with AppendNode; each node shows its visible column values side by side.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        object m_DataSource;
        int m_Update, m_Unbound;
        TreeListNode m_Focused;
        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            HideSelection = false; FullRowSelect = true; ShowLines = true;
        }
        public new TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object DataSource { get => m_DataSource; set { m_DataSource = value; RefreshDataSource(); } }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        /// <summary>
        /// Only stored: the border of the underlying TreeView does not change, unlike the
        /// DevExpress property.
        /// </summary>
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public int FixedLineWidth { get; set; }
        public int HorzScrollStep { get; set; }
        public int MinWidth { get; set; }
        public int TreeLevelWidth { get => Indent; set => Indent = Math.Max(value, 5); }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event EventHandler SelectionChanged;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public TreeListNode FocusedNode
        {
            get => m_Focused;
            set
            {
                if (value == m_Focused) return;
                var old = m_Focused;
                m_Focused = value;
                if (value?.View != null && SelectedNode != value.View) { m_Update++; SelectedNode = value.View; m_Update--; }
                if (!OptionsSelection.MultiSelect || !GetNodeList().Any(n => n.IsSelected)) { foreach (var n in GetNodeList()) n.SetSelected(n == value); }
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (m_Update == 0 && e.Node?.Tag is TreeListNode n)
            {
                if (e.Action != TreeViewAction.Unknown && (ModifierKeys & Keys.Control) == 0) foreach (var x in GetNodeList()) x.SetSelected(x == n);
                FocusedNode = n;
            }
            foreach (var x in GetNodeList()) x.Paint();
        }
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (!(e.Node?.Tag is TreeListNode n)) return;
            if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0) n.SetSelected(!n.IsSelected);
            else foreach (var x in GetNodeList()) x.SetSelected(x == n);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Rebuilds the nodes from the data source, keeping the focused record when it is still there.</summary>
        public void RefreshDataSource()
        {
            if (m_DataSource == null || m_Update > 0) { Redraw(); return; }
            object focusedKey = m_Focused == null ? null : m_Focused.GetValue(KeyFieldName);
            m_Update++;
            BeginUpdateView();
            try
            {
                Nodes.ClearNodes();
                var list = (m_DataSource as IListSource)?.GetList() ?? m_DataSource as IList;
                if (list != null)
                {
                    var props = ListBindingHelper.GetListItemProperties(list);
                    var key = props.Find(KeyFieldName, false);
                    var parent = props.Find(ParentFieldName, false);
                    var byKey = new Dictionary<string, TreeListNode>();
                    var made = new List<TreeListNode>();
                    foreach (object rec in list) { var n = new TreeListNode(this, rec, made.Count); made.Add(n); string k = key?.GetValue(rec)?.ToString(); if (k != null && !byKey.ContainsKey(k)) byKey[k] = n; }
                    foreach (var n in made)
                    {
                        string p = parent?.GetValue(n.DataRecord)?.ToString();
                        TreeListNode owner = p != null && byKey.TryGetValue(p, out var o) && o != n ? o : null;
                        (owner?.Nodes ?? Nodes).AddNode(n);
                    }
                }
            }
            finally { EndUpdateView(); m_Update--; }
            TreeListNode f = focusedKey == null ? null : FindNodeByKeyID(focusedKey);
            if (f == null) f = Nodes.FirstOrDefault();
            if (f != m_Focused) { var old = m_Focused; m_Focused = null; FocusedNode = f; }
            else if (f?.View != null) { m_Update++; SelectedNode = f.View; m_Update--; }
        }
        void Redraw() { foreach (var n in GetNodeList()) n.UpdateText(); }
        void BeginUpdateView() => base.BeginUpdate();
        void EndUpdateView() => base.EndUpdate();
        public new void BeginUpdate() => base.BeginUpdate();
        public new void EndUpdate() { base.EndUpdate(); Redraw(); }
        /// <summary>
        /// BeginUnboundLoad and EndUnboundLoad only count here, and nothing reads the counter, so
        /// nodes appended between them show at once; DevExpress defers updating the control until
        /// EndUnboundLoad.
        /// </summary>
        public void BeginUnboundLoad() => m_Unbound++;
        public void EndUnboundLoad() { if (m_Unbound > 0) m_Unbound--; }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas in DevExpress they hold back and
        /// then apply the control's initialization.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Adds an unbound node with the given column values under the parent (-1 or null: top level).</summary>
        public TreeListNode AppendNode(object nodeData, object parentNode)
        {
            var n = new TreeListNode(this, null) { Values = nodeData as object[] ?? new[] { nodeData } };
            ((parentNode as TreeListNode)?.Nodes ?? Nodes).AddNode(n);
            return n;
        }
        /// <summary>
        /// parentNodeId is ignored and the node always goes to the top level, unlike DevExpress,
        /// where it is the Id of the parent node and -1 means the root.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, (object)null);

        public List<TreeListNode> GetNodeList()
        {
            var all = new List<TreeListNode>();
            void Walk(TreeListNodes ns) { foreach (var n in ns) { all.Add(n); Walk(n.Nodes); } }
            Walk(Nodes);
            return all;
        }
        public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord;
        public TreeListNode FindNodeByFieldValue(string fieldName, object value) => GetNodeList().FirstOrDefault(n => Equals(n.GetValue(fieldName)?.ToString(), value?.ToString()));
        public TreeListNode FindNodeByKeyID(object keyID) => FindNodeByFieldValue(KeyFieldName, keyID);
        public new void ExpandAll() => base.ExpandAll();
        public void SelectNode(TreeListNode node) { node?.SetSelected(true); SelectionChanged?.Invoke(this, EventArgs.Empty); }
        public void ClearSelection() { foreach (var n in GetNodeList()) n.SetSelected(false); SelectionChanged?.Invoke(this, EventArgs.Empty); }
        public void MakeNodeVisible(TreeListNode node) => node?.View?.EnsureVisible();

        /// <summary>
        /// Joins the non-empty values of the visible columns, or of all columns when none is
        /// visible, into one TreeNode text separated by three spaces, whereas DevExpress draws each
        /// value in its own column cell.
        /// </summary>
        internal string NodeText(TreeListNode n)
        {
            var cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            if (cols.Count == 0) cols = Columns.ToList();
            var parts = cols.Select(c => n.GetValue(c)?.ToString()).Where(s => !string.IsNullOrEmpty(s));
            return string.Join("   ", parts);
        }
        internal Color NodeColor(TreeListNode n)
        {
            if (NodeCellStyle == null || Columns.Count == 0) return Color.Empty;
            // Raised once per node for the first column only, and only the ForeColor it sets is
            // used; DevExpress raises NodeCellStyle for every cell and applies the whole
            // appearance.
            var e = new GetCustomNodeCellStyleEventArgs(n, Columns[0], new AppearanceObject());
            NodeCellStyle(this, e);
            return e.Appearance.ForeColor;
        }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) { Node = node; Column = column; Appearance = appearance; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }
    public class TreeListOptionsView
    {
        public DrawFocusRectStyle FocusRectStyle { get; set; }
    }
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }
    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableNodeMenu { get; set; } = true;
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>One node: its record (bound) or its values (unbound), shown by a TreeNode.</summary>
    public class TreeListNode
    {
        static int s_Id;
        internal readonly TreeNode View = new TreeNode();
        bool m_Selected;
        // a bound node's Id is its record's index in the data source, as the workspaces read it
        internal TreeListNode(DevExpress.XtraTreeList.TreeList treeList, object record, int id = -1)
        {
            TreeList = treeList; DataRecord = record; Id = id >= 0 ? id : s_Id++;
            View.Tag = this;
            Nodes = new TreeListNodes(treeList, this);
        }
        public DevExpress.XtraTreeList.TreeList TreeList { get; }
        internal object DataRecord;
        internal object[] Values;
        public int Id { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public bool Expanded { get => View.IsExpanded; set { if (value) View.Expand(); else View.Collapse(); } }
        public bool IsSelected => m_Selected;

        internal void SetSelected(bool on)
        {
            m_Selected = on;
            Paint();
        }
        /// <summary>Selected nodes other than the tree's own current node are marked with the highlight colours.</summary>
        internal void Paint()
        {
            bool mark = m_Selected && ((TreeView)TreeList).SelectedNode != View;
            View.BackColor = mark ? SystemColors.Highlight : Color.Empty;
            View.ForeColor = mark ? SystemColors.HighlightText : TreeList.NodeColor(this);
        }
        internal void UpdateText() { View.Text = TreeList.NodeText(this); Paint(); }

        public object GetValue(string fieldName)
        {
            var col = TreeList.Columns[fieldName];
            if (DataRecord == null) return col == null || Values == null || col.AbsoluteIndex >= Values.Length ? null : Values[col.AbsoluteIndex];
            return TypeDescriptor.GetProperties(DataRecord).Find(fieldName, false)?.GetValue(DataRecord);
        }
        public object GetValue(TreeListColumn column) => column == null ? null : DataRecord == null ? GetValue(column.FieldName ?? column.Name) : GetValue(column.FieldName);
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> m_List = new List<TreeListNode>();
        readonly DevExpress.XtraTreeList.TreeList m_Tree;
        readonly TreeListNode m_Owner;
        internal TreeListNodes(DevExpress.XtraTreeList.TreeList tree, TreeListNode owner) { m_Tree = tree; m_Owner = owner; }
        internal void AddNode(TreeListNode n)
        {
            n.ParentNode = m_Owner;
            m_List.Add(n);
            n.UpdateText();
            if (m_Owner == null) ((TreeView)m_Tree).Nodes.Add(n.View); else m_Owner.View.Nodes.Add(n.View);
        }
        internal void ClearNodes() { m_List.Clear(); if (m_Owner == null) ((TreeView)m_Tree).Nodes.Clear(); else m_Owner.View.Nodes.Clear(); }
        public IEnumerator<TreeListNode> GetEnumerator() => m_List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_List.GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public DevExpress.XtraTreeList.TreeList TreeList { get; internal set; }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get => VisibleIndex >= 0; set { if (value != Visible) VisibleIndex = value ? 1000 : -1; } }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public int MinWidth { get; set; }
        internal int AbsoluteIndex;
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
    }
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
    }
    public class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }
    public class TreeListColumnCollection : List<TreeListColumn>
    {
        readonly DevExpress.XtraTreeList.TreeList m_Tree;
        public TreeListColumnCollection(DevExpress.XtraTreeList.TreeList tree) { m_Tree = tree; }
        public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public new void Add(TreeListColumn column) { column.TreeList = m_Tree; column.AbsoluteIndex = Count; base.Add(column); }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    /// <summary>A rule that colours tree nodes (the program adds none).</summary>
    public class TreeListFormatRule { }
}
