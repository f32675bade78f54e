/*
 * Adds a select token, a list flag, a method name and an update URL to the base column mapping.
 * The column's filter rows load eagerly with it.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestMethodResultColumnMap : SubclassMap<RestMethodResultColumn>
    {
        public RestMethodResultColumnMap()
        {
            this.Map(m => m.SelectToken);
            this.Map(m => m.IsList);
            this.Map(m => m.MethodName);
            this.Map(m => m.UpdateUrl);

            this.HasMany(m => m.ResultFilters).Not.LazyLoad();
        }
    }
}
