/*
 * Renders the Informix bracket substring form: the output produced by the base class followed by
 * [First,Last], with Assign copying both bounds after the base state.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class InformixSQLSubstringOperator : SQLExpressionOperation
    {
        /// <summary>
        /// First and Last are kept as text and written as numbers exactly as stored. With First "1"
        /// and Last "3" the bracket reads [1,3].
        /// </summary>
        public string First;
        public string Last;

        #region Constructors

        public InformixSQLSubstringOperator(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public InformixSQLSubstringOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
        {
        }

        #endregion
        #region Assign

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is InformixSQLSubstringOperator)
            {
                First = ((InformixSQLSubstringOperator)source).First;
                Last = ((InformixSQLSubstringOperator)source).Last;
            }
        }

        #endregion

        #region BuildSQLDirect

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);

            // No spaces are written, so the bracket follows the operand's text directly.
            builder.WriteSymbol("[");
            builder.WriteNumber(First);
            builder.WriteSymbol(",");
            builder.WriteNumber(Last);
            builder.WriteSymbol("]");

        }

        #endregion

    }
}
