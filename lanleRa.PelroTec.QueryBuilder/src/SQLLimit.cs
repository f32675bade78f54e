/*
 * Stores a row count and writes it as a Limit clause, which starts on a new line or after a space
 * depending on the format.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLLimit : AstNode
    {
        public int Limit;

        public SQLLimit(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <summary>
        /// Only another SQLLimit supplies the value; any other source leaves Limit unchanged.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLLimit)
            {
                this.Limit = ((SQLLimit) source).Limit;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.NewLineOrSpace(format.MainPartsFromNewLine);
            builder.WriteKeyword("Limit");
            builder.Space();
            builder.AddIndent(format.IndentInPart);
            // Written as a decimal number with no range check, so a zero or negative value is
            // written as it is.
            builder.WriteNumber(this.Limit.ToString());
            builder.EndIndent();
        }
    }
}
