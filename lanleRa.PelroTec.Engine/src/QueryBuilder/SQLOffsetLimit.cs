/*
 * Adds an Offset value to the inherited Limit and writes the comma form "Limit offset, limit".
 * Assign copies Offset after the base Assign has run.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLOffsetLimit : SQLLimit
    {
        public int Offset;

        public SQLOffsetLimit(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLOffsetLimit)
                Offset = ((SQLOffsetLimit) source).Offset;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.NewLineOrSpace(format.MainPartsFromNewLine);
            builder.WriteKeyword("Limit");
            builder.Space();
            builder.AddIndent(format.IndentInPart);
            // Offset comes before the comma: Offset 20 with Limit 10 gives "Limit 20, 10", the
            // reverse of the order SQLLimitOffset writes.
            builder.WriteNumber(Offset.ToString());
            builder.WriteSymbol(",");
            builder.Space();
            builder.WriteNumber(Limit.ToString());
            builder.EndIndent();
        }
    }
}
