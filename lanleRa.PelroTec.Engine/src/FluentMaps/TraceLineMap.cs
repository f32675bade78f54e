/*
 * Maps one line of a run trace, with its long key and message text in ntext columns and a
 * many-to-one link back to its TraceHeader.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class TraceLineMap : ClassMap<TraceLine >
    {
        public TraceLineMap()
        {
            Id(x => x.Id);
            Map(x => x.KeyLong).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.Message).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.MessageId);
            Map(x => x.Success);
            // This foreign key is the same link that the TraceLines collection in TraceHeaderMap
            // reads.
            References(x => x.TraceHeader );
        }
    }
}
