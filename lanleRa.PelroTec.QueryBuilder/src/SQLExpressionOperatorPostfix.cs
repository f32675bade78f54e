/*
 * Renders a postfix operation by writing the operand through the base and then the operator, if
 * one is set.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionOperatorPostfix: SQLExpressionOperator 
	{
		public SQLExpressionOperatorPostfix(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionOperatorPostfix(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression) 
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			// No space is written before the operator.
			if (this.OperatorObj != null)
			{
				this.OperatorObj.BuildSQL(builder, format);
			}			
		}
	}
}
