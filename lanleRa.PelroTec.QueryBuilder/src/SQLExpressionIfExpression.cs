/*
 * Renders a conditional as If condition Then expression, an optional Else expression, and EndIf.
 * Each part is built through BuildASTField with its fourth argument set to true. The Else part is
 * left out when ElseExpression is null.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionIfExpression : SQLExpressionItem
    {
        public SQLExpressionItem Condition;
        public SQLExpressionItem ElseExpression;
        public SQLExpressionItem ThenExpression;

        public SQLExpressionIfExpression(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder Builder, SQLBuilderSelectFormat Format)
        {
            Builder.WriteKeyword("If");
            Builder.Space();
            this.BuildASTField(this.Condition, Builder, Format, true);
            Builder.WriteKeyword("Then");
            Builder.Space();
            this.BuildASTField(this.ThenExpression, Builder, Format, true);
            if (this.ElseExpression != null)
            {
                Builder.WriteKeyword("Else");
                Builder.Space();
                this.BuildASTField(this.ElseExpression, Builder, Format, true);
            }
            // EndIf is written whether or not an Else part was present.
            Builder.WriteKeyword("EndIf");
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // base.GetType() returns the runtime type, so the lookup runs on the actual class,
            // which may be a subclass; these public fields are still found there. Registration
            // order is Condition, Then, Else, not the declaration order.
            l.Add(base.GetType().GetField("Condition", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
            l.Add(base.GetType().GetField("ThenExpression", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
            l.Add(base.GetType().GetField("ElseExpression", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
