namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Exposes basic properties for a MSDynamics GP data source
    /// </summary>
    public interface IMsGpDataSource
    {
        /// <summary>
        /// Gets or sets the productID
        /// </summary>
        int ProductID { get; set; }

        /// <summary>
        /// Gets or sets the series ID
        /// </summary>
        int Series { get; set; }

        /// <summary>
        /// Gets or sets the table physical name
        /// </summary>
        string TablePhysicalName { get; set; }
    }
}
