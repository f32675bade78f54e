/*
 * Written for the build: the file destination's selected entities and folder (null until the
 * screen sets it).
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroFileDestinationMap : FluentNHibernate.Mapping.SubclassMap<XeroFileDestination>
    {
        public XeroFileDestinationMap()
        {
            base.Map(m => m.SelectedEntities);
            base.Map(m => m.Path).Nullable();
        }
    }
}
