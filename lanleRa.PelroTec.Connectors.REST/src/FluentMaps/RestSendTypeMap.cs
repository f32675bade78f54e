/*
 * Persists RestSendType with only its Id, so none of its other properties are stored.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    public class RestSendTypeMap : ClassMap<RestSendType>
    {
        public RestSendTypeMap()
        {
            this.Id(m => m.Id);
        }
    }
}
