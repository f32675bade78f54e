/*
 * Renders an infix operation. The left operand and the operator come from SQLExpressionOperator,
 * and this class adds the right operand RExpression, writing left, operator and right separated by
 * spaces. RExpression is registered as an AST field by reflection. IsLogical asks the context's
 * syntax provider for its comparison operators and reports whether this node's operator is one of
 * them.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionOperatorBinary: SQLExpressionOperator
	{
		public SQLExpressionItem RExpression;

		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, String operatorName): base(sqlContext, operatorName)
		{
		}

		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression, String operatorName): base(sqlContext, lExpression, operatorName)
		{
		}

		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj): base(sqlContext, lExpression, operatorObj)
		{
		}

		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj, SQLExpressionItem rExpression): base(sqlContext, lExpression, operatorObj)
		{
			// Only this constructor sets the right operand; the others leave RExpression null
			// until it is assigned.
			this.RExpression = rExpression;
		}	
		
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionOperatorBinary).GetField("RExpression", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			builder.Space();
			BuildASTField(this.OperatorObj, builder, format);
			builder.Space(2);
			BuildASTField(this.RExpression, builder, format);			
		}

		public override bool IsLogical()
		{
            List<string> operators = new List<string>();
			this.SQLContext.SyntaxProvider.GetComparisonOperators(operators);
			// List.IndexOf uses default string equality, so the operator name must match a listed
			// operator exactly, including case; if "=" is listed, an "=" operator returns true.
			return (operators.IndexOf(this.OperatorObj.OperatorName) != -1);
		}

	}
}
