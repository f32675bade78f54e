/*
 * Persists a delete link to its real-time data source without cascading saves or deletes to the
 * source.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class DeleteRealTimeDataSourceMapLinkMap : SubclassMap<DeleteRealTimeDataSourceMapLink>
    {
        public DeleteRealTimeDataSourceMapLinkMap()
        {
            this.References(m => m.RealTimeDataSourceBase).Cascade.None();
        }
    }
}
