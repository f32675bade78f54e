/*
 * Registers ExtenderRealTimeDataSourceAssociation as a mapped subclass of its base mapping without
 * adding any columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class ExtenderRealTimeDataSourceAssociationMap : SubclassMap<ExtenderRealTimeDataSourceAssociation>
    {
    }
}
