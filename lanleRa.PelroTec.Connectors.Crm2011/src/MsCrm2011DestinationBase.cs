/*
 * Sends mapped rows to a CRM organization by building one message per mapped line during a run and
 * sending the queued messages when the run sends to a tenant. HandleMapBegin clears the queue.
 * HandleLineParametersBegin creates the entity and message for a line. HandleParamterColumnValue
 * and HandleUnMappedColumnValue fill its attributes or defer lookups and activity parties.
 * HandleLineParametersEnd records the grouped key fields and queues the message. Send then
 * resolves late-bound lookups, entity references and activity parties, builds an AND
 * duplicate-check filter from the key fields, and passes each message to the abstract HandleSend.
 * Connection settings are read from Instance; their setters only record values in private fields.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel.Description;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.RemoteLoader;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.WebServiceClient;
#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011
{
	/// <summary>
	/// Base for the CRM destinations; derived classes decide how a finished message is delivered by
	/// implementing HandleSend. IsReference makes the data contract serializer keep shared object
	/// references instead of duplicating them.
	/// </summary>
	[DataContract(IsReference = true)]
	public abstract class MsCrm2011DestinationBase : DestinationBase
	{
		/// <summary>
		/// Messages queued for the current run, one per mapped line; reset by HandleMapBegin and
		/// consumed in order by Send.
		/// </summary>
		private IList<MsCrm2011Message> _crmMessages = new List<MsCrm2011Message>();
		private bool _defaultOverridden;
		private string _organization;
		private string _server;
		private AuthenticationProviderType _authenticationType;
		private bool _ssl;
		private bool _useCredentials;
		private string _username;
		private string _password;
		private string _domain;
		/// <summary>
		/// Text form of the key values used for the last duplicate-check filter;
		/// GetConditionsFromKeyNames appends to it and Send clears it before each message.
		/// </summary>
		private string _currentUpdateKey = string.Empty;
		private IList<Type> _copyTypes;
		private IList<KeyValuePair<string, Entity>> _entities = new List<KeyValuePair<string, Entity>>();
		/// <summary>
		/// Message under construction for the current line; HandleLineParametersBegin replaces it,
		/// the parameter handlers add to it, and HandleLineParametersEnd queues it.
		/// </summary>
		public MsCrm2011Message _message;
		/// <summary>
		/// Entity that backs _message; parameter values are written straight into it by attribute
		/// name.
		/// </summary>
		private Entity _crmEntity;
		private bool _includeAdvanced;
		private string _selectedMeta;
		private string _selectedEntities;
		/// <summary>
		/// Organization list cached on first use by OrganizationName, ServiceUrl and
		/// CreateDefinedDestinationTenant, so later calls skip the round trip to the CRM helper.
		/// </summary>
		private OrganizationDetailCollection _organizations;

		private bool _suppressDuplicateDetection;
		private MsCrm2011Instance _instance;

		#region Constructor
		public MsCrm2011DestinationBase(Map map) : base(map)
 		{}

		public MsCrm2011DestinationBase()
 		{}

		#endregion

		#region Method Overrides

		/// <summary>
		/// Resets every setting to its empty default before the base setup runs.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			InstanceName = string.Empty;
			_defaultOverridden = false;
			_domain = string.Empty;
			_authenticationType = AuthenticationProviderType.None;
			_ssl = false;
			// Reading Instance.Organization can fail, for example before an instance is available,
			// so any exception falls back to an empty organization.
			try
			{
			    _organization = Instance.Organization;
			}
			catch (Exception)
			{
			    _organization = string.Empty;
			}
		    _password = string.Empty;
			_server = string.Empty;
			_useCredentials = false;
			_username = string.Empty;
            _includeAdvanced = false;
			_selectedEntities = string.Empty;
			_selectedMeta = string.Empty;
			_suppressDuplicateDetection = false;
			base.HandleDerivedSetup();
		}

		public MsCrm2011Connector CrmConnector
		{
			get { return Connector as MsCrm2011Connector; }
		}

		[DataMember]
		public bool SuppressDuplicateDetection
		{
			get { return _suppressDuplicateDetection; }
			set { _suppressDuplicateDetection = value; }
		}

		[DataMember]
		public string Organization
		{
			get
			{
				return Instance.Organization;
			}
			set
			{
				_organization = value;
				ClearCrmHelper();
			}
		}

		/// <summary>
		/// Returns the friendly name of the organization whose unique name equals the _organization
		/// field, or an empty string when none matches.
		/// </summary>
		public string OrganizationName
		{
			get
			{
				if (_organizations == null)
				{
				    _organizations = Instance.CrmHelper.GetOrganizations();
				}
				foreach (OrganizationDetail org in _organizations)
				{
					if (org.UniqueName == _organization)
						return org.FriendlyName;
				}
				return string.Empty;	
			}
		}

		[DataMember]
		public string ServerAndPort
		{
			get
			{
			    return Instance.ServerAndPort;
			}
			set
			{
				_server = value;
				ClearCrmHelper();
			}
		}


		[DataMember]
		public bool UseSsl
		{
			get
			{
			    return Instance.UseSsl;
			}
			set
			{
				_ssl = value;
				ClearCrmHelper();
			}
		}

		[DataMember]
		public AuthenticationProviderType AuthenticationType
		{
			get
			{
			    return Instance.AuthenticationType;
			}
			set
			{
				_authenticationType = value;
				ClearCrmHelper();
			}
		}

		[DataMember]
		public bool UseCredentials
		{
			get
			{
			    return Instance.UseCredentials;
			}
			set
			{
				_useCredentials = value;
				ClearCrmHelper();
			}
		}

		[DataMember]
		[EncryptionAttribute]
		public string Username
		{
			// Credentials come from the instance and read as empty strings whenever the instance
			// is not set to use credentials.
			get
			{
				if (Instance.UseCredentials)
				{
					return Instance.Username;
				}
				return string.Empty;
			}
			// The value is always stored, but ClearCrmHelper runs only when the instance uses
			// credentials.
			set
			{
				_username = value;
				if (Instance.UseCredentials)
				{
					ClearCrmHelper();
				}
			}
		}

		[DataMember]
		[EncryptionAttribute]
		public string Password
		{
			get
			{
				if (Instance.UseCredentials)
				{
					return Instance.Password;
				}
				return string.Empty;
			}
			set
			{
				_password = value;
				if (Instance.UseCredentials)
				{
					ClearCrmHelper();
				}
			}
		}

		[DataMember]
		[EncryptionAttribute]
		public string Domain
		{
			get
			{
				if (Instance.UseCredentials)
				{
					return Instance.Domain;
				}
				return string.Empty;
			}
			set
			{
				_domain = value;
				if (Instance.UseCredentials)
				{
					ClearCrmHelper();
				}
			}
		}

		/// <summary>
		/// Finds the organization matching the _organization field in the cached list and returns
		/// its organization service endpoint; an empty string means no organization matched.
		/// </summary>
		public string ServiceUrl
		{
			get
			{
				if (_organizations == null)
				{
				    _organizations = Instance.CrmHelper.GetOrganizations();
				}
				if (_organizations != null)
				{
					foreach (OrganizationDetail org in _organizations)
					{
						if (org.UniqueName == _organization)
							return Instance.CrmHelper.GetEndPointUrl(org,  EndpointType.OrganizationService);

					}
				}
				return string.Empty;
				
			}
		}

		[DataMember]
		public bool DefaultOverridden
		{
			get { return _defaultOverridden; }
			set { _defaultOverridden = value; }
		}

		public string CurrentUpdateKey
		{
			get
			{
				return _currentUpdateKey;
			}
			set
			{
				_currentUpdateKey = value;
			}
		}

		[DataMember]
		public bool IncludeAdvanced
		{
			get {	return _includeAdvanced;	}
			set {	_includeAdvanced = value;	}
		}

		[DataMember]
		public string SelectedMetaData
		{
			get { return _selectedMeta; }
			set { _selectedMeta = value; }
		}

		[DataMember]
		public string SelectedEntities
		{
			get {	return _selectedEntities;	}
			set {	_selectedEntities = value;	}
		}

		/// <summary>
		/// Cast of the base connector instance; an instance of another type throws
		/// InvalidCastException here, and every connection property depends on it.
		/// </summary>
		[XmlIgnore]
		public MsCrm2011Instance Instance
		{
			get
			{
				return (MsCrm2011Instance) ConnectorInstance;
			}
			
		}

		public override bool AllowTasks
		{
			get { return true; }
		}

		public override bool AllowLocal
		{
			get { return true; }
		}

		public override bool AllowForDelete
		{
			get { return true; }
		}

		public override bool EnforceGroupBy
		{
			get { return true; }
		}

		public override bool EnforceUpdateIfExisting
		{
			get { return false; }
		}

		public override bool AllowUpdateIfExits
		{
			get { return true; }
		}

		public override bool AllowUpdateBlanks
		{
			get { return true; }
		}

		public override bool ImplementCheckRequired
		{
			get { return false; }
		}

		public override string TenantDescriptionPlural
		{
			get { return "Organizations"; }
		}

		public override string TenantDescriptionSingular
		{
			get { return "Organization"; }
		}

		public override string LineDescriptionPlural
		{
			get { return "Entities"; }
		}

		public override string LineDescriptionSingular
		{
			get { return "Entity"; }
		}

		/// <summary>
		/// Built once and reused, so every caller gets the same list instance.
		/// </summary>
		public override IList<Type> CopyTypes
		{
			get
			{
				if (_copyTypes == null)
				{
					_copyTypes = new List<Type>
					             	{
					             		typeof (MsCrm2011Destination)
					             		, typeof (MsCrm2011FileDestination)
					             		, typeof (MsCrm2011BulkDestination)
					             	};
				}
				return _copyTypes;
			}
		}

		/// <summary>
		/// A new list is returned on every call, so callers may change it without affecting other
		/// callers.
		/// </summary>
		public override IList<Type> ValidColumnTypes()
		{
			return new List<Type>
			       	{
			       		typeof (MsCrm2011ActivityPartyColumn)
			       		, typeof (MsCrm2011CalendarRuleColumn)
			       		, typeof (MsCrm2011ColumnSetColumn)
			       		, typeof (MsCrm2011EntityLookupColumn)
			       		, typeof (MsCrm2011EntityReferenceColumn)
			       		, typeof (MsCrm2011LabelColumn)
			       		, typeof (MsCrm2011ListOptionLookupColumn)
			       		, typeof (MsCrm2011LookupColumn)
			       		, typeof (MsCrm2011MappedColumnSetColumn)
			       		, typeof (MsCrm2011RelationshipColumn)
			       	};
		}

		public override bool AllowTenantAmendmentForValidationTasks
		{
			get { return false; }
		}

		public abstract bool HandleSend(MsCrm2011Message message, SendEventArgs args, long current, Map map, string tenantName);
				
		/// <summary>
		/// Starting a map run drops any messages left over from an earlier run.
		/// </summary>
		public override bool HandleMapBegin()
		{
			_crmMessages = new List<MsCrm2011Message>();
			return true;
		}

		/// <summary>
		/// Clears the update key and each lookup column's return values so values resolved for the
		/// previous line don't carry into this one.
		/// </summary>
		public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
		{
			_currentUpdateKey = string.Empty;
			foreach (ColumnBase column in mapLine.Map.Columns)
			{
				if (column is MsCrm2011LookupColumn)
					((MsCrm2011LookupColumn)column)._returnValues = new List<KeyValuePair<string, object>>();
			}
			return true;
		}

        /// <summary>
        /// Same reset as HandleLineBegin, for lines built from grouped rows.
        /// </summary>
        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
			_currentUpdateKey = string.Empty;
            foreach (ColumnBase column in mapLine.Map.Columns)
            {
				if (column is MsCrm2011LookupColumn)
					((MsCrm2011LookupColumn)column)._returnValues = new List<KeyValuePair<string, object>>();
            }
            return true;
        }

		/// <summary>
		/// The entity's logical name is the full technical name, while TechnicalEntity keeps only
		/// the part before the first "___"; for example "account___2" gives TechnicalEntity
		/// "account", and "account" gives an empty TechnicalEntity.
		/// </summary>
		public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
		{
			_crmEntity = null;
			_crmEntity = new Entity(mapLine.TechnicalName);
			_message = new MsCrm2011Message
			{
				Entity = _crmEntity
				, ForDelete = mapLine.ForDelete
				, UpdateIfExists = mapLine.UpdateIfExists
				, TechnicalName = mapLine.TechnicalValue
				, UpdateBlanks = mapLine.UpdateBlanks
				, TechnicalEntity = mapLine.TechnicalName.Contains("___")
                                ? mapLine.TechnicalName.Substring(0, mapLine.TechnicalName.IndexOf("___"))
				       : ""
			};
			if (mapLine.Map.LogDebug)
				mapLine.Map.Log.AddDocumentDetail(lineNo, string.Format("Entity = {0}, ForDelete = {1}, UpdateIfExists = {2}", _crmEntity.LogicalName, mapLine.ForDelete, mapLine.UpdateIfExists), "", true, LogDocumentDetailType.Template, tenantName, mapLine.Id.ToString());
			return true;
		}

		/// <summary>
		/// Key names are taken from the line's grouped parameters; Send later turns them into the
		/// duplicate-check filter.
		/// </summary>
		public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
		{
		    _message.KeyNames = GetKeyNamesFromMapLine(mapLine);
		    _crmMessages.Add(_message);
			return true;
		}

		public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
		{
		    return true;
		}

		public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
		{
		    return true;
		}

		/// <summary>
		/// The checks run in a fixed order. Entity lookups and activity parties are only collected
		/// here and resolved in Send, because their values need queries against the organization.
		/// List options and every other column are converted and written into the entity at once.
		/// </summary>
		public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo,
		                                               string tenantName, IRemoteInterface executer,
		                                               IList<KeyValuePair<string, object>> processingValues)
		{
			if (parameter.ColumnSetting.Column is MsCrm2011EntityLookupColumn)
			{
				var lookupColumn = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName) as MsCrm2011EntityLookupColumn;
				// The lookup is tagged with the current tenant's technical name, so Send runs it
				// against that organization.
				lookupColumn.Organisation = CurrentTenantBase.TechnicalName;
				_message.LateBoundLookups.Add(lookupColumn);
				return;
			}
			if (parameter.ColumnSetting.Column is MsCrm2011ActivityPartyColumn)
			{
				var activityParty = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName) as MsCrm2011ActivityPartyColumn;
				_message.ActivityParties.Add(activityParty);
				return;
			}
			if (parameter.ColumnSetting.Column is MsCrm2011ListOptionLookupColumn)
			{
				var libColumn = (parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName) as MsCrm2011ListOptionLookupColumn);
				// A list option column writes its RowValue converted as a picklist value, not the
				// value returned by GetColumnValue.
				_crmEntity[parameter.TechnicalName] = Instance.CrmHelper.CheckCrmColumnType(libColumn.RowValue, AttributeTypeCode.Picklist.ToString());
				return;
			}

			// Conversion to the CRM type is chosen by the parameter's TypeString.
			_crmEntity[parameter.TechnicalName] = Instance.CrmHelper.CheckCrmColumnType(parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName), parameter.TypeString);
		}

		/// <summary>
		/// Handles an entity lookup column that has no parameter of its own. It is queued as a
		/// late-bound lookup only when no queued lookup already has its name and it is still
		/// referenced, either by a field of another lookup or by an activity party field.
		/// </summary>
		public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
		{
            string error = string.Empty;
            bool throwException = false;
            Exception cause = null;

            if (columnBase is MsCrm2011EntityLookupColumn)
            {
                MsCrm2011EntityLookupColumn lookupColumn = new MsCrm2011EntityLookupColumn((columnBase as MsCrm2011EntityLookupColumn));
                try
                {
                    bool columnMapped = false;
                    bool columnOnlyLinkedToLookup = false;
                    foreach (MsCrm2011EntityLookupColumn lateBoundLookup in _message.LateBoundLookups)
                    {
                        // A name match ends the scan at once, so lookups later in the list are not
                        // checked for field references.
                        if (lookupColumn.Name == lateBoundLookup.Name)
                        {
                            columnMapped = true;
                            break;
                        }
                        foreach (MsCrm2011EntityLookupField field in lateBoundLookup.Fields)
                        {
                            if (field.ColumnName == columnBase.Name)
                            {
                                columnOnlyLinkedToLookup = true;
                            }
                        }
                    }
                    foreach (MsCrm2011ActivityPartyColumn activityPartyColumn in _message.ActivityParties)
                    {
                        foreach (MsCrm2011ActivityPartyField field in activityPartyColumn.ActivityPartyFields)
                        {
                            // Activity party field names are compared after dropping their first
                            // character; for example "Xowner" matches a lookup named "owner".
                            if (field.ColumnName.Substring(1) == lookupColumn.Name)
                            {
                                columnOnlyLinkedToLookup = true;
                            }
                        }
                    }
                    if (!columnMapped && columnOnlyLinkedToLookup)
                    {
                        lookupColumn.Organisation = CurrentTenantBase.TechnicalName;
                        // Attribute starts as the entity name and is then overwritten by each
                        // field's EntityAttribute, so with several fields the last one wins.
                        lookupColumn.Attribute = lookupColumn.Entity;
                        lookupColumn.AttributeType = "lookup";
                        foreach (MsCrm2011EntityLookupField field in lookupColumn.Fields)
                        {
                            lookupColumn.Attribute = field.EntityAttribute;
                            field.ColumnBase = Map.FindColumnByName(field.ColumnName);
                            if (field.ColumnBase != null)
                            {
                                if (field.ColumnBase is DataSourceColumn)
                                {
                                    // Only fields bound to data source columns take their value
                                    // from the current row; other fields keep the value they
                                    // already had.
                                    field.RowValue = parameterRow[field.ColumnName].ToString();
                                }
                            }
                        }
                        // UnMapped stops Send from writing the resolved id into an entity
                        // attribute. The id still flows to reference lookups and activity parties
                        // that name this column.
                        lookupColumn.UnMapped = true;
                        _message.LateBoundLookups.Add(lookupColumn);
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    cause = ex;
                    throwException = true;
                }

            }

            // Any failure while building the lookup is replaced by a plain Exception carrying
            // its message, with the original as the inner exception.
            if (throwException)
            {
                throw new Exception(error, cause);
            }		
		}

		public override void HandleRunEnded()
		{
		}

		public override IList<MapLine> HandleGetDefaultDestinationLines()
		{
		    return Instance.CrmHelper.GetDefaultMapLines(Organization, _selectedEntities,
		                                                 _includeAdvanced, _selectedMeta, Map);
		}

		/// <summary>
		/// Lines with a TechnicalValue are process lines. Their parameters come from the process
		/// attributes of the base entity; the other lines use the entity's own attributes.
		/// Parameters are numbered from 1 in the row order left after sorting by DisplayName. Any
		/// exception returns null, not an empty list.
		/// </summary>
		public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
		{
			try
			{
				IList<MapLineParameter> lineParameters = new List<MapLineParameter>();
				if (!string.IsNullOrEmpty(line.TechnicalValue))
				{
					string entityName = line.TechnicalName;
					// A suffix after "___" is dropped, so "account___2" queries the attributes of
					// "account".
					if (entityName.Contains("___"))
						entityName = entityName.Substring(0, entityName.IndexOf("___"));
					string processDesc = line.Description;
					// Only the text after the first " - " is used as the process description; for
					// example "Account - Qualify" becomes "Qualify".
					if (processDesc.Contains(" - "))
					{
						processDesc = processDesc.Substring(processDesc.IndexOf(" - ") + 3);
					}
                    DataTable processAttributesDataTable;
                    processAttributesDataTable = Instance.CrmHelper.GetProcessAttributesDataTable(Organization,
						                                                                          entityName, 
						                                                                          line.TechnicalValue,
						                                                                          processDesc);
					RoutineHelper.SortDataTable(processAttributesDataTable, "DisplayName");
					int i = 1;
					foreach (DataRow row in processAttributesDataTable.Rows)
					{
						var parameter = new MapLineParameter(line)
						{
							Number = i
							, TechnicalName = row["Attribute"].ToString()
							, Name = row["DisplayName"].ToString()
							, IsRequired = Convert.ToBoolean(row["Required"].ToString())
							, TypeString = row["Type"].ToString()
						};
						lineParameters.Add(parameter);
						i++;
					}
				}
				else
				{
				    DataTable attributesDataTable = Instance.CrmHelper.GetAttributesDataTable(Organization,
                                                                                               line.TechnicalName);
					RoutineHelper.SortDataTable(attributesDataTable, "DisplayName");
					int i = 1;
					foreach (DataRow row in attributesDataTable.Rows)
					{
						var parameter = new MapLineParameter(line)
						{
							Number = i
							, TechnicalName = row["Attribute"].ToString()
							, Name = row["DisplayName"].ToString()
							, IsRequired = Convert.ToBoolean(row["Required"].ToString())
							, TypeString = row["Type"].ToString()
						};
						lineParameters.Add(parameter);
						i++;
					}
				}
				return lineParameters;
			}
			catch
			{
				return null;
			}
		}

		public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
		{
			return null;
		}

		public override TenantBase GetTenantType()
		{
			return new MsCrm2011Tenant();
		}

		/// <summary>
		/// For each map tenant renamed by the import, adopts the new technical name, looks up the
		/// organization's name again and takes the instance's current server.
		/// </summary>
		public override void UpdateMapTenants(InvalidImportObject importObject)
		{
			foreach (MsCrm2011Tenant tenant in Map.Tenants)
			{
				foreach (InvalidTenant invalidTenant in importObject.InvalidTenants)
				{
					if (tenant.TechnicalName == invalidTenant.TechnicalName)
					{
						tenant.TechnicalName = invalidTenant.NewTechnicalName;
						tenant.Name = Instance.CrmHelper.GetOrganizationName(tenant.TechnicalName);
						tenant.ServerName = Instance.ServerAndPort;
					}
				}
			}
		}

		/// <summary>
		/// Organization is read from the instance, so this fails until the instance has an
		/// organization.
		/// </summary>
		public override bool Validate()
		{
			if (string.IsNullOrEmpty(Organization))
			{
				throw new PelroTecException("CRM Setup has not been completed");
			}
			return true;
		}

		/// <summary>
		/// The send only runs when the connector instance is not local, because AllowLocal is
		/// always true. With a local instance no message is sent and the result reports success.
		/// The success variable actually marks failure: it becomes true when HandleSend returns
		/// false or the filter cannot be built, it is never cleared, and args.Success is its
		/// inverse.
		/// </summary>
		public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
		{
		    var args = new SendEventArgs(tenantBase);
			bool success = false;
		    if (!AllowLocal || !ConnectorInstance.IsLocal)
		    {
		        int i = 0;
		        foreach (MsCrm2011Message message in _crmMessages)
		        {
		            i++;
		            if (map.LogDebug)
		                map.Log.AddDocumentDetail(current, string.Format("Creating CRM message {0}", i), "", true,
		                                          LogDocumentDetailType.Message, tenantBase.Name ?? "",
		                                          "");
		            // Messages are numbered from 1 in queue order for the benefit of HandleSend
		            // and the log.
		            message.Number = i;
		            foreach (MsCrm2011EntityLookupColumn lookupColumn in message.LateBoundLookups)
		            {
		                if (map.LogDebug)
		                    map.Log.AddDocumentDetail(current,
		                                              string.Format("Performing late binding lookup for {0}",
		                                                            lookupColumn.Name), "", true,
		                                              LogDocumentDetailType.Message, tenantBase.Name ?? "",
		                                              "");
		                try
		                {
		                    // Each late-bound lookup is resolved to an id before any references or
		                    // activity parties are built, since both may take their values from
		                    // it.
		                    object id = Instance.CrmHelper.LookupCrmEntityId(lookupColumn, lookupColumn.Organisation,
		                                                                          message);
		                    // Skipped for lookups without an attribute and for lookups queued by
		                    // HandleUnMappedColumnValue.
		                    if (lookupColumn.Attribute != string.Empty && !lookupColumn.UnMapped)
		                    {
		                        message.Entity[lookupColumn.Attribute] = Instance.CrmHelper.CheckCrmColumnType(id, lookupColumn.AttributeType);
		                    }
		                    // A reference whose Reference value, after its first character, names
		                    // this lookup receives the resolved id as text; for example Reference
		                    // "Xacct" takes the id of lookup "acct".
		                    if (message.ReferenceLookups.Any(c => c.Reference.Substring(1) == lookupColumn.Name))
		                    {
		                        foreach (var referenceLookupColumn in message.ReferenceLookups.Where(c => c.Reference.Substring(1) == lookupColumn.Name))
		                        {
		                            referenceLookupColumn.ReferenceValue = id.ToString();
		                        }
		                    }
		                    foreach(var activityPartyColumn in message.ActivityParties)
		                    {
		                        foreach(var activityPartyField in activityPartyColumn.ActivityPartyFields)
		                        {
		                            // Only activity party fields that are still empty and that
		                            // name this lookup after their first character take the
		                            // resolved id.
		                            if (string.IsNullOrEmpty(activityPartyField.ColumnValue.ToString()) && activityPartyField.ColumnName.Substring(1) == lookupColumn.Name)
		                            {
		                                activityPartyField.ColumnValue = id;
		                            }
		                        }
		                    }
					        if (map.LogDebug)
						        map.Log.AddDocumentDetail(current, string.Format("{0} set to {1} through late binding lookup", lookupColumn.Name, id), "", true, LogDocumentDetailType.Message, tenantBase.Name ?? "", "");
					    }
				        catch (Exception ex)
				        {
				            // A failed lookup is added to args.Error and logged. It does not by
				            // itself clear args.Success, and the next lookup is still attempted.
				            args.Error += Environment.NewLine +
                                         string.Format(
                                            "Entity '{0}'. Entity Lookup '{1}' on entity '{2}' could not be performed in organization '{3}' : {4}",
                                            message.Entity.LogicalName, lookupColumn.Name, lookupColumn.Entity,
                                            lookupColumn.Organisation, ex.Message);
                            if (map.LogDebug)
						        map.Log.AddDocumentDetail(current, string.Format(
						            "Entity '{0}'. Entity Lookup '{1}' on entity '{2}' could not be performed in organization '{3}' : {4}",
						            message.Entity.LogicalName, lookupColumn.Name, lookupColumn.Entity,
						            lookupColumn.Organisation, ex.Message), "", true, LogDocumentDetailType.Message, tenantBase.Name ?? "", "");
						}
				    }
					// References with a value are written as EntityReference objects, so
					// ReferenceValue must be GUID text by now, usually set from a lookup id above.
					foreach (MsCrm2011EntityReferenceColumn referenceColumn in message.ReferenceLookups)
					{
                        if (referenceColumn.ReferenceValue != string.Empty)
                        {
					        message.Entity[referenceColumn.TechnicalName] = new EntityReference(referenceColumn.EntityValue,
					                                                                             new Guid(
					                                                                                 referenceColumn
					                                                                                     .ReferenceValue));
                        }
					}
		            // Every activity party column becomes an EntityCollection of activityparty
		            // entities. A field that already holds an EntityReference is used as is.
		            // Otherwise a field with an EntityValue and a non-empty value is turned into a
		            // reference from its value parsed as a GUID. Other fields are skipped, so the
		            // collection may be empty.
		            foreach (MsCrm2011ActivityPartyColumn activityPartyColumn in message.ActivityParties)
		            {
		                List<Entity> activityParties = new List<Entity>();
		                foreach (MsCrm2011ActivityPartyField field in activityPartyColumn.ActivityPartyFields)
		                {
		                    if (field.ColumnValue is EntityReference)
		                    {
		                        Entity column = new Entity("activityparty");
		                        column["partyid"] = field.ColumnValue as EntityReference;
		                        activityParties.Add(column);
		                        continue;
		                    }
		                    if (field.EntityValue != string.Empty && !string.IsNullOrEmpty(field.ColumnValue.ToString()))
		                    {
		                        Entity column2 = new Entity("activityparty");
		                        column2["partyid"] = new EntityReference(field.EntityValue,
		                                                                                        new Guid(
		                                                                                            field.ColumnValue.
		                                                                                                ToString()));
		                        activityParties.Add(column2);
		                    }
		                }
		                message.Entity[activityPartyColumn.Attribute] =
		                    new EntityCollection(activityParties.ToArray());
		            }
		        	
					// Cleared so that GetConditionsFromKeyNames builds the key text for this
					// message alone.
					CurrentUpdateKey = string.Empty;				
				    
                    try
                    {
                        // Only entity lines, whose TechnicalName is empty, get a duplicate-check
                        // filter; process lines are sent without one.
                        if (string.IsNullOrEmpty(message.TechnicalName))
                        {
                            var conditions = this.GetConditionsFromKeyNames(message.KeyNames, message.Entity);
                            var filter = new FilterExpression { FilterOperator = LogicalOperator.And };
                            foreach (ConditionExpression condition in conditions)
                            {
                                filter.Conditions.Add(condition);
                            }
                            if (map.LogDebug)
                                map.Log.AddDocumentDetail(current, string.Format("Added filter expression to message with & operator : {0}", filter.Conditions.ToString()), "", true,
                                                          LogDocumentDetailType.Message, tenantBase.Name ?? "",
                                                          "");
                            message.Filter = filter;
                            message.UpdateKey = CurrentUpdateKey;
                        }
                        // A false return from HandleSend marks the whole send as failed, but the
                        // remaining messages are still sent.
                        if (!HandleSend(message, args, current, map, tenantBase.Name??""))
                            success = true;
                    }
                    catch (Exception ex)
                    {
                        // The error lists every key with its current value. The inner catch covers
                        // keys that were never set on the entity, which make the indexer throw and
                        // are shown as null.
                        string error = string.Format("{0}Failed to create filter to check for existence.{0}", Environment.NewLine);
                        foreach (MsCrm2011MessageKeyName keyName in message.KeyNames)
                        {
                            try
                            {
                                error += string.Format("{0}{1} = {2}", Environment.NewLine, keyName.KeyName,
                                            message.Entity[keyName.KeyName]);
                            }
                            catch
                            {
                                error += string.Format("{0}{1} = null", Environment.NewLine,
                                                            keyName.KeyName);
                            }
                        }
                        error += string.Format("{0}Error: {1}", Environment.NewLine, ex.Message);
                        success = true;
                        args.Error += error;
                        if (map.LogDebug)
                            map.Log.AddDocumentDetail(current, "Failed to create update if exists filter.", error,
                                                      false, LogDocumentDetailType.Message, tenantBase.Name ?? "",
                                                      "");
                    }
                }
		    }
            args.Success = !success;
		    return args;
		}
	
		/// <summary>
		/// Builds a tenant for a named organization from the cached organization list; an unknown
		/// unique name throws rather than returning null.
		/// </summary>
		public override TenantBase CreateDefinedDestinationTenant(string destinationOrganization)
		{
			if (_organizations == null)
			{
				_organizations = Instance.CrmHelper.GetOrganizations();
			}

			foreach (OrganizationDetail org in _organizations)
			{
				if (org.UniqueName == destinationOrganization)
					return new MsCrm2011Tenant
					       	{
					       		TechnicalName = destinationOrganization, 
                                Name = org.FriendlyName.Trim(),
                                ServiceUrl = Instance.CrmHelper.GetEndPointUrl(org, EndpointType.OrganizationService),
					       		ServerName = ServerAndPort
					       	};
			}
			throw new Exception(string.Format("Invalid defined Microsoft CRM Organization ({0})", destinationOrganization));
		}

		/// <summary>
		/// Takes the connection settings from the other destination's instance and its own mapping
		/// choices; a destination of an unrelated type fails the cast with InvalidCastException.
		/// </summary>
		public override void Copy(DestinationBase destination)
		{
			var crmDestination = (MsCrm2011DestinationBase) destination;
			InstanceName = crmDestination.InstanceName;
            _authenticationType = crmDestination.Instance.AuthenticationType;
            _ssl = crmDestination.Instance.UseSsl;
			_defaultOverridden = crmDestination.DefaultOverridden;
		    _domain = crmDestination.Instance.Domain;
		    _organization = crmDestination.Instance.Organization;
		    _password = crmDestination.Instance.Password;
		    _server = crmDestination.Instance.ServerAndPort;
		    _useCredentials = crmDestination.Instance.UseCredentials;
		    _username = crmDestination.Instance.Username;
			_currentUpdateKey = crmDestination.CurrentUpdateKey;
			_includeAdvanced = crmDestination.IncludeAdvanced;
			_selectedMeta = crmDestination.SelectedMetaData;
			_selectedEntities = crmDestination.SelectedEntities;
		}

		/// <summary>
		/// Update-if-exists and delete exclude each other, so enabling update turns delete off.
		/// </summary>
		public override void HandleSetUpdateIfExits(MapLine line)
		{
			if (line.UpdateIfExists)
				line.ForDelete = false;
		}

		public override void HandleSetForDelete(MapLine line)
		{
		}

		public override void HandleMappingFinalised(MapLine line)
		{
		}

		/// <summary>
		/// Queries the organizations afresh each time instead of using the cache. The tenant
		/// matching the current organization is preselected only when the caller has nothing
		/// selected yet.
		/// </summary>
		public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
		{
			IList<TenantBase> defaultTenants = new List<TenantBase>();

			OrganizationDetailCollection orgs = Instance.CrmHelper.GetOrganizations();

			if (orgs.Count > 0)
			{
				foreach (OrganizationDetail org in orgs)
				{
					var tenant = new MsCrm2011Tenant
					{
						TechnicalName = org.UniqueName.Trim(), 
                        Name = org.FriendlyName.Trim(),
                        ServiceUrl = Instance.CrmHelper.GetEndPointUrl(org, EndpointType.OrganizationService),
						ServerName = ServerAndPort
					};
					if (tenant.TechnicalName == this.Organization && selectedCount == 0)
						tenant.Selected = true;
					defaultTenants.Add(tenant);
				}
			}
			return defaultTenants;
		}

		/// <summary>
		/// Options exist only for picklist, state, status and the named option set types; every
		/// other type gets an empty list.
		/// </summary>
		public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
		{
			if (
				parameter.TypeString != AttributeTypeCode.Picklist.ToString() &&
				parameter.TypeString != "OptionSetValue" &&
				parameter.TypeString != AttributeTypeCode.State.ToString() &&
				parameter.TypeString != AttributeTypeCode.Status.ToString() &&
				parameter.TypeString != "PropogationOwnershipOptions")
			{
				return new List<MapLineParameterOption>();
			}

		    var optionSetOptions = Instance.CrmHelper.GetOptionSetValues(this.Organization,
		                                                                       parameter.MapLine.TechnicalName,
		                                                                       parameter.TechnicalName);

			// Each option shows its label with its value and returns the value; for example label
			// "Preferred" with value 1 displays "Preferred (1)" and returns "1".
			return optionSetOptions.Select(option => new MapLineParameterOption(parameter)
			{
				DisplayValue = string.Format("{0} ({1})", option.Key, option.Value.ToString()), 
				ReturnValue = option.Value.ToString()
			}).ToList();
		}

		/// <summary>
		/// Process lines are accepted without checks. Entity lines need at least one grouped
		/// column, because grouped columns become the duplicate-check keys. Each grouped column
		/// without a parameter of its own must be used as a field of an entity lookup parameter. A
		/// failing check shows a message box and returns false.
		/// </summary>
		public override bool HandleLineCheckRecords(MapLine line)
		{
			if (!string.IsNullOrEmpty(line.TechnicalValue))
			{
				return true;
			}

			bool foundGroupBy = false;
			foreach (ColumnSetting setting in line.ColumnSettings)
			{
				if (setting.Grouped)
				{
					foundGroupBy = true;
					break;
				}
			}
			if (!foundGroupBy)
			{
				MessageHelper.Show("You must group and map at least one key field.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			foreach (ColumnSetting setting in line.ColumnSettings)
			{
				var paramsList = line.FindParametersColumnSetting(setting);
				if (setting.Grouped && paramsList.Count == 0)
				{
					bool colMapped = false;
					foreach (MapLineParameter param in line.Parameters)
					{
						if (param.ColumnSetting != null && param.ColumnSetting.Column != null)
						{
							if (param.ColumnSetting.Column is MsCrm2011EntityLookupColumn)
							{
								foreach (MsCrm2011EntityLookupField field in ((MsCrm2011EntityLookupColumn)param.ColumnSetting.Column).Fields)
								{
									if (field.ColumnName == setting.ColumnName)
									{
										colMapped = true;
										break;
									}
								}
								if (colMapped)
									break;
							}
						}
					}
					if (!colMapped)
					{
						MessageHelper.Show("The key " + setting.ColumnName.Trim() + " has not been mapped to an entity attribute.",
						                   MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		public override bool AllowTenantModification()
		{
			return true;
		}

		/// <summary>
		/// Joins the descriptions of the mapped lines with commas; for example lines "Account" and
		/// "Contact" give "Account, Contact", and no mapped lines give an empty string.
		/// </summary>
		public override string GetDestinationDetails()
		{
			StringBuilder builder = new StringBuilder();
			foreach (MapLine line in Map.Lines)
			{
				if (line.Mapped)
				{
					if (builder.Length == 0)
					{
						builder.Append(line.Description);
					}
					else
					{
						builder.Append(", " + line.Description);
					}
				}
			}
			return builder.ToString();
		}

		public override IList<Type> GetDestinationMappings()
		{
			return new List<Type>();
		}

		/// <summary>
		/// This flag and the three below are true only for entity lines, whose TechnicalValue is
		/// empty, and false for process lines.
		/// </summary>
		public override bool GetMapLineEnforceGroup(MapLine line)
		{
			return (line.TechnicalValue == string.Empty);
		}

		public override bool GetMapLineForDelete(MapLine line)
		{
			return (line.TechnicalValue == string.Empty);
		}

		public override bool GetMapLineUpdateBlankData(MapLine line)
		{
			return (line.TechnicalValue == string.Empty);
		}

		public override bool GetMapLineUpdateIfExists(MapLine line)
		{
			return (line.TechnicalValue == string.Empty);
		}

		public override bool GetMapLineEnforceUpdateIfExists(MapLine line)
		{
			return (EnforceUpdateIfExisting);
		}

		#endregion

		public void ClearCrmHelper()
		{
		}

		#region Private Methods

        /// <summary>
        /// A parameter counts as a key only when it has a column setting marked as grouped; keys
        /// keep the order of the line's parameters.
        /// </summary>
        private static List<MsCrm2011MessageKeyName> GetKeyNamesFromMapLine(MapLine mapLine)
        {
            var keyNames = new List<MsCrm2011MessageKeyName>();
            foreach (MapLineParameter lineParameter in mapLine.Parameters)
            {
                if (lineParameter.ColumnSetting != null && lineParameter.ColumnSetting.Grouped)
                {
                    var keyName = new MsCrm2011MessageKeyName
                    {
                        KeyName = lineParameter.TechnicalName,
                        KeyType = lineParameter.TypeString
                    };
                    keyNames.Add(keyName);
                }
            }
            return keyNames;
        }

        /// <summary>
        /// Each key becomes an equality condition on the text form of its value. The Guid is used
        /// for a reference, the amount for money, the number for an option set, and the Value for a
        /// managed boolean. A key missing from the entity, or a null value, throws, and Send
        /// reports that.
        /// </summary>
        private List<ConditionExpression> GetConditionsFromKeyNames(IEnumerable<MsCrm2011MessageKeyName> keyNames, Entity entity)
        {
            var conditions = new List<ConditionExpression>();
            foreach (MsCrm2011MessageKeyName keyName in keyNames)
            {
                ConditionExpression condition;
                if (entity[keyName.KeyName] is EntityReference)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal, ((EntityReference)entity[keyName.KeyName]).Id.ToString());
                }
                else if (entity[keyName.KeyName] is Money)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal, ((Money)entity[keyName.KeyName]).Value.ToString());
                }
                else if (entity[keyName.KeyName] is BooleanManagedProperty)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal, ((BooleanManagedProperty)entity[keyName.KeyName]).Value.ToString());

                }
                else if (entity[keyName.KeyName] is OptionSetValue)
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal, ((OptionSetValue)entity[keyName.KeyName]).Value.ToString());
                }
                else
                {
                    condition = new ConditionExpression(keyName.KeyName, ConditionOperator.Equal, entity[keyName.KeyName].ToString());
                }
                // Appends each key with a trailing comma; for example keys accountnumber "A100"
                // and name "Acme" give "accountnumber = A100,name = Acme,".
                CurrentUpdateKey += keyName.KeyName + " = " + condition.Values[0].ToString() + ",";
                conditions.Add(condition);
            }
            return conditions;
        }

        #endregion

		private bool RecordProcessParameter(MapLineParameter parameter, object value, IList<KeyValuePair<string, Entity>> entities, string type)
		{
		    return true;
		}
    }
}
