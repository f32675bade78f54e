/*
 * Reply formats that can be chosen: json or xml.
 */
namespace lanleRa.PelroTec.Connectors.REST
{
    public enum ReturnFormat
    {
        json,
        xml
    }
}
