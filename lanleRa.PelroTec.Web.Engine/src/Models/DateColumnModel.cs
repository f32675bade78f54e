/*
 * Describes a date conversion: the source column, its expected format and culture, and the target
 * format.
 */
namespace lanleRa.PelroTec.Web.Engine.Models
{
    public class DateColumnModel
    {
        public string Id;
        public string ExpectedFormat;
        public string Culture;
        public string SourceColumn;
        public string TargetFormat;
    }
}
