/*
 * Reads two listings from the business system's web services, using the connection settings of an
 * MsNavConnector. GetCompanies calls the SystemService proxy, and GetServices downloads the
 * services document and keeps only page entries. Both build their address the same way, by
 * appending a segment to the connector's ServiceUrl with exactly one slash between. Both choose
 * credentials the same way.
 */
using System;
using System.Data;
using System.Xml;
using lanleRa.PelroTec.Connectors.Nav.NavSystemService;
using lanleRa.PelroTec.Engine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace lanleRa.PelroTec.Connectors.Nav
{
    public class SystemServiceHelper
    {
        #region " Member Variables "

        private readonly MsNavConnector _connector;

        #endregion

        #region " Construcotrs "

        public SystemServiceHelper()
        {
            // Uses the connector registered in the session under MsNavConnector's full type name;
            // if none is found, _connector is null and both public methods fail on first use.
            _connector = SessionFactory.GetConnectors().FindConnector(typeof(MsNavConnector).FullName) as MsNavConnector;
        }

        public SystemServiceHelper(MsNavConnector connector)
        {
            _connector = connector;
        }

        #endregion

        #region " Public Methods "

        public IList<string> GetCompanies()
        {
            // A base ending in "ws" becomes "ws/SystemService"; one already ending in "ws/" gets
            // no second slash.
            var url = _connector.ServiceUrl;
            //   make sure there's a "/" on the end
            if (!url.EndsWith("/"))
            {
                url = url + "/";
            }

            url = url + "SystemService";

            //   create the proxy
            var service = new SystemService();
            service.Url = url;
            // Off, so only the credentials set below are sent, not the Windows identity of the
            // process.
            service.UseDefaultCredentials = false;

            //   set the right Credentials
            if (_connector.AuthenticationType == MsNavConnector.DynAuthenticationType.DynNav)
            {
                // Windows authentication sends the domain along with the name and password; every
                // other type sends the name and password only.
                service.Credentials = new NetworkCredential(_connector.SystemUsername, _connector.SystemPassword, _connector.SystemDomain);
            }
            else
            {
                service.Credentials = new NetworkCredential(_connector.SystemUsername, _connector.SystemPassword);
            }

            //   return the proxy result
            return service.Companies().ToList();
        }

        public DataTable GetServices()
        {
            var servicesDataTable = new DataTable("Services");
            servicesDataTable.Columns.Add("Name");
            servicesDataTable.Columns.Add("URL");

            //   construct the url
            var url = _connector.ServiceUrl;
            //   make sure there's a "/" on the end
            if (!url.EndsWith("/"))
            {
                url = url + "/";
            }

            // Same address rule as GetCompanies, with the "Services" segment.
            url = url + "Services";

            //   open the services file
            var webRequest = WebRequest.Create(url);
            if (_connector.AuthenticationType == MsNavConnector.DynAuthenticationType.DynNav)
            {
                webRequest.Credentials = new NetworkCredential(_connector.SystemUsername, _connector.SystemPassword, _connector.SystemDomain);
            }
            else
            {
                webRequest.Credentials = new NetworkCredential(_connector.SystemUsername, _connector.SystemPassword);
            }
            // Network or authentication failures from GetResponse propagate to the caller.
            var stream = new StreamReader(webRequest.GetResponse().GetResponseStream());
            var xmlString = stream.ReadToEnd();
            stream.Close();

            //   convert the string to Xml
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);

            // Only child elements of the root are read, and within them only a "ref" attribute
            // containing "/Page" adds a row, so other service kinds are left out.
            foreach (XmlElement servicesEle in xmlDoc.DocumentElement.ChildNodes)
            {
                foreach (XmlAttribute serviceAttribute in servicesEle.Attributes)
                {
                    if (serviceAttribute.Name == "ref" && serviceAttribute.Value.Contains("/Page"))
                    {
                        //   get the last "/" index
                        var index = serviceAttribute.Value.LastIndexOf('/');
                        //   get the service name
                        var serviceName = serviceAttribute.Value.Substring(index + 1);
                        // Name is the text after the last slash with any tenant query removed; URL
                        // keeps the full ref value. For example, a ref ending in
                        // "/Page/Customer?tenant=t1" gives the name "Customer".
                        servicesDataTable.Rows.Add(FixMsTenantInName(serviceName), serviceAttribute.Value);
                    }
                }
            }

            //   return the services
            return servicesDataTable;
        }

        #endregion

        #region " Private Methods "

        /// <summary>
        /// Cuts at the first ordinal match of "?tenant" and drops it and everything after it; a
        /// name without it comes back unchanged.
        /// </summary>
        private string FixMsTenantInName(string serviceName)
        {
            var result = serviceName;
            if (result.Contains("?tenant"))
            {
                //   get the "?tenant" index
                var index = result.IndexOf("?tenant", StringComparison.Ordinal);
                //   get the service name
                result = result.Substring(0, index);
            }

            return result;
        }

        #endregion
    }
}
