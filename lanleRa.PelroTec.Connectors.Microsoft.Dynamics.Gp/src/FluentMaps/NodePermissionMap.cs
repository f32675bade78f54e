/*
 * Maps a per-node permission keyed by the node id together with its owning permission, so each
 * node has at most one Enabled flag per permission.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class NodePermissionMap : ClassMap<NodePermission>
    {
        public NodePermissionMap()
        {
            CompositeId().KeyProperty(x => x.NodeId).KeyReference(x => x.GPConnectorPermission);
            References(x => x.GPConnectorPermission);
            Map(x => x.Enabled);
        }
    }
}
