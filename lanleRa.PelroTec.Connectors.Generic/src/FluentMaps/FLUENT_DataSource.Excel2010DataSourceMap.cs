/*
 * Maps the Excel 2010 source subclass, adding only a Workbook column to its parent mapping.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class Excel2010DataSourceMap : SubclassMap<Excel2010DataSource>
    {
        public Excel2010DataSourceMap()
        {
            Map(m => m.Workbook);
        }
    }
}
