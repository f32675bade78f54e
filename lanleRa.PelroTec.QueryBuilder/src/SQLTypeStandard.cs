/*
 * Renders a standard data type by writing its Tokens list unchanged. A null list writes nothing,
 * so the type adds no text to the output.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLTypeStandard : SQLType
    {
        public AstNodeWithList Tokens;

        public SQLTypeStandard(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.Tokens != null)
            {
                this.Tokens.BuildSQL(builder, format);
            }
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Tokens is the only field this class adds to the AST field list.
            l.Add(typeof(SQLTypeStandard).GetField("Tokens", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
