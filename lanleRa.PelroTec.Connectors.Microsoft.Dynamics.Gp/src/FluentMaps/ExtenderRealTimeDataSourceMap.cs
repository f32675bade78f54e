/*
 * Maps the extender real-time data source subclass, storing intercompany id, extender id, type and
 * type name, table physical name and current Dynamics database as plain columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class ExtenderRealTimeDataSourceMap : SubclassMap<ExtenderRealTimeDataSource>
    {
        public ExtenderRealTimeDataSourceMap() {
            Map(m => m.InterCompanyId);
            Map(m => m.ExtenderId);
            Map(m => m.ExtenderType);
            Map(m => m.ExtenderTypeName);
            Map(m => m.TablePhysicalName);
            Map(m => m.CurrentDynamicsDB);
        }
    }
}
