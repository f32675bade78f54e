/*
 * Represents an Overlaps condition between two ranges, each given as a begin and an end
 * expression. The four operands are registered by reflection as AST fields and written in a fixed
 * layout. The node reports itself as logical, so it can stand where a condition is expected.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLExpressionOverlaps : SQLExpressionItem
    {
        public SQLExpressionItem LeftBegin;
        public SQLExpressionItem LeftEnd;
        public SQLExpressionItem RightBegin;
        public SQLExpressionItem RightEnd;

        public SQLExpressionOverlaps(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Each lookup uses the field's name as a string, so these strings must stay in step with
        /// the four public fields above.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionOverlaps).GetField("LeftBegin",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
            l.Add(typeof(SQLExpressionOverlaps).GetField("LeftEnd",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
            l.Add(typeof(SQLExpressionOverlaps).GetField("RightBegin",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
            l.Add(typeof(SQLExpressionOverlaps).GetField("RightEnd",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
        }

        /// <summary>
        /// Operands are written as two parenthesized pairs with a comma and no space inside each
        /// pair. For example, begins a and c with ends b and d give "(a,b) Overlaps (c,d)".
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("(");
            BuildASTField(LeftBegin, builder, format);
            builder.WriteSymbol(",");
            BuildASTField(LeftEnd, builder, format);
            builder.WriteSymbol(")");
            builder.Space();
            builder.WriteKeyword("Overlaps");
            builder.Space();
            builder.WriteSymbol("(");
            BuildASTField(RightBegin, builder, format);
            builder.WriteSymbol(",");
            BuildASTField(RightEnd, builder, format);
            builder.WriteSymbol(")");
        }

        public override bool IsLogical()
        {
            return true;
        }
    }
}
