/*
 * Base for join-kind nodes written between FROM sources by SQLFromGroup. By default a join kind
 * reports neither left outer nor right outer.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System;

    /// <summary>
    /// Type of the join operation
    /// </summary>
    public class SQLJoinKind : AstNode
    {
        public SQLJoinKind(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public virtual bool IsLeftOuter()
        {
            return false;
        }

        public virtual bool IsRightOuter()
        {
            return false;
        }
    }
}
