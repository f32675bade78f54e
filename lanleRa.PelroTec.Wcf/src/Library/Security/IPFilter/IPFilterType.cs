/*
 * Filter outcome; NoMatch is zero, so it is the default value.
 */
namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public enum IPFilterType
    {
        NoMatch,
        Deny,
        Allow
    }
}
