/*
 * Holds the web service connector's settings: the address, two sets of credentials, the
 * authentication kind and the default company. It also answers the engine's connector calls.
 * HandleDerivedSetup blanks the settings, and CheckRequired and IsConnectorSetUp test them. The
 * default company reaches the tenant forms through the static Instance and also serves as the
 * default tenant name. Install fills null columns in stored rows. Most other overrides return
 * fixed empty results.
 */
namespace lanleRa.PelroTec.Connectors.Nav
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Windows.Forms;
	using System.Xml.Linq;

	using DevExpress.XtraBars;
	using DevExpress.XtraEditors.Repository;

	using lanleRa.PelroTec.Engine;
	using lanleRa.PelroTec.Engine.Encryption;


	[Serializable]
	public class MsNavConnector : Connector
	{
		/// <summary>
		/// Stored as text: Install writes the name DynNav into rows with no value. The chosen type
		/// decides which fields CheckRequired demands.
		/// </summary>
		public enum DynAuthenticationType : int
		{
			DynNav = 0,
			Dyn365Fin = 1
		}


		private string _serviceUrl;
		private bool _useCredentials;
		private string _domain;
		private string _username;
		private string _password;
		private string _defaultCompany;

		/// <summary>
		/// Filled on the first read of Instance and kept for the rest of the process; if the lookup
		/// returns null, it is tried again on the next read.
		/// </summary>
		private static MsNavConnector _instance;

		/// <summary>
		/// CheckRequired demands SystemUsername only when the authentication type is not DynNav.
		/// </summary>
		private string _systemDomain;
		private string _systemUsername;
		private string _systemPassword;

		DynAuthenticationType _authenticationType;
		bool _useNtlm;

		public DynAuthenticationType AuthenticationType { get { return _authenticationType; } set { _authenticationType = value; } }

		public string ServiceUrl { get { return this._serviceUrl; } set { this._serviceUrl = value; } }
        public string SystemDomain { get { return this._systemDomain; } set { this._systemDomain = value; } }
        public string SystemUsername { get { return this._systemUsername; } set { this._systemUsername = value; } }
        [Encryption]
        public string SystemPassword { get { return this._systemPassword; } set { this._systemPassword = value; } }
        public bool UseCredentials { get { return this._useCredentials; } set { this._useCredentials = value; } }
		public bool UseNtlm { get { return this._useNtlm; } set { this._useNtlm = value; } }
		[Encryption]
		public string Domain { get { return this._domain; } set { this._domain = value; } }
        [Encryption]
        public string UserName { get { return this._username; } set { this._username = value; } }
        [Encryption]
        public string Password { get { return this._password; } set { this._password = value; } }

        [DataMember]
        public string DefaultCompany { get { return this._defaultCompany; } set { this._defaultCompany = value; } }

		public static MsNavConnector Instance
		{
			get
			{
				if (_instance == null)
				{
					// Finds the registered connector by this type's full name; the as cast gives
					// null if that connector is of another type.
					_instance = SessionFactory.GetConnectors().FindConnector(typeof(MsNavConnector).FullName) as MsNavConnector;
				}

				return _instance;
			}
		}

		
		public MsNavConnector()
		{
			
		}

		public MsNavConnector(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Sets the strings to empty rather than null, so a new connector fails the IsNullOrEmpty
		/// checks below. AuthenticationType and UseNtlm keep their field defaults, DynNav and
		/// false.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			this._serviceUrl = string.Empty;
			this._useCredentials = false;
			this._domain = string.Empty;
			this._username = string.Empty;
			this._password = string.Empty;
			this._defaultCompany = string.Empty;

			this._systemUsername = string.Empty;
			this._systemDomain = string.Empty;
			this._systemPassword = string.Empty;
		}

		/// <summary>
		/// DynNav needs only the service address and the default company. Any other type also needs
		/// SystemUsername, UserName and Password. For example, Dyn365Fin with every field set
		/// except Password returns false.
		/// </summary>
		public override bool CheckRequired()
		{
			if (_authenticationType == DynAuthenticationType.DynNav)
			{
				return (!string.IsNullOrEmpty(this._serviceUrl) && !string.IsNullOrEmpty(this._defaultCompany));

			}
			else
			{
				return (!string.IsNullOrEmpty(this._serviceUrl) && !string.IsNullOrEmpty(_systemUsername) && !string.IsNullOrEmpty(_systemUsername)
				&& !string.IsNullOrEmpty(_defaultCompany) && !string.IsNullOrEmpty(_username) && !string.IsNullOrEmpty(_password)
				);
			}
		}

		/// <summary>
		/// Fills null columns in stored rows: AuthenticationType becomes DynNav and UseNtlm becomes
		/// 0, and in the destination table ToFile becomes 0 and FilePath an empty string. Each
		/// update touches only nulls, so running Install again changes nothing.
		/// </summary>
		public override void Install()
		{
			EntityBase.ExecuteSQLQuery("update MsNavConnector set AuthenticationType = 'DynNav' where AuthenticationType is null");
			EntityBase.ExecuteSQLQuery("update MsNavConnector set UseNtlm = 0 where UseNtlm is null");

			EntityBase.ExecuteSQLQuery("update MsNavDestination set ToFile = 0 where ToFile is null");
			EntityBase.ExecuteSQLQuery("update MsNavDestination set FilePath = '' where FilePath is null");
		}

		public override IList<string> UpgradeDataBaseColumnCommands()
		{
			return new List<string>();
		}

		public override void ReInstall()
		{
		}

		public override IList<ConnectorInstance> GetInstances()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Builds a new default, non-local instance on every call; nothing is cached.
		/// </summary>
		public override ConnectorInstance GetDefaultInstance()
		{
			return new MsNavConnectorInstance
			{
				IsDefault = true,
				IsLocal = false
			};
		}

		public override ConnectorInstance GetInstanceByName(string name)
		{
			throw new NotImplementedException();
		}

		public override void ClearInstances()
		{
			throw new NotImplementedException();
		}

		public override ConnectorInstance GetInstanceFromModel(object model)
		{
			return null;
		}

		/// <summary>
		/// Accepts any connection text without reading it, returning true with an empty message.
		/// </summary>
		public override bool ValidateConnection(string connectJson, out string message)
		{
			message = String.Empty;
			return true;
		}

		public override List<TenantBase> GetConnectionTenants(string connectJson, out string message)
		{

			message = String.Empty;
			return new List<TenantBase>();
		}

		/// <summary>
		/// Applies the same test as the DynNav branch of CheckRequired, whatever the authentication
		/// type.
		/// </summary>
		public override bool IsConnectorSetUp()
		{
			return ( !string.IsNullOrEmpty(this._serviceUrl) && !string.IsNullOrEmpty(this._defaultCompany));
		}

		public override ConnectorPermissionBase GetUserPermission(User user)
		{
			// Looks for a stored permission matching this connector's Id and the user's Id. If
			// none is found, it returns a new permission bound to this user and connector, so the
			// caller always gets an object.
			return EntityBase.GetFirstByQuery<MsNavConnectorPermission>(string.Format("from WebServiceConnectorPermission where ConnectorId = '{0}' and User = '{1}'", this.Id, user.Id)) ?? new MsNavConnectorPermission(user, this);
		}

		public override TreeNode ExportNode()
		{
			return null;
		}

		public override TreeNode ExportObject()
		{
			return null;
		}

		public override RealTimeDataSourceBase Deserialise(string xml)
		{
			throw new NotImplementedException();
		}

		public override string ImportExportNodeName()
		{
			return string.Empty;
		}

		public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString, BackgroundWorker worker)
		{
			throw new NotImplementedException();
		}

		public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
		{
			throw new NotImplementedException();
		}

		public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
		{
			throw new NotImplementedException();
		}

		public override bool HasWebServiceSettings()
		{
			return false;
		}

		public override void DeRegisterRealtimeTriggers()
		{
			throw new NotImplementedException();
		}

		public override bool IsMssqlDefaultUsed(string defaultName)
		{
			return false;
		}

		public override void OpenMaintenanceForm()
		{
		}

		public override void LoadDefaults()
		{
		}

		public override string GetVersion()
		{
			// Reads the version of the assembly that declares the runtime type, so a subclass in
			// another assembly reports its own version.
			return Assembly.GetAssembly(this.GetType()).GetName().Version.ToString();
		}

		public override void OpenLoginDetailForm()
		{
			throw new NotImplementedException();
		}

		public override IList<BarButtonItem> GetSetupButtons()
		{
			return null;
		}

		public override IList<BarButtonItem> GetAdminButtons()
		{
			return null;
		}

		public override void OpenFormFromGp(string formName)
		{
		}

		public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
		{
			throw new NotImplementedException();
		}

		public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
		{
			throw new NotImplementedException();
		}

		public override ExcelTemplateObject GetTemplate()
		{
			return null;
		}

		public override bool IncludeTemplateHeaderOption()
		{
			return false;
		}

		public override string TemplateRequiredFieldMessage()
		{
			return string.Empty;
		}

		public override DataTable GetDataFromQuery(string query, string tenant)
		{
			return null;
		}

		public override bool UpdateWebServiceSettings()
		{
			return true;
		}

		public override TreeNode GetDefaultScriptConnections()
		{
			return null;
		}

		public override List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues()
		{
			return new List<KeyValuePair<string, string>>();
		}

		public override TreeNode GetDefaultConnectionsForExport()
		{
			return null;
		}

		public override bool ValidateWebServiceUrl()
		{
			return true;
		}

		public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
		{
			return null;
		}

		public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
		{
			return new string[] { };
		}

		/// <summary>
		/// The default company doubles as the default tenant's technical name, the same value the
		/// tenant-select form falls back to.
		/// </summary>
		public override string GetDefaultTenantTechnicalName()
		{
			return DefaultCompany;
		}

		public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
		{
		}

		public override void Dispose()
		{
		}

		public override bool IsTemplateEnabled
		{
			get { return false; }
		}

		public override bool EnableNextButton { get; set; }

		public override bool HandleDefaultConnectionImport(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			return false;
		}

		public override bool HandleDefaultConnectionDeserialise(DevExpress.XtraTreeList.TreeList treeList, DevExpress.XtraTreeList.Nodes.TreeListNode mainNode, XElement xml)
		{
			return false;
		}

		public override bool DeserialiseConnectorObject(DevExpress.XtraTreeList.TreeList treelist, DevExpress.XtraTreeList.Nodes.TreeListNode mainNode, string xml)
		{
			return false;
		}
	}
}
