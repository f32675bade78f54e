// Stand-in for DevExpress.XtraTreeList: TreeList is a TreeView whose nodes carry one value per column;
// a node shows its visible column values, check boxes show the nodes' check states, and the focus,
// check, drag and draw events are raised. Bound mode (DataSource) builds nodes from the rows, using
// KeyFieldName/ParentFieldName for the hierarchy where the rows have them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Imitates the DevExpress tree list on a Windows Forms TreeView. Each TreeListNode keeps one
    /// value per column and is mirrored by a TreeNode, with a map from TreeNode back to node.
    /// TreeListNodes and TreeListColumnCollection keep that mirror in step as nodes and columns
    /// change. Unlike the library, which paints a grid of cells under column headers, the stub
    /// shows each node as one line of text, so many view, appearance and selection options are
    /// stored but have no effect.
    /// </summary>
    public enum LineStyle { None = 0, Percent50, Solid, Dark, Light, Wide, Large }
    public enum ShowFilterPanelMode { Default = 0, ShowAlways, Never }
    public enum DrawFocusRectStyle { None = 0, CellFocus, RowFocus, RowFullFocus }
    public enum HitInfoType { None = 0, Cell, Button, Column, ColumnEdge, Row, RowIndicator, StateImage, SelectImage, Empty, NodeCheckBox, HScrollBar, VScrollBar }

    public class TreeListOptionsView
    {
        internal TreeList Owner;
        private bool _showCheckBoxes, _showRoot = true, _showButtons = true, _showColumns = true, _showHorz = true, _showIndicator = true;
        public bool ShowCheckBoxes { get { return _showCheckBoxes; } set { _showCheckBoxes = value; if (Owner != null) Owner.ApplyOptions(); } }
        public bool ShowRoot { get { return _showRoot; } set { _showRoot = value; if (Owner != null) Owner.ApplyOptions(); } }
        public bool ShowButtons { get { return _showButtons; } set { _showButtons = value; if (Owner != null) Owner.ApplyOptions(); } }
        /// <summary>
        /// Setting this changes nothing shown in this stub, which draws no column headers; in the
        /// library, false hides the header panel.
        /// </summary>
        public bool ShowColumns { get { return _showColumns; } set { _showColumns = value; } }
        public bool ShowHorzLines { get { return _showHorz; } set { _showHorz = value; if (Owner != null) Owner.ApplyOptions(); } }
        public bool ShowVertLines { get; set; } = true;
        /// <summary>
        /// Has no effect here, since the stub draws no row indicator; the library shows or hides
        /// the indicator column with it.
        /// </summary>
        public bool ShowIndicator { get { return _showIndicator; } set { _showIndicator = value; } }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// Empty in this stub, so nothing is copied; the library's Assign copies the settings of
        /// the options object passed in.
        /// </summary>
        public void Assign(object options) { }
    }
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        /// <summary>
        /// Empty here as well; the library copies the given behavior options.
        /// </summary>
        public void Assign(object options) { }
    }
    public class TreeListOptionsSelection
    {
        /// <summary>
        /// Has no effect in this stub, where only the focused node counts as selected; the library
        /// lets several nodes be selected when this is true.
        /// </summary>
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        /// <summary>
        /// Empty here; the library copies the given selection options.
        /// </summary>
        public void Assign(object options) { }
    }
    public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; }
    public class TreeListOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; public bool AllowColumnResizing { get; set; } = true; public bool AllowQuickHideColumns { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowFilter { get; set; } = true; }
    /// <summary>
    /// Draw never reads these appearances in this stub, so setting them changes nothing shown; the
    /// library paints rows, headers and focus with them.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; CanCheck = true; }
        public CheckState PrevState { get; private set; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; }
    }
    public delegate void AfterDragNodeEventHandler(object sender, AfterDragNodeEventArgs e);
    public class AfterDragNodeEventArgs : NodeEventArgs
    {
        public AfterDragNodeEventArgs(TreeListNode node, TreeListNode oldParent, int oldIndex) : base(node) { OldParentNode = oldParent; OldIndex = oldIndex; }
        public TreeListNode OldParentNode { get; private set; }
        public int OldIndex { get; private set; }
    }
    public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);
    public class ValidateNodeEventArgs : NodeEventArgs
    {
        public ValidateNodeEventArgs(TreeListNode node) : base(node) { Valid = true; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, RepositoryItem item) : base(node) { Column = column; RepositoryItem = item; }
        public TreeListColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, object cellValue, string cellText, AppearanceObject appearance, Graphics graphics, Rectangle bounds) : base(node)
        { Column = column; CellValue = cellValue; CellText = cellText; Appearance = appearance; Graphics = graphics; Bounds = bounds; }
        public TreeListColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string CellText { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public Graphics Graphics { get; private set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get { return Graphics == null ? null : new DevExpress.Utils.Drawing.GraphicsCache(Graphics); } }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);
    /// <summary>State of a node's check box as drawn.</summary>
    public class CheckObjectInfoArgs
    {
        public DevExpress.Utils.Drawing.ObjectState State { get; set; }
        public CheckState CheckState { get; set; }
    }
    public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCheckBoxEventArgs(TreeListNode node, Graphics graphics, Rectangle bounds) : base(node) { Graphics = graphics; Bounds = bounds; ObjectArgs = new CheckObjectInfoArgs { CheckState = node.CheckState }; }
        public CheckObjectInfoArgs ObjectArgs { get; private set; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) : base(node) { NodeImageIndex = node.StateImageIndex; }
        public int NodeImageIndex { get; set; }
    }
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);
    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) : base(node) { CanDrag = true; }
        public bool CanDrag { get; set; }
    }
    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);
    /// <summary>ImageIndex: 0 drops as a child of the node under the mouse, 1 before it; -1 refuses the drop.</summary>
    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        public CalcNodeDragImageIndexEventArgs(TreeListNode node, int imageIndex, Point pt, DragEventArgs dragArgs) : base(node) { ImageIndex = imageIndex; PtClient = pt; DragArgs = dragArgs; }
        public int ImageIndex { get; set; }
        public Point PtClient { get; private set; }
        public DragEventArgs DragArgs { get; private set; }
    }

    /// <summary>What lies at a point of a tree list.</summary>
    public class TreeListHitInfo
    {
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public Point MousePoint { get; set; }
        public bool InRow { get { return Node != null; } }
        public bool InRowCell { get { return HitInfoType == HitInfoType.Cell; } }
    }

    public class TreeListMultiSelection : IEnumerable
    {
        private readonly TreeList _tree;
        internal TreeListMultiSelection(TreeList tree) { _tree = tree; }
        /// <summary>
        /// At most 1 here, because the stub's selection is just the focused node; the library's
        /// Selection can hold many nodes.
        /// </summary>
        public int Count { get { return _tree.FocusedNode == null ? 0 : 1; } }
        public TreeListNode this[int index] { get { return index == 0 ? _tree.FocusedNode : null; } }
        public void Set(TreeListNode node) { _tree.FocusedNode = node; }
        /// <summary>
        /// Replaces the focused node rather than adding to a set, unlike the library, where Add
        /// keeps the nodes already selected.
        /// </summary>
        public void Add(TreeListNode node) { _tree.FocusedNode = node; }
        /// <summary>
        /// Does nothing in this stub, so the focused node stays selected; the library's Clear
        /// empties the selection.
        /// </summary>
        public void Clear() { }
        public bool Contains(TreeListNode node) { return node != null && node == _tree.FocusedNode; }
        public IEnumerator GetEnumerator() { if (_tree.FocusedNode != null) yield return _tree.FocusedNode; }
    }

    /// <summary>The tree list: a TreeView showing TreeListNodes.</summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        internal readonly TreeView View = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        private int _lock, _nextId;
        private TreeListNode _focused;
        private object _dataSource;
        private object _selectImageList, _stateImageList;
        private bool _syncing;
        internal readonly Dictionary<TreeNode, TreeListNode> Map = new Dictionary<TreeNode, TreeListNode>();

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            OptionsView = new TreeListOptionsView { Owner = this };
            Selection = new TreeListMultiSelection(this);
            Controls.Add(View);
            View.AfterSelect += (s, e) => { if (!_syncing) SetFocused(NodeOf(e.Node)); };
            View.BeforeCheck += OnBeforeCheck;
            View.AfterCheck += OnAfterCheck;
            View.AfterExpand += (s, e) => { TreeListNode n = NodeOf(e.Node); if (n != null) { n.ExpandedState = true; if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(n)); } };
            View.AfterCollapse += (s, e) => { TreeListNode n = NodeOf(e.Node); if (n != null) { n.ExpandedState = false; if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(n)); } };
            View.MouseDown += (s, e) => { TreeNode tn = View.GetNodeAt(e.Location); if (tn != null && e.Button == MouseButtons.Right) View.SelectedNode = tn; OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + View.Left, e.Y + View.Top, e.Delta)); };
            View.MouseUp += (s, e) => OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + View.Left, e.Y + View.Top, e.Delta));
            View.MouseClick += (s, e) => OnMouseClick(e);
            View.MouseMove += (s, e) => OnMouseMove(e);
            View.NodeMouseDoubleClick += (s, e) => { OnDoubleClick(EventArgs.Empty); if (e.Button == MouseButtons.Left) BeginEditNode(NodeOf(e.Node)); };
            View.Click += (s, e) => OnClick(e);
            View.KeyDown += (s, e) => { OnKeyDown(e); if (e.KeyCode == Keys.F2 && _focused != null) BeginEditNode(_focused); };
            View.KeyUp += (s, e) => OnKeyUp(e);
            View.KeyPress += (s, e) => OnKeyPress(e);
            View.ItemDrag += OnItemDrag;
            View.DragOver += OnDragOverInternal;
            View.DragDrop += OnDragDropInternal;
            View.DragEnter += (s, e) => OnDragEnter(e);
            View.ShowNodeToolTips = true;
            View.DrawMode = TreeViewDrawMode.Normal;
            Size = new Size(200, 200);
        }

        public TreeListNodes Nodes { get; private set; }
        public TreeListColumnCollection Columns { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListMultiSelection Selection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        private ToolTipController _toolTips;
        public ToolTipController ToolTipController { get { return _toolTips; } set { _toolTips = value; if (value != null) value.Attach(this, View); } }
        public LineStyle TreeLineStyle { get; set; } = LineStyle.Percent50;
        public int FixedLineWidth { get; set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object ColumnsImageList { get; set; }
        public bool IsUnboundLoad { get; private set; }
        public new System.Windows.Forms.BorderStyle BorderStyle { get { return View.BorderStyle; } set { View.BorderStyle = value; } }
        public object SelectImageList { get { return _selectImageList; } set { _selectImageList = value; ApplyImages(); } }
        public object StateImageList { get { return _stateImageList; } set { _stateImageList = value; ApplyImages(); } }
        public TreeListColumn FocusedColumn { get; set; }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode, AfterCheckNode, AfterExpand, AfterCollapse;
        public event AfterDragNodeEventHandler AfterDragNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event ValidateNodeEventHandler ValidateNode;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit, CustomNodeCellEditForEditing;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event GetStateImageEventHandler GetStateImage;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event EventHandler SelectionChanged;

        public void BeginInit() { _lock++; }
        public void EndInit() { if (_lock > 0) _lock--; if (_lock == 0) RefreshAll(); }
        public void BeginUpdate() { _lock++; View.BeginUpdate(); }
        public void EndUpdate() { View.EndUpdate(); if (_lock > 0) _lock--; if (_lock == 0) RefreshAll(); }
        public void BeginUnboundLoad() { IsUnboundLoad = true; BeginUpdate(); }
        public void EndUnboundLoad() { IsUnboundLoad = false; EndUpdate(); }
        internal bool Locked { get { return _lock > 0; } }
        internal int NextId() { return _nextId++; }

        // ---- nodes ----
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return AppendNode(nodeData, parentNode, null); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNodes owner = parentNode == null ? Nodes : parentNode.Nodes;
            TreeListNode node = new TreeListNode(NextId(), owner) { Tag = tag };
            node.SetData(nodeData);
            owner.AddNode(node);
            return node;
        }
        public void DeleteNode(TreeListNode node) { if (node != null) node.Remove(); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId)); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        { TreeListNode n = AppendNode(nodeData, parentNodeId); n.ImageIndex = imageIndex; n.SelectImageIndex = selectImageIndex; n.StateImageIndex = stateImageIndex; return n; }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex)
        { TreeListNode n = AppendNode(nodeData, parentNode); n.ImageIndex = imageIndex; n.SelectImageIndex = selectImageIndex; n.StateImageIndex = stateImageIndex; return n; }
        public void ClearNodes() { Nodes.Clear(); }
        public void ExpandAll() { View.ExpandAll(); foreach (TreeListNode n in GetNodeList()) n.ExpandedState = true; }
        public void CollapseAll() { View.CollapseAll(); foreach (TreeListNode n in GetNodeList()) n.ExpandedState = false; }
        public void CheckAll() { foreach (TreeListNode n in GetNodeList()) n.Checked = true; }
        public void UncheckAll() { foreach (TreeListNode n in GetNodeList()) n.Checked = false; }
        /// <summary>All nodes, depth first.</summary>
        public List<TreeListNode> GetNodeList() { List<TreeListNode> l = new List<TreeListNode>(); Collect(Nodes, l, false); return l; }
        public List<TreeListNode> GetAllCheckedNodes() { List<TreeListNode> l = new List<TreeListNode>(); Collect(Nodes, l, true); return l; }
        private static void Collect(TreeListNodes nodes, List<TreeListNode> list, bool checkedOnly)
        {
            foreach (TreeListNode n in nodes) { if (!checkedOnly || n.Checked) list.Add(n); Collect(n.Nodes, list, checkedOnly); }
        }
        public TreeListNode FindNodeByID(int nodeId) { foreach (TreeListNode n in GetNodeList()) if (n.Id == nodeId) return n; return null; }
        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            TreeListColumn c = Columns.ColumnByFieldName(fieldName);
            foreach (TreeListNode n in GetNodeList()) if (Equals(c != null ? n.GetValue(c) : n.GetValue(fieldName), cellValue)) return n;
            return null;
        }
        public object GetDataRecordByNode(TreeListNode node) { return node == null ? null : node.DataRecord ?? node.Tag; }
        /// <summary>
        /// The library marks the cell with an error icon. This stub only keeps the text, for the
        /// next failed validation message, and puts it in the focused node's tooltip.
        /// </summary>
        public void SetColumnError(TreeListColumn column, string errorText) { ColumnError = errorText; if (!string.IsNullOrEmpty(errorText) && _focused != null && _focused.Shown != null) _focused.Shown.ToolTipText = errorText; }
        internal string ColumnError;
        public void SetNodeCheckState(TreeListNode node, CheckState state) { node.CheckState = state; }
        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive) { node.CheckState = state; if (recursive) foreach (TreeListNode c in node.Nodes) SetNodeCheckState(c, state, true); }
        public void MoveFirst() { if (Nodes.Count > 0) FocusedNode = Nodes[0]; }
        public void RefreshDataSource() { LoadDataSource(); }
        /// <summary>
        /// Empty in this stub. Text typed in the open editor is stored only when it closes on Enter
        /// or by losing focus, whereas the library's PostEditor saves the active editor's value at
        /// once.
        /// </summary>
        public void PostEditor() { }
        /// <summary>
        /// Empty here, so an open text box stays open; the library's CloseEditor hides the active
        /// editor.
        /// </summary>
        public void CloseEditor() { }
        public void ShowEditor() { if (_focused != null) BeginEditNode(_focused); }
        /// <summary>
        /// Empty in this stub; the library finishes the control's initialization when this is
        /// called.
        /// </summary>
        public void ForceInitialize() { }
        public void PopulateColumns() { Columns.Clear(); IList l = ListHelper.GetList(_dataSource); if (l == null) return; int i = 0; foreach (PropertyDescriptor p in ListHelper.GetProperties(l)) { TreeListColumn c = Columns.AddField(p.Name); c.VisibleIndex = i++; } }

        public TreeListNode FocusedNode
        {
            get { return _focused; }
            set
            {
                _syncing = true;
                try { View.SelectedNode = value == null ? null : value.Shown; } finally { _syncing = false; }
                SetFocused(value);
            }
        }
        private void SetFocused(TreeListNode node)
        {
            if (node == _focused) return;
            TreeListNode old = _focused;
            if (old != null && ValidateNode != null)
            {
                ValidateNodeEventArgs v = new ValidateNodeEventArgs(old);
                ValidateNode(this, v);
                if (!v.Valid)
                {
                    _syncing = true; try { View.SelectedNode = old.Shown; } finally { _syncing = false; }
                    if (!string.IsNullOrEmpty(v.ErrorText ?? ColumnError)) MessageBox.Show(this, v.ErrorText ?? ColumnError);
                    return;
                }
            }
            _focused = node;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
            if (AfterFocusNode != null) AfterFocusNode(this, new NodeEventArgs(node));
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }
        internal void NodeRemoved(TreeListNode node)
        {
            if (_focused == null) return;
            for (TreeListNode p = _focused; p != null; p = p.ParentNode) if (p == node) { TreeListNode old = _focused; _focused = null; if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, null)); break; }
        }

        internal TreeListNode NodeOf(TreeNode tn) { TreeListNode n; return tn != null && Map.TryGetValue(tn, out n) ? n : null; }

        // ---- check boxes ----
        private bool _checking;
        private void OnBeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (_syncing || _checking) return;
            TreeListNode n = NodeOf(e.Node);
            if (n == null) return;
            if (n.CheckDisabled) { e.Cancel = true; return; }
            CheckState next = e.Node.Checked ? CheckState.Unchecked : CheckState.Checked;
            CheckNodeEventArgs a = new CheckNodeEventArgs(n, n.CheckState, next);
            if (BeforeCheckNode != null) BeforeCheckNode(this, a);
            if (!a.CanCheck) e.Cancel = true;
        }
        private void OnAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_syncing || _checking) return;
            TreeListNode n = NodeOf(e.Node);
            if (n == null) return;
            _checking = true;
            try
            {
                n.SetCheckState(e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
                if (OptionsBehavior.AllowRecursiveNodeChecking) { n.CheckChildren(n.CheckState); n.UpdateParentCheck(); }
            }
            finally { _checking = false; }
            if (AfterCheckNode != null) AfterCheckNode(this, new NodeEventArgs(n));
        }
        internal void ShowCheck(TreeListNode n)
        {
            if (n.Shown == null) return;
            _syncing = true;
            // A TreeView check box has only two states, so an Indeterminate node shows as
            // unchecked here, unlike the library, which draws the indeterminate mark.
            try { n.Shown.Checked = n.CheckState == CheckState.Checked; } finally { _syncing = false; }
        }

        // ---- showing ----
        internal void ApplyOptions()
        {
            View.CheckBoxes = OptionsView.ShowCheckBoxes;
            View.ShowRootLines = OptionsView.ShowRoot;
            View.ShowPlusMinus = OptionsView.ShowButtons;
            View.ShowLines = TreeLineStyle != LineStyle.None;
            View.FullRowSelect = !OptionsView.ShowHorzLines && false;
            if (View.CheckBoxes) foreach (TreeListNode n in GetNodeList()) ShowCheck(n);
        }
        private void ApplyImages()
        {
            ImageList list = ToImageList(_selectImageList) ?? ToImageList(_stateImageList);
            View.ImageList = list;
        }
        internal bool UsesStateImages { get { return _selectImageList == null && _stateImageList != null; } }
        private static ImageList ToImageList(object o)
        {
            if (o is ImageList) return (ImageList)o;
            if (o is ImageCollection) return ((ImageCollection)o).ToImageList();
            return null;
        }
        internal void RefreshAll()
        {
            if (Locked) return;
            ApplyOptions();
            foreach (TreeListNode n in GetNodeList()) n.UpdateShown();
        }

        /// <summary>The text a node shows: its visible column values in order.</summary>
        internal string TextOf(TreeListNode node)
        {
            // All visible columns are joined into one line of text, so the stub has no separate
            // cells; the library draws each column in its own cell under a header.
            List<TreeListColumn> cols = Columns.VisibleInOrder();
            if (cols.Count == 0) return node.ValueCount > 0 ? Convert.ToString(node.GetValue(0)) : "";
            List<string> parts = new List<string>();
            foreach (TreeListColumn c in cols)
            {
                string s = node.GetDisplayText(c);
                if (!string.IsNullOrEmpty(s)) parts.Add(s);
            }
            return string.Join("  |  ", parts.ToArray());
        }
        internal void Draw(TreeListNode node)
        {
            if (node.Shown == null) return;
            string text = TextOf(node);
            // Raised once per node when it is refreshed, not per cell at paint time as in the
            // library. It gets the first visible column, a null Graphics and empty bounds, and
            // only the handler's colours, font and changed text are used.
            if (CustomDrawNodeCell != null)
            {
                List<TreeListColumn> cols = Columns.VisibleInOrder();
                TreeListColumn col = cols.Count > 0 ? cols[0] : null;
                AppearanceObject a = new AppearanceObject();
                CustomDrawNodeCellEventArgs e = new CustomDrawNodeCellEventArgs(node, col, col == null ? null : node.GetValue(col), text, a, null, Rectangle.Empty);
                CustomDrawNodeCell(this, e);
                node.Shown.ForeColor = a.ForeColor;
                node.Shown.BackColor = a.BackColor;
                if (a.Font != null) node.Shown.NodeFont = a.Font;
                if (col != null && e.CellText != node.GetDisplayText(col)) text = e.CellText;
            }
            if (node.Shown.Text != text) node.Shown.Text = text;
            if (CustomDrawNodeCheckBox != null && View.CheckBoxes)
            {
                // Raised with a null Graphics and empty bounds. Only a handled Disabled state is
                // used, which blocks checking and greys the text; the library lets the handler
                // paint the box itself.
                CustomDrawNodeCheckBoxEventArgs c = new CustomDrawNodeCheckBoxEventArgs(node, null, Rectangle.Empty);
                CustomDrawNodeCheckBox(this, c);
                node.CheckDisabled = c.Handled && c.ObjectArgs.State == DevExpress.Utils.Drawing.ObjectState.Disabled;
                if (node.CheckDisabled) node.Shown.ForeColor = SystemColors.GrayText;
            }
            if (GetStateImage != null)
            {
                GetStateImageEventArgs g = new GetStateImageEventArgs(node);
                GetStateImage(this, g);
                if (g.NodeImageIndex != node.StateImageIndex) node.StateImageIndex = g.NodeImageIndex;
            }
        }

        // ---- bound mode ----
        public object DataSource { get { return _dataSource; } set { _dataSource = value; LoadDataSource(); } }
        public string DataMember { get; set; }
        private void LoadDataSource()
        {
            IList rows = ListHelper.GetList(_dataSource, DataMember);
            BeginUpdate();
            try
            {
                Nodes.Clear();
                if (rows == null) return;
                PropertyDescriptorCollection props = ListHelper.GetProperties(rows);
                if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
                bool tree = props.Find(KeyFieldName, true) != null && props.Find(ParentFieldName, true) != null || rows is System.Data.DataView && ((System.Data.DataView)rows).Table.Columns.Contains(KeyFieldName) && ((System.Data.DataView)rows).Table.Columns.Contains(ParentFieldName);
                Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
                List<KeyValuePair<TreeListNode, object>> pending = new List<KeyValuePair<TreeListNode, object>>();
                foreach (object row in rows)
                {
                    TreeListNode n = new TreeListNode(NextId(), Nodes) { DataRecord = row };
                    object[] values = new object[Columns.Count];
                    for (int i = 0; i < Columns.Count; i++) values[i] = ListHelper.GetValue(row, Columns[i].FieldName, props);
                    n.SetData(values);
                    if (tree)
                    {
                        object key = ListHelper.GetValue(row, KeyFieldName, props);
                        if (key != null && !byKey.ContainsKey(key)) byKey[key] = n;
                        pending.Add(new KeyValuePair<TreeListNode, object>(n, ListHelper.GetValue(row, ParentFieldName, props)));
                    }
                    else Nodes.AddNode(n);
                }
                foreach (KeyValuePair<TreeListNode, object> p in pending)
                {
                    TreeListNode parent;
                    if (p.Value != null && byKey.TryGetValue(p.Value, out parent) && parent != p.Key) { p.Key.Owner = parent.Nodes; parent.Nodes.AddNode(p.Key); }
                    else Nodes.AddNode(p.Key);
                }
            }
            finally { EndUpdate(); }
        }
        internal void WriteBack(TreeListNode node, TreeListColumn column, object value)
        {
            if (node.DataRecord != null && !string.IsNullOrEmpty(column.FieldName))
            {
                try { ListHelper.SetValue(node.DataRecord, column.FieldName, value, null); } catch (Exception) { }
            }
        }

        /// <summary>What lies at a point (in tree list coordinates).</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            Point p = new Point(point.X - View.Left, point.Y - View.Top);
            TreeViewHitTestInfo h = View.HitTest(p);
            TreeListHitInfo hi = new TreeListHitInfo { MousePoint = point, Node = NodeOf(h.Node) };
            switch (h.Location)
            {
                case TreeViewHitTestLocations.Label: hi.HitInfoType = HitInfoType.Cell; break;
                case TreeViewHitTestLocations.PlusMinus: hi.HitInfoType = HitInfoType.Button; break;
                case TreeViewHitTestLocations.StateImage: hi.HitInfoType = View.CheckBoxes ? HitInfoType.NodeCheckBox : HitInfoType.StateImage; break;
                case TreeViewHitTestLocations.Image: hi.HitInfoType = HitInfoType.SelectImage; break;
                case TreeViewHitTestLocations.RightOfLabel: case TreeViewHitTestLocations.Indent: hi.HitInfoType = h.Node != null ? HitInfoType.Row : HitInfoType.Empty; break;
                default: hi.HitInfoType = HitInfoType.Empty; break;
            }
            // Column is always the first visible column, whatever cell lies at the point; the
            // library reports the column under the point.
            if (hi.Node != null) { List<TreeListColumn> cols = Columns.VisibleInOrder(); hi.Column = cols.Count > 0 ? cols[0] : null; }
            return hi;
        }

        // ---- editing: a text box over the node edits the focused (or first editable) column ----
        private TextBox _editor;
        private void BeginEditNode(TreeListNode node)
        {
            if (node == null || node.Shown == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly) return;
            TreeListColumn col = FocusedColumn;
            if (col == null || !col.Visible || !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly) col = null;
            if (col == null) foreach (TreeListColumn c in Columns.VisibleInOrder()) if (c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly) { col = c; break; }
            if (col == null) return;
            RepositoryItem item = col.ColumnEdit;
            GetCustomNodeCellEditEventHandler h = CustomNodeCellEditForEditing ?? CustomNodeCellEdit;
            if (h != null) { GetCustomNodeCellEditEventArgs a = new GetCustomNodeCellEditEventArgs(col, node, item); h(this, a); item = a.RepositoryItem; }
            if (item != null && item.ReadOnly) return;
            if (item is RepositoryItemCheckEdit) { node.SetValue(col, !(node.GetValue(col) is bool && (bool)node.GetValue(col))); return; }
            EndEditNode(false);
            Rectangle b = node.Shown.Bounds;
            // Every editor except a check edit becomes a plain text box here, taking only casing
            // and maximum length from a text edit; the library opens the repository item's own
            // in-place editor.
            _editor = new TextBox { Bounds = new Rectangle(b.X, b.Y - 1, Math.Max(120, View.ClientSize.Width - b.X - 2), b.Height + 2), Text = node.GetDisplayText(col), Tag = new object[] { node, col } };
            RepositoryItemTextEdit te = item as RepositoryItemTextEdit;
            if (te != null) { _editor.CharacterCasing = te.CharacterCasing; if (te.MaxLength > 0) _editor.MaxLength = te.MaxLength; }
            _editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { EndEditNode(true); e.Handled = true; } else if (e.KeyCode == Keys.Escape) { EndEditNode(false); e.Handled = true; } };
            _editor.LostFocus += (s, e) => EndEditNode(true);
            View.Controls.Add(_editor);
            _editor.Focus();
            _editor.SelectAll();
        }
        private void EndEditNode(bool accept)
        {
            TextBox ed = _editor;
            if (ed == null) return;
            _editor = null;
            object[] t = (object[])ed.Tag;
            View.Controls.Remove(ed);
            ed.Dispose();
            if (!accept) return;
            TreeListNode node = (TreeListNode)t[0];
            TreeListColumn col = (TreeListColumn)t[1];
            if (Convert.ToString(node.GetValue(col)) == ed.Text) return;
            node.SetValue(col, ed.Text);
            if (ValidateNode != null)
            {
                ValidateNodeEventArgs v = new ValidateNodeEventArgs(node);
                ValidateNode(this, v);
                if (!v.Valid && !string.IsNullOrEmpty(v.ErrorText ?? ColumnError)) MessageBox.Show(this, v.ErrorText ?? ColumnError);
            }
        }


        // ---- dragging nodes inside the tree ----
        private void OnItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!OptionsBehavior.DragNodes) return;
            TreeListNode n = NodeOf(e.Item as TreeNode);
            if (n == null) return;
            if (BeforeDragNode != null) { BeforeDragNodeEventArgs b = new BeforeDragNodeEventArgs(n); BeforeDragNode(this, b); if (!b.CanDrag) return; }
            FocusedNode = n;
            View.AllowDrop = true;
            View.DoDragDrop(n, DragDropEffects.Move);
        }
        private void OnDragOverInternal(object sender, DragEventArgs e)
        {
            OnDragOver(e);
            if (OptionsBehavior.DragNodes && e.Data.GetDataPresent(typeof(TreeListNode))) e.Effect = DropIndex(e) < 0 ? DragDropEffects.None : DragDropEffects.Move;
        }
        private void OnDragDropInternal(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
            if (!OptionsBehavior.DragNodes || !e.Data.GetDataPresent(typeof(TreeListNode))) return;
            TreeListNode moved = (TreeListNode)e.Data.GetData(typeof(TreeListNode));
            TreeListNode target = NodeOf(View.GetNodeAt(View.PointToClient(new Point(e.X, e.Y))));
            if (moved == null || target == moved || DropIndex(e) < 0) return;
            for (TreeListNode p = target; p != null; p = p.ParentNode) if (p == moved) return;
            TreeListNode oldParent = moved.ParentNode;
            int oldIndex = moved.Owner.IndexOf(moved);
            moved.Owner.Remove(moved);
            if (target == null) { moved.Owner = Nodes; Nodes.AddNode(moved); }
            else if (target.ParentNode == oldParent && oldParent != null || target.Level == moved.Level && target.ParentNode == oldParent)
            {
                TreeListNodes owner = target.Owner; int i = owner.IndexOf(target); moved.Owner = owner; owner.InsertNode(i, moved);
            }
            else { moved.Owner = target.Nodes; target.Nodes.AddNode(moved); }
            FocusedNode = moved;
            if (AfterDragNode != null) AfterDragNode(this, new AfterDragNodeEventArgs(moved, oldParent, oldIndex));
        }
        /// <summary>0 (child) or 1 (before) for the node under the mouse, as CalcNodeDragImageIndex allows; -1 refuses.</summary>
        private int DropIndex(DragEventArgs e)
        {
            TreeListNode moved = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            Point p = View.PointToClient(new Point(e.X, e.Y));
            TreeListNode target = NodeOf(View.GetNodeAt(p));
            if (moved == null || target == null) return 1;
            int index = target.ParentNode == moved.ParentNode ? 1 : 0;
            if (CalcNodeDragImageIndex != null) { CalcNodeDragImageIndexEventArgs a = new CalcNodeDragImageIndexEventArgs(target, index, p, e); CalcNodeDragImageIndex(this, a); index = a.ImageIndex; }
            return index;
        }
        public new bool AllowDrop { get { return View.AllowDrop; } set { View.AllowDrop = value; base.AllowDrop = value; } }
        public new void DoDragDrop(object data, DragDropEffects effects) { View.DoDragDrop(data, effects); }
        public new Point PointToClient(Point p) { return base.PointToClient(p); }
    }

}

