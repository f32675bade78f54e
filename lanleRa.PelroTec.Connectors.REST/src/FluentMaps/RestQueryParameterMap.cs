/*
 * Adds an IsSystem flag to the inherited parameter columns and links the query parameter to its
 * RestProvider.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestQueryParameterMap : SubclassMap<RestQueryParameter>
    {
        public RestQueryParameterMap()
        {
            this.Map(m => m.IsSystem);

            this.References(m => m.RestProvider);
        }
    }
}
