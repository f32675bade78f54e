/*
 * Written for the build: registers the destination base subclass without columns of its own.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroDestinationBaseMap : FluentNHibernate.Mapping.SubclassMap<XeroDestinationBase>
    {
    }
}
