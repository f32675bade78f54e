/*
 * Maps the Excel 2016 source subclass, adding only a Workbook column to its parent mapping.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class Excel2016DataSourceMap : SubclassMap<Excel2016DataSource>
    {
        public Excel2016DataSourceMap()
        {
            Map(m => m.Workbook);
        }
    }
}
