/*
 * Adds the standard destination subclass's object name and update field columns to its base
 * mapping.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceDestinationMap : FluentNHibernate.Mapping.SubclassMap<SalesForceDestination>
    {
        public SalesForceDestinationMap()
        {
            base.Map(m => m.SalesForceObject);
            base.Map(m => m.UpdateField);
        }
    }
}
