/*
 * Full outer join, written as Full, an optional Outer keyword, then Join. It reports both left
 * outer and right outer.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Full outer join
    /// </summary>
    public class SQLJoinKindFull : SQLJoinKindOuter
    {
        public SQLJoinKindFull(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Full");
            builder.Space();
            // BuildOuter writes Outer together with its trailing space, so Join follows directly.
            this.BuildOuter(builder, format);
            builder.WriteKeyword("Join");
        }

        public override bool IsLeftOuter()
        {
            return true;
        }

        public override bool IsRightOuter()
        {
            return true;
        }
    }
}
