/*
 * Maps a SmartList data source as a subclass of its base mapping, adding the SmartList number,
 * name and favorite name columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class SmartListDataSourceMap : SubclassMap<SmartListDataSource>
    {
        public SmartListDataSourceMap()
        {
            Map(x => x.SmartListNumber);
            Map(m => m.SmartListName);
            Map(x => x.SmartListFavoriteName);
        }
    }
}
