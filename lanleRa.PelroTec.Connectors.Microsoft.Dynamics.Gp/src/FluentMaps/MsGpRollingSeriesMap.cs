/*
 * Maps MsGpRollingSeries, the top of the series, document and document-id chain.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpRollingSeriesMap : ClassMap<MsGpRollingSeries>
    {
        public MsGpRollingSeriesMap()
        {
            Id(m => m.Id);
            Map(m => m.SeriesName);
            Map(m => m.SeriesNumber);
            // Documents load eagerly, and each document loads its ids eagerly in turn, so loading
            // a series pulls in the whole chain.
            HasMany(m => m.Documents).Not.LazyLoad();
        }
    }
}
