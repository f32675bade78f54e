/*
 * Maps the permission subclass, loading its Nodes collection eagerly whenever the permission
 * itself is loaded.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class GPConnectorPermissionMap : SubclassMap<GPConnectorPermission>
    {
        public GPConnectorPermissionMap()
        {
            HasMany(x=>x.Nodes).Not.LazyLoad();
        }
    }
}
