namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Containing expression
    /// </summary>
    public class SQLExpressionContaining : SQLExpressionOperationExpression
    {
        /// <summary>
        /// Have Not
        /// </summary>
        public bool HaveNot;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sqlContext">SQL context</param>
        public SQLExpressionContaining(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Use this constructor for set expression factory with base SQLExpression
        /// </summary>
        /// <param name="sqlContext">SQL contrext</param>
        /// <param name="lExpression">Left expression</param>
        public SQLExpressionContaining(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
            : base(sqlContext, lExpression)
        {
        }

        /// <summary>
        /// Assign
        /// </summary>
        /// <param name="source">Source</param>
        public override void Assign(object source)
        {
            base.Assign(source);
            // A source of another type leaves this node's HaveNot unchanged; only what the base
            // copies is taken.
            if (source is SQLExpressionContaining)
                HaveNot = ((SQLExpressionContaining) source).HaveNot;
        }

        /// <summary>
        /// Build SQL
        /// </summary>
        /// <param name="builder">SQL builder</param>
        /// <param name="format">SQL format</param>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The keywords follow whatever the base writes, so this call must come first.
            base.BuildSQLDirect(builder, format);
            // With HaveNot set the output reads "... Not Containing x"; otherwise it reads "...
            // Containing x".
            if (HaveNot)
            {
                builder.Space();
                builder.WriteKeyword("Not");
            }
            builder.Space();
            builder.WriteKeyword("Containing");
            builder.Space();
            // The trailing space is written even without a right operand, which is then left out.
            if (RExpression != null)
                RExpression.BuildSQL(builder, format);
        }
    }
}
