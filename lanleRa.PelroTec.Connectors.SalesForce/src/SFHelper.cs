/*
 * Wraps the CRM's SOAP enterprise service for one connector. Credentials are resolved lazily from
 * connector settings or from per-user permissions, Login opens a session, and DoLogin reuses that
 * session until a 25-minute expiry. Every data call goes through DoLogin first. The regular and
 * admin sessions share one SforceService instance, so switching between them forces a new login
 * each time. Describes and organization details are kept in Cache, queries page through queryMore
 * and expand nested subquery results, and metadata clients reuse the current session id. Most
 * public methods report failure through an out error string instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService;
using lanleRa.PelroTec.Connectors.SalesForce.Apex;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Common;
using System.Web.Script.Serialization;
using FluentNHibernate.Data;



using DataTable = System.Data.DataTable;
using DialogResult = System.Windows.Forms.DialogResult;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	[System.Runtime.Serialization.DataContract()]
	public partial class SFHelper : IDisposable
	{
		#region Properties

		/// <summary>
		/// Set by the constructor with an "as" cast, so it is null when the helper is built with
		/// any other Connector type.
		/// </summary>
		readonly SalesForceConnector _connector;
		#region SalesForceServiceProperties

		/// <summary>
		/// Both expiries start one day in the past, so the first DoLogin always performs a real
		/// login.
		/// </summary>
		private DateTime _loginExpiry = DateTime.Now.AddDays(-1);
		private DateTime _adminLoginExpiry = DateTime.Now.AddDays(-1);

		private string _username = string.Empty;
		private string _password = string.Empty;
		private string _token = string.Empty;
		private string _adminUsername = string.Empty;
		private string _adminPassword = string.Empty;
		private string _adminToken = string.Empty;

		/// <summary>
		/// The single service instance used by both regular and admin logins; Login replaces it and
		/// sets its URL and session header.
		/// </summary>
		SforceService _service;
		private string _serviceError;
		private string _metaError;
		private string _apexError;
		GetUserInfoResult _currentUser;
		private string _loginError;
		private List<DescribeSObjectResult> queryBuilderSFObjects;
		private List<string> _links;
		private Engine.QueryBuilder.QueryBuilder _queryBuilder;

		/// <summary>
		/// Builds a new client on every read, copying the session id of _service and swapping the
		/// "/u/" path segment of its URL for "/m/". A successful login must come first, otherwise
		/// _service or its session header is null.
		/// </summary>
		private MetadataService _metaService
		{
			get
			{
				return new MetadataService()
				{
					SessionHeaderValue = new SalesForceMetaDataService.SessionHeader()
					{
						sessionId = _service.SessionHeaderValue.sessionId,
					},
					Url = _service.Url.Replace("/u/", "/m/"),
				};
			}
		}

		/// <summary>
		/// Works like _metaService, but the URL's "/u/" segment becomes "/s/".
		/// </summary>
		private Apex.ApexService _apexService
		{
			get
			{
				return new ApexService()
				{
					SessionHeaderValue = new Apex.SessionHeader()
					{
						sessionId = _service.SessionHeaderValue.sessionId,
					},
					Url = _service.Url.Replace("/u/", "/s/"),
				};
			}
		}

        #endregion

        #region ReadOnlyCarrierProperties

        /// <summary>
        /// A session counts as valid only while its expiry is in the future; Login sets the expiry
        /// of the other kind of session to the past.
        /// </summary>
        private bool _loggedIn { get { return _loginExpiry > DateTime.Now; } }
		private bool _adminLoggedIn { get { return _adminLoginExpiry > DateTime.Now; } }

        #endregion

		/// <summary>
		/// Fills username, password and token together on first use. With DefineSingleLogin they
		/// come from the connector; otherwise they come from the current user's connector
		/// permission.
		/// </summary>
		private string Username
		{
			get
			{
				try
				{
					if (_username == string.Empty)
					{
						if (_connector.DefineSingleLogin)
						{
							_username = _connector.ServiceUsername;
							_password = _connector.ServicePassword;
							_token = _connector.ServiceToken;
						}
						else
						{
							// First() throws when no permission matches, and the catch below then
							// returns an empty string; a permission of another type becomes null
							// through "as", so nothing is filled.
							var connPerms = lanleRa.PelroTec.Engine.Setup.User.ConnectorPermissions.Where(c => c.Connector is SalesForceConnector).First() as SalesForceConnectorPermission;
							if (connPerms != null && connPerms.ServiceUsername != string.Empty)
							{
								_username = connPerms.ServiceUsername;
								_password = connPerms.ServicePassword;
								_token = connPerms.ServiceToken;
							}
							else if (connPerms != null)
							{
								// An empty stored username opens the login form modally, and the
								// values are read back from the same permission object after the
								// form closes.
								FormSalesForceLogin sfLogin = new FormSalesForceLogin(connPerms);
								sfLogin.ShowDialog();
								_username = connPerms.ServiceUsername;
								_password = connPerms.ServicePassword;
								_token = connPerms.ServiceToken;
							}
						}
					}
					return _username;
				}
				catch
				{
					return String.Empty;
				}
			}
		}
		/// <summary>
		/// Same resolution as Username; whichever of the three getters runs first fills all three
		/// fields.
		/// </summary>
		private string Password
		{
			get
			{

				try
				{
					if (_password == string.Empty)
					{
						if (_connector.DefineSingleLogin)
						{
							_username = _connector.ServiceUsername;
							_password = _connector.ServicePassword;
							_token = _connector.ServiceToken;
						}
						else
						{
							var connPerms = lanleRa.PelroTec.Engine.Setup.User.ConnectorPermissions.Where(c => c.Connector is SalesForceConnector).First() as SalesForceConnectorPermission;
							if (connPerms != null && connPerms.ServiceUsername != string.Empty)
							{
								_username = connPerms.ServiceUsername;
								_password = connPerms.ServicePassword;
								_token = connPerms.ServiceToken;
							}
							else if (connPerms != null)
							{
								FormSalesForceLogin sfLogin = new FormSalesForceLogin(connPerms);
								sfLogin.ShowDialog();
								_username = connPerms.ServiceUsername;
								_password = connPerms.ServicePassword;
								_token = connPerms.ServiceToken;
							}
						}
					}
					return _password;
				}
				catch
				{
					return String.Empty;
				}
			}
		}
		/// <summary>
		/// Same resolution as Username; it runs again only while _token is still empty.
		/// </summary>
		private string Token
		{
			get
			{
				try
				{
					if (_token == string.Empty)
					{

						if (_connector.DefineSingleLogin)
						{
							_username = _connector.ServiceUsername;
							_password = _connector.ServicePassword;
							_token = _connector.ServiceToken;
						}
						else
						{
							var connPerms = lanleRa.PelroTec.Engine.Setup.User.ConnectorPermissions.Where(c => c.Connector is SalesForceConnector).First() as SalesForceConnectorPermission;
							if (connPerms != null && connPerms.ServiceUsername != string.Empty)
							{
								_username = connPerms.ServiceUsername;
								_password = connPerms.ServicePassword;
								_token = connPerms.ServiceToken;
							}
							else if (connPerms != null)
							{
								FormSalesForceLogin sfLogin = new FormSalesForceLogin(connPerms);
								sfLogin.ShowDialog();
								_username = connPerms.ServiceUsername;
								_password = connPerms.ServicePassword;
								_token = connPerms.ServiceToken;
							}
						}
					}
					return _token;
				}
				catch
				{
					return String.Empty;
				}

			}
		}
		/// <summary>
		/// Uses the connector's admin credentials when DefineAdminLogin is set, otherwise falls
		/// back to the regular Username, Password and Token getters. There is no catch here, so
		/// only the fallback getters swallow errors.
		/// </summary>
		private string AdminUsername
		{
			get
			{
				if (_adminUsername == string.Empty)
				{
					if (_connector.DefineAdminLogin)
					{
						_adminUsername = _connector.AdminUsername;
						_adminPassword = _connector.AdminPassword;
						_adminToken = _connector.AdminToken;
					}
					else
					{
						_adminUsername = Username;
						_adminPassword = Password;
						_adminToken = Token;
					}
				}
				return _adminUsername;
			}
		}
		private string AdminPassword
		{
			get
			{
				if (_adminPassword == string.Empty)
				{
					if (_connector.DefineAdminLogin)
					{
						_adminUsername = _connector.AdminUsername;
						_adminPassword = _connector.AdminPassword;
						_adminToken = _connector.AdminToken;
					}
					else
					{
						_adminUsername = Username;
						_adminPassword = Password;
						_adminToken = Token;
					}
				}
				return _adminPassword;
			}
		}
		private string AdminToken
		{
			get
			{
				if (_adminToken == string.Empty)
				{
					if (_connector.DefineAdminLogin)
					{
						_adminUsername = _connector.AdminUsername;
						_adminPassword = _connector.AdminPassword;
						_adminToken = _connector.AdminToken;
					}
					else
					{
						_adminUsername = Username;
						_adminPassword = Password;
						_adminToken = Token;
					}
				}
				return _adminToken;
			}
		}
		/// <summary>
		/// Fetched once from the current _service and then kept, even after a later re-login;
		/// _service must already exist.
		/// </summary>
		public GetUserInfoResult CurrentUser
		{
			get { return _currentUser ?? (_currentUser = _service.getUserInfo()); }
		}

		#region RealtimeProperties

		/// <summary>
		/// Public names of custom objects and fields (the "__c" suffix) used for the real-time data
		/// source tables, its settings table and its class.
		/// </summary>
		public string LANLERA_REALTIME_DATASOURCE_TABLE = "lanleRa_RTDS_Master__c";
		public string LANLERA_REALTIME_DATASOURCE_TABLE_SOURCEID = "SourceId__c";
		public string LANLERA_REALTIME_DATASOURCE_TABLE_QUERY = "Query__c";
		public string LANLERA_REALTIME_DATASOURCE_TABLE_ISCREATE = "IsCreate__c";
		public string LANLERA_REALTIME_DATASOURCE_TABLE_ISUPDATE = "IsUpdate__c";
		public string LANLERA_REALTIME_DATASOURCE_TABLE_ISDELETE = "IsDelete__c";
		public string LANLERA_REALTIME_DATASOURCE_TABLE_MAP = "Map__c";

		public string LANLERA_REALTIME_DATASOURCE_SETTINGS_TABLE = "lanleRa_RTDS_Settings__c";
		public string LANLERA_REALTIME_DATASOURCE_SETTINGS_URL = "Url__c";
		public string LANLERA_REALTIME_DATASOURCE_SETTINGS_DOMAIN = "Domain__c";
		public string LANLERA_REALTIME_DATASOURCE_SETTINGS_USERNAME = "Username__c";
		public string LANLERA_REALTIME_DATASOURCE_SETTINGS_PASSWORD = "Password__c";

		public string LANLERA_REALTIME_DATASOURCE_CLASS_NAME = "lanleRa_SC_RTDS";

		#endregion

		#region OutboundProperties

		/// <summary>
		/// The same "lanleRaCh_" prefix serves as both the change table name and the trigger name.
		/// </summary>
		public string LANLERA_CHANGE_DATASOURCE_TABLE = "lanleRaCh_";
		public string LANLERA_CHANGE_DATASOURCE_PROCESSED = "Processed__c";
		public string LANLERA_CHANGE_DATASOURCE_DATE = "DateProcessed__c";
		public string LANLERA_CHANGE_DATASOURCE_LINK = "Link__c";
		public string LANLERA_CHANGE_DATASOURCE_ACTION = "Action__c";
		public string LANLERA_CHANGE_DATASOURCE_SEQUENCE = "Sequence__c";
		public string LANLERA_CHANGE_DATASOURCE_MAP = "Map__c";
		public string LANLERA_CHANGE_DATASOURCE_TRIGGER = "lanleRaCh_";

		#endregion

		#endregion

		#region SalesForceServiceFunctions

		public SFHelper(Connector connector)
		{
			_connector = connector as SalesForceConnector;

			// This sets the process-wide ServicePointManager value, so it affects every HTTP
			// connection in the AppDomain, not only this helper.
			System.Net.ServicePointManager.SecurityProtocol =
					System.Net.SecurityProtocolType.Tls11 |
					  System.Net.SecurityProtocolType.Tls12;

		}

		/// <summary>
		/// Only Username is checked up front, even for an admin login; reading it may fill all
		/// regular credentials or show the login form.
		/// </summary>
		public bool Login(bool isAdmin, out string error)
		{
			try
			{
				if (Username == string.Empty)
				{
					error = "Could not determine login details";
					return false;
				}
			}
			catch (System.Exception)
			{
			}
			_service = new SforceService();
			_service.Timeout = 60000;
			_service.Url = _connector.ServiceUrl;
			LoginResult login;
			try
			{
				// The service expects the security token appended to the password, for example
				// "pw" plus "tok" is sent as "pwtok".
				if (!isAdmin)
					login = _service.login(Username, Password + Token);
				else
					login = _service.login(AdminUsername, AdminPassword + AdminToken);

			}
			catch (System.Web.Services.Protocols.SoapException e)
			{
				error = e.Message;
				return false;
			}
			catch (System.Exception e)
			{
				error = e.Message;
				return false;
			}
			if (login.passwordExpired)
			{
				error = "Your password has expired.";
				return false;
			}
			// Later calls must go to the returned server URL with the new session id; the login
			// URL is only the entry point.
			_service.Url = login.serverUrl;
			_service.SessionHeaderValue = new SalesForceEnterpriseService.SessionHeader() { sessionId = login.sessionId };
			// Only the session just opened gets a 25-minute lifetime; the other kind is marked
			// expired because _service now carries this session.
			_loginExpiry = !isAdmin ? DateTime.Now.AddMinutes(int.Parse("25")) : DateTime.Now.AddDays(-1);
			_adminLoginExpiry = isAdmin ? DateTime.Now.AddMinutes(int.Parse("25")) : DateTime.Now.AddDays(-1);
			// Asks for up to 200 records per query or queryMore page.
			_service.QueryOptionsValue = new QueryOptions { batchSize = 200, batchSizeSpecified = true };
			error = string.Empty;
			return true;
		}

		/// <summary>
		/// Checks a set of credentials without storing them. It still replaces _service with a
		/// fresh instance that has no session header and marks both sessions expired.
		/// </summary>
		public bool Login(string username, string password, string token, out string error)
		{
			if (string.IsNullOrEmpty(username))
			{
				error = "Could not determine login details";
				return false;
			}
			_service = new SforceService();
			_loginExpiry = DateTime.Now.AddDays(-1);
			_adminLoginExpiry = DateTime.Now.AddDays(-1);
			_service.Timeout = 60000;
			_service.Url = _connector.ServiceUrl;
			LoginResult login;
			try
			{
				login = _service.login(username, password + token);
			}
			catch (System.Web.Services.Protocols.SoapException e)
			{
				error = e.Message;
				return false;
			}
			catch (System.Exception e)
			{
				error = e.Message;
				return false;
			}
			if (login.passwordExpired)
			{
				error = "Your password has expired.";
				return false;
			}
			error = string.Empty;
			return true;
		}

		/// <summary>
		/// Logs in again only when the requested kind of session has expired; the error from Login
		/// is kept in _loginError as well as returned.
		/// </summary>
		public bool DoLogin(bool isAdmin, out string error)
		{
			if (!isAdmin)
			{
				if (!_loggedIn)
				{
					if (!Login(isAdmin, out _loginError))
					{
						error = _loginError;
						return false;
					}
				}
			}
			else
			{
				if (!_adminLoggedIn)
				{
					if (!Login(isAdmin, out _loginError))
					{
						error = _loginError;
						return false;
					}
				}
			}
			error = string.Empty;
			return true;
		}

		/// <summary>
		/// Forces the next DoLogin to resolve credentials again and open a new session; entries in
		/// Cache are not cleared.
		/// </summary>
		public void ClearLoginVariables()
		{
			_username = String.Empty;
			_password = String.Empty;
			_token = String.Empty;
			_adminUsername = String.Empty;
			_adminPassword = String.Empty;
			_adminToken = String.Empty;
			_loginExpiry = DateTime.Now.AddDays(-1);
			_adminLoginExpiry = DateTime.Now.AddDays(-1);
		}

		/// <summary>
		/// Always calls describeSObject and skips Cache, unlike GetSFObjectByName.
		/// </summary>
		public DescribeSObjectResult GetLiveSObjectByName(string name, out string error)
		{
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}
			try
			{
				DescribeSObjectResult dsObjRes = _service.describeSObject(name);
				error = string.Empty;
				return dsObjRes;
			}
			catch (System.Exception e)
			{
				error = e.Message;
				return null;
			}
		}

		/// <summary>
		/// Matches the display label exactly and case-sensitively, and returns the first match; it
		/// returns null on error or when nothing matches.
		/// </summary>
		public DescribeGlobalSObjectResult GetSFObjectByDescription(string desc, out string error)
		{
			List<DescribeGlobalSObjectResult> globRes = GetDescribeGlobalSObjectResultList(out error);
			if (error == string.Empty)
				foreach (DescribeGlobalSObjectResult obj in globRes)
				{
					if (obj.label == desc)
						return obj;
				}
			return null;
		}

		/// <summary>
		/// Cache keys are lower-cased, so "Account" and "account" share one entry. The entry holds
		/// the describe plus lookups of fields, reference relations and child relations.
		/// </summary>
		public DescribeSObjectResult GetSFObjectByName(string name, out string error)
		{
			if (!Cache.ContainsKey(name.ToLower()))
			{
				if (!DoLogin(false, out _loginError))
				{
					error = _loginError;
					return null;
				}
				DescribeSObjectResult res;
				try
				{
					res = _service.describeSObject(name);
				}
				catch (System.Exception e)
				{
					error = e.Message;
					return null;
				}

				Hashtable cacheItem = new Hashtable();
				Hashtable fields = new Hashtable();
				Hashtable relations = new Hashtable();
				Hashtable children = new Hashtable();
				// Hashtable.Add throws on a repeated key, so field and relationship names must be
				// unique when case is ignored; this loop is outside the try.
				foreach (Field f in res.fields.OrderBy(t => t.name))
				{
					fields.Add(f.name.ToLower(), f);
					// Only reference fields with a relationship name are indexed, keyed by that
					// name, for example a lookup field named "OwnerId" stored under "owner" when
					// its relationship name is "Owner".
					if (f.type == fieldType.reference && !string.IsNullOrEmpty(f.relationshipName))
						relations.Add(f.relationshipName.ToLower(), f);
				}

				if (res.childRelationships != null)
					foreach (ChildRelationship f in res.childRelationships)
					{
						if (!string.IsNullOrEmpty(f.relationshipName))
							children.Add(f.relationshipName.ToLower(), f);
					}

				cacheItem.Add("describe", res);
				cacheItem.Add("fields", fields);
				cacheItem.Add("relations", relations);
				cacheItem.Add("children", children);
				Cache.Add(name.ToLower(), cacheItem);
			}
			error = string.Empty;
			return (DescribeSObjectResult)((Hashtable)Cache[name.ToLower()])["describe"];
		}

		/// <summary>
		/// Shares the "global" cache entry with GetDescribeGlobalSObjectResultList; whichever runs
		/// first stores both the raw result and its list copy.
		/// </summary>
		public DescribeGlobalResult GetDescribeGlobal(out string error)
		{
			if (!Cache.ContainsKey("global"))
			{
				if (!DoLogin(false, out _loginError))
				{
					error = _loginError;
					return null;
				}
				DescribeGlobalResult res;
				try
				{
					res = _service.describeGlobal();
				}
				catch (System.Exception e)
				{
					error = e.Message;
					return null;
				}
				List<DescribeGlobalSObjectResult> list = new List<DescribeGlobalSObjectResult>();
				foreach (DescribeGlobalSObjectResult f in res.sobjects)
				{
					list.Add(f);
				}
				Hashtable cacheItem = new Hashtable {
					{"describe", res},
					{"list", list}
				};
				Cache.Add("global", cacheItem);
			}
			error = string.Empty;
			return (DescribeGlobalResult)((Hashtable)Cache["global"])["describe"];
		}

		public List<DescribeGlobalSObjectResult> GetDescribeGlobalSObjectResultList(out string error)
		{
			if (!Cache.ContainsKey("global"))
			{
				if (!DoLogin(false, out _loginError))
				{
					error = _loginError;
					return null;
				}
				DescribeGlobalResult res = _service.describeGlobal();
				List<DescribeGlobalSObjectResult> list = new List<DescribeGlobalSObjectResult>();
				foreach (DescribeGlobalSObjectResult f in res.sobjects)
				{
					list.Add(f);
				}
				Hashtable cacheItem = new Hashtable {
                        {"describe", res },
                        {"list", list}
                    };
				Cache.Add("global", cacheItem);
			}
			error = string.Empty;
			return (List<DescribeGlobalSObjectResult>)((Hashtable)Cache["global"])["list"];
		}

		/// <summary>
		/// Always calls describeGlobal and neither reads nor updates Cache.
		/// </summary>
		public List<DescribeGlobalSObjectResult> GetLiveDescribeGlobalSObjectResultList(out string error)
		{
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}

			DescribeGlobalResult res = _service.describeGlobal();
			List<DescribeGlobalSObjectResult> list = new List<DescribeGlobalSObjectResult>();
			foreach (DescribeGlobalSObjectResult f in res.sobjects)
			{
				list.Add(f);
			}
			error = string.Empty;
			return list;
		}

		#endregion       


		/// <summary>
		/// Pages through every result: each page's records are collected, then queryMore follows
		/// the locator until the service reports done. The merged result carries only records and
		/// size.
		/// </summary>
		public QueryResult GetQueryResult(string query, out string error)
		{
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return null;
			}
			try
			{
				IList<sObject> sObjects = new List<sObject>();
				QueryResult qr = null;

				qr = _service.query(query);

				bool done = false;
				while (!done)
				{
					// An empty query leaves the loop at once, so the result has an empty record
					// array and size 0.
					if (qr.size == 0 || qr.records == null)
					{
						done = true;
						break;
					}

					foreach (sObject record in qr.records)
					{
						// Each nested element that the type check reports as "queryResult" is
						// converted, fully paged by ParseQueryResults and written back into the
						// record.
						for (int i = 0; i < record.Any.Count(); i++)
						{
							//if the element is a subquery we need to convert it and parse it accordingly
							if (GetTypeOfElement(record.Any[i], record.type) == "queryResult")
							{
								QueryResult subQueryResult = XmlToQueryResult(record.Any[i], out _serviceError);
								subQueryResult.records = this.ParseQueryResults(subQueryResult).records;
								//subqueries only have records, the rest are empty properties so we can create the subquery again replacing the object with the parsed results
								record.Any[i].InnerXml = QueryResultToXml(subQueryResult);
							}
						}
						sObjects.Add(record);
					}

					if (qr.done)
					{
						done = true;
					}
					else
					{
						qr = _service.queryMore(qr.queryLocator);
					}
				}
				QueryResult result = new QueryResult();
				result.records = sObjects.ToArray();
				result.size = sObjects.Count;
				error = string.Empty;
				return result;
			}
			catch (System.Exception e)
			{
				error = e.Message;
				return null;
			}

		}

		/// <summary>
		/// When using subqueries and more than 25 records come back, we'll need to do a query more to get extra records. Subqueries wont handle this well so we need to override their functionality and write our own
		/// </summary>
		/// <param name="result">The query result that is a subquery. This means that the query result contains a record but is also a subquery</param>
		/// <returns></returns>
		public QueryResult ParseQueryResults(QueryResult result)
		{
			bool isDone = false;
			IList<sObject> returnRecords = new List<sObject>();
			if (result.size > 0)
			{
				//when a subquery is returned we could find that there is more than 25 results in the subquery, we need to capture the queryMore in this case
				while (!isDone)
				{
					foreach (sObject record in result.records)
					{
						for (int i = 0; i < record.Any.Count(); i++)
						{
							//if the element is a subquery we need to convert it and parse it accordingly
							if (GetTypeOfElement(record.Any[i], record.type) == "queryResult")
							{
								QueryResult subQueryResult = XmlToQueryResult(record.Any[i], out _serviceError);
								subQueryResult.records = this.ParseQueryResults(subQueryResult).records;
								//subqueries only have records, the rest are empty properties so we can create the subquery again replacing the object with the parsed results
								record.Any[i].InnerXml = QueryResultToXml(subQueryResult);
							}
						}
						returnRecords.Add(record);
					}
					//we need to see if there are more worker records to return. The master result would be set to done but not the subquery result for some strange reason 
					if (!result.done)
						result = _service.queryMore(result.queryLocator);
					else
						isDone = true;
				}
			}

			return new QueryResult()
			{
				done = true,
				records = returnRecords.ToArray(),
				size = returnRecords.Count
			};
		}

		/// <summary>
		/// Uses the admin session and returns only the first page, so the caller must use
		/// queryLocator for any further records.
		/// </summary>
		public QueryResult GetAdminQueryResult(string query, out string error)
		{
			if (!DoLogin(true, out _loginError))
			{
				error = _loginError;
				return null;
			}
			try
			{
				QueryResult result = _service.query(query);
				error = string.Empty;
				return result;
			}
			catch (System.Exception e)
			{
				error = e.Message;
				return null;
			}

		}

		public DataTable GetSalesForceData(string query, bool isPreview, int records, string baseObject, out string error)
		{
			// The single "&" evaluates the search even when isPreview is false. The check ignores
			// case, so for a preview of 10 records a query without "LIMIT " in any case gets " LIMIT
			// 10" appended.
			if (isPreview & query.IndexOf("LIMIT ", StringComparison.OrdinalIgnoreCase) < 0)
				query += " LIMIT " + records;

			QueryResult results = GetQueryResult(query, out _serviceError);
			if (_serviceError != string.Empty)
			{
				error = _serviceError;
				return null;
			}

			//to get sub queries to work we need to check the query against the results if the results were empty
			if (results.size == 0)
			{
				//dataset is empty so we'll build the dataset from the query
				error = string.Empty;
				DataTable dt = new DataTable("results");
				this.ValidateDataTableWithQuery(query, baseObject, dt);
				return dt;
			}
			DataTable dataTable = this.CreateDataTableFromQueryResult(query, baseObject, results, out _serviceError);
			if (string.IsNullOrEmpty(dataTable.TableName))
				dataTable.TableName = "DATA";
			if (_serviceError != string.Empty)
			{
				error = _serviceError;
				return null;
			}
			error = string.Empty;
			return dataTable;
		}

		/// <summary>
		/// Element names become field names and their text becomes quoted values joined with "and".
		/// For example, &lt;Name&gt;A'B&lt;/Name&gt; and &lt;City&gt;X&lt;/City&gt; give "select Id
		/// from Contact where Name = 'A\'B' and City = 'X'". It returns an empty string when
		/// nothing is found or login fails, and null on an exception.
		/// </summary>
		public string GetFirstsObjectIdByCriteria(string sObject, XmlElement[] criteria, out string error)
		{
			if (!DoLogin(false, out _loginError))
			{
				error = _loginError;
				return string.Empty;
			}
			try
			{
				var fields = new StringBuilder();
				foreach (var criterion in criteria)
					fields.AppendFormat("{0}{1} = '{2}'", fields.Length == 0 ? "" : " and ", criterion.Name, RemoveSpecialCharacters(criterion.InnerText));

				QueryResult results = GetQueryResult(string.Format("select Id from {0} where {1}", sObject, fields.ToString()), out _serviceError);
				if (results == null)
				{
					error = _serviceError;
					return null;
				}
				if (results.size == 0)
				{
					error = "No records found";
					return string.Empty;
				}
				error = string.Empty;
				return results.records[0].Id;
			}
			catch (System.Exception e)
			{
				error = e.Message;
				return null;
			}

		}

		/// <summary>
		/// Backslashes are doubled before quotes are escaped, so the backslash added for a quote is
		/// not doubled again; a\b'c becomes a\\b\'c.
		/// </summary>
		public string RemoveSpecialCharacters(string value)
		{
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Returns one table with a row per object in the global describe, holding the API name and
		/// the label.
		/// </summary>
		public DataSet GetSObjectsInDataSet()
		{
			DataSet objects = new DataSet();
			DataTable objectTable = new DataTable();

			objectTable.Columns.Add("EntityName");
			objectTable.Columns.Add("DisplayName");

			objects.Tables.Add(objectTable);

			string error;
			foreach (DescribeGlobalSObjectResult result in GetDescribeGlobalSObjectResultList(out error) ?? new List<DescribeGlobalSObjectResult>())
			{
				DataRow objectRow = objectTable.NewRow();

				objectRow["EntityName"] = result.name;
				objectRow["DisplayName"] = result.label;

				objectTable.Rows.Add(objectRow);
			}
			return objects;
		}

		public DataTable GetSalesForceChangeData(string changeQuery, string dataQuery, bool isPreview, int recordCount, out string error)
		{
			DataTable result = new DataTable();

			error = string.Empty;
			return result;
		}

		/// <summary>
		/// Kept in Cache after the first success. The pair is the organization Name and
		/// OrganizationType, read by position from the record's elements in the order of the select
		/// list.
		/// </summary>
		public KeyValuePair<string, string> GetOrganizationDetail(out string error)
		{
			if (!Cache.ContainsKey("lanlera_orgdetail"))
			{
				if (!DoLogin(false, out _loginError))
				{
					error = _loginError;
					return new KeyValuePair<string, string>();
				}
				try
				{
					// A failed query returns null, so reading res.size throws and the catch
					// reports that exception message.
					QueryResult res = this.GetQueryResult("select Name, OrganizationType from Organization", out error);
					if (res.size == 0)
					{
						error = "Could not find organization details";
						return new KeyValuePair<string, string>();
					}
					sObject record = res.records[0];
					KeyValuePair<string, string> kvp = new KeyValuePair<string, string>(record.Any[0].InnerText, record.Any[1].InnerText);
					Cache.Add("lanlera_orgdetail", kvp);
				}
				catch (System.Exception e)
				{
					error = e.Message;
					return new KeyValuePair<string, string>();
				}
			}
			error = string.Empty;
			return (KeyValuePair<string, string>)Cache["lanlera_orgdetail"];
		}

		/// <summary>
		/// Needs an admin session; it sends a single custom object and checks only the first save
		/// result.
		/// </summary>
		public bool WriteMetaDataCustomObject(SalesForceMetaDataService.CustomObject customObject, out string error)
		{
			if (!DoLogin(true, out _loginError))
			{
				error = _loginError;
				return false;
			}
			try
			{
				var result = _metaService.createMetadata(new SalesForceMetaDataService.Metadata[] { customObject })[0];
				if (!result.success)
				{
					error = GetMetadataErrorMessages(result.errors);
					return false;
				}
			}
			catch (System.Exception e)
			{
				error = e.Message;
				return false;
			}
			error = string.Empty;
			return true;
		}

		/// <summary>
		/// Reading these properties may load credentials or open the login form as a side effect.
		/// </summary>
		public bool LoginVariablesSet()
		{
			try
			{
				return (!string.IsNullOrEmpty(this.Username) &&
						!string.IsNullOrEmpty(this.Password) &&
						!string.IsNullOrEmpty(this.Token));
			}
			catch
			{
				return false;
			}
		}
	}
}
