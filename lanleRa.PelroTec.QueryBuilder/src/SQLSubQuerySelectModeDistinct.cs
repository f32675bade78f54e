/*
 * Select mode that renders as a space followed by Distinct, written inside the select list right
 * after Select.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLSubQuerySelectModeDistinct : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeDistinct(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("Distinct");
        }
    }
}
