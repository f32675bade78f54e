/*
 * A provider's named success definition with a default error message. Its items load eagerly with
 * it, and RestMethod stores only its name.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestSuccessDefinitionMap : ClassMap<RestSuccessDefinition>
    {
        public RestSuccessDefinitionMap()
        {
            this.Id(m => m.Id);

            this.Map(m => m.DefinitionName);
            this.Map(m => m.DefaultErrorMessage);

            this.References(m => m.RestProvider);
            this.HasMany(m => m.RestSuccessDefinitionItems).Not.LazyLoad();
        }
    }
}
