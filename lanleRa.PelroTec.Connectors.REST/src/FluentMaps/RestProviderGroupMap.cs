/*
 * A named group within a RestProvider. Methods join it through RestGroupMethodAssociation rows,
 * not through a direct reference.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestProviderGroupMap : ClassMap<RestProviderGroup>
    {
        public RestProviderGroupMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.GroupName);

            this.References(m => m.RestProvider);
        }
    }
}
