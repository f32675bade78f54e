/*
 * Defines the condition nodes of a SQL expression tree: not-null tests, IN against a list or
 * subquery, comparisons with All/Some/Any, Between, Like-style templates and a Not prefix. Each
 * node's BuildSQLDirect first calls the base class to write what it owns, typically the left
 * expression, and then appends its own keywords and child nodes. Child nodes are exposed to shared
 * tree handling by adding their FieldInfo in GetASTFields and are written through BuildASTField.
 * The Assign overrides copy only the plain settings such as HaveNot, CompareType and LikeOperator,
 * while child nodes are reached through the field list.
 */
using System.Windows.Forms;
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionNotNull: SQLExpressionOperation
	{
		public SQLExpressionNotNull(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionNotNull(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
			: base(sqlContext, lExpression)
		{}

		/// <summary>
		/// Appends the NotNull keyword after whatever the base writes, so the result reads like
		/// "col NotNull".
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteKeyword("NotNull");
		}
	}

	public class SQLExpressionInSet: SQLExpressionIn
	{
		/// <summary>
		/// Child list of the IN set; it is visible to tree handling only because GetASTFields
		/// registers it.
		/// </summary>
		public SQLExpressionList	SetItems;

		public SQLExpressionInSet(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionInSet(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
			: base(sqlContext, lExpression)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			// The field is looked up by its name string, so that string must be kept identical to
			// the field name or GetField will not find it.
			l.Add(typeof(SQLExpressionInSet).GetField("SetItems", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteSymbol("(");
			// The set items go inside parentheses and use the caller's format, unlike the subquery
			// variant.
			BuildASTField(SetItems, builder, format);
			builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionInSubQuery: SQLExpressionIn
	{
		public SQLSubSelectStatement	SubQuery;

		public SQLExpressionInSubQuery(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionInSubQuery(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
			: base(sqlContext, lExpression)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionInSubQuery).GetField("SubQuery", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteSymbol("(");
			// A subquery is written with the builder's ExpressionsSubQueryFormat instead of the
			// format passed in.
			BuildASTField(SubQuery, builder, builder.ExpressionsSubQueryFormat);
			builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionCompWithSet: SQLExpressionOperator
	{
		/// <summary>
		/// Chooses which quantifier keyword follows the operator; a value outside the three handled
		/// cases writes no keyword.
		/// </summary>
		public SQLCompareWithSet CompareType;

		public SQLExpressionCompWithSet(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionCompWithSet(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj)
			: base(sqlContext, lExpression, operatorObj)
		{}

		public override void Assign(object source)
		{
			base.Assign(source);
			// CompareType is copied only from another SQLExpressionCompWithSet; other sources get
			// only the base copy.
			if ( source is SQLExpressionCompWithSet)
				CompareType = ((SQLExpressionCompWithSet)source).CompareType;
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			// With an operator the output is padded on both sides, e.g. "x > All"; without one the
			// keyword follows the base output with no space in between.
			if (OperatorObj != null)
			{
				builder.Space();
				OperatorObj.BuildSQL(builder, format);
				builder.Space();
			}
			switch (CompareType)
			{
				case SQLCompareWithSet.All:
					builder.WriteKeyword("All");
					break;
				case SQLCompareWithSet.Some:
					builder.WriteKeyword("Some");
					break;
				case SQLCompareWithSet.Any:
					builder.WriteKeyword("Any");
					break;
			}
		}
	}

	public class SQLExpressionCompWithSubQuery: SQLExpressionCompWithSet
	{
		public SQLSubSelectStatement SubQuery;

		public SQLExpressionCompWithSubQuery(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionCompWithSubQuery(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj)
			: base(sqlContext, lExpression, operatorObj)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionCompWithSubQuery).GetField("SubQuery", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			// No space is written before the parenthesis, giving for example "x > Any(select
			// ...)".
			builder.WriteSymbol("(");
			BuildASTField(SubQuery, builder, builder.ExpressionsSubQueryFormat);
			builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionCompWithSetExpression: SQLExpressionCompWithSet
	{
		public SQLExpressionItem RExpression;

		public SQLExpressionCompWithSetExpression(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionCompWithSetExpression(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj)
			: base(sqlContext, lExpression, operatorObj)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionCompWithSetExpression).GetField("RExpression", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			// As with the subquery form, the right expression is wrapped in parentheses directly
			// after the quantifier.
			builder.WriteSymbol("(");
			BuildASTField(RExpression, builder, format);
			builder.WriteSymbol(")");
		}
	}


	public class SQLExpressionBetween: SQLExpressionOperation 
	{
		/// <summary>
		/// When true, Not is written between the left expression and Between.
		/// </summary>
		public bool 			HaveNot;
		public SQLExpressionItem Min;
		public SQLExpressionItem Max;

		public SQLExpressionBetween(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionBetween(BaseSQLContext sqContext, SQLExpressionItem lExpression)
			: base(sqContext, lExpression)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionBetween).GetField("Min", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
			l.Add(typeof(SQLExpressionBetween).GetField("Max", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		public override void Assign(object source)
		{
			base.Assign(source);
			if (source is SQLExpressionBetween)
				 HaveNot= ((SQLExpressionBetween)source).HaveNot;
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			if (HaveNot)
			{
				builder.Space();
				builder.WriteKeyword("Not");
			}
			builder.Space();
			builder.WriteKeyword("Between");
			builder.Space();
			// Example: with HaveNot set, Min 1 and Max 5, the output reads "a Not Between 1 And
			// 5".
			BuildASTField(Min, builder, format, false);
			builder.Space();
			builder.WriteKeyword("And");
			builder.Space();
			BuildASTField(Max, builder, format, false);
		}
	}

	public class SQLExpressionLikeTemplate: SQLExpressionLogicalOperation
	{
		/// <summary>
		/// Written verbatim as the keyword, so it decides which matching operator appears in the
		/// output.
		/// </summary>
		public string LikeOperator;
		public bool HaveNot;
		public SQLExpressionItem Like;
		public SQLExpressionItem Escape;

		public SQLExpressionLikeTemplate(BaseSQLContext sqlContext)
			: base(sqlContext)
		{}

		public SQLExpressionLikeTemplate(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
			: base(sqlContext, lExpression)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionLikeTemplate).GetField("Like", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
			l.Add(typeof(SQLExpressionLikeTemplate).GetField("Escape", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}

		public override void Assign(object source)
		{
			base.Assign(source);
			if (source is SQLExpressionLikeTemplate)
			{
				LikeOperator = ((SQLExpressionLikeTemplate)source).LikeOperator;
				HaveNot = ((SQLExpressionLikeTemplate)source).HaveNot;
			}
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			builder.Space(3);
			// Not goes before the operator keyword, giving "a Not Like 'x%'".
			if (HaveNot)
			{
				builder.WriteKeyword("Not");
				builder.Space();
			}
			builder.WriteKeyword(LikeOperator);
			builder.Space();
			BuildASTField(Like, builder, format);
			// The Escape clause is written only when an escape expression is set, and it is built
			// with BuildSQL directly rather than through BuildASTField.
			if (Escape != null)
			{
				builder.Space();
				builder.WriteKeyword("Escape");
				builder.Space();
				Escape.BuildSQL(builder, format);
			}
		}
	}

	public class SQLExpressionNot : SQLExpressionExpressionItem
	{
		public SQLExpressionNot(BaseSQLContext sqlContext)
			: base(sqlContext)
		{ }

		public SQLExpressionNot(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
			: base(sqlContext, lExpression)
		{}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// Not is written before the base output, so the wrapped expression follows it as a
			// prefix operand.
			builder.WriteKeyword("Not");
			builder.Space(4);
			base.BuildSQLDirect(builder, format);
		}
	
		/// <summary>
		/// Removal is forwarded to the wrapped expression instead of being handled here; with no
		/// child the call does nothing.
		/// </summary>
		public override void RemoveLExpression(SQLExpressionItem e)
		{
			if (LExpression != null)
				LExpression.RemoveLExpression(e);
		}

		public override void RestoreLExpression(SQLExpressionItem e)
		{
			if (LExpression != null)
				LExpression.RestoreLExpression(e);
		}

		/// <summary>
		/// Reports this node as logical whatever its child is.
		/// </summary>
		public override bool IsLogical()
		{
			return true;
		}

		/// <summary>
		/// Replaces LExpression with the node the child returns and takes ei from the child; with
		/// no child ei becomes null, and this node is always returned so it stays in the caller's
		/// tree.
		/// </summary>
		public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
		{
			if (LExpression != null)
			{
				LExpression = LExpression.FindExpressionItem(out ei);
			}
			else
				ei = null;
			return this;
		}	
	}
}
