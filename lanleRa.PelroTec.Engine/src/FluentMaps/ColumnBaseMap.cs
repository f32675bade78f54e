/*
 * Maps the root of the column hierarchy with Name, Sequence and a map foreign key, and subclasses
 * add their own columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class ColumnBaseMap : ClassMap<ColumnBase>
    {
        public ColumnBaseMap()
        {
            Id(m => m.Id);
            References(m => m.Map);
            Map(m => m.Name);
            Map(m => m.Sequence);
        }
    }
}
