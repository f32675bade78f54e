/*
 * Records one map's connection to a CRM server and organisation, together with the organisation it
 * may be moved to. It also holds flags for using the default and for whether a change was made.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011
{
    using Microsoft.Xrm.Sdk.Client;

    public class MsCrm2011InstanceUpgrade
    {
        public string MapId { get; set; }
        public string ServerAndPort { get; set; }
        public AuthenticationProviderType Authentication { get; set; }
        public string Organization { get; set; }
        public string InstanceName { get; set; }
        public string NewOrganization { get; set; }
        public bool UseDefault { get; set; }
        public bool IsChanged { get; set; }

        /// <summary>
        /// The short form describes a connection that has not been upgraded yet: no instance or new
        /// organisation, and both flags false.
        /// </summary>
        public MsCrm2011InstanceUpgrade(string map,
                                    string server,
                                    AuthenticationProviderType auth,
                                    string orgs)
        {
            MapId = map;
            ServerAndPort = server;
            Authentication = auth;
            Organization = orgs;
            InstanceName = string.Empty;
            NewOrganization = string.Empty;
            UseDefault = false;
            IsChanged = false;
        }

        /// <summary>
        /// The flag parameter def sets UseDefault and use sets IsChanged.
        /// </summary>
        public MsCrm2011InstanceUpgrade(string map,
                                    string server,
                                    AuthenticationProviderType auth,
                                    string orgs,
                                    string instance,
                                    string newOrgs,
                                    bool def,
                                    bool use)
        {
            MapId = map;
            ServerAndPort = server;
            Authentication = auth;
            Organization = orgs;
            InstanceName = instance;
            NewOrganization = newOrgs;
            UseDefault = def;
            IsChanged = use;
        }
    }
}
