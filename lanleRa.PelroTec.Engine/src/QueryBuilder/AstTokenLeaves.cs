/*
 * Token leaves that differ from AstToken only in how the builder writes them: keywords follow the
 * builder's keyword case, strings, numbers and symbols are written as given. AstTokenList is a
 * list of such tokens.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Each of the four leaf types hands its Token text to a single SQLBuilder write method and
    /// does not read the format argument, so all per-kind formatting happens inside the builder.
    /// AstTokenList narrows a node list to tokens by setting MinNodeClass in its constructor and
    /// re-declaring the indexer with the AstToken type.
    /// </summary>
    public class AstTokenKeyword : AstToken
    {
        public AstTokenKeyword(BaseSQLContext sqlContext) : base(sqlContext) { }
        public AstTokenKeyword(BaseSQLContext sqlContext, string token) : base(sqlContext, token) { }

        /// <summary>
        /// The format argument is not read here, nor in the other three leaf overrides below.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword(Token);
        }
    }

    public class AstTokenString : AstToken
    {
        public AstTokenString(BaseSQLContext sqlContext) : base(sqlContext) { }
        public AstTokenString(BaseSQLContext sqlContext, string token) : base(sqlContext, token) { }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteString(Token);
        }
    }

    public class AstTokenNumber : AstToken
    {
        public AstTokenNumber(BaseSQLContext sqlContext) : base(sqlContext) { }
        public AstTokenNumber(BaseSQLContext sqlContext, string token) : base(sqlContext, token) { }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteNumber(Token);
        }
    }

    public class AstTokenSymbol : AstToken
    {
        public AstTokenSymbol(BaseSQLContext sqlContext) : base(sqlContext) { }
        public AstTokenSymbol(BaseSQLContext sqlContext, string token) : base(sqlContext, token) { }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol(Token);
        }
    }

    public class AstTokenList : AstNodeWithList
    {
        public AstTokenList(BaseSQLContext sqlContext) : base(sqlContext)
        {
            MinNodeClass = typeof(AstToken);
        }

        /// <summary>
        /// This hides the base indexer, so it applies only when the static type is AstTokenList.
        /// Reads cast to AstToken, so an element of another class throws InvalidCastException, and
        /// a null element reads as null.
        /// </summary>
        public new AstToken this[int index]
        {
            get { return (AstToken)base[index]; }
            set { base[index] = value; }
        }
    }
}
