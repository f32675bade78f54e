/*
 * Subclass mapping of BulkDataSourceBase that adds to its parent's mapping a nullable Map foreign
 * key and a preview count.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class BulkDataSourceBaseMap : SubclassMap<BulkDataSourceBase>
    {
        public BulkDataSourceBaseMap()
        {
            References(m => m.Map).Nullable();
            Map(m => m.PreviewCount);
        }
    }
}
