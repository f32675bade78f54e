/*
 * Adds provider name, group name and the UseNull flag as columns to the base destination mapping,
 * with no links to other entities.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestDestinationMap : SubclassMap<RestDestination>
    {
        public RestDestinationMap()
        {
            this.Map(m => m.ProviderName);
            this.Map(m => m.GroupName);
            this.Map(x => x.UseNull);
        }
    }
}
