/*
 * Stores each SQL Server table destination field: name, type, FieldParam, key, required and mapped
 * flags, Sequence, MappedFieldName, and its owning MssqlTableDestination.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class MssqlTableFieldMap : ClassMap<MssqlTableField>
    {
        public MssqlTableFieldMap()
        {
            Id(x => x.Id);
            Map(x => x.FieldName);
            Map(x => x.FieldType);
            Map(x => x.FieldParam);
            Map(x => x.IsKey);
            Map(x => x.IsRequired);
            Map(x => x.IsMapped);
            Map(x => x.Sequence);
            Map(x => x.MappedFieldName);
            References(x => x.MssqlTableDestination);
        }
    }
}
