/*
 * A leaf node that asks the SQL builder for a space, passing NewLineIndex through unchanged.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AstNodeSpace: AstNode
    {
        public int NewLineIndex;

        public AstNodeSpace(BaseSQLContext sqlContext): base(sqlContext)
        {
            // The context-only constructor defaults to 3, while the AstNodeWithList helpers
            // default to 2.
            NewLineIndex = 3;
        }

        public AstNodeSpace(BaseSQLContext sqlContext, int newLineIndex): base(sqlContext)
        {
            NewLineIndex = newLineIndex;
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            // Copied after base.Assign, which handles only Data, statistics and the registered
            // fields.
            if (source is AstNodeSpace)
                NewLineIndex = ((AstNodeSpace)source).NewLineIndex;
        }

        public AstNodeSpace Clone()
        {
			return (AstNodeSpace)Clone(SQLContext);

		}

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space(NewLineIndex);
        }
    }
}
