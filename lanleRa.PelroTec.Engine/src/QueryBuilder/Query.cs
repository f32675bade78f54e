/*
 * Represents the top-level query. It exposes the root union group's syntax tree as a select
 * statement and reports itself as not a subquery, so IsMainQuery is true. After each update it
 * raises the builder's SQL-updated notification.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Main Query object.
	/// </summary>
	[ToolboxItem(false)]
	public class Query: SubQuery
	{
		/// <summary>
		/// Root AST - query branch.
		/// </summary>
		public SQLSelectStatement ASTQuery
		{
			get
			{
				return GetASTQuery();
			}
		}

		public Query(QueryBuilder owner):base(null, owner)
		{
		}

		private SQLSelectStatement GetASTQuery()
		{
			return (SQLSelectStatement)AstUnionGroup;
		}

		protected override void DoAfterUpdated()
		{
			base.DoAfterUpdated();
			// Skipped while disposing, so teardown raises no notification.
			if (!IsDisposing)
				QueryBuilder.FireSQLUpdated();
		}

		protected override bool GetIsSubQuery()
		{
			return false;
		}

		public void LoadFromAST(SQLSelectStatement query)
		{
			base.LoadFromAST(query);
		}
	}
}
