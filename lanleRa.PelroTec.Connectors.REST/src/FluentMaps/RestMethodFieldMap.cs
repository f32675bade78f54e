/*
 * Describes one field of a RestMethod: its number and parent number, its body, name and type, and
 * its required flag. It also holds its line display settings, sequence, display name, default
 * value and value type, plus its list of selectable options.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestMethodFieldMap : ClassMap<RestMethodField>
    {
        public RestMethodFieldMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.FieldNo);
            this.Map(m => m.ParentFieldNo);

            // StringClob with ntext keeps the body out of the default string length limit, so long
            // bodies fit.
            this.Map(m => m.FieldBody).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.FieldName);
            this.Map(m => m.FieldType);
            this.Map(m => m.IsRequired);
            this.Map(m => m.ShowAsLine);
            this.Map(m => m.LineDescription);
            this.Map(m => m.Sequence);
            this.Map(m => m.DisplayName);
            this.Map(m => m.DefaultValue);
            this.Map(m => m.ValueType);

            this.References(m => m.RestMethod);
            // Options load together with the field rather than on first access, so no open session
            // is needed to read them.
            this.HasMany(m => m.FieldOptions).Not.LazyLoad();
        }
    }
}
