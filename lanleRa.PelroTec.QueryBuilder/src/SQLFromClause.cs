/*
 * A FROM-clause node that takes all item handling and rendering unchanged from SQLFromGroup.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLFromClause : SQLFromGroup
    {
        public SQLFromClause(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }
}
