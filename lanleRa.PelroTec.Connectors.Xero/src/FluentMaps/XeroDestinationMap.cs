/*
 * Written for the build: the destination's selected entities.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroDestinationMap : FluentNHibernate.Mapping.SubclassMap<XeroDestination>
    {
        public XeroDestinationMap()
        {
            base.Map(m => m.SelectedEntities);
        }
    }
}
