/*
 * Shows a derived table, meaning a subquery in the FROM clause, as a designer box tied to that
 * subquery. LoadFromAST takes the subquery from the syntax tree, captions it with the box's alias
 * and subscribes to its field list, copying the fields at once and again on every change. SetAlias
 * keeps the caption in step, Dispose unsubscribes, and the popup menu opens the subquery in its
 * own tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	[ToolboxItem(false)]
	public class DataSourceQuery : DataSource
	{
		List<string> _columnAliases = new List<string>();
		SubQuery _query;

		public SubQuery Query
		{
			get { return _query; }
		}

		public DataSourceQuery(DatasourceGroup owner, DatasourceGroup updateParent, QueryBuilder queryBuilder)
			: base(owner, updateParent, queryBuilder)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// Query is read without a null check, so the box must have been loaded by LoadFromAST
			// before it is disposed.
			Query.Fields.Updated -= new EventHandler(SubqueryFieldsChanged);
			base.Dispose(disposing);
		}

		protected void SwitchToDerivedTableEvent(object sender, EventArgs e)
		{
			SwitchToSubqueryTab();
		}

		public override bool LoadFromAST(SQLFromSource fs)
		{
			bool result;
			BeginUpdate();
			try
			{
				result = base.LoadFromAST(fs);
				SQLFromQuery from = (SQLFromQuery)fs;
				_query = ((SubSelectStatementProxy)from.SubQuery).SubQuery;

				_query.Caption = Alias;
				_query.Fields.Updated += new EventHandler(SubqueryFieldsChanged);

				// Called once directly so the box shows the subquery's columns right away instead
				// of waiting for the first Updated event.
				SubqueryFieldsChanged(_query, EventArgs.Empty);
			}
			finally
			{
				EndUpdate();
			}
			return result;
		}

		public override ContextMenu GetPopupMenu()
		{
			QueryBuilder.PopupMenuClear();
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strSwitchToDerivedTable", Helpers.strSwitchToDerivedTable),
				new EventHandler(SwitchToDerivedTableEvent), false, false, true, null);
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemove", Helpers.strRemove),
				new EventHandler(RemoveEvent), false, false, true, null);
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strStrAftofitHeight", Helpers.strStrAftofitHeight),
				new EventHandler(TuneHeightEvent), false, false, true, null);
			QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strEdit", Helpers.strEdit),
				OnEditPropsEvent, true, false, true, null);
			QueryBuilder.PopupMenuCompleted();

			return QueryBuilder.PopupMenu;
		}

		protected override void SetAlias(string value)
		{
			base.SetAlias(value);
			Query.Caption = Alias;
		}

		public void SwitchToSubqueryTab()
		{
			// Making the subquery active is what switches the designer to its tab, and the menu's
			// switch item calls this.
			QueryBuilder.ActiveSubQuery = Query;
		}

		private void SubqueryFieldsChanged(object sender, EventArgs a)
		{
				Fields.BeginUpdate();
			try
			{
				Fields.Assign(Query.Fields);
				DoCustomizeDatasourceFieldsList();
			}
			finally
			{
				Fields.EndUpdate();
			}
		}
	}
}
