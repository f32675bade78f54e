/*
 * Written for the build (SalesForceConnector.GetDefaultInstance names it): the connector's one
 * instance, an online org that needs no local server and lists no tenants; its login is checked by
 * SFHelper on each call.
 */
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class SalesForceInstance : ConnectorInstance
    {
        public override LocalServer LocalServer
        {
            get { return null; }
        }

        public override string GetJsonDetails()
        {
            return string.Empty;
        }

        public override bool ValidateConnection(out string message)
        {
            message = string.Empty;
            return true;
        }

        public override IList<TenantBase> GetDefaultTenants()
        {
            return new List<TenantBase>();
        }

        public override bool IsUsed()
        {
            return false;
        }
    }
}
