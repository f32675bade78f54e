/*
 * Distinguishes the two Internet Protocol address families, IPv4 and IPv6.
 */
namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public enum IPAddressType
    {
        IPv4,
        IPv6
    }
}
