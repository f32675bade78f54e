/*
 * Select mode that overrides nothing, so it renders however the base mode class does.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLSubQuerySelectModeDefault : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeDefault(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }
}
