/*
 * Join kind written as Cross Join; it reports neither left outer nor right outer.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLJoinKindCross : SQLJoinKind
    {
        public SQLJoinKindCross(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Cross");
            builder.Space();
            builder.WriteKeyword("Join");
        }
    }
}
