/*
 * Written for the build: one condition of a query data source: property, operator, value (null
 * until the screen sets it) and whether the property is the id.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroDataSourceConditionMap : FluentNHibernate.Mapping.ClassMap<XeroDataSourceCondition>
    {
        public XeroDataSourceConditionMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.EntityProperty);
            this.Map(m => m.Operator);
            this.Map(m => m.RowValue).Nullable();
            this.Map(m => m.IsItemId);
            this.References(m => m.XeroQueryDataSource);
        }
    }
}
