/*
 * Chooses what an MSSQL lookup column yields when nothing matches: an error, the source value, a
 * blank or default data.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Values are implicit, so ErrorIfNoMatch is 0 and is the default.
    /// </summary>
    public enum MsSqlLookupColumnOption
    {
        /// <summary>
        /// The error if no match
        /// </summary>
        ErrorIfNoMatch,
        /// <summary>
        /// The return source if no match
        /// </summary>
        ReturnSourceIfNoMatch,
        /// <summary>
        /// The blank if no match
        /// </summary>
        BlankIfNoMatch,
        /// <summary>
        /// The default data if no match
        /// </summary>
        DefaultDataIfNoMatch
    }
}
