/*
 * Persists a data table captured during a run as a row that belongs to one log master.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogDataTableMap : ClassMap<LogDataTable>
    {
        public LogDataTableMap()
        {
            this.Id(m => m.Id);
            // Stored as ntext through StringClob so long serialized table text is not cut to a
            // short string column.
            this.Map(m => m.TableDataString).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.TableName);
            this.Map(m => m.TableType);
            this.Map(m => m.TenantName);
            this.Map(m => m.MapLine);
            this.Map(m => m.Sequence);
            this.References(m => m.LogMaster);
        }
    }
}
