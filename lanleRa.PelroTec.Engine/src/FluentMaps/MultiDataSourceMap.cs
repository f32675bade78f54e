/*
 * Subclass mapping of MultiDataSource whose items load together with it as a one-to-many
 * collection.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class MultiDataSourceMap : SubclassMap<MultiDataSource>
    {
        public MultiDataSourceMap()
        {
            HasMany(m => m.MultiDataSourceItems).Not.LazyLoad();
        }
    }
}
