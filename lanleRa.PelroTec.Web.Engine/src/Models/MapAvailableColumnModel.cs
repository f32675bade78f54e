/*
 * Names a column offered for mapping by its type and name only.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapAvailableColumnModel
    {
        public string ColumnType;
        public string ColumnName;
    }
}
