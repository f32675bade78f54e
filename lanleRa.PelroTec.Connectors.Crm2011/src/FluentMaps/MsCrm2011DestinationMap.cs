/*
 * Registers the standard destination subclass; it adds no columns beyond the shared base.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011DestinationMap : SubclassMap<MsCrm2011Destination>
    {
        public MsCrm2011DestinationMap()
        {
        }
    }
}
