/*
 * Maps a column setting that pairs one column with one map line and records whether it is Grouped
 * and which AggregateFunction applies.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class ColumnSettingsMap : ClassMap<ColumnSetting>
    {
        public ColumnSettingsMap()
        {
            Id(m => m.Id);
            References(m => m.Column);
            References(m => m.MapLine);
            Map(m => m.Grouped);
            Map(m => m.AggregateFunction);
        }
    }
}
