/*
 * Writes a standalone "Offset n" clause after the base node's output, starting on a new line or
 * after a space as the format asks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLOffset : AstNode
    {
        public int Offset;

        public SQLOffset(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLOffset)
                Offset = ((SQLOffset) source).Offset;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            builder.NewLineOrSpace(format.MainPartsFromNewLine);
            builder.WriteKeyword("Offset");
            // Three spaces separate the keyword and the number, so Offset 20 is written as "Offset
            // 20", with the number indented by IndentInPart.
            builder.Space(3);
            builder.AddIndent(format.IndentInPart);
            builder.WriteNumber(Offset.ToString());
            builder.EndIndent();
        }
    }
}
