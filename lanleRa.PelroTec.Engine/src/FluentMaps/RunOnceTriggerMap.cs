/*
 * Adds the single run date and time of a one-off trigger to its base record.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class RunOnceTriggerMap : SubclassMap<RunOnceTrigger>
    {
        public RunOnceTriggerMap()
        {
            this.Map(x => x.RunDateTimeData);
        }
    }
}
