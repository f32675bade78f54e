namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Exposes a basic API for dynamics CRM data sources
    /// </summary>
    public interface IMsCrmDataSource
    {
        /// <summary>
        /// Gets or sets the organisation name
        /// </summary>
        string OrganisationName { get; set; }
    }
}
