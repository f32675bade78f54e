/*
 * Implements the connector that stores how to reach the accounting system's SQL database and
 * answers the host engine's calls for it: building connection strings, validating a connection,
 * listing companies as tenants, upgrading stored maps and real-time data sources on install,
 * exporting and importing data sources and default query connections, and supplying ribbon buttons
 * and template hooks. Most members go through the static Instance property, which looks the
 * connector up by type name in the session factory. User, company and registration values live in
 * static fields, so every MsGpConnector object shares them. Install runs its upgrade steps in
 * separate try blocks and reports failures as events.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using System.Xml.Linq;
using System.Xml.Serialization;
using DevExpress.XtraBars.Ribbon;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization.Json;
using DevExpress.XtraTreeList;
using System.Reflection;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public class MsGpConnector : Connector
	{
		/// <summary>
		/// Returned by TemplateRequiredFieldMessage; it ends with CRLF, so any text appended after
		/// it starts on a new line.
		/// </summary>
		private const string RequiredFieldMessage = "The following required fields need to be mapped before running the map:\r\n";

		private string _eConnectErrorLogServer;
		private string _queueName;
		private string _server;
		private string _defaultInterCompanyId;
		/// <summary>
		/// These fields are static, so the XmlIgnore properties below read and write one value for
		/// the whole process, not one per connector object.
		/// </summary>
		private static string _userId;
		private static string _intercompanyId;
		private static short _companyId;
		private static string _companyName;
		private static bool _registered;
		private static bool _powerUser;

		/// <summary>
		/// Shared DataHelper cached by the Connection property. It is rebuilt when missing or when
		/// its connection string is empty, and Dispose disposes it.
		/// </summary>
		private static DataHelper _dataHelper;
		private static MsGpConnector _instance = null;

		private bool _useCredentials;
		private string _domain;
		private string _password;
		private string _userName;
		private string _realtimeUrl;
		private string _realtimeDomain;
		private string _realtimeUser;
		private string _realtimePassword;

		private GpVersions _gpVersion;
		private string _dynamicsDbName;

		private GPExcelTemplateObject _gpExcelTemplateObject;

		private bool _requireProxyService;

		private bool _extenderInstalled;

		/// <summary>
		/// Lazily filled by GetInstances. An empty list counts as not cached and is reloaded on the
		/// next call; ClearInstances sets it back to null.
		/// </summary>
		private IList<ConnectorInstance> _instances;
		public Hashtable Cache = new Hashtable();

		/// <summary>
		/// Microsoft Dynamic Gp Connector
		/// </summary>
		public MsGpConnector() { }
		/// <summary>
		/// Microsoft Dynamic Gp Connector
		/// </summary>
		public MsGpConnector(Guid id) : base(id) { }

		[XmlIgnore]
		public string UserId { get { return _userId; } set { _userId = value; } }
		[XmlIgnore]
		public string InterCompanyId
		{
			// When no company id has been chosen, this falls back to the DefaultInterCompanyId of
			// the connector found by Instance and stores it in the static field. Later reads keep
			// returning that value even if the default changes afterwards.
			get
			{
				if (string.IsNullOrEmpty(_intercompanyId))
				{
					_intercompanyId = Instance.DefaultInterCompanyId;
				}
				return _intercompanyId;
			}
			set
			{
				_intercompanyId = value;
			}
		}
		[XmlIgnore]
		public short CompanyId { get { return _companyId; } set { _companyId = value; } }
		[XmlIgnore]
		public string CompanyName { get { return _companyName; } set { _companyName = value; } }
		[XmlIgnore]
		public bool Registered { get { return _registered; } set { _registered = value; } }
		[XmlIgnore]
		public bool PowerUser { get { return _powerUser; } set { _powerUser = value; } }

		[XmlIgnore]
		public DataHelper Connection
		{
			// The helper is built from Instance.ConnectionString, not from this object's settings.
			// A new one is created whenever none exists or the cached one reports an empty
			// connection string.
			get
			{
				if (_dataHelper == null || string.IsNullOrEmpty(_dataHelper.ConnectionString))
				{
					_dataHelper = new DataHelper(Instance.ConnectionString);
				}
				return _dataHelper;
			}
			set
			{
				_dataHelper = value;
			}
		}

		/// <summary>
		/// Every read does a fresh lookup by this type's full name and casts with as. The result is
		/// null when nothing is registered under that name or the registered object is another
		/// type.
		/// </summary>
		public static MsGpConnector Instance
		{
			get
			{
				return SessionFactory.GetConnectors().FindConnector(typeof(MsGpConnector).FullName) as MsGpConnector;
			}
		}

		[XmlIgnore]
		public string ConnectionString
		{
			// Returns empty while no server is set. With UseCredentials the string uses a SQL
			// login with the stored user and password; the format index {3} is the database, which
			// matches the fourth argument. Otherwise it uses integrated security and adds the
			// setup's connection timeout. Example: server SQL01 and database DYNAMICS without
			// credentials give data source=SQL01;initial catalog=DYNAMICS;integrated
			// security=SSPI;... with the timeout at the end.
			get
			{
				if (string.IsNullOrEmpty(_server))
				{
					return string.Empty;
				}
				if (_useCredentials)
				{
					return string.Format("Server={0};initial catalog={3};User={1};Password={2};packet size=4096",
						_server,
						_userName,
						_password,
						_dynamicsDbName);
				}
				return string.Format("data source={0};" +
					"initial catalog={1};" +
					"integrated security=SSPI;" +
					"persist security info=False;" +
					"packet size=4096;" +
					"Connection Timeout={2};",
						_server,
						_dynamicsDbName,
						Setup.SetupConnectionTimeout);
			}
		}


		public virtual string eConnectErrorLogServer { get { return _eConnectErrorLogServer; } set { _eConnectErrorLogServer = value; } }
		public virtual string QueueName { get { return _queueName; } set { _queueName = value; } }
		/// <summary>
		/// An empty string is ignored unless the current value is already empty, so a null or set
		/// server is kept. Any other value, including null, is stored as given.
		/// </summary>
		public virtual string Server { get { return _server; } set { if (_server != string.Empty && value == string.Empty) { return; } _server = value; } }
		public virtual string DynamicsDbName { get { return _dynamicsDbName; } set { _dynamicsDbName = value; } }
		/// <summary>
		/// Same rule as Server: once a non-empty value or null is held, assigning an empty string
		/// leaves it unchanged.
		/// </summary>
		public virtual string DefaultInterCompanyId { get { return _defaultInterCompanyId; } set { if (value == string.Empty && _defaultInterCompanyId != string.Empty) { return; } _defaultInterCompanyId = value; } }
		public virtual bool UseCredentials { get { return _useCredentials; } set { _useCredentials = value; } }
		[Encryption]
		public virtual string Password { get { return _password; } set { _password = value; } }
		[Encryption]
		public virtual string UserName { get { return _userName; } set { _userName = value; } }
		/// <summary>
		/// The four web-service getters return empty while no server is set, whatever is stored.
		/// The setters always store, so the values reappear once Server is set.
		/// </summary>
		public virtual string WebServiceUrl { get { return string.IsNullOrEmpty(_server) ? string.Empty : _realtimeUrl; } set { _realtimeUrl = value; } }
		public virtual string WebServiceDomain { get { return string.IsNullOrEmpty(_server) ? string.Empty : _realtimeDomain; } set { _realtimeDomain = value; } }
		public virtual string WebServiceUsername { get { return string.IsNullOrEmpty(_server) ? string.Empty : _realtimeUser; } set { _realtimeUser = value; } }
		public virtual string WebServicePassword { get { return string.IsNullOrEmpty(_server) ? string.Empty : _realtimePassword; } set { _realtimePassword = value; } }
		public virtual GpVersions GpVersion { get { return _gpVersion; } set { _gpVersion = value; } }

		public virtual bool RequireProxyService { get { return _requireProxyService; } set { _requireProxyService = value; } }

		/// <summary>
		/// Queried from ExtenderHelper on every read rather than taken from a field.
		/// </summary>
		public virtual bool ExtenderInstalled { get { return ExtenderHelper.ExtenderInstalled(); } }

		
		
		/// <summary>
		/// The first call, and any call that finds the cache null or empty, loads every stored
		/// MsGpInstance. Later calls return the same list object, so callers that add to it change
		/// the cache.
		/// </summary>
		public override IList<ConnectorInstance> GetInstances()
		{
			if (_instances == null || _instances.Count == 0)
			{
				_instances = new List<ConnectorInstance>();
				foreach (MsGpInstance instance in GetList<MsGpInstance>())
				{
					_instances.Add(instance);
				}
			}
			return _instances;
		}

		public override void ClearInstances()
		{
			_instances = null;
		}

		public override ConnectorInstance GetInstanceFromModel(object model)
		{
			return null;
		}

		/// <summary>
		/// Builds a new MsGpInstance from the shared connector on every call; it is not added to
		/// the cached list.
		/// </summary>
		public override ConnectorInstance GetDefaultInstance()
		{
			return new MsGpInstance(Instance);
		}

		/// <summary>
		/// The HQL literal is built by string formatting. Single quotes are doubled, so a name like
		/// O'Neil becomes O''Neil inside the quotes, and a null name searches for an empty one.
		/// </summary>
		public override ConnectorInstance GetInstanceByName(string name)
		{
			return GetFirstByQuery<MsGpInstance>(string.Format("from MsGpInstance where InstanceName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
		}

		/// <summary>
		/// Reads the instance settings from JSON, connects with a SQL login built from the given
		/// user and password, and loads the company list. No rows returns false. With no default
		/// company, any rows return true and a count message, e.g. 3 rows gives "3 companies
		/// available...". A default company must exactly equal some row's INTERID, including case
		/// and padding, to return true with an empty message. Any exception, including a failed
		/// JSON read, returns false with the exception text.
		/// </summary>
		public override bool ValidateConnection(string connectJson, out string message)
		{
			try
			{
				var setting = DeserializeInstance<MsGpInstance>(connectJson);
				if (setting == null)
				{
					throw new Exception("Could not read connection json.");
				}

				
				var connectionString = GetConnectionString(setting.ServerName, setting.DynamicsDbName, setting.Username, setting.Password);
				var companies = GPQueryHelper.GetAllCompanies(connectionString);

				if (companies.Tables[0] == null || companies.Tables[0].Rows.Count == 0)
				{
					message = "No Dynamics GP companies available";
					return false;
				}
				if (string.IsNullOrEmpty(setting.DefaultCompany) && companies.Tables[0].Rows.Count > 0)
				{
					message = string.Format("{0} companies available for this Dynamics GP connection", companies.Tables[0].Rows.Count);
					return true;
				}
				if (!string.IsNullOrEmpty(setting.DefaultCompany))
				{
					foreach (DataRow dataRow in companies.Tables[0].Rows)
					{
						if (dataRow["INTERID"].ToString() == setting.DefaultCompany)
						{
							message = string.Empty;
							return true;
						}
					}
					message = "Specified Dynamics GP company id does not exist.";
					return false;
				}
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return false;
			}
			message = "Unable to validate connection.";
			return false;
		}

		/// <summary>
		/// Uses the same connection and company query as ValidateConnection, but maps each row to
		/// an MsGpTenant: CMPNYNAM becomes Name, INTERID becomes TechnicalName, and server and
		/// database come from the settings. Returns an empty list when there are no companies but
		/// null on any exception, so callers must handle both.
		/// </summary>
		public override List<TenantBase> GetConnectionTenants(string connectJson, out string message)
		{
			try
			{
				var setting = DeserializeInstance<MsGpInstance>(connectJson);
				if (setting == null)
				{
					throw new Exception("Could not read connection json.");
				}
				
				var connectionString = GetConnectionString(setting.ServerName, setting.DynamicsDbName, setting.Username, setting.Password);
				var companies = GPQueryHelper.GetAllCompanies(connectionString);

				if (companies.Tables[0] == null || companies.Tables[0].Rows.Count == 0)
				{
					message = "No Dynamics GP companies available";
					return new List<TenantBase>();
				}
				var tenants = new List<TenantBase>();
				foreach (DataRow dataRow in companies.Tables[0].Rows)
				{
					tenants.Add(new MsGpTenant()
					{
						DynamicsDB = setting.DynamicsDbName,
						Name = dataRow["CMPNYNAM"].ToString(),
						ServerName = setting.ServerName,
						TechnicalName = dataRow["INTERID"].ToString()
					});
				}
				message = string.Empty;
				return tenants;
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return null;
			}
		}

		/// <summary>
		/// Only a non-empty default company id is checked; server and database are not.
		/// </summary>
		public override bool IsConnectorSetUp()
		{
			return !string.IsNullOrEmpty(_defaultInterCompanyId);
		}

		/// <summary>
		/// Returns the first stored permission for this connector and user. When none exists, a new
		/// GPConnectorPermission is built for them, and it is not saved here.
		/// </summary>
		public override ConnectorPermissionBase GetUserPermission(User user)
		{
			GPConnectorPermission c;
			var list = GetByQuery<GPConnectorPermission>(string.Format("from GPConnectorPermission where ConnectorId = '{0}' and User = '{1}'", Id, user.Id));
			if(list != null && list.Count > 0)
			{
				c = list[0];
			}
			else
			{
				c = new GPConnectorPermission(user, this);
			}
			return c;
		}

		/// <summary>
		/// Installs all the required files into the Microsoft Dynamics Gp database 
		/// </summary>
		public override void Install()
		{
			try
			{
				// Each extender object whose Identifier is still null gets its own primary key
				// copied into it. Rows that already have an Identifier keep it.
				ExecuteSQLQuery("update MsGpExtenderObject set Identifier = MsGpExtenderObjectId where Identifier is null");
				try
				{
					// Fills GroupName on destinations that lack one from the [Group] row with the
					// same GroupNumber. Destinations whose number matches no group stay null.
					// Failures here are swallowed without any message, and the install carries on.
					ExecuteSQLQuery(@"declare @destId uniqueidentifier
declare @groupNumber int
declare dest_cursor cursor for select MsGpDestinationBaseId, GroupNumber from MsGpDestinationBase where GroupName is null
open dest_cursor
fetch next from dest_cursor into @destId, @groupNumber
while @@fetch_status = 0
begin
	-- get the group
	declare @groupName nvarchar(510)
	if exists(select GroupId from [Group] where GroupNumber = @groupNumber)
	begin
		select @groupName = GroupId from [Group] where GroupNumber = @groupNumber
		update MsGpDestinationBase set GroupName = @groupName where MsGpDestinationBaseId = @destId
	end
	select @groupName = GroupId from [Group] where GroupNumber = @groupNumber
	fetch next from dest_cursor into @destId, @groupNumber
end
close dest_cursor
deallocate dest_cursor
");
				}
				catch { }

				OnProgressInformation(new ProgressInformationEventArgs("Updating Microsoft Dynamics Gp Database..."));
				// If InstallAll or any earlier step in this try block throws, the remaining steps
				// of the block are skipped and reported as one error.
				MSGPInstall.InstallAll();
				// For every taRMVoidTransaction map line that has a VAIDDATE parameter, the
				// parameter is renamed to VOIDDATE. If the line already has a VOIDDATE parameter,
				// VAIDDATE is deleted instead, so no line ends up with both. Example: a line with
				// only VAIDDATE keeps its mapping under VOIDDATE, and a line with both keeps just
				// VOIDDATE. VAIDDATE parameters on lines of other nodes are left alone.
				ExecuteSQLQuery(@"if exists(select * from MapLineParameter p where TechnicalName = 'VAIDDATE')
begin
	declare @mapid uniqueidentifier
	declare map_cursor cursor for 
		select distinct l.MapLineId 
		from MapLineParameter p
			inner join MapLine l on l.MapLineId = p.MapLineId
		where p.TechnicalName = 'VAIDDATE'
		  and l.TechnicalName = 'taRMVoidTransaction'
	open map_cursor
		fetch next from map_cursor into @mapid
		while @@FETCH_STATUS = 0
		begin
			if not exists(
				select p.TechnicalName 
				from MapLineParameter p
				where p.TechnicalName = 'VOIDDATE'
				  and p.MapLineId = @mapid)
			begin
				update MapLineParameter 
				set TechnicalName = 'VOIDDATE'
				where TechnicalName = 'VAIDDATE'
				  and MapLineId = @mapid
			end
			else
			begin
				delete from MapLineParameter
				where MapLineId = @mapid
				  and TechnicalName = 'VAIDDATE'
			end
			fetch next from map_cursor into @mapid
		end
	close map_cursor
	deallocate map_cursor
end");
			}
			catch (Exception ex)
			{
				OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: Microsoft Dynamics Gp- {0}", ex.Message)));
			}

			try
			{
				// Removes the field definition under the old name, but only for parameter 5 of
				// that node. It sits in its own try block, so it still runs when the block above
				// failed.
				ExecuteSQLQuery("delete from [Field] where TechnicalName = 'VAIDDATE' and ParameterNumber = 5 and Node = 'taRMVoidTransaction'");
			}
			catch (Exception ex)
			{
				OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: Microsoft Dynamics Gp- {0}", ex.Message)));
			}

			try
			{
				// Uses the same rename-or-delete pattern for taCreateBuyer lines, turning BUERID
				// into BUYERID.
				ExecuteSQLQuery(@"if exists(select * from MapLineParameter p where TechnicalName = 'BUERID')
begin
	declare @mapid uniqueidentifier
	declare map_cursor cursor for 
		select distinct l.MapLineId 
		from MapLineParameter p
			inner join MapLine l on l.MapLineId = p.MapLineId
		where p.TechnicalName = 'BUERID'
		  and l.TechnicalName = 'taCreateBuyer'
	open map_cursor
		fetch next from map_cursor into @mapid
		while @@FETCH_STATUS = 0
		begin
			if not exists(
				select p.TechnicalName 
				from MapLineParameter p
				where p.TechnicalName = 'BUYERID'
				  and p.MapLineId = @mapid)
			begin
				update MapLineParameter 
				set TechnicalName = 'BUYERID'
				where TechnicalName = 'BUERID'
				  and MapLineId = @mapid
			end
			else
			begin
				delete from MapLineParameter
				where MapLineId = @mapid
				  and TechnicalName = 'BUERID'
			end
			fetch next from map_cursor into @mapid
		end
	close map_cursor
	deallocate map_cursor
end");
			}
			catch (Exception ex)
			{
				OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: Microsoft Dynamics Gp- {0}", ex.Message)));
			}

			try
			{
				// Tenants stored with a null username are switched to default credentials with
				// empty username and password. Rows whose username is set, even to an empty
				// string, are untouched.
				ExecuteSQLQuery("update MsGpTenant set UseDefaultCredentials = 1, Username = '', Password = '' where Username is null");
			}
			catch (Exception ex)
			{
				OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: Microsoft Dynamics Gp- {0}", ex.Message)));
			}

			// This completion message is raised even when a step above reported an error.
			OnProgressInformation(new ProgressInformationEventArgs("Microsoft Dynamics Gp Database Updated."));

			OnProgressInformation(new ProgressInformationEventArgs("Upgrading Microsoft Dynamics Gp Real-Time Datasources..."));
			try
			{
				UpgradeRealTimeDataSources();
			}
			catch (Exception ex)
			{
				OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: Microsoft Dynamics Gp- {0}", ex.Message)));
			}

			OnProgressInformation(new ProgressInformationEventArgs("Microsoft Dynamics Gp Real-Time Datasources Upgraded."));
		}

		/// <summary>
		/// Does nothing when no real-time data sources of either kind exist. It first probes table
		/// SC9400 in the database named by DynamicsDbName; if that probe throws, it shows a warning
		/// box and returns without re-registering anything. If SC9100 has rows, they are deleted
		/// and every data source of both kinds is re-registered with HandleRegister(true).
		/// </summary>
		private static void UpgradeRealTimeDataSources()
		{
			var list = GetList<ExtenderRealTimeDataSource>();
			var msgplist = GetList<MsGpRealTimeDataSource>();
			if (list.Count == 0 && msgplist.Count == 0)
			{
				return;
			}
			try
			{
				GPQueryHelper.ExecuteSqlDataTable("Select * from SC9400", Instance.DynamicsDbName);
			}
			catch (Exception)
			{
				MessageHelper.Show("The Dynamics GP Real Time Data Source process has changed. Please load the new chunk and run system maintenance again.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			var refreshXmls = false;

			try
			{
				if (GPQueryHelper.ExecuteSqlDataTable("Select * from SC9100", Instance.DynamicsDbName).Rows.Count > 0)
				{
					// The flag is set before the delete, so a failing delete is swallowed and
					// re-registration still happens. An unreadable or empty SC9100 leaves the flag
					// false.
					refreshXmls = true;
					GPQueryHelper.ExecuteSqlDataTable("delete from SC9100", Instance.DynamicsDbName);
				}
			}
			catch (Exception) { }

			if (refreshXmls)
			{
				foreach (lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpRealTimeDataSource msGp in msgplist)
				{
					msGp.HandleRegister(true);
				}

				foreach (ExtenderRealTimeDataSource lanleRa in list)
				{
					lanleRa.HandleRegister(true);
				}
			}
		}

		public override IList<string> UpgradeDataBaseColumnCommands()
		{
			return new List<string>();
		}

		/// <summary>
		/// Calls InstallExtenderNodes.InstallAll with an empty node list instead of rerunning
		/// Install.
		/// </summary>
		public override void ReInstall()
		{
			InstallExtenderNodes.InstallAll(new List<Node>());
		}

		public override bool CheckRequired()
		{
			return true;
		}

		/// <summary>
		/// Writes the fields directly, which bypasses the Server and DefaultInterCompanyId setters
		/// that would refuse empty values. GpVersion and the static user and company values keep
		/// their current values.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			_eConnectErrorLogServer = string.Empty;
			_queueName = string.Empty;
			_defaultInterCompanyId = string.Empty;
			_server = string.Empty;
			_useCredentials = false;
			_domain = string.Empty;
			_userName = string.Empty;
			_password = string.Empty;
			_dynamicsDbName = string.Empty;

			_requireProxyService = false;
			_realtimeDomain = string.Empty;
			_realtimePassword = string.Empty;
			_realtimeUrl = string.Empty;
			_realtimeUser = string.Empty;
		}

		/// <summary>
		/// Builds a tree of product name, then series name, then one leaf per entity description
		/// whose Tag holds the data source. Sources with the same product, series and description
		/// share one leaf, and the later source replaces the earlier Tag. The second OrderBy sorts
		/// by series name; because LINQ ordering is stable, ProductID only orders sources that
		/// share a series name.
		/// </summary>
		public override TreeNode ExportNode()
		{
			var rootNode = new TreeNode("Dynamics GP Real-Time Data Sources");
			rootNode.Tag = GetType();
			foreach (MsGpRealTimeDataSource ds in EntityBase.GetList<MsGpRealTimeDataSource>().OrderBy(o => o.ProductID).OrderBy(s => s.SeriesName))
			{
				// product node
				bool foundProduct = false;
				for (int i = 0; i < rootNode.Nodes.Count; i++)
				{
					if (rootNode.Nodes[i].Text == ds.ProductName)
					{
						foundProduct = true;
						// found series
						bool foundSeries = false;
						for (int j = 0; j < rootNode.Nodes[i].Nodes.Count; j++)
						{
							if (rootNode.Nodes[i].Nodes[j].Text == ds.SeriesName)
							{
								foundSeries = true;

								// series found
								// check if item exists
								bool foundSeriesType = false;
								for (int k = 0; k < rootNode.Nodes[i].Nodes[j].Nodes.Count; k++)
								{
									// found series type
									if (rootNode.Nodes[i].Nodes[j].Nodes[k].Text == ds.EntityDescription)
									{
										foundSeriesType = true;
										rootNode.Nodes[i].Nodes[j].Nodes[k].Tag = ds;
										break;
									}
								}

								if (!foundSeriesType)
								{
									TreeNode series = new TreeNode(ds.EntityDescription);
									series.Tag = ds;
									rootNode.Nodes[i].Nodes[j].Nodes.Add(series);
								}
							}
						}
						if (!foundSeries)
						{
							TreeNode seriesNode = new TreeNode(ds.SeriesName);
							TreeNode series = new TreeNode(ds.EntityDescription);
							series.Tag = ds;
							seriesNode.Nodes.Add(series);
							rootNode.Nodes[i].Nodes.Add(seriesNode);
						}
						// Stops the product scan once the matching product has been handled.
						break;
					}
				}
				// No product node with this name exists yet, so the whole product, series and leaf
				// chain is created at once.
				if (!foundProduct)
				{
					// create
					TreeNode productNode = new TreeNode(ds.ProductName);
					TreeNode seriesNode = new TreeNode(ds.SeriesName);
					TreeNode jobActionNode = new TreeNode(ds.EntityDescription);
					jobActionNode.Tag = ds;
					seriesNode.Nodes.Add(jobActionNode);
					productNode.Nodes.Add(seriesNode);
					rootNode.Nodes.Add(productNode);
				}
			}

			// Extender sources go under a separate branch grouped by company, then by extender
			// type, each sorted and de-duplicated, with ExtenderId as the leaf text. Group nodes
			// carry a null Tag, so only leaves hold exportable objects.
			var realTimeSources = EntityBase.GetList<ExtenderRealTimeDataSource>();
			if (realTimeSources.Count > 0)
			{
				TreeNode extender2013RootNode = new TreeNode("Microsoft GP Extender");
				extender2013RootNode.Tag = null;
				foreach (string company in realTimeSources.Select(c => c.CompanyName).OrderBy(c => c).Distinct().ToList())
				{
					TreeNode companyNode = new TreeNode(company);
					companyNode.Tag = null;
					foreach (string type in realTimeSources.Where(c => c.CompanyName == company).Select(c => c.ExtenderTypeName).OrderBy(c => c).Distinct().ToList())
					{
						TreeNode typeNode = new TreeNode(type);
						typeNode.Tag = null;
						foreach (var f in realTimeSources.Where(c => c.CompanyName == company && c.ExtenderTypeName == type).OrderBy(c => c.ExtenderId).ToList())
						{
							TreeNode extenderNodeExport = new TreeNode(f.ExtenderId);
							// The linked-map change lists are cleared on the loaded objects
							// themselves before they are attached as Tags, so the exported objects
							// carry no pending create, update or delete entries.
							f.LinkedMapsForCreate.Clear();
							f.LinkedMapsForDelete.Clear();
							f.LinkedMapsForUpdate.Clear();
							extenderNodeExport.Tag = f;
							typeNode.Nodes.Add(extenderNodeExport);
						}
						companyNode.Nodes.Add(typeNode);
					}
					extender2013RootNode.Nodes.Add(companyNode);
				}
				rootNode.Nodes.Add(extender2013RootNode);
			}
			return rootNode;
		}

		public override TreeNode ExportObject()
		{
			return null;
		}

		/// <summary>
		/// Tries the XML as an MsGpRealTimeDataSource first, then as an ExtenderRealTimeDataSource.
		/// When both throw, it returns null and the exception text is discarded.
		/// </summary>
		public override RealTimeDataSourceBase Deserialise(string xml)
		{
			try
			{
				return Deserialise<MsGpRealTimeDataSource>(xml);
			}
			catch (System.Exception)
			{
				try
				{
					return Deserialise<ExtenderRealTimeDataSource>(xml);
				}
				catch (System.Exception)
				{

				}
			}
			return null;
		}

		public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
		{
			return false;
		}

		public override string ImportExportNodeName()
		{
			return "Microsoft GP Real-Time Data Source";
		}

		public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString, BackgroundWorker worker)
		{
			errorString = string.Empty;
		}

		public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
		{
			errorString = string.Empty;
		}

		public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
		{
			return new string[] { };
		}

		public override bool HasWebServiceSettings()
		{
			return true;
		}

		public override void DeRegisterRealtimeTriggers()
		{
		}

		public override bool IsMssqlDefaultUsed(string defaultName)
		{
			return false;
		}

		/// <summary>
		/// Shows the form modally and, unlike the ribbon handlers, does not check whether one is
		/// already open.
		/// </summary>
		public override void OpenMaintenanceForm()
		{
			FormNodeMaintenance node = new FormNodeMaintenance();
			node.ShowDialog();
		}

		public override void OpenLoginDetailForm()
		{

		}

		/// <summary>
		/// The query-defaults button has no click handler; its Tag holds the full type name of
		/// FormMsGpQueryDefaultsList. The Node Maintenance button is wired to
		/// extender2013_ItemClick, which opens FormExtenderMaintenance.
		/// </summary>
		public override IList<BarButtonItem> GetSetupButtons()
		{
			List<BarButtonItem> list = new List<BarButtonItem>();
			var addEditButton = new BarButtonItem
			{
				Caption = "Dynamics GP Query",
				Description = "Dynamics GP Query Data Source Defaults",
				Hint = "Maintain default PelroTec Dynamics GP Query connections",
				ImageIndex = 11
			}
			;
			addEditButton.Tag = typeof(FormMsGpQueryDefaultsList).FullName;
			list.Add(addEditButton);

			BarButtonItem nodeMaintenance = new BarButtonItem()
			{
				Caption = "Node Maintenance",
				Description = "Node Maintenance",
				Hint = "Maintain Nodes",
				ImageIndex = 3
			};
			nodeMaintenance.ItemClick += extender2013_ItemClick;
			list.Add(nodeMaintenance);

			return list;
		}

		/// <summary>
		/// The upgrade button is always added. It is disabled when GpVersion comes before GP2013 in
		/// the enum's declared order, i.e. None, GP10 or GP2010.
		/// </summary>
		public override IList<BarButtonItem> GetAdminButtons()
		{
			List<BarButtonItem> list = new List<BarButtonItem>();

			BarButtonItem upgradeGP = new BarButtonItem()
			{
				Caption = "Upgrade Extender",
				Description = "Upgrade Extender",
				Hint = "Upgrade all Extender maps",
				LargeImageIndex = 25,
				RibbonStyle = RibbonItemStyles.Large
			};
			upgradeGP.ItemClick += upgradeGp_ItemClick;
			if (GpVersion < GpVersions.GP2013)
			{
				upgradeGP.Enabled = false;
			}
			list.Add(upgradeGP);

			return list;
		}

		/// <summary>
		/// Each ribbon handler returns early when a form of that exact type is already open, so at
		/// most one copy is shown. The new form is centred on the ribbon's top-level form, reached
		/// by casting sender to RibbonBarManager, so these handlers need that sender type.
		/// </summary>
		private void extender2013_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (Setup.IsFormAlreadyOpen(typeof(FormExtenderMaintenance))) { return; }
			else
			{
				FormExtenderMaintenance extForm = new FormExtenderMaintenance();
				extForm.CentreWindowsForm(((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
				extForm.Show();
			}
		}

		/// <summary>
		/// This form is shown modally, while the maintenance forms are shown modeless.
		/// </summary>
		private void upgradeGp_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (Setup.IsFormAlreadyOpen(typeof(FormExtenderUpgrade))) { return; }
			else
			{
				Form form = new FormExtenderUpgrade();
				form.CentreWindowsForm(((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
				form.ShowDialog();
			}
		}

		private void nodeMaintenance_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (Setup.IsFormAlreadyOpen(typeof(FormNodeMaintenance))) { return; }
			else
			{
				FormNodeMaintenance form = new FormNodeMaintenance();
				form.CentreWindowsForm(((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
				form.Show();
			}
		}

		private void queryButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (Setup.IsFormAlreadyOpen(typeof(FormMsGpQueryDefaults))) { return; }
			else
			{
				FormMsGpQueryDefaults form = new FormMsGpQueryDefaults();
				form.CentreWindowsForm(((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
				form.Show();
			}
		}

		public override void OpenFormFromGp(string formName)
		{

		}

		/// <summary>
		/// Reuses a template wizard that is already open, otherwise creates one without showing it.
		/// The three options are overwritten on every call, including on a wizard that is already
		/// open.
		/// </summary>
		public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
		{
			var l = ((FormTemplateWizard)(IsFormAlreadyOpen(typeof(FormTemplateWizard))));
			if(l == null)
			{
				l = new FormTemplateWizard();
			}
			l.IncludeHeader = includeHeader;
			l.IncludeDetails = includeDetails;
			l.CreateMap = createMap;
			return l;
		}


		/// <summary>
		/// Compares exact runtime types, so a form derived from formType is not matched. Returns
		/// the first match or null.
		/// </summary>
		public static Form IsFormAlreadyOpen(Type formType)
		{
			foreach (Form oForm in Application.OpenForms)
			{
				if (oForm.GetType() == formType)
					return oForm;
			}

			return null;
		}

		public override bool IsTemplateEnabled
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Takes the details object when the template includes details, otherwise the header
		/// object. It then copies that object's node type number and id, group number and id, and
		/// the template's map into a new MsGpDestination. Returns null when the chosen object is
		/// not a GPDestinationObject.
		/// </summary>
		public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
		{
			GPDestinationObject l;
			if (template.IncludeDetails)
			{
				l = template.DetailsObject as GPDestinationObject;
			}
			else
			{
				l = template.HeaderObject as GPDestinationObject;
			}
			if(l != null)
			{
				return new MsGpDestination()
				{
					NodeType = l.NodeType.NodeTypeNumber,
					NodeTypeName = l.NodeType.Id,
					GroupNumber = l.Group.GroupNumber,
					GroupName = l.Group.Id,
					Map = template.Map
				};
			}
			return null;
		}

		/// <summary>
		/// Returns the stored template object when one is set. Otherwise it returns a new object
		/// that is not stored, so separate calls then get separate objects.
		/// </summary>
		public override ExcelTemplateObject GetTemplate()
		{
			if(_gpExcelTemplateObject == null)
			{
				return new GPExcelTemplateObject();
			}
			return _gpExcelTemplateObject;
		}

		public override bool IncludeTemplateHeaderOption()
		{
			return true;
		}

		public override string TemplateRequiredFieldMessage()
		{
			return RequiredFieldMessage;
		}

		public override bool EnableNextButton { get; set; }

		/// <summary>
		/// The tenant string is passed in the position where other calls in this class pass a
		/// database name.
		/// </summary>
		public override DataTable GetDataFromQuery(string query, string tenant)
		{
			return GPQueryHelper.ExecuteSqlDataTable(query, tenant);
		}

		/// <summary>
		/// Clears all four stored web-service values and saves. It returns false only if saving
		/// throws, and in that case the in-memory fields stay cleared.
		/// </summary>
		public override bool UpdateWebServiceSettings()
		{
			try
			{
				_realtimeDomain = string.Empty;
				_realtimePassword = string.Empty;
				_realtimeUrl = string.Empty;
				_realtimeUser = string.Empty;
				Save();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Each child is named with the _MSGP_ prefix and the trimmed name, e.g. " Sales " gives
		/// _MSGP_Sales. GetDefaultScriptConnectionValues builds the same keys for the connection
		/// strings, so the two must stay in step. Returns null when no defaults are stored.
		/// </summary>
		public override TreeNode GetDefaultScriptConnections()
		{
			var defaults = GetList<MsGpQueryDataSourceDefault>();
			if (defaults.Count > 0)
			{
				TreeNode defaultNode = new TreeNode("Default GP Connections");
				defaultNode.Name = "MSGPDefaults";
				foreach (var v in defaults)
				{
					defaultNode.Nodes.Add(new TreeNode("_MSGP_" + v.Name.Trim()));
				}
				return defaultNode;
			}
			return null;
		}

		public override List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues()
		{
			List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
			foreach (var v in GetList<MsGpQueryDataSourceDefault>())
			{
				values.Add(new KeyValuePair<string, string>("_MSGP_" + v.Name.Trim(), v.ConnectionString));
			}
			return values;
		}

		/// <summary>
		/// Unlike the script tree, children use the untrimmed name and carry the serialized default
		/// in Tag. The node name MSGPDEFAULTS is the element name the XElement overload of
		/// HandleDefaultConnectionDeserialise checks for.
		/// </summary>
		public override TreeNode GetDefaultConnectionsForExport()
		{
			var defaults = GetList<MsGpQueryDataSourceDefault>();
			if (defaults.Count > 0)
			{
				TreeNode defaultNode = new TreeNode("Microsoft GP Default Connections");
				defaultNode.Name = "MSGPDEFAULTS";
				foreach (var v in defaults)
				{
					defaultNode.Nodes.Add(new TreeNode(v.Name)
					{
						Tag = v.Serialise()
					});
				}
				return defaultNode;
			}
			return null;
		}

		/// <summary>
		/// Passes when either this connector's URL or the engine-wide default URL is set. This
		/// connector's URL reads empty while no server is set.
		/// </summary>
		public override bool ValidateWebServiceUrl()
		{
			return !string.IsNullOrEmpty(WebServiceUrl) || !string.IsNullOrEmpty(lanleRa.PelroTec.Engine.SessionFactory.GetSetup().DefaultWebServiceUrl);
		}

		/// <summary>
		/// Rebuilds defaults from an MSGPDEFAULTS element. Child elements that fail to deserialize
		/// are skipped without a message, and null is returned when none of them could be read.
		/// </summary>
		public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
		{
			if (xml.Name == "MSGPDEFAULTS")
			{
				var connections = new TreeNode("Microsoft GP Default Connections");
				connections.Name = "MSGPDEFAULTS";
				foreach (var element in xml.Elements())
				{
					try
					{
						var defaultConnection = Deserialise<MsGpQueryDataSourceDefault>(element.ToString());
						if (defaultConnection != null)
						{
							connections.Nodes.Add(new TreeNode(defaultConnection.Name)
							{
								Tag = defaultConnection
							});
						}
					}
					catch
					{
					}
				}
				if (connections.Nodes.Count > 0)
				{
					return connections;
				}
			}
			return null;
		}

		/// <summary>
		/// This overload responds to the element name MicrosoftGPDefaultConnections. It returns
		/// true as soon as the name matches, even if no child could be read.
		/// </summary>
		public override bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml)
		{
			if (xml.Name == "MicrosoftGPDefaultConnections")
			{
				var defaultConnectionNode = treeList.AppendNode(new object[] { "Microsoft GP Default Connections"}, mainNode);
				defaultConnectionNode.Tag = "MicrosoftGPDefaultConnections";
				foreach (var element in xml.Elements())
				{
					try
					{
						var defaultConnection = Deserialise<MsGpQueryDataSourceDefault>(element.ToString());
						if (defaultConnection != null)
						{
							treeList.AppendNode(new object[] { defaultConnection.Name}, defaultConnectionNode).Tag = defaultConnection;
						}
					}
					catch
					{
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Imports the checked children of the node whose treeListColumn1 text is the
		/// default-connections caption. A stored default with the same name is deleted before the
		/// imported one is saved, so the import replaces it. A checked child whose Tag is not a
		/// default makes the method return false, and items saved before it stay saved. Exceptions
		/// on one item are swallowed and the loop continues.
		/// </summary>
		public override bool HandleDefaultConnectionImport(TreeListNode node)
		{
			if (node.GetValue("treeListColumn1").ToString() == "Microsoft GP Default Connections")
			{
				foreach (TreeListNode importItem in node.Nodes)
				{
					if (importItem.Checked && importItem.Tag != null)
					{
						try
						{
							var defaultConnectionItem = importItem.Tag as MsGpQueryDataSourceDefault;
							if (defaultConnectionItem != null)
							{
								var tempItem = Get<MsGpQueryDataSourceDefault>(defaultConnectionItem.Name);
								if (tempItem != null)
								{
									tempItem.Delete();
								}
								defaultConnectionItem.Save();
							}
							else
							{
								return false;
							}
						}
						catch
						{
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Always returns two entries, and both stay null when the entity is not a query default.
		/// </summary>
		public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
		{
			string[] displayValue = new string[2];
			if (entity is MsGpQueryDataSourceDefault)
			{
				var defaultConnection = entity as MsGpQueryDataSourceDefault;
				displayValue[0] = defaultConnection.Name;
				displayValue[1] = defaultConnection.ConnectionStringDisplay;
			}
			return displayValue;
		}

		public override string GetDefaultTenantTechnicalName()
		{
			return DefaultInterCompanyId;
		}

		/// <summary>
		/// On EngineStarted, every GP, extender and list data source is stopped, tables SC9400 and
		/// SC9300 are emptied, then each source is started again, with GP sources saved before
		/// starting. EngineReloadConfig skips the stop pass and reloads the lists before starting
		/// them. EngineStopped stops all sources and empties the tables last. Any exception ends
		/// the pass and is reported, so sources after the failing one keep their current state.
		/// </summary>
		public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
		{
			try
			{
				if (registerEvent == RealTimeDataSourceBase.RealTimeRegisterEvent.EngineStarted)
				{
					var msgp = GetList<MsGpRealTimeDataSource>();
					var extender = GetList<ExtenderRealTimeDataSource>();
					var smartList = GetList<SmartListDataSource>();

					foreach (MsGpRealTimeDataSource ds in msgp)
					{
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStop);
					}
					foreach (ExtenderRealTimeDataSource ds in extender)
					{
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStop);
					}
					foreach (SmartListDataSource s in smartList)
					{
						s.HandleFinalization(DataSourceBase.FinalizationEvent.OnStop);
					}
					ClearSmartListAndGPRealtime();
					foreach (MsGpRealTimeDataSource ds in msgp)
					{
						ds.Save();
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStart);
					}
					foreach (ExtenderRealTimeDataSource ds in extender)
					{
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStart);
					}
					foreach (SmartListDataSource s in smartList)
					{
						s.HandleFinalization(DataSourceBase.FinalizationEvent.OnStart);
					}
				}
				else if (registerEvent == RealTimeDataSourceBase.RealTimeRegisterEvent.EngineReloadConfig)
				{
					ClearSmartListAndGPRealtime();

					foreach (MsGpRealTimeDataSource ds in EntityBase.GetList<MsGpRealTimeDataSource>())
					{
						ds.Save();
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStart);
					}

					foreach (ExtenderRealTimeDataSource ds in EntityBase.GetList<ExtenderRealTimeDataSource>())
					{
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStart);
					}

					foreach (SmartListDataSource s in EntityBase.GetList<SmartListDataSource>())
					{
						s.HandleFinalization(DataSourceBase.FinalizationEvent.OnStart);
					}
				}
				else if (registerEvent == RealTimeDataSourceBase.RealTimeRegisterEvent.EngineStopped)
				{
					foreach (MsGpRealTimeDataSource ds in EntityBase.GetList<MsGpRealTimeDataSource>())
					{
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStop);
					}

					foreach (ExtenderRealTimeDataSource ds in EntityBase.GetList<ExtenderRealTimeDataSource>())
					{
						ds.HandleFinalization(DataSourceBase.FinalizationEvent.OnStop);
					}

					foreach (SmartListDataSource s in EntityBase.GetList<SmartListDataSource>())
					{
						s.HandleFinalization(DataSourceBase.FinalizationEvent.OnStop);
					}

					ClearSmartListAndGPRealtime();
				}
			}
			catch (Exception ex)
			{
				OnErrorInformation(new ErrorInformationEventArgs(
					string.Format("Error: Microsoft Dynamics Gp- An error occurred while Re-Registering 'Real Time Event' '{0}' for 'Connector '{2}'': {1}", registerEvent, ex.Message, Name)));
			}
		}

		/// <summary>
		/// Empties both tables in the database named by the shared connector's DynamicsDbName.
		/// </summary>
		public void ClearSmartListAndGPRealtime()
		{
			GPQueryHelper.ExecuteSql("delete from SC9400", Instance.DynamicsDbName);
			GPQueryHelper.ExecuteSql("delete from SC9300", Instance.DynamicsDbName);
		}

		/// <summary>
		/// When there is no registration object or its module is Core, the current company is set
		/// from the default and Registered becomes false. Any other module sets Registered to true
		/// and leaves the company id unchanged. GPQueryHelper.GetGroups is called in every case,
		/// and its result is not kept here.
		/// </summary>
		public override void LoadDefaults()
		{
			if(RegistrationObject.Instance == null || RegistrationObject.Instance.Module == RegistrationObject.PelroTecModule.Core)
			{
				Instance.InterCompanyId = DefaultInterCompanyId;
			}

			if (RegistrationObject.Instance == null || RegistrationObject.Instance.Module == RegistrationObject.PelroTecModule.Core)
			{
				Instance.Registered = false;
			}
			else
			{
				Instance.Registered = true;
			}

			GPQueryHelper.GetGroups();
		}

		/// <summary>
		/// Joins this assembly's version with a label for the major version read by GPQueryHelper.
		/// 0 gives "(GP not setup)", 11, 12 and 14 give year labels, and any other number is shown
		/// as it is, e.g. 16 gives "for GP 16". Any exception returns "No Setup Found".
		/// </summary>
		public override string GetVersion()
		{
			try
			{
				// version then GP version
				var assembly = Assembly.GetAssembly(GetType());
				string gpVersion = string.Empty;
				int gp = GPQueryHelper.GetGpMajorVersion();
				switch (gp)
				{
					case 0:
						gpVersion = "(GP not setup)";
						break;
					case 11:
						gpVersion = "2010";
						break;
					case 12:
						gpVersion = "2013";
						break;
					case 14:
						gpVersion = "2015";
						break;
					default:
						gpVersion = gp.ToString();
						break;
				}
				return assembly.GetName().Version.ToString() + " for GP " + gpVersion;
			}
			catch (Exception)
			{
				return "No Setup Found";
			}
		}

		public void ClearInstance()
		{
			_instance = null;
		}

		/// <summary>
		/// Replaces null strings with empty ones before saving, so these settings are never stored
		/// as null. A null database name is defaulted only when a server is set: it becomes
		/// DYNAMICS, and GpVersion is set from the major version, 10 to GP10 and 11 to GP2010, with
		/// other versions leaving it unchanged.
		/// </summary>
		public override bool Save()
		{
			if (_domain == null)
			{
				_domain = string.Empty;
			}

			if (_userName == null)
			{
				_userName = string.Empty;
			}

			if (_password == null)
			{
				_password = string.Empty;
			}

			if (_realtimeDomain == null)
			{
				_realtimeDomain = string.Empty;
			}

			if (_realtimePassword == null)
			{
				_realtimePassword = string.Empty;
			}

			if (_realtimeUrl == null)
			{
				_realtimeUrl = string.Empty;
			}

			if (_realtimeUser == null)
			{
				_realtimeUser = string.Empty;
			}

			if (_dynamicsDbName == null)
			{
				if (!string.IsNullOrEmpty(_server))
				{
					_dynamicsDbName = "DYNAMICS";
					int ver = GPQueryHelper.GetGpMajorVersion();
					if (ver == 10) { GpVersion = GpVersions.GP10; }
					else if (ver == 11) { GpVersion = GpVersions.GP2010; }
				}
				else
				{
					_dynamicsDbName = string.Empty;
				}
			}

			return base.Save();
		}

		/// <summary>
		/// Disposes the helper held in the static field, which every connector object shares.
		/// </summary>
		public override void Dispose()
		{
			if (_dataHelper != null)
			{
				_dataHelper.Dispose();
			}
		}

		/// <summary>
		/// Always builds a SQL login string, even when user and password are empty. Format index
		/// {3} is the database, e.g. server S, database D, user U and password P give
		/// Server=S;initial catalog=D;User=U;Password=P;packet size=4096.
		/// </summary>
		private string GetConnectionString(string server, string dyn, string user, string pass)
		{
			return string.Format("Server={0};initial catalog={3};User={1};Password={2};packet size=4096",
					server,
					user,
					pass,
					dyn);
		}

		/// <summary>
		/// Members are declared in ascending release order, which GetAdminButtons relies on when it
		/// compares a version against GP2013.
		/// </summary>
		public enum GpVersions
		{
			None,
			GP10,
			GP2010,
			GP2013,
			GP2015,
			GP2016,
			GP2018
		}
	}
}
