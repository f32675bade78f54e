/*
 * Maps the SmartView data source subclass, storing its smart list id, group name, display and
 * large icons, and the refresh-after-run flag.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps {
    class SmartViewDataSourceMap : SubclassMap<SmartViewDataSource> {
        public SmartViewDataSourceMap() {
            Map(x => x.SmartListId);
            Map(x => x.GroupName);
            Map(x => x.DisplayIcon);
            Map(x => x.LargeIcon);
            Map(x => x.RefreshAfterRun);
        }
    }
}
