/*
 * Registers GenericTenant as a mapped subclass with no columns of its own.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class GenericTenantMap : SubclassMap<GenericTenant>
    {
        public GenericTenantMap()
        {
        }
    }
}
