/*
 * Adds only a link from a map task detail to its owning map task.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class LogMapTaskDetailMap : SubclassMap<LogMapTaskDetail>
    {
        public LogMapTaskDetailMap()
        {
            this.References(m => m.LogMapTask);
        }
    }
}
