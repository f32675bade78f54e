/*
 * Written for the build: the query data source's entity, its chosen fields as large text and its
 * conditions, loaded with it and deleted with it.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroQueryDataSourceMap : FluentNHibernate.Mapping.SubclassMap<XeroQueryDataSource>
    {
        public XeroQueryDataSourceMap()
        {
            base.Map(m => m.EntityName);
            base.Map(m => m.FieldsString).CustomType("StringClob").CustomSqlType("ntext");
            base.HasMany(m => m.Conditions).Cascade.AllDeleteOrphan().Not.LazyLoad();
        }
    }
}
