/*
 * Persists a logged document with its line number and error fields, linked to a log master.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogDocumentMap : ClassMap<LogDocument>
    {
        public LogDocumentMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.ErrorFields).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.LineNumber);
            this.Map(m => m.TenantName);
            this.Map(m => m.MapLine);
            this.References(m => m.LogMaster);
            // Not.LazyLoad fetches the details and tasks together with the document, so both
            // collections are always in memory once the document is.
            this.HasMany(m => m.LogDocumentDetails).Not.LazyLoad();
            this.HasMany(m => m.LogDocumentTasks).Not.LazyLoad();
        }
    }
}
