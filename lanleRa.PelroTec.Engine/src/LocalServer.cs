/*
 * Records a remote server, its credentials and the connectors it reports as enabled.
 * UpdateStatuses pings the server, then asks for its enabled connectors and merges the reply into
 * the connector list, checked against the connectors registered locally. Both requests POST to
 * fixed paths under ServerUrl, with network credentials built from Username, Password and Domain.
 * Changes to the list stay in memory until the entity is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class LocalServer : EntityBase
    {
        private Guid _id;
        private string _serverName;
        private string _serverUrl;
        private string _username;
        private string _password;
        private string _domain;
        private bool _enabled;
        private int _maxRequest;
        private IList<LocalServerConnector> _connectors;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        [DataMember]
        public virtual string ServerUrl
        {
            get { return _serverUrl; }
            set { _serverUrl = value; }
        }

        [DataMember]
        public virtual string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        [DataMember]
        public virtual string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [DataMember]
        public virtual string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        [DataMember]
        public virtual bool IsEnabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Set by UpdateStatuses and excluded from XML serialization. It has no DataMember, so it
        /// is not part of the data contract either.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsActive { get; set; }

        [DataMember]
        public virtual int MaximumRequestedRecords
        {
            get { return _maxRequest; }
            set { _maxRequest = value; }
        }

        [DataMember]
        public virtual IList<LocalServerConnector> LocalServerConnectors
        {
            get { return _connectors; }
            set { _connectors = value; }
        }

        public LocalServer()
        {
        }

        /// <summary>
        /// Resets all fields to empty values and gives the connector list an empty collection. The
        /// connector helpers below need that collection, since they read it without a null check.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _serverName = string.Empty;
            _serverUrl = string.Empty;
            _username = string.Empty;
            _password = string.Empty;
            _domain = string.Empty;
            _enabled = false;
            _maxRequest = 0;
            _connectors = new List<LocalServerConnector>();
        }

        /// <summary>
        /// A server needs both a name and a URL; the credentials may be empty.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_serverName) && !string.IsNullOrEmpty(_serverUrl);
        }

        /// <summary>
        /// Sends an empty POST to the Ping path and returns true only when the JSON reply's status
        /// field reads ok. A network error, a reply that is not JSON, or a reply without a status
        /// field throws rather than returning false.
        /// </summary>
        public bool Ping()
        {
            var request = WebRequest.Create(string.Format("{0}/Home/Ping", _serverUrl)) as HttpWebRequest;
            request.UseDefaultCredentials = false;
            request.Credentials = new NetworkCredential(_username, _password, _domain);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.ContentLength = 0;

            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var jsonString = reader.ReadToEnd();
                var obj = JObject.Parse(jsonString);

                return obj["status"].ToString() == "ok";
            }
        }

        public void UpdateConnectors()
        {
            var request = WebRequest.Create(string.Format("{0}/Home/GetEnabledConnectors", _serverUrl)) as HttpWebRequest;

            request.UseDefaultCredentials = false;
            request.Credentials = new NetworkCredential(_username, _password, _domain);
            request.ContentLength = 0;
            request.Method = "POST";
            request.ContentType = "application/json";

            string connectorsJson;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                connectorsJson = reader.ReadToEnd();
            }

            this.AddUpdateConnectors(connectorsJson);
        }

        /// <summary>
        /// IsActive becomes true on a successful ping and false when the ping throws. A ping that
        /// returns false leaves the earlier value. Errors while fetching connectors are ignored,
        /// and the existing list stays as it was.
        /// </summary>
        public void UpdateStatuses()
        {
            try
            {
                if (Ping()) { IsActive = true; }
            }
            catch { IsActive = false; }

            try
            {
                UpdateConnectors();
            }
            catch { }
        }

        /// <summary>
        /// The reply is a JSON object keyed by connector type full name, with values that convert
        /// to booleans. For each connector registered here, an entry is created or updated when the
        /// connector is registered and listed, and removed otherwise. For example, with the reply
        /// {"A.Conn": true}, a registered A.Conn is kept and enabled, while a registered B.Conn is
        /// dropped. Entries for types not known locally are left alone.
        /// </summary>
        private void AddUpdateConnectors(string json)
        {
            var jObj = JObject.Parse(json);
            foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
            {
                if (connector.IsRegistered())
                {
                    if (jObj[connector.GetType().FullName] != null)
                    {
                        var serverConnector = GetConnectorByType(connector.GetType().FullName);
                        serverConnector.ConnectorName = connector.Name;
                        serverConnector.IsEnabled = Convert.ToBoolean(jObj[connector.GetType().FullName]);
                        serverConnector.ImageUrl = connector.ImageUrl;
                    }
                    else
                    {
                        RemoveConnector(connector.GetType().FullName);
                    }
                }
                else
                {
                    RemoveConnector(connector.GetType().FullName);
                }
            }
        }

        /// <summary>
        /// Removes only the first entry with that type and does nothing when none match.
        /// </summary>
        private void RemoveConnector(string type)
        {
            if (_connectors.Any(t => t.ConnectorType == type))
            {
                var conn = _connectors.First(t => t.ConnectorType == type);
                _connectors.Remove(conn);
            }
        }

        /// <summary>
        /// When the type is missing, adds a new entry owned by this server, so the caller always
        /// gets an entry to update.
        /// </summary>
        private LocalServerConnector GetConnectorByType(string type)
        {
            if (!_connectors.Any(t => t.ConnectorType == type))
            {
                _connectors.Add(new LocalServerConnector(this) { ConnectorType = type });
            }
            return _connectors.First(t => t.ConnectorType == type);
        }
    }
}
