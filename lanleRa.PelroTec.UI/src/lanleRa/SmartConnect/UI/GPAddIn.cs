#if GPADDIN_CLASSIC
using lanleRa.SmartConnect.ADPicker;
#endif
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using System;
using System.Data;
using System.Data.Odbc;
using System.DirectoryServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.GpAddin2010
{
	public class GPAddIn : Microsoft.Dexterity.Bridge.IDexterityAddIn
	{
		private const int SMARTCONNECT_DICID = 3835;

		void LocalLoadSecurity_ClickAfterOriginal(object sender, System.EventArgs e)
		{
			LoadSecurity();
		}
		void LoadSecurity()
		{
			Connect();
			DataHelper helper = new DataHelper(this._cn);
			Setup.PowerUser = this.UserIsPoweruser(helper);

			Assembly curAssm = System.Reflection.Assembly.GetExecutingAssembly();
			Type[] types = curAssm.GetTypes();
			foreach (Type type in types)
			{
				// Only forms deriving from DexUIForm directly or one level down are
				// checked. Type.BaseType is null for System.Object and interfaces, so if the
				// assembly holds such a type, BaseType.BaseType throws and the loop stops.
				if(type.BaseType == typeof(Microsoft.Dexterity.Shell.DexUIForm) || type.BaseType.BaseType == typeof(Microsoft.Dexterity.Shell.DexUIForm))
				{
					if(this.HasAccessToForm(helper, type.Name))
					{
						// Only granted forms are added; a denied form simply has no entry. Rights
						// are appended, so loading security twice in a session adds the same form
						// again.
						Setup.Rights.Add(new FormRoleRight(type.Name, true));
					}
				}
			}
		}
		/// <summary>
		/// Returns true when any of the current user's roles in the current company holds a task
		/// granting the form's security ID under this dictionary. Any failure, including a failed
		/// window lookup or a query error, counts as no access.
		/// </summary>
		bool HasAccessToForm(DataHelper helper, string techName)
		{
			try
			{
				((Microsoft.Dexterity.Bridge.Field<string>)_windowSecurity.LocalTechnicalName).Value = techName;
				_windowSecurity.LocalTechnicalName.RunValidate();
				int securityId = (int)_windowSecurity.SecurityId;

				// The user ID is quoted with doubled apostrophes; company ID, dictionary ID and
				// security ID are numeric and go in unquoted.
				helper.Execute = @"SELECT	DISTINCT 
			                            USER_ROLE.USERID,
			                            TASK_OPERRATIONS.SECURITYID
                            FROM DYNAMICS.dbo.SY10500 USER_ROLE
                            INNER JOIN DYNAMICS.dbo.SY09100 ROLES
                            ON ROLES.SECURITYROLEID = USER_ROLE.SECURITYROLEID
                            INNER JOIN DYNAMICS.dbo.SY10600 ROLE_TASK
                            ON ROLE_TASK.SECURITYROLEID = ROLES.SECURITYROLEID
                            INNER JOIN DYNAMICS.dbo.SY10700 TASK_OPERRATIONS
                            ON TASK_OPERRATIONS.SECURITYTASKID = ROLE_TASK.SECURITYTASKID
                            WHERE	USER_ROLE.USERID = '" + Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value.ToString().Replace("'", "''") + @"' AND 
		                            USER_ROLE.CMPANYID = " + Microsoft.Dexterity.Applications.Dynamics.Globals.CompanyId.Value.ToString() + @" AND 
		                            TASK_OPERRATIONS.SECRESTYPE = 2 AND 
		                            TASK_OPERRATIONS.DICTID = " + SMARTCONNECT_DICID.ToString() + @" AND
		                            TASK_OPERRATIONS.SECURITYID = " + securityId.ToString();


				DataSet ds = helper.FillDataSet();
				if(ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
				{
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Checks whether the current user holds the POWERUSER role in any company; errors count as
		/// not a power user.
		/// </summary>
		bool UserIsPoweruser(DataHelper helper)
		{
			try
			{
				helper.Execute = "SELECT USERID FROM DYNAMICS.dbo.SY10500 WHERE USERID = '" + Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value.ToString().Replace("'", "''") + "' and SECURITYROLEID = 'POWERUSER'";
				DataSet ds = helper.FillDataSet();
				if(ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
				{
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}
		void LocalViewBody_Change(object sender, System.EventArgs e)
		{
			Installer install = new Installer();
			install.CreateExtenderView(((Microsoft.Dexterity.Bridge.Field<short>)_windowExtenderViewCreator.LocalExtenderObjectType).Value, ((Microsoft.Dexterity.Bridge.Field<string>)_windowExtenderViewCreator.LocalExtenderId).Value, ((Microsoft.Dexterity.Bridge.Field<string>)_windowExtenderViewCreator.LocalViewBody).Value);
		}

		void LocalExtenderNodes_ClickAfterOriginal(object sender, System.EventArgs e)
		{
			Installer install = new Installer();
			install.CreateExtenderNodes();
		}

		void LocalLists_ClickAfterOriginal(object sender, System.EventArgs e)
		{
			Installer install = new Installer();
			install.CreateLists();
		}

#if GPADDIN_CLASSIC
		void LocalUnregisterTriggers_ClickAfterOriginal(object sender, System.EventArgs e)
		{
			Installer install = new Installer();
			install.DeRigisterTriggers();
		}
#endif

		#region Connect GPConnection

		/// <summary>
		/// Builds a fresh ODBC connection through GPConnection using the session's SQL login, with
		/// the current company's database as the initial catalog. Callers reconnect when _cn or
		/// _gPConn is null.
		/// </summary>
		private void Connect()
		{
			_cn = new OdbcConnection();
			Microsoft.Dexterity.GPConnection.Startup();
			_gPConn = new Microsoft.Dexterity.GPConnection();
			_gPConn.Init("Fabricam", "<GPCONNECTION_REGISTRATION_KEY>");

			// The database is set before Connect so the opened connection starts in the company
			// database that TextField_Change later compares against.
			_cn.ConnectionString = "DATABASE=" + Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;

			_gPConn.Connect(_cn, Microsoft.Dexterity.Applications.Dynamics.Globals.SqlDataSourceName.Value, Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value, Microsoft.Dexterity.Applications.Dynamics.Globals.SqlPassword.Value);

		}

		/// <summary>
		/// Static Shutdown is called after the connection is released; _cn must be non-null here or
		/// the State check throws.
		/// </summary>
		private void ShutDown()
		{
			this._gPConn = null;
			if(_cn.State == ConnectionState.Open)
			{ _cn.Close(); }
			_cn = null;
			Microsoft.Dexterity.GPConnection.Shutdown();
		}

		#endregion
		#region Plugin calls
		private void TextField_Change(object sender, System.EventArgs e)
		{
			// A change of company leaves the ODBC connection pointing at the old database, so it
			// is torn down and rebuilt before any message is processed against the new company.
			if(_cn != null && _cn.Database.Trim() != Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value.Trim())
			{ ShutDown(); }
			if(_cn == null || this._gPConn == null)
			{ Connect(); }
			string xml = ((Microsoft.Dexterity.Bridge.Field<string>)_windowRealTime.TextField).Value.Trim();
			// The payload is only dispatched when characters 40 through 53 of the trimmed text
			// name the root element; this assumes a fixed-length XML declaration ahead of it. Text
			// shorter than 54 characters throws ArgumentOutOfRangeException out of the handler.
			xml = xml.Substring(40, 14);
			if(xml == "GpTriggerEvent")
			{
				GpTriggerEvent message;
				using(StringReader reader = new StringReader(((Microsoft.Dexterity.Bridge.Field<string>)_windowRealTime.TextField).Value.Trim()))
				{
					object obj = _serializer.Deserialize(reader);
					// The serializer returns its root type or throws, so the cast yields null only
					// if the root type changes; the property assignments below would then throw.
					message = obj as GpTriggerEvent;
				}
				{
					Helper = new DataHelper(_cn);
					// User, company and language come from the running GP session rather than from
					// the XML, overriding whatever the message carried.
					message.UserName = Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value;
					message.CompanyId = Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
					message.Process();
				}
			}
			// Only the first 14 characters of the element name are compared, so "ExtenderTrigge"
			// stands for the extender event's root element.
			if(xml == "ExtenderTrigge")
			{
				ExtenderTriggerEvent message;
				using(StringReader reader = new StringReader(((Microsoft.Dexterity.Bridge.Field<string>)_windowRealTime.TextField).Value.Trim()))
				{
					object obj = _serializerExt.Deserialize(reader);
					message = obj as ExtenderTriggerEvent;
				}
				{
					Helper = new DataHelper(_cn);
					message.UserName = Microsoft.Dexterity.Applications.Dynamics.Globals.UserId.Value;
					message.CompanyId = Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
					message.Process();
				}
			}
		}
		#endregion
		#region Event Handlers
		private static XmlSerializer _serializer = new XmlSerializer(typeof(GpTriggerEvent));
		private static XmlSerializer _serializerExt = new XmlSerializer(typeof(ExtenderTriggerEvent));
		private void _windowSetup_OpenAfterOriginal(object sender, System.EventArgs e)
		{
			try
			{
				((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.CrmUserName).Value = Setup.CrmUserName;
				((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.CrmPassword).Value = Setup.CrmPassword;
				((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.CrmDomain).Value = Setup.CrmDomain;
				((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.PelroTecConnectionString).Value = Setup.SchedulerConnectionString;
			}
			catch(Exception)
			{
				MessageBox.Show("You do not have read access to the scheduler config file located in the GP client folder.", "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_windowSetup.Close();
				return;
			}
		}
		private void OkButton_ClickAfterOriginal(object sender, System.EventArgs e)
		{
			Setup.SchedulerConnectionString = ((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.PelroTecConnectionString).Value;
			Setup.SaveSchedulerConfig();
			Setup.CrmUserName = ((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.CrmUserName).Value;
			Setup.CrmPassword = ((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.CrmPassword).Value;
			Setup.CrmDomain = ((Microsoft.Dexterity.Bridge.Field<string>)_windowSetup.CrmDomain).Value;
			Setup.SaveUIConfig();
		}
		private void LocalProcedures_ClickAfterOriginal(object sender, System.EventArgs e)
		{
			Installer install = new Installer();
			install.CreateStoredProcedures();
		}
#if GPADDIN_CLASSIC
		private void LocalLookup_ClickAfterOriginal(object sender, System.EventArgs e)
		{
			// Create a new ADPicker object
			ADPicker.ADPicker ADP = new ADPicker.ADPicker();

			// Set the various options
			ADP.UplevelFilter = adPickerUplevelFilter.adpFilterUplevelUserobjectonly;
			ADP.DownlevelFilter = adPickerDownlevelFilter.adpFilterDownlevelUsersonly | adPickerDownlevelFilter.adpFilterDownlevelGlobalGroupssecurityonly;
			ADP.ScopeType = adPickerScopeType.adpScopeGetGCRootDse | adPickerScopeType.adpScopeStartWithDefault;
			ADP.Options = adPickerOptions.adpAllowMultiselect;
			ADP.ReturnFormat = adPickerReturnFormat.adpReturnADsPath;

			// Show the dialog box
			if(ADP.ShowDialog() == DialogResult.OK)
			{
				// The picker is set to multiselect, so every selected account is written to the
				// window in turn and validated; after the loop the fields hold the last selection.
				foreach(object returnObject in (object[])ADP.ReturnValues)
				{
					string userName;
					string displayName;
					DirectoryEntry entry;

					entry = new DirectoryEntry(returnObject.ToString());
					userName = string.Empty;
					displayName = string.Empty;

					// process the properties returned by the Active Directory Object Picker
					foreach(string propName in entry.Properties.PropertyNames)
					{
						switch(propName)
						{

							case "sAMAccountName":
								// An attribute holding several values returns an array from Value,
								// so ToString would give the array type name rather than the
								// account.
								userName = entry.Properties[propName].Value.ToString();
								break;

							case "displayName":
								displayName = entry.Properties[propName].Value.ToString();
								break;

							default:
								break;
						}
					}

					// Walks up the directory tree to the domain object so the account can be
					// written as DOMAIN\account. If no domainDNS ancestor is found, the bare
					// account name is kept.
					DirectoryEntry parent = entry.Parent;
					while(parent != null && parent.SchemaClassName != "domainDNS")
					{
						parent = parent.Parent;
					}

					if(parent != null)
					{
						// A domain entry's Name has the form "DC=corp", so this gives
						// "corp\jsmith" for account jsmith.
						userName = parent.Name.Replace("DC=",string.Empty) + @"\" + userName;
					}
					((Microsoft.Dexterity.Bridge.Field<string>)_windowLinkAccount.AdUser).Value = userName;
					((Microsoft.Dexterity.Bridge.Field<string>)_windowLinkAccount.AdUserName).Value = displayName;
					_windowLinkAccount.AdUser.RunValidate();
				}
			}
		}
#endif
		#endregion

		#region Forms
		/// <summary>
		/// True while every column sent from the dexterity side was added without error; any
		/// failure blocks opening the map setup window until the open window closes and resets it.
		/// </summary>
		private static bool _columnsAdded = true;
		private static FormMapSetup _formMapSetup;
		private static FormRunMap _formRunMap;
		private static FormProcessErrors _formProcessErrors;
		private static FormExport _formExport;
		private static FormImport _formImport;
		private static FormActivity _formActivity;
		private static FormDuplicateMap _formDuplicate;
		private static FormTranslationTable _formTranslationTable;
		private static FormRealTimeDataSourceList _formRealTimeDataSourceList;
		private static FormMaintenance _formUpgrade;
#if GPADDIN_CLASSIC
		private static FormWizardLoad _formWizardLoad;
#endif

		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScAdLinksForm _formSCLinkAD = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScAdLinks;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScAdLinksForm.LinkAdAccountWindow _windowLinkAccount = _formSCLinkAD.LinkAdAccount;

		private static Microsoft.Dexterity.Applications.PelroTecDictionary.ScOpenDummyForm _formSCDummy = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScOpenDummy;
		private static Microsoft.Dexterity.Applications.PelroTecDictionary.ScOpenDummyForm.DummyOpenerWindow _windowSCDummy = _formSCDummy.DummyOpener;

		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunMapForm _formSCRunMap = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScRunMap;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRunMapForm.RunMapWindow _windowSCRunMap = _formSCRunMap.RunMap;

		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOpenForm _formSCOpen = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScOpen;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScOpenForm.ProgressWindow _windowSCOpen = _formSCOpen.Progress;

		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScInstallForm _formInstall = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScInstall;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScInstallForm.InstallerWindow _windowInstaller = _formInstall.Installer;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScInstallForm.SecurityWindow _windowSecurity = _formInstall.Security;

		private static Microsoft.Dexterity.Applications.PelroTecDictionary.ScSetupForm _formSetup = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScSetup;
		private static Microsoft.Dexterity.Applications.PelroTecDictionary.ScSetupForm.ScSetupWindow _windowSetup = _formSetup.ScSetup;

		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeObjectForm _formRealTime = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScRealTimeObject;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeObjectForm.TriggerWindow _windowRealTime = _formRealTime.Trigger;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScRealTimeObjectForm.ExtenderViewCreatorWindow _windowExtenderViewCreator = _formRealTime.ExtenderViewCreator;

		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMaintenanceForm _formMaintenance = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScMaintenance;
		private static Microsoft.Dexterity.Applications.SmartConnectDictionary.ScMaintenanceForm.SmartConnectMaintenanceWindow _windowMaintenance = _formMaintenance.SmartConnectMaintenance;

		private enum FormOption
		{
			MapSetup = 2,
			RunMap = 3,
			ProcessErrors = 4,
			CrmPluginDatasource = 5,
			Console = 6,
			Export = 7,
			Import = 8,
			GPTriggerDatasource = 9,
			Activity = 10,
			Duplicate = 11,
			TranslationTable = 12,
			RealTimeDataSources = 13,
			Maintenance = 14,
			Wizard = 15
		}

		/// <summary>
		/// The dummy window passes the requested form as the decimal text of a FormOption value.
		/// Each form is kept single-instance: an open instance is focused instead of a second one
		/// being created.
		/// </summary>
		private static void OpenForm(object sender, System.EventArgs e)
		{
			// The program's screens work on the program database; the run screen and maintenance do not.
			FormOption[] programScreens = { FormOption.MapSetup, FormOption.ProcessErrors, FormOption.Export, FormOption.Import, FormOption.Activity, FormOption.Duplicate, FormOption.TranslationTable, FormOption.RealTimeDataSources };
			if(Array.Exists(programScreens, option => ((int)option).ToString() == ((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value) && !CreateSession())
			{ return; }
			if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.RunMap).ToString())
			{
				FormRunMap openForm = (FormRunMap)IsFormAlreadyOpen(typeof(FormRunMap));
				if(openForm == null)
				{
					openForm = new FormRunMap();
					openForm.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.ProcessErrors).ToString())
			{
				FormProcessErrors openForm = (FormProcessErrors)IsFormAlreadyOpen(typeof(FormProcessErrors));
				if(openForm == null)
				{
					_formProcessErrors = new FormProcessErrors();
					_formProcessErrors.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.Export).ToString())
			{
				FormExport openForm = (FormExport)IsFormAlreadyOpen(typeof(FormExport));
				if(openForm == null)
				{
					_formExport = new FormExport();
					_formExport.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.Import).ToString())
			{
				FormImport openForm = (FormImport)IsFormAlreadyOpen(typeof(FormImport));
				if(openForm == null)
				{
					_formImport = new FormImport();
					_formImport.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.Activity).ToString())
			{
				FormActivity openForm = (FormActivity)IsFormAlreadyOpen(typeof(FormActivity));
				if(openForm == null)
				{
					_formActivity = new FormActivity();
					_formActivity.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.Duplicate).ToString())
			{
				FormDuplicateMap openForm = (FormDuplicateMap)IsFormAlreadyOpen(typeof(FormDuplicateMap));
				if(openForm == null)
				{
					_formDuplicate = new FormDuplicateMap();
					_formDuplicate.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.TranslationTable).ToString())
			{
				FormTranslationTable openForm = (FormTranslationTable)IsFormAlreadyOpen(typeof(FormTranslationTable));
				if(openForm == null)
				{
					_formTranslationTable = new FormTranslationTable();
					_formTranslationTable.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.RealTimeDataSources).ToString())
			{
				FormRealTimeDataSourceList openForm = (FormRealTimeDataSourceList)IsFormAlreadyOpen(typeof(FormRealTimeDataSourceList));
				if(openForm == null)
				{
					_formRealTimeDataSourceList = new FormRealTimeDataSourceList();
					_formRealTimeDataSourceList.Show();
				}
				else
				{
					openForm.Select();
				}
			}
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.Maintenance).ToString())
			{
				FormMaintenance openForm = (FormMaintenance)IsFormAlreadyOpen(typeof(FormMaintenance));
				if(openForm == null)
				{
					_formUpgrade = new FormMaintenance();
					_formUpgrade.Show();
				}
				else
				{
					openForm.Select();
				}
			}
#if GPADDIN_CLASSIC
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.Wizard).ToString())
			{
				FormWizardLoad openForm = (FormWizardLoad)IsFormAlreadyOpen(typeof(FormWizardLoad));
				if(openForm == null)
				{
					_formWizardLoad = new FormWizardLoad();
					// The wizard opens modally, so this handler does not return until it is
					// closed.
					_formWizardLoad.ShowDialog();
				}
				else
				{
					openForm.Select();
				}
			}
#endif
			else if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalFormToOpen).Value == ((int)FormOption.MapSetup).ToString())
			{
				OpenMapSetup();
			}
		}

		/// <summary>
		/// Opens the program session once, as the external UI's login does: the setup config beside the
		/// add-in names the program database, and the session's user is the program user whose AD user is
		/// the account running GP. Where it cannot, the program's message is shown instead of the screen.
		/// </summary>
		private static bool CreateSession()
		{
			if(SessionFactory.GetSetup() != null && SessionFactory.GetSetup().User != null)
			{ return true; }
			try
			{
				AppConfigHelper configHelper = new AppConfigHelper(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "lanleRa.PelroTec.Setup.config"));
				configHelper.SetSetupStaticValues();
				Setup.CreateSession(Setup.SetupConnectorPath, string.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096", configHelper.GetEncryptedValue("SqlServer"), configHelper.GetEncryptedValue("ScDatabaseName"), configHelper.GetEncryptedValue("ScUserName"), configHelper.GetEncryptedValue("ScUserPassword")));
			}
			catch(Exception ex)
			{
				MessageHelper.Show("Could not log into the SQL Server" + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if(SessionFactory.GetSetup().User == null)
			{
				MessageHelper.Show("Your login failed. Please contact your system administrator.", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private static void OpenMapSetup()
		{
			FormMapSetup openForm = (FormMapSetup)IsFormAlreadyOpen(typeof(FormMapSetup));
			if(openForm == null)
			{
				// Resets the column flag so a map setup opened from the menu does not inherit a
				// failed column load.
				_columnsAdded = true;
				_formMapSetup = null;
				_formMapSetup = new FormMapSetup();
				_formMapSetup.Show();
			}
			else
			{
				openForm.Select();
			}
		}

		/// <summary>
		/// Returns the first open form of exactly this type; subclasses do not match.
		/// </summary>
		public static System.Windows.Forms.Form IsFormAlreadyOpen(System.Type FormType)
		{
			foreach(System.Windows.Forms.Form OpenForm in System.Windows.Forms.Application.OpenForms)
				if(OpenForm.GetType() == FormType)
					return OpenForm;

			return null;
		}

		private static void CloseDummy(object sender, System.EventArgs e)
		{
			_windowSCDummy.PullFocus();
			_windowSCDummy.Close();
		}

		private static void LocalRow_Change(object sender, System.EventArgs e)
		{
			if(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCOpen.LocalRow).Value != string.Empty && _columnsAdded)
			{
				AddToGenericTable(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCOpen.LocalRow).Value);
			}
		}
		/// <summary>
		/// Fills the row positionally from »-separated values, so the order must match the columns
		/// added earlier. A line with more values than columns throws, and the whole row is then
		/// dropped silently.
		/// </summary>
		private static void AddToGenericTable(string line)
		{
			try
			{
				char splitChar = '»';

				int counter = 0;
				DataRow dr = _tblGeneric.NewRow();
				foreach(string Item in line.Split(splitChar))
				{
					dr[counter] = Item;
					counter++;
				}
				_tblGeneric.Rows.Add(dr);
			}
			catch(Exception)
			{
			}
		}


		private static void LocalColumnToAdd_Change(object sender, System.EventArgs e)
		{
			if(!AddToColumnTable(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalColumnToAdd).Value))
			{
				_columnsAdded = false;
				_errorColumn = ((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalColumnToAdd).Value;
			}
		}
		private static DataSet _genericDs = null;
		private static string _errorColumn;

		private static System.Data.DataTable _tblGeneric = null;
		private static lanleRa.PelroTec.Engine.dsTables _dsTables;

		/// <summary>
		/// Registers the column both in the engine's column table and on the generic data table.
		/// Spaces are removed so the two names match. A duplicate name makes the generic table
		/// throw, and the column table has by then already got its row.
		/// </summary>
		private static bool AddToColumnTable(string Item)
		{
			if(_tblGeneric == null)
			{ _tblGeneric = new DataTable(); }
			if(_dsTables == null)
			{ _dsTables = new lanleRa.PelroTec.Engine.dsTables(); }

			try
			{
				DataRow dr = _dsTables.tblColumns.NewRow();
				dr["Column"] = Item.Replace(" ", "");
				// Type, Function and Grouped are fixed defaults for every column brought in this
				// way.
				dr["Type"] = 0;
				dr["Function"] = 4;
				dr["Grouped"] = 0;
				_dsTables.tblColumns.Rows.Add(dr);
				DataColumn dc = new DataColumn();
				dc.ColumnName = Item.Replace(" ", "");
				_tblGeneric.Columns.Add(dc);
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

#if GPADDIN_CLASSIC
		private static void SmartConnectMapId_Change(object sender, System.EventArgs e)
		{
			Process process = new Process(((Microsoft.Dexterity.Bridge.Field<string>)_windowSCRunMap.TextField).Value, ((Microsoft.Dexterity.Bridge.Field<string>)_windowSCRunMap.SmartConnectMapId).Value);
			((Microsoft.Dexterity.Bridge.Field<bool>)_windowSCRunMap.LocalSuccess).Value = process.RunMap();
			((Microsoft.Dexterity.Bridge.Field<string>)_windowSCRunMap.LocalError).Value = process.Error;
			process = null;
		}
#endif
		private static string GetDSN()
		{
			return Microsoft.Dexterity.Applications.Dynamics.Globals.SqlDataSourceName.Value;
		}
		/// <summary>
		/// The finalizer runs on the finalizer thread and repeats ShutDown; all exceptions are
		/// swallowed because _cn may already be null there.
		/// </summary>
		~GPAddIn()
		{
			try
			{
				this._gPConn = null;
				if(_cn.State == ConnectionState.Open)
				{ _cn.Close(); }
				_cn = null;
				Microsoft.Dexterity.GPConnection.Shutdown();
			}
			catch(Exception) { }
		}

		private void LocalSqlScript_Change(object sender, System.EventArgs e)
		{
			this._smartListSQL = ((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalSqlScript).Value;
		}

		private void LocalSourceDescription_Change(object sender, System.EventArgs e)
		{
			this._smartListSourceDecription = ((Microsoft.Dexterity.Bridge.Field<string>)_windowSCDummy.LocalSourceDescription).Value;
		}

		private void LocalSourceType_Change(object sender, System.EventArgs e)
		{
			this._smatListMapType = ((Microsoft.Dexterity.Bridge.Field<short>)_windowSCDummy.LocalSourceType).Value;
		}

		private void LocalSmartListId_Change(object sender, System.EventArgs e)
		{
		}

		private void LocalSmartListDictId_Change(object sender, System.EventArgs e)
		{
		}
		private string _smartListSQL;
		private string _smartListSourceDecription;
		private short _smatListMapType;


		#endregion

		#region Initialization
		/// <summary>The connection's helper that the trigger events query the changed rows through.</summary>
		public static DataHelper Helper { get; private set; }
		OdbcConnection _cn;
		Microsoft.Dexterity.GPConnection _gPConn;
		public void Initialize()
		{
			_windowSCDummy.LocalFormToOpen.Change += OpenForm;
			_windowSCDummy.LocalFormToOpen.ValidateAfterOriginal += CloseDummy;
			_windowSCDummy.LocalColumnToAdd.Change += LocalColumnToAdd_Change;
			_windowSCDummy.LocalSmartListDictId.Change += LocalSmartListDictId_Change;
			_windowSCDummy.LocalSmartListId.Change += LocalSmartListId_Change;
			_windowSCDummy.LocalSourceType.Change += LocalSourceType_Change;
			_windowSCDummy.LocalSourceDescription.Change += LocalSourceDescription_Change;
			_windowSCDummy.LocalSqlScript.Change += LocalSqlScript_Change;

			_windowSCOpen.LocalRow.Change += LocalRow_Change;
			_windowSCOpen.CloseAfterOriginal += _windowSCOpen_CloseAfterOriginal;
#if GPADDIN_CLASSIC
			_windowSCRunMap.SmartConnectMapId.Change += SmartConnectMapId_Change;
			_windowLinkAccount.LocalLookup.ClickAfterOriginal += LocalLookup_ClickAfterOriginal;
#endif
			_windowInstaller.LocalProcedures.ClickAfterOriginal += LocalProcedures_ClickAfterOriginal;
			_windowInstaller.LocalLists.ClickAfterOriginal += LocalLists_ClickAfterOriginal;
			_windowInstaller.LocalExtenderNodes.ClickAfterOriginal += LocalExtenderNodes_ClickAfterOriginal;
			_windowSecurity.LocalLoadSecurity.ClickAfterOriginal += LocalLoadSecurity_ClickAfterOriginal;
#if GPADDIN_CLASSIC
			_windowMaintenance.LocalUnregisterTriggers.ClickAfterOriginal += LocalUnregisterTriggers_ClickAfterOriginal;
#endif
			_windowSetup.OkButton.ClickAfterOriginal += OkButton_ClickAfterOriginal;
			_windowSetup.OpenAfterOriginal += _windowSetup_OpenAfterOriginal;
			_windowRealTime.TextField.Change += TextField_Change;

#if GPADDIN_CLASSIC
			// This second subscription attaches the same handler again, so one click runs it
			// twice.
			_windowMaintenance.LocalUnregisterTriggers.ClickAfterOriginal += LocalUnregisterTriggers_ClickAfterOriginal;
#endif
			_windowExtenderViewCreator.LocalViewBody.Change += LocalViewBody_Change;
		}
		#endregion

		/// <summary>
		/// When the transfer window closes, the collected rows are handed to a new map setup window
		/// as its data source, or a message explains why not. Column state is always cleared
		/// afterwards so the next transfer starts empty.
		/// </summary>
		private void _windowSCOpen_CloseAfterOriginal(object sender, System.EventArgs e)
		{
			if(_cn == null || this._gPConn == null)
			{ Connect(); }

			if(_columnsAdded)
			{
				FormMapSetup openForm = (FormMapSetup)IsFormAlreadyOpen(typeof(FormMapSetup));
				if(openForm == null)
				{
					_formMapSetup = null;
					_formMapSetup = new FormMapSetup();
					_formMapSetup.Show();
					_formMapSetup.Closed += _formMapSetup_Closed;
					// The source data is published only after the form is shown; the Closed
					// handler clears it again.
#if GPADDIN_CLASSIC
					SmartListDataSource.CurrentSmartListData = _tblGeneric;
					SmartListDataSource.CurrentSmartListName = this._smartListSourceDecription;
#endif
				}
				else
				{
					// 184 and 20 are message IDs looked up through MessageHelper; 20 takes the
					// failed column name as its argument.
					MessageHelper.Show(184, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageHelper.Show(20, MessageBoxButtons.OK, MessageBoxIcon.Error, _errorColumn);
			}
			_dsTables = null;
			_tblGeneric = null;
			_columnsAdded = true;
		}

		private void _formMapSetup_Closed(object sender, System.EventArgs e)
		{
#if GPADDIN_CLASSIC
			SmartListDataSource.CurrentSmartListData = null;
			SmartListDataSource.CurrentSmartListName = string.Empty;
#endif
			// Unsubscribing on close keeps a replaced _formMapSetup from holding this handler.
			_formMapSetup.Closed -= _formMapSetup_Closed;
		}
	}
}
