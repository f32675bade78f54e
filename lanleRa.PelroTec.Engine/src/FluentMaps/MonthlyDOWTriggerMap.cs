/*
 * Adds the months, weekdays and which weeks of a monthly day-of-week trigger to its base trigger
 * record.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class MonthlyDOWTriggerMap : SubclassMap<MonthlyDOWTrigger>
    {
        public MonthlyDOWTriggerMap()
        {
            this.Map(x => x.MonthsData);
            this.Map(x => x.WeekDaysData);
            this.Map(x => x.WhichWeeksData);
        }
    }
}
