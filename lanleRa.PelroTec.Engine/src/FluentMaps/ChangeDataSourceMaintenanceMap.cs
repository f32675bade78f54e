/*
 * Maps ChangeDataSourceMaintenance with ChangeDataSourceType as its key, so each type has one row.
 * The row holds cleanup flags, day counts, the last run date and the run time.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class ChangeDataSourceMaintenanceMap : ClassMap<ChangeDataSourceMaintenance>
    {
        public ChangeDataSourceMaintenanceMap()
        {
            Id(m => m.ChangeDataSourceType);
            Map(m => m.RemoveProcessed);
            Map(m => m.RemoveTables);
            Map(m => m.RemoveProcessedDays);
            Map(m => m.LastRunDate);
            Map(m => m.RunTime);
            Map(m => m.RemoveUnProcessed);
            Map(m => m.RemoveUnProcessedDays);
        }
    }
}
