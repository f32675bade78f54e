/*
 * Maps MsGpRollingDocumentId rows. Each row links many-to-one to the MsGpRollingDocument whose
 * DocumentIds collection holds it.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpRollingDocumentIdMap : ClassMap<MsGpRollingDocumentId>
    {
        public MsGpRollingDocumentIdMap()
        {
            Id(m => m.Id);
            Map(m => m.Description);
            Map(m => m.DocumentTypeId);
            // StringClob with ntext lets the command text exceed the default length of a plain
            // string column.
            Map(m => m.ExecuteCommand).CustomType("StringClob").CustomSqlType("ntext");
            References(m => m.MsGpRollingDocument);
        }
    }
}
