/*
 * Renders the three DB2 cursor-intent clauses that can close a select: For Update with an optional
 * Of list, For Read Only and For Fetch Only. Each class writes its keywords straight to the
 * SQLBuilder in its BuildSQLDirect override and declares no fields of its own.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SQLForUpdateClause : AstNodeWithList
    {
        #region Constructors/Destructors

        public DB2SQLForUpdateClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields

        #endregion

        #region Properties

        #endregion

        #region Methods

        /// <summary>
        /// Writes "For Update", and only when the list holds items appends "Of" and each item in
        /// list order. Every item but the first gets a comma and a space in front, so with two
        /// items a and b the result is "For Update Of a, b".
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("For");
            builder.Space();
            builder.WriteKeyword("Update");

            if (Count > 0)
            {
                builder.Space();
                builder.WriteKeyword("Of");
                builder.Space();

                for (int i = 0; i < Count; i++)
                {
                    // The separator goes before each later item rather than after each item, so no
                    // trailing comma is left after the last one.
                    if (i > 0)
                    {
                        builder.WriteSymbol(",");
                        builder.Space();
                    }

                    Items[i].BuildSQL(builder, format);
                }
            }
        }
        #endregion
    }

    public class DB2SQLForReadOnlyClause : AstNode
    {
        #region Constructors/Destructors

        public DB2SQLForReadOnlyClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields

        #endregion

        #region Properties

        #endregion

        #region Methods

        /// <summary>
        /// Fixed text with no fields to consult: always emits "For Read Only".
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("For");
            builder.Space();
            builder.WriteKeyword("Read");
            builder.Space();
            builder.WriteKeyword("Only");
        }
        #endregion
    }


    public class DB2SQLForFetchOnlyClause : AstNode
    {
        #region Constructors/Destructors

        public DB2SQLForFetchOnlyClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields

        #endregion

        #region Properties

        #endregion

        #region Methods

        /// <summary>
        /// Fixed text with no fields to consult: always emits "For Fetch Only".
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("For");
            builder.Space();
            builder.WriteKeyword("Fetch");
            builder.Space();
            builder.WriteKeyword("Only");
        }
        #endregion
    }
}
