/*
 * Maps saved OLE DB defaults, keyed by a Name that callers must set because no key is generated.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class OledbDatasourceDefaultMap : ClassMap<OledbDataSourceDefault>
    {
        public OledbDatasourceDefaultMap()
        {
            Id(x => x.Name).GeneratedBy.Assigned();
            // The ntext column keeps long connection strings whole, and EncryptedString handles
            // storing them.
            Map(m => m.ConnectionString).CustomSqlType("ntext").CustomType(typeof(EncryptedString));
            Map(m => m.Description);
        }
    }
}
