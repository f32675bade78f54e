/*
 * Numbers the create, update and delete events 1 to 3.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Members are declared out of numeric order, and 0 has no member, so the default value is
    /// unnamed.
    /// </summary>
    public enum RealTimeDataSourceEventType
    {
        /// <summary>
        /// The create
        /// </summary>
        Create = 1,
        /// <summary>
        /// The delete
        /// </summary>
        Delete = 3,
        /// <summary>
        /// The update
        /// </summary>
        Update = 2
    }
}
