/*
 * A top-level select statement that adds nothing to SQLSubSelectStatement's structure or
 * rendering.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLSelectStatement : SQLSubSelectStatement
    {
        public SQLSelectStatement(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }
}
