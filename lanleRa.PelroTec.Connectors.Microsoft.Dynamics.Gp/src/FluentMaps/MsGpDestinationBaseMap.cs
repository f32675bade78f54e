/*
 * Maps the shared destination subclass: node type and group numbers with their names, plus the
 * ExtenderObjects collection, loaded eagerly with each destination.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpDestinationBaseMap : SubclassMap<MsGpDestinationBase>
    {
        public MsGpDestinationBaseMap() {
            Map(m => m.NodeType);
            Map(m => m.NodeTypeName);
            Map(m => m.GroupNumber);
            Map(m => m.GroupName);
            HasMany(m => m.ExtenderObjects).Not.LazyLoad();
        }
    }
}
