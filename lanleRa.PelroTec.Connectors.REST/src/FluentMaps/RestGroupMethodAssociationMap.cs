/*
 * Stores one row per method-and-group pair, joining RestMethod and RestProviderGroup many-to-many
 * through its own Id. RestMethod reaches these rows through RestGroupMethodAssociations.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    class RestGroupMethodAssociationMap : ClassMap<RestGroupMethodAssociation>
    {
        public RestGroupMethodAssociationMap()
        {
            this.Id(m => m.Id);

            //restmethod
            this.References(m => m.RestMethod);
            this.References(m => m.RestProviderGroup);
        }
    }
}
