/*
 * Link row pairing a RestMethod with a RestParameter, letting one parameter serve several methods.
 * RestMethod reaches these rows through RestMethodParameters.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestMethodParameterMap : ClassMap<RestMethodParameter>
    {
        public RestMethodParameterMap()
        {
            this.Id(m => m.Id);

            //RestMethod
            this.References(m => m.RestMethod);

            //RestParameter
            this.References(m => m.RestParameter);
        }
    }
}
