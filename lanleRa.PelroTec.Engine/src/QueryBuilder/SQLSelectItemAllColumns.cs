/*
 * Select list entry for all columns, written as a bare "*" with no prefix or spacing.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLSelectItemAllColumns : SQLSelectItem
    {
        public SQLSelectItemAllColumns(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("*");
        }
    }
}
