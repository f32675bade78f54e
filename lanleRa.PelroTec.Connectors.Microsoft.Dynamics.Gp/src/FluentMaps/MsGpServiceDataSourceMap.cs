/*
 * Maps the web-service data source as a subclass of its base mapping. It adds the setup name,
 * product and category levels, action URL, method, URI template, filter settings and company.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpServiceDataSourceMap : SubclassMap<MsGpServiceDataSource>
    {

        public MsGpServiceDataSourceMap()
        {
            Map(x => x.SbaSetupName);
            Map(m => m.Product);
            Map(m => m.Category1);
            Map(m => m.Category2);
            Map(m => m.Category3);
            Map(m => m.Category4);
            Map(m => m.ActionUrl);
            Map(m => m.Method);
            Map(m => m.UriTemplate);
            Map(m => m.Filter);
            Map(m => m.FilterEnabled);
            Map(m => m.CompanyName);

            // Parameters load eagerly. Each MsGpServiceDataSourceParameter points back through its
            // MsGpServiceDataSource reference.
            HasMany(x => x.Parameters).Not.LazyLoad();
        }
    }
}
