/*
 * Expression node for a variable reference. It stores the name as a registered identifier field
 * and writes it with the @@ symbol in front.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Collections.Generic;

    /// <summary>
    /// Variable
    /// </summary>
    public class SQLExpressionVariable : SQLExpressionItem
    {
        public AstTokenIdentifier Variable;

        public SQLExpressionVariable(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionVariable).GetField("Variable", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The prefix is written as a literal symbol, and the name is then built by its own
            // identifier node with the caller's format.
            builder.WriteSymbol("@@");
            this.BuildASTField(this.Variable, builder, format);
        }
    }
}
