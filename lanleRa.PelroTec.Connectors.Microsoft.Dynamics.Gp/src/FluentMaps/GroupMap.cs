/*
 * Maps Group with its id and number; NodeTypes load eagerly, and Cascade.None keeps saving a group
 * from writing them.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class GroupMap : ClassMap<Group>
    {
        public GroupMap()
        {
            Id(x => x.Id);
            Map(x => x.GroupNumber);
            HasMany(x => x.NodeTypes).Not.LazyLoad().Cascade.None();
        }
    }
}
