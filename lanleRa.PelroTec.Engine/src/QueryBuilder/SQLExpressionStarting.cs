/*
 * Renders a Firebird STARTING predicate. It writes the inherited output, then an optional Not, the
 * Starting keyword, an optional With and the right operand, so with both flags set and a right
 * operand 'A' the text reads "... Not Starting With 'A'".
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLExpressionStarting : SQLExpressionOperationExpression
    {
        /// <summary>
        /// When true, Not is written before Starting. Assign copies both flags, so a copied node
        /// renders the same text.
        /// </summary>
        public bool HaveNot;
        public bool HaveWith;

        #region Constructors

        public SQLExpressionStarting(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLExpressionStarting(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
        {
        }

        #endregion

        #region Assign

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLExpressionStarting)
            {
                HaveNot = ((SQLExpressionStarting)source).HaveNot;
                HaveWith = ((SQLExpressionStarting)source).HaveWith;
            }
        }

        #endregion

        #region BuildSQLDirect

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            
            if (HaveNot) {
                builder.Space();
                builder.WriteKeyword("Not");
            }

            builder.Space();
            builder.WriteKeyword("Starting");
            if (HaveWith) {
                builder.Space();
                builder.WriteKeyword("With");
            }            
            builder.Space();

            // A space is always written after the keyword, so when there is no right operand the
            // output ends in that space.
            if (RExpression != null)
            {
                RExpression.BuildSQL(builder, format);
            }
        }

        #endregion
    }
}
