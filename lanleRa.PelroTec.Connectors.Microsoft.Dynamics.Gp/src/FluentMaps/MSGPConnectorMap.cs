/*
 * Maps the connector subclass's settings: server and database, error log server, queue name,
 * default intercompany id, version, and an optional web service endpoint with a proxy flag. Both
 * credential pairs, UserName/Password and WebServiceUsername/WebServicePassword, are stored
 * through the EncryptedString custom type.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class MSGPConnectorMap : SubclassMap<MsGpConnector>
    {
        public MSGPConnectorMap()
        {
            Map(x => x.eConnectErrorLogServer);
            Map(x => x.QueueName);
            Map(x => x.Server);
            Map(x => x.DynamicsDbName);
            Map(x => x.DefaultInterCompanyId);
            Map(x => x.UseCredentials);
            Map(x => x.UserName).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            Map(x => x.GpVersion);

            Map(x => x.WebServiceUrl);
            Map(x => x.WebServiceDomain);
            Map(x => x.WebServiceUsername).CustomType(typeof(EncryptedString));
            Map(x => x.WebServicePassword).CustomType(typeof(EncryptedString));
            Map(x => x.RequireProxyService);
        }


    }
}
