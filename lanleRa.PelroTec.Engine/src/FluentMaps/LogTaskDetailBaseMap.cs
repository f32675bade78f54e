/*
 * Holds the shared columns of task log details: process name, time, success, messages and order.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogTaskDetailBaseMap : ClassMap<LogTaskDetailBase>
    {
        public LogTaskDetailBaseMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.ProcessName);
            this.Map(m => m.LoggedAt);
            this.Map(m => m.WasSuccessful);
            // Messages are ntext via StringClob so long text is not cut.
            this.Map(m => m.LogMessage).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.ErrorMessage).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.Sequence);          
        }
    }
}
