/*
 * Maps the extender change data source subclass; it has the same columns as the real-time extender
 * source except the type name, each a plain column.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps {
    class ExtenderChangeDataSourceMap : SubclassMap<ExtenderChangeDataSource> {
        public ExtenderChangeDataSourceMap() {
            Map(m => m.InterCompanyId);
            Map(m => m.ExtenderId);
            Map(m => m.ExtenderType);
            Map(m => m.TablePhysicalName);
            Map(m => m.CurrentDynamicsDB);
        }
    }
}
