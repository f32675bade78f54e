/*
 * Maps a display name and sequence for a node-to-node-type association.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
	public class NodeToNodeTypeAssociationNameMap : ClassMap<NodeToNodeTypeAssociationName>
	{
		public NodeToNodeTypeAssociationNameMap()
		{
			Id(m => m.Id);
			Map(m => m.DisplayName);
			Map(m => m.Sequence);

			// The association is keyed by two columns, Node and NodeType. Cascade.None means
			// saving or deleting this row never touches the association.
			References(m => m.NodeToNodeTypeAssociation).Columns("Node", "NodeType").Cascade.None();
		}
	}
}
