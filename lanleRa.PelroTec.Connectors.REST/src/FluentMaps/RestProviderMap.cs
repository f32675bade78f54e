/*
 * Top of the connector's model: a named provider that owns its parameters, query parameters,
 * groups, return types, methods, send types and success definitions as separate one-to-many
 * collections.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestProviderMap : ClassMap<RestProvider>
    {
        public RestProviderMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.ProviderName);

            // All seven collections are lazy, so reading them needs the provider's session still
            // open.
            this.HasMany(m => m.ProviderParameters);
            this.HasMany(m => m.ProviderQueryParameters);
            this.HasMany(m => m.ProviderGroups);
            this.HasMany(m => m.ProviderReturnTypes);
            this.HasMany(m => m.ProviderMethods);
            this.HasMany(m => m.ProviderSendTypes);
            this.HasMany(m => m.ProviderSuccessDefinitions);
        }
    }
}
