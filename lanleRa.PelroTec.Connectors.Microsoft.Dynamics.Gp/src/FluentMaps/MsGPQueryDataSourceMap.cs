/*
 * Maps the query data source subclass; DataSource is persisted through EncryptedString into an
 * ntext column, next to the default query id and current Dynamics database.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGPQueryDataSourceMap : SubclassMap<MsGPQueryDataSource>
    {
        public MsGPQueryDataSourceMap() {
            Map(m => m.DataSource).CustomType("StringClob").CustomSqlType("ntext").CustomType(typeof(EncryptedString));
            Map(m => m.GpQueryDefaultId);
            Map(m => m.CurrentDynamicsDB);
        }
    }
}
