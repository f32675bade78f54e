/*
 * Operation node for a type cast. It adds only the target type, CastToType, to the registered AST
 * fields and leaves the operand and SQL writing to SQLExpressionOperation.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Collections.Generic;

    /// <summary>
    /// Denotes type cast
    /// </summary>
    public class SQLExpressionTypeCast : SQLExpressionOperation
    {
        /// <summary>
        /// Cast operation target expression data type
        /// </summary>
        public SQLType CastToType;

        public SQLExpressionTypeCast(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Hands the operand expression to the base operation constructor.
        /// </summary>
        public SQLExpressionTypeCast(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext, lExpression)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Added after the base fields, so field walks reach the operand fields before the
            // target type.
            l.Add(typeof(SQLExpressionTypeCast).GetField("CastToType", Helpers.FieldFlags));
        }
    }
}
