/*
 * Links each row of this real-time association subclass to one map and one real-time data source
 * through two foreign keys.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class RealTimeDataSourceAssociationBaseMap : SubclassMap<RealTimeDataSourceAssociationBase>
    {

        public RealTimeDataSourceAssociationBaseMap()
        {
            References(m => m.Map);
            References(m => m.RealTimeDataSource);
        }

    }
}
