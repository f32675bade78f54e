/*
 * Stores one schema line: the column's name, data type, width and sequence number, with a
 * reference back to its SchemaHeader.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class SchemaLineMap : ClassMap<SchemaLine>
    {
        public SchemaLineMap()
        {
            Id(x => x.Id);
            Map(x => x.ColumnName);
            Map(x => x.DataType);
            Map(x => x.DataTypeWidth);
            Map(x => x.SequenceNumber);
            References(x => x.SchemaHeader);
        }
    }
}
