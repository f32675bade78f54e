/*
 * Tracks one schedule's state: next and last run times, last outcome, active flag and error text,
 * plus the trigger that drives it.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.TaskScheduler;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class ScheduleMasterMap : ClassMap<ScheduleMaster>
    {
        public ScheduleMasterMap()
        {
            // Id is assigned, so callers must set it before saving.
            this.Id(x => x.Id).GeneratedBy.Assigned();
            this.Map(x => x.NextRunDateTime);
            this.Map(x => x.LastRunDateTime);
            this.Map(x => x.LastRunSuccess);
            this.Map(x => x.LastSuccessRunDateTime);
            this.Map(x => x.LastFailRunDateTime);
            this.Map(x => x.Active);
            this.Map(x => x.ErrorString).CustomType("StringClob").CustomSqlType("ntext");
            this.References(x => x.Trigger);
        }
    }
}
