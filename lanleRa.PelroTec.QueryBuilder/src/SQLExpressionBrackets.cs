/*
 * Wraps an inner expression in parentheses when rendering SQL, both in direct form and in the
 * cosmetic form, where nested conditions can be indented. Remove, restore and search calls pass
 * through to the contained LExpression, so the bracket node stays out of the way of those tree
 * operations.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionBrackets: SQLExpressionExpressionItem 
	{
		public SQLExpressionBrackets(BaseSQLContext sqlContext) : base(sqlContext) 
		{
		}

		public SQLExpressionBrackets(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base (sqlContext, lExpression) 
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteSymbol("(");
			base.BuildSQLDirect(builder, format);
			builder.WriteSymbol(")");
		}

		/// <summary>
		/// Delegates to the contained expression instead of acting on this node; nothing happens
		/// when LExpression is null.
		/// </summary>
		public override void RemoveLExpression(SQLExpressionItem e)
		{
			if (this.LExpression != null)
			{
				this.LExpression.RemoveLExpression(e);
			}
		}

		public override void RestoreLExpression(SQLExpressionItem e)
		{
			if (this.LExpression != null)
			{
				this.LExpression.RestoreLExpression(e);
			}
		}

		public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
		{
			if (this.LExpression != null)
			{
				// The inner result replaces LExpression while this node is returned, so the
				// brackets stay around whatever the inner search yields.
				this.LExpression = this.LExpression.FindExpressionItem(out ei);
			}
			else
			{
				ei = null;
			}
			return this;
		}

		public override void BuildSQLCosmetic(SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
		{			
			builder.WriteSymbol("(");
			// AddIndent and EndIndent are guarded by the same test, so they stay paired.
			if (format.IndentNestedConditions > 0)
			{				
				builder.AddIndent(format.IndentNestedConditions);
			}
			if (this.LExpression != null)
			{
				this.LExpression.BuildSQLCosmetic(builder, selectFormat, format, level + 1);
			}
			if (format.IndentNestedConditions > 0)
			{
				builder.EndIndent();
			}
			builder.WriteSymbol(")");
		}
	}
}
