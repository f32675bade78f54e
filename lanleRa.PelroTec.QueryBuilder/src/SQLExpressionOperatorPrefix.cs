/*
 * Renders a prefix operation: a space and the operator come first, then the operand written by the
 * base class.
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionOperatorPrefix: SQLExpressionOperator
	{
		public SQLExpressionOperatorPrefix(BaseSQLContext sqlContext): base(sqlContext) 
		{
		}

		public SQLExpressionOperatorPrefix(BaseSQLContext sqlContext, String operatorName): base(sqlContext, operatorName)
		{
		}

		public SQLExpressionOperatorPrefix(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj): base (sqlContext, lExpression, operatorObj) 
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// When OperatorObj is null, only the base output is written, with no leading space.
			if (this.OperatorObj != null)
			{
				builder.Space();
				this.OperatorObj.BuildSQL(builder, format);
			}
			base.BuildSQLDirect(builder, format);
		}
	}
}
