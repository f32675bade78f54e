/*
 * A token that is written through the builder's WriteBuiltin instead of WriteIdentifier; storage,
 * copying and cloning come from AstToken.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AstTokenBuiltin : AstToken
    {
        public AstTokenBuiltin(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public AstTokenBuiltin(BaseSQLContext sqlContext, string token):
            base(sqlContext, token)
        {
        }

		public AstTokenBuiltin Clone(BaseSQLContext sqlContext)
		{
			return (AstTokenBuiltin)base.Clone(sqlContext);
		}

		/// <summary>
		/// Only the writing call differs from AstToken.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteBuiltin(this.Token);
        }
    }
}
