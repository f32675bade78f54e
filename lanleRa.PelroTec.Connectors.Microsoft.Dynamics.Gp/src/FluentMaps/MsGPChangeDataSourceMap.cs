/*
 * Maps the change data source subclass: intercompany id, product, series, table name and current
 * Dynamics database as plain columns. FilterFields is stored as a StringClob in an ntext column.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGPChangeDataSourceMap : SubclassMap<MsGPChangeDataSource>
    {
        public MsGPChangeDataSourceMap() {
            Map(m => m.InterCompanyId);
            Map(m => m.ProductID);
            Map(m => m.Series);
            Map(m => m.TablePhysicalName);
            Map(m => m.CurrentDynamicsDB);
            Map(m => m.FilterFields).CustomType("StringClob").CustomSqlType("ntext");
        }
    }
}
