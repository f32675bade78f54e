/*
 * Written for the build: which logging settings row a web service operation uses: Standard (the shared row), Custom (its own row) or none.
 */
namespace lanleRa.PelroTec.Engine
{
    public enum WebServiceLoggingType
    {
        Off,
        Standard,
        Custom,
        Other,
        standard = Standard
    }
}
