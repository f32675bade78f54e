/*
 * Holds an alias identifier token and writes just that token; BuildSQLDirect and BuildAliasName
 * produce the same output.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLAliasObjectAlias : AstNode
    {
        public AstTokenIdentifier Alias;

        public SQLAliasObjectAlias(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Adds Alias, looked up by reflection, after the base fields. The string must match
            // the field's name, or GetField returns null.
            l.Add(typeof(SQLAliasObjectAlias).GetField("Alias", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Alias, builder, format);
        }

        public void BuildAliasName(SQLBuilder Builder, SQLBuilderSelectFormat Format)
        {
            BuildASTField(Alias, Builder, Format);
        }
    }
}
