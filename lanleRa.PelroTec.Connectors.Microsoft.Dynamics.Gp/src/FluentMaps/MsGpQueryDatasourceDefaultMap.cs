/*
 * Maps MsGpQueryDataSourceDefault, a named connection string keyed by a Name that the code assigns
 * before saving.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpQueryDatasourceDefaultMap : ClassMap<MsGpQueryDataSourceDefault>
    {
        public MsGpQueryDatasourceDefaultMap()
        {
            Id(x => x.Name).GeneratedBy.Assigned();
            // The later CustomType call replaces the StringClob one, so EncryptedString handles
            // the value in an ntext column.
            Map(m => m.ConnectionString).CustomType("StringClob").CustomSqlType("ntext").CustomType(typeof(EncryptedString));
        }
    }
}
