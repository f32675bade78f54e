/*
 * Select mode that renders as a space followed by Unique, written inside the select list right
 * after Select.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLSubQuerySelectModeUnique : SQLSubQuerySelectMode
    {
        public SQLSubQuerySelectModeUnique(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("Unique");
        }
    }
}
