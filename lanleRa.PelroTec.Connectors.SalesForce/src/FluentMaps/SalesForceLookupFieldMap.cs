/*
 * Stores each lookup field's source field, target field and operator, keyed by Id. A many-to-one
 * link points back to the SalesForceLookupColumn whose Fields collection holds it.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceLookupFieldMap : FluentNHibernate.Mapping.ClassMap<SalesForceLookupField>
    {
        public SalesForceLookupFieldMap()
        {
            // Primary key
            this.Id(m => m.Id);

            // Properties
            this.Map(m => m.SourceField);
            this.Map(m => m.TargetField);
            this.Map(m => m.Operator);

            // Many to One relations
            this.References(m => m.SalesForceLookupColumn);
        } 
    }
}
