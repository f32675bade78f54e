namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Expression with two operands and other type
    /// </summary>
    public class SQLExpressionOperationExpression : SQLExpressionOperation
    {
        /// <summary>
        /// Right expression
        /// </summary>
        public SQLExpressionItem RExpression;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sqlContext">SQL context</param>
        public SQLExpressionOperationExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Use this constructor for set expression factory with base SQLExpression
        /// </summary>
        /// <param name="sqlContext">SQL context</param>
        /// <param name="lExpression">Left expression</param>
        public SQLExpressionOperationExpression(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext, lExpression)
        {
        }

        /// <summary>
        /// Use this constructor for set expression factory with base SQLExpression and right expression
        /// </summary>
        /// <param name="sqlContext">SQL context</param>
        /// <param name="lExpression">Left expression</param>
        /// <param name="rExpression">Right expression</param>
        public SQLExpressionOperationExpression(BaseSQLContext sqlContext, SQLExpressionItem lExpression,
                                                SQLExpressionItem rExpression)
            : base(sqlContext, lExpression)
        {
            // Only this constructor sets the right operand; the others leave it null, which the
            // SQL writers in derived classes skip.
            RExpression = rExpression;
        }

        /// <summary>
        /// Return fields list for AST
        /// </summary>
        /// <param name="l">Fields list</param>
        protected override void GetASTFields(AstFieldList l)
        {
            // Base fields are added first, so RExpression always comes last in the list.
            base.GetASTFields(l);
            // The field is looked up by its name string, so renaming RExpression makes GetField
            // return null. The declaring type is named explicitly, so derived nodes report this
            // same field.
            l.Add(typeof (SQLExpressionOperationExpression).GetField("RExpression"));
        }
    }
}
