/*
 * Maps the Excel 2013 source subclass, adding only a Workbook column to its parent mapping.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class Excel2013DataSourceMap : SubclassMap<Excel2013DataSource>
    {
        public Excel2013DataSourceMap()
        {
            Map(m => m.Workbook);
        }
    }
}
