/*
 * Select mode that renders as a space followed by DistinctRow, written inside the select list
 * right after the Select keyword.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLSubQuerySelectModeDistinctRow : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeDistinctRow(BaseSQLContext sqlContext) : base(sqlContext) 
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("DistinctRow");
        }
    }
}
