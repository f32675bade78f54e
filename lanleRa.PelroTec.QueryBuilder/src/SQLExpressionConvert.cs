/*
 * Renders a type cast in Convert(type, expression[, style]) form. The target type comes from
 * CastToType, the middle part from the base type-cast rendering, and the style number is added
 * only when Style is set. Style joins the base AST fields in GetASTFields.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionConvert : SQLExpressionTypeCast
    {
        public AstTokenNumber Style;

        public SQLExpressionConvert(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Convert");
            builder.WriteSymbol("(");
            this.BuildASTField(this.CastToType, builder, format);
            builder.WriteSymbol(",");
            // The base class output fills the slot between the first comma and the optional style.
            base.BuildSQLDirect(builder, format);
            if (this.Style != null)
            {
                builder.WriteSymbol(",");
                this.Style.BuildSQL(builder, format);
            }
            builder.WriteSymbol(")");
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionConvert).GetField("Style", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
