/*
 * Maps the connector's stored settings: server, SSL and authentication choices, discovery and
 * service URLs, web access settings and permission flags. Both credential sets, the service login
 * and the web login, pass through EncryptedString. All other values are stored as they are.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011ConnectorMap : SubclassMap<MsCrm2011Connector>
    {
        public MsCrm2011ConnectorMap()
        {
            Map(x => x.ServerAndPort);
            Map(x => x.UseSsl);
            Map(x => x.UseCredentials);
            Map(x => x.AuthenticationType);
            Map(x => x.Organization);
            Map(x => x.OrganizationNiceName);
            // Username, Password and Domain here, and the Web credentials below, are written and
            // read through EncryptedString.
            Map(x => x.Username).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            Map(x => x.Domain).CustomType(typeof(EncryptedString));
            Map(x => x.DiscoveryUrl);
            Map(x => x.OrganizationServiceUrl);
            Map(x => x.AllowDefaultOverride);
            Map(x => x.AllowAdvanced);
            Map(x => x.AllowMetadataUpdate);
            Map(x => x.WebUrl);
            Map(x => x.WebUsername).CustomType(typeof(EncryptedString));
            Map(x => x.WebPassword).CustomType(typeof(EncryptedString));
            Map(x => x.WebDomain).CustomType(typeof(EncryptedString));
            Map(x => x.AllowChangeCreate);
            Map(m => m.AllowInstances);
        }
    }
}
