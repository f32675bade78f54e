/*
 * Registers RestTenant as a mapped subclass that adds no columns of its own.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestTenantMap : SubclassMap<RestTenant>
    {
        public RestTenantMap()
        {
        }
    }
}
