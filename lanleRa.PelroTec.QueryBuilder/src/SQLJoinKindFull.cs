/*
 * Writes Full, a space, whatever BuildOuter adds, then Join, and reports itself as both left and
 * right outer.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLJoinKindFull : SQLJoinKindOuter
    {
        public SQLJoinKindFull(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Full");
            builder.Space();
            BuildOuter(builder, format);
            builder.WriteKeyword("Join");
        }

        /// <summary>
        /// Both overrides return true because in a full join neither side's rows need a match.
        /// </summary>
        public override bool IsLeftOuter()
        {
            return true;
        }

        public override bool IsRightOuter()
        {
            return true;
        }
    }
}
