/*
 * Downloads an OData service's XML metadata once and reads its EntityType elements to list
 * services and their fields, as an object list or as DataTables. The HttpClient is created lazily
 * on first use and carries explicit network credentials only when useCredentials is true.
 * MetadataDocument fetches and parses the document on first access and caches it, so all query
 * methods on one instance share one download. Dispose releases the client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml;
using System.Xml.Linq;

namespace lanleRa.PelroTec.Engine
{
    public class OdataMetadataHelper : IDisposable
    {
        private readonly string _metagdataUrl;

        private readonly bool _useCredentials;

        private readonly string _domain;

        private readonly string _username;

        private readonly string _password;

        /// <summary>
        /// Created by the Client property; null until the first request.
        /// </summary>
        private HttpClient _client;

        private XDocument _metadataDocument;

        private XmlDocument _metadataDocumentXml;

        public OdataMetadataHelper(string metagdataUrl, bool useCredentials, string domain, string username, string password)
        {
            _metagdataUrl = metagdataUrl;
            _useCredentials = useCredentials;
            _domain = domain;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// When useCredentials is false the client uses HttpClient defaults, and the domain,
        /// username and password go unused.
        /// </summary>
        private HttpClient Client
        {
            get
            {
                if (_client == null)
                {
                    if (_useCredentials)
                    {
                        HttpClientHandler clientHander = new HttpClientHandler { UseDefaultCredentials = false, Credentials = new NetworkCredential(_username, _password, _domain) };
                        _client = new HttpClient(clientHander);
                    }
                    else
                    {
                        _client = new HttpClient();
                    }
                }

                return _client;
            }
        }

        /// <summary>
        /// Gets the metadata document.
        /// </summary>
        /// <value>Metadata document.</value>
        private XDocument MetadataDocument { get { return _metadataDocument ?? (_metadataDocument = XDocument.Parse(CallService())); } }

        /// <summary>
        /// Gets the service fields.
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        /// <returns>List of services</returns>
        public IList<OdataService> GetServiceAndFields(string keyword)
        {
            IList<OdataService> allTables = new List<OdataService>();
            // Elements are matched by local name, so EntityType is found under any XML namespace.
            foreach (XElement element in MetadataDocument.Descendants().Where(x => x.Name.LocalName == "EntityType"))
            {
                string serviceName = string.Empty;
                // An element has at most one unqualified Name attribute, so serviceName ends up as
                // that value, or empty when there is none.
                foreach (XAttribute attr in element.Attributes("Name"))
                {
                    serviceName = attr.Value;
                }

                OdataService newTable = new OdataService { ServiceName = serviceName, Fields = new List<OdataServiceFields>() };

                // A Key element adds each child's Name as type
                // Key. A NavigationProperty adds its Name as type RelationShip, and any other
                // element adds its Name and Type. A key field listed under a key list and again as
                // a property therefore appears twice. Each element read is expected to carry the
                // attributes read, since .Value is taken directly.
                foreach (XNode node in element.Nodes())
                {
                    // Text and comment nodes are skipped.
                    if ((node as XElement) == null)
                    {
                        continue;
                    }

                    if (((XElement)node).HasElements && ((XElement)node).Name.LocalName == "Key")
                    {
                        foreach (var xNode in ((XElement)node).Nodes())
                        {
                            XAttribute name = (xNode as XElement).Attributes("Name").FirstOrDefault();

                            newTable.Fields.Add(new OdataServiceFields { FieldName = name.Value, FieldType = "Key" });
                        }
                    }
                    else
                    {
                        if (((XElement)node).Name.LocalName == "NavigationProperty")
                        { 
                            XAttribute name = ((XElement)node).Attributes("Name").FirstOrDefault();
                            newTable.Fields.Add(new OdataServiceFields { FieldName = name.Value, FieldType = "RelationShip" });
                        }
                        else
                        {
                            XAttribute name = ((XElement)node).Attributes("Name").FirstOrDefault();
                            XAttribute type = ((XElement)node).Attributes("Type").FirstOrDefault();
                           
                            newTable.Fields.Add(new OdataServiceFields { FieldName = name.Value, FieldType = type.Value });
                        }
                    }
                }

                allTables.Add(newTable);
            }

            return allTables;
        }

        /// <summary>
        /// Gets the available services.
        /// </summary>
        /// <param name="keyWord">The key word.</param>
        /// <returns>Available Services.</returns>
        public DataTable GetAvailableServices(string keyWord)
        {
            DataTable allTables = new DataTable("Services");
            foreach (XElement element in MetadataDocument.Descendants().Where(x => x.Name.LocalName == "EntityType"))
            {
                // The single column, named Name after the attribute, comes from the first
                // EntityType that has a Name. With no EntityType elements the table has neither
                // columns nor rows.
                if (allTables.Columns.Count == 0)
                {
                    foreach (XAttribute attr in element.Attributes("Name"))
                    {
                        allTables.Columns.Add(attr.Name.LocalName);
                    }
                }

                foreach (XAttribute attr in element.Attributes("Name"))
                {
                    // One row per EntityType, holding its name.
                    allTables.Rows.Add(attr.Value);
                }
            }
            return allTables;
        }

        /// <summary>
        /// Uses the first EntityType whose Name equals serviceName by exact, case-sensitive
        /// comparison; an unknown name returns the two columns with no rows. Children are read as
        /// in GetServiceAndFields, except that NavigationProperty is not singled out, so every
        /// element other than a Key is read by Name and Type.
        /// </summary>
        public DataTable GetServiceFields(string keyWord, string serviceName)
        {
            DataTable serviceFields = new DataTable("Fields");
            serviceFields.Columns.Add("FieldName");
            serviceFields.Columns.Add("FieldType");
            var service =
                MetadataDocument.Descendants()
                    .Where(x => x.Name.LocalName == "EntityType")
                    .FirstOrDefault(element => element.Attributes("Name").Any(attribute => attribute.Value == serviceName));

            if (service != null)
            {
                foreach (XNode node in service.Nodes())
                {
                    if ((node as XElement) == null)
                    {
                        continue;
                    }

                    if (((XElement)node).HasElements && ((XElement)node).Name.LocalName == "Key")
                    {
                        foreach (var xNode in ((XElement)node).Nodes())
                        {
                            XAttribute name = (xNode as XElement).Attributes("Name").FirstOrDefault();

                            serviceFields.Rows.Add(name.Value, "Key");
                        }
                    }
                    else
                    {
                        XAttribute name = ((XElement)node).Attributes("Name").FirstOrDefault();
                        XAttribute type = ((XElement)node).Attributes("Type").FirstOrDefault();

                        serviceFields.Rows.Add(name.Value, type != null ? type.Value : string.Empty);
                    }
                }
            }

            return serviceFields;
        }

        /// <summary>
        /// Gets the metadata document.
        /// </summary>
        /// <returns>XML String</returns>
        private string CallService()
        {
            // Blocks on the asynchronous GET with .Result. EnsureSuccessStatusCode throws
            // HttpRequestException for a non-success status, so _metadataDocument stays null and
            // the next access tries again.
            HttpResponseMessage response = Client.GetAsync(_metagdataUrl).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().Result;
        }

        public void Dispose()
        {
            Client.Dispose();
        }
    }
}
