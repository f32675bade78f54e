/*
 * Maps the extender bulk data source subclass with intercompany id, extender id, extender type and
 * current Dynamics database; unlike the other extender sources it stores no table name.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps {
    class ExtenderBulkDataSourceMap : SubclassMap<ExtenderBulkDataSource> {
        public ExtenderBulkDataSourceMap() {
            Map(m => m.InterCompanyId);
            Map(m => m.ExtenderId);
            Map(m => m.ExtenderType);
            Map(m => m.CurrentDynamicsDB);
        }
    }
}
