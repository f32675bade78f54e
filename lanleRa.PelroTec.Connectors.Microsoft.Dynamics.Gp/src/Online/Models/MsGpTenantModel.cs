/*
 * Builds the serializable view of a Dynamics GP tenant, filling the base tenant fields and the GP
 * login and Dynamics database name from an MsGpTenant entity.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Online.Models;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models
{
	[DataContract(Namespace = "")]
    public class MsGpTenantModel : TenantBaseModel
	{
	    public string Username { get; set; }
        public string Password { get; set; }
        public string DynamicsDb { get; set; }

        public MsGpTenantModel(MsGpTenant tenant)
        {
            Name = tenant.Name;
            ServerName = tenant.ServerName;
            TechnicalName = tenant.TechnicalName;
            Username = tenant.Username;
            Password = tenant.Password;
            // The entity's DynamicsDB property is exposed as DynamicsDb; the names differ only in
            // casing.
            DynamicsDb = tenant.DynamicsDB;
        }

        /// <summary>
        /// Leaves every property at its default, which is null for the strings.
        /// </summary>
        public MsGpTenantModel()
        {
        }
    }
}
