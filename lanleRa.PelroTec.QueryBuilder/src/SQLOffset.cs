/*
 * Stores a row offset and writes it as an Offset clause after the base class's output.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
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
            // Only another SQLOffset supplies the value; any other source leaves Offset unchanged.
            if (source is SQLOffset)
            {
                this.Offset = ((SQLOffset) source).Offset;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The base rendering runs before the keyword; SQLLimit writes only its own clause.
            base.BuildSQLDirect(builder, format);
            builder.NewLineOrSpace(format.MainPartsFromNewLine);
            builder.WriteKeyword("Offset");
            // Passes 3 to Space, while SQLLimit calls Space with no argument after its keyword.
            builder.Space(3);
            builder.AddIndent(format.IndentInPart);
            builder.WriteNumber(this.Offset.ToString());
            builder.EndIndent();
        }
    }
}
