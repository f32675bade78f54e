/*
 * Persists a create link to its real-time data source; Cascade.None keeps saves and deletes of the
 * link from touching the source.
 */
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class CreateRealTimeDataSourceMapLinkMap : SubclassMap<CreateRealTimeDataSourceMapLink>
    {
        public CreateRealTimeDataSourceMapLinkMap()
        {
            this.References(m => m.RealTimeDataSourceBase).Cascade.None();
        }
    }
}
