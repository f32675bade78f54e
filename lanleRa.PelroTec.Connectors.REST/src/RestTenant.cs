/*
 * Defines the tenant type used by the REST destination: it always allows runs and copies itself as
 * a new tenant for the given map.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
	public class RestTenant : TenantBase
	{

		public RestTenant(Map map)
			:base(map)
		{
		}

		public RestTenant(){ }
		public override bool AllowRun()
		{
			return true;
		}

		public override TenantBase CopyTenant(Map map)
		{
			return new RestTenant(map);
		}
	}
}
