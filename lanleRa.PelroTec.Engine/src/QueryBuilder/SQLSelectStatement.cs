namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Class can be used to store parsed SQL statement. For each select statement parsed, 
    /// create new instance of this class and store it in this member.
    /// </summary>
    public class SQLSelectStatement : SQLSubSelectStatement
    {

        // CONSTRUCTORS ********************************************************

        public SQLSelectStatement(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

    }

}
