/*
 * Maps NodeType with display name, number and database option; Group and the associations use
 * Cascade.None, so saving a node type writes neither, and associations load eagerly.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class NodeTypeMap : ClassMap<NodeType>
    {
        public NodeTypeMap()
        {
            Id(x => x.Id);
            Map(x => x.DisplayName);
            Map(x => x.NodeTypeNumber);
            References(x => x.Group).Cascade.None();
            HasMany(x => x.NodeTypeAssociations).Not.LazyLoad().Cascade.None();
            Map(x => x.DatabaseOption);
        }
    }
}
