/*
 * Tells apart manual, realtime and schedule runs of a map.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// manual is 0, so an unset value reads as manual.
    /// </summary>
    public enum MapRunType
    {
        /// <summary>
        /// The manual
        /// </summary>
        manual,
        /// <summary>
        /// The realtime
        /// </summary>
        realtime,
        /// <summary>
        /// The schedule
        /// </summary>
        schedule
    }
}
