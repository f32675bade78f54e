/*
 * Renders an alias as the As keyword, a space, then the alias identifier, where the base class
 * writes only the identifier.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLAliasObjectAsAlias : SQLAliasObjectAlias
    {
        public SQLAliasObjectAsAlias(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("As");
            builder.Space();
            BuildASTField(Alias, builder, format);
        }
    }
}
