/*
 * Stores the path, select level, attribute flag and XSL path of XmlQueryDataSource, none of them
 * marked as large text.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{

    class XmlQueryDataSourceMap : SubclassMap<XmlQueryDataSource>
    {
        public XmlQueryDataSourceMap()
        {
            Map(m => m.Path);
            Map(m => m.SelectLevel);
            Map(m => m.IncludeAttributes);
            Map(m => m.XslPath);
        }
    }
}
