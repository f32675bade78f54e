using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Drawing2D;

using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// AstNode is the base class for all AST nodes (Abstract Syntax Tree,
	/// http://en.wikipedia.org/wiki/Abstract_syntax_tree). It implems all
	/// basic functions and every AST node is derived from it.
	/// </summary>
	public class AstNode : AstExtender
	{
		/// <summary>
		/// Represents the SQL provider extender of the current node
		/// </summary>
		public AstExtender fExtender;
		public AstExtender Extender {
			get
			{ return fExtender; }
			set
			{ fExtender = value; }
		}

		/// <summary>
		/// Using this overloaded constructor you can directly give the
		/// according sql context for the current node.
		/// </summary>
		public AstNode(BaseSQLContext sqlContext):base(sqlContext)
		{
			// The extender must exist before registration, so anything that reacts to
			// RegisterAstNode already sees the node with its provider extender.
			UpdateExtender();
			SQLContext.RegisterAstNode(this);
		}

		/// <summary>
		/// Unregisters the current node and releases allocated resources.
		/// </summary>
		public override void Dispose()
		{
			// Unregister first so the context stops sending provider-change calls to a node whose
			// base parts are being released.
			SQLContext.UnregisterAstNode(this);
			base.Dispose();
		}

		/// <summary>
		/// Called when the syntax provider changes; the node may then need a different extender
		/// class, or none.
		/// </summary>
		internal virtual void OnSyntaxProviderChanged(object sender)
		{
			UpdateExtender();
		}

		/// <summary>
		/// Clones the node using the given sqlContext
		/// </summary>
		public new AstNode Clone(BaseSQLContext sqlContext)
		{
			return (AstNode)base.Clone(sqlContext);
		}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			// fExtender is listed as an AST field so that the base cloning and assigning code also
			// carries the extender.
			l.Add(typeof(AstNode).GetField("fExtender", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
		}

		/// <summary>
		/// Updates fExtender.
		/// </summary>
		protected void UpdateExtender()
		{
			Type vsqlCtype;
			vsqlCtype = null;
			// Without a syntax provider there is no extender class to look up, so the node falls
			// to the final branch and fExtender becomes null.
			if (SQLContext.SyntaxProvider != null)
				vsqlCtype = SQLContext.SyntaxProvider.FindExtenderClass(this.GetType(), true);
			if (vsqlCtype != null)
			{
				if (this.Extender != null)
				{
					// An extender of the right class is kept as it is; only a class change builds
					// a new one, and it takes over the old one's state through Assign.
					if (this.Extender.GetType() != vsqlCtype)
					{
						AstExtender vsqlct = this.fExtender;
						this.fExtender = (AstExtender)lanleRa.PelroTec.QueryBuilder.AstNodeBase.FastConstructor(vsqlCtype, SQLContext);
						this.fExtender.Assign(vsqlct);
						vsqlct = null;
					}
				}
				else
				{
					this.fExtender = (AstExtender)lanleRa.PelroTec.QueryBuilder.AstNodeBase.FastConstructor(vsqlCtype, SQLContext);
				}
			}
			else
				this.fExtender = null;
		}

		/// <summary>
		/// Edits the current node.
		/// Returns true if node changed, false - otherwise.
		/// </summary>
		public virtual bool EditPropsInternal(AstNode n, object parameter)
		{
			return false;
		}

		/// <summary>
		/// Writes the current node as SQL into the sqlBuilder.
		/// </summary>
		public virtual void BuildSQL(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// An extender, when present, fully replaces this node's own output; BuildSQLDirect
			// runs only when there is none.
			if (fExtender != null)
			{
				fExtender.BuildSQLForNode(this, builder, format);
			}
			else
			{
				BuildSQLDirect(builder, format);
			}
		}
	
		/// <summary>
		/// Mostly  you  will  use  BuildSQL.  If you want only generate SQL of
		/// current node, rather than use BuildSQL call BuildSQLDirect
		/// Writes the current node as SQL into the sqlBuilder.
		/// </summary>
		public virtual void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
		}

		/// <summary>
		/// Quick build a SQL statement or SQL Expression from a node.
		/// Useful for debugging.
		/// </summary>
		public string SimpleSQL(SQLBuilder sqlBuilder)
		{
			// EndBuild sits in finally so a throw while building still closes the build; Result is
			// read only after a finished build.
			sqlBuilder.BeginBuild();
			try
			{
				BuildSQL(sqlBuilder, sqlBuilder.MainQueryFormat);
			}
			finally
			{
				sqlBuilder.EndBuild();
			}
			return sqlBuilder.Result;
		}

		/// <summary>
		/// Calls EditPropsInternalfor the current node. Used by the QueryBuilder.
		/// Child nodes should implement EditPropsInternalInternal to edit own
		/// properties.
		/// </summary>
		public void EditProps(object parameter)
		{
			AstNode vsqlt;
			// Edits go to a clone; the node itself changes only when the edit reports a change, so
			// a rejected or cancelled edit leaves it untouched.
			vsqlt = (AstNode)Clone(this.SQLContext);
			// Exactly one path runs: the extender's edit if there is one, otherwise
			// EditPropsInternal, which by default reports no change.
			if (((Extender != null && Extender.EditPropsForNode(vsqlt, parameter)) || (Extender == null && EditPropsInternal(vsqlt, parameter)))) {
				Assign(vsqlt);
			}
			vsqlt.Dispose();
		}
	}

	public class SQLSubQueryExpression:AstNode
	{
		string fUnionOperator;
		public string UnionOperator {
			get
			{ return fUnionOperator; }
			set
			{ fUnionOperator = value; }
		}
		/// <summary>
		/// Set this to True for Union ALL.
		/// </summary>
		bool fAll;
		public bool All {
			get
			{ return fAll; }
			set
			{ fAll = value; }
		}

		public SQLSubQueryExpression(BaseSQLContext sqlContext):base(sqlContext)
		{
			// New items default to the plain union keyword, without ALL.
			fUnionOperator = "Union";
		}
		internal string GetSimpleUnionOperator(SQLBuilder sqlBuilder)
		{
			sqlBuilder.BeginBuild();
			try {
				BuildUnionOperator(sqlBuilder, sqlBuilder.MainQueryFormat);
			}
			finally {
				sqlBuilder.EndBuild();
			}
			return sqlBuilder.Result;
		}
		public override void Assign(Object source)
		{
			base.Assign(source);
			if (source is SQLSubQueryExpression) {
				fUnionOperator = ((SQLSubQueryExpression)source).UnionOperator;
				fAll = ((SQLSubQueryExpression)source).All;
			}
		}
		public void BuildUnionOperator(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The keyword text is written as stored in UnionOperator; All only appends the
			// separate ALL keyword, for example "Union All".
			builder.WriteKeyword(this.UnionOperator);
			if (All)
			{
				builder.Space();
				builder.WriteKeyword("All");
			}
		}
	}

	public class SQLSubQueryExpressions:SQLSubQueryExpression
	{
		ArrayList fExpressions = new ArrayList();
		/// <summary>
		/// Indicates number of child expressions
		/// </summary>
		public int Count {
			get
			{ return GetCount(); }
		}
		public SQLSubQueryExpression this[int index] {
			get
			{ return GetItem(index); }
		}

		public SQLSubQueryExpressions(BaseSQLContext sqlContext):base(sqlContext)
		{
		}

		protected virtual SQLSubQueryExpression GetItem(int i)
		{
			return ((SQLSubQueryExpression)fExpressions[i]);
		}
		protected virtual int GetCount()
		{
			return fExpressions.Count;
		}

		/// <summary>
		/// Assigns the node based on the given source object,
		/// than re-registers the cloned node.
		/// </summary>
		public override void Assign(Object source)
		{
			base.Assign(source);
			if (source is SQLSubQueryExpressions)
			{
				// Clear disposes the current children before cloned copies of the source's
				// children are added in the same order; the source's children are not shared.
				Clear();
				for (int i = 0; i < ((SQLSubQueryExpressions)source).Count; i++)
					Add((SQLSubQueryExpression)((SQLSubQueryExpressions)source)[i].Clone(SQLContext));
			}
		}

		public override void GetMyChildren(ArrayList l)
		{
			base.GetMyChildren(l);
			for (int i = 0; i < Count; i++)
				l.Add(this[i]);
		}
		void BuildItemSQL(SQLBuilder builder, SQLBuilderSelectFormat format, SQLSubQueryExpression item)
		{
			// A nested union group is wrapped in parentheses so its own union operators stay bound
			// to it inside the outer list.
			if (item is SQLSubQueryExpressions)
			{
				builder.WriteSymbol("(");
			}
			item.BuildSQL(builder, format);
			if (item is SQLSubQueryExpressions)
			{
				builder.WriteSymbol(")");
			}
		}
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The first item has no operator before it; each later item is preceded by its own
			// UnionOperator. With three items A, B, C this gives "A Union B Union All C" when C
			// has All set.
			if (Count > 0)
				BuildItemSQL(builder, format, this[0]);
			for(int i = 1; i < Count; i++)
			{
				builder.NewLineOrSpace(format.MainPartsFromNewLine);
				this[i].BuildUnionOperator(builder, format);
				builder.NewLineOrSpace(format.MainPartsFromNewLine);
				BuildItemSQL(builder, format, this[i]);
			}
		}
		/// <summary>
		/// Adds the given subQuery at the end of the expressions list
		/// and returns its index.
		/// </summary>
		public virtual int Add(SQLSubQueryExpression subExpression)
		{
			return fExpressions.Add(subExpression);
		}
		/// <summary>
		/// Returns -1 and disposes nothing when the item is not in the list.
		/// </summary>
		public virtual int Remove(AstNode item)
		{
			int vItemIndex = fExpressions.IndexOf(item);
			if (vItemIndex != -1)
			{
				fExpressions.RemoveAt(vItemIndex);
				if (item != null)
					item.Dispose();
			}
			return vItemIndex;
		}
		/// <summary>
		/// The item is disposed before it leaves the list; Extract, by contrast, removes without
		/// disposing and hands the item back to the caller.
		/// </summary>
		public virtual void Delete(int index)
		{
			AstNode vItem = this[index];
			if (vItem != null)
				vItem.Dispose();
			fExpressions.RemoveAt(index);
		}
		public virtual SQLSubQueryExpression Extract(SQLSubQueryExpression item)
		{
			// An item not in the list gives IndexOf -1, and the indexer then throws.
			SQLSubQueryExpression result = (SQLSubQueryExpression)fExpressions[fExpressions.IndexOf(item)];
			fExpressions.Remove(item);
			return result;
		}
		public virtual SQLSubQueryExpression Extract(int index)
		{
			SQLSubQueryExpression result = (SQLSubQueryExpression)fExpressions[index];
			fExpressions.RemoveAt(index);
			return result;
		}
		public virtual void Clear()
		{
			// Every child is disposed before the list is emptied, so Clear ends the children's
			// life as well.
			for (int i = 0; i < Count; i++)
				this[i].Dispose();
			fExpressions.Clear();
		}
	}

	public class SQLSubSelectStatement:SQLSubQueryExpressions
	{
		/// <summary>
		/// With clause (ORACLE).
		///
		/// SECTION SQL-stmts-suppl-1  PAGE 47
		/// <with clause> ::= WITH <common table definition list>
		/// <common table definition> ::= <table name> <left paren> <with columns> <right paren>
		/// AS <left paren> <subquery> <right paren> ... <subquery> USE OPTIMIZER FIRST ROWS ... <subquery>
		/// </summary>
		public SQLWithClause WithClause;
		public SQLOrderByClause OrderBy;

		public SQLSubSelectStatement(BaseSQLContext sqlContext):base(sqlContext)
		{
		}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLSubSelectStatement).GetField("WithClause", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
			l.Add(typeof(SQLSubSelectStatement).GetField("OrderBy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The whole statement, WITH clause, union list and ORDER BY, shares one indent level,
			// closed by EndIndent after the last part.
			builder.AddIndent(format.IndentGlobal);
			BuildWithClause(builder, format);
			BuildSelects(builder, format);
			BuildOrderByClause(builder, format);
			builder.EndIndent();
		}

		public void BuildWithClause(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if (WithClause != null)
			{
				WithClause.BuildSQL(builder, format);
				builder.NewLineOrSpace(format.MainPartsFromNewLine);
			}
		}
		public void BuildSelects(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
		}
		public void BuildOrderByClause(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if (OrderBy != null)
			{
				// ORDER BY comes after all union items, so it belongs to the combined result, not
				// to the last item.
				builder.NewLineOrSpace(format.MainPartsFromNewLine);
				OrderBy.BuildOrderByKeywords(builder, format);
				builder.AddIndent(format.IndentInPart);
				builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
				OrderBy.BuildOrderByList(builder, format, format.OrderByFormat);
				builder.EndIndent();
			}
		}

		public override int CalcStatisticsRecursive()
		{
			int vsqlresult = 0;
			ArrayList vsqll = new ArrayList();
			if (WithClause != null)
			{
				// The WITH clause is counted apart from the children and removed from the child
				// list, so it is never counted twice.
				vsqlresult = WithClause.CalcStatisticsRecursive();
			}
			GetMyChildren(vsqll);
			if (WithClause != null)
				vsqll.Remove(WithClause);
			for (int i = 0; i < vsqll.Count; i++)
			{
				vsqlresult += ((AstNodeBase)vsqll[i]).CalcStatisticsRecursive();
			}
			vsqlresult += CalcStatistics();
			return vsqlresult;
		}

	}

	/// <summary>
	/// A proxy holds no children of its own: count is always 0, the item getter returns null, and
	/// clone and SQL output come from GenerateASTTree.
	/// </summary>
	public abstract class SQLSubSelectStatementProxy : SQLSubSelectStatement
	{
		public SQLSubSelectStatementProxy(BaseSQLContext sqlContext):base(sqlContext)
		{
		}
		public SQLSubSelectStatementProxy(BaseSQLContext sqlContext, object param, SQLSubSelectStatement subQuery):base(sqlContext)
		{
		}
		protected override AstNodeBase CloneInternal(BaseSQLContext sqlContext)
		{
			// A clone is a freshly generated tree, not a copy of the proxy.
			return GenerateASTTree(sqlContext);
		}
		protected override SQLSubQueryExpression GetItem(int i)
		{
			return null;
		}
		protected override int GetCount()
		{
			return 0;
		}
		public override void Assign(Object source)
		{
			throw new AstException("Assign() can't be called with SQLSubSelectStatementProxy.");
		}

		public abstract SQLSubSelectStatement GenerateASTTree(BaseSQLContext sqlContext);

		public override void BuildSQL(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The tree is generated again on every build, so the SQL follows the current visual
			// state.
			SQLSubSelectStatement vast = GenerateASTTree(SQLContext);
			vast.BuildSQL(builder, format);
		}

		/// <summary>
		/// Hides the base Count, which also goes through GetCount, so both give 0 here.
		/// </summary>
		public new int Count {
			get
			{ return GetCount(); }
		}

		public override int Add(SQLSubQueryExpression subExpression)
		{
			throw new AstException("Add() can't be called with SQLSubSelectStatementProxy.");
		}
		public override int Remove(AstNode item)
		{
			return 0;
		}
		public override void Delete(int index)
		{
		}
		public override SQLSubQueryExpression Extract(SQLSubQueryExpression item)
		{
			return null;
		}
		public override SQLSubQueryExpression Extract(int i)
		{
			return null;
		}
		public override void Clear()
		{
			throw new AstException("Clear() can't be called with SQLSubSelectStatementProxy.");
		}

		public override void GetMyChildren(ArrayList l)
		{
		}
	}

	public class SubSelectStatementProxy:SQLSubSelectStatementProxy
	{
		internal SubQuery fSubQuery;
		ControlOwner fOwner;
		/// <summary>
		/// root node associated with the proxy
		/// </summary>
		internal AstNode fRootNode;
		public SubSelectStatementProxy(BaseSQLContext ASQLContext, object AParam, SQLSubSelectStatement ASubQuery):base(ASQLContext, AParam, ASubQuery)
		{
			// AParam must be an InternalSubqueriesLoader; any other object makes this cast throw.
			InternalSubqueriesLoader vsqls = (InternalSubqueriesLoader)AParam;
			fOwner = vsqls.Loader;
			fRootNode = vsqls.RootNode;
			// The owner keeps a list of its proxies; Dispose removes this entry again.
			fOwner.fOwnedSubQueries.Add(this);
			fSubQuery = new SubQuery(fOwner, vsqls.QueryBuilder);
			fSubQuery.LoadFromAST(ASubQuery);
			// Controls are made at once only if the owner already has its controls; otherwise the
			// sub-query is loaded without them.
			if (fOwner.ControlsCreated && fSubQuery.CanCreateControls())
				fSubQuery.CreateControls();
		}

		/// <summary>
		/// Generates the Abstract Syntax Tree from the visual structure.
		/// </summary>
		public override SQLSubSelectStatement GenerateASTTree(BaseSQLContext ASQLContext)
		{
			return (SQLSubSelectStatement)fSubQuery.ResultAST;
		}

		public override void Dispose()
		{
			// fSubQuery is disposed and set to null, so the proxy can no longer generate a tree
			// after Dispose.
			fSubQuery.Dispose();
			fSubQuery = null;
			fOwner.fOwnedSubQueries.Remove(this);
			base.Dispose();
		}
	}
}
