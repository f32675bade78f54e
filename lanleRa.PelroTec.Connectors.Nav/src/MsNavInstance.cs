/*
 * Provides a data-contract connector instance whose details are its own JSON text. Its connection
 * check always fails with a fixed message, and it lists no default tenants and reports no use.
 */
namespace lanleRa.PelroTec.Connectors.Nav
{
    using System;

    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using lanleRa.PelroTec.Engine;

    [DataContract]
    public class MsNavInstance : ConnectorInstance
    {
	    public override string GetJsonDetails()
	    {
		    // Json.NET follows the DataContract attribute, so only members marked DataMember are
		    // written, and this class declares none of its own.
		    return Newtonsoft.Json.JsonConvert.SerializeObject(this);
	    }

	    public override bool ValidateConnection(out string message)
        {
            message = "Not implemented";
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

        public override LocalServer LocalServer
        {
            get
            {
                throw new NotImplementedException();
            }
        }
    }
}