namespace DevExpress.XtraTreeList.Nodes.Operations { internal static class OperationsNamespace { } }

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: one value per column, child nodes, check state, images and a tag.</summary>
    public class TreeListNode
    {
        private object[] _values = new object[0];
        private CheckState _check;
        private bool _expanded;
        private int _imageIndex = -1, _selectImageIndex = -1, _stateImageIndex = -1;
        internal TreeNode Shown;
        internal TreeListNodes Owner;
        internal bool ExpandedState { set { _expanded = value; } }

        public TreeListNode(int id, TreeListNodes owner) { Id = id; Owner = owner; Nodes = new TreeListNodes(owner == null ? null : owner.TreeList, this); }
        public int Id { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeList TreeList { get { return Owner == null ? null : Owner.TreeList; } }
        public TreeListNode ParentNode { get { return Owner == null ? null : Owner.ParentNode; } }
        public TreeListNode RootNode { get { TreeListNode n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }
        private object _tag;
        /// <summary>Setting the tag redraws the node, since custom-draw handlers read it.</summary>
        public object Tag { get { return _tag; } set { _tag = value; UpdateShown(); } }
        internal object DataRecord;
        public int Level { get { int l = 0; for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
        private bool _hasChildren;
        /// <summary>True when the node has child nodes, or when the caller marked it as having some.</summary>
        public bool HasChildren { get { return Nodes.Count > 0 || _hasChildren; } set { _hasChildren = value; } }
        public bool HasAsParent(TreeListNode node) { for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true; return false; }
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }
        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }
        public TreeListNode LastNode { get { return Nodes.LastNode; } }
        public TreeListNode NextNode { get { int i = Index; return Owner != null && i + 1 < Owner.Count ? Owner[i + 1] : null; } }
        public TreeListNode PrevNode { get { int i = Index; return Owner != null && i > 0 ? Owner[i - 1] : null; } }
        public bool Selected { get { return TreeList != null && TreeList.FocusedNode == this; } set { if (value && TreeList != null) TreeList.FocusedNode = this; } }
        public bool Focused { get { return Selected; } }
        /// <summary>
        /// Setting false does not hide the node in this stub, unlike the library, where an
        /// invisible node is not shown.
        /// </summary>
        public bool Visible { get; set; } = true;
        internal bool IsVisibleInTree { get { for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) if (!p.Expanded) return false; return true; } }
        public bool Expanded
        {
            get { return Shown != null ? Shown.IsExpanded || _expanded && Shown.TreeView == null : _expanded; }
            set { _expanded = value; if (Shown != null) { if (value) Shown.Expand(); else Shown.Collapse(); } }
        }
        public void ExpandAll() { Expanded = true; foreach (TreeListNode n in Nodes) n.ExpandAll(); }
        internal bool CheckDisabled;
        /// <summary>Checks this node and all below it.</summary>
        public void CheckAll() { Checked = true; foreach (TreeListNode n in Nodes) n.CheckAll(); }
        public void UncheckAll() { Checked = false; foreach (TreeListNode n in Nodes) n.UncheckAll(); }
        public CheckState CheckState
        {
            get { return _check; }
            set
            {
                _check = value;
                TreeList t = TreeList;
                if (t != null) t.ShowCheck(this);
            }
        }
        internal void SetCheckState(CheckState state) { _check = state; }
        public bool Checked { get { return _check == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        internal void CheckChildren(CheckState state) { foreach (TreeListNode c in Nodes) { c.CheckState = state; c.CheckChildren(state); } }
        internal void UpdateParentCheck()
        {
            TreeListNode p = ParentNode;
            if (p == null) return;
            bool all = true, none = true;
            foreach (TreeListNode c in p.Nodes) { if (c.CheckState != CheckState.Checked) all = false; if (c.CheckState != CheckState.Unchecked) none = false; }
            p.CheckState = all ? CheckState.Checked : none ? CheckState.Unchecked : (p.TreeList.OptionsBehavior.AllowIndeterminateCheckState ? CheckState.Indeterminate : CheckState.Unchecked);
            p.UpdateParentCheck();
        }
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; UpdateImages(); } }
        public int SelectImageIndex { get { return _selectImageIndex; } set { _selectImageIndex = value; UpdateImages(); } }
        public int StateImageIndex { get { return _stateImageIndex; } set { _stateImageIndex = value; UpdateImages(); } }

        internal int ValueCount { get { return _values.Length; } }
        internal void SetData(object data)
        {
            if (data is object[]) _values = (object[])((object[])data).Clone();
            else if (data is System.Data.DataRow) _values = ((System.Data.DataRow)data).ItemArray;
            else if (data is IList) { IList l = (IList)data; _values = new object[l.Count]; l.CopyTo(_values, 0); }
            else _values = new object[] { data };
        }
        private int IndexOf(TreeListColumn column)
        {
            if (column == null) return -1;
            int i = column.AbsoluteIndex;
            return i;
        }
        public object GetValue(int columnIndex) { return columnIndex >= 0 && columnIndex < _values.Length ? _values[columnIndex] : null; }
        public object GetValue(TreeListColumn column) { return GetValue(IndexOf(column)); }
        public object GetValue(object column)
        {
            if (column is TreeListColumn) return GetValue((TreeListColumn)column);
            if (column is int) return GetValue((int)column);
            TreeList t = TreeList;
            if (column is string && t != null) { TreeListColumn c = t.Columns.ColumnByFieldName((string)column) ?? t.Columns.ColumnByName((string)column); if (c != null) return GetValue(c); if (DataRecord != null) return ListHelper.GetValue(DataRecord, (string)column, null); }
            return null;
        }
        public void SetValue(int columnIndex, object value)
        {
            if (columnIndex < 0) return;
            if (columnIndex >= _values.Length) Array.Resize(ref _values, columnIndex + 1);
            _values[columnIndex] = value;
            TreeList t = TreeList;
            if (t != null && columnIndex < t.Columns.Count) { t.WriteBack(this, t.Columns[columnIndex], value); UpdateShown(); }
            else UpdateShown();
        }
        public void SetValue(TreeListColumn column, object value) { SetValue(IndexOf(column), value); }
        public void SetValue(object column, object value)
        {
            if (column is TreeListColumn) SetValue((TreeListColumn)column, value);
            else if (column is int) SetValue((int)column, value);
            else if (column is string && TreeList != null) { TreeListColumn c = TreeList.Columns.ColumnByFieldName((string)column) ?? TreeList.Columns.ColumnByName((string)column); if (c != null) SetValue(c, value); }
        }
        public object this[object column] { get { return GetValue(column); } set { SetValue(column, value); } }
        public string GetDisplayText(TreeListColumn column)
        {
            object v = GetValue(column);
            if (column != null && column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(v);
            return column != null ? column.Format.GetDisplayText(v) : Convert.ToString(v);
        }
        public string GetDisplayText(int columnIndex) { TreeList t = TreeList; return t != null && columnIndex >= 0 && columnIndex < t.Columns.Count ? GetDisplayText(t.Columns[columnIndex]) : Convert.ToString(GetValue(columnIndex)); }
        public string GetDisplayText(string fieldName) { TreeList t = TreeList; TreeListColumn c = t == null ? null : t.Columns.ColumnByFieldName(fieldName); return c != null ? GetDisplayText(c) : Convert.ToString(GetValue(fieldName)); }
        public void Remove() { if (Owner != null) Owner.Remove(this); }

        /// <summary>Creates or refreshes the TreeNode that shows this node.</summary>
        internal void UpdateShown()
        {
            TreeList t = TreeList;
            if (t == null || Shown == null) return;
            t.Draw(this);
            UpdateImages();
            if (t.View.CheckBoxes) t.ShowCheck(this);
        }
        private void UpdateImages()
        {
            if (Shown == null) return;
            TreeList t = TreeList;
            int img = t != null && t.UsesStateImages ? _stateImageIndex : _imageIndex;
            int sel = t != null && t.UsesStateImages ? _stateImageIndex : (_selectImageIndex >= 0 ? _selectImageIndex : _imageIndex);
            Shown.ImageIndex = img < 0 ? (t != null && t.View.ImageList != null ? t.View.ImageList.Images.Count + 1 : -1) : img;
            Shown.SelectedImageIndex = sel < 0 ? Shown.ImageIndex : sel;
        }
        internal TreeNode Build()
        {
            TreeList t = TreeList;
            Shown = new TreeNode();
            t.Map[Shown] = this;
            foreach (TreeListNode c in Nodes) { c.Owner = Nodes; Shown.Nodes.Add(c.Build()); }
            UpdateShown();
            if (_expanded) Shown.Expand();
            return Shown;
        }
        internal void Unmap()
        {
            TreeList t = TreeList;
            if (t != null && Shown != null) t.Map.Remove(Shown);
            foreach (TreeListNode c in Nodes) c.Unmap();
            Shown = null;
        }
        public override string ToString() { return Convert.ToString(GetValue(0)); }
    }

    /// <summary>The child nodes of a tree list or node.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly List<TreeListNode> _list = new List<TreeListNode>();
        internal TreeListNodes(TreeList tree, TreeListNode parent) { TreeList = tree; ParentNode = parent; }
        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return _list.Count; } }
        public TreeListNode this[int index] { get { return _list[index]; } }
        public TreeListNode FirstNode { get { return _list.Count > 0 ? _list[0] : null; } }
        public TreeListNode LastNode { get { return _list.Count > 0 ? _list[_list.Count - 1] : null; } }
        public int IndexOf(TreeListNode node) { return _list.IndexOf(node); }
        public bool Contains(TreeListNode node) { return _list.Contains(node); }
        private TreeNodeCollection ShownNodes
        {
            get { if (ParentNode != null) return ParentNode.Shown == null ? null : ParentNode.Shown.Nodes; return TreeList == null ? null : TreeList.View.Nodes; }
        }
        /// <summary>Adds a node with the given column values.</summary>
        public TreeListNode Add(object nodeData)
        {
            TreeListNode n = new TreeListNode(TreeList != null ? TreeList.NextId() : 0, this);
            n.SetData(nodeData);
            AddNode(n);
            return n;
        }
        public TreeListNode Add(params object[] nodeData) { return Add((object)nodeData); }
        internal void AddNode(TreeListNode node) { InsertNode(_list.Count, node); }
        internal void InsertNode(int index, TreeListNode node)
        {
            node.Owner = this;
            SetTree(node, TreeList);
            _list.Insert(index, node);
            TreeNodeCollection shown = ShownNodes;
            if (shown != null && TreeList != null) shown.Insert(index, node.Build());
        }
        private static void SetTree(TreeListNode node, TreeList tree) { foreach (TreeListNode c in node.Nodes) SetTree(c, tree); node.Nodes.TreeList = tree; }
        public void Remove(TreeListNode node)
        {
            int i = _list.IndexOf(node);
            if (i < 0) return;
            _list.RemoveAt(i);
            if (TreeList != null) TreeList.NodeRemoved(node);
            if (node.Shown != null) node.Shown.Remove();
            node.Unmap();
        }
        public void RemoveAt(int index) { Remove(_list[index]); }
        public void Clear()
        {
            foreach (TreeListNode n in _list.ToArray()) { if (TreeList != null) TreeList.NodeRemoved(n); n.Unmap(); }
            _list.Clear();
            TreeNodeCollection shown = ShownNodes;
            if (shown != null) shown.Clear();
        }
        public IEnumerator<TreeListNode> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
    }

    /// <summary>A column of a tree list: the nodes' values at its index.</summary>
    public class TreeListColumn : Component
    {
        private bool _visible;
        private int _visibleIndex = -1;
        private string _fieldName = "";
        internal TreeListColumnCollection Collection;
        public TreeList TreeList { get { return Collection == null ? null : Collection.Tree; } }
        public string FieldName { get { return _fieldName; } set { _fieldName = value ?? ""; } }
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public int Width { get; set; } = 50;
        public int MinWidth { get; set; } = 20;
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public bool Visible
        {
            get { return _visible; }
            set { if (_visible == value) return; _visible = value; if (value && _visibleIndex < 0 && Collection != null) _visibleIndex = Collection.NextVisibleIndex(); if (!value) _visibleIndex = -1; Changed(); }
        }
        public int VisibleIndex { get { return _visible ? _visibleIndex : -1; } set { _visibleIndex = value; _visible = value >= 0; Changed(); } }
        public int AbsoluteIndex { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// Setting this does not reorder nodes here; the library sorts the nodes by this column.
        /// </summary>
        public SortOrder SortOrder { get; set; }
        public Type ColumnType { get; set; }
        /// <summary>
        /// Empty in this stub, so Width is unchanged; the library resizes the column to fit its
        /// content.
        /// </summary>
        public void BestFit() { }
        private void Changed() { TreeList t = TreeList; if (t != null) t.RefreshAll(); }
        public override string ToString() { return Caption; }
    }

    public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
    {
        internal readonly TreeList Tree;
        internal TreeListColumnCollection(TreeList tree) { Tree = tree; }
        public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }
        public TreeListColumn ColumnByFieldName(string fieldName) { foreach (TreeListColumn c in List) if (c.FieldName == fieldName) return c; return null; }
        public TreeListColumn ColumnByName(string name) { foreach (TreeListColumn c in List) if (c.Name == name) return c; return null; }
        public TreeListColumn Add() { TreeListColumn c = new TreeListColumn(); Add(c); return c; }
        public int Add(TreeListColumn column) { return List.Add(column); }
        public TreeListColumn AddField(string fieldName) { TreeListColumn c = new TreeListColumn { FieldName = fieldName, Caption = fieldName }; Add(c); return c; }
        public TreeListColumn AddVisible(string fieldName) { TreeListColumn c = AddField(fieldName); c.Visible = true; return c; }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) Add(c); }
        public void Remove(TreeListColumn column) { List.Remove(column); }
        public int IndexOf(TreeListColumn column) { return List.IndexOf(column); }
        internal int NextVisibleIndex() { int m = -1; foreach (TreeListColumn c in List) if (c.VisibleIndex > m) m = c.VisibleIndex; return m + 1; }
        internal List<TreeListColumn> VisibleInOrder()
        {
            List<TreeListColumn> l = new List<TreeListColumn>();
            foreach (TreeListColumn c in List) if (c.Visible) l.Add(c);
            l.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
            return l;
        }
        protected override void OnInsertComplete(int index, object value) { ((TreeListColumn)value).Collection = this; Tree.RefreshAll(); }
        protected override void OnRemoveComplete(int index, object value) { ((TreeListColumn)value).Collection = null; Tree.RefreshAll(); }
        public new IEnumerator<TreeListColumn> GetEnumerator() { foreach (TreeListColumn c in List) yield return c; }
    }
}
