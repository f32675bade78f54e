namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Possible REST Hash Types
    /// </summary>
    public enum RestHashType
    {
        /// <summary>
        /// No hash
        /// </summary>
        none = -1,

        /// <summary>
        /// HMAC-SHA-256 hash
        /// </summary>
        hmac_sha_256 = 0
    }
}
