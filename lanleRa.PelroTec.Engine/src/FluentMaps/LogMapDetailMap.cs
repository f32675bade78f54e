/*
 * Persists a map-level log entry with its success flag, order and detail type, under a log master.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogMapDetailMap : ClassMap<LogMapDetail>
    {
        public LogMapDetailMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.WasSuccessful);
            // ntext via StringClob lets long message and error text be stored whole.
            this.Map(m => m.LogMessage).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.ErrorMessage).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.Sequence);
            this.Map(m => m.DetailType);
            this.Map(m => m.TenantName);
            this.References(m => m.LogMaster);
        }
    }
}
