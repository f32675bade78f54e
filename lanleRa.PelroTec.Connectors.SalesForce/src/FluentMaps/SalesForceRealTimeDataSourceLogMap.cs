/*
 * Stores real-time log entries, keyed by Id, with their entity, Ids, action, date and data source
 * error. Each entry's per-map status rows load eagerly with it.
 */
using System;

namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceRealTimeDataSourceLogMap : FluentNHibernate.Mapping.ClassMap<SalesForceRealTimeDataSourceLog>
    {
        public SalesForceRealTimeDataSourceLogMap()
        {
            // Primary key
            this.Id(m => m.Id);

            // Properties
            this.Map(m => m.Entity);
            this.Map(m => m.Ids);
            this.Map(m => m.Action);
            this.Map(m => m.LogDate);
            // Error text can be long, so it uses an ntext column.
            this.Map(m => m.DataSourceError).CustomType("StringClob").CustomSqlType("ntext");

            // One to Many relations
            this.HasMany(m => m.Maps).Not.LazyLoad();
        }
    }
}
