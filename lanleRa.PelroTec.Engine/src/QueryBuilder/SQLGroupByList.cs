/*
 * Writes a GROUP BY expression list, separating items with a comma followed by a new line or a
 * space as the format says. The keywords are written separately by BuildGroupByKeywords, so
 * callers decide where they go.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Represents the GROUP BY list
    /// </summary>
    public class SQLGroupByList : SQLExpressionList
    {
        public SQLGroupByList(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            AstNodeWithList lst = new AstNodeWithList(this.SQLContext);
            lst.AddSymbol(",");
            // With NewLineAfterItem false the list reads a, b, c; with it true, each item after a
            // comma starts a new line.
            if (format.GroupByFormat.NewLineAfterItem)
                lst.AddNewLine();
            else
                lst.AddSpace();
            this.BuildList(builder, format, lst);
            lst.Dispose();
        }

        /// <summary>
        /// Writes only Group By, with no items and no trailing space.
        /// </summary>
        public void BuildGroupByKeywords(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Group");
            builder.Space();
            builder.WriteKeyword("By");
        }
    }
}
