/*
 * Extends the mapped base class with a tenant name, a document link and its task details.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogDocumentTaskMap : SubclassMap<LogDocumentTask>
    {
        public LogDocumentTaskMap()
        {
            this.Map(m => m.TenantName);
            this.References(m => m.LogDocument);
            // Eager, so loading a document task also loads its task details.
            this.HasMany(m => m.LogDocumentTaskDetails).Not.LazyLoad();
        }
    }
}
