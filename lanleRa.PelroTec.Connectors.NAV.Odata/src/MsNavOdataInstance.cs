/*
 * A connector instance that carries no details: it returns empty JSON and no tenants, reports
 * itself unused and fails its connection check.
 */
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class MsNavOdataInstance : ConnectorInstance
    {
        public override string GetJsonDetails()
        {
            return "";
        }

        public override bool ValidateConnection(out string message)
        {
            message = "";

            return false;
        }

        public override IList<TenantBase> GetDefaultTenants()
        {
            return new List<TenantBase>();
        }

        public override bool IsUsed()
        {
            return false;
        }

        /// <summary>
        /// Has no setter, initializer or constructor, so it always reads null.
        /// </summary>
        public override LocalServer LocalServer { get; }
    }
}
