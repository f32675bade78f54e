/*
 * Maps the activity-party column subclass, whose only addition is its collection of party fields.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011ActivityPartyColumnMap : SubclassMap<MsCrm2011ActivityPartyColumn>
    {
        public MsCrm2011ActivityPartyColumnMap()
            : base()
        {
            // Not.LazyLoad loads the fields together with the column, so they can still be read
            // after the session that loaded the column is closed.
            HasMany(t => t.ActivityPartyFields).Not.LazyLoad();
        }
    }
}
