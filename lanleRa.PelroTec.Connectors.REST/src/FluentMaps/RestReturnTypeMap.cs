/*
 * A provider's return type with its kind and name, special-processing text and values, and script
 * option. Its fields load lazily through ReturnTypeFields.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestReturnTypeMap : ClassMap<RestReturnType>
    {
        public RestReturnTypeMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.ReturnType);
            this.Map(m => m.ReturnTypeName);
            // Special processing and its values use ntext, so long text is not limited by the
            // default string length.
            this.Map(m => m.SpecialProcessing).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.SpecialProcessingValues).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.ScriptOption);

            this.References(m => m.RestProvider);
            this.HasMany(m => m.ReturnTypeFields);
        }
    }
}
