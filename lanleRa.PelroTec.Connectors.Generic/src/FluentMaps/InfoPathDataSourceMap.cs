/*
 * Maps the InfoPath data source subclass, storing only its Path.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class InfoPathDataSourceMap : SubclassMap<InfoPathDataSource>
    {
        public InfoPathDataSourceMap()
        {
            Map(m => m.Path);
        }
    }
}
