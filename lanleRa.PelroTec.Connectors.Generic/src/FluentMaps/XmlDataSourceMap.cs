/*
 * Maps the XML data source subclass, storing only its Path.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class XmlDataSourceMap : SubclassMap<XmlDataSource>
    {
        public XmlDataSourceMap()
        {
            Map(m => m.Path);
        }
    }
}
