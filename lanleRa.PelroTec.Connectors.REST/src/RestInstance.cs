/*
 * Describes a REST connection instance that needs no local server and no stored details. Every
 * override returns a fixed answer, so validation always succeeds and no tenants are listed.
 */
using lanleRa.PelroTec.Engine;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class RestInstance : ConnectorInstance
    {
        public override LocalServer LocalServer
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the instance JSon as string object
        /// </summary>
        public override string GetJsonDetails()
        {
            // No connection details are kept, so the JSON is empty.
            return string.Empty;
        }

        /// <summary>
        /// Validates the connecton
        /// </summary>
        public override bool ValidateConnection(out string message)
        {
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Gets the connections tenants
        /// </summary>
        public override IList<TenantBase> GetDefaultTenants()
        {
            return new List<TenantBase>();
        }

        public override bool IsUsed()
        {
            // Never reported as in use.
            return false;
        }
    }
}
