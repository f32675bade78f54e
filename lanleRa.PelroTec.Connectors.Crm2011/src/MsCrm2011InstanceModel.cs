/*
 * Copies a CRM connector instance's connection settings, namely server and port, authentication
 * type, SSL flag, organization, username and domain, into a model.
 */
using lanleRa.PelroTec.Engine.Online;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class MsCrm2011InstanceModel : ConnectorInstanceModel
    {
        public string ServerAndPort { get; set; }
        public string AuthenticationType { get; set; }
        public bool UseSsl { get; set; }        
        public string DefaultOrganization { get; set; }
        
        public string Username { get; set; }
        
        public string Password { get; set; }
        
        public string Domain { get; set; }
               
        public MsCrm2011InstanceModel(MsCrm2011Instance instance)
            :base(instance)
        {
            this.ServerAndPort = instance.ServerAndPort;
            // Stored as text through ToString, so an enum value is kept as its member name.
            this.AuthenticationType = instance.AuthenticationType.ToString();
            this.UseSsl = instance.UseSsl;
            // The instance's Organization becomes DefaultOrganization in the model.
            this.DefaultOrganization = instance.Organization;
            this.Username = instance.Username;        
            this.Domain = instance.Domain;
        }
    }
}
