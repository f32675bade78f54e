/*
 * Defines per-process request security: credentials passed through the EncryptedString user type,
 * an allowed start and end time, user validation flags and an eagerly loaded set of IP filters.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceRequestSecurity Entity
    /// </summary>
    public class WebServiceRequestSecurityMap : ClassMap<WebServiceRequestSecurity>
    {
        /// <summary>
        ///     WebServiceRequestSecurityMap constructor
        /// </summary>
        public WebServiceRequestSecurityMap()
        {
            // The process name is the key, so there is one security row per process.
            Id(m => m.ProcessName);
            Map(m => m.Username).CustomType(typeof(EncryptedString));
            Map(m => m.Password).CustomType(typeof(EncryptedString));
            Map(m => m.AllowIPFiltering);
            Map(m => m.StartTime);
            Map(m => m.EndTime);
            Map(m => m.RequireScUser);
            Map(m => m.ValidateRequestUser);
            Map(m => m.ValidateRequestUserDomain);
            // The collection's key column matches the WebServiceRequestSecurity reference in
            // WebServiceIpFilterMap, and Not.LazyLoad loads all the filters with the security
            // record.
            HasMany(m => m.IPFilters).Not.LazyLoad();
        }
    }
}
