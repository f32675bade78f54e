/*
 * Connects to a CRM server through a discovery proxy and an organization proxy, both built from
 * the single configuration passed to the constructor, and reads organisations, version strings and
 * entity metadata through them. Both proxies are created lazily under a lock, and rebuilt after
 * seven hours for online federation endpoints. Metadata results go into one static nested
 * Hashtable, keyed by organization, then "Entities", then entity name, then a kind key. Every
 * metadata method first assigns OrganizationName, which drops the organization proxy and resolves
 * a new service URI when the organization changes. The plugin name properties read CurrentVersion,
 * which SetCurrentVersion fills from the organization's version string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Microsoft.Crm.Sdk;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Messages;
using AttributeMetadata = Microsoft.Xrm.Sdk.Metadata.AttributeMetadata;
using RetrieveEntityResponse = Microsoft.Xrm.Sdk.Messages.RetrieveEntityResponse;
using OrganizationDetail = Microsoft.Xrm.Sdk.Discovery.OrganizationDetail;
using CrmSdk;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
	public partial class Helper : IDisposable
	{
		public string IInstanceName = null;

		[XmlIgnore]
		private DiscoveryServiceProxy _discoveryProxy;

		[XmlIgnore]
		private volatile OrganizationServiceProxy _organizationProxy;

		[XmlIgnore]
		private ServerConnection _connection;

		[XmlIgnore]
		private ServerConnection.Configuration _configuration;

		/// <summary>
		/// Creation times of the organization and discovery proxies, used for the seven-hour age
		/// check; null until each proxy is first built.
		/// </summary>
		private DateTime? _orgProxy = null;
		private DateTime? _discProxy = null;

		[XmlIgnore]
		private CrmMessage _createMessage;

		[XmlIgnore]
		private CrmMessage _updateMessage;

		[XmlIgnore]
		private CrmMessage _deleteMessage;

		[XmlIgnore]
		private string _organizationName;

		/// <summary>
		/// Static, so every Helper shares one table, and each constructor call replaces it for all
		/// instances, discarding what others had cached.
		/// </summary>
		public static Hashtable Cache;

		[XmlIgnore]
		private Publisher _publisher;

		[XmlIgnore]
		private Solution _solution;

		[XmlIgnore]
		private IList<int> _languages;

		private const string XRMNAME = "microsoft.xrm.sdk";
		private const string XRMSDK = "Microsoft.Xrm.Sdk.Messages";
		private const string XRMDLL = "Microsoft.Xrm.Sdk.dll";
		private const string CRMNAME = "microsoft.crm.sdk.proxy";
		private const string CRMSDK = "Microsoft.Crm.Sdk.Messages";
		private const string CRMDLL = "Microsoft.Crm.Sdk.Proxy.dll";

		#region Simple Change Record Constants
		private const string LANLERA_CHANGE_DATASOURCE_TABLE = "eones_ch_";
		private const string LANLERA_CHANGE_DATASOURCE_DATE = "eones_dateprocessed";
		private const string LANLERA_CHANGE_DATASOURCE_ACTION =  "eones_action";
		private const string LANLERA_CHANGE_DATASOURCE_XML =  "eones_xml";

		private const string LANLERA_GLOBAL_CHANGE_TYPE = "eones_changetype";
		private const int LANLERA_GLOBAL_CHANGE_TYPE_CREATE = 500000000;
		private const int LANLERA_GLOBAL_CHANGE_TYPE_UPDATE = 500000001;
		private const int LANLERA_GLOBAL_CHANGE_TYPE_DELETE = 500000002;

		private const string LANLERA_GLOBAL_TRUE_FALSE = "eones_truefalse";

		private const string LANLERA_CHANGE_MASTER_TABLE = "eones_change_master";
		private const string LANLERA_CHANGE_MASTER_NAME = "eones_change_mastername";
		private const string LANLERA_CHANGE_MASTER_MAP = "eones_map";
		private const string LANLERA_CHANGE_MASTER_ENTITY = "eones_entity";
		private const string LANLERA_CHANGE_MASTER_ISCREATE = "eones_iscreate";
		private const string LANLERA_CHANGE_MASTER_ISUPDATE = "eones_isupdate";
		private const string LANLERA_CHANGE_MASTER_ISDELETE = "eones_isdelete";
		private const string LANLERA_CHANGE_MASTER_FIELDS = "eones_fieldfilter";
		#endregion

		/// <summary>
		/// Pairs a short message name with its request class name.
		/// </summary>
		public List<KeyValuePair<string, string>> MetaRequests = new List<KeyValuePair<string, string>>
		{
			new KeyValuePair<string, string>("InsertOptionValue", "InsertOptionValueRequest"),
			new KeyValuePair<string, string>("UpdateOptionValue", "UpdateOptionValueRequest"),
			new KeyValuePair<string, string>("DeleteOptionValue", "DeleteOptionValueRequest   "),
			new KeyValuePair<string, string>("OrderOption", "OrderOptionRequest")
		};

		public List<KeyValuePair<string, string>> SpecificRequests = new List<KeyValuePair<string, string>>
		{
			new KeyValuePair<string, string>("incident", "setstate")
		};

		public string LANLERA_CHANGE_DATASOURCE_PROCESSED = "eones_processed";
		public string LANLERA_CHANGE_DATASOURCE_MAP = "eones_map";

		[XmlIgnore]
		private string _instance = string.Empty;

		/// <summary>
		/// CurrentConfig is always the configuration passed in here, because it is the only entry
		/// added to the list.
		/// </summary>
		public Helper(ServerConnection.Configuration configuration, string iName)
		{
			// ServicePointManager settings are process-wide, so this limits TLS versions for every
			// connection in the application, not just this helper.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
			IInstanceName = iName;
			Cache = new Hashtable();
			_connection = new ServerConnection();
			_connection.configurations = new List<ServerConnection.Configuration>();
			_connection.configurations.Add(configuration);
		}

		#region Properties

		[XmlIgnore]
		public bool SuppressDuplicateDetection { get; set; }

		private DiscoveryServiceProxy DiscoveryProxy
		{
			get
			{
				lock (this)
				{
					// A proxy created at 09:00 is discarded on the first access after 16:00, but
					// only for OnlineFederation endpoints; other endpoint types keep one proxy for
					// the object's lifetime.
					if (_discProxy != null)
					{
						if (_discProxy.Value.AddHours(7) < DateTime.Now)
						{
							if (CurrentConfig.EndpointType == AuthenticationProviderType.OnlineFederation)
							{
								_discoveryProxy = null;
							}
						}
					}

					if (_discoveryProxy == null)
					{
						// The callback is process-wide and is reassigned each time a discovery
						// proxy is built; it accepts a server certificate only when there are no
						// policy errors.
						ServicePointManager.ServerCertificateValidationCallback =
							delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
							{
								return sslPolicyErrors == SslPolicyErrors.None;
							};

						_discoveryProxy = new ManagedTokenDiscoveryServiceProxy(CurrentConfig.DiscoveryUri, CurrentConfig.Credentials);
						_discProxy = DateTime.Now;
					}
					return _discoveryProxy;
				}
			}
		}

		private OrganizationServiceProxy OrganizationProxy
		{
			get
			{
				lock (this)
				{
					if(_orgProxy != null)
					{
						if (_orgProxy.Value.AddHours(7) < DateTime.Now)
						{
							if (CurrentConfig.EndpointType == AuthenticationProviderType.OnlineFederation)
							{
								if (_organizationProxy != null)
								{
									_organizationProxy.Dispose();
								}
								_organizationProxy = null;
							}
						}
					}

					// Besides the age check, the OrganizationName setter nulls this field, so the
					// next access builds a proxy for the newly set OrganizationUri.
					if (_organizationProxy == null)
					{
						_organizationProxy = new OrganizationServiceProxy(CurrentConfig.OrganizationUri, CurrentConfig.HomeRealmUri, CurrentConfig.Credentials, CurrentConfig.DeviceCredentials);
						_organizationProxy.EnableProxyTypes();
						_orgProxy = DateTime.Now;
					}
					return _organizationProxy;
				}
			}
		}

		private ServerConnection.Configuration CurrentConfig
		{
			get
			{
				if (_connection.configurations.Count > 0)
				{
					return _connection.configurations[0];
				}
				return null;
			}
		}

		public string OrganizationName
		{
			get { return _organizationName; }
			set 
			{
				// Re-resolves the URI when the name changes or no URI is set yet; resolution may
				// call discovery, and an unknown organization yields an empty string, which the
				// Uri constructor rejects with a UriFormatException.
				if (value != _organizationName || CurrentConfig.OrganizationUri == null)
				{
					var organizationUri = new Uri(GetServiceUrl(value));
					_organizationName = value;
					if (_organizationProxy != null)
					{
						_organizationProxy.Dispose();
					}
					_organizationProxy = null;

					CurrentConfig.OrganizationUri = organizationUri;
				}
			}
		}

		[XmlIgnore]
		public CrmVersion CurrentVersion { get; set; }

		[XmlIgnore]
		public string CrmPluginName
		{
			get
			{
				if (CurrentVersion == CrmVersion.Crm2011)
				{
					return "lanleRa.PelroTec.Crm2011.Plugin.dll";
				}
				if (CurrentVersion == CrmVersion.Crm2013)
				{
					return "lanleRa.PelroTec.Crm2013.Plugin.dll";
				}
				if (CurrentVersion == CrmVersion.Crm2016)
				{
					return "lanleRa.PelroTec.Crm2016.Plugin.dll";
				}
				return "lanleRa.PelroTec.CrmV9.Plugin.dll";
			}
		}

		[XmlIgnore]
		public string CrmRealTimePlugin
		{
			// 2011 and 2013 share one class name; only 2016 and later have version-specific names.
			get
			{
				if (CurrentVersion == CrmVersion.Crm2011)
				{
					return "lanleRa.PelroTec.Crm.Plugin.RealTimePlugin";
				}
				if (CurrentVersion == CrmVersion.Crm2013)
				{
					return "lanleRa.PelroTec.Crm.Plugin.RealTimePlugin";
				}
				if (CurrentVersion == CrmVersion.Crm2016)
				{
					return "lanleRa.PelroTec.Crm2016.Plugin.RealTimePlugin";
				}
				return "lanleRa.PelroTec.CrmV9.Plugin.RealTimePlugin";
			}
		}

		[XmlIgnore]
		public string CrmChangePlugin
		{
			get
			{
				if (CurrentVersion == CrmVersion.Crm2011)
				{
					return "lanleRa.PelroTec.Crm.Plugin.ChangePlugin";
				}
				if (CurrentVersion == CrmVersion.Crm2013)
				{
					return "lanleRa.PelroTec.Crm.Plugin.ChangePlugin";
				}
				if (CurrentVersion == CrmVersion.Crm2016)
				{
					return "lanleRa.PelroTec.Crm2016.Plugin.ChangePlugin";
				}
				return "lanleRa.PelroTec.CrmV9.Plugin.ChangePlugin";
			}
		}
		#endregion

		#region Cache Functions

		/// <summary>
		/// Walks all keys but the last through nested tables, then tests the last; for
		/// {"org","Entities","account","Detail"} it descends three levels and checks "Detail". A
		/// missing level makes the next lookup hit null and throw, which is caught and reported as
		/// false, as is an empty key list.
		/// </summary>
		private bool CachedItemExists(List<string> keys)
		{
			try
			{
				var cache = Cache;
				var index = 0;
				for (; index < (keys.Count - 1); index++)
				{
					cache = (Hashtable)cache[keys[index]];
				}
				return (cache[keys[index]] != null);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Same walk as CachedItemExists; returns null when any level is missing or the key list is
		/// empty.
		/// </summary>
		private object GetCachedItem(List<string> keys)
		{
			try
			{
				var cache = Cache;
				var index = 0;
				for (; index < (keys.Count - 1); index++)
				{
					cache = (Hashtable)cache[keys[index]];
				}
				return cache[keys[index]];
			}
			catch
			{
				return null;
			}
		}

		private void CacheItem(List<string> keys, object value)
		{
			var cache = Cache;
			var index = 0;
			// An existing entry is overwritten in place, which is how GetEntity with isLive
			// replaces stale metadata.
			if (CachedItemExists(keys))
			{
				for (; index < (keys.Count - 1); index++)
				{
					cache = (Hashtable)cache[keys[index]];
				}
				cache[keys[index]] = value;
				return;
			}

			// Creates missing intermediate tables on the way down; an intermediate key that holds
			// a non-Hashtable value makes the cast throw, and that exception propagates to the
			// caller.
			for (; index < (keys.Count - 1); index++)
			{
				if (cache[keys[index]] == null)
				{
					var newCache = new Hashtable();
					cache.Add(keys[index], newCache);
				}
				cache = (Hashtable)cache[keys[index]];
			}

			cache.Add(keys[index], value);
		}

		/// <summary>
		/// Allows the caller to clear the in memmory Cache
		/// </summary>
		public void ClearCache(bool reCreate)
		{
			try
			{
				// Clear empties the shared table for every instance; reCreate also swaps in a new
				// one. Any exception, such as Cache still being null before any constructor has
				// run, is swallowed.
				Cache.Clear();
				if (reCreate)
				{
					Cache = new Hashtable();
				}
			}
			catch
			{
			}
		}

		#endregion

		#region Connectivity Functions

		public string GetDiscoveryUrl(string organization)
		{
			// The organization argument is ignored; the configured discovery URI is always
			// returned.
			return CurrentConfig.DiscoveryUri.ToString();
		}

		public string GetServiceUrl(string organization)
		{
			// Skips discovery when the configured organization is asked for and its configured
			// URI is still in place.
			if (CurrentConfig.OrganizationName == organization && CurrentConfig.OrganizationUri != null &&
				(_organizationName == null || _organizationName == organization))
			{
				return CurrentConfig.OrganizationUri.ToString();
			}

			foreach (OrganizationDetail org in GetOrganizations())
			{
				if (org.UniqueName == organization)
				{
					string url;
					// If the organization lists no OrganizationService endpoint, url stays null
					// and null is returned.
					org.Endpoints.TryGetValue(EndpointType.OrganizationService, out url);
					return url;
				}
			}
			return string.Empty;
		}

		public string GetOrganizationName(string organization)
		{
			// Only a found organization is cached, so a missing one repeats the discovery call on
			// every request and returns an empty string.
			var keys = new List<string> { organization, "NiceName" };
			if (!CachedItemExists(keys))
			{
				foreach (OrganizationDetail org in GetOrganizations())
				{
					if (org.UniqueName == organization)
					{
                        CacheItem(keys, org.FriendlyName);
					}
				}
			}

			if (CachedItemExists(keys))
			{
				return GetCachedItem(keys).ToString();
			}
			return string.Empty;
		}

		public string GetEntityName(string organization, string entity)
		{
			OrganizationName = organization;

			var keys = new List<string> {organization, "Entities", entity, "NiceName"};
			if (!CachedItemExists(keys))
			{
				var entityResult = GetEntity(organization, entity, false);

				string entityName;
				try
				{
					// Any null in the label chain throws and falls back to the logical name, so an
					// entity without a localized display name is still named.
					entityName = entityResult.EntityMetadata.DisplayName.UserLocalizedLabel.Label;
				}
				catch
				{
					entityName = entityResult.EntityMetadata.LogicalName;
				}

				CacheItem(keys, entityName);
			}

			if (CachedItemExists(keys))
			{
				return GetCachedItem(keys).ToString();
			}
			return string.Empty;
		}

		#endregion

		#region Metadata Functions

		public OrganizationDetailCollection GetOrganizations()
		{
			try
			{
				return _connection.DiscoverOrganizations(DiscoveryProxy);
			}
			catch (System.Exception ex)
			{
				// Only the message is carried over; the inner exception and its stack trace are
				// not kept.
				throw new Exception("Failed to get CRM Organizations : " +  ex.Message);
			}
		}

		public void SetCurrentVersion(string organizationName)
		{
			foreach (var org in GetOrganizations())
			{
				if (org.UniqueName == organizationName)
				{
					if (org.OrganizationVersion.StartsWith("7") || org.OrganizationVersion.StartsWith("6"))
					{
						CurrentVersion = CrmVersion.Crm2013;
						return;
					}
					else if (org.OrganizationVersion.StartsWith("8"))
					{
						CurrentVersion = CrmVersion.Crm2016;
						return;
					}
					else if (org.OrganizationVersion.StartsWith("9"))
					{
						CurrentVersion = CrmVersion.CrmV9;
						return;
					}
				}
			}

			CurrentVersion = CrmVersion.Crm2011;
		}

		/// <summary>
		/// Same mapping as the name-based overload, but without a discovery round trip.
		/// </summary>
		public void SetCurrentVersion(OrganizationDetail detail)
		{
			if (detail.OrganizationVersion.StartsWith("7") || detail.OrganizationVersion.StartsWith("6"))
			{
				CurrentVersion = CrmVersion.Crm2013;
				return;
			}
			else if (detail.OrganizationVersion.StartsWith("8"))
			{
				CurrentVersion = CrmVersion.Crm2016;
				return;
			}
			else if (detail.OrganizationVersion.StartsWith("9"))
			{
				CurrentVersion = CrmVersion.CrmV9;
				return;
			}

			CurrentVersion = CrmVersion.Crm2011;
		}

		public RetrieveAllEntitiesResponse GetEntities(string organization)
		{
			OrganizationName = organization;

			// Filled once and never refreshed until the cache is cleared; EntityFilters.Entity
			// requests entity-level metadata only, without attributes.
			var keys = new List<string> { organization, "Entities", "AllEntities" };
			if (!CachedItemExists(keys))
			{
				var entityRequest = new RetrieveAllEntitiesRequest
				{
					RetrieveAsIfPublished = true,
					EntityFilters = EntityFilters.Entity
				};

				var entities = (RetrieveAllEntitiesResponse)OrganizationProxy.Execute(entityRequest);

				CacheItem(keys, entities);
			}

			return (RetrieveAllEntitiesResponse)GetCachedItem(keys);
		}

		public RetrieveEntityResponse GetEntity(string organization, string entity, bool isLive)
		{
			OrganizationName = organization;

			var keys = new List<string> { organization, "Entities", entity, "Detail" };

			// isLive forces a fresh fetch and overwrites the cached entry, so later non-live calls
			// also see the new metadata.
			if (!CachedItemExists(keys) || isLive)
			{
				var entityRequest = new RetrieveEntityRequest
				{
					RetrieveAsIfPublished = true,
					LogicalName = entity,
					EntityFilters = EntityFilters.All
				};

				var entities = (RetrieveEntityResponse)OrganizationProxy.Execute(entityRequest);

				CacheItem(keys, entities);
			}

			return (RetrieveEntityResponse)GetCachedItem(keys);
		}

		public IList<AttributeMetadata> GetEntityAttributes(string organization, string entity)
		{
			OrganizationName = organization;

			var keys = new List<string> { organization, "Entities", entity, "Attributes" };
			// Built from the cached Detail entry and then cached on its own, so a later live
			// GetEntity call does not refresh this list.
			if (!CachedItemExists(keys))
			{
				IList<AttributeMetadata> items = new List<AttributeMetadata>();
				foreach (var attribute in GetEntity(organization, entity, false).EntityMetadata.Attributes)
				{
					// Keeps attributes that are not children of another attribute and are
					// readable, where a null IsValidForRead passes, and drops the Virtual and
					// CalendarRules types.
					if (attribute.AttributeOf == null && attribute.IsValidForRead != false &&
						attribute.AttributeType != AttributeTypeCode.Virtual &&
						attribute.AttributeType != AttributeTypeCode.CalendarRules)
					{
						items.Add(attribute);
					}
				}

				// Sorted by logical name so callers get a stable order.
				CacheItem(keys, items.OrderBy(m => m.LogicalName).ToList());
			}

			return (IList<AttributeMetadata>)GetCachedItem(keys);
		}

		#endregion
	}
}
