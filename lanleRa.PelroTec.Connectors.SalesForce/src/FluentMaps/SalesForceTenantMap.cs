/*
 * Registers the tenant subclass in the mapped hierarchy without adding any columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceTenantMap : FluentNHibernate.Mapping.SubclassMap<SalesForceTenant>
    {
        public SalesForceTenantMap()
        {
        }
    }
}
