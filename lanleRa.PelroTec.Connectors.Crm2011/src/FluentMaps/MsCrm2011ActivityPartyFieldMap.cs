/*
 * Maps each activity-party field as its own entity, with a column name, an entity name and a link
 * back to its owning column.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    internal class MsCrm2011ActivityPartyFieldMap : ClassMap<MsCrm2011ActivityPartyField>
    {
        public MsCrm2011ActivityPartyFieldMap()
            : base()
        {
            Id(m => m.Id);
            Map(m => m.ColumnName);
            Map(m => m.EntityName);
            // This many-to-one back-link to the owning column is the other end of the HasMany in
            // the activity-party column map.
            References(m => m.MsCrm2011ActivityPartyColumn);
        }
    }
}
