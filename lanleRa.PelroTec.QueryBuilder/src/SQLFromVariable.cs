/*
 * A FROM source holding a variable, rendered by writing only its FromVar identifier token.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLFromVariable : SQLFromSource
    {
        public AstTokenIdentifier FromVar;

        public SQLFromVariable(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // Registers FromVar after the base fields; the name string must match the field.
            l.Add(typeof(SQLFromVariable).GetField("FromVar", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public override void BuildExpression(SQLBuilder Builder, SQLBuilderSelectFormat Format)
        {
            BuildASTField(FromVar, Builder, Format);
        }
    }
}
