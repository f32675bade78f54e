/*
 * Maps a lookup column's entity and entity column. Its Fields collection of SalesForceLookupField
 * rows loads eagerly with the column.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceLookupColumnMap : FluentNHibernate.Mapping.SubclassMap<SalesForceLookupColumn>
    {
        public SalesForceLookupColumnMap()
        {
            // Properties
            this.Map(m => m.Entity);
            this.Map(m => m.EntityColumn);

            // One To Many relations
            this.HasMany(m => m.Fields).Not.LazyLoad();
        } 
    }
}
