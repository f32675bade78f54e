/*
 * Renders IS tests after an operand. SQLExpressionIs writes the operand through its base, then Is,
 * then Not when HaveNot is set. Each subclass appends one keyword, so SQLExpressionIsNull with
 * HaveNot set gives <operand> Is Not Null. SQLExpressionIsNullOp stands apart: it derives from
 * SQLExpressionOperation, has no HaveNot, and writes the single keyword IsNull after its operand.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionIs: SQLExpressionLogicalOperation 
	{
		/// <summary>
		/// IS [NOT] NULL | TRUE | FALSE | UNKNOWN
		/// </summary>
		public bool HaveNot;

		public SQLExpressionIs(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionIs(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public override void Assign(object source)
		{
			base.Assign(source);
			// Only HaveNot is added to what the base copies; a source of another type leaves the
			// current HaveNot unchanged.
			if (source is SQLExpressionIs)
			{
				this.HaveNot = ((SQLExpressionIs)source).HaveNot;
			}
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteKeyword("Is");
			// Not comes right after Is and before the subclass keyword, so the order is Is Not
			// Null and never Is Null Not.
			if (this.HaveNot)
			{
				builder.Space();
				builder.WriteKeyword("Not");
			}
		}
	}
	
	public class SQLExpressionIsNull: SQLExpressionIs
	{
		public SQLExpressionIsNull(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionIsNull(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The base has already written Is and any Not, so only a space and the final keyword
			// are added here.
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteKeyword("Null");
		}
	}

	public class SQLExpressionIsTrue: SQLExpressionIs
	{
		public SQLExpressionIsTrue(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionIsTrue(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteKeyword("True");
		}
	}

	public class SQLExpressionIsFalse: SQLExpressionIs
	{
		public SQLExpressionIsFalse(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionIsFalse(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder Builder, SQLBuilderSelectFormat Format)
		{
			base.BuildSQLDirect(Builder, Format);
			Builder.Space();
			Builder.WriteKeyword("False");
		}
	}

	public class SQLExpressionIsUnknown: SQLExpressionIs
	{
		public SQLExpressionIsUnknown(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionIsUnknown(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder Builder, SQLBuilderSelectFormat Format)
		{
			base.BuildSQLDirect(Builder, Format);
			Builder.Space();
			Builder.WriteKeyword("Unknown");
		}
	}

	public class SQLExpressionIsNullOp: SQLExpressionOperation 
	{
		public SQLExpressionIsNullOp(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionIsNullOp(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base (sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// Unlike the IS subclasses, no Is keyword comes before this one, and there is no
			// negated form.
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteKeyword("IsNull");
		}
	}
}
