/*
 * Maps a map line: its descriptive and technical fields, its grouping and update flags, a
 * restriction string stored as ntext, and a foreign key to its map. Its parameters and column
 * settings load eagerly with the line, and MapMap also loads lines eagerly, so loading one map
 * reads every line's parameters and settings too.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class MapLineMap : ClassMap<MapLine>
    {
        public MapLineMap()
        {
            Id(m => m.Id);
            Map(m => m.Description);
            Map(m => m.ForDelete);
            Map(m => m.FunctionClause);
            Map(m => m.GroupByClause);
            Map(m => m.Grouped);
            Map(m => m.LineNumber);
            Map(m => m.RestrictionString).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.Sequence);
            Map(m => m.TechnicalName);
            Map(m => m.UpdateIfExists);
            Map(m => m.Allowed);
            Map(m => m.UpdateBlanks);
            Map(m => m.TechnicalValue);

            References(m => m.Map);

            HasMany(m => m.Parameters).Not.LazyLoad();
            HasMany(m => m.ColumnSettings).Not.LazyLoad();
        }
    }
}
