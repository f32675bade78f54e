/*
 * Registers the destination subclass with NHibernate without adding any columns of its own.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpDestinationMap : SubclassMap<MsGpDestination>
    {
        public MsGpDestinationMap() {
        }
    }
}
