/*
 * Adds the months and days of a monthly trigger to its base trigger record.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class MonthlyTriggerMap : SubclassMap<MonthlyTrigger>
    {
        public MonthlyTriggerMap()
        {
            this.Map(x => x.MonthsData);
            this.Map(x => x.DaysData);
        }
    }
}
