/*
 * Renders a Group By item list and its keywords. Each comma is followed by a space or a line
 * break, depending on the GroupByFormat settings of the select format.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLGroupByList : SQLExpressionList
    {
        public SQLGroupByList(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            AstNodeWithList zeroSpan = new AstNodeWithList(SQLContext);
            zeroSpan.AddSymbol(",");

            // When NewLineAfterItem is set, every comma is followed by a line break instead of a
            // space, putting each grouping item on its own line.
            if (format.GroupByFormat.NewLineAfterItem)
                zeroSpan.AddNewLine();
            else
                zeroSpan.AddSpace();

            BuildList(builder, format, zeroSpan);
            zeroSpan.Dispose();
        }

        /// <summary>
        /// Writes only "Group By"; the builder and format parameters have no other effect here.
        /// </summary>
        public void BuildGroupByKeywords(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Group");
            builder.Space();
            builder.WriteKeyword("By");
        }
    }
}
