/*
 * Maps the file destination subclass, adding only its Path column.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpFileDestinationMap : SubclassMap<MsGpFileDestination>
    {
        public MsGpFileDestinationMap() {
            Map(m => m.Path);
        }
    }
}
