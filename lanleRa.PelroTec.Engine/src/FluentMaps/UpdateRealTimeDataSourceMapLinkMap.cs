/*
 * Written for the build: persists an update link to its real-time data source without cascading
 * saves or deletes to the source, as the create and delete link maps do.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class UpdateRealTimeDataSourceMapLinkMap : SubclassMap<UpdateRealTimeDataSourceMapLink>
    {
        public UpdateRealTimeDataSourceMapLinkMap()
        {
            this.References(m => m.RealTimeDataSourceBase).Cascade.None();
        }
    }
}
