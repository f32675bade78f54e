/*
 * Maps a map line parameter with its names, technical value, type text, Number, required flag and
 * RequiredOrder. Foreign keys link it to its map line and to a column setting.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class MapLineParameterMap : ClassMap<MapLineParameter>
    {
        public MapLineParameterMap()
        {
            Id(m => m.Id);

            Map(m => m.Name);
            Map(m => m.TechnicalName);
            Map(m => m.TechnicalValue);
            Map(m => m.TypeString);
            Map(m => m.Number);
            Map(m => m.IsRequired);
            Map(m => m.RequiredOrder);

            References(m => m.MapLine);
            References(m => m.ColumnSetting);
        }
    }
}
