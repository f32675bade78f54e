/*
 * Maps MsGpRollingDocument, which belongs to one MsGpRollingSeries and owns a list of
 * MsGpRollingDocumentId rows. Its query and command texts are stored as ntext.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpRollingDocumentMap : ClassMap<MsGpRollingDocument>
    {
        public MsGpRollingDocumentMap()
        {
            Id(m => m.Id);
            Map(m => m.DocumentType);
            Map(m => m.DocumentTypeNumber);
            Map(m => m.DocumentTypeIdQuery).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.ExecuteCommand).CustomType("StringClob").CustomSqlType("ntext");
            References(m => m.MsGpRollingSeries);
            // With Not.LazyLoad, DocumentIds loads together with the document, so the list is
            // filled even after the session closes.
            HasMany(m => m.DocumentIds).Not.LazyLoad();
        }
    }
}
