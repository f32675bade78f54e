/*
 * Adds the start hour and minute to its base trigger record.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class StartableTriggerMap : SubclassMap<StartableTrigger>
    {
        public StartableTriggerMap()
        {
            this.Map(x => x.StartHourData);
            this.Map(x => x.StartMinuteData);
        }
    }
}
