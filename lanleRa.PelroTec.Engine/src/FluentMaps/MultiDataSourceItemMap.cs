/*
 * Maps MultiDataSourceItem: a name, a reference to its MultiDataSource, and a LinkedDataSource
 * reference with Cascade.All, so saves and deletes of the item carry on to the linked data source.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class MultiDataSourceItemMap : ClassMap<MultiDataSourceItem>
    {
        public MultiDataSourceItemMap()
        {
            Id(m => m.Id);
            Map(m => m.Name);
            References(m => m.LinkedDataSource).Cascade.All();
            References(m => m.MultiDataSource);
        }
    }
}
