/*
 * Same shape as the 2007 map: only Workbook is stored beyond the base-class columns for
 * Excel2003DataSource.
 */
using lanleRa.PelroTec.Connectors.Generic;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    class Excel2003DataSourceMap : SubclassMap<Excel2003DataSource>
    {
        public Excel2003DataSourceMap()
        {
            Map(m => m.Workbook);
        }
    }
}
