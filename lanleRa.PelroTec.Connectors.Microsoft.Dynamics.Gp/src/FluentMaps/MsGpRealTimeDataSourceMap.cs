/*
 * Maps the real-time data source subclass: product, series and table identifiers with their
 * display names, the current Dynamics database, and registered companies.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpRealTimeDataSourceMap : SubclassMap<MsGpRealTimeDataSource>
    {
        public MsGpRealTimeDataSourceMap() {
            Map(m => m.ProductID);
            Map(m => m.Series);
            Map(m => m.TablePhysicalName);
            Map(m => m.ProductName);
            Map(m => m.SeriesName);
            Map(m => m.CurrentDynamicsDB);
            // Loaded eagerly, so every fetch of a data source also fetches all of its registered
            // company rows.
            HasMany(m => m.RegisteredCompanies).Not.LazyLoad();
        }
    }
}
