/*
 * One rule of a success definition: a status code, whether to check the status, whether the call
 * counts as successful, and an error message.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestSuccessDefinitionItemMap : ClassMap<RestSuccessDefinitionItem>
    {
        public RestSuccessDefinitionItemMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.StatusCode);
            this.Map(m => m.CheckStatus);
            this.Map(m => m.WasSuccessful);
            this.Map(m => m.ErrorMessage);

            this.References(m => m.RestSuccessDefinition);
        }
    }
}
