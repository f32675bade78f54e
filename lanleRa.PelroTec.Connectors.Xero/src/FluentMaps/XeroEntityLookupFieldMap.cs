/*
 * Written for the build: one field of a lookup column: the column that supplies it, the entity
 * attribute and the operator.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroEntityLookupFieldMap : FluentNHibernate.Mapping.ClassMap<XeroEntityLookupField>
    {
        public XeroEntityLookupFieldMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.ColumnName);
            this.Map(m => m.Operator);
            this.Map(m => m.EntityAttribute);
            this.References(m => m.ColumnBase);
            this.References(m => m.XeroEntityLookupColumn);
        }
    }
}
