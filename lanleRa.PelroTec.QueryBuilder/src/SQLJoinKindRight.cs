/*
 * Writes Right, a space, whatever BuildOuter adds, then Join. Only IsRightOuter is overridden
 * here, to return true.
 */
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLJoinKindRight : SQLJoinKindOuter
    {
        public SQLJoinKindRight(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Right");
            builder.Space();
            BuildOuter(builder, format);
            builder.WriteKeyword("Join");
        }

        /// <summary>
        /// In a right join the left side may be unmatched.
        /// </summary>
        public override bool IsRightOuter()
        {
            return true;
        }
    }
}
