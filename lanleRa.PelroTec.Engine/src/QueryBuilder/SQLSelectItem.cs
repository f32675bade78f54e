/*
 * Common base type for select list entries, adding only a constructor.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLSelectItem : AstNode
    {
        public SQLSelectItem(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }
}
