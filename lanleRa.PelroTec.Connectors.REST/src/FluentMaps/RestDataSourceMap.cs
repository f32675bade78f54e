/*
 * Extends the base data-source mapping with provider, group and method names, stored as plain
 * strings rather than as references.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestDataSourceMap : SubclassMap<RestDataSource>
    {
        public RestDataSourceMap()
        {
            this.Map(m => m.ProviderName);
            this.Map(m => m.GroupName);
            this.Map(m => m.MethodName);

            // Not.LazyLoad fetches all conditions with the data source, so they stay readable
            // after the session closes.
            this.HasMany(m => m.Conditions).Not.LazyLoad();
        }
    }
}
