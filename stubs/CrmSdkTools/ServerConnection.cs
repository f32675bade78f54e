/*
 * Stands in for the CRM SDK's ServerConnection helper (the connection settings of one CRM server:
 * discovery and organization service addresses, endpoint type and credentials), with only the
 * members Helper and MsCrm2011Instance call, written from those callers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel.Description;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;

namespace Microsoft.Crm.Sdk
{
    public class ServerConnection
    {
        public List<Configuration> configurations;

        public class Configuration
        {
            public string ServerAddress;
            public string OrganizationName;
            public Uri DiscoveryUri;
            public Uri OrganizationUri;
            public Uri HomeRealmUri = null;
            public ClientCredentials DeviceCredentials = null;
            public ClientCredentials Credentials;
            public AuthenticationProviderType EndpointType;
        }

        /// <summary>
        /// Builds the configuration of one server: its discovery service address
        /// (http[s]://server[:port]/XRMServices/2011/Discovery.svc), the organization service
        /// address of the named organization, and the user's credentials (domain credentials for
        /// Active Directory, user name and password otherwise).
        /// </summary>
        public Configuration GetServerConfiguration(string serverAndPort, bool useSsl, AuthenticationProviderType authenticationType,
            string userName, string password, string domain, string organizationName)
        {
            var scheme = useSsl ? "https" : "http";
            var config = new Configuration
            {
                ServerAddress = serverAndPort,
                OrganizationName = organizationName,
                EndpointType = authenticationType,
                DiscoveryUri = new Uri(string.Format("{0}://{1}/XRMServices/2011/Discovery.svc", scheme, serverAndPort)),
                Credentials = new ClientCredentials()
            };
            if (!string.IsNullOrEmpty(organizationName))
                config.OrganizationUri = new Uri(string.Format("{0}://{1}/{2}/XRMServices/2011/Organization.svc", scheme, serverAndPort, organizationName));
            if (authenticationType == AuthenticationProviderType.ActiveDirectory)
                config.Credentials.Windows.ClientCredential = new NetworkCredential(userName, password, domain);
            else
            {
                config.Credentials.UserName.UserName = userName;
                config.Credentials.UserName.Password = password;
            }
            return config;
        }

        /// <summary>
        /// Asks the discovery service for the organizations the user belongs to.
        /// </summary>
        public OrganizationDetailCollection DiscoverOrganizations(IDiscoveryService service)
        {
            if (service == null) throw new ArgumentNullException("service");
            var response = (RetrieveOrganizationsResponse)service.Execute(new RetrieveOrganizationsRequest());
            return response.Details;
        }
    }

    /// <summary>
    /// A discovery service proxy built from the discovery address and the user's credentials.
    /// </summary>
    public sealed class ManagedTokenDiscoveryServiceProxy : DiscoveryServiceProxy
    {
        public ManagedTokenDiscoveryServiceProxy(Uri serviceUri, ClientCredentials userCredentials)
            : base(serviceUri, null, userCredentials, null)
        {
        }
    }
}
