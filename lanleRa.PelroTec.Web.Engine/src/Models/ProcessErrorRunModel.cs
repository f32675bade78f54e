/*
 * Identifies one run of a map, with a description for display.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class ProcessErrorRunModel
    {
        public string MapId { get; set; }
        public string RunNumber { get; set; }
        public string RunDescription { get; set; }
    }
}
