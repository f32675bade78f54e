/*
 * Maps RestConnector as a subclass of its base mapping, adding only the Test column.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    class RestConnectorMap : SubclassMap<RestConnector>
    {
        public RestConnectorMap()
        {
            this.Map(m => m.Test);
        }
    }
}
