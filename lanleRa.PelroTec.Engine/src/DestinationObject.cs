/*
 * Written for the build: the header or details object of an Excel template (ExcelTemplateObject
 * and the template wizards), named technically, for display, and uniquely within the template.
 */
namespace lanleRa.PelroTec.Engine
{
    public class DestinationObject
    {
        public string TechnicalName { get; set; }
        public string NiceName { get; set; }
        public string UniqueTechnicalName { get; set; }
    }
}
