/*
 * A function data source that adds no behavior of its own to SQLFromFunction.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLFromBuiltInFunction : SQLFromFunction
    {
        public SQLFromBuiltInFunction(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }
}
