/*
 * Renders a system variable as the "@@" symbol immediately followed by the Variable identifier,
 * with no space between them. Variable is the single AST field this class registers.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionVariable : SQLExpressionItem
    {
        public AstTokenIdentifier Variable;

        public SQLExpressionVariable(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder Builder, SQLBuilderSelectFormat Format)
        {
            // The prefix is written unconditionally, before Variable is built.
            Builder.WriteSymbol("@@");
            this.BuildASTField(this.Variable, Builder, Format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionVariable).GetField("Variable", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
