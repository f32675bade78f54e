/*
 * A FROM source that names a variable, stored as a registered identifier field. Alias, join and
 * column loading come from SQLFromSource, so columns are fetched by the base server query unless
 * in offline mode.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents variable as a data source for SQLSelect
    /// </summary>
    public class SQLFromVariable : SQLFromSource
    {
        public AstTokenIdentifier FromVar;

        public SQLFromVariable(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.GetASTFields"/>
        /// <param name="l">List of AST Fields</param>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromVariable).GetField("FromVar", Helpers.FieldFlags));
        }

        /// <see cref="AstNode.BuildExpression"/>
        /// <param name="builder">Class that build the SQL statement</param>
        /// <param name="format">Format of the SQL statement</param>
        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Written as the bare identifier, with no @@ prefix as used by SQLExpressionVariable.
            this.BuildASTField(this.FromVar, builder, format);
        }
    }
}
