/*
 * Registers the real-time data source association subclass in the hierarchy with no columns of its
 * own.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceRealTimeDataSourceAssociationMap : FluentNHibernate.Mapping.SubclassMap<SalesForceRealTimeDataSourceAssociation>
    {
        public SalesForceRealTimeDataSourceAssociationMap()
        {
        } 
    }
}
