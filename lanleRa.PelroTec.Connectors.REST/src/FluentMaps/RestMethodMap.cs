/*
 * Holds one web-service call: its URL, verb, accepted and sent content types, body, source and
 * destination visibility flags, and success definition name. It belongs to one provider and one
 * return type, and it owns lazy collections of fields, parameter links and group links.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestMethodMap : ClassMap<RestMethod>
    {
        public RestMethodMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.MethodName);
            // URL and body both use unlimited ntext columns, because either can exceed the default
            // string length.
            this.Map(m => m.MethodUrl).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.MethodVerb);
            this.Map(m => m.MethodAccepts);
            this.Map(m => m.MethodContentType);
            this.Map(m => m.MethodBody).CustomType("StringClob").CustomSqlType("ntext");
            this.Map(m => m.ShowAsSource);
            this.Map(m => m.ShowAsDestination);
            // The success definition is kept as a name string, not a reference, so nothing in the
            // mapping keeps it in step with RestSuccessDefinition.DefinitionName.
            this.Map(m => m.SuccessDefinitionName);

            this.References(m => m.RestReturnType);
            this.References(m => m.RestProvider);

            // These three collections are lazy, so they load on first access and need the session
            // to still be open at that point.
            this.HasMany(m => m.MethodFields);
            this.HasMany(m => m.RestMethodParameters);
            this.HasMany(m => m.RestGroupMethodAssociations);
        }
    }
}
