/*
 * Provides the instance object that MsNavConnector.GetDefaultInstance returns. It reports no JSON
 * details, no default tenants and no use, and passes every connection check with an empty message.
 */
namespace lanleRa.PelroTec.Connectors.Nav
{
	using System;

    using System.Collections.Generic;

    using lanleRa.PelroTec.Engine;

	internal class MsNavConnectorInstance : ConnectorInstance
	{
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
		
		public override LocalServer LocalServer
		{
			get { throw new NotImplementedException(); }
		}
	}
}
