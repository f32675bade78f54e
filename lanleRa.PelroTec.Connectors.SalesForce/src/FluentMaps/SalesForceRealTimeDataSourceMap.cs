/*
 * Maps the real-time data source's object name, plus its parsed query and filter fields, both
 * stored as large text in ntext columns.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceRealTimeDataSourceMap : FluentNHibernate.Mapping.SubclassMap<SalesForceRealTimeDataSource>
    {
        public SalesForceRealTimeDataSourceMap()
        {
            base.Map(m => m.ParsedSFQuery).CustomType("StringClob").CustomSqlType("ntext");
            base.Map(m => m.SObject);
            base.Map(m => m.FilterFields).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
