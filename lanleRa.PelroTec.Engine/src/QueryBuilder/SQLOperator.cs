/*
 * Holds an operator as raw text and writes it unchanged as a symbol; both constructors and Assign
 * only set OperatorName.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLOperator : AstNode
    {
        #region fields

        public string OperatorName;

        #endregion

        #region ctors

        public SQLOperator(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLOperator(BaseSQLContext sqlContext, string operatorName) : base(sqlContext)
        {
            OperatorName = operatorName;
        }

        #endregion

        #region public

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLOperator)
                OperatorName = ((SQLOperator) source).OperatorName;
        }

        /// <summary>
        /// No spaces are added around the symbol, so the nodes around it must supply any spacing.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol(OperatorName);
        }

        #endregion
    }
}
