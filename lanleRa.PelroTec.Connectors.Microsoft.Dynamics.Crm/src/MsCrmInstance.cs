/*
 * Minimal instance type: it has no local server, empty JSON details and no default tenants. It
 * always validates with an empty message and reports itself unused.
 * MsCrmConnector.GetDefaultInstance creates one as a non-local default.
 */
using lanleRa.PelroTec.Engine;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class MsCrmInstance : ConnectorInstance
    {
        public override LocalServer LocalServer { get { return null; } }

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
