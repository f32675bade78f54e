/*
 * Stores whether a schedule server is active, under an id set in code rather than generated.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class ScheduleServerMap : ClassMap<ScheduleServer>
    {
        public ScheduleServerMap()
        {
            this.Id(x => x.Id).GeneratedBy.Assigned();
            this.Map(x => x.ServerActive);
        }
    }
}
