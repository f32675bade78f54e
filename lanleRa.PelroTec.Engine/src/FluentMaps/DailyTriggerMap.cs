/*
 * Adds the day interval of a daily schedule trigger to its base trigger record.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class DailyTriggerMap : SubclassMap<DailyTrigger>
    {
        public DailyTriggerMap()
        {
            this.Map(x => x.DaysIntervalData);
        }
    }
}
