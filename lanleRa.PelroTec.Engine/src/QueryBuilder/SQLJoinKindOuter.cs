/*
 * Shared base for left, right and full joins. It keeps the Outer flag, copies it in Assign, and
 * writes the optional Outer keyword for its subclasses.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Outer keyword
    /// Example:
    /// (left / right / full) outer join
    /// </summary>
    public class SQLJoinKindOuter : SQLJoinKind
    {
        /// <summary>
        /// Left at its default of false; the constructor does not set it, unlike Inner on
        /// SQLJoinKindInner.
        /// </summary>
        public bool Outer;

        public SQLJoinKindOuter(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLJoinKindOuter)
                this.Outer = ((SQLJoinKindOuter)source).Outer;
        }

        protected void BuildOuter(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Outer is written when the flag is set and the builder does not use SkipIfPossible,
            // when the dialect requires it, or when the builder uses PrintAlways.
            if ((this.Outer && (builder.OuterKeywordInLinks != SkipKeywordMode.SkipIfPossible)) ||
                ((this.SQLContext.SyntaxProvider != null) && this.SQLContext.SyntaxProvider.IsOuterKeywordInLinksMandatory()) ||
                (builder.OuterKeywordInLinks == SkipKeywordMode.PrintAlways))
            {
                builder.WriteKeyword("Outer");
                builder.Space();
            }
        }
    }
}
