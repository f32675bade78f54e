namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Identifies type of map
    /// </summary>
    public enum MapType
    {
        /// <summary>
        /// The bulk
        /// </summary>
        bulk,
        /// <summary>
        /// The change
        /// </summary>
        change,
        /// <summary>
        /// The realtime
        /// </summary>
        realtime
    }
}
