/*
 * Holds the visual and data model of a query and its nested subqueries, plus the base class for
 * SQL syntax tree nodes. A SubQuery registers itself with its nearest SubQuery ancestor and with
 * the QueryBuilder, owns one QueryTabSheet, and keeps a flat list of its UnionSubQuery leaves in
 * tree order for layout saving. When a subquery loads from a syntax tree, a top-level ORDER BY
 * moves into the first select's criteria list; when SQL is built, it moves back out. AstNodeBase
 * lists its child nodes through an AstFieldList filled by subclasses, and that list drives
 * cloning, disposal, statistics and every recursive walk. AstExtender lets callers hook editing
 * and SQL output per node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using lanleRa.PelroTec;
using lanleRa.PelroTec.Drivers;
using lanleRa.PelroTec.QueryBuilder.Properties;

namespace lanleRa.PelroTec.QueryBuilder
{
	// SubQuery implements the data and functionality for a nestable subquery
	[System.ComponentModel.ToolboxItem(false)]
    public class SubQuery : UnionGroup
    {
		/// <summary>
		/// Explicit caption; when empty, GetCaption falls back to a generated one.
		/// </summary>
		private string fCaption = "";
        /// <summary>
        /// Nearest SubQuery ancestor in the Owner chain, or null for a top-level query.
        /// </summary>
        private SubQuery fOwnerSubquery;

		/// <summary>
		/// Casts the union group's tree to a sub-select on each read, so it is only valid once
		/// astUnionGroup holds an SQLSubSelectStatement.
		/// </summary>
		public SQLSubSelectStatement SubQueryAST { get { return GetASTSubQuery(); } }
        /// <summary>
        /// Direct child subqueries; children add themselves here in their constructor and remove
        /// themselves in Dispose.
        /// </summary>
        public readonly List<QueryBase> SubQueries;
        public QueryTabSheet QueryPage { get { return GetQueryPage(); } }

        /// <summary>
        /// Union branch whose page is shown; changed only through SetActiveUnionSubquery so that
        /// the pages are swapped.
        /// </summary>
        private UnionSubQuery fActiveUnionSubquery;
		public UnionSubQuery ActiveUnionSubquery {
      get { return fActiveUnionSubquery; }
      set { SetActiveUnionSubquery(value); }
    }
    /// <summary>
    /// Retrieve the owner of this query, if it is a subquery. If it is a main 
    /// query this property will return nil.
    /// </summary>
    /// <returns>The owning subquery, or nil if this subquery is the main query.</returns>
    public SubQuery OwnerQuery { get { return fOwnerSubquery; } }
    /// <summary>
    /// Counts direct children only, not every descendant.
    /// </summary>
    public int SubQueryCount { get { return GetSubQueriesCount(); } }
    public bool IsSubQuery { get { return GetIsSubQuery(); } }
    public bool IsMainQuery { get { return GetIsMainQuery(); } }
        public string Caption { get{return GetCaption();} set{ SetCaption( value);} }

        /// <summary>
        /// UnionSubQuery leaves in the same left-to-right order as the union tree once
        /// UpdateUnionSubQueriesOrder has run; SaveLayout and LoadLayout pair entries with XML
        /// children by this position.
        /// </summary>
        internal ArrayList fPlainUnionSubQueries;

        public SubQuery(ControlOwner AOwner, QueryBuilder queryBuilder)
			: base(AOwner, queryBuilder)
		{
      // Walks up the Owner chain, one level at a time, until it reaches a SubQuery or runs out of
      // ControlOwner parents, so intermediate non-query owners are skipped.
      if (AOwner != null) {
        ControlOwner subqueryOwner = Owner;
        while ((subqueryOwner != null) && !(subqueryOwner is SubQuery)) {
          if (subqueryOwner.Owner is ControlOwner) subqueryOwner = subqueryOwner.Owner;
          else subqueryOwner = null;
        }
        if (subqueryOwner != null) fOwnerSubquery = subqueryOwner as SubQuery;
      } else fOwnerSubquery = null;
      // Registers with the parent and with the builder-wide list; Dispose undoes both.
      if (fOwnerSubquery != null) fOwnerSubquery.SubQueries.Add(this);
      fPlainUnionSubQueries = new ArrayList();
      QueryBuilder.SubQueries.Add(this);
      SubQueries = new List<QueryBase>();
		}

        /// <summary>
        /// Unregisters from the parent and from the builder before the base class tears down the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          if (fOwnerSubquery != null && fOwnerSubquery.SubQueries != null)
            fOwnerSubquery.SubQueries.Remove(this);
          QueryBuilder.SubQueries.Remove(this);
          base.Dispose(disposing);
        }

        /// <summary>
        /// One control only: the QueryTabSheet built at index 0.
        /// </summary>
        protected override int GetControlsCount() { return 1; }

    protected virtual bool GetIsSubQuery() { return true; }
    private bool GetIsMainQuery() { return !IsSubQuery; }
    private int GetSubQueriesCount() { return SubQueries.Count; }
    public SubQuery GetSubQuery(int AIndex) {
      return (SubQuery)SubQueries[AIndex];
    }

    /// <summary>
    /// True once the builder already has controls, so subqueries added later get their tab at once.
    /// </summary>
    public override bool CanCreateControls() {
      return QueryBuilder.ControlsCreated || base.CanCreateControls();
    }
    protected override Control CreateControlInternal(int i)
		{
			// The tab starts with the localized main-query text; UpdateCaption later replaces it
			// with the real caption.
			if (i == 0){
				QueryTabSheet query = new QueryTabSheet(QueryBuilder, this);
				query.Text = Helpers.Localizer.GetString("strMainQuery", "Main");
				query.BorderStyle = BorderStyle.None;
				QueryBuilder.fTabs.Controls.Add(query);
				Controls[i] = query;
				return query;
			} else 
				return null;
		}

		/// <summary>
		/// Returns false for every index, so the base class never brings the tab forward on its
		/// own.
		/// </summary>
		protected override bool MakeVisible(int i)
		{
			return false;
		}

    protected override void DoAfterUpdated() {
      base.DoAfterUpdated();
      // Refreshes the tab text after updates, since a generated caption depends on the current
      // SQL.
      if (!IsDisposing) UpdateCaption();
    }

    private QueryTabSheet GetQueryPage() {
      if (Controls.Count >= 1) return (QueryTabSheet)Controls[0];
      else return null;
    }
		private SQLSubSelectStatement GetASTSubQuery()
		{
			return (SQLSubSelectStatement)astUnionGroup; 
		}
    /// <summary>
    /// Walks down through the first child of each nested union group until it reaches a
    /// UnionSubQuery. For group(group(A, B), C) it returns A; an empty group on the way gives null.
    /// </summary>
    private UnionSubQuery FirstSelect() {
      UnionSubQuery result = null;
      QueryBase curNode = this;
      while ((curNode != null) && (result == null)) {
        if (curNode is UnionSubQuery) result = (UnionSubQuery)curNode;
        else if (curNode is UnionGroup && ((UnionGroup)curNode).Count > 0) {
          curNode = ((UnionGroup)curNode)[0];
        } else curNode = null;
      }
      return result;
    }

    /// <summary>
    /// BeginUpdate and EndUpdate bracket the load so that after-update handling runs once, after
    /// the ORDER BY has been placed.
    /// </summary>
    public void LoadFromAST(SQLSubSelectStatement SubQuery) {
      this.BeginUpdate();
      try {
        base.LoadFromAST(SubQuery); // need to do this first because this initializes all the relevant controls
        // Loads the subqueries of the WITH clause after the union branches exist.
        if (SubQuery.WithClause != null)
          LoadSubQueries(SubQuery.WithClause);
        // The SubQuery contains one or more select statements and one or more order bys. Distribute the order bys to the appropriate selects.
        UnionSubQuery firstSelect = FirstSelect();
        // A subquery-level ORDER BY goes to the first select's criteria list only when that select
        // has none of its own; otherwise the select's own ORDER BY is loaded. The subquery-level
        // clause is cleared either way, so CreateResultAST is the only place that writes it back.
        if (SubQuery.OrderBy != null) {
          if (firstSelect != null) {
            if (firstSelect.QueryAST.OrderBy == null) {
              firstSelect.CriteriaList.LoadOrderByListFromAST(SubQuery.OrderBy);
              SubQuery.OrderBy = null;
            } else firstSelect.CriteriaList.LoadOrderByListFromAST(firstSelect.QueryAST.OrderBy);
          }
          SubQuery.OrderBy = null;
        } else if (firstSelect != null && firstSelect.QueryAST.OrderBy != null)
          firstSelect.CriteriaList.LoadOrderByListFromAST(firstSelect.QueryAST.OrderBy);
      } finally {
        this.EndUpdate();
      }
    }
    protected override void RestoreControlParams(int i) {
      base.RestoreControlParams(i);
      if (i == 0) UpdateCaption();
    }
    /// <summary>
    /// Realigns the union navigation bar too, since the tab's size or state may have changed;
    /// QueryPage is read without a null check, so control 0 must already exist.
    /// </summary>
    protected override void UpdateContolParams(int i) {
      base.UpdateContolParams(i);
      if (i == 0) UpdateCaption();
      if (i == 0) QueryPage.UnionNavBar.ReAlign();
    }
    /// <summary>
    /// The top of a union tree has no operator before it.
    /// </summary>
    internal override UnionOperator GetUnionOperator() { return null; }

    public void RegisterUnionSubQuery(UnionSubQuery usq) {
      fPlainUnionSubQueries.Add(usq);
    }
    public void UnregisterUnionSubQuery(UnionSubQuery usq) {
      fPlainUnionSubQueries.Remove(usq);
    }
    /// <summary>
    /// Depth-first over the union tree: each UnionSubQuery found is moved in fPlainUnionSubQueries
    /// to the next position curIndex. With a list [B, A] and a tree (A, B), A is found at index 1
    /// and moved to 0, giving [A, B]; B then already matches.
    /// </summary>
    private void LoadUnionSubQueriesFromGroup(ref int curIndex, UnionGroup g) {
      for (int i = 0; i < g.Count; i++) {
        if (g[i] is UnionGroup) LoadUnionSubQueriesFromGroup(ref curIndex, (UnionGroup)g[i]);
        else if (g[i] is UnionSubQuery) {
          int idx;
          UnionSubQuery gUsq = (UnionSubQuery)g[i];
          if (fPlainUnionSubQueries[curIndex] != gUsq) {
            idx = fPlainUnionSubQueries.IndexOf(gUsq);
            Helpers.IListMove(fPlainUnionSubQueries, idx, curIndex);
          }
          curIndex++;
        }
      }
    }
    /// <summary>
    /// Call this after the union tree changes shape so that saved layouts stay paired with the
    /// right branches.
    /// </summary>
    public void UpdateUnionSubQueriesOrder() {
      int curIndex = 0;
      if (fPlainUnionSubQueries != null && this.Count > 0)
        LoadUnionSubQueriesFromGroup(ref curIndex, this);
    }

    public void RequestAlignUnionNavbar() {
      if (QueryPage != null && QueryPage.UnionNavBar != null)
        QueryPage.UnionNavBar.ReAlign();
    }

    /// <summary>
    /// The generated SQL is stored as an attribute and serves as the lookup key for LoadLayout,
    /// followed by one child element per union branch in flat-list order.
    /// </summary>
    public void SaveLayout(XmlDocument ADocument, XmlElement ACollection) {
      XmlElement suq = ADocument.CreateElement("SubQuery");
      ACollection.AppendChild(suq);
      suq.SetAttribute("SQL", GetResultSQL(SQLContext.SQLBuilderExpressionForServer));
      for (int i = 0; i < fPlainUnionSubQueries.Count; i++)
        ((UnionSubQuery)fPlainUnionSubQueries[i]).SaveLayout(ADocument, suq);
      suq = null;
    }
    /// <summary>
    /// A layout is found only when the stored SQL attribute matches the SQL this query generates
    /// now, so any change to the query drops its saved layout. Child elements are then handed to
    /// union branches by position.
    /// </summary>
    public void LoadLayout(XmlElement ASubQueries) {
      XmlElement suq, usqs, chld;
      suq = Helpers.FindChildByNameAndAttribute("SubQuery", "SQL", GetResultSQL(SQLContext.SQLBuilderExpressionForServer), ASubQueries);
      if (suq != null) {
        usqs = Helpers.FindChildByName("UnionSubQueries", suq);
          for (int i = 0; i < fPlainUnionSubQueries.Count; i++) {
            chld = (XmlElement)suq.ChildNodes[i];
            if (chld != null)
              ((UnionSubQuery)fPlainUnionSubQueries[i]).LoadLayout(chld);
          }
      }
    }

    /// <summary>
    /// Shows the new page before hiding the old one, then refreshes the button and navigation bar
    /// through UpdateActiveUnionSubQueryControls.
    /// </summary>
    private void SetActiveUnionSubquery(UnionSubQuery Value) {
      if (fActiveUnionSubquery != Value) {
        if (Value != null && ControlsCreated && Value.ControlsCreated) Value.UnionPage.Show();
        if (ActiveUnionSubquery != null && ActiveUnionSubquery.ControlsCreated)
          ActiveUnionSubquery.UnionPage.Hide();
        fActiveUnionSubquery = Value;
        if (ActiveUnionSubquery != null)UpdateActiveUnionSubQueryControls();
      }
    }

    /// <summary>
    /// Reverses the split made in LoadFromAST: the first select's criteria list supplies the ORDER
    /// BY, which goes on the single select expression when there is just one, or else on the
    /// sub-select as a whole.
    /// </summary>
    protected override AstNode CreateResultAST()
    {
      SQLSubSelectStatement subSelect = (SQLSubSelectStatement)base.CreateResultAST();
      if (subSelect != null) {
        UnionSubQuery firstSelect = FirstSelect();
        if (firstSelect != null) {
          SQLOrderByClause orderBy = firstSelect.CriteriaList.GetOrderByClause();
          if (subSelect.Count == 1 && subSelect[0] is SQLSubQuerySelectExpression) // we can associate the orderBy with the select if we have a main query, since we cannot reference a particular sub query column
            ((SQLSubQuerySelectExpression)subSelect[0]).OrderBy = orderBy;
          else
            subSelect.OrderBy = firstSelect.CriteriaList.GetOrderByClause(); // assign the orderBy from the first select to this sub select expression
        }
      }
      return subSelect;
    }
    /// <summary>
    /// Reads ActiveUnionSubquery without a null check, so callers must set it first; nothing
    /// happens until both this query and that branch have created their controls.
    /// </summary>
    public void UpdateActiveUnionSubQueryControls() {
      if (ControlsCreated && ActiveUnionSubquery.ControlsCreated) {
        ActiveUnionSubquery.UnionButton.Checked = true;
        ActiveUnionSubquery.UnionPage.Show();
        QueryPage.UnionNavBar.ReAlign();
      }
    }

		private void SetCaption(string Value)
		{
			fCaption = Value;
			UpdateCaption();
		}

    protected void UpdateCaption() {
      if (ControlsCreated && QueryPage != null)
        QueryPage.Text = Caption;
    }

		/// <summary>
		/// An explicit caption wins. Otherwise the main query shows the localized main-query name
		/// and a subquery shows a shortened form of its SQL. Either result then passes through the
		/// builder's DoGetTabHeaderText hook, which may replace it.
		/// </summary>
		private string GetCaption()
		{
      string Result;
      if (String.IsNullOrEmpty(fCaption)) {
        if (IsMainQuery) Result = Helpers.Localizer.GetString("strMainQuery", Helpers.strMainQuery);
        else Result = Helpers.ShortQuery(GetResultSQL(SQLContext.SQLBuilderExpression));
      } else Result = fCaption;
      QueryBuilder.DoGetTabHeaderText(this, ref Result);
      return Result;
    }

    /// <summary>
    /// When the owner is a DataSourceQuery, the whole step is skipped, including the base call.
    /// </summary>
    public override void GatherPrepareAndFixupContext(ArrayList ACTEList, ArrayList AFromSourceList, bool AInclParentQueryFromSources) 
    {
      // if we are a subquery of the query designer shell, do nothing here
      if (!(Owner is DataSourceQuery)) {
        // Inserting at index 0 from the last clause back to the first keeps the WITH clauses in
        // their order at the front. For clauses [a, b] and a list [x], this gives [b, x] and then
        // [a, b, x], so inner CTEs come before those gathered further up.
        if (((SQLSubSelectStatement)astUnionGroup).WithClause != null) {
          // iterate through the list of WITH clauses backwards and add them
          for (int idx = ((SQLSubSelectStatement)astUnionGroup).WithClause.Count - 1; idx >= 0; idx--)
            ACTEList.Insert(0, ((SQLSubSelectStatement)astUnionGroup).WithClause[idx]);
        }
        base.GatherPrepareAndFixupContext(ACTEList, AFromSourceList, AInclParentQueryFromSources);
      }
    }

		/// <summary>
		/// Updates the tab text only if the tab exists, because the caption may be a localized
		/// string.
		/// </summary>
		internal override void LanguageChanged()
		{
			if (Controls.Count >= 1)
				UpdateCaption();
			base.LanguageChanged();
		}
	}
	/// <summary>
	/// Top-level query: built with no owner, so it has no parent subquery, and IsMainQuery is true
	/// because GetIsSubQuery returns false.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class Query : SubQuery
	{
		public SQLSelectStatement astQuery { get { return GetASTQuery(); } }
        public Query(QueryBuilder AOwner) : base(null, AOwner)
        {
        }
		private SQLSelectStatement GetASTQuery( )
		{
			return (SQLSelectStatement)astUnionGroup; 
		}
		/// <summary>
		/// Also tells the builder that the SQL has changed after each update, unless the query is
		/// being disposed.
		/// </summary>
		protected override void DoAfterUpdated()
		{
			base.DoAfterUpdated();
			if (!IsDisposing) this.QueryBuilder.SQLUpdated();
		}
    protected override bool GetIsSubQuery() {
      return false;
    }

    public void LoadFromAST(SQLSelectStatement Query) {
      base.LoadFromAST(Query);
    }
	}
	/// <summary>
	/// Tab page for one SubQuery; it holds the union navigation bar that is placed over the union
	/// pages.
	/// </summary>
	public class QueryTabSheet : TabPage
    {
		QueryBuilder fQueryBuilder;
		UnionNavBar fUnionNavBar;
		private SubQuery fQuery;

        public SubQuery Query { set { fQuery = value; } get { return fQuery; } }
        public QueryBuilder QueryBuilder { get { return fQueryBuilder; } set { fQueryBuilder = value; } }
		internal UnionNavBar UnionNavBar { get { return fUnionNavBar; } }

        public QueryTabSheet(QueryBuilder qb, SubQuery q)
        {
            fQueryBuilder = qb;
            fQuery = q;
            // The bar is not docked; OnLayout sets its bounds by hand.
            fUnionNavBar = new UnionNavBar(this);
            fUnionNavBar.Visible = qb.UnionNavBarVisible;
            fUnionNavBar.SuspendLayout();
            this.SuspendLayout();
            fUnionNavBar.Dock = DockStyle.None;
            fUnionNavBar.Height = 24;
            fUnionNavBar.BorderStyle = BorderStyle.None;
            Controls.Add(fUnionNavBar);
            fUnionNavBar.ResumeLayout();
            this.ResumeLayout();
        }
        /// <summary>
        /// Brings the bar to the front and right-aligns it, clear of the vertical scroll bar and 5
        /// pixels down. With the client area at x 0 and 800 wide, a 17-pixel scroll bar and a bar
        /// 200 wide, the bar's left edge is 783 - 200 = 583.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent) {
          Controls.SetChildIndex(fUnionNavBar, 0);
          int fUnionNavBarWidth = UnionNavBar.CalcWidth();
          int fUnionNavBarHeight = UnionNavBar.Height;
          System.Drawing.Rectangle clientRect = ClientRectangle;
          Rectangle qtsClientRect = new Rectangle(clientRect.Location, this.ClientRectangle.Size);
          qtsClientRect.Width -= SystemInformation.VerticalScrollBarWidth;
          
          qtsClientRect.Y = qtsClientRect.Y + 5;
          
          int left = qtsClientRect.Right - fUnionNavBarWidth;
          int top = qtsClientRect.Top;
          UnionNavBar.SetBounds(left, top, fUnionNavBarWidth, fUnionNavBarHeight);
          base.OnLayout(levent);
        }

        /// <summary>
        /// Lays the page out again each time it is shown, so the bar is placed against the current
        /// size.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
          base.OnVisibleChanged(e);
          if (Visible) {
            PerformLayout();
          }
        }
    }

    /// <summary>
    /// Page for one union branch: a horizontal splitter with the diagram pane on top and the
    /// criteria list area below, whose height is shared through the builder's CriteriListOptions.
    /// </summary>
    public class UnionSubQueryPanel : Panel
    {
      private UnionSubQuery fUnionSubQuery;
      private QueryBuilder fQueryBuilder;
      private DiagramPane fDiagramPane;
      internal SplitContainer fSplitter;

      /// <summary>
      /// Set by a mouse release on the splitter and cleared by the next layout pass, so that only
      /// user drags change the stored height.
      /// </summary>
      private bool splitterDraggedByMouse = false;
      public UnionSubQuery UnionSubQuery { get { return fUnionSubQuery; } }
      public QueryBuilder QueryBuilder { get { return fQueryBuilder; } }
      internal DiagramPane DiagramPane { get { return fDiagramPane; } }

      public SplitterPanel TopPanel { get { return fSplitter.Panel1; } }
      public SplitContainer Splitter { get { return fSplitter; } }
      public SplitterPanel BottomPanel { get { return fSplitter.Panel2; } }

      public UnionSubQueryPanel(UnionSubQuery usq, QueryBuilder qb) {
        BorderStyle = BorderStyle.None;
        Text = "";
        fUnionSubQuery = usq;
        fQueryBuilder = qb;
        fSplitter = new SplitContainer();
        fDiagramPane = new DiagramPane(this);
        fSplitter.SuspendLayout();
        fSplitter.Panel1.SuspendLayout();
        fSplitter.Panel2.SuspendLayout();
        fDiagramPane.SuspendLayout();
        this.SuspendLayout();
        // 
        // fSplitter
        // 
        fSplitter.TabStop = false;
        fSplitter.Dock = DockStyle.Fill;
        // Starts at 1000 by 1000 and is then filled by docking.
        fSplitter.AutoSize = false; // we have to keep track of the size by ourselves because of bottom-up manipulation
        fSplitter.Size = new Size(1000, 1000);
        fSplitter.Orientation = Orientation.Horizontal;
        // The bottom panel keeps its height on resize, so extra space goes to the diagram.
        fSplitter.FixedPanel = FixedPanel.Panel2;
        Controls.Add(fSplitter);
        fSplitter.Panel1.Padding = new Padding(2, 2, 2, 0);
        fSplitter.Panel2.Padding = new Padding(2, 0, 2, 2);
        fSplitter.Panel1MinSize = 10;
        fSplitter.Panel2MinSize = 10;
        // 
        // fDiagramPane
        // 
        fDiagramPane.Dock = DockStyle.Fill;
        fDiagramPane.BorderStyle = BorderStyle.Fixed3D;
        fDiagramPane.BackColor = SystemColors.Window;
        fSplitter.Panel1.Controls.Add(fDiagramPane);
        Dock = DockStyle.Fill;
        fDiagramPane.ResumeLayout();
        fSplitter.Panel1.ResumeLayout();
        fSplitter.Panel2.ResumeLayout();
        fSplitter.ResumeLayout();
        this.ResumeLayout();
        fSplitter.MouseUp += fSplitter_MouseUp;
        fSplitter.SplitterMoved += fSplitter_SplitterMoved;

      }
      /// <summary>
      /// Runs a layout pass so OnLayout can take or apply the stored criteria height.
      /// </summary>
      void fSplitter_SplitterMoved(object sender, SplitterEventArgs e)
      {
        PerformLayout();
      }

      void fSplitter_MouseUp(object sender, MouseEventArgs e)
      {
        splitterDraggedByMouse = true;
      }
      /// <summary>
      /// After a user drag, stores the bottom height: a splitter 600 high with its split at 450
      /// saves 150. Otherwise it puts the splitter back at the stored height, skipping values that
      /// would not leave a positive distance.
      /// </summary>
      protected override void OnLayout(LayoutEventArgs levent) {
        base.OnLayout(levent);
        if (splitterDraggedByMouse) { // call this only if the splitter was drag - moved by the user -> don´t do this at initialization since we don't have data yet
          splitterDraggedByMouse = false;
          if ((fSplitter.Height - fSplitter.SplitterDistance) > 0)
            fQueryBuilder.CriteriListOptions.CriteriaListHeight = fSplitter.Height - fSplitter.SplitterDistance;
        } else { // otherwise always force the splitter to the known position
          if ((fSplitter.Height - QueryBuilder.CriteriListOptions.CriteriaListHeight) > 0)
            fSplitter.SplitterDistance = fSplitter.Height - QueryBuilder.CriteriListOptions.CriteriaListHeight;
        }
      }
    }
}

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Base of syntax tree nodes; subclasses list their child node fields in GetASTFields, and that
    /// list drives child lookup, Assign, Dispose and all recursive walks.
    /// </summary>
    public class AstNodeBase : IDisposable
    {
      /// <summary>
      /// Filled once in the constructor; set to null by Dispose, which IsAlive checks.
      /// </summary>
      private AstFieldList fASTFieldList = new AstFieldList();

      protected AstFieldList ASTFieldList { get { return fASTFieldList; } }

      protected BaseSQLContext fSQLContext;
      /// <summary>
      /// Retrieve the BaseSQLContext for which this AstNodeBase is constructed. ReadOnly.
      /// </summary>
      /// <returns>The BaseSQLContext to which this AstNodeBase will refer.</returns>
      public BaseSQLContext SQLContext { get { return fSQLContext; } }

      protected StatsObjects fUsedDatabaseObjects;
      /// <summary>
      /// Returns a StatsObjects container relevant for this AstNodeBase and its children. ReadOnly.
      /// </summary>
      /// <returns>The StatsObjects container describing the to this AstNodeBase relevant database objects.</returns>
      public StatsObjects UsedDatabaseObjects { get { return fUsedDatabaseObjects; } }

      protected StatsColumns fUsedDatabaseObjectColumns;
      /// <summary>
      /// Returns a StatsColumns container relevant for this AstNodeBase and its children. ReadOnly.
      /// </summary>
      /// <returns>The StatsColumns container describing the to this AstNodeBase relevant database object columns.</returns>
      public StatsColumns UsedDatabaseObjectColumns { get { return fUsedDatabaseObjectColumns; } }


      /// <summary>
      /// Free-form value kept with the node; Assign copies the reference.
      /// </summary>
      public object Data;

      public AstNodeBase(BaseSQLContext sqlContext)
      {
        fSQLContext = sqlContext;
        // Virtual call from the constructor: an override runs before the derived constructor's
        // body, so it must not rely on state set there.
        GetASTFields(fASTFieldList); // this will realize all AstField entries
      }

      /// <summary>
      /// Disposes the statistics containers and then every child node found through the field list,
      /// and finally clears the field list, which marks the node as no longer alive.
      /// </summary>
      public virtual void Dispose() {
        if (fUsedDatabaseObjectColumns != null) fUsedDatabaseObjectColumns.Dispose();
        if (fUsedDatabaseObjects != null) fUsedDatabaseObjects.Dispose();
        ArrayList list = new ArrayList();
        GetMyChildren(list);
        foreach (AstNodeBase node in list)
          node.Dispose();
        fASTFieldList = null;
      }
      public bool IsAlive()
      {
        return (fASTFieldList != null);
      }

      /// <summary>
      /// Subclasses add the fields that hold their child nodes; the base adds none, so a plain node
      /// has no children.
      /// </summary>
      protected virtual void GetASTFields(AstFieldList l)
      {
      }

      /// <summary>
      /// Allocate the proper type of AST node without using .NET reflection - using dynamic code generation to put 
      /// the new command in calls every time.
      /// </summary>
      public static AstNodeBase FastConstructor(System.Type type, BaseSQLContext context)
      {
        // Builds and caches one delegate per type in Helpers.NodeTypesCache; later calls for that
        // type reuse it. The type needs a public constructor that takes a single BaseSQLContext.
        AstNodeBaseDelegate func;
        if (Helpers.NodeTypesCache.ContainsKey(type))
        {
          func = Helpers.NodeTypesCache[type];
          return func(context);
        }
        else
        {
          System.Reflection.Emit.DynamicMethod dynMethod = new System.Reflection.Emit.DynamicMethod(
              "FastConstructor",
              type,
              new System.Type[] { typeof(BaseSQLContext) },
              typeof(AstNodeBase).Module, true);

          System.Reflection.Emit.ILGenerator gen = dynMethod.GetILGenerator();

          // The emitted body loads the context argument, calls the constructor with it and returns
          // the new object.
          gen.Emit(System.Reflection.Emit.OpCodes.Nop);

          gen.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
          gen.Emit(System.Reflection.Emit.OpCodes.Newobj, type.GetConstructor(new System.Type[] { typeof(BaseSQLContext) }));
          gen.Emit(System.Reflection.Emit.OpCodes.Ret);

          AstNodeBaseDelegate ad = (AstNodeBaseDelegate)dynMethod.CreateDelegate(typeof(AstNodeBaseDelegate));

          Helpers.NodeTypesCache.Add(type, ad);

          return ad(context);
        }
      }

      /// <summary>
      /// Creates a node of the same runtime type through FastConstructor and copies this node's
      /// state into it with Assign.
      /// </summary>
      protected virtual AstNodeBase CloneInternal(BaseSQLContext sqlContext)
      {
        AstNodeBase node;
        node = FastConstructor(this.GetType(), sqlContext);
        node.Assign(this);
        return node;
      }

      /// <summary>
      /// Writes nothing at all, not even the space, for a null field.
      /// </summary>
      protected void BuildASTField(AstNode field, SQLBuilder builder, SQLBuilderSelectFormat format, bool writeSpaceAfter)
      {
        if (field != null)
        {
          field.BuildSQL(builder, format);
          if (writeSpaceAfter) builder.Space();
        }
      }

      protected void BuildASTField(AstNode field, SQLBuilder builder, SQLBuilderSelectFormat format)
      {
        BuildASTField(field, builder, format, false);
      }

      /// <summary>
      /// Reads each registered field by reflection and adds the non-null values in field-list
      /// order; this order sets the order of every traversal below.
      /// </summary>
      public virtual void GetMyChildren(ArrayList list)
      {
        // add all AST fields from my AST field list
        for (int i = 0; i < ASTFieldList.Count; i++)
        {
          AstNodeBase field = (AstNodeBase)ASTFieldList.Fields[i].GetValue(this);
          if (field != null) list.Add(field);
        }
      }

      /// <summary>
      /// Prepares for calculating the statistics objects. You need to call <see cref="AstNodeBase.PrepareCalcStatisticsRecursive"/>
      /// for the statistics objects to be focified.
      /// </summary>
      public void PrepareCalcStatistics()
      {
        // Creates the containers on first use and clears them on every call, so each statistics
        // run starts empty.
        if (fUsedDatabaseObjects == null) fUsedDatabaseObjects = new StatsObjects(SQLContext);
        if (fUsedDatabaseObjectColumns == null) fUsedDatabaseObjectColumns = new StatsColumns(SQLContext);
        UsedDatabaseObjects.Clear();
        UsedDatabaseObjectColumns.Clear();
      }

      /// <summary>
      /// Calculates the statistics objects. By default, it just a call to gather the statistics from child
      /// nodes of this node.
      /// </summary>
      /// <returns>The number of changes that took place during this run.</returns>
      protected virtual int CalcStatistics()
      {
        int changeCount = 0;
        AstNodeBase n;
        ArrayList list = new ArrayList();

        GetMyChildren(list);

        for (int i = 0; i < list.Count; i++)
        {
          n = (AstNodeBase)list[i];

          changeCount += this.UsedDatabaseObjects.AddObjects(n.UsedDatabaseObjects);
          changeCount += this.UsedDatabaseObjectColumns.AddColumns(n.UsedDatabaseObjectColumns);
        }
        return changeCount;
      }

      public virtual void SimplifyTree() { }

      /// <summary>
      /// Replaces every sub-select held directly in one of this node's fields with a new instance
      /// of type, built from the context, parameter and the original sub-select, so type needs a
      /// constructor with those three arguments.
      /// </summary>
      public virtual void MoveSubQueryInProxy(object parameter, System.Type type)
      {
        AstNodeBase subNode;
        AstFieldList l = new AstFieldList();

        GetASTFields(l);

        for (int i = 0; i < l.Count; i++)
        {
          subNode = (AstNodeBase)l.Fields[i].GetValue(this);
          if ((subNode != null) && (subNode is SQLSubSelectStatement))
          {
            l.Fields[i].SetValue(this, Activator.CreateInstance(type, new object[] { this.SQLContext, parameter, subNode }));
          }
        }
      }

      public virtual void RemoveReferencesToFromSource(SQLFromSource fs) { }

      public virtual void GetReferencedDatasources(ArrayList l) { }

      public virtual void GetReferencedColumns(ArrayList l) { }

      /// <summary>
      /// Copies Data and, when the source has them, its statistics. Fields are then paired by
      /// position: each current child is disposed first, and the source child at the same index is
      /// cloned into this node with this node's context only when both fields have the same
      /// declaring type; otherwise the field becomes null.
      /// </summary>
      public virtual void Assign(object source)
      {
        if (source is AstNodeBase)
        {
          Data = ((AstNodeBase)source).Data;
          if ((((AstNodeBase)source).UsedDatabaseObjects != null) || (((AstNodeBase)source).UsedDatabaseObjectColumns != null))
          {
            PrepareCalcStatistics();
            if (((AstNodeBase)source).UsedDatabaseObjectColumns != null) fUsedDatabaseObjectColumns.Assign(((AstNodeBase)source).UsedDatabaseObjectColumns);
            if (((AstNodeBase)source).UsedDatabaseObjects != null) fUsedDatabaseObjects.Assign(((AstNodeBase)source).UsedDatabaseObjects);
          }

          AstFieldList l1 = this.ASTFieldList;
          AstFieldList l2 = ((AstNodeBase)source).ASTFieldList;

          for (int i = 0; i < l1.Count; i++)
          {
            object src = l1.Fields[i].GetValue(this);
            if (src != null)
            {
              // if we previously had some content there, delete it
              ((AstNodeBase)src).Dispose();
            }
            if ((i < l2.Count) && (l2.Fields[i].DeclaringType == l1.Fields[i].DeclaringType))
            {
              // if source node had some content there, clone it
              object subsrc = l2.Fields[i].GetValue(source);
              if (subsrc != null) {
                l1.Fields[i].SetValue(this,((AstNodeBase)subsrc).Clone(this.SQLContext));
              }
              else
              {
                l1.Fields[i].SetValue(this, null);
              }
            }
            else
            {
              l1.Fields[i].SetValue(this, null);
            }
          }
        }
      }

      /// <summary>
      /// Clones into the given context, which may differ from this node's.
      /// </summary>
      public virtual object Clone(BaseSQLContext sqlContext)
      {
        return this.CloneInternal(sqlContext);
      }

      /// <summary>
      /// Pre-order walk: each child is passed to traverseProc before its own subtree; this node
      /// itself is not passed.
      /// </summary>
      public void TraverseASTTreeDepthFirst(AstTraverseProc traverseProc)
      {
        AstNodeBase node;
        ArrayList children = new ArrayList();

        try
        {
          GetMyChildren(children);

          for (int i = 0; i < children.Count; i++)
          {
            node = (AstNodeBase)children[i];
            traverseProc((AstNodeBase)node);
            node.TraverseASTTreeDepthFirst(traverseProc);
          }
        }
        finally
        {
          children.Clear();
        }
      }

      /// <summary>
      /// Passes all direct children to traverseProc first, then walks each child's subtree
      /// depth-first; this node itself is not passed.
      /// </summary>
      public void TraverseASTTreeSiblingFirst(AstTraverseProc traverseProc)
      {
        ArrayList children = new ArrayList();

        try
        {
          GetMyChildren(children);

          for (int i = 0; i < children.Count; i++)
          {
            traverseProc((AstNodeBase)children[i]);
          }

          for (int i = 0; i < children.Count; i++)
          {
            ((AstNodeBase)children[i]).TraverseASTTreeDepthFirst(traverseProc);
          }
        }
        finally
        {
          children.Clear();
        }
      }

      /// <summary>
      /// Retrieves the children of this AstNodeBase recursively and stores them into list.
      /// </summary>
      /// <param name="list">The list where the AstNodeBase children of this node will be stored.</param>
      public void GetMyChildrenRecursive(ref ArrayList list)
      {
        ArrayList children = new ArrayList();

        try
        {
          GetMyChildren(children);

          for (int i = 0; i < children.Count; i++)
          {
            list.Add(children[i]);
          }

          for (int i = 0; i < children.Count; i++)
          {
            ((AstNodeBase)children[i]).GetMyChildrenRecursive(ref list);
          }
        }
        finally
        {
          children.Clear();
        }
      }

      /// <summary>
      /// Prepares and fixups all relevant descendant AST nodes.
      /// </summary>
      /// <param name="cteList">The List of Common table expression (CTE) clauses that apply from further up in the tree.</param>
      /// <param name="fromSourcesList">The List of SQLFromSource nodes that apply from further up in the tree.</param>
      public virtual void PrepareAndFixupRecursive(ArrayList cteList, ArrayList fromSourcesList)
      {
        PrepareAndFixupVisitor prepareAndFixupVisitor = new PrepareAndFixupVisitor();
        prepareAndFixupVisitor.FixupInContext(this, cteList, fromSourcesList);
      }

      /// <summary>
      /// Despite its name, calls SimplifyTree on direct children only, not on this node or deeper
      /// levels.
      /// </summary>
      public void SimplifyTreeRecursive()
      {
        ArrayList children = new ArrayList();

        try
        {
          GetMyChildren(children);

          for (int i = 0; i < children.Count; i++)
          {
            ((AstNodeBase)children[i]).SimplifyTree();
          }
        }
        finally
        {
          children.Clear();
        }
      }

      /// <summary>
      /// Wraps this node's sub-selects first, then recurses into the children, which by then
      /// include any newly created wrappers.
      /// </summary>
      public void MoveSubQueryInProxyRecursive(object parameter, System.Type type)
      {
        ArrayList children = new ArrayList();

        MoveSubQueryInProxy(parameter, type);

        try
        {
          GetMyChildren(children);

          for (int i = 0; i < children.Count; i++)
          {
            ((AstNodeBase)children[i]).MoveSubQueryInProxyRecursive(parameter, type);
          }
        }
        finally
        {
          children.Clear();
        }
      }
      /// <summary>
      /// Pre-order: this node drops its references to fs before its children do.
      /// </summary>
      public void RemoveReferencesToFromSourceRecursive(SQLFromSource fs)
      {
        ArrayList children = new ArrayList();

        RemoveReferencesToFromSource(fs);

        try
        {
          GetMyChildren(children);

          for (int i = 0; i < children.Count; i++)
          {
            ((AstNodeBase)children[i]).RemoveReferencesToFromSourceRecursive(fs);
          }
        }
        finally
        {
          children.Clear();
        }
      }
      public void GetReferencedDatasourcesRecursive(ArrayList l)
      {
        ArrayList children = new ArrayList();

        GetReferencedDatasources(l);

        try
        {
          GetMyChildren(children);

          for (int i = 0; i < children.Count; i++)
          {
            ((AstNodeBase)children[i]).GetReferencedDatasourcesRecursive(l);
          }
        }
        finally
        {
          children.Clear();
        }
      }
      public void GetReferencedColumnsRecursive(ArrayList l)
      {
        ArrayList children = new ArrayList();

        GetReferencedColumns(l);

        try
        {
          GetMyChildren(children);

          foreach (AstNodeBase node in children)
          {
            node.GetReferencedColumnsRecursive(l);
          }
        }
        finally
        {
          children.Clear();
        }
      }


      /// <summary>
      /// Must run before CalcStatisticsRecursive so that every node has empty, non-null containers
      /// to merge into.
      /// </summary>
      public void PrepareCalcStatisticsRecursive()
      {
        ArrayList children = new ArrayList();

        PrepareCalcStatistics();

        GetMyChildren(children);

        for (int i = 0; i < children.Count; i++)
        {
          ((AstNodeBase)children[i]).PrepareCalcStatisticsRecursive();
        }

      }

      /// <summary>
      /// Post-order: children are computed before this node merges them, so each level already
      /// holds its descendants' totals. The result is the total number of changes across the
      /// subtree.
      /// </summary>
      public virtual int CalcStatisticsRecursive()
      {
        int numChanges;
        ArrayList children = new ArrayList();

        numChanges = 0;

        try
        {
          GetMyChildren(children);

          foreach (AstNodeBase node in children)
          {
            numChanges += node.CalcStatisticsRecursive();
          }
        }
        finally
        {
          children.Clear();
        }

        numChanges += CalcStatistics();
        return numChanges;
      }

      protected virtual void RestoreColumnPrefix()
      {

      }

      /// <summary>
      /// The flag applies only to this node; every descendant is always restored.
      /// </summary>
      public virtual void RestoreColumnPrefixRecursive(bool restore)
      {
        ArrayList l = new ArrayList();

        if (restore)
          RestoreColumnPrefix();

        try
        {
          GetMyChildren(l);

          foreach (AstNodeBase node in l)
          {
            node.RestoreColumnPrefixRecursive(true);
          }
        }
        finally
        {
          l.Clear();
        }
      }
    }

}

namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// Hook object whose default methods pass editing and SQL output straight to the node's own
	/// routines; subclasses can override either one to change behaviour for chosen nodes.
	/// </summary>
	public class AstExtender : AstNodeBase
	{
		public AstExtender(BaseSQLContext sqlContext) : base(sqlContext)
		{}
		public virtual bool EditPropsForNode(AstNode n, object parameter)
		{
			return n.EditPropsInternal(n, parameter);
		}

		public virtual void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			n.BuildSQLDirect(builder, format);
		}

	}
}
