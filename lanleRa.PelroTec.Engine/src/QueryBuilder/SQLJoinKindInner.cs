/*
 * Inner join kind, written as Join with an optional Inner in front. Whether Inner appears depends
 * on the Inner flag, the builder's setting and the dialect.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLJoinKindInner : SQLJoinKind
    {
        public bool Inner;

        public SQLJoinKindInner(BaseSQLContext sqlContext) : base(sqlContext)
        {
            // Defaults to true, so a new node writes Inner unless the builder skips it.
            this.Inner = true;
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLJoinKindInner)
                this.Inner = ((SQLJoinKindInner)source).Inner;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Inner is written when the flag is set and the builder does not use SkipIfPossible,
            // when the dialect requires it, or when the builder uses PrintAlways. With
            // SkipIfPossible and a dialect that does not require it, only Join is written even
            // when the flag is true.
            if ((this.Inner && (builder.InnerKeywordInLinks != SkipKeywordMode.SkipIfPossible)) ||
                ((this.SQLContext.SyntaxProvider != null) && this.SQLContext.SyntaxProvider.IsInnerKeywordInLinksMandatory()) ||
                (builder.InnerKeywordInLinks == SkipKeywordMode.PrintAlways))
            {
                builder.WriteKeyword("Inner");
                builder.Space();
            }
            builder.WriteKeyword("Join");
        }
    }
}
