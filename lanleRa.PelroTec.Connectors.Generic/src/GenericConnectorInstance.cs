/*
 * Connector instance that needs no setup. It reports no local server and empty JSON details,
 * always passes connection validation with an empty message, has no default tenants and never
 * reports being in use.
 */
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
	public class GenericConnectorInstance : ConnectorInstance
	{
		public override LocalServer LocalServer
		{
			//don't force people to register just to use the textfile connector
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
			// Each call returns a new empty list, so a caller that adds to it affects no other
			// call.
			return new List<TenantBase>();
		}

		public override bool IsUsed()
		{
			return false;//no way to know if this is used or not
		}
	}
}
