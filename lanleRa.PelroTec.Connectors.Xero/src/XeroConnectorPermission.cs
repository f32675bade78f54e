/*
 * Written for the build (XeroConnector.GetUserPermission hands it to the security screen): one
 * user's entry for the Xero connector, with no rights of its own beyond the base permission.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Xero
{
    public class XeroConnectorPermission : ConnectorPermissionBase
    {
        public XeroConnectorPermission()
        {
        }

        public XeroConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;
        }

        public override void HandleDerivedSetup()
        {
        }

        public override bool CheckRequired() => true;

        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            return connector.GetUserPermission(user);
        }

        public override void SyncConnectorPermissions()
        {
        }

        public override void MarkUnmarkConnectorPermissions(bool mark) { }
        public override void HandleCustomUserSecurity(User user) { }

        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            var permission = Deserialise<XeroConnectorPermission>(Serialise());
            permission.Id = new System.Guid();
            permission.Connector = Connector;
            return permission;
        }
    }
}
