/*
 * Adds the weekdays and week interval of a weekly trigger to its base trigger record.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class WeeklyTriggerMap : SubclassMap<WeeklyTrigger>
    {
        public WeeklyTriggerMap()
        {
            this.Map(x => x.WeekDaysData);
            this.Map(x => x.WeeksIntervalData);
        }
    }
}
