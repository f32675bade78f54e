/*
 * Keeps the criteria grid of one union sub-query as a list of CriteriaItem rows, shown in one
 * control placed in the sub-query page's bottom panel. The loading methods take parsed select,
 * group-by, order-by and condition nodes, match each part to an existing row by expression or give
 * it a row, and then empty the source lists. CreateResultAST, GetConditionTree, GetGroupByTree and
 * GetOrderByClause go the other way and build new nodes from the rows. Bulk changes run between
 * BeginUpdate and EndUpdate, and DoAfterUpdated keeps exactly one empty row at the end before
 * refilling the control. ConditionWrapper gives indexed string access to one row's condition
 * cells.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Drawing.Design;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	// --------------------------------------------------------------- //
	public class ConditionWrapper
	{
		// -------------------------------- //
		private CriteriaItem _item;

		/// <summary>
		/// The wrapper caches nothing; every read and write goes straight to this row.
		/// </summary>
		public ConditionWrapper(CriteriaItem item)
		{
			_item = item;
		}

		/// <summary>
		/// The index is the condition column, passed to the row unchanged.
		/// </summary>
		public string this[Int32 index]
		{
			set
			{
				_item.SetConditionString(index, value);
			}
			get
			{
				return _item.GetConditionString(index);
			}
		}

		public Int32 Count
		{
			get
			{
				return _item.GetConditionCount();
			}
		}
	}

	/// <summary>
	/// Kept out of the designer toolbox; as a ControlOwner it owns a single control, the grid.
	/// </summary>
	[ToolboxItem(false)]
	public class CriteriaList: ControlOwner
	// ------------------------------------------------------------- //
	{
	// private fields
		private UnionSubQuery			fUnionSubQuery;
		/// <summary>
		/// True only while FillList runs the control's own FillList, and exposed through
		/// IsListLoading.
		/// </summary>
		private bool					fIsListLoading;
		/// <summary>
		/// The select list last given to LoadCriteriaListFromAST, kept after its items are deleted;
		/// CreateResultAST clones it as the shell for the rebuilt select list.
		/// </summary>
		protected SQLSelectItems		astCriteriaList;
		/// <summary>
		/// The group-by list last loaded, emptied the same way; GetGroupByTree clones it as the
		/// shell for the rebuilt list.
		/// </summary>
		protected SQLGroupByList		astGroupBy;
	// public stuff
		public bool				IsListLoading	{get{return fIsListLoading;}}
		public UnionSubQuery	UnionSubQuery	{get{return fUnionSubQuery;}}
		public ICriteriaListControl	CriteriaListControl {get{return GetCriteriaListControl();}}
		public CriteriaItem this[Int32 index]	{get{return Items[index];}}
		public Int32 Count						{get {return Items.Count;}}
		/// <summary>
		/// Rows in ORDER BY sequence, filled by LoadOrderByListFromAST; each is also a row in
		/// Items, and GetOrderByClause follows this order, not the grid order.
		/// </summary>
		public readonly List<CriteriaItem> OrderByItems = new List<CriteriaItem>();
		/// <summary>
		/// Grid rows in display order; a row counts as empty when its astExpression is null.
		/// </summary>
		public readonly List<CriteriaItem> Items = new List<CriteriaItem>();
		public SQLGroupByList GroupByAST{get{return astGroupBy;}}
		public Int32 OrderByItemsCount{get{return OrderByItems.Count;}}

	// Construction
		public CriteriaList(UnionSubQuery owner, QueryBuilder queryBuilder): base(owner, owner, queryBuilder)
		// -------------------------------------------------------- //
		{
			fUnionSubQuery = owner;
			// A new list starts with one blank row, the same state DoAfterUpdated keeps.
			AddEmptyRow();
		}

		/// <summary>
		/// Releases the two kept AST lists before the base disposal.
		/// </summary>
		protected override void Dispose(Boolean Disposed)
		// -------------------------------------------------------- //
		{
			if(astCriteriaList != null)
			{
				astCriteriaList.Dispose();
				astCriteriaList = null;
			}
			if(astGroupBy != null)
			{
				astGroupBy.Dispose();
				astGroupBy = null;
			}

			base.Dispose(Disposed);
		}

		ICriteriaListControl GetCriteriaListControl()
		// -------------------------------------------------------- //
		{
			// Slot 0 is filled by CreateControlInternal; until then this returns null, which
			// FillList checks.
			if(Controls.Count >= 1)
				return (ICriteriaListControl)Controls[0];
			else
				return null;
		}

		protected override int GetControlsCount()
		// -------------------------------------------------------- //
		{
			return 1;
		}

		protected override Control CreateControlInternal(Int32 i)
		// -------------------------------------------------------- //
		{
			if(i == 0)
			{
				// The factory builds the grid control, which is added to the sub-query page's
				// bottom panel and stored in slot 0 so CriteriaListControl can find it.
				Control ctrl = ControlFactory.GetCriteriaListControl(this).GetControl();
				UnionSubQuery.UnionPage.AddBottomPanelControl(ctrl);
				Controls[i] = ctrl;
				
				return ctrl;
			}
			return null;
		}

		protected override void RestoreControlParams(Int32 i)
		// -------------------------------------------------------- //
		{
			if(i == 0)
			{
				// Restoring sets the expression column width and font and then refills the rows;
				// UpdateContolParams sets the same values plus autosize but does not refill.
				CriteriaListControl.SetColumnWidth(1, QueryBuilder.CriteriaListOptions.ExpressionColumnWidth);
				CriteriaListControl.Font = QueryBuilder.CriteriaListOptions.CriteriaListFont;
				FillList();
			}
		}

		protected override void UpdateContolParams(Int32 i)
		// -------------------------------------------------------- //
		{
			base.UpdateContolParams(i);
			if(i == 0)
			{
				CriteriaListControl.SetColumnWidth(1, QueryBuilder.CriteriaListOptions.ExpressionColumnWidth);
				CriteriaListControl.Font = QueryBuilder.CriteriaListOptions.CriteriaListFont;
				CriteriaListControl.SetAutoSizeColumns(QueryBuilder.CriteriaListOptions.AutoSizeColumns);
			}
		}

		protected void FillList()
		// -------------------------------------------------------- //
		{
			if(CriteriaListControl != null)
			{
				// The finally block resets the flag even when the control's fill throws.
				fIsListLoading = true;
				try
				{
					CriteriaListControl.FillList();
				}
				finally
				{
					fIsListLoading = false;
				}
			}
		}

		protected override void DoAfterUpdated()
		// -------------------------------------------------------- //
		{
			if(!QueryBuilder.IsDisposing && !IsDisposing)
			{
				// Example: rows [A, B] gain a blank row and become [A, B, empty]; rows [A, B,
				// empty, empty] lose the last one because Items[2] is empty. Only trailing blanks
				// are removed, so an empty row between filled rows stays.
				if(Count == 0 || Items[Count - 1].astExpression != null)
					AddEmptyRow(); // ensure that last is empty
				while(Count > 1 && Items[Count - 2].astExpression == null)
					// remove extra empty rows
					RemoveLastRow();
				FillList();

				// Runs only when neither the query builder nor this list is disposing, after the
				// grid has been refilled.
				UnionSubQuery.FromClause.UpdateChecks();
			}
			base.DoAfterUpdated();
		}

	// bulk change methods
		protected CriteriaItem FindOrAddCriteriaItem(SQLExpressionItem ei, ConditionType[] compatibleTypes, ConditionType addType, bool doFixup)
		// --------------------------------------------------- //
		{
			return FindOrAddCriteriaItemFrom(0, ei, compatibleTypes, addType, doFixup);
		}

		protected Int32 FindSelectItemFrom(Int32 fromIndex, SQLExpressionItem expression, ConditionType[] compatibleTypes)
		// --------------------------------------------------- //
		{
			// Returns the first row at or after fromIndex whose condition type is in
			// compatibleTypes and whose expression matches, or -1 if none does.
			for(Int32 i = fromIndex; i < Count; ++i)
				if(Array.IndexOf(compatibleTypes, Items[i].ConditionType) != -1)
					if(Items[i].IsEqualExpression(expression))
						return i;
			return -1;
		}

		protected Int32 AddSelectItem(SQLExpressionItem expression, ConditionType type, bool doFixup)
		// --------------------------------------------------- //
		{
			// Reuses the first empty row anywhere in the grid before appending; for example, with
			// rows [A, empty, B] the expression goes into row 1. The type is written to the field
			// directly.
			Int32 where = -1;
			for(Int32 i = 0; i < Count; ++i)
			{
				if(Items[i].astExpression == null)
				{
					where = i;
					break;
				}
			}
			if(where == -1)
			{
				CriteriaItem newItem = AddEmptyRow();
				where = IndexOf(newItem);
			}
			CriteriaItem ci = Items[where];
			ci.LoadFromAST(expression, doFixup);
			ci.fConditionType = type;
			return where;
		}

		/// <summary>
		/// A found row keeps its condition type unless that type is None; a new row gets the
		/// requested type, also set through the property when it is not None.
		/// </summary>
		protected CriteriaItem FindOrAddCriteriaItemFrom(Int32 fromIndex, SQLExpressionItem expression, ConditionType[] compatibleTypes, ConditionType type, bool doFixup)
		// --------------------------------------------------- //
		{
			CriteriaItem retval;
			Int32 item = FindSelectItemFrom(fromIndex, expression, compatibleTypes);
			if(item == -1)
			{
				item = AddSelectItem(expression, type, doFixup);
				retval = Items[item];
				if(type != ConditionType.None)
					retval.ConditionType = type;
			}
			else
			{
				retval = Items[item];
				if(retval.ConditionType == ConditionType.None && type != ConditionType.None)
					retval.ConditionType = type;
			}
			return retval;
		}

		protected CriteriaItem AddEmptyRow()
		// --------------------------------------------------- //
		{
			// New rows default to no grouping and a Where condition type, and get their own
			// controls only when this list's controls already exist.
			CriteriaItem retval = new CriteriaItem(this, QueryBuilder);
			Items.Add(retval);
        // fields
			retval.Grouping = false;
			retval.ConditionType = ConditionType.Where;
			if(this.ControlsCreated && retval.CanCreateControls())
				retval.CreateControls();
        // done
			return retval;
		}

		internal CriteriaItem InsertEmptyRow(Int32 index)
		// --------------------------------------------------- //
		{
			CriteriaItem retval = null;
			// The row is appended and then moved to index; Move calls NotifySQLUpdated, and both
			// steps share one update bracket.
			BeginUpdate();
			try
			{
				retval = AddEmptyRow();
				Move(Items.IndexOf(retval), index);
			}
			finally
			{
				EndUpdate();
			}
			return retval;
		}

		protected void RemoveLastRow()
		// --------------------------------------------------- //
		{
			// Removes the row from Items only; DoAfterUpdated uses it to trim trailing blank rows.
			Items.RemoveAt(Count - 1);
		}

		protected override void GetASTChildren(ArrayList l)
		// -------------------------------------------------------- //
		{
			// Each kept AST list is reported as a child only while it exists.
			base.GetASTChildren(l);
			if(astCriteriaList != null)
				l.Add(astCriteriaList);
			if(astGroupBy != null)
				l.Add(astGroupBy);
		}

		protected override AstNode CreateResultAST()
		// --------------------------------------------------- //
		{
			AstNode retval;
			// Starts from a clone of the kept, emptied select list and adds the result node of
			// each row that has Select set and an expression. When no row qualifies, a single
			// all-columns item is added, so the query becomes SELECT *.
			retval = astCriteriaList.Clone(SQLContext);
			for(Int32 i = 0; i < Count; ++i)
				if(Items[i].Select && Items[i].astExpression != null)
					((SQLSelectItems)retval).Add((SQLSelectItem)Items[i].ResultAST);
		// add '*' if no selection
			if(((SQLSelectItems)retval).Count == 0)
				((SQLSelectItems)retval).Add(new SQLSelectItemAllColumns(SQLContext));
		// done
			return retval;
		}

	// add support

		public CriteriaItem AddASTExpression(SQLSelectItem expression)
		// --------------------------------------------------------------- //
		{
			// Always appends a new row, even when an empty row is already at the end.
			CriteriaItem ret = AddEmptyRow();
			ret.LoadFromAST(expression, true);
			return ret;
		}
		
		public CriteriaItem InsertASTExpression(Int32 index, SQLSelectItem expression)
		// --------------------------------------------------------------- //
		{
			CriteriaItem ret = InsertEmptyRow(index);
			ret.LoadFromAST(expression, true);
			return ret;
		}
		
		public int IndexOf(CriteriaItem item)
		// --------------------------------------------------------------- //
		{
			return Items.IndexOf(item);
		}
		
		public void Clear()
		// --------------------------------------------------------------- //
		{
			BeginUpdate();
				try
				{
					// Clears the content of each row, from last to first; the rows stay in the
					// list.
					for(int i = Count - 1; i >= 0; --i)
						Items[i].Clear();
					NotifySQLUpdated();
				}
				finally
				{
					EndUpdate();
				}
		}
		
		public void Move(Int32 oldIndex, Int32 newIndex)
		// --------------------------------------------------------------- //
		{
			// Reorders Items through Helpers.IListMove and then raises the SQL-updated
			// notification.
			Helpers.IListMove(Items, oldIndex, newIndex);
			NotifySQLUpdated();
		}

	// specialized
		public void LoadCriteriaListFromAST(SQLSelectItems sl)
		// --------------------------------------------------------------- //
		{
			BeginUpdate();
			try
			{
				// A null list is replaced with an empty one, so astCriteriaList is never null
				// after loading.
				if(sl == null)
					sl = new SQLSelectItems(SQLContext);
				astCriteriaList = sl;
				// A select list made only of the all-columns item loads no rows, which
				// CreateResultAST turns back into SELECT *. Otherwise select item i goes into row
				// i, overwriting any row already there, and rows are appended as needed; these
				// rows get type None and Select set.
				if(sl.Count != 1 || !(sl[0] is SQLSelectItemAllColumns))
				{
					for(int i = 0; i < sl.Count; i++)
					{
						while(i >= Count)
							AddEmptyRow();
						Items[i].ConditionType = ConditionType.None;
						Items[i].LoadFromAST(sl[i], true);
						Items[i].Select = true;
					}
				}
				// clear source
				for(int i = sl.Count - 1; i >= 0; --i)
					sl.Delete(i);
				NotifySQLUpdated();
			}
			finally
			{
				EndUpdate();
			}
		}
		
		public void LoadGroupByListFromAST(SQLGroupByList gl)
		// --------------------------------------------------------------- //
		{
			BeginUpdate();
			try
			{
				if(gl == null)
					gl = new SQLGroupByList(SQLContext);
				astGroupBy = gl;
				// Each group-by expression is matched to a row whose type is having-compatible, or
				// added as a Having row, and that row is then marked for grouping.
				for(int i = 0; i < gl.Count; i++)
					FindOrAddCriteriaItem(gl[i], Helpers.ConditionsHavingCompatible, ConditionType.Having, true).Grouping = true;
				// clear source
				for(int i = gl.Count - 1; i >= 0; --i)
					gl.Extract(i);
				NotifySQLUpdated();
			}
			finally
			{
				EndUpdate();
			}
		}

		public void LoadOrderByListFromAST(SQLOrderByClause ob)
		// --------------------------------------------------------------- //
		{
			BeginUpdate();
			try
			{
				for(int i = 0; i < ob.Count; i++)
				{
					// Any condition type matches here, and new rows get None. Rows are added to
					// OrderByItems in clause order, and the clause is emptied afterwards.
					CriteriaItem item = FindOrAddCriteriaItem(ob[i].Expression, Helpers.ConditionsAll, ConditionType.None, true);
					OrderByItems.Add(item);
					item.LoadOrderByItemFromAST(ob[i]);
				}
				for(int i = ob.Count - 1; i >= 0; --i)
					ob.Extract(i);
				NotifySQLUpdated();
			}
			finally
			{
				EndUpdate();
			}
		}

		private void Load(ConditionType group, Int32 conditionIndex, SQLExpressionItem expression, SQLExpressionItem condition)
		// --------------------------------------------------- //
		{
			ConditionType[] compatible = null;
			// Only Where and Having choose a set of compatible types.
			if(group == ConditionType.Where)
				compatible = Helpers.ConditionsWhereCompatible;
			else if(group == ConditionType.Having)
				compatible = Helpers.ConditionsHavingCompatible;
			Int32 item = -1;
			do
			{
				// Searches forward for a matching row whose cell in this condition column is still
				// empty. Example: expression X matches rows 0 and 3, and row 0 already holds a
				// condition in this column, so row 3 is used. If no row matches, a new row is
				// added.
				item = FindSelectItemFrom(item + 1, expression, compatible);
				if(item != -1 && Items[item].GetASTCondition(conditionIndex) == null)
				{
					if(Items[item].ConditionType == ConditionType.None)
						Items[item].ConditionType = group;
					break;
				}
			} while(item != -1);
			if(item == -1)
				item = AddSelectItem(expression, group, true);
			if(item != -1)
				Items[item].AddCondition(conditionIndex, condition);
		}

		private void LoadConditionItem(ConditionType group, Int32 i, SQLExpressionItem e)
		// --------------------------------------------------- //
		{
			// Surrounding brackets are stripped first, and the original node is disposed when a
			// new one was returned. FindExpressionItem then separates the row expression from the
			// condition that is stored in the cell.
			SQLExpressionItem processedexp = Helpers.ExpressionExtractFromBrackets(e);
			if(processedexp != e)
			{
				e.Dispose();
				e = processedexp;
			}
			SQLExpressionItem expr;
			e = e.FindExpressionItem(out expr);
			Load(group, i, expr, e);
		}

		private void LoadConditionGroup(ConditionType group, Int32 index, SQLExpressionItem e)
		// --------------------------------------------------- //
		{
			// Brackets are removed first; each operand of an AND goes into the same condition
			// column, one row per operand, extracted from the front until none are left.
			SQLExpressionItem processedexp = Helpers.ExpressionRemoveBrackets(e);
			if(e != processedexp)
				e.Dispose();
			if(processedexp != null)
			{
				if(processedexp is SQLExpressionAnd)
				{
					while(((SQLExpressionAnd)processedexp).Count > 0)
					{
						SQLExpressionItem item = ((SQLExpressionAnd)processedexp).Extract(0);
						LoadConditionItem(group, index, item);
					}
					processedexp.Dispose();
				}
				else
					LoadConditionItem(group, index, processedexp);
			}
		}
		
		public void LoadConditionFromAST(SQLExpressionItem w, ConditionType group)
		// --------------------------------------------------------------- //
		{
			BeginUpdate();
			try
			{
				SQLExpressionItem w_proc = Helpers.PrepareLogicalExpressionForLoading(w);
				if(w_proc != null)
				{
					// Each operand of a top-level OR becomes its own condition column, numbered 0,
					// 1, 2 and so on; a lone AND or a single condition uses column 0. Example: for
					// an OR of two AND groups, the first group fills column 0 and the second fills
					// column 1, each part on the row whose expression matches.
					if(w_proc is SQLExpressionOr)
					{
						int i = 0;
						while(((SQLExpressionOr)w_proc).Count > 0)
						{
							SQLExpressionItem item = ((SQLExpressionOr)w_proc).Extract(0);
							LoadConditionGroup(group, i, item);
							i++;
						}
						w_proc.Dispose();
					}
					else if(w_proc is SQLExpressionAnd)
						LoadConditionGroup(group, 0, w_proc);
					else
						LoadConditionItem(group, 0, w_proc);
				}

				NotifySQLUpdated();
			}
			finally
			{
				EndUpdate();
			}
		}

		private void GetSelectItemsWithConditionsOfTypeInColumn(Int32 columnIndex, ConditionType[] conditionTypes, ArrayList result)
		// --------------------------------------------------------------- //
		{
			// The result list is cleared first, then receives the rows of the given types that
			// hold a non-null condition in this column.
			result.Clear();
			for(Int32 i = 0; i < Count; i++)
			{
				if(Array.IndexOf(conditionTypes, Items[i].ConditionType) != -1 && Items[i].ConditionCount > columnIndex)
				{
					if(Items[i].GetASTCondition(columnIndex) != null)
						result.Add(Items[i]);
				}
			}
		}
		
		public SQLExpressionItem GetConditionTree(params ConditionType[] conditionTypes)
		// --------------------------------------------------------------- //
		{
			int maxi = 0;
			// Each condition column becomes one AND term, and the terms are joined by OR; columns
			// without conditions are skipped. Returns null when no row of these types has a
			// condition.
			maxi = GetMaxConditionCountInternal(conditionTypes);
			if(maxi > 0)
			{
				ArrayList ANDitems = new ArrayList();
				ArrayList condlist = new ArrayList();
				ArrayList filteredList = new ArrayList();
				for(int i = 0; i < maxi; i++)
				{
					GetSelectItemsWithConditionsOfTypeInColumn(i, conditionTypes, filteredList);
					if(filteredList.Count > 0)
					{
						condlist.Clear();
						for(Int32 j = 0; j < filteredList.Count; j++)
						{
							CriteriaItem item = (CriteriaItem)filteredList[j];
							SQLExpressionItem cond = item.GetASTCondition(i);
							// The stored condition is cloned, so the row's own node is left
							// unchanged.
							cond = cond.Clone(SQLContext);
							// OR conditions are wrapped in brackets so that they stay grouped
							// inside the surrounding AND.
							if(cond is SQLExpressionOr)
								cond = new SQLExpressionBrackets(SQLContext){LExpression = cond};
							SQLExpressionItem ce = item.GetExpression();

							try
							{
								// The row's expression is restored as the condition's left side,
								// and the copy from GetExpression is disposed whether or not this
								// throws.
								cond.RestoreLExpression(ce);
							}
							finally
							{
								ce.Dispose();
							}
							condlist.Add(cond);
						}
						SQLExpressionLogicalCollection anditem = new SQLExpressionAnd(SQLContext);
						for(int a = 0; a < condlist.Count; ++a)
							anditem.Add((SQLExpressionItem)condlist[a]);
						ANDitems.Add(anditem);
					}
				}
				SQLExpressionLogicalCollection ret = new SQLExpressionOr(SQLContext);
				for(int i = 0; i < ANDitems.Count; ++i)
					ret.Add((SQLExpressionItem)ANDitems[i]);
				SQLExpressionItem e = ret;
                if (e != null)
                    e = Helpers.TransformExpression(e);
				return e;
			}
			else
				return null;
		}

		public SQLGroupByList GetGroupByTree()
		// --------------------------------------------------------------- //
		{
			// Grouped rows are added in grid order to a clone of the kept list; an empty result is
			// disposed and returned as null, so the query gets no GROUP BY.
			SQLGroupByList retval = (SQLGroupByList)astGroupBy.Clone(SQLContext);
			for(Int32 i = 0; i < Count; ++i)
				if(Items[i].Grouping)
					retval.Add(Items[i].GetGroupByItem());
			if(retval.Count == 0)
			{
				retval.Dispose();
				retval = null;
			}
			return retval;
		}

		public SQLOrderByClause GetOrderByClause()
		// --------------------------------------------------------------- //
		{
			SQLOrderByClause retval;
			// Returns null when no order-by rows exist; rows with SortType None are skipped, so
			// the clause can come back non-null but empty.
			if(OrderByItems.Count > 0)
			{
				retval = new SQLOrderByClause(SQLContext);
				for(int i = 0; i < OrderByItems.Count; i++)
					if(OrderByItems[i].SortType != ItemSortType.None)
						retval.Add(OrderByItems[i].GetOrderByItem());
			}
			else
				retval = null;
			return retval;
		}
		
		public CriteriaItem FindField(DataSource datasource, SQLQualifiedName fieldName)
			// --------------------------------------------------------------- //
		{
			CriteriaItem retval = null;
			CriteriaItem ci;
			for (int i = 0; i < this.Count; i++)
			{
				ci = this[i];
				// A row matches when its data source node is the same object as
				// datasource.FromSource, and either both column names are null or the qualified
				// names compare equal.
				if(Object.ReferenceEquals(ci.ExpressionDatasourceAST, datasource.FromSource))
					if(fieldName == null && ci.ExpressionColumnAST == null
						|| fieldName != null && ci.ExpressionColumnAST != null && QueryBuilder.SQLContext.CompareQualifiedNames(ci.ExpressionColumnAST, fieldName) == 0)
					{
						retval = ci;
						break;
					}
			}
			return retval;
		}

		public CriteriaItem InsertField(Int32 index, DataSource datasource, SQLQualifiedName fieldName)
			// --------------------------------------------------------------- //
		{
			CriteriaItem retval = null;
			BeginUpdate();
			try
			{
				retval = InsertEmptyRow(index);
				retval.SetFieldExpression(datasource, fieldName);
			}
			finally
			{
				EndUpdate();
			}
			return retval;
		}

		public CriteriaItem AddField(DataSource datasource, string fieldName)
		// --------------------------------------------------------------- //
		{
			// The name is parsed and quoted if needed; if it cannot be parsed, a localized
			// exception is thrown.
			SQLQualifiedName fn = SQLContext.ParseQualifiedNameQuoteIfNeed(fieldName);
			if (fn == null)
				throw new QueryBuilderException(Helpers.Localizer.GetString("strBadFieldName", Helpers.strBadFieldName));
			return AddField(datasource, fn);
		}

		public CriteriaItem AddField(DataSource datasource, SQLQualifiedName fieldName)
			// --------------------------------------------------------------- //
		{
			CriteriaItem ci;
			// The last row is reused when its expression string is empty; otherwise a new row is
			// appended.
			if(Count == 0)
				ci = AddEmptyRow();
			else
			{
				ci = this[Count - 1];
				if(!String.IsNullOrEmpty(ci.ExpressionString))
					ci = AddEmptyRow();
			}
			BeginUpdate();
			try
			{
				ci.SetFieldExpression(datasource, fieldName);
			}
			finally
			{
				EndUpdate();
			}
			return ci;
		}

		public CriteriaItem InsertExpression(Int32 index, string expression)
		// --------------------------------------------------------------- //
		{
			CriteriaItem retval = null;
			BeginUpdate();
			try
			{
				retval = InsertEmptyRow(index);
				retval.ExpressionString = expression;
			}
			finally
			{
				EndUpdate();
			}
			return retval;
		}

		public CriteriaItem AddExpression(string expression)
		// --------------------------------------------------------------- //
		{
			CriteriaItem ci;
			if(Count == 0)
				ci = AddEmptyRow();
			else
			{
				ci = Items[Count - 1];
				if(!String.IsNullOrEmpty(ci.ExpressionString))
					ci = AddEmptyRow();
			}
			BeginUpdate();
			try
			{
				ci.ExpressionString = expression;
			}
			finally
			{
				EndUpdate();
			}
			return ci;
		}

		public void RemoveFields(DataSource datasource, SQLQualifiedName fieldName)
		// --------------------------------------------------------------- //
		{
			BeginUpdate();
			try
			{
				List<CriteriaItem> expressionOnly = new List<CriteriaItem>();
				for(Int32 i = 0; i < this.Count; ++i)
				{
					CriteriaItem item = Items[i];
					if(Object.ReferenceEquals(item.ExpressionDatasourceAST, datasource.FromSource))
						if(fieldName == null && item.ExpressionColumnAST == null
							|| fieldName != null && item.ExpressionColumnAST != null && QueryBuilder.SQLContext.CompareQualifiedNames(item.ExpressionColumnAST, fieldName) == 0)
						{
						// reset select
							item.Select = false;
							// Matching rows lose Select; a row that the row's own ExpressionOnly
							// check accepts is cleared and queued to move down.
							if(item.ExpressionOnly())
							{
							// if no more - remove
								expressionOnly.Add(item);
								item.Clear();
							}
						}
				}
				if(expressionOnly.Count != 0)
				{
				// move to end all empty and expression-only items
				// find last non-empty one
					Int32 whereMove = Count - 1;
					// Finds the last row that still has an expression, and moves each cleared row
					// from before that position to it. Example: with rows [X, Y, Z], X cleared and
					// Z at index 2, the result is [Y, Z, X].
					for(Int32 i = Count - 1; i >= 0; --i)
						if(Items[i].astExpression != null)
						{
							whereMove = i;
							break;
						}
					for(Int32 i = 0; i < expressionOnly.Count; ++i)
					{
						Int32 i1 = Items.IndexOf(expressionOnly[i]);
						if(i1 < whereMove)
							Helpers.IListMove(Items, i1, whereMove);
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		internal override void LanguageChanged()
		// --------------------------------------------------------------- //
		{
			// Refreshes the grid headers when the control exists, then lets the base class react.
			if(Controls.Count >= 1)
				((ICriteriaListControl)Controls[0]).UpdateHeaders();
			base.LanguageChanged();
		}
		
		CriteriaItem GetItem(Int32 index)
		// --------------------------------------------------------------- //
		{
			return Items[index];
		}

		public void StartConditionsLoading()
		// --------------------------------------------------------------- //
		{
			// Forwards the start of condition loading to every row.
			for(Int32 i = 0; i < Count; ++i)
				Items[i].StartConditionsLoading();
		}

		public void FinalizeLoading()
		// --------------------------------------------------------------- //
		{
			// Forwards the end of loading to every row.
			for(Int32 i = 0; i < Count; ++i)
				Items[i].FinalizeLoading();
		}

		public Int32 GetMaxConditionCount()
		// --------------------------------------------------------------- //
		{
			return GetMaxConditionCountInternal(Helpers.ConditionsAll);
		}
		
		private Int32 GetMaxConditionCountInternal(ConditionType[] conditionTypes)
		// --------------------------------------------------------------- //
		{
			Int32 retval = 0;
			for(Int32 i = 0; i < Count; i++)
			{
				// Only rows whose count is above the current maximum are shrunk and measured
				// again; the result is the largest condition count after shrinking.
				if(Array.IndexOf(conditionTypes, Items[i].ConditionType) != -1 && Items[i].ConditionCount > retval)
				{
					Items[i].ShrinkConditionList();
					Int32 count = Items[i].ConditionCount;
					if(count > retval)
						retval = count;
				}
			}
			return retval;
		}

		public string CreateUniqueAlias(string prefix)
		// --------------------------------------------------------------- //
		{
			Boolean alreadyExist;
			string alias = null;
			// Tries prefix, prefix1, prefix2 and so on, comparing each without case against every
			// row's alias. Example: with aliases "expr" and "Expr1" already used, prefix "Expr"
			// returns "Expr2".
			for (Int32 i = 0; i < Int32.MaxValue - 1; ++i)
			{
				alias = prefix;
				if(i > 0)
					alias += i.ToString();
				alreadyExist = false;
				for (Int32 j = 0; j < Count; ++j)
				{
					alreadyExist = (String.Compare(Items[j].AliasString, alias, true) == 0);
					if(alreadyExist)
						break;
				}
				if(!alreadyExist)
					return alias;
			}
			return alias;
		}
	}
}
