/*
 * Registers the bulk destination as a subclass mapping that adds no columns of its own.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011BulkDestinationMap : SubclassMap<MsCrm2011BulkDestination>
    {
        public MsCrm2011BulkDestinationMap()
        {
        }
    }    
}
