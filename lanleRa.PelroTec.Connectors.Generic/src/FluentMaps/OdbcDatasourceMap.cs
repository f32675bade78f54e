/*
 * Stores OdbcDefaultId and the connection string for OdbcDataSource beyond the base-class columns.
 */
using lanleRa.PelroTec.Connectors.Generic;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    class OdbcDatasourceMap : SubclassMap<OdbcDataSource>
    {
        public OdbcDatasourceMap()
        {
            // EncryptedString converts the value on every save and load, and ntext avoids a short
            // column length limit.
            Map(m => m.ConnectionString).CustomSqlType("ntext").CustomType(typeof(Engine.EncryptedString));
            Map(m => m.OdbcDefaultId);
        }
    }
}
