/*
 * Stands in for a CRM 4.0 server as its web services (CrmService, MetadataService,
 * CrmDiscoveryService, proxies in CrmWebServices.cs) reach it: the organizations it hosts, each an
 * in-memory organization of stubs/Crm, found by organization name.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xrm.Sdk;

namespace CrmStub
{
    public static class Crm4Server
    {
        public static readonly Dictionary<string, IOrganizationService> Organizations = new Dictionary<string, IOrganizationService>(StringComparer.OrdinalIgnoreCase);

        public static IOrganizationService Organization(string name)
        {
            IOrganizationService organization;
            if (name == null || !Organizations.TryGetValue(name, out organization))
                throw new InvalidOperationException("The organization " + name + " does not exist on this server.");
            return organization;
        }
    }
}
