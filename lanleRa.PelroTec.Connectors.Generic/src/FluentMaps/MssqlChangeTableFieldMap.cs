/*
 * Stores each change table field as a row: name, type, FieldParam, key, required and mapped flags,
 * Sequence, and a reference to its owning MssqlChangeDataSource.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class MssqlChangeTableFieldMap : ClassMap<MssqlChangeTableField>
    {
        public MssqlChangeTableFieldMap()
        {
            Id(x => x.Id);
            Map(x => x.FieldName);
            Map(x => x.FieldType);
            Map(x => x.FieldParam);
            Map(x => x.IsKey);
            Map(x => x.IsRequired);
            Map(x => x.IsMapped);
            Map(x => x.Sequence);
            References(x => x.MssqlChangeDataSource);
        }
    }
}
