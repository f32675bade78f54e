/*
 * Registers MsGpServiceTenant as a mapped subclass of its base mapping, adding no columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpServiceTenantMap : SubclassMap<MsGpServiceTenant>
    {

    }
}
