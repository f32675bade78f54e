/*
 * Maps a destination with its InstanceName and a foreign key to a map.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class DestinationBaseMap : ClassMap<DestinationBase>
    {
        public DestinationBaseMap()
        {
            Id(m => m.Id);

            Map(m => m.InstanceName);
            References(m => m.Map);
        }
    }
}
