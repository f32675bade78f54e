/*
 * Holds a column's name and type as two plain string properties, with no checks on either value.
 */
namespace lanleRa.PelroTec.Engine
{
    public class CodeColumn
    {
        private string _columnName;

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        private string _columnType;

        public string ColumnType
        {
            get { return _columnType; }
            set { _columnType = value; }
        }
    }
}
