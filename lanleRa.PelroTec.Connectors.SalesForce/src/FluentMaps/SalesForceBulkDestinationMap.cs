/*
 * Adds the bulk destination's object name and update field columns to its base class mapping.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceBulkDestinationMap : FluentNHibernate.Mapping.SubclassMap<SalesForceBulkDestination>
    {
        public SalesForceBulkDestinationMap()
        {
            base.Map(m => m.SalesForceObject);
            base.Map(m => m.UpdateField);
        }
    }
}
