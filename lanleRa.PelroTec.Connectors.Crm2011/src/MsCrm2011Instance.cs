/*
 * Holds one CRM instance's connection settings as serialisable data members and builds a Helper
 * from them on demand. Every setter that affects the connection calls ClearCrmHelper, so the next
 * read of CrmHelper rebuilds the Helper with the new values. OrganizationNiceName and
 * LocalServerName leave the cached Helper alone. Settings come either from a connector, through
 * the constructor that copies its fields, or from the defaults in HandleDerivedSetup. IsUsed looks
 * in the database for destinations and data sources that name this instance.
 */
using lanleRa.PelroTec.Engine;
using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Connector = lanleRa.PelroTec.Connectors.Crm2011.MsCrm2011Connector;
using System.Runtime.Serialization;
using Microsoft.Xrm.Sdk.Messages;
using CrmSdk;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// Under DataContract serialisation, only the properties marked DataMember are written; the
    /// backing fields, including the cached Helper, are not.
    /// </summary>
    [DataContract]
    public class MsCrm2011Instance : ConnectorInstance
    {
        #region members
        private string _serverAndPort;
        private bool _useSsl;
        private bool _useCredentials;
        private AuthenticationProviderType _authenticationType;
        private string _organization;
        private string _orgName;
        private string _username;
        private string _password;
        private string _domain;
        private string _discoveryUrl;
        private string _serviceUrl;
        /// <summary>
        /// Cached Helper; it is null until CrmHelper first succeeds and again after each
        /// ClearCrmHelper.
        /// </summary>
        private Helper _crmHelper;
        private string _localServerName;
        #endregion        
        #region instance properties
        [DataMember]
        public virtual string ServerAndPort
        {
            get { return _serverAndPort; }
            set
            {
                // A null or empty value is ignored, so the previous server and the cached Helper
                // both stay as they were.
                if (string.IsNullOrEmpty(value)) return;
                _serverAndPort = value;
                ClearCrmHelper();
            }
        }

        [DataMember]
        public virtual bool UseSsl
        {
            get { return _useSsl; }
            set
            {
                _useSsl = value;
                ClearCrmHelper();
            }
        }
        [DataMember]
        public virtual bool UseCredentials
        {
            get { return _useCredentials; }
            set
            {
                _useCredentials = value;
                ClearCrmHelper();
            }
        }
        [DataMember]
        public virtual AuthenticationProviderType AuthenticationType
        {
            get { return _authenticationType; }
            set
            {
                _authenticationType = value;
                ClearCrmHelper();
            }
        }
        [DataMember]
        public virtual string Organization
        {
            get { return _organization; }
            set
            {
                // As with ServerAndPort, a null or empty organization is ignored and leaves the
                // cached Helper intact.
                if (string.IsNullOrEmpty(value)) return;
                _organization = value;
                ClearCrmHelper();
            }
        }
        [DataMember]
        public virtual string OrganizationNiceName
        {
            get { return _orgName; }
            // The display name is not passed to Helper, so changing it does not clear the cache.
            set { _orgName = value; }
        }
        [DataMember]
        public virtual string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                ClearCrmHelper();
            }
        }
        [DataMember]
        public virtual string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                ClearCrmHelper();
            }
        }
        [DataMember]
        public virtual string Domain
        {
            get { return _domain; }
            set
            {
                _domain = value;
                ClearCrmHelper();
            }
        }
        [DataMember]
        public virtual string LocalServerName
        {
            get { return _localServerName; }
            // Only the LocalServer lookup reads this value, so the Helper is kept.
            set { _localServerName = value; }
        }
        #endregion
        #region instance methods
        public override LocalServer LocalServer
        {
            get
            {
                // Doubling single quotes keeps a name such as O'Neil inside one string literal
                // ('O''Neil'). An empty name returns null without querying.
                if (!string.IsNullOrEmpty(_localServerName))
                {
                    return EntityBase.GetFirstByQuery<LocalServer>(string.Format("from LocalServer where ServerName = '{0}'", _localServerName.Replace("'", "''")));
                }
                return null;
            }
        }

        /// <summary>
        /// Builds the Helper on first use from the current settings; UseCredentials is not passed
        /// to it. The property returns null when ServerAndPort is empty or when building throws. In
        /// both cases the cache stays null, so the next read tries again.
        /// </summary>
        public Helper CrmHelper
        {
            get
            {
                if (_crmHelper == null)
                {
                    lock (this)
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(this.ServerAndPort))
                                return null;

                            var serverConnection = new global::Microsoft.Crm.Sdk.ServerConnection();
                            _crmHelper = new Helper(serverConnection.GetServerConfiguration(
                                                    ServerAndPort,
                                                    UseSsl,
                                                    AuthenticationType,
                                                    Username,
                                                    Password,
                                                    Domain,
                                                    InstanceName), InstanceName);
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.TraceError(string.Format("Could not build the CRM helper for instance '{0}': {1}", InstanceName, ex));
                            return null;
                        }
                    }
                }
                return _crmHelper;
            }
        }
        #endregion
        #region constructors
        public MsCrm2011Instance() { }
        /// <summary>
        /// Copies the connector's settings straight into the fields. This bypasses the setters, so
        /// empty values are accepted and no cache clearing happens. The instance is marked as the
        /// default, non-local one. The nice name is copied only when an organization is present,
        /// and an exception while reading the organization leaves both values unset.
        /// </summary>
        public MsCrm2011Instance(Connector connector)
        {
            this.InstanceName = "";
            this.Description = "Microsoft CRM Default Instance";
            _serverAndPort = connector.ServerAndPort;
            _useCredentials = connector.UseCredentials;
            _useSsl = connector.UseSsl;
            _authenticationType = connector.AuthenticationType;
            _username = connector.Username;
            _password = connector.Password;
            _domain = connector.Domain;
            _localServerName = string.Empty;
            this.IsDefault = true;
            this.IsLocal = false;
            try
            {
                _organization = connector.Organization;
                if (!string.IsNullOrEmpty(_organization))
                {
                    _orgName = connector.OrganizationNiceName;
                }
            }
            catch { }
        }
        #endregion
        #region protected/private methods
        /// <summary>
        /// Resets every setting to empty, with SSL and credentials on and OnlineFederation
        /// authentication, before the base setup runs. The fields are written directly, so the
        /// cached Helper is not cleared.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _serverAndPort = string.Empty;
            _useSsl = true;
            _useCredentials = true;
            _authenticationType = AuthenticationProviderType.OnlineFederation;
            _organization = string.Empty;
            _username = string.Empty;
            _password = string.Empty;
            _domain = string.Empty;
            _localServerName = string.Empty;
            _orgName = string.Empty;
            base.HandleDerivedSetup();
        }
        #endregion
        /// <summary>
        /// Serialises an MsCrm2011InstanceModel built from this instance, rather than the instance
        /// itself.
        /// </summary>
        public override string GetJsonDetails()
        {
            return JsonConvert.SerializeObject(new MsCrm2011InstanceModel(this));
        }
        public override bool ValidateConnection(out string message)
        {
            message = "Not implemented";
            return false;
        }
        public override IList<TenantBase> GetDefaultTenants()
        {
            return new List<TenantBase>();
        }
        /// <summary>
        /// Returns true as soon as one of four queries finds rows: CRM destinations, then change,
        /// query and realtime data sources whose InstanceName equals this one. A null InstanceName
        /// is compared as an empty string, and single quotes are doubled so the name stays one
        /// literal.
        /// </summary>
        public override bool IsUsed()
        {
            var instanceName = (InstanceName ?? string.Empty).Replace("'", "''");
            if (EntityBase.ReturnSQLResults(string.Format("select * from MsCrm2011DestinationBase crm inner join DestinationBase i on i.DestinationBaseId = crm.MsCrm2011DestinationBaseId and i.InstanceName = '{0}'", instanceName)).Count > 0)
            {
                return true;
            }
            if (EntityBase.ReturnSQLResults(string.Format("select * from MsCrm2011ChangeDataSource cd inner join DataSourceBase b on b.DataSourceBaseId = MsCrm2011ChangeDataSourceId and b.InstanceName = '{0}'", instanceName)).Count > 0)
            {
                return true;
            }
            if (EntityBase.ReturnSQLResults(string.Format("select * from MsCrm2011QueryDataSource cd inner join DataSourceBase b on b.DataSourceBaseId = MsCrm2011QueryDataSourceId and b.InstanceName = '{0}'", instanceName)).Count > 0)
            {
                return true;
            }
            if (EntityBase.ReturnSQLResults(string.Format("select * from MsCrm2011RealtimeDataSource cd inner join DataSourceBase b on b.DataSourceBaseId = MsCrm2011RealtimeDataSourceId and b.InstanceName = '{0}'", instanceName)).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only drops the cached reference; the next read of CrmHelper builds a new Helper from the
        /// current settings.
        /// </summary>
        public void ClearCrmHelper()
        {
            _crmHelper = null;
        }
    }
}
