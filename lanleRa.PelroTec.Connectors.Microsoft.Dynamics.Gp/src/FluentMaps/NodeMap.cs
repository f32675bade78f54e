/*
 * Maps Node with its display name, number, the DynamicsNode and CompanyNode flags, and two
 * collections that load eagerly with the node.
 */
using System;
using System.Linq;

using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class NodeMap : ClassMap<Node>
    {
        public NodeMap()
        {
            Id(x => x.Id);
            Map(x => x.DisplayName);
            // The index only takes effect when NHibernate generates the schema, where it is
            // created as NodeNumberIndex.
            Map(x => x.NodeNumber).Index("NodeNumberIndex");
            HasMany(x => x.Fields).Not.LazyLoad();
            HasMany(x => x.NodeTypeAssociations).Not.LazyLoad().Cascade.None();
            Map(x => x.DynamicsNode);
            Map(x => x.CompanyNode);
        }
    }
}
