/*
 * Persists one timed, success-flagged message entry as a row that points back to its log document.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LogDocumentDetailMap : ClassMap<LogDocumentDetail>
    {
        public LogDocumentDetailMap()
        {
            this.Id(m => m.Id);
            this.Map(m => m.LogDocumentDetailType);
            this.Map(m => m.LoggedAt);
            this.Map(m => m.WasSuccessful);
            // Both message columns are ntext via StringClob, so long messages and error text fit
            // whole.
            this.Map(m => m.LogMessage).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.ErrorMessage).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.Sequence);
            this.Map(m => m.TenantName);
            // Foreign key to the owning document, which loads these rows eagerly from its side.
            this.References(m => m.LogDocument);
        }
    }
}
