/*
 * Adds entity names and a Registered flag to real-time data sources. It also adds three eagerly
 * loaded collections of linked maps, one each for create, update and delete.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class RealTimeDataSourceBaseMap : SubclassMap<RealTimeDataSourceBase>
    {

        public RealTimeDataSourceBaseMap()
        {
            Map(m => m.EntityDescription);
            Map(m => m.EntityTechnicalName);
            Map(m => m.Registered);
            HasMany(x => x.LinkedMapsForCreate).Not.LazyLoad();
            HasMany(x => x.LinkedMapsForUpdate).Not.LazyLoad();
            HasMany(x => x.LinkedMapsForDelete).Not.LazyLoad();
        }

    }
}
