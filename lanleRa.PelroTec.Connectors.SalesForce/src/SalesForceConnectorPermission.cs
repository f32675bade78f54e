/*
 * Written for the build (its mapping SalesForceConnectorPermissionMap and its callers were in the
 * first commit): one user's rights on a Salesforce connector, whether the SOQL text may be edited,
 * and the user's own service login that SFHelper uses when the connector does not give one.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SalesForceConnectorPermission : ConnectorPermissionBase
    {
        public virtual bool AllowSOQLEdit { get; set; }
        public virtual string ServiceUsername { get; set; }
        public virtual string ServicePassword { get; set; }
        public virtual string ServiceToken { get; set; }

        public SalesForceConnectorPermission()
        {
        }

        public SalesForceConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;
        }

        public override void HandleDerivedSetup()
        {
            AllowSOQLEdit = false;
        }

        public override bool CheckRequired() => true;

        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            return Get<SalesForceConnectorPermission>(new SalesForceConnectorPermission(user, connector));
        }

        public override void SyncConnectorPermissions()
        {
        }

        public override void MarkUnmarkConnectorPermissions(bool mark) { }
        public override void HandleCustomUserSecurity(User user) { }

        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            var permission = Deserialise<SalesForceConnectorPermission>(Serialise());
            permission.Id = new System.Guid();
            permission.Connector = Connector;
            return permission;
        }
    }
}
