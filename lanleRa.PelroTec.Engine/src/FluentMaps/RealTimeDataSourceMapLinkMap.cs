/*
 * Maps the base of real-time source map links as an id, a Sequence value and a map reference that
 * never cascades saves or deletes to the map.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class RealTimeDataSourceMapLinkMap : ClassMap<RealTimeDataSourceMapLinkBase>
    {
        public RealTimeDataSourceMapLinkMap()
        {
            Id(m => m.Id);
            Map(m => m.Sequence);
            References(m => m.Map).Cascade.None();
        }
    }
}
