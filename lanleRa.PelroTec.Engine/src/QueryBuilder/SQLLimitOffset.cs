/*
 * Writes a paging clause in the form "Limit n Offset m", using the Limit and Offset values it
 * inherits in place of the comma form its base writes.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLLimitOffset : SQLOffsetLimit
    {
        public SQLLimitOffset(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.NewLineOrSpace(format.MainPartsFromNewLine);
            builder.WriteKeyword("Limit");
            builder.Space();
            builder.AddIndent(format.IndentInPart);
            // Limit comes first here, so Limit 10 with Offset 20 is written as "Limit 10 Offset
            // 20".
            builder.WriteNumber(Limit.ToString());
            builder.Space();
            builder.WriteKeyword("Offset");
            builder.Space();
            builder.WriteNumber(Offset.ToString());
            builder.EndIndent();
        }
    }
}
