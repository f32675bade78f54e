/*
 * Maps saved ODBC defaults, keyed by a Name that callers must set because no key is generated.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class OdbcDatasourceDefaultMap : ClassMap<OdbcDataSourceDefault>
    {
        public OdbcDatasourceDefaultMap()
        {
            Id(x => x.Name).GeneratedBy.Assigned();
            // The ntext column keeps long connection strings whole, and EncryptedString handles
            // storing them.
            Map(m => m.ConnectionString).CustomSqlType("ntext").CustomType(typeof(EncryptedString));
            Map(m => m.Description);
        }
    }
}
