/*
 * Maps MsGpSbaSetup, the saved web-service connection settings.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
	class MsGpSbaSetupMap : ClassMap<MsGpSbaSetup>
	{
		public MsGpSbaSetupMap()
		{
			// Name is the key and is assigned by the code, so no two setups can share a name.
			Id(x => x.Name).GeneratedBy.Assigned();
			Map(x => x.Url);
			Map(x => x.Tenant);
			Map(x => x.DefaultCompany);
			Map(x => x.Domain);
			Map(x => x.UserName);
			// EncryptedString handles the password whenever it is written or read.
			Map(x => x.Password).CustomType(typeof(EncryptedString));
			Map(x => x.IsDefault);
		}
	}
}
