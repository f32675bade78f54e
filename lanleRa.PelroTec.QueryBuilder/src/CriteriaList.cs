/*
 * Keeps the rows of the criteria grid for one union sub-query, one CriteriaItem per expression,
 * and converts between those rows and the SQL syntax tree. The Load…FromAST methods take apart the
 * select list, GROUP BY list, ORDER BY clause and WHERE/HAVING expressions into rows, then empty
 * the incoming lists. The emptied select and group-by nodes are kept and later cloned as templates
 * by CreateResultAST and GetGroupByTree, while GetConditionTree and GetOrderByClause build new
 * nodes. Changes are batched with BeginUpdate/EndUpdate, and DoAfterUpdated then leaves one empty
 * row at the end and refills the single grid control. ConditionWrapper exposes one row's condition
 * cells as indexed strings.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Windows.Forms.Design;
	using System.Drawing.Design;
	using System.Drawing;
	using System.Windows.Forms;

	#region CriteriaList

    /// <summary>
    /// Provides collection for SQLCriteria as well as control to view and edit it
    /// </summary>
	[ToolboxItem(false)]
	public class CriteriaList : ControlOwner
	{
        #region Fields

        /// <summary>
        /// Owning sub-query; its UnionPage.BottomPanel hosts the grid and its FromClause is
        /// refreshed after every update.
        /// </summary>
        private UnionSubQuery
            fUnionSubQuery;

        /// <summary>
        /// Rows in ORDER BY order, appended by LoadOrderByListFromAST; a row can be in both this
        /// list and Items, and GetOrderByClause walks this list, not Items.
        /// </summary>
        public readonly List<CriteriaItem> OrderByItems;

        /// <summary>
        /// True only while FillList is refilling the grid; the finally block resets it even if the
        /// refill throws.
        /// </summary>
        private bool fIsListLoading = false;

        // \SELECT*|<криетрия>[, ...]
        protected SQLSelectItems astCriteriaList;

        // \[ GROUP BY <field> [, ...] ]
        protected SQLGroupByList astGroupBy;

        #endregion
        #region Propertyes

        public bool IsListLoading 
		{
			get { return fIsListLoading; }
		}
		
		public UnionSubQuery UnionSubQuery
		{
			get
			{
				return fUnionSubQuery;
			}
		}
		
        /// <summary>
        /// Null until the control has been created, because GetCriteriaListControl returns null
        /// while Controls is empty.
        /// </summary>
        public CriteriaListControl CriteriaListControl
		{
			get
			{
                return this.GetCriteriaListControl();
			}
		}
		
		public CriteriaItem this[int index]
		{
			get{ return Items[index]; }
		}
		
		public int Count
		{
			get { return Items.Count; }
		}

        /// <summary>
        /// Grid rows in display order; the constructor puts one empty Where row here, so a new list
        /// has Count 1, not 0.
        /// </summary>
        public readonly List<CriteriaItem> Items;
		
        // \[ GROUP BY <field> [, ...] ]
        public SQLGroupByList GroupByAST
		{
            get { return this.astGroupBy; }
		}
		
        // \[ ORDER BY <имя поля> | <номер колонки> [ ASC | DESC ] [, ...] ]
		public int OrderByItemsCount
		{
            get { return this.OrderByItems.Count; }
		}

		#endregion PropertyesB

        #region Constructors

        /// <summary>
        /// Fields are set before AddEmptyRow runs, because AddEmptyRow needs Items to exist.
        /// </summary>
        public CriteriaList(UnionSubQuery AOwner, QueryBuilder queryBuilder)
        	: base(AOwner, AOwner, queryBuilder)
        {
            this.fUnionSubQuery = AOwner;
            this.OrderByItems = new List<CriteriaItem>();
            this.Items = new List<CriteriaItem>();
            AddEmptyRow();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Disposes the two kept template nodes before the base class and nulls them, so a second
        /// call skips them.
        /// </summary>
        protected override void Dispose(bool Disposed)
        {
            if (astCriteriaList != null)
            {
                astCriteriaList.Dispose();
                astCriteriaList = null;
            }

            if (astGroupBy != null)
            {
                astGroupBy.Dispose();
                astGroupBy = null;
            }

            base.Dispose(Disposed);
        }

        #region controls support

		/// <summary>
		/// The grid is always slot 0; the cast assumes nothing else was stored there.
		/// </summary>
		private CriteriaListControl GetCriteriaListControl()
		{
			if (Controls.Count >= 1)
				return (CriteriaListControl)Controls[0];
			return null;
		}

//-----------------------------------------------------------------------------

        protected override int GetControlsCount()
        {
            // The list owns one control, the grid, so only index 0 is ever created or restored.
            return 1;
        }

        /// <summary>
        /// Creates the grid, parents it to the owning page's bottom panel and stores it in slot 0;
        /// any other index gives null.
        /// </summary>
        protected override Control CreateControlInternal(int i)
        {
            if (i == 0)
            {
                CriteriaListControl LResult = new PelroTec.QueryBuilder.CriteriaListControl(this);
                this.UnionSubQuery.UnionPage.BottomPanel.Controls.Add(LResult);
                this.Controls[i] = LResult;
                return LResult;
            }
            else
                return null;
        }

        /// <summary>
        /// Applies the column 1 width and font from the options, then loads the rows into the new
        /// grid.
        /// </summary>
        protected override void RestoreControlParams(int i)
        {
            if (i == 0)
            {
                this.CriteriaListControl.Columns[1].Width = this.QueryBuilder.CriteriListOptions.ExpressionColumnWidth;
                this.CriteriaListControl.Font = this.QueryBuilder.CriteriListOptions.CriteriaListFont;

                FillList();
            }
        }

		/// <summary>
		/// Same settings as RestoreControlParams plus the auto-size mode (AllCells when
		/// AutoSizeColumns is set, else None), but without refilling the rows.
		/// </summary>
		protected override void UpdateContolParams(int i)
		{
			base.UpdateContolParams(i);

			if (i == 0)
			{
				this.CriteriaListControl.Columns[1].Width = this.QueryBuilder.CriteriListOptions.ExpressionColumnWidth;
				this.CriteriaListControl.Font = this.QueryBuilder.CriteriListOptions.CriteriaListFont;
				this.CriteriaListControl.AutoSizeColumnsMode = this.QueryBuilder.CriteriListOptions.AutoSizeColumns ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
			}
		}

        #endregion

        /// <summary>
        /// Does nothing if the grid hasn't been created yet.
        /// </summary>
        protected void FillList()
        {
            if (this.CriteriaListControl != null)
            {
                fIsListLoading = true;
                try
                {
                    this.CriteriaListControl.FillList();
                }
                finally
                {
                    fIsListLoading = false;
                }
            }
        }

        /// <summary>
        /// Keeps one empty row at the end. Example: rows [A, B, empty, empty] add nothing, because
        /// the last is empty; row 2 is empty, so the last row is removed; row 1 (B) has an
        /// expression, so the loop stops at [A, B, empty]. Rows [A, B] gain an empty third row.
        /// Skipped while disposing.
        /// </summary>
        protected override void DoAfterUpdated()
        {
            if (!IsDisposing)
            {
                if (Count == 0 || Items[Count - 1].astExpression != null)
                    AddEmptyRow();
                while ((Count > 1) && (Items[Count - 2].astExpression == null))
                    RemoveLastRow();
                FillList();
                UnionSubQuery.FromClause.UpdateChecks();
            }

            base.DoAfterUpdated();
        }

        /// <summary>
        /// First pass returns the first row whose condition type is in compatibleTypes and whose
        /// expression equals ei, raising None to AddType. Otherwise the first row with no
        /// expression, even one mid-list, is reused, or a row is appended. That row then loads ei
        /// and takes AddType unless AddType is None.
        /// </summary>
        protected CriteriaItem FindOrAddCriteriaItem(SQLExpressionItem ei,
        		ConditionType[] compatibleTypes, ConditionType AddType)
        {
            for (int i1 = 0; i1 < Count; i1++)
                if ( (Array.IndexOf(compatibleTypes, Items[i1].ConditionType) != -1) &&
                     Items[i1].IsEqualExpression(ei) )
                {
                    CriteriaItem i = Items[i1];
                    if ((i.ConditionType == ConditionType.None) && (AddType != ConditionType.None))
                        i.fConditionType = AddType;
                    return i;
                }

            CriteriaItem result = null;
            for (int i1 = 0; i1 < Count; i1++)
                if (Items[i1].astExpression == null)
                {
                    result = Items[i1];
                    break;
                }
            if (result == null)
                result = AddEmptyRow();

            result.LoadFromAST(ei);
            if (AddType != ConditionType.None)
                result.fConditionType = AddType;

            return result;
        }
        
        /// <summary>
        /// Appends a row set to not grouped and Where, and creates its controls only if this list's
        /// controls already exist. It does not notify, so callers that need a refresh must do so.
        /// </summary>
        protected CriteriaItem AddEmptyRow()
        {
            CriteriaItem LResult = new CriteriaItem(this, QueryBuilder);
            Items.Add(LResult);
            LResult.Grouping = false;
            LResult.ConditionType = ConditionType.Where;
            if (ControlsCreated && LResult.CanCreateControls())
            	LResult.CreateControls();
            return LResult;
        }

		/// <summary>
		/// Appends, then moves the row to AIndex; the update bracket merges the notification from
		/// Move into one.
		/// </summary>
		internal CriteriaItem InsertEmptyRow(int AIndex)
		{
			CriteriaItem LResult = null;
			
			this.BeginUpdate();
			try
			{
				LResult = this.AddEmptyRow();
				this.Move(Items.IndexOf(LResult), AIndex);
			}
			finally
			{
				this.EndUpdate();
			}
			return LResult;
		}
		
        /// <summary>
        /// Only called while Count &gt; 1; on an empty list RemoveAt(-1) would throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void RemoveLastRow()
        {
            Items.RemoveAt(Count - 1);
        }

        /// <summary>
        /// Reports the kept template nodes, when present, as children of this node.
        /// </summary>
        protected override void GetASTChildren(ArrayList l)
        {
            base.GetASTChildren(l);
            if (astCriteriaList != null)
                l.Add(astCriteriaList);
            if (astGroupBy != null)
                l.Add(astGroupBy);
        }

        /// <summary>
        /// Needs astCriteriaList, which is set by LoadCriteriaListFromAST. Adds every row that is
        /// selected and has an expression; if none qualifies, the clone gets a single all-columns
        /// item (SELECT *).
        /// </summary>
        protected override AstNode CreateResultAST()
        {
            AstNode LResult = astCriteriaList.Clone(SQLContext);

            for (int i = 0; i < Count; i++)
                if (Items[i].Select && (Items[i].astExpression != null))
                    ((SQLSelectItems)LResult).Add((SQLSelectItem)Items[i].ResultAST);

            if (((SQLSelectItems)LResult).Count == 0)
                ((SQLSelectItems)LResult).Add(new SQLSelectItemAllColumns(SQLContext));

            return LResult;
        }

		/// <summary>
		/// Always appends, even after an existing empty row; AddExpression and AddField reuse that
		/// empty row instead.
		/// </summary>
		public CriteriaItem AddASTExpression(SQLSelectItem AExpression)
		{
			CriteriaItem LResult = AddEmptyRow();
			LResult.LoadFromAST(AExpression);
			return LResult;
		}
		
		public CriteriaItem InsertASTExpression(int AIndex, SQLSelectItem AExpression)
		{
			CriteriaItem LResult = InsertEmptyRow(AIndex);
			LResult.LoadFromAST(AExpression);
			return LResult;
		}
		
		/// <summary>
		/// Returns -1 when the row isn't in this list.
		/// </summary>
		public int IndexOf(CriteriaItem Item)
		{
			return Items.IndexOf(Item);
		}
		
		/// <summary>
		/// Blanks each row but keeps the rows, so Count is unchanged; DoAfterUpdated then trims the
		/// trailing blanks down to one.
		/// </summary>
		public void Clear()
		{
			this.BeginUpdate();
			try
			{
			    for (int i = Count - 1; i >= 0; i--)
			        Items[i].Clear();
			    NotifySQLUpdated();
			}
			finally
			{
				this.EndUpdate();
			}
		}

        /// <summary>
        /// Notifies on every call; inside a BeginUpdate bracket the refresh is deferred.
        /// </summary>
        public void Move(int OldIndex, int NewIndex)
        {
        	Helpers.IListMove(Items, OldIndex, NewIndex);
            NotifySQLUpdated();
        }

        
        /// <summary>
        /// A null list is replaced by an empty one so a template always exists. A list that is
        /// exactly one all-columns item loads no rows. Otherwise select item i is loaded into row
        /// i, adding rows as needed. Example: 3 items with Count 1 add rows 1 and 2. Each row's
        /// type is set to None, overriding the Where default.
        /// </summary>
        public void LoadCriteriaListFromAST(SQLSelectItems sl)
        {
            this.BeginUpdate();
            try
            {
                if (sl == null)
                    sl = new SQLSelectItems(SQLContext);
                astCriteriaList = sl;
                if ((sl.Count != 1) || !(sl[0] is SQLSelectItemAllColumns))
                    for (int i = 0; i < sl.Count; i++)
                    {
                        while (i >= Count)
                            AddEmptyRow();
                        Items[i].ConditionType = ConditionType.None;
                        Items[i].LoadFromAST(sl[i]);
                    }
                // Deletes back to front so the remaining indexes stay valid; the emptied list
                // stays as the template.
                for (int i = sl.Count - 1; i >= 0; i--)
                    sl.Delete(i);
                NotifySQLUpdated();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Each GROUP BY expression is matched against rows of Having-compatible type, or placed in
        /// a reused or new row that becomes Having. Each is marked Grouping. The items are then
        /// extracted from gl, which is kept as the template for GetGroupByTree.
        /// </summary>
        public void LoadGroupByListFromAST(SQLGroupByList gl)
        {
            this.BeginUpdate();
            try
            {
                if (gl == null)
                    gl = new SQLGroupByList(SQLContext);
                astGroupBy = gl;
                for (int i = 0; i < gl.Count; i++)
                {
                    CriteriaItem ci = FindOrAddCriteriaItem(gl[i],
                         Helpers.ConditionsHavingCompatible, ConditionType.Having);
                    ci.Grouping = true;
                }
                for (int i = gl.Count - 1; i >= 0; i--)
                    gl.Extract(i);
                NotifySQLUpdated();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// AddType None leaves the type of a found or reused row unchanged; a newly appended row
        /// keeps its Where default. Rows are appended to OrderByItems without clearing earlier
        /// entries. Any sort other than stAsc is loaded as Desc.
        /// </summary>
        public void LoadOrderByListFromAST(SQLOrderByClause ob)
        {
            this.BeginUpdate();
            try
            {
                for (int i = 0; i < ob.Count; i++)
                {
                    CriteriaItem ci = FindOrAddCriteriaItem(ob[i].Expression,
                                          Helpers.ConditionsAll, ConditionType.None);
                    OrderByItems.Add(ci);
                    if (ob[i].Sort == OrderByItem.TSort.stAsc)
                        ci.SortType = ItemSortType.Asc;
                    else
                        ci.SortType = ItemSortType.Desc;
                } // for
                for (int i = ob.Count - 1; i >= 0; i--)
                    ob.Delete(i);
                NotifySQLUpdated();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Only Where and Having pick a row; for any other Group ci stays null and the condition e
        /// is not stored. ei identifies the row and i is the condition column.
        /// </summary>
        private void Load(ConditionType Group, int i, SQLExpressionItem e, SQLExpressionItem ei)
        {
            CriteriaItem ci = null;
            if (Group == ConditionType.Where)
                ci = FindOrAddCriteriaItem(ei, Helpers.ConditionsWhereCompatible, Group);
            else if (Group == ConditionType.Having)
                ci = FindOrAddCriteriaItem(ei, Helpers.ConditionsHavingCompatible, Group);
            if (ci != null)
                ci.AddCondition(i, e);
        }

        /// <summary>
        /// A stripped bracket wrapper is disposed, and the inner node is used. FindExpressionItem
        /// splits the node: the returned node becomes the stored condition, and the out node picks
        /// the row.
        /// </summary>
        private void LoadConditionItem(ConditionType Group, int i, SQLExpressionItem e)
        {
            SQLExpressionItem e1 = Helpers.ExpressionExtractFromBrackets(e);
            if (e1 != e)
            {
                e.Dispose();
                e = e1;
            }
            e = e.FindExpressionItem(out e1);
            Load(Group, i, e, e1);
        }


        /// <summary>
        /// Every conjunct of an AND is loaded into the same column AIndex. Taking index 0 until the
        /// AND is empty detaches each one, and then the empty AND is disposed.
        /// </summary>
        private void LoadConditionGroup(ConditionType Group, int AIndex, SQLExpressionItem e)
        {
            SQLExpressionItem e1 = Helpers.ExpressionRemoveBrackets(e);
            if (e != e1)
                e.Dispose();
            if (e1 != null)
            {
                if (e1 is SQLExpressionAnd)
                {
                    while (((SQLExpressionAnd)e1).Count > 0)
                    {
                        SQLExpressionItem e2 = ((SQLExpressionAnd)e1).Extract(0);
                        LoadConditionItem(Group, AIndex, e2);
                    }
                    e1.Dispose();
                }
                else
                    LoadConditionItem(Group, AIndex, e1);
            }
        }


        /// <summary>
        /// Загружает тип фильтра "Где" или "Группировать по" из АСД.
        /// </summary>
        public void LoadConditionFromAST(SQLExpressionItem w, ConditionType Group)
        {
            // Each OR branch gets its own condition column. Example: (a=1 AND b=2) OR c=3 puts a=1
            // on row a and b=2 on row b in column 0, and c=3 on row c in column 1. A top-level AND
            // or a single condition goes to column 0.
            this.BeginUpdate();
            try
            {
                SQLExpressionItem e = Helpers.PrepareLogicalExpressionForLoading(w);

                if (e != null)
                {
                    // Разбиваем на = Условие1 или Условие2 Или
                    if (e is SQLExpressionOr)
                    {
                        int i = 0;
                        while (((SQLExpressionOr)e).Count > 0)
                        {
                            SQLExpressionItem e1 = ((SQLExpressionOr)e).Extract(0);
                            LoadConditionGroup(Group, i, e1);
                            i++;
                        } // while
                        e.Dispose();
                    } // Условие1
                    else if (e is SQLExpressionAnd)
                        LoadConditionGroup(Group, 0, e);
                    else
                        LoadConditionItem(Group, 0, e);
                }
                NotifySQLUpdated();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Clears AResult, then collects rows whose type is in AConditionTypes and which hold a
        /// non-null condition in column AColumnIndex.
        /// </summary>
        private void GetSelectItemsWithConditionsOfTypeInColumn(int AColumnIndex, ConditionType[] AConditionTypes, ArrayList AResult)
        {
            AResult.Clear();
            for (int i = 0; i < Count; i++)
                if ((Array.IndexOf(AConditionTypes, Items[i].ConditionType) != -1) &&
                    (Items[i].ConditionCount > AColumnIndex) &&
                    (Items[i].GetASTCondition(AColumnIndex) != null))
                    AResult.Add(Items[i]);
        }

        /// <summary>
        /// Reverses LoadConditionFromAST. Each column becomes an AND of its rows' conditions, and
        /// the columns are joined by OR. Example: column 0 with a=1 and b=2, column 1 with c=3
        /// gives OR(AND(a=1, b=2), AND(c=3)) before TransformExpression. Returns null when no row
        /// of those types has a condition.
        /// </summary>
        public SQLExpressionItem GetConditionTree(ConditionType[] AConditionTypes)
        {
            int j;
            SQLExpressionItem result;
            {
                // Also trims the condition lists of the rows it inspects (see
                // GetMaxConditionCountInternal).
                j = GetMaxConditionCountInternal(AConditionTypes);

                if (j > 0 )
                {
                    ArrayList Vertical = new ArrayList();
                    ArrayList Horizontal = new ArrayList();
                    ArrayList Items1 = new ArrayList();
                    for (int i = 0; i < j; i++)
                    {
                        GetSelectItemsWithConditionsOfTypeInColumn(i, AConditionTypes, Items1);
                        if (Items1.Count > 0)
                        {
                            Horizontal.Clear();
                            for (int k = 0; k < Items1.Count; k++)
                            {
                                CriteriaItem ci = (CriteriaItem)Items1[k];
                                //Exp - выражение гориз. массива
                                SQLExpressionItem Exp = ci.GetASTCondition(i);
                                // The condition is cloned so the row keeps its own tree. An OR
                                // cell is bracketed so it still binds tighter inside the AND.
                                Exp = Exp.Clone(SQLContext);
                                if (Exp is SQLExpressionOr)
                                    Exp = new SQLExpressionBrackets(SQLContext){LExpression = Exp};
                                SQLExpressionItem Exp1 = ci.GetExpression();
                                try
                                {
                                	// Puts the row's expression back as the condition's left side;
                                	// the copy from GetExpression is disposed even if this throws.
                                	Exp.RestoreLExpression(Exp1);
                                }
                                finally
                                {
                                	Exp1.Dispose();
                                }
								Horizontal.Add(Exp);
                            }
                            SQLExpressionLogicalCollection And = new SQLExpressionAnd(SQLContext);
                            for (int k = 0; k < Horizontal.Count; k++)
                                And.Add((SQLExpressionItem)Horizontal[k]);
                            Vertical.Add(And);
                        }
                    }
                    SQLExpressionLogicalCollection Or = new SQLExpressionOr(SQLContext);
                    for (int i = 0; i < Vertical.Count; i++)
                        Or.Add((SQLExpressionItem)Vertical[i]);
                    result = Or;
                    if (result != null)
                        result = Helpers.TransformExpression(result);
                }
                else
                    result = null;
            }
            return result;
        }

        /// <summary>
        /// Needs astGroupBy from LoadGroupByListFromAST. Clones the emptied template and adds each
        /// grouping row. An empty result is disposed and null is returned, so no GROUP BY is
        /// produced.
        /// </summary>
        public SQLGroupByList GetGroupByTree()
        {
            SQLGroupByList LResult = (SQLGroupByList)astGroupBy.Clone(SQLContext);
            for (int i = 0; i < Count; i++)
                if (Items[i].Grouping)
                    LResult.Add(Items[i].GetGroupByItem());
            if (LResult.Count == 0)
            {
                LResult.Dispose();
                LResult = null;
            }
            return LResult;
        }

		/// <summary>
		/// Get order by expressions
		/// </summary>
        public SQLOrderByClause GetOrderByClause()
        {
            SQLOrderByClause LResult;
            // Null only when OrderByItems is empty; if every entry has SortType None, an empty
            // clause is still returned.
            if (OrderByItems.Count > 0)
            {
                LResult = new SQLOrderByClause(SQLContext);
                for (int i = 0; i < OrderByItems.Count; i++)
                    if (OrderByItems[i].SortType != ItemSortType.None)
                        LResult.Add(OrderByItems[i].GetOrderByItem());
            }
            else
                LResult = null;
            return LResult;
        }

        /// <summary>
        /// A row matches when it uses the same FROM-source node (compared by reference) and either
        /// both column names are null or they compare equal in SQLContext. The first match in row
        /// order is returned; otherwise null.
        /// </summary>
        public CriteriaItem FindField(DataSource Datasource, SQLQualifiedName FieldName)
        {
            CriteriaItem LResult = null;
            for (int i = 0; i < Count; i++)
            {
                CriteriaItem item = this[i];

                if ((item.ExpressionDatasourceAST == Datasource.astFromSource) &&
                    (((FieldName == null) && (item.ExpressionColumnAST == null)) ||
                      ((FieldName != null) && (item.ExpressionColumnAST != null) &&
                        (QueryBuilder.SQLContext.CompareQualifiedNames(item.ExpressionColumnAST, FieldName) == 0))))
                {
                    LResult = item;
                    break;
                } // Item.
            } // for
            return LResult;
        }

		public CriteriaItem InsertField(int AIndex, DataSource ADatasource, SQLQualifiedName AFieldName)
		{
			CriteriaItem LResult = null;
			BeginUpdate();
			try
			{
				// The inner InsertEmptyRow bracket nests inside this one, so a single refresh
				// covers both the insert and the field.
				LResult = this.InsertEmptyRow(AIndex);
				LResult.SetFieldExpression(ADatasource, AFieldName);
			}
			finally
			{
				EndUpdate();
			}
			return LResult;
		}

		/// <summary>
		/// The text is parsed as a qualified name, quoted if needed; text that can't be parsed
		/// throws QueryBuilderException with a localized message.
		/// </summary>
		public CriteriaItem AddField(DataSource Datasource, string FieldName)
		{
			CriteriaItem LResult = null;
			SQLQualifiedName LFieldName = SQLContext.ParseQualifiedNameQuoteIfNeed(FieldName);
            if (LFieldName == null)
                throw new QueryBuilderException( Helpers.Localizer.GetString("strBadFieldName", Helpers.strBadFieldName));
			LResult = AddField(Datasource, LFieldName);
			return LResult;
		}

        /// <summary>
        /// Reuses the last row when its expression text is null or empty, otherwise appends one.
        /// Example: [A, empty] fills row 1; [A, B] appends row 2.
        /// </summary>
        public CriteriaItem AddField(DataSource Datasource, SQLQualifiedName FieldName)
        {
            CriteriaItem LResult;
            if (Count == 0)
                LResult = AddEmptyRow();
            else
            {
                LResult = this[Count - 1];
                if (!String.IsNullOrEmpty(LResult.ExpressionString))
                    LResult = AddEmptyRow();
            }

            this.BeginUpdate();
            try
            {
                LResult.SetFieldExpression(Datasource, FieldName);
            }
            finally
            {
                this.EndUpdate();
            }
            return LResult;
        }
		
		/// <summary>
		/// Insert expression at SQL criteria list
		/// </summary>
		/// <returns>Criteria item instance</returns>
		public CriteriaItem InsertExpression(int AIndex, string AExpression)
		{
			CriteriaItem LResult = null;
			this.BeginUpdate();
			try
			{
				// The row is created first and then given the text, both inside one update
				// bracket.
				LResult = InsertEmptyRow(AIndex);
				LResult.ExpressionString = AExpression;
			}
			finally
			{
				this.EndUpdate();
			}
			return LResult;
		}
		
		/// <summary>
		/// Add expression at SQL criteria list
		/// </summary>
		/// <returns>Criteria item instance</returns>
		public CriteriaItem AddExpression(string AExpression)
		{
			// Same reuse rule as AddField: the trailing empty row takes the text before any new
			// row is appended.
			CriteriaItem LResult;
			if (this.Count == 0)
				LResult = this.AddEmptyRow();
			else
			{
				LResult = this.Items[Count - 1];
				if (!String.IsNullOrEmpty(LResult.ExpressionString))
					LResult = this.AddEmptyRow();
			}
			
			this.BeginUpdate();
			try
			{
				LResult.ExpressionString = AExpression;
			}
			finally
			{
				this.EndUpdate();
			}
			return LResult;
		}
		
        /// <summary>
        /// Every row that uses this source and column is unselected. Rows holding only the
        /// expression are also blanked and then moved to the index of the last row that still has
        /// an expression, so blanks collect toward the end. Other matching rows keep their
        /// conditions.
        /// </summary>
        public void RemoveFields(DataSource Datasource, SQLQualifiedName FieldName)
        {
            this.BeginUpdate();
            try
            {
                List<CriteriaItem> LItemsToMove = new List<CriteriaItem>();
                for (int i = 0; i < Count; i++)
                {
                    CriteriaItem item = Items[i];
                    if ((item.ExpressionDatasourceAST == Datasource.astFromSource) &&
                        (((FieldName == null) && (item.ExpressionColumnAST == null)) ||
                          ((FieldName != null) && (item.ExpressionColumnAST != null) &&
                            (QueryBuilder.SQLContext.CompareQualifiedNames(item.ExpressionColumnAST, FieldName) == 0))))
                    {
                        item.Select = false;
                        if (item.ExpressionOnly())
                        {
                            LItemsToMove.Add(item);
                            item.Clear();
                        }
                    } // Item.
                } // for
                if (LItemsToMove.Count > 0)
                {
                    // Scans from the end for the last row with an expression; if none remains, the
                    // last index is used.
                    Int32 LLastExprItemIndex = Count - 1;
                    for (Int32 i = (Count - 1); i >= 0; i--)
                        if (this[i].astExpression != null)
                        {
                            LLastExprItemIndex = i;
                            break;
                        }
                    for (int i = 0; i < LItemsToMove.Count; i++)
                    {
                        Int32 LCurrIndex = Items.IndexOf(LItemsToMove[i]);
                        if (LCurrIndex < LLastExprItemIndex)
                            Helpers.IListMove(Items, LCurrIndex, LLastExprItemIndex);
                    } // for
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Rewrites the grid headers in the new language if the grid exists.
        /// </summary>
        internal override void LanguageChanged()
        {
            if (this.Controls.Count >= 1)
                ((CriteriaListControl)this.Controls[0]).UpdateHeaders();
            base.LanguageChanged();
        }

//-----------------------------------------------------------------------------

		private CriteriaItem GetItem(int index)
		{
			return Items[index];
		}
		
		/// <summary>
		/// Forwards the start of condition loading to every row.
		/// </summary>
		public void StartConditionsLoading()
        {
            for (int i = 0; i < Count; i++)
                Items[i].StartConditionsLoading();
        }
		
		/// <summary>
		/// Forwards the end of loading to every row, after conditions have been loaded.
		/// </summary>
		public void FinalizeLoading()
        {
            for (int i = 0; i < Count; i++)
                Items[i].FinalizeLoading();
        }
		
		/// <summary>
		/// Counts across rows of every condition type; this also trims those rows' lists.
		/// </summary>
		public int GetMaxConditionCount()
		{
			return GetMaxConditionCountInternal(Helpers.ConditionsAll);
		}

        /// <summary>
        /// A row is trimmed and measured only when its type is listed and its untrimmed count
        /// exceeds the current maximum. Example: counts 3, 2, 5 trim rows 0 and 2 but not row 1.
        /// </summary>
        private int GetMaxConditionCountInternal(ConditionType[] AConditionTypes)
        {
            int result = 0;
            for (int i = 0; i < Count; i++)
            {
                if ((Array.IndexOf(AConditionTypes, Items[i].ConditionType) != -1) &&
                    (Items[i].ConditionCount > result))
                {
                    Items[i].ShrinkConditionList();
                    int LCurrentCount = Items[i].ConditionCount;
                    if (LCurrentCount > result)
                        result = LCurrentCount;
                }
            }
            return result;
        }

        /// <summary>
        /// Tries prefix, then prefix1, prefix2 and so on, and returns the first that no row's alias
        /// matches, ignoring case. Example: aliases "expr" and "Expr1" with prefix "Expr" give
        /// "Expr2".
        /// </summary>
        public string CreateUniqueAlias(string prefix)
        {
            bool exists;
            string result = null;
            for (int i = 0; i < Int32.MaxValue - 1; i++)
            {
                result = prefix;
                if (i > 0)
                    result += Convert.ToString(i);
                exists = false;
                for (int j = 0; j < Count; j++)
                {
                    exists = String.Compare(Items[j].AliasString, result, true) == 0;
                    if (exists)
                        break;
                }
                if (!exists)
                    return result;
            }
            return result;
        }

        #endregion
    }
	#endregion

	#region ConditionWrapper

    /// <summary>
    /// Provides wrapper for criteria items where they set or get string
    /// </summary>
	public class ConditionWrapper
	{
		/// <summary>
		/// Row whose condition cells are read and written as strings.
		/// </summary>
		private CriteriaItem _item;
		
		public ConditionWrapper(CriteriaItem item)
		{
			_item = item;
		}
		
		/// <summary>
		/// Index is the condition column; reads and writes go straight to the row's condition
		/// strings.
		/// </summary>
		public string this[int index]
		{
			get{ return _item.GetConditionString(index); }
			set{ _item.SetConditionString(index, value); }
		}
		
		public int Count 
		{
			// Count comes from the row's own GetConditionCount each time it is read.
			get{ return _item.GetConditionCount(); }
		}
	}
	
	#endregion
}
