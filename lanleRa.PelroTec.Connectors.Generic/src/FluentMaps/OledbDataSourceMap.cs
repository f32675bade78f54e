/*
 * Maps the OLE DB source, keeping its connection string in an ntext column through
 * EncryptedString, next to an OledbDefaultId column.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class OledbDataSourceMap : SubclassMap<OleDbDataSource>
    {
        public OledbDataSourceMap()
        {
            Map(m => m.ConnectionString).CustomSqlType("ntext").CustomType(typeof(EncryptedString));
            Map(m => m.OledbDefaultId);
        }
    }
}
