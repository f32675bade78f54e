/*
 * Maps the real-time data source association subclass, adding only its Companies collection, which
 * NHibernate loads together with the association instead of on first access.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpRealTimeDataSourceAssociationMap : SubclassMap<MsGpRealTimeDataSourceAssociation>
    {
        public MsGpRealTimeDataSourceAssociationMap() {
            HasMany(m => m.Companies).Not.LazyLoad();
        }
    }
}
