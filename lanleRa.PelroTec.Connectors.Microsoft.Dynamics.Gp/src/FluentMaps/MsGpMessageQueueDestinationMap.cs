/*
 * Maps the message queue destination subclass, which adds only a QueuePath column to the columns
 * its base mapping stores.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpMessageQueueDestinationMap : SubclassMap<MsGpMessageQueueDestination>
    {
        public MsGpMessageQueueDestinationMap() {
            Map(m => m.QueuePath);
        }
    }
}
