/*
 * Maps the ManagementSetting row holding the dates and counts for recent errors, maps and pending
 * maps.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class ManagementSettingMap : ClassMap<ManagementSetting>
    {
        public ManagementSettingMap()
        {
            // With an assigned id NHibernate generates nothing, so the id must be set on the
            // entity before it is saved.
            Id(x => x.Id).GeneratedBy.Assigned();
            Map(x => x.RecentErrorFromDate);
            Map(x => x.RecentErrorNumber);
            Map(x => x.RecentMapFromDateTime);
            Map(x => x.RecentMapNumber);
            Map(x => x.RecentPendingMapToDate);
            Map(x => x.RecentPendingMapNumber);
        }
    }
}
