/*
 * Holds one set of connection settings for the GP connector and decides, on each read, whether the
 * stored values or the live connector singleton answer. While IsDefault is true, the server,
 * version, database, company, login and proxy getters read MsGpConnector.Instance, but the setters
 * always write the backing fields. QueuePath and LocalServerName always come from this instance.
 * The two connection-string properties build their text from the backing fields only, and IsUsed
 * and LocalServer look up stored entities by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using Newtonsoft.Json;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	/// <summary>
	/// MSGP Instance Object
	/// </summary>
	[DataContract]
	public class MsGpInstance : ConnectorInstance
	{
		/// <summary>
		/// Constructs a new MSGP Instance using the default settings of the connector
		/// </summary>
		/// <param name="connector"></param>
		public MsGpInstance(MsGpConnector connector)
		{
			// Values are copied into the fields, but IsDefault is set below, so the getters keep
			// returning the connector's current values; the copies show up only through
			// ConnectionString and DynamicsConnectionString.
			InstanceName = "";
			Description = "Microsoft GP Default Instance";

			_serverName = connector.Server;
			_dynamicsName = connector.DynamicsDbName;
			_defaultCompany = connector.DefaultInterCompanyId;
			_localServerName = String.Empty;
			_password = connector.Password;
			_username = connector.UserName;
			_requireProxy = connector.RequireProxyService;
			_queuePath = String.Empty;
			_version = connector.GpVersion;

			IsDefault = true;
			IsLocal = false;

		}


		/// <summary>
		/// Parameterless constructor
		/// </summary>
		public MsGpInstance()
		{
		}


		/// <summary>
		/// When we create an actual Destination, we want to use the values from the singelton
		/// </summary>
		private string _serverName;

		/// <summary>
		/// We want to pull stuff from the connector directly when we are doing things in the product such as validating the connections.
		/// </summary>
		[DataMember]
		public virtual string ServerName
		{
			get
			{
				// The conditional binds looser than ??, so only the connector's value is
				// coalesced: a default instance gives an empty string when the connector has no
				// server, while a non-default one returns the field as stored, which can be null.
				return IsDefault ? MsGpConnector.Instance.Server ?? string.Empty : _serverName;
			}
			// Writes the field even while IsDefault is true, and in that case the getter does not
			// return the new value until IsDefault is cleared.
			set { _serverName = value; }
		}

		private MsGpConnector.GpVersions _version;

		[DataMember]
		public virtual MsGpConnector.GpVersions GpVersion
		{
			get
			{
				return IsDefault ? MsGpConnector.Instance.GpVersion : _version;
			}

			set { _version = value; }
		}

		private string _dynamicsName;

		/// <summary>
		/// We want to pull stuff from the connector directly when we are doing things in the product such as validating the connections.
		/// </summary>
		[DataMember]
		public virtual string DynamicsDbName
		{
			get
			{
				return IsDefault ? MsGpConnector.Instance.DynamicsDbName ?? string.Empty : _dynamicsName;
			}
			set { _dynamicsName = value; }
		}

		private string _defaultCompany;

		/// <summary>
		/// We want to pull stuff from the connector directly when we are doing things in the product such as validating the connections.
		/// </summary>
		[DataMember]
		public virtual string DefaultCompany
		{
			get
			{

				return IsDefault ? MsGpConnector.Instance.DefaultInterCompanyId ?? string.Empty : _defaultCompany;
			}
			set { _defaultCompany = value; }
		}

		private string _username;
		[DataMember]
		public virtual string Username
		{
			get
			{
				return IsDefault ? MsGpConnector.Instance.UserName ?? string.Empty : _username;
			}
			set { _username = value; }
		}

		private string _password;
		[DataMember]
		public virtual string Password
		{
			get
			{
				return IsDefault ? MsGpConnector.Instance.Password ?? string.Empty : _password;
			}
			set { _password = value; }
		}

		private bool _requireProxy;

		/// <summary>
		/// We want to pull stuff from the connector directly when we are doing things in the product such as validating the connections.
		/// </summary>
		[DataMember]
		public virtual bool RequireProxyService
		{
			get
			{
				return IsDefault ? MsGpConnector.Instance.RequireProxyService : _requireProxy;
			}
			set { _requireProxy = value; }
		}

		/// <summary>
		/// Path of the MSMQ message queue for this GP instance
		/// </summary>
		private string _queuePath;

		/// <summary>
		/// Path of the MSMQ message queue for this GP instance
		/// </summary>
		[DataMember]
		public virtual string QueuePath
		{
			get { return _queuePath; }
			set { _queuePath = value; }
		}

		/// <summary>
		/// If the route/queue and thing and the clone are not running on the same server, the local server name is required to update the JSON jsut before processes where run which require the local server name in teh configuration.
		/// </summary>
		private string _localServerName;

		/// <summary>
		/// If the route/queue and thing and the clone are not running on the same server, the local server name is required to update the JSON jsut before processes where run which require the local server name in teh configuration.
		/// </summary>
		[DataMember]
		public virtual string LocalServerName
		{
			get { return _localServerName; }
			set { _localServerName = value; }
		}

		/// <summary>
		/// Build a SQL Server SqlClient styled connection string from the instance values.
		/// </summary>
		public virtual string ConnectionString
		{
			// Reads the backing fields, not the properties, so a default instance uses the values
			// copied at construction. Example: server SQL01, company TWO and user sa give
			// Server=SQL01;initial catalog=TWO;User=sa;Password=…;packet size=4096, and a null
			// field leaves its value empty.
			get { return $"Server={_serverName};initial catalog={_defaultCompany};User={_username};Password={_password};packet size=4096"; }
		}

		/// <summary>
		/// Build a SQL Server SqlClient styled connection string for the Dynamics DB from the instance values
		/// </summary>
		public virtual string DynamicsConnectionString
		{
			// Same form as ConnectionString, but the initial catalog is the system database name
			// instead of the company.
			get { return $"Server={_serverName};initial catalog={_dynamicsName};User={_username};Password={_password};packet size=4096"; }
		}

		/// <summary>
		/// Connects to the local server if one exists.
		/// </summary>
		public override LocalServer LocalServer
		{
			get
			{
				// Without a local server name, no lookup is made. Single quotes are doubled so the
				// name stays inside the quoted literal, so SRV'A becomes SRV''A.
				if (!string.IsNullOrEmpty(_localServerName))
					return GetFirstByQuery<LocalServer>(string.Format("from LocalServer where ServerName = '{0}'", _localServerName.Replace("'", "''")));
				
				return null;
			}
		}

		public override void HandleDerivedSetup()
		{
			// Gives blank settings, with GP2015 as the preset version and DYNAMICS as the preset
			// system database.
			_serverName = String.Empty;
			_version = MsGpConnector.GpVersions.GP2015;
			_dynamicsName = "DYNAMICS";
			_defaultCompany = String.Empty;
			_username = String.Empty;
			_password = String.Empty;
			_requireProxy = false;
			_queuePath = String.Empty;
			_localServerName = String.Empty;
		}

		public override bool CheckRequired()
		{
			return true;
		}

		/// <summary>
		/// Gets the JSON specific formatted details
		/// </summary>
		/// <returns></returns>
		public override string GetJsonDetails()
		{
			// Newtonsoft.Json honours DataContract, so only DataMember properties are written and
			// both connection strings are left out. Values go through the getters, so a default
			// instance writes the connector's settings, password included.
			return JsonConvert.SerializeObject(this);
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
		/// Check to see if this instance is being used.
		/// </summary>
		/// <returns></returns>
		public override bool IsUsed()
		{
			bool isUsed = false;

			// Each check returns at its first match. InstanceName is compared with exact,
			// case-sensitive equality, and the result is false only when none of the four lists
			// refers to this instance.
			if (GetList<MsGpDestinationBase>().Any(t => t.InstanceName == InstanceName)) return true;
			if (GetList<MsGPQueryDataSource>().Any(t => t.InstanceName == InstanceName)) return true;
			if (GetList<MsGPChangeDataSource>().Any(t => t.InstanceName == InstanceName)) return true;
			if (GetList<MsGpRealTimeDataSource>().Any(t => t.InstanceName == InstanceName)) return true;

			return isUsed;
		}
	}
}
