/*
 * Select mode that renders as a space followed by All, written after Select by the select
 * expression's BuildSelectMode.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLSubQuerySelectModeAll : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeAll(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("All");
        }
    }
}
