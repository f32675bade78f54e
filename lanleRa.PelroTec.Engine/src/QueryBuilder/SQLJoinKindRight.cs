/*
 * Right outer join, written as Right, an optional Outer keyword, then Join. It reports right outer
 * only.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLJoinKindRight : SQLJoinKindOuter
    {
        public SQLJoinKindRight(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Right");
            builder.Space();
            this.BuildOuter(builder, format);
            builder.WriteKeyword("Join");
        }

        public override bool IsRightOuter()
        {
            return true;
        }
    }
}
