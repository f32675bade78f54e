/*
 * Maps IP filter entries, each an address type and an address string, that belong to one
 * WebServiceRequestSecurity through a many-to-one reference.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceIPFilter Entity
    /// </summary>
    public class WebServiceIpFilterMap : ClassMap<WebServiceIpFilter>
    {
        /// <summary>
        ///     WebServiceIpFilterMap constructor
        /// </summary>
        private WebServiceIpFilterMap()
        {
            Id(m => m.Id);
            Map(m => m.IPAddressType);
            Map(m => m.IPAddressString);
            // This reference supplies the foreign key that the IPFilters collection in
            // WebServiceRequestSecurityMap reads.
            References(m => m.WebServiceRequestSecurity);
        }
    }
}
