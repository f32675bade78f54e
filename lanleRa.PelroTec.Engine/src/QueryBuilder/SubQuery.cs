/*
 * Models one query level with its own tab page: the main query, or a nested or CTE subquery. Each
 * instance finds its nearest SubQuery ancestor, registers itself there and with the builder, and
 * keeps a flat list of its union subqueries. UpdateUnionSubQueriesOrder re-sorts that list to
 * match the union tree. Loading from the syntax tree first turns WITH clause items into CTE
 * subqueries, then loads the unions, then moves a statement-level ORDER BY onto the first select's
 * criteria list; CreateResultAST writes it back. Layouts are saved and found again by the query's
 * generated SQL, and a CTE's column list is kept in step with Fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// SubQuery - root element within a query.
    /// </summary>
    [ToolboxItem(false)]
    public class SubQuery : UnionGroup
    {
        #region Fields

        /// <summary>
        /// List of sibling subqueries.
        /// </summary>
        public readonly List<QueryBase> SubQueries = new List<QueryBase>();

        /// <summary>
        /// To work with layout for union's we need to have something to carry list of union subqueries completly unsorted.
        /// This one keeps them (like array).
        /// </summary>
        internal ArrayList PlainUnionSubQueries = new ArrayList();

        private string _caption = "";
        private SubQuery _ownerSubquery;
        /// <summary>
        /// The union subquery whose page is shown. It is changed only through
        /// SetActiveUnionSubquery, which shows and hides the pages.
        /// </summary>
        private UnionSubQuery _activeUnionSubquery;
        #endregion

        #region Properties
        public SQLSubSelectStatement SubQueryAST
        {
            get
            {
                return GetASTSubQuery();
            }
        }

        public IQueryTabPage QueryPage
        {
            get
            {
                return GetQueryPage();
            }
        }


        /// <summary>
        /// Selected union subquery.
        /// </summary>
        public UnionSubQuery ActiveUnionSubquery
        {
            get
            {
                return _activeUnionSubquery;
            }

            set
            {
                SetActiveUnionSubquery(value);
            }
        }

        /// <summary>
        /// Sub-query owner. Use this property to find the container subquery.
        /// </summary>
        public SubQuery OwnerQuery
        {
            get
            {
                return _ownerSubquery;
            }
        }

        /// <summary>
        /// Returns count of sibling subqueries.
        /// </summary>
        public int SubQueryCount
        {
            get
            {
                return GetSubQueriesCount();
            }
        }

        public bool IsSubQuery
        {
            get
            {
                return GetIsSubQuery();
            }
        }

        public bool IsMainQuery
        {
            get
            {
                return GetIsMainQuery();
            }
        }

        public string Caption
        {
            get
            {
                return GetCaption();
            }

            set
            {
                SetCaption(value);
            }
        }

        private MetadataFieldList _fields;
        public MetadataFieldList Fields
        {
            get
            {
                return _fields;
            }
        }

        /// <summary>
        /// Set only for a subquery defined by a WITH clause item. FieldsUpdated then copies Fields
        /// into that item.
        /// </summary>
        internal SQLWithClauseItem WithClauseItem = null;
        #endregion

        public SubQuery(ControlOwner owner, QueryBuilder queryBuilder) : base(owner, queryBuilder)
        {
            // Walks up the owner chain until it reaches a SubQuery or an owner that is not a
            // ControlOwner. For a query nested inside other controls, this finds the enclosing
            // subquery.
            if (owner != null)
            {
                ControlOwner c = (ControlOwner)Owner;
                while (!(c == null || c is SubQuery))
                {
                    if (c.Owner is ControlOwner)
                        c = (ControlOwner)c.Owner;
                    else
                        c = null;
                }
                if (c != null)
                    _ownerSubquery = (SubQuery)c;
            }
            else
                _ownerSubquery = null;
            // Dispose undoes this registration by removing the subquery from both lists.
            if (_ownerSubquery != null)
                _ownerSubquery.SubQueries.Add(this);
            this.QueryBuilder.SubQueries.Add(this);
			_fields = new MetadataFieldList(null, SQLContext);
			// Dispose detaches this handler before it disposes the list.
			_fields.Updated += new EventHandler(FieldsUpdated);
        }

        protected override void Dispose(bool disposing)
        {
            if (_ownerSubquery != null && _ownerSubquery.SubQueries != null)
                _ownerSubquery.SubQueries.Remove(this);
            if (QueryBuilder != null && QueryBuilder.SubQueries != null)
                QueryBuilder.SubQueries.Remove(this);
            if (_fields != null)
            {
                _fields.Updated -= FieldsUpdated;
                _fields.Dispose();
                _fields = null;
            }
            base.Dispose(disposing);
        }

        protected override int GetControlsCount()
        {
            // Only one control: the tab page at index 0.
            return 1;
        }

        protected virtual bool GetIsSubQuery()
        {
            return true;
        }

        private bool GetIsMainQuery()
        {
            return !IsSubQuery;
        }

        private int GetSubQueriesCount()
        {
            return SubQueries.Count;
        }

        /// <summary>
        /// Use regular subquery to get subquery in subqueries list (for GetSubQueryCount).
        /// </summary>
        public SubQuery GetSubQuery(int index)
        {
            return (SubQuery)SubQueries[index];
        }

        public override bool CanCreateControls()
        {
            // Controls may be created as soon as the builder has its own controls.
            return (QueryBuilder.ControlsCreated || base.CanCreateControls());
        }

        protected override Control CreateControlInternal(int i)
        {
            if (i == 0)
            {
                IQueryTabPage page = ControlFactory.GetQueryTabPage(QueryBuilder, this);
                Control control = page.GetControl();
                control.Text = Helpers.Localizer.GetString("strMainQuery", "Main");
                // The page is added to the builder's tabs and stored at index 0, where
                // GetQueryPage reads it.
                QueryBuilder.Tabs.AddPage(page);
                Controls[i] = control;
                return control;
            }
            else
                return null;
        }

        protected override bool MakeVisible(int i)
        {
            // Hide intentionally. Otherwise, tab control messes up
            return false;
        }

        protected override void DoAfterUpdated()
        {
            base.DoAfterUpdated();
            // The caption is refreshed after each update, so a caption taken from the generated
            // SQL follows edits.
            if (!IsDisposing)
                UpdateCaption();
        }

        /// <summary>
        /// Returns Query Page control.
        /// </summary>
        private IQueryTabPage GetQueryPage()
        {
            // Null until the page control exists.
            if (Controls.Count >= 1)
                return (IQueryTabPage)Controls[0];
            else
                return null;
        }

        private SQLSubSelectStatement GetASTSubQuery()
        {
            return (SQLSubSelectStatement)AstUnionGroup;
        }

		/// <summary>
		/// Follows the first item of each nested union group down to the first union subquery.
		/// Returns null when a group along the way is empty or an item is neither kind.
		/// </summary>
		public UnionSubQuery FirstSelect()
        {
            UnionSubQuery uq = null;
            QueryBase q = this;
            while (q != null && uq == null)
            {
                if (q is UnionSubQuery)
                    uq = (UnionSubQuery)q;
                else if (q is UnionGroup && ((UnionGroup)q).Count > 0)
                    q = ((UnionGroup)q)[0];
                else
                    q = null;
            }
            return uq;
        }

        /// <summary>
        /// Loads query from AST.
        /// </summary>
		public void LoadFromAST(SQLSubSelectStatement subQuery)
        {
			BeginUpdate();
			try
			{
				if (subQuery.WithClause != null)
				{
					// CTE subqueries are loaded before the unions. Each CTE's proxy subquery then
					// gets the CTE name as its caption and a link back to its WITH item.
					LoadSubQueries(subQuery.WithClause);
					for (int i = 0; i < subQuery.WithClause.Count; i++)
					{
						SQLWithClauseItem withClauseItem = (SQLWithClauseItem)subQuery.WithClause[i];
						SubSelectStatementProxy proxy = (SubSelectStatementProxy)withClauseItem.SubQuery;
						proxy.SubQuery.Caption = withClauseItem.Name.Token;
						proxy.SubQuery.WithClauseItem = withClauseItem;
					}
				}

				base.LoadFromAST(subQuery);

				UnionSubQuery uq = FirstSelect();
				// A statement-level ORDER BY is moved into the first select's criteria list only
				// when that select has none of its own; otherwise the select's own ORDER BY is
				// loaded. Either way the statement's ORDER BY is cleared, and the early return
				// still runs EndUpdate in the finally block.
				if (subQuery.OrderBy != null)
				{					
					if (uq != null)
	                {
		                if (uq.QueryAST.OrderBy == null)
		                {
			                uq.CriteriaList.LoadOrderByListFromAST(subQuery.OrderBy);
			                subQuery.OrderBy = null;
		                }
		                else
			                uq.CriteriaList.LoadOrderByListFromAST(uq.QueryAST.OrderBy);
					}
					subQuery.OrderBy = null;
					return;
				}
                // Without a statement-level ORDER BY, only the first select's own ORDER BY is
                // loaded.
                if (uq != null && uq.QueryAST.OrderBy != null)
                    uq.CriteriaList.LoadOrderByListFromAST(uq.QueryAST.OrderBy);
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override void RestoreControlParams(int i)
        {
            base.RestoreControlParams(i);
            if (i == 0)
                UpdateCaption();
        }

        protected override void UpdateContolParams(int i)
        {
            base.UpdateContolParams(i);
            if (i == 0)
            {
                UpdateCaption();
                // The navigation bar's visibility follows the builder setting each time the page
                // parameters are refreshed.
                QueryPage.UnionNavBar.Visible = QueryBuilder.UnionNavBarVisible;
                QueryPage.UnionNavBar.ReAlign();
            }
        }

        internal override UnionOperator GetUnionOperatorControl()
        {
            // The top of a query has no union operator control of its own.
            return null;
        }

        /// <summary>
        /// Registers a union subquery.
        /// </summary>
        public void RegisterUnionSubQuery(UnionSubQuery usq)
        {
            PlainUnionSubQueries.Add(usq);
        }


        /// <summary>
        /// Unregisters a union subquery.
        /// </summary>
        public void UnregisterUnionSubQuery(UnionSubQuery usq)
        {
            PlainUnionSubQueries.Remove(usq);
        }

        

        private void LoadUnionSubQueriesFromGroup(ref int curIndex, UnionGroup g)
        {
            // A depth-first walk that moves each union subquery it finds to position curIndex in
            // the flat list. For example, a flat list [B, A] with tree order A, B moves A from
            // index 1 to 0, giving [A, B].
            for (int i = 0; i < g.Count; i++)
                if (g[i] is UnionGroup)
                    LoadUnionSubQueriesFromGroup(ref curIndex, (UnionGroup)g[i]);
                else if (g[i] is UnionSubQuery)
                {
                    UnionSubQuery usq = (UnionSubQuery)g[i];
                    if (PlainUnionSubQueries[curIndex] != usq)
                    {
                        int idx = PlainUnionSubQueries.IndexOf(usq);
                        Helpers.IListMove(PlainUnionSubQueries, idx, curIndex);
                    }
                    curIndex++;
                }
        }

        /// <summary>
        /// Updates sorted list of union subqueries. 
        /// </summary>
        public void UpdateUnionSubQueriesOrder()
        {
            int curIndex = 0;
            // Nothing is sorted for an empty group.
            if (PlainUnionSubQueries != null && Count > 0)
                LoadUnionSubQueriesFromGroup(ref curIndex, this);
        }

        public void RequestAlignUnionNavbar()
        {
            if (QueryPage != null && QueryPage.UnionNavBar != null)
                QueryPage.UnionNavBar.ReAlign();
        }

        /// <summary>
        /// Saves union layout.
        /// </summary>
        public void SaveLayout(XmlDocument document, XmlElement collection, SQLBuilder sqlBuilder)
        {
            XmlElement queryNode = document.CreateElement("SubQuery");
            collection.AppendChild(queryNode);
            // The generated SQL is stored as an attribute so LoadLayout can find this node again.
            // A saved layout applies only while the query produces the same SQL.
            queryNode.SetAttribute("SQL", GetResultSQL(sqlBuilder));
            // Child elements are written in flat-list order, one for each plain union subquery.
            for (int i = 0; i < PlainUnionSubQueries.Count; i++)
                ((UnionSubQuery)PlainUnionSubQueries[i]).SaveLayout(document, queryNode, sqlBuilder);
        }

        /// <summary>
        /// Loads union layout.
        /// </summary>
		public void LoadLayout(XmlElement subQueries, SQLBuilder sqlBuilder)
        {
            XmlElement queryNode = Helpers.FindChildByNameAndAttribute("SubQuery", "SQL", GetResultSQL(sqlBuilder), subQueries);
            if (queryNode != null)
                for (int i = 0; i < PlainUnionSubQueries.Count; i++)
                    if (queryNode.ChildNodes[i] != null)
                        ((UnionSubQuery)PlainUnionSubQueries[i]).LoadLayout((XmlElement)queryNode.ChildNodes[i], sqlBuilder);
        }


        /// <summary>
        /// Does actual change of selected union subquery.
        /// </summary>
        private void SetActiveUnionSubquery(UnionSubQuery value)
        {
            if (_activeUnionSubquery != value)
            {
                // The new page is shown before the old one is hidden, and each only when its
                // controls exist.
                if (value != null && ControlsCreated && value.ControlsCreated)
                    value.UnionPage.Show();
                if (ActiveUnionSubquery != null && ActiveUnionSubquery.ControlsCreated)
                    ActiveUnionSubquery.UnionPage.Hide();
                _activeUnionSubquery = value;
                // Setting null only hides the old page.
                if (ActiveUnionSubquery != null)
                    UpdateActiveUnionSubQueryControls();
            }
        }

        protected override AstNode CreateResultAST()
        {
            AstNode node = base.CreateResultAST();
            if (node != null)
            {
				var firstSelect = FirstSelect();
				if (firstSelect != null)
				{
                    var orderByNode = firstSelect.CriteriaList.GetOrderByClause();
                    // With a single select expression, the ORDER BY goes on that expression; with
                    // unions, it goes on the whole statement. This mirrors the two places
                    // LoadFromAST took it from.
                    if (((SQLSubSelectStatement)node).Count == 1 && ((SQLSubSelectStatement)node)[0] is SQLSubQuerySelectExpression)
                        ((SQLSubQuerySelectExpression)((SQLSubSelectStatement)node)[0]).OrderBy = orderByNode;
                    else
                        ((SQLSubSelectStatement)node).OrderBy = firstSelect.CriteriaList.GetOrderByClause();
				}
            }
            return node;
        }

        public void UpdateActiveUnionSubQueryControls()
        {
            // Does nothing until both this query and the active union subquery have controls.
            // ActiveUnionSubquery must not be null here.
            if (ControlsCreated && ActiveUnionSubquery.ControlsCreated)
            {
                ActiveUnionSubquery.UnionButton.Checked = true;
                ActiveUnionSubquery.UnionPage.Show();
                QueryPage.UnionNavBar.ReAlign();
                QueryBuilder.UpdateTreePosition(ActiveUnionSubquery);
            }
        }

        private void SetCaption(string value)
        {
            _caption = value;
            UpdateCaption();
        }

        /// <summary>
        /// Updates caption.
        /// </summary>
        protected void UpdateCaption()
        {
            if (QueryPage != null)
                QueryPage.Text = Caption;
        }

        private string GetCaption()
        {
            string res;
            // An explicit caption wins. Otherwise the main query shows its localized title and a
            // subquery shows its SQL shortened. The builder may still change the text through
            // DoGetTabHeaderText.
            if (string.IsNullOrEmpty(_caption))
                if (IsMainQuery)
                    res = Helpers.Localizer.GetString("strMainQuery", Helpers.strMainQuery);
                else
                    res = Helpers.ShortenQuery(GetResultSQL(SQLContext.SQLBuilderExpression));
            else
                res = _caption;
            QueryBuilder.DoGetTabHeaderText(this, ref res);
            return res;
        }

        public override void GatherPrepareAndFixupContext(ArrayList cteList, ArrayList fromSourceList, bool inclParentQueryFromSources)
        {
            // Subqueries owned by a DataSourceQuery add nothing, not even through the base class.
            if (!(Owner is DataSourceQuery))
            {
                // Inserting at index 0 from last to first puts this query's CTEs ahead of the
                // entries already gathered, in their declared order: WITH [X, Y] into [Z] gives
                // [X, Y, Z].
                if (((SQLSubSelectStatement)AstUnionGroup).WithClause != null)
                    for (int i = ((SQLSubSelectStatement)AstUnionGroup).WithClause.Count - 1; i >= 0; i--)
                        cteList.Insert(0, ((SQLSubSelectStatement)AstUnionGroup).WithClause[i]);
                base.GatherPrepareAndFixupContext(cteList, fromSourceList, inclParentQueryFromSources);
            }
        }

        internal override void LanguageChanged()
        {
            if (Controls.Count >= 1)
                UpdateCaption();
            base.LanguageChanged();
        }

		public bool IsUniqueCTEName(AstTokenIdentifier name)
        {
            SQLWithClause clause = SubQueryAST.WithClause;
            if (clause == null)
                return true;
            for (int i = 0; i < clause.Count; i++)
            {
                SQLWithClauseItem item = (SQLWithClauseItem)clause[i];
                // Names are compared through SQLContext.CompareTokens; any match with an existing
                // WITH item means the name is taken.
                if (SQLContext.CompareTokens(name, item.Name) == 0)
                    return false;
            }
            return true;
        }

		public AstTokenIdentifier CreateUniqueCTEName(string prefix)
        {
			AstTokenIdentifier result = new AstTokenIdentifier(SQLContext, prefix);
            // Tries the bare prefix first, then appends 1, 2 and so on. If "cte" and "cte1" are
            // taken, the result is "cte2".
            for (int i = 0; i < Int32.MaxValue - 1; i++)
            {
                string newName = prefix;
                if (i > 0)
                    newName += i.ToString();
                result.Token = newName;
                if (IsUniqueCTEName(result))
                    break;
            }
            return result;
        }

		public SQLWithClauseItem AddNewCTE(string subQuery, string alias)
        {
			// The parsed statement and the alias are temporary. The other overload clones both
			// into the tree, so both are disposed here, even when adding fails.
			SQLSubSelectStatement sq = SQLContext.ParseSubQuery(subQuery);
			try
			{
				AstTokenIdentifier cteAlias = SQLContext.ParseIdentifierQuoteIfNeed(alias);
				try
				{
					return AddNewCTE(sq, cteAlias);
				}
				finally
				{
					cteAlias.Dispose();
				}
			}
			finally
			{
				sq.Dispose();
			}
        }

		public SQLWithClauseItem AddNewCTE(SQLSubSelectStatement subQuery, AstTokenIdentifier alias)
        {
            BeginUpdate();
            try
            {
                SQLWithClauseItem cteExpr = new SQLWithClauseItem(SQLContext);
                cteExpr.Name = alias.Clone(SQLContext);
                // A null subquery produces an empty statement with one select expression that has
                // an empty FROM clause and an empty select list.
                if (subQuery != null)
                    cteExpr.SubQuery = (SQLSubSelectStatement)subQuery.Clone(SQLContext);
                else
                {
					SQLSubSelectStatement sqlStatement = new SQLSubSelectStatement(SQLContext);
					SQLSubQuerySelectExpression sqlSubQueryUnion = new SQLSubQuerySelectExpression(SQLContext);
					sqlStatement.Add(sqlSubQueryUnion);
					sqlSubQueryUnion.From = new SQLFromClause(SQLContext);
					sqlSubQueryUnion.SelectItems = new SQLSelectItems(SQLContext);
					cteExpr.SubQuery = sqlStatement;
                }
                // The WITH clause is created on first use.
                if (SubQueryAST.WithClause == null)
                    SubQueryAST.WithClause = new SQLWithClause(SQLContext);
                SubQueryAST.WithClause.Add(cteExpr);
                // After LoadSubQueries, the item's subquery must be a SubSelectStatementProxy. Its
                // SubQuery gets the CTE name as its caption and a link to this item.
                LoadSubQueries(cteExpr);
                SubSelectStatementProxy proxy = (SubSelectStatementProxy)cteExpr.SubQuery;
                proxy.SubQuery.Caption = cteExpr.Name.Token;
                proxy.SubQuery.WithClauseItem = cteExpr;
                return cteExpr;
            }
            finally
            {
                EndUpdate();
            }
        }

		private void FieldsUpdated(object sender, EventArgs eventArgs)
		{
			if (WithClauseItem != null)
			{
				// BeginUpdate/EndUpdate group the assign and the renames into one update of the
				// item's field list.
				WithClauseItem.FieldList.BeginUpdate();
				try
				{
					// Copies the field list, then renames fields by position from an explicit CTE
					// column list, adding fields when there are more names than fields. For
					// example, fields [a, b] with columns (x, y, z) become x, y and a new field z.
					WithClauseItem.FieldList.Assign(Fields);
                    if (WithClauseItem.ColumnNamesList != null)
                    {
                        for (int i = 0; i < WithClauseItem.ColumnNamesList.Count; i++)
                        {
                            MetadataField field;
                            if (i < WithClauseItem.FieldList.Count)
                                field = WithClauseItem.FieldList[i];
                            else
                                field = WithClauseItem.FieldList.Add();
                            field.SetNameAlias(WithClauseItem.ColumnNamesList[i]);
                        }
                    }
				}
				finally
				{
					WithClauseItem.FieldList.EndUpdate();
				}
			}
		}
    }
}
