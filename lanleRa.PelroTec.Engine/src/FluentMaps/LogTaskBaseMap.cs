/*
 * Holds the common record for a logged task, telling which task ran, its kinds and its place in
 * the order.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogTaskBaseMap : ClassMap<LogTaskBase>
    {
        public LogTaskBaseMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.TaskId);
            this.Map(m => m.TaskType);
            this.Map(m => m.LogTaskType);
            this.Map(m => m.Sequence);
            this.Map(m => m.TaskName);
        }
    }
}
