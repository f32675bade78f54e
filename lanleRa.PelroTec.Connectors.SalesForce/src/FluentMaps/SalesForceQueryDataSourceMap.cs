/*
 * Stores the query data source's parsed query as large text in an ntext column, so long queries
 * fit.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceQueryDataSourceMap : FluentNHibernate.Mapping.SubclassMap<SalesForceQueryDataSource>
    {
        public SalesForceQueryDataSourceMap()
        {
            base.Map(m => m.ParsedSFQuery).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
