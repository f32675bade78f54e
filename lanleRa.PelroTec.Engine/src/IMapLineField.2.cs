/*
 * Contract for a field of a map line that is saved or deleted against a given MapLine.
 */
namespace lanleRa.PelroTec.Engine
{
    interface IMapLineField
    {
        bool Changed { get; set; }
        bool Delete(MapLine mapLine);
        string MapID { get; set; }
        string Name { get; set; }
        long NodeNumber { get; set; }
        bool Save(MapLine mapLine);
    }
}
