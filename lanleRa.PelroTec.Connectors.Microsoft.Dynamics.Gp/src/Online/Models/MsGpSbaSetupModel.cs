/*
 * Builds a serializable view of an Sba setup, copying its URL, tenant, default company, domain
 * login and default flag from the MsGpSbaSetup entity. MsGpServiceDestinationModel uses this model
 * as a destination's current instance.
 */
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models
{
    [DataContract(Namespace = "")]
	public class MsGpSbaSetupModel
    {
        public string Name { get; set; }
        public string Tenant { get; set; }
        public string Url { get; set; }
        public string DefaultCompany { get; set; }
        public string Domain { get; set; }
        public string User { get;set;}
        public string Password { get; set; }
        public bool IsDefault { get; set; }

	    /// <summary>
	    /// setup must not be null, because every property is read from it directly.
	    /// </summary>
	    public MsGpSbaSetupModel(MsGpSbaSetup setup)
	    {
			Name = setup.Name;
			Tenant = setup.Tenant;
			DefaultCompany = setup.DefaultCompany;
			Url = setup.Url;
			Domain = setup.Domain;
			// The entity's UserName is exposed here as User.
			User = setup.UserName;
			Password = setup.Password;
		    IsDefault = setup.IsDefault;
	    }
    }
}
