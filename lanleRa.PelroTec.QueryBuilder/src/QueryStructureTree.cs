/*
 * A tree view that mirrors the builder's query: nested subqueries, union groups, union subqueries,
 * selected fields and FROM data sources, with each node's Tag holding the object it shows.
 * UpdateTree rebuilds everything: it records each node's expansion, selection and union-caption
 * status, clears the nodes, reloads from the root query through LoadQuery, then reapplies the
 * saved state by matching Tag objects. Selecting a node makes its owning subquery and union
 * subquery active in the builder, and double-clicking opens that object's property editor. A
 * counter raised by BeginUpdate and lowered by EndUpdate suppresses both reactions while the tree
 * is being changed.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

namespace lanleRa.PelroTec.QueryBuilder
{
	
    [ToolboxItem(false)]
    public class QueryStructureTree : lanleRa.PelroTec.QueryBuilder.CustomTreeView
    {
        /// <summary>
        /// Nesting depth of update calls; while it is above zero, selection and double-click events
        /// raised by rebuilding or searching leave the builder untouched.
        /// </summary>
        internal int fUpdating = 0;

        public QueryStructureTree(QueryBuilder qb)
            : base(qb)
        {
       }

	   protected override void OnAfterSelect(TreeViewEventArgs e)
	   {
		   base.OnAfterSelect (e);
		   // Each branch maps the selected object to its root subquery and the union subquery that
		   // owns it, so the builder's active query follows the tree selection.
		   if ((fUpdating == 0) && this.SelectedNode != null && this.SelectedNode.Tag != null)
		   {
			   ControlOwner f = (ControlOwner)(this.SelectedNode.Tag);

			   if (f is SubQuery)
				   this.QueryBuilder.ActiveSubQuery = (SubQuery)f;
			   else if (f is UnionSubQuery)
			   {
				   this.QueryBuilder.ActiveSubQuery = ((UnionSubQuery)f).RootQuery;
				   this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = (UnionSubQuery)f;
			   }
			   else if (f is DataSource)
			   {
				   this.QueryBuilder.ActiveSubQuery = ((DataSource)f).Query.RootQuery;
				   this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = ((DataSource)f).Query;
			   }
			   else if (f is CriteriaItem)
			   {
				   this.QueryBuilder.ActiveSubQuery = ((CriteriaItem)f).fCriteriaList.UnionSubQuery.RootQuery;
				   this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = ((CriteriaItem)f).fCriteriaList.UnionSubQuery;
                   // For a criteria item, the grid's current cell also moves to column 0 of the
                   // row at the item's index in its list, so the grid row matches the selected
                   // node.
                   this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery.CriteriaList.CriteriaListControl.CurrentCell =
                       this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery.CriteriaList.CriteriaListControl[0, ((CriteriaItem)f).fCriteriaList.IndexOf((CriteriaItem)f)];
               }
			   else if (f is CriteriaList)
			   {
				   this.QueryBuilder.ActiveSubQuery = ((CriteriaList)f).UnionSubQuery.RootQuery;
				   this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery = ((CriteriaList)f).UnionSubQuery;
			   }

		   }
	   }

	   protected override void OnDoubleClick(EventArgs e)
	   {
		   base.OnDoubleClick (e);
		   if ((fUpdating == 0) && this.SelectedNode != null && this.SelectedNode.Tag != null)
		   {
			   ControlOwner f = (ControlOwner)(this.SelectedNode.Tag);
			   f.EditProps(FormStartPosition.CenterParent);
		   }
	   }

	   /// <summary>
	   /// Hides the base method so the counter rises along with suppressed repainting; calls must
	   /// be paired with EndUpdate, and nested pairs work because the counter only returns to zero
	   /// after the outermost EndUpdate.
	   /// </summary>
	   public void BeginUpdate()
	   {
		   this.fUpdating++;
		   base.BeginUpdate();
	   }

	   public void EndUpdate()
	   {
		   base.EndUpdate();
		   this.fUpdating--;
	   }
	   /// <summary>
	   /// Depth-first search for the node whose Tag equals obj, checking each node before its
	   /// children; returns null for a null obj or no match, and each recursion level nests another
	   /// BeginUpdate/EndUpdate pair.
	   /// </summary>
	   public TreeNode FindTreePosition(ControlOwner obj, TreeNodeCollection nodes)
	   {
		   this.BeginUpdate();
		   try
		   {
			   if (obj == null)
				   return null;

			   TreeNode Result = null;
			   foreach (TreeNode node in nodes)
			   {
				   if ((ControlOwner)(node.Tag) == obj)
					   return node;
				   if (node.Nodes.Count > 0)
				   {
					   Result = FindTreePosition(obj, node.Nodes);
					   if (Result != null)
						   return  Result;
				   }
			   }
		   }
		   finally
		   {
			   this.EndUpdate();
		   }
		   return null;
	   }

	   /// <summary>
	   /// A saved entry matches a node only if both the Tag and the union-caption status agree,
	   /// because a SubQuery with several unions is the Tag of its own node and also of the child
	   /// captioned UnionsNodeText; d.Unions picks between the two. The search is pre-order and
	   /// stops at the first hit.
	   /// </summary>
	   private TreeNode FindNodeForData(TreeNodeCollection nodes, TreeNodeData d)
	   {
		   TreeNode Result = null;
		   for (int i = 0; (i < nodes.Count)&&(Result == null); i++)
		   {
			   TreeNode n = nodes[i];
			   if (n.Tag == d.Obj && ((!d.Unions && n.Text != this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText)
				   || (d.Unions && n.Text == this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText)))
				   Result = n;
			   else
				   Result = FindNodeForData(n.Nodes, d);
		   }
		   return Result;
	   }
	   
	   /// <summary>
	   /// Flattens the tree in pre-order into treeData, one entry per node; a leaf always records
	   /// Expanded as false.
	   /// </summary>
	   private void SaveTreeData(TreeNodeCollection nodes, ArrayList treeData)
	   {
		   TreeNodeData d;

		   foreach (TreeNode n in nodes)
		   {
			   d = new TreeNodeData();
			   if (n.Nodes.Count > 0)
				   d.Expanded = n.IsExpanded;
			   else
				   d.Expanded = false;
			   d.Focused = this.SelectedNode == n;
			   d.Obj = (ControlOwner)(n.Tag);
			   d.Unions = n.Text == this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText;
			   treeData.Add(d);
			   SaveTreeData(n.Nodes, treeData);
		   }
	   }

	   /// <summary>
	   /// Entries are replayed in saved order, so a parent is expanded before its children are
	   /// checked for selection.
	   /// </summary>
	   private void LoadTreeData(ArrayList treeData)
	   {
		   for (int i = 0; i < treeData.Count; i++)
		   {
			   TreeNode n = FindNodeForData(this.Nodes, (TreeNodeData)treeData[i]);
			   if (n != null)
			   {
				   // Focus is applied only to a root node or when the parent is visible and already
				   // expanded, so a saved selection never forces open a branch that was collapsed.
				   if (((TreeNodeData)treeData[i]).Expanded)
					   n.Expand(); 
				   if (((TreeNodeData)treeData[i]).Focused && (n.Parent == null || (n.Parent.IsVisible && n.Parent.IsExpanded)))
					   this.SelectedNode = n;
			   }
		   }
	   }

	   /// <summary>
	   /// A null parent adds a root node; the same image is used for the normal and selected
	   /// states.
	   /// </summary>
	   private TreeNode AddNode(TreeNode parent, string text, ControlOwner obj, int imageIndex)
	   {
		   TreeNode Result;
		   if (parent == null)
			   Result = this.Nodes.Add(text);
		   else
			   Result = parent.Nodes.Add(text);
		   Result.Tag = obj;

		   Result.ImageIndex = imageIndex;
		   Result.SelectedImageIndex = imageIndex;
		   return Result;
	   }

	   /// <summary>
	   /// Nested DatasourceGroups are flattened: their members go straight under the same FROM
	   /// node, and a group gets no node of its own. Each data source is captioned with its SQL
	   /// text.
	   /// </summary>
	   private void LoadFromGroup(TreeNode root, DatasourceGroup f)
	   {
		   for (int i = 0; i < f.Count; i++)
			   if (f[i] is DatasourceGroup)
				   LoadFromGroup(root, (DatasourceGroup)f[i]);
			   else
			   {
				   AddNode(root, f[i].GetResultSQL(f[i].SQLContext.SQLBuilderExpression), (ControlOwner)f[i], this.QueryBuilder.QueryStructureTreeOptions.FromObjImageIndex);
			   }
	   }

	   /// <summary>
	   /// The fields node is tagged with the criteria list and lists only items whose Select flag
	   /// is set; the FROM node appears only when FromClause is not null.
	   /// </summary>
	   private void LoadUnionSubQuery(TreeNode n, UnionSubQuery u)
	   {
		   if (this.QueryBuilder.QueryStructureTreeOptions.ShowFields)
		   {
			   TreeNode f = AddNode(n, this.QueryBuilder.QueryStructureTreeOptions.FieldsNodeText, u.CriteriaList, this.QueryBuilder.QueryStructureTreeOptions.FieldsImageIndex);
			   for (int i = 0; i < u.CriteriaList.Count; i++)
				   if (u.CriteriaList[i].Select)
				   {
					   AddNode(f, u.CriteriaList[i].ExpressionString, u.CriteriaList[i], this.QueryBuilder.QueryStructureTreeOptions.FieldImageIndex);
				   }
			   if (this.QueryBuilder.QueryStructureTreeOptions.ExpandFieldsNodes)
				   f.Expand();
		   }

		   if ((u.FromClause != null) && (this.QueryBuilder.QueryStructureTreeOptions.ShowFrom))
		   {
			   TreeNode f = AddNode(n, this.QueryBuilder.QueryStructureTreeOptions.FromNodeText, u.FromClause, this.QueryBuilder.QueryStructureTreeOptions.FromImageIndex);
			   LoadFromGroup(f, u.FromClause);
			   if (this.QueryBuilder.QueryStructureTreeOptions.ExpandFromNodes)
				   f.Expand();
		   }
	   }

	   /// <summary>
	   /// Each nested UnionGroup gets a child node captioned "()" and recurses; each union subquery
	   /// node is captioned with its SQL text and filled by LoadUnionSubQuery.
	   /// </summary>
	   private void LoadUnionGroup(TreeNode root, UnionGroup g, string caption)
	   {

		   TreeNode n = AddNode(root, caption, g, this.QueryBuilder.QueryStructureTreeOptions.QueriesImageIndex);
		   TreeNode t = null;
		   for (int i = 0; i < g.Count; i++)
		   {
			   if (g.Items[i] is UnionGroup)
				   LoadUnionGroup(n, (UnionGroup)g.Items[i], "()");
			   else if (g.Items[i] is UnionSubQuery)
			   {
				   UnionSubQuery u = (UnionSubQuery)g.Items[i];
				   t = AddNode(n, u.GetResultSQL(u.SQLContext.SQLBuilderExpression), u, this.QueryBuilder.QueryStructureTreeOptions.QueriesImageIndex);
				   LoadUnionSubQuery(t, u);
			   }
			   if (this.QueryBuilder.QueryStructureTreeOptions.ExpandUnionsNodes)
				   if (t != null)
					   t.Expand();
		   }
		   if (this.QueryBuilder.QueryStructureTreeOptions.ExpandUnionsNodes)
			   if (n != null)
				   n.Expand();
	   }

	   /// <summary>
	   /// A query with exactly one union subquery shows its fields and FROM directly under the
	   /// query node; otherwise a union caption node is inserted between them. Child subqueries
	   /// then nest recursively under the query node.
	   /// </summary>
	   private TreeNode LoadQuery(TreeNode root, SubQuery q)
	   {
		   TreeNode node = AddNode(root, q.Caption, q, this.QueryBuilder.QueryStructureTreeOptions.QueriesImageIndex);

		   if (q.Count == 1 && q.Items[0] is UnionSubQuery)
			   LoadUnionSubQuery(node, (UnionSubQuery)q.Items[0]);
		   else
			   LoadUnionGroup(node, q, this.QueryBuilder.QueryStructureTreeOptions.UnionsNodeText);

		   for (int i = 0; i < q.SubQueryCount; i++)
			   LoadQuery(node, (SubQuery)q.SubQueries[i]);

		   if (this.QueryBuilder.QueryStructureTreeOptions.ExpandQueryNodes)
			   node.Expand();

		   return node;
	   }

	   public void UpdateTree()
	   {
           // Skips the rebuild while the builder is disposing, before the handle exists, or while
           // the tree is hidden.
           if (this.QueryBuilder.IsDisposing || !this.IsHandleCreated || !this.QueryBuilder.QueryStructureTreeOptions.TreeVisible)
               return;

           ArrayList treeData = new ArrayList();
           // Capacity is preset to the node count including subtrees, since SaveTreeData adds one
           // entry per node.
           treeData.Capacity = GetNodeCount(true);
           BeginUpdate();
           try
           {
               SaveTreeData(this.Nodes, treeData);
               this.Nodes.Clear();
               // The root query node is always expanded, whatever ExpandQueryNodes says.
               LoadQuery(null, this.QueryBuilder.Query).Expand();
               LoadTreeData(treeData);
           }
           finally
           {
               EndUpdate();
           }
	   }

	}
}
