/*
 * A byte enum selecting class or classless mode; Class is zero, the default.
 */
namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter
{
    public enum Mode : byte
    {
        Class,
        Classless
    }
}
