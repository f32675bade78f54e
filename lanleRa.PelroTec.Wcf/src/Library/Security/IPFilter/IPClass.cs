/*
 * A byte-sized enum of classes A to D, each value a distinct bit.
 */
namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public enum IPClass : byte
    {
        A = 1,
        B = 2,
        C = 4,
        D = 8
    }
}
