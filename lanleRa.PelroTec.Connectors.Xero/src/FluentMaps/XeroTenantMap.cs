/*
 * Written for the build: registers the tenant subclass without columns of its own.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroTenantMap : FluentNHibernate.Mapping.SubclassMap<XeroTenant>
    {
    }
}
