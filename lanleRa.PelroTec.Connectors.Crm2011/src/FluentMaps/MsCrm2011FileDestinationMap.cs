/*
 * Maps the file destination's Path, which MsCrmDestinationModel exposes as OutputPath.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011FileDestinationMap : SubclassMap<MsCrm2011FileDestination>
    {
        public MsCrm2011FileDestinationMap()
        {
            Map(m => m.Path);
        }
    }    
}
