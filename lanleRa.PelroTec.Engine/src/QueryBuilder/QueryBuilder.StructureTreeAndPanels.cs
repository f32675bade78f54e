/*
 * Provides the Windows Forms controls of the query designer. QueryStructureTree rebuilds a tree
 * from QueryBuilder.Query: a node per query, its union groups or single union subquery, a fields
 * branch and a from branch, then nested subqueries. Selecting a node makes its part the builder's
 * active subquery, and double-clicking opens its properties. All rebuilds and programmatic
 * selections run between BeginUpdate and EndUpdate, whose counter stops those selection events
 * from feeding back into the builder. QueryTabPage pins a union navigation bar to its top right,
 * and UnionSubQueryPanel keeps its splitter in step with a criteria-list height shared through the
 * builder's options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Every node's Tag holds the ControlOwner it stands for, because AddNode is the only place
    /// nodes are created and it always sets the Tag.
    /// </summary>
    [ToolboxItem(false)]
    public sealed class QueryStructureTree : TreeView, IQueryStructureTree
    {
        private QueryBuilder _queryBuilder;

        /// <summary>
        /// Nesting depth of BeginUpdate calls not yet matched by EndUpdate. While it is above zero,
        /// the selection and double-click handlers ignore events.
        /// </summary>
        internal int _updating;

        public QueryBuilder QueryBuilder
        {
            get
            {
                return _queryBuilder;
            }
            set
            {
                _queryBuilder = value;
            }
        }

        /// <summary>
        /// Reads true only for FixedSingle, so a border of None reads as false. Setting false gives
        /// Fixed3D.
        /// </summary>
        bool IQueryStructureTree.FlatBorder
        {
            get
            {
                return this.BorderStyle == BorderStyle.FixedSingle;
            }
            set
            {
                this.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
            }
        }

        /// <summary>
        /// HideSelection is off so the active part stays highlighted after focus leaves the tree.
        /// Label editing is off because UpdateTree regenerates every node text.
        /// </summary>
        public QueryStructureTree(QueryBuilder queryBuilder)
        {
            this._queryBuilder = queryBuilder;
            this.HideSelection = false;
            this.LabelEdit = false;
            this.ShowNodeToolTips = true;
            this.Dock = DockStyle.Fill;
        }

        Control IQueryStructureTree.GetControl()
        {
            return this;
        }

        /// <summary>
        /// Except for a SubQuery, each branch first sets ActiveSubQuery to the owning root query
        /// and then sets ActiveUnionSubquery on it. The second line reads the first line's result,
        /// so the order matters. Tags of any other type change nothing.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            if (_updating == 0 && this.SelectedNode != null && this.SelectedNode.Tag != null)
            {
                ControlOwner o = (ControlOwner)this.SelectedNode.Tag;
                if (o is SubQuery)
                {
                    this.QueryBuilder.ActiveSubQuery = (SubQuery)o;
                }
                else if (o is UnionSubQuery)
                {
                    this.QueryBuilder.ActiveSubQuery = ((UnionSubQuery)o).RootQuery;
                    this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = (UnionSubQuery)o;
                }
                else if (o is DataSource)
                {
                    this.QueryBuilder.ActiveSubQuery = ((DataSource)o).Query.RootQuery;
                    this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = ((DataSource)o).Query;
                }
                else if (o is CriteriaItem)
                {
                    this.QueryBuilder.ActiveSubQuery = ((CriteriaItem)o).CriteriaList.UnionSubQuery.RootQuery;
                    this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = ((CriteriaItem)o).CriteriaList.UnionSubQuery;
                    // The grid cursor moves only if the criteria grid's controls exist. It goes to
                    // column 0 of the item's row, so the third item selects row 2.
                    if (this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery.CriteriaList.ControlsCreated)
                        this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery.CriteriaList.CriteriaListControl.SetCurrentCell(0, ((CriteriaItem)o).CriteriaList.IndexOf((CriteriaItem)o));
                }
                else if (o is CriteriaList)
                {
                    this.QueryBuilder.ActiveSubQuery = ((CriteriaList)o).UnionSubQuery.RootQuery;
                    this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = ((CriteriaList)o).UnionSubQuery;
                }
            }
        }

        /// <summary>
        /// Forwards to the owner's EditProps. A double-click during an update does nothing.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            if (_updating == 0 && this.SelectedNode != null && this.SelectedNode.Tag != null)
                ((ControlOwner)this.SelectedNode.Tag).EditProps();
        }

        /// <summary>
        /// These hide TreeView's methods rather than override them. Only calls made through this
        /// class's type update the counter. The counter rises before the base call and falls after
        /// the base EndUpdate, so events raised inside either call are still ignored. Every call
        /// must be paired, which the try/finally blocks below ensure.
        /// </summary>
        public void BeginUpdate()
        {
            _updating++;
            base.BeginUpdate();
        }

        public void EndUpdate()
        {
            base.EndUpdate();
            _updating--;
        }

        /// <summary>
        /// Selects the node tagged with ownerObject. If that node is not currently visible, the
        /// nearest visible ancestor is selected instead, so no branch gets expanded. Because this
        /// runs inside an update, the selection does not call back into the builder. If no node
        /// matches, the selection is left unchanged. The early return still runs the finally block.
        /// </summary>
        void IQueryStructureTree.UpdateTreePosition(ControlOwner ownerObject)
        {
            if (this.QueryBuilder.QueryStructureTreeOptions.TreeVisible)
            {
                this.BeginUpdate();
                try
                {
                    TreeNode nNode = FindTreePosition(ownerObject, this.Nodes);
                    if (nNode != null)
                    {
                        if (nNode.IsVisible)
                            this.SelectedNode = nNode;
                        else
                        {
                            for (TreeNode n = nNode.Parent; n != null; n = n.Parent)
                            {
                                if (n.IsVisible)
                                {
                                    this.SelectedNode = n;
                                    return;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Pre-order depth-first search that compares Tags by reference and returns the first
        /// match. Each recursion level adds its own balanced update bracket. A null object always
        /// yields null.
        /// </summary>
        private TreeNode FindTreePosition(ControlOwner obj, System.Windows.Forms.TreeNodeCollection nodes)
        {
            BeginUpdate();
            try
            {
                if (obj == null)
                    return null;

                foreach (TreeNode n in nodes)
                {
                    if (n.Tag == obj)
                        return n;
                    else if (n.Nodes.Count > 0)
                    {
                        TreeNode nn = FindTreePosition(obj, n.Nodes);
                        if (nn != null)
                            return nn;
                    }
                }

                return null;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Matching needs both the Tag and whether the node's text is the unions caption. LoadQuery
        /// tags a query node and its unions child with the same SubQuery, and only the text tells
        /// them apart. A node whose Tag matches but whose flag does not is searched further, which
        /// is how the unions child is reached. The loop stops at the first hit.
        /// </summary>
        private TreeNode FindNodeForData(System.Windows.Forms.TreeNodeCollection nodes, TreeNodeData d)
        {
            TreeNode res = null;
            for (int i = 0; i < nodes.Count && res == null; i++)
            {
                TreeNode n = nodes[i];
                if (n.Tag == d.Obj && ((!d.Unions && n.Text != this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText) || (d.Unions && n.Text == this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText)))
                    res = n;
                else
                    res = FindNodeForData(n.Nodes, d);
            }

            return res;
        }

        /// <summary>
        /// Flattens the tree in pre-order, recording the expanded state, the selected state, the
        /// Tag and the unions flag of each node. A node without children is always recorded as
        /// collapsed.
        /// </summary>
        private void SaveTreeData(TreeNodeCollection nodes, System.Collections.IList treeData)
        {
            foreach (TreeNode n in nodes)
            {
                TreeNodeData d = new TreeNodeData();
                if (n.Nodes.Count > 0)
                    d.Expanded = n.IsExpanded;
                else
                    d.Expanded = false;

                d.Focused = this.SelectedNode == n;
                d.Obj = (ControlOwner)n.Tag;
                d.Unions = n.Text == this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText;
                treeData.Add(d);
                SaveTreeData(n.Nodes, treeData);
            }
        }

        /// <summary>
        /// Replays the saved entries in pre-order, so a parent is expanded before its children are
        /// checked. Matching is by object, so state follows objects that moved and skips objects
        /// that are gone.
        /// </summary>
        private void LoadTreeData(System.Collections.IList treeData)
        {
            for (int i = 0; i < treeData.Count; i++)
            {
                TreeNode n = FindNodeForData(this.Nodes, (TreeNodeData)treeData[i]);
                if (n != null)
                {
                    if (((TreeNodeData)treeData[i]).Expanded)
                        n.Expand();

                    // Selection is restored on a top-level node or under a visible, expanded parent.
                    if (((TreeNodeData)treeData[i]).Focused && (n.Parent == null || (n.Parent.IsVisible && n.Parent.IsExpanded)))
                        this.SelectedNode = n;
                }
            }
        }
        /// <summary>
        /// A null parent adds a top-level node. The same image is used whether or not the node is
        /// selected.
        /// </summary>
        private TreeNode AddNode(TreeNode parent, string text, ControlOwner obj, int imageIndex)
        {
            TreeNode n;
            if (parent == null)
                n = this.Nodes.Add(text);
            else
                n = parent.Nodes.Add(text);
            n.Tag = obj;
            n.ImageIndex = imageIndex;
            n.SelectedImageIndex = imageIndex;
            return n;
        }

        /// <summary>
        /// Nested DatasourceGroups get no node of their own. All of their data sources are added
        /// directly under the single From node, each labelled with its generated SQL.
        /// </summary>
        private void LoadFromGroup(TreeNode root, DatasourceGroup f)
        {
            for (int i = 0; i < f.Count; i++)
            {
                if (f[i] is DatasourceGroup)
                    LoadFromGroup(root, (DatasourceGroup)f[i]);
                else
                    AddNode(root, f[i].GetResultSQL(f[i].SQLContext.SQLBuilderExpression), f[i], this.QueryBuilder.QueryStructureTreeOptions.FromObjImageIndex);
            }
        }

        /// <summary>
        /// The fields branch is tagged with the criteria list and lists only items whose Select is
        /// true. The from branch is tagged with FromClause and is skipped when that is null.
        /// Options switch off either branch.
        /// </summary>
        private void LoadUnionSubQuery(TreeNode n, UnionSubQuery u)
        {
            if (this.QueryBuilder.QueryStructureTreeOptions.ShowFields)
            {
                TreeNode root = AddNode(n, this.QueryBuilder.QueryStructureTreeOptions.FieldsNodeText, u.CriteriaList, this.QueryBuilder.QueryStructureTreeOptions.FieldsImageIndex);
                for (int i = 0; i < u.CriteriaList.Count; i++)
                {
                    if (u.CriteriaList[i].Select)
                        AddNode(root, u.CriteriaList[i].ExpressionString, u.CriteriaList[i], this.QueryBuilder.QueryStructureTreeOptions.FieldImageIndex);
                }

                if (this.QueryBuilder.QueryStructureTreeOptions.ExpandFieldsNodes)
                    root.Expand();
            }

            if (u.FromClause != null && this.QueryBuilder.QueryStructureTreeOptions.ShowFrom)
            {
                TreeNode root = AddNode(n, this.QueryBuilder.QueryStructureTreeOptions.FromNodeText, u.FromClause, this.QueryBuilder.QueryStructureTreeOptions.FromImageIndex);
                LoadFromGroup(root, u.FromClause);
                if (this.QueryBuilder.QueryStructureTreeOptions.ExpandFromNodes)
                    root.Expand();
            }
        }

        /// <summary>
        /// Nested groups are labelled "( )" and union subqueries are labelled with their generated
        /// SQL. Each subquery node also receives its fields and from branches.
        /// </summary>
        private void LoadUnionGroup(TreeNode root, UnionGroup g, string caption)
        {
            UnionSubQuery usq;
            TreeNode uNode = null;
            TreeNode newRoot = AddNode(root, caption, g, this.QueryBuilder.QueryStructureTreeOptions.QueriesImageIndex);
            for (int i = 0; i < g.Count; i++)
            {
                if (g.Items[i] is UnionGroup)
                    LoadUnionGroup(newRoot, (UnionGroup)g.Items[i], "( )");
                else if (g.Items[i] is UnionSubQuery)
                {
                    usq = (UnionSubQuery)g.Items[i];
                    uNode = AddNode(newRoot, usq.GetResultSQL(usq.SQLContext.SQLBuilderExpression), usq, this.QueryBuilder.QueryStructureTreeOptions.QueriesImageIndex);
                    LoadUnionSubQuery(uNode, usq);
                }
                if (this.QueryBuilder.QueryStructureTreeOptions.ExpandUnionsNodes && uNode != null)
                    uNode.Expand();
            }

            if (this.QueryBuilder.QueryStructureTreeOptions.ExpandUnionsNodes && newRoot != null)
                newRoot.Expand();
        }

        /// <summary>
        /// A query whose only item is a union subquery gets its fields and from branches directly
        /// under its own node. Otherwise a unions node tagged with the same query sits in between.
        /// For example, two unioned selects give Query, then Unions, then one node per select, and
        /// nested subqueries follow as further children of Query.
        /// </summary>
        private TreeNode LoadQuery(TreeNode root, SubQuery q)
        {
            TreeNode r = AddNode(root, q.Caption, q, this.QueryBuilder.QueryStructureTreeOptions.QueriesImageIndex);
            if (q.Count == 1 && q.Items[0] is UnionSubQuery)
                LoadUnionSubQuery(r, (UnionSubQuery)q.Items[0]);
            else
                LoadUnionGroup(r, q, this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText);

            for (int i = 0; i < q.SubQueryCount; i++)
                LoadQuery(r, (SubQuery)q.SubQueries[i]);

            if (this.QueryBuilder.QueryStructureTreeOptions.ExpandQueryNodes)
                r.Expand();

            return r;
        }

        /// <summary>
        /// Does nothing while the builder is disposing, before the handle exists, or when the tree
        /// is hidden. Otherwise it saves node state, clears the tree, rebuilds it, expands the root
        /// and restores the state, all inside one update bracket. The capacity equals the total
        /// node count across all levels, which is exactly how many entries SaveTreeData adds.
        /// </summary>
        void IQueryStructureTree.UpdateTree()
        {
            if (!this.QueryBuilder.IsDisposing && this.IsHandleCreated && this.QueryBuilder.QueryStructureTreeOptions.TreeVisible)
            {
                System.Collections.ArrayList td = new System.Collections.ArrayList();
                td.Capacity = this.GetNodeCount(true);
                BeginUpdate();
                try
                {
                    SaveTreeData(this.Nodes, td);
                    this.Nodes.Clear();
                    TreeNode r = LoadQuery(null, this.QueryBuilder.Query);
                    r.Expand();
                    LoadTreeData(td);
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// The image indexes in QueryStructureTreeOptions refer to this list.
        /// </summary>
        ImageList IQueryStructureTree.ImageList
        {
            get
            {
                return this.ImageList;
            }
            set
            {
                this.ImageList = value;
            }
        }
    }

    #region QueryTabPage

    /// <summary>
    /// One tab per SubQuery, holding a union navigation bar whose visibility is taken from the
    /// builder once, at construction.
    /// </summary>
    public sealed class QueryTabPage : TabPage, IQueryTabPage
    {
        private SubQuery _query;
        private readonly UnionNavBar _unionNavBar;
        private QueryBuilder _queryBuilder;

        public SubQuery Query
        {
            get
            {
                return _query;
            }
            set
            {
                _query = value;
            }
        }

        public QueryBuilder QueryBuilder
        {
            get
            {
                return _queryBuilder;
            }
            set
            {
                _queryBuilder = value;
            }
        }

        public UnionNavBar UnionNavBar
        {
            get
            {
                return _unionNavBar;
            }
        }

        public QueryTabPage(QueryBuilder queryBuilder, SubQuery query)
        {
            this._queryBuilder = queryBuilder;
            this._query = query;
            this.BorderStyle = BorderStyle.None;
            this._unionNavBar = new UnionNavBar(this);
            this._unionNavBar.Visible = queryBuilder.UnionNavBarVisible;
            this._unionNavBar.SuspendLayout();
            this.SuspendLayout();
            this.Controls.Add(this._unionNavBar);
            this._unionNavBar.ResumeLayout();
            this.ResumeLayout();
        }

        Control IQueryTabPage.GetControl()
        {
            return this;
        }

        /// <summary>
        /// Child index 0 puts the navigation bar in front of the page's other controls. Its right
        /// edge sits 25 pixels inside the client width and its top 5 pixels down. With a client
        /// width of 400 and a bar width of 120, the bar lands at x = 255.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (_unionNavBar != null)
            {
                this.Controls.SetChildIndex(this._unionNavBar, 0);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(
                                        this.ClientRectangle.Location,
                                        this.ClientRectangle.Size);

                int navBarWidth = this.UnionNavBar.CalcWidth();
                int navBarHeight = this.UnionNavBar.Height;

                rect.Width -= 25;
                rect.Y += 5;

                int x = rect.Right - navBarWidth;
                int y = rect.Top;

                this.UnionNavBar.SetBounds(x, y, navBarWidth, navBarHeight);
            }

            base.OnLayout(levent);
        }

        /// <summary>
        /// Layout is recomputed each time the page becomes visible, so the bar's position reflects
        /// the current size and width.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
                this.PerformLayout();
        }

        void IQueryTabPage.PerformLayout()
        {
            this.PerformLayout();
        }
    }

    #endregion

    /// <summary>
    /// Raises Scrolling for each vertical scroll message before the base ListBox handles it, so
    /// handlers run before the scroll is applied.
    /// </summary>
    [ToolboxItem(false)]
    internal class ScrollNotifyingListBox : ListBox
    {
        public event EventHandler Scrolling;
        protected override void WndProc(ref Message msg)
        {
            const int WM_VSCROLL = 0x115;
            if (msg.Msg == WM_VSCROLL)
            {
                if (this.Scrolling != null)
                    this.Scrolling(this, EventArgs.Empty);
            }

            base.WndProc(ref msg);
        }
    }

    /// <summary>
    /// Fills its parent with a splitter holding the diagram pane on top. Callers add the bottom
    /// control through AddBottomPanelControl.
    /// </summary>
    [Browsable(false)]
    public sealed class UnionSubQueryPanel : Panel
    {
        private readonly UnionSubQuery _unionSubQuery;
        private readonly QueryBuilder _queryBuilder;
        private readonly IDiagramPane _diagramPane;
        internal ICustomSplitContainer _splitter;
        /// <summary>
        /// Set by a forwarded mouse-up on the splitter and cleared by the next layout, which then
        /// stores the position.
        /// </summary>
        private bool _splitterDraggedByMouse = false;

        public UnionSubQuery UnionSubQuery
        {
            get
            {
                return _unionSubQuery;
            }
        }

        public QueryBuilder QueryBuilder
        {
            get
            {
                return _queryBuilder;
            }
        }

        internal IDiagramPane DiagramPane
        {
            get
            {
                return _diagramPane;
            }
        }

        public ICustomSplitContainer Splitter
        {
            get
            {
                return _splitter;
            }
        }

        public UnionSubQueryPanel(UnionSubQuery usq, QueryBuilder qb)
        {
            _unionSubQuery = usq;
            _queryBuilder = qb;

            _splitter = ControlFactory.GetSplitContainer();
            _diagramPane = ControlFactory.GetDiagramPane(this);

            _splitter.SuspendLayout();
            this.SuspendLayout();
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Controls.Add(_splitter.GetControl());
            _splitter.AddTopPanelControl(_diagramPane.GetControl());
            _diagramPane.FlatBorder = qb.FlatBorders;

            _splitter.ResumeLayout();
            this.ResumeLayout();

            _splitter.ForwardedMouseUp += new EventHandler(fSplitter_MouseUp);
            _splitter.ForwardedSplitterMoved += new EventHandler(fSplitter_SplitterMoved);
        }

        private void fSplitter_SplitterMoved(object sender, EventArgs e)
        {
            this.PerformLayout();
        }

        private void fSplitter_MouseUp(object sender, EventArgs e)
        {
            _splitterDraggedByMouse = true;
        }

        /// <summary>
        /// After a mouse drag, a positive splitter position becomes the builder-wide
        /// CriteriaListHeight. Any other layout applies that stored height, but only while the
        /// splitter control is taller than it. A stored height of 150 is applied at a control
        /// height of 400 but left alone at 120.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            if (_splitterDraggedByMouse)
            {
                _splitterDraggedByMouse = false;
                if (this._splitter.GetSplitterPosition() > 0)
                    this._queryBuilder.CriteriaListOptions.CriteriaListHeight = this._splitter.GetSplitterPosition();
            }
            else
            {
                if (this._splitter.GetControl().Height - this.QueryBuilder.CriteriaListOptions.CriteriaListHeight > 0)
                    this._splitter.SetSplitterPosition(this.QueryBuilder.CriteriaListOptions.CriteriaListHeight);
            }
        }

        /// <summary>
        /// Forwards to the splitter's bottom panel.
        /// </summary>
        internal void AddBottomPanelControl(Control c)
        {
            this._splitter.AddBottomPanelControl(c);
        }
    }
}
