/*
 * Written for the build: a lookup column's entity and attribute (organisation and attribute are
 * set during a run) and its fields, loaded with it.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroEntityLookupColumnMap : FluentNHibernate.Mapping.SubclassMap<XeroEntityLookupColumn>
    {
        public XeroEntityLookupColumnMap()
        {
            this.Map(m => m.Organisation).Nullable();
            this.Map(m => m.Attribute).Nullable();
            this.Map(m => m.AttributeType).Nullable();
            this.Map(m => m.Entity);
            this.Map(m => m.EntityName);
            this.HasMany(m => m.Fields).Not.LazyLoad();
        }
    }
}
