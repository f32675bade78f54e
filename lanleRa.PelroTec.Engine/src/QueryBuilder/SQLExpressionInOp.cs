/*
 * Renders membership and truth tests that follow a left expression: IN against a value list or a
 * subquery, and IS tests for NULL, TRUE, FALSE and UNKNOWN. Each class calls its base
 * BuildSQLDirect first and then appends its own keywords, so the text grows outward from the
 * inherited left part. SQLExpressionIn adds the optional Not and In, and its set or subquery
 * subclass then adds the bracketed part. The IS tests work the same way, and Assign carries
 * HaveNot over so that copies keep the negation.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class SQLExpressionIn : SQLExpressionLogicalOperation
	{
		public bool HaveNot;

		public SQLExpressionIn(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionIn(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

	
		/// <summary>
		/// HaveNot is copied only when the source is also an In node, and the base call handles the
		/// inherited fields.
		/// </summary>
		public override void Assign(object source)
		{
			base.Assign (source);
			if (source is SQLExpressionIn)
				HaveNot = ((SQLExpressionIn) source).HaveNot;
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			// Not is written before In, so HaveNot gives text such as x Not In (1, 2).
			if (HaveNot)
			{
				builder.Space();
				builder.WriteKeyword("Not");
			}
			builder.Space();
			builder.WriteKeyword("In");
		}
	}

	public class SQLExpressionInSet : SQLExpressionIn
	{
		public SQLExpressionList SetItems;

		public SQLExpressionInSet(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionInSet(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
	
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields (l);
			l.Add(typeof(SQLExpressionInSet).GetField("SetItems", Helpers.FieldFlags));
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// By this point the parent has already written the left part, the optional Not and In,
			// so only the bracketed set follows.
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteSymbol("(");
			BuildASTField(SetItems, builder, format);
			builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionInSubQuery : SQLExpressionIn
	{
		public SQLSubSelectStatement SubQuery;

		public SQLExpressionInSubQuery(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionInSubQuery(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
	
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields (l);
			l.Add(typeof(SQLExpressionInSubQuery).GetField("SubQuery", Helpers.FieldFlags));
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteSymbol("(");
			// The subquery is rendered with the builder's ExpressionsSubQueryFormat instead of the
			// format passed in, so a nested select takes its layout from the builder and not from
			// the caller.
			BuildASTField(this.SubQuery, builder, builder.ExpressionsSubQueryFormat);
			builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionIs : SQLExpressionLogicalOperation
	{
		public bool HaveNot;

		public SQLExpressionIs(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionIs(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

	
		public override void Assign(object source)
		{
			base.Assign (source);
			if (source is SQLExpressionIs)
				HaveNot = ((SQLExpressionIs) source).HaveNot;
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteKeyword("Is");
			// Unlike In, the negation comes after the keyword, so a subclass that appends Null
			// produces x Is Not Null.
			if (HaveNot)
			{
				builder.Space();
				builder.WriteKeyword("Not");
			}
		}
	}

	public class SQLExpressionIsFalse : SQLExpressionIs
	{
		public SQLExpressionIsFalse(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionIsFalse(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteKeyword("False");
		}

	}

	public class SQLExpressionIsNull : SQLExpressionIs
	{
		public SQLExpressionIsNull(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionIsNull(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteKeyword("Null");
		}
	}

	/// <summary>
	/// Derives from SQLExpressionOperation rather than SQLExpressionIs, so it has no HaveNot and
	/// writes IsNull as a single keyword after the left part.
	/// </summary>
	public class SQLExpressionIsNullOp : SQLExpressionOperation
	{
		public SQLExpressionIsNullOp(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionIsNullOp(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteKeyword("IsNull");
		}
	}

	public class SQLExpressionIsTrue : SQLExpressionIs
	{
		public SQLExpressionIsTrue(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionIsTrue(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteKeyword("True");
		}
	}

	public class SQLExpressionIsUnknown : SQLExpressionIs
	{
		public SQLExpressionIsUnknown(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionIsUnknown(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteKeyword("Unknown");
		}
	}
}
