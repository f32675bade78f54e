/*
 * Describes one source column: its identity and type, whether it is grouped, and an AggFunction
 * name.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class MapDataColumnModel
    {
        public string Id;
        public string Name;
        public bool IsGrouped;
        public string AggFunction;
        public string ColumnType;
    }
}
