/*
 * Adds only a link to the owning document task on top of the mapped base class.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogDocumentTaskDetailMap : SubclassMap<LogDocumentTaskDetail>
    {
        public LogDocumentTaskDetailMap()
        {
            this.References(m => m.LogDocumentTask);
        }
    }
}
