/*
 * One field of a return type: its number and parent number, name and type, and an
 * include-in-source flag. It also holds its grouping, select token, overwrite name and sequence,
 * and it is tied many-to-one to its RestReturnType.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestReturnTypeFieldMap : ClassMap<RestReturnTypeField>
    {
        public RestReturnTypeFieldMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.FieldNo);
            this.Map(m => m.FieldName);
            this.Map(m => m.FieldType);
            this.Map(m => m.IncludeInSource);
            this.Map(m => m.ParentFieldNo);
            this.Map(m => m.FieldGrouping);
            this.Map(m => m.SelectToken);
            this.Map(m => m.OverwriteName);
            this.Map(m => m.Sequence);

            this.References(m => m.RestReturnType);
        }
    }
}
