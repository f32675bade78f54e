/*
 * Adds a Workbook column for Excel2007DataSource on top of the columns its base-class mapping
 * already defines.
 */
using lanleRa.PelroTec.Connectors.Generic;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    class Excel2007DataSourceMap : SubclassMap<Excel2007DataSource>
    {
        public Excel2007DataSourceMap()
        {
            Map(m => m.Workbook);
        }
    }
}
