/*
 * Names three logged data tables: source, grouped source and mapped.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Values are implicit, from Source 0 to Mapped 2.
    /// </summary>
    public enum LogDataTableType
    {
        /// <summary>
        /// The source
        /// </summary>
        Source,
        /// <summary>
        /// The grouped
        /// </summary>
        SourceGrouped,
        /// <summary>
        /// The mapped
        /// </summary>
        Mapped
    }
}
