/*
 * Stores a schema header's format, character set, scan row limit and header flag under an Id that
 * the caller assigns.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class SchemaHeaderMap: ClassMap<SchemaHeader>
    {
        public SchemaHeaderMap()
        {
            Id(x => x.Id).GeneratedBy.Assigned();
            Map(x => x.Format);
            Map(x => x.CharacterSet);
            Map(x => x.MaxScanRows);
            Map(x => x.ColNameHeader);
            // Lines load eagerly together with their header.
            HasMany(x => x.Lines).Not.LazyLoad();
        }
    }
}
