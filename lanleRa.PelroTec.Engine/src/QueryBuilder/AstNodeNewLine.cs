/*
 * A leaf node whose only output is a line break from the SQL builder; it holds no children, and
 * Clone returns the same type.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AstNodeNewLine : AstNode
    {
        public AstNodeNewLine(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public AstNodeNewLine Clone(BaseSQLContext sqlContext)
        {
			return (AstNodeNewLine)base.Clone(sqlContext);
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.NewLine();
        }
    }
}
