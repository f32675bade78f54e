/*
 * Extends the mapped base class with a log master link and eagerly loaded task details.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogMapTaskMap : SubclassMap<LogMapTask>
    {
        public LogMapTaskMap()
        {
            this.References(m => m.LogMaster);
            this.HasMany(m => m.LogMapTaskDetails).Not.LazyLoad();
        }
    }
}
