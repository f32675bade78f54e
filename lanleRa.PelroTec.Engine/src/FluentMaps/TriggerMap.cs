/*
 * Persists the root trigger record with its repeat interval and duration, both in minutes;
 * schedule masters reference it.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TriggerMap : ClassMap<Trigger>
    {
        public TriggerMap()
        {
            this.Id(x => x.Id);
            this.Map(x => x.IntervalMinutesData);
            this.Map(x => x.DurationMinutesData);
        }
    }
}
