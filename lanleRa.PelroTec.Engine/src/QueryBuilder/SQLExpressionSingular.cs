/*
 * Writes a subquery operation as the keyword Singular followed by the subquery in parentheses. The
 * subquery uses the builder's format for subqueries inside expressions, not the caller's format.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Singular
    /// </summary>
    public class SQLExpressionSingular : SQLExpressionSubQueryOperation
    {
        public SQLExpressionSingular(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Singular");
            builder.WriteSymbol("(");
            this.BuildASTField(this.SubQuery, builder, builder.ExpressionsSubQueryFormat);
            builder.WriteSymbol(")");
        }
    }
}
