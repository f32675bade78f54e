/*
 * Maps the entity lookup column's target entity values and its list of lookup fields.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011EntityLookupColumnMap : SubclassMap<MsCrm2011EntityLookupColumn>
    {
        public MsCrm2011EntityLookupColumnMap()
            : base()
        {
            Map(m => m.Entity);
            Map(m => m.EntityName);
            // Fields load eagerly with the column, so the full lookup definition can be used
            // outside the session that loaded it.
            HasMany(m => m.Fields).Not.LazyLoad();
        }
    }
}
