/*
 * Left outer join, written as Left, an optional Outer keyword, then Join. It reports left outer
 * only.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLJoinKindLeft : SQLJoinKindOuter
    {
        public SQLJoinKindLeft(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Left");
            builder.Space();
            this.BuildOuter(builder, format);
            builder.WriteKeyword("Join");
        }

        public override bool IsLeftOuter()
        {
            return true;
        }
    }
}
