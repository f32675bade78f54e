/*
 * Maps the text file data source subclass, storing only its Path.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class TextFileDataSourceMap : SubclassMap<TextFileDataSource>
    {
        public TextFileDataSourceMap()
        {
            Map(m => m.Path);
        }
    }
}
