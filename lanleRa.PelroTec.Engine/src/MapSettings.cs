namespace lanleRa.PelroTec.Engine
{
    using System.Collections.Generic;
    
    /// <summary>
    /// A struct: copies share the same lists, and a default value leaves both lists null.
    /// </summary>
    public struct MapSettings
    {
        #region Internal GUI properties

        public List<InterCompany> InterCompanies;

        public List<string> GrantAccessToUsers;

        #endregion

        /// <summary>
        /// Gets or sets the data source location
        /// </summary>
        public string DataSourceFileLocation;
    }
}
