/*
 * Persists the change data source's object name, query and filter fields.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceChangeDataSourceMap : FluentNHibernate.Mapping.SubclassMap<SalesForceChangeDataSource>
    {
        public SalesForceChangeDataSourceMap()
        {
            base.Map(m => m.SObject);
            // StringClob in an ntext column lets long text exceed the default string column
            // length.
            base.Map(m => m.ParsedSFQuery).CustomType("StringClob").CustomSqlType("ntext");
            base.Map(m => m.FilterFields).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
