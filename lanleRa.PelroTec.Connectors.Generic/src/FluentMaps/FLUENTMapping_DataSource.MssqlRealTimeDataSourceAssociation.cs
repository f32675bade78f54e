/*
 * Registers MssqlRealTimeDataSourceAssociation as a mapped subclass that has no columns of its
 * own.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class MssqlRealTimeDataSourceAssociationMap : SubclassMap<MssqlRealTimeDataSourceAssociation>
    {
        public MssqlRealTimeDataSourceAssociationMap()
        {
        }
    }
}
