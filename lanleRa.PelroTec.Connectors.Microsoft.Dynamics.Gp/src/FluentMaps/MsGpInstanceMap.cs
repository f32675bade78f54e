/*
 * Maps the GP-specific columns of MsGpInstance as a subclass of its base connector-instance
 * mapping. These values are stored in addition to the base instance's columns, and
 * MsGpInstanceModel reads them back.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class MsGpInstanceMap : SubclassMap<MsGpInstance>
    {
        public MsGpInstanceMap()
        {
            Map(m => m.ServerName);
            Map(m => m.DynamicsDbName);
            Map(m => m.DefaultCompany);
            Map(m => m.GpVersion);
            Map(m => m.Username);
            Map(m => m.Password).CustomType(typeof(Engine.EncryptedString));
            Map(m => m.RequireProxyService);
            Map(m => m.QueuePath);
	        Map(m => m.LocalServerName);
	    }
    }
}
