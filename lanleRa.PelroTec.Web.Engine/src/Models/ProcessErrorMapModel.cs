/*
 * Names a map and carries its run count as text.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class ProcessErrorMapModel
    {
        public string MapId;
        public string MapDescription;
        public string RunCount;
    }
}
