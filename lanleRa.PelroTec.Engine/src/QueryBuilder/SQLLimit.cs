/*
 * LIMIT clause with a fixed integer row count that Assign copies. It is written as Limit followed
 * by the number.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Represents instnaces of the LIMIT 20 type X SQL extensions
    /// </summary>
    public class SQLLimit : AstNode
    {
        public int Limit;

        public SQLLimit(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <see cref="AstNode.Assign"/>
        /// <param name="source">Expression to assign from</param>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLLimit)
                this.Limit = ((SQLLimit)source).Limit;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Whether a new line or a space comes before the keyword depends on
            // MainPartsFromNewLine.
            builder.NewLineOrSpace(format.MainPartsFromNewLine);
            builder.WriteKeyword("Limit");
            builder.Space();
            builder.AddIndent(format.IndentInPart);
            // The value is written as it is, with no range check; a Limit of 20 gives Limit 20.
            builder.WriteNumber(this.Limit.ToString());
            builder.EndIndent();
        }
    }
}
