/*
 * The top-level FROM clause, which behaves exactly like an SQLFromGroup.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLFromClause : SQLFromGroup
    {
        public SQLFromClause(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }
}
