/*
 * Written for the build: registers the permission subclass without columns of its own.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroConnectorPermissionMap : FluentNHibernate.Mapping.SubclassMap<XeroConnectorPermission>
    {
    }
}
