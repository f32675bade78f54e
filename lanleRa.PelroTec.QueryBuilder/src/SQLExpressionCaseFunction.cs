/*
 * Renders CASE expressions. SQLCaseFunctionItem writes a single "When test Then result" branch.
 * SQLExpressionCaseFunction writes "Case", its optional Value, each branch held in its item list,
 * an optional Else and "End". The branches and Else sit inside an indent that is opened after
 * "Case " and closed just before "End".
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// One WHEN branch; Test and Result are registered in GetASTFields in that order.
    /// </summary>
    public class SQLCaseFunctionItem : AstNode
    {
        public SQLExpressionItem Result;
        public SQLExpressionItem Test;

        public SQLCaseFunctionItem(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("When");
            builder.Space();
            this.BuildASTField(this.Test, builder, format);
            builder.Space();
            builder.WriteKeyword("Then");
            builder.Space();
            this.BuildASTField(this.Result, builder, format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLCaseFunctionItem).GetField("Test", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
            l.Add(typeof(SQLCaseFunctionItem).GetField("Result", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }

    public class SQLExpressionCaseFunction : SQLExpressionItemWithList
    {
        public SQLExpressionItem ElseExpression;
        public SQLExpressionItem Value;

        public SQLExpressionCaseFunction(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Case");
            builder.Space();
            // The indent is pushed here and popped just before End is written, so it covers Value,
            // every branch and the Else part.
            builder.AddIndent(format.IndentInPart);
            this.BuildASTField(this.Value, builder, format);
            // Count - 1 + 1 is simply Count. An empty list writes no When branches, so the output
            // is only Case, the optional Value and Else, and End.
            int num = this.Count - 1 + 1;
            for (int i = 0; i < num; i++)
            {
                builder.Space(0);
                this.Items[i].BuildSQL(builder, format);
                builder.GoodNewLinePos(0);
            }
            // The Else part is skipped when ElseExpression is null. Otherwise it gets the same
            // Space(0) and GoodNewLinePos(0) framing as each branch.
            if (this.ElseExpression != null)
            {
                builder.Space(0);
                builder.WriteKeyword("Else");
                builder.Space();
                this.ElseExpression.BuildSQL(builder, format);
                builder.GoodNewLinePos(0);
            }
            builder.Space(0);
            builder.EndIndent();
            builder.WriteKeyword("End");
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionCaseFunction).GetField("Value", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
            l.Add(typeof(SQLExpressionCaseFunction).GetField("ElseExpression", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
