/*
 * Base for expression nodes that wrap one subquery. It registers the SubQuery field in the AST
 * field list so code that walks registered fields reaches the subquery, and it reports the node as
 * a logical expression.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Collections.Generic;

    /// <summary>
    /// Represent expression AST item
    /// </summary>
    public class SQLExpressionSubQueryOperation : SQLExpressionItem
    {
        /// <summary>
        /// Operation subquery
        /// </summary>
        public SQLSubSelectStatement SubQuery;

        public SQLExpressionSubQueryOperation(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // SubQuery is added after the base class's fields, so it comes last in the registered
            // field order.
            l.Add(typeof(SQLExpressionSubQueryOperation).GetField("SubQuery", Helpers.FieldFlags));
        }

        /// <summary>
        /// Always true for this class and for any subclass that does not override it, such as the
        /// Singular node.
        /// </summary>
        public override bool IsLogical()
        {
            return true;
        }

    }
}
