/*
 * A FROM-source function built into the dialect. It adds nothing and behaves exactly like
 * SQLFromFunction.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Build-in function as the data source for SQLSelect.
    /// Example: JSON_TABLE, XMLTABLE
    /// </summary>
    public class SQLFromBuiltInFunction : SQLFromFunction
    {
        public SQLFromBuiltInFunction(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
    }
}
