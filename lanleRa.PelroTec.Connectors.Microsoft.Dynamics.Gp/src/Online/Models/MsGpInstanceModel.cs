/*
 * Builds the serializable view of a Dynamics GP connector instance. The base
 * ConnectorInstanceModel takes the shared instance data, and then the GP server, database,
 * company, login, proxy and queue settings are copied from the MsGpInstance. MsGpDestinationModel
 * creates one of these for each destination's connector instance.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Online;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Online.Models
{
	[DataContract(Namespace = "")]
	public class MsGpInstanceModel : ConnectorInstanceModel
	{
	    public string ServerName { get; set; }
        public int GpVersion { get; set; }
        public string DynamicsDbName { get; set; }
        public string DefaultCompany { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool RequireProxy { get; set; }
        public string QueuePath { get; set; }

        public string LocalServerName { get; set; }

        public MsGpInstanceModel(ConnectorInstance instance):base(instance)
        {
            // The direct cast throws InvalidCastException unless the instance is an MsGpInstance,
            // so only GP instances may be passed in.
            var gpInstance = (MsGpInstance)instance;
            ServerName = gpInstance.ServerName;
            // The entity's GpVersion is converted with an explicit int cast, so the model exposes
            // a plain number.
            GpVersion = (int)gpInstance.GpVersion;
            DynamicsDbName = gpInstance.DynamicsDbName;
            DefaultCompany = gpInstance.DefaultCompany;
            Username = gpInstance.Username;
            Password = gpInstance.Password;
            // The entity's RequireProxyService is exposed under the shorter name RequireProxy.
            RequireProxy = gpInstance.RequireProxyService;
            QueuePath = gpInstance.QueuePath;
            LocalServerName = gpInstance.LocalServerName;
        }
	}
}
