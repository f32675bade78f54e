namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Type of IP address
    /// </summary>
    public enum IPAddressType
    {
        /// <summary>
        /// The I pv4
        /// </summary>
        IPv4,
        /// <summary>
        /// The I pv6
        /// </summary>
        IPv6
    }
}
