/*
 * Registers the destination base subclass in the mapped hierarchy without adding columns of its
 * own.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceDestinationBaseMap : FluentNHibernate.Mapping.SubclassMap<SalesForceDestinationBase>
    {
        public SalesForceDestinationBaseMap()
        {
        }
    }
}
