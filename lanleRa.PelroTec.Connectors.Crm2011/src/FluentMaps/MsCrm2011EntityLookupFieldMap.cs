/*
 * Maps each lookup field's column, entity attribute and operator, each as its own entity.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    internal class MsCrm2011EntityLookupFieldMap : ClassMap<MsCrm2011EntityLookupField>
    {
        public MsCrm2011EntityLookupFieldMap()
            : base()
        {
            Id(i => i.Id);
            Map(m => m.ColumnName);
            Map(m => m.EntityAttribute);
            Map(m => m.Operator);
            // This back-link to the owning lookup column pairs with the HasMany in the lookup
            // column map.
            References(m => m.MsCrm2011EntityLookupColumn);
        }
    }
}
