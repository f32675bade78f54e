/*
 * Binary-style expression node that adds an SQLOperator to the left operand held by its base
 * class. The constructors accept the left expression, the operator object or only an operator
 * name, in several combinations. When a name is given, a new SQLOperator is created with that
 * OperatorName. No BuildSQLDirect is defined here, so rendering comes from the base class.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionOperator : SQLExpressionOperation
    {
        public SQLOperator OperatorObj;

        public SQLExpressionOperator(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLExpressionOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext)
        {
            this.LExpression = lExpression;
        }

        public SQLExpressionOperator(BaseSQLContext sqlContext, string operatorName) : base(sqlContext)
        {
            this.OperatorObj = new SQLOperator(sqlContext);
            this.OperatorObj.OperatorName = operatorName;
        }

        public SQLExpressionOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj) : base(sqlContext)
        {
            this.LExpression = lExpression;
            this.OperatorObj = operatorObj;
        }

        public SQLExpressionOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression, string operatorName) : base(sqlContext)
        {
            this.LExpression = lExpression;
            this.OperatorObj = new SQLOperator(sqlContext);
            this.OperatorObj.OperatorName = operatorName;
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // OperatorObj is appended after the fields registered by the base class.
            l.Add(typeof(SQLExpressionOperator).GetField("OperatorObj", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
