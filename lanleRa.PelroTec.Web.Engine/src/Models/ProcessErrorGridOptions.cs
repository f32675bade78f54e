/*
 * Adds an errorId string to the grid options it inherits.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class ProcessErrorGridOptions : lanleRaGridOptions
    {
        public string errorId { get; set; }
    }
}
