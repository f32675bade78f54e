namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Starting expression
    /// </summary>
    public class SQLExpressionStarting : SQLExpressionOperationExpression
    {
        /// <summary>
        /// Have not
        /// </summary>
        public bool HaveNot;

        /// <summary>
        /// Have with
        /// </summary>
        public bool HaveWith;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sqlContext">SQL context</param>
        public SQLExpressionStarting(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Use this constructor for set expression factory with base SQLExpression
        /// </summary>
        /// <param name="sqlContext">SQL context</param>
        /// <param name="lExpression">Left expression</param>
        public SQLExpressionStarting(BaseSQLContext sqlContext, SQLExpressionItem lExpression)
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
            // HaveNot and HaveWith are copied together, and only from another starting node; other
            // sources leave both unchanged.
            if (source is SQLExpressionStarting)
            {
                HaveNot = ((SQLExpressionStarting) source).HaveNot;
                HaveWith = ((SQLExpressionStarting) source).HaveWith;
            }
        }

        /// <summary>
        /// Build SQL
        /// </summary>
        /// <param name="builder">SQL builder</param>
        /// <param name="format">SQL format</param>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Base output comes first, and the keywords below are appended after it.
            base.BuildSQLDirect(builder, format);
            if (HaveNot)
            {
                builder.Space();
                builder.WriteKeyword("Not");
            }
            builder.Space();
            builder.WriteKeyword("Starting");
            // The flags are independent: both set give "Not Starting With x", and neither set
            // gives "Starting x".
            if (HaveWith)
            {
                builder.Space();
                builder.WriteKeyword("With");
            }
            // This space is written even when RExpression is null, in which case no right operand
            // follows.
            builder.Space();
            if (RExpression != null)
                RExpression.BuildSQL(builder, format);
        }
    }
}
