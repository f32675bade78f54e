/*
 * Wraps a nested SELECT from the parsed SQL in a SubQuery belonging to a ControlOwner. The
 * constructor registers the proxy with its owner, links a WITH clause item both ways, loads the
 * subquery from the AST and subscribes to its AfterUpdated event; Dispose undoes the registration
 * and subscription. Each update of the subquery rebuilds its field list from the first SELECT of
 * its result AST.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class SubSelectStatementProxy : SQLSubSelectStatementProxy
	{
		private SubQuery _subQuery;
		private ControlOwner _owner;

		internal AstNode RootNode;

		public SubQuery SubQuery
		{
			get { return _subQuery; }
		}

		public ControlOwner Owner
		{
			get { return _owner; }
		}

		public SubSelectStatementProxy(BaseSQLContext sqlContext, object param, AstNodeBase subQueryParent, SQLSubSelectStatement subQuery) : base(sqlContext, param, subQueryParent, subQuery)
		{
			// param must be an InternalSubqueriesLoader; the direct cast throws
			// InvalidCastException for anything else.
			InternalSubqueriesLoader ctx = (InternalSubqueriesLoader)param;

			_owner = ctx.Loader;
			RootNode = ctx.RootNode;

			_owner.OwnedSubQueries.Add(this);

			_subQuery = new SubQuery(_owner, ctx.QueryBuilder);
			if (subQueryParent is SQLWithClauseItem)
			{
				_subQuery.WithClauseItem = (SQLWithClauseItem)subQueryParent;
				((SQLWithClauseItem)subQueryParent).SubQuery = this;
			}
			else
			{
				_subQuery.WithClauseItem = null;
			}
			_subQuery.BeginUpdate();
			try
			{
				_subQuery.AfterUpdated += new EventHandler(SubqueryChanged);
				_subQuery.LoadFromAST(subQuery);
				// Controls are created only when the owner already has its own and the subquery
				// allows it.
				if (_owner.ControlsCreated && _subQuery.CanCreateControls())
				{
					_subQuery.CreateControls();
				}
			}
			finally
			{
				_subQuery.EndUpdate();
			}
		}

		public override SQLSubSelectStatement GenerateASTTree(BaseSQLContext sqlContext)
		{
			return (SQLSubSelectStatement)_subQuery.ResultAST;
		}

		public override void Dispose()
		{
			// A new delegate with the same target and method removes the earlier subscription.
			// After this, SubQuery returns null.
			_subQuery.AfterUpdated -= new EventHandler(SubqueryChanged);
			_subQuery.Dispose();
			_subQuery = null;
			_owner.OwnedSubQueries.Remove(this);
			base.Dispose();
		}

		void SubqueryChanged(object sender, EventArgs eventArgs)
		{
			ArrayList tableAliases = new ArrayList();
			ArrayList fieldAliases = new ArrayList();

			if (this.SubQuery.Fields != null)
			{
				this.SubQuery.Fields.BeginUpdate();
				try
				{
					// Fields are cleared first, so when the AST has no first union subquery the
					// list is left empty.
					this.SubQuery.Fields.Clear();
					SQLSubSelectStatement resultAST = (SQLSubSelectStatement)this.SubQuery.ResultAST;
					try
					{
						resultAST.RestoreColumnPrefixRecursive(true);

						Owner.GatherPrepareAndFixupContext(tableAliases, fieldAliases, false);
						resultAST.PrepareAndFixupRecursive(tableAliases, fieldAliases);
						SQLSubQuerySelectExpression tmp = resultAST.FirstUnionSubQuery();
						if (tmp != null)
						{
							this.SubQuery.Fields.Assign(tmp.FieldList);
						}
					}
					finally
					{
						// The result AST is disposed in finally even when fixup throws; the cached
						// result ASTs are dropped afterwards.
						resultAST.Dispose();
					}
					this.SubQuery.DestroyCachedResultASTs();
				}
				finally
				{
					this.SubQuery.Fields.EndUpdate();
				}
			}
		}

		public override SQLSubQuerySelectExpression FirstUnionSubQuery()
		{
			return this.SubQuery.FirstSelect().QueryAST;
		}
	}
}
