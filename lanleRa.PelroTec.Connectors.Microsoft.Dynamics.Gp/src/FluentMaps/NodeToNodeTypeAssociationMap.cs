/*
 * Maps the link between a node and a node type, keyed by both references, with a Sequence and a
 * collection of names.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class NodeToNodeTypeAssociationMap : ClassMap<NodeToNodeTypeAssociation>
    {
        public NodeToNodeTypeAssociationMap()
        {
            CompositeId()
                .KeyReference(x => x.Node)
                .KeyReference(x => x.NodeType);
            References(x => x.Node).Cascade.None();
            References(x => x.NodeType).Cascade.None();
            Map(x => x.Sequence);
            // The names table holds this key in the columns Node and NodeType, in the same order
            // as the composite key above; names load eagerly.
            HasMany(m => m.NodeToNodeTypeAssociationNames).KeyColumns.Add("Node", "NodeType").Not.LazyLoad();
        }
    }
}
