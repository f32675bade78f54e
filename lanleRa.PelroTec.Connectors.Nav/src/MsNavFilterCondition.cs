/*
 * Holds a column name and value pair, plus an empty expression type.
 */
namespace lanleRa.PelroTec.Connectors.Nav
{
    public class MsNavFilterCondition
    {
        public string ColumnName;
        public string ColumnValue;
    }

    public class MsNavFilterExpression
    {
    }
}
