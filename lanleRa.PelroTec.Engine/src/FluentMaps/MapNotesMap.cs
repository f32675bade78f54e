/*
 * Maps MapNotes: entry and update dates, entry user and map id as plain columns, with the message
 * stored as an ntext large-text column.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class MapNotesMap : ClassMap<MapNotes>
    {
        public MapNotesMap()
        {
            Id(m => m.Id);
            Map(m => m.EntryDate);
            Map(m => m.UpdateDate);
            Map(m => m.EntryUser);
            Map(m => m.Message).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.MapId);
        }
    }
}
