/*
 * Defines a real-time data source that ties one CRM organization and entity query to the maps that
 * run when the server calls back with create, update or delete events. Schemas, previews and live
 * rows all come from the instance's CrmHelper using the stored organization and QueryText. Save
 * first rebuilds the cached FetchXml and serialized schema from that query. HandleRegister fills
 * in the callback URL and credentials from the connector or from the setup defaults, then hands
 * the whole object to CrmHelper. RunMaps adds any missing schema columns to the incoming table,
 * runs the linked maps in sequence order and logs one combined outcome, while the import helpers
 * remap the organization and place the source under its organization in tree views.
 */
#region Using Directives

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using Microsoft.Xrm.Sdk.Query;
using NHibernate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion

namespace lanleRa.PelroTec.Connectors.Crm2011
{
	#region Properties

	/// <summary>
	/// Only the parameterless constructor calls HandleDerivedSetup, so the other two constructors
	/// leave _fields and the string fields null until they are assigned or ValidateImportDataSource
	/// creates the list.
	/// </summary>
	[DataContract()]
	[lanleRa.PelroTec.Engine.DataSource("Microsoft CRM Real-Time Data Source", true, true, false, "crm_rt_source.png")]
	public class MsCrm2011RealTimeDataSource : RealTimeDataSourceBase
	{
		#region Private Variables

		/// <summary>
		/// Technical organization value passed to every CrmHelper call and used as tenant name and
		/// technical name; OrganizationName holds the display name that validation and tree
		/// grouping compare against.
		/// </summary>
		private string _organization;
		private string _organizationName;
		/// <summary>
		/// Its property is XmlIgnore, so it is persisted as DataContract XML text through
		/// QueryExpressionString.
		/// </summary>
		private QueryExpression _queryExpression;
		/// <summary>
		/// XmlSerializer text of a DataSet holding the query schema, rebuilt by SetRealTimeFields
		/// on every Save.
		/// </summary>
		private string _schemaString;
		/// <summary>
		/// Filled by HandleRegister from the connector's WebUrl, or from the setup default when
		/// that is empty.
		/// </summary>
		private string _callBackUrl;
		/// <summary>
		/// FetchXml produced by CrmQueryBuilderHelper from QueryText during Save.
		/// </summary>
		private string _fetchXml;
		private string _webUser;
		private string _webPass;
		private string _webDomain;
		private string _webConfig;
		/// <summary>
		/// Source of FilterAttributes; HandleDerivedSetup and ValidateImportDataSource create it as
		/// an empty list.
		/// </summary>
		private IList<MsCrm2011RealTimeDataSourceField> _fields;
		/// <summary>
		/// Passed to GetResultsFromQueryExpression when live rows are fetched; HandleDerivedSetup
		/// sets it to true.
		/// </summary>
		private bool _returnOptionSetsAsStrings;

		#endregion

		#region Public Properties

		/// <summary>
		/// Get/Set for property Organization
		/// </summary>
		[DataMember()]
		public virtual string Organization
		{
			get { return _organization; }
			set { _organization = value; }
		}

		[DataMember()]
		public virtual string OrganizationName
		{
			get { return _organizationName; }
			set { _organizationName = value; }
		}

		/// <summary>
		/// Get/Set for the query expression.
		/// </summary>
		[XmlIgnore()]
		public virtual QueryExpression QueryExpression
		{
			get { return _queryExpression; }
			set { _queryExpression = value; }
		}

		/// <summary>
		/// Get/Set for the FetchXml
		/// </summary>
		[DataMember()]
		public virtual string FetchXml
		{
			get { return _fetchXml; }
			set { _fetchXml = value; }
		}

		/// <summary>
		/// Get/Set for the cached schema for the query expression.
		/// </summary>
		[DataMember()]
		public virtual string SchemaString
		{
			get { return _schemaString; }
			set { _schemaString = value; }
		}

		/// <summary>
		/// Get/Set for the callback url the web service is registered against
		/// </summary>
		[DataMember()]
		public virtual string RealTimeCallBackUrl
		{
			get { return _callBackUrl; }
			set { _callBackUrl = value; }
		}

		/// <summary>
		/// Get/Set for the callback urls username
		/// </summary>
		[DataMember()]
		public virtual string WebUser
		{
			get { return _webUser; }
			set { _webUser = value; }
		}

		/// <summary>
		/// Get/Set for the callback urls password
		/// </summary>   
		[DataMember()]
		public virtual string WebPass
		{
			get { return _webPass; }
			set { _webPass = value; }
		}

		/// <summary>
		/// Get/Set for the callback urls domain
		/// </summary>
		[DataMember()]
		public virtual string WebDomain
		{
			get { return _webDomain; }
			set { _webDomain = value; }
		}

		/// <summary>
		/// Get/Set for the callback urls web config setting if it is hosted in IIS
		/// </summary>
		[DataMember()]
		public virtual string WebConfig
		{
			get { return _webConfig; }
			set { _webConfig = value; }
		}

		[DataMember()]
		public virtual bool ReturnOptionSetsAsStrings
		{
			get { return _returnOptionSetsAsStrings; }
			set { _returnOptionSetsAsStrings = value; }
		}

		/// <summary>
		/// Returns the serialised query expression.
		/// </summary>
		[XmlIgnore()]
		public virtual string QueryExpressionString
		{
			get
			{
				// A null expression gives an empty string, and a failed serialisation also gives
				// empty, so an empty result does not by itself show that there is no expression.
				if (_queryExpression != null)
				{
					return SerialiseQueryExpression(_queryExpression);
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				// An empty value leaves the current expression unchanged rather than clearing it.
				// Any other text must parse as a QueryExpression, or DeserialiseQueryExpression
				// throws.
				if (value != string.Empty)
				{
					_queryExpression = DeserialiseQueryExpression(value);
				}
			}
		}

		/// <summary>
		/// Returns the instance description this real time data source belongs to.
		/// </summary>
		[XmlIgnore()]
		public virtual string InstanceDescription
		{
			// A direct cast, so a ConnectorInstance of another type throws InvalidCastException.
			get { return ((MsCrm2011Instance)ConnectorInstance).Description; }
		}

		/// <summary>
		/// Returns the attributes specified as a comma seperated list
		/// </summary>
		public virtual string FilterAttributes
		{
			get
			{
				// With no fields the result is empty rather than a bare separator.
				if (_fields.Count == 0)
				{
					return string.Empty;
				}

				StringBuilder fields = new StringBuilder();

				foreach (MsCrm2011RealTimeDataSourceField f in _fields)
				{
					// A comma is written only once the builder already holds text, so fields name
					// and emailaddress1 give "name,emailaddress1" with no leading comma.
					fields.AppendFormat("{0}{1}", fields.Length != 0 ? "," : "", f.FieldName);
				}

				return fields.ToString();
			}
		}	   

		/// <summary>
		/// Get/Set for the MSCRM Real Time Datasource field collection.
		/// </summary>      
		[DataMember()]
		public virtual IList<MsCrm2011RealTimeDataSourceField> RealTimeDataSourceFields
		{
			get { return _fields; }
			set { _fields = value; }
		}
			
		public MsCrm2011Instance Instance
		{
			// Every CrmHelper call in this class goes through this cast.
			get { return (MsCrm2011Instance)ConnectorInstance; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Runs no setup, so every field keeps its language default.
		/// </summary>
		public MsCrm2011RealTimeDataSource(Engine.Map map) { }

		/// <summary>
		/// Sets only the organization and entity; the remaining state keeps language defaults.
		/// </summary>
		public MsCrm2011RealTimeDataSource(string organisation, string entity)
		{
			_organization = organisation;
			EntityTechnicalName = entity;
		}

		public MsCrm2011RealTimeDataSource()
		{
			HandleDerivedSetup();
		}

		#endregion

		#region Base Implementation


		public override void HandleDerivedSetup()
		{
			// Resets the query and identity fields to empty defaults before the base class resets
			// its own state. _fetchXml and the web settings are not touched here.
			_organization = string.Empty;

			_organizationName = string.Empty;

			_queryExpression = null;

			_schemaString = string.Empty;

			_callBackUrl = string.Empty;

			_fields = new List<MsCrm2011RealTimeDataSourceField>();

			_returnOptionSetsAsStrings = true;

			base.HandleDerivedSetup();
		}

		/// <summary>
		/// Ensures that all the required properties have been entered.
		/// </summary>
		/// <returns>True if all the required fields were entered correctly, otherwise false.</returns>
		public override bool CheckRequired()
		{
			// Fails on the first empty requirement, in this order: organization, then the base
			// class checks, then query text.
			if (_organization == string.Empty)
			{
				return false;
			}

			if (!base.CheckRequired())
			{
				return false;
			}

			if (QueryText == string.Empty)
			{
				return false;
			}

			return true;
		}

		public override bool Save()
		{
			// Refreshes FetchXml and SchemaString from the current QueryText before persisting. If
			// the CRM lookup throws, the exception propagates and base.Save is never reached.
			SetRealTimeFields();

			return base.Save();
		}

		/// <summary>
		/// Gets/Sets whether this datasource allows user created maps to modify its data.
		/// </summary>
		public override bool AllowModify
		{
			// User-created maps cannot write to this source.
			get { return false; }
		}

		public override bool AllowConnectionClose
		{
			get { return false; }
		}

		/// <summary>
		/// Gets/Sets whether this datasource is allowed to be ran locally.
		/// </summary>
		public override bool AllowLocal
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the data for this datasource.
		/// </summary>
		/// <returns>True if the data could be returned, otherwise false.</returns>
		public override bool BuildData(out DataTable table)
		{
			// Always reports true; a failure reaches the caller only as an exception from
			// CrmHelper.
			table = Instance.CrmHelper.GetResultsFromQueryExpression(Organization, QueryText, ReturnOptionSetsAsStrings);

			return true;
		}

		/// <summary>
		/// Gets the preview data for this datasource.
		/// </summary>
		/// <returns>True if the data could be returned, otherwise false.</returns>
		public override bool BuildDataPreview(out DataTable table)
		{			
			// The preview returns only the schema, with no rows.
			return BuildSchema(out table, QueryText);
		}

		public override void HandleRunComplete(DataTable data, DataTable errorTable)
		{
		}

		#endregion

		public override bool BuildSchema(out DataTable table, string queryString)
		{
			// A null or empty query string falls back to the stored QueryText. Both paths pass the
			// table through RoutineHelper.ReplaceInvalidColumnName, so column names match those
			// RunMaps copies.
			if (string.IsNullOrEmpty(queryString))
			{
				table = Instance.CrmHelper.GetSchema(_organization, QueryText);
				RoutineHelper.ReplaceInvalidColumnName(table);
			}
			else
			{
				table = Instance.CrmHelper.GetSchema(_organization, queryString);
				RoutineHelper.ReplaceInvalidColumnName(table);
			}

			return true;
		}

		public override string HandleDefaultQueryString()
		{
			base.HandleDefaultQueryString();

			if (string.IsNullOrEmpty(EntityTechnicalName))
			{
				return string.Empty;
			}

			// The id column name is the trimmed entity name with "id" appended, so an entity of "
			// contact " gives a condition on contactid.
			return base.HandleDefaultQueryString() + " WHERE " + EntityTechnicalName.Trim() + "id = '00000000-0000-0000-0000-000000000000'";			
		}

		public override IList<RunMapResponse> RunMaps(DataTable table, int operation, string tenantName, string jsonString, WebServiceActivityLog activity, WebServiceRequestLog request)
		{					
			// BuildSchema replaces this table; the empty one remains only if that call throws.
			DataTable sqlSchema = new DataTable();
			bool success = true;
			StringBuilder errorMessage = new StringBuilder();
			IList<RunMapResponse> response = new List<RunMapResponse>();

			try
			{
				// If the schema cannot be built, no map runs, but the error is still written to
				// the activity and request logs below.
				BuildSchema(out sqlSchema, string.Empty);
			}
			catch (Exception  ex)
			{
				success = false;
				errorMessage.Append(string.Format("Failed to build datatable for realtime datasource : {0} : {1}", EntityDescription, ex.Message));                
            }

			if (success)
			{
				// Adds every schema column that the event table lacks, as string columns, so maps
				// can read all columns even when the callback sent only some. Existing columns
				// keep their type and values.
				foreach (DataColumn column in sqlSchema.Columns)
				{
					if (!table.Columns.Contains(column.ColumnName))
					{
						table.Columns.Add(column.ColumnName);
					}
				}

				// Operation 1 runs the create links, 2 the update links and 3 the delete links.
				// Any other value runs no map and returns an empty list, while the logs record
				// success.
				if (operation == 1)
				{
					// Links run in ascending Sequence. A failed map does not stop the later ones,
					// and each link adds its own response entry.
					foreach (CreateRealTimeDataSourceMapLink link in LinkedMapsForCreate.OrderBy(o => o.Sequence))
					{
						DestinationBase responseObject = link.Map.Run(table);                       

						IList<KeyValuePair<string, string>> taskErrors = new List<KeyValuePair<string, string>>();

						// Each validation table adds one tenant and task pair to this map's
						// response.
						foreach (TaskSqlValidationTable errorTable in responseObject.Map.ValidationErrors)
						{
							taskErrors.Add(new KeyValuePair<string, string>(errorTable.TenantName, errorTable.TaskName));
						}

						// Status is Success when the run succeeded. Otherwise it is
						// ValidationError if the map reported validation tables, or Fail if it
						// reported none; for example, a failed run with two tables gives
						// ValidationError.
						response.Add(new RunMapResponse()
						{
							MapId = link.Map.Id,
							MapDescription = link.Map.MapDescription,
							RunNumber = responseObject.Map.RunNumber,
							Status = responseObject.Success == true ? RunMapStatus.Success : responseObject.Map.ValidationErrors.Count == 0 ? RunMapStatus.Fail : RunMapStatus.ValidationError,
							ValidationErrors = taskErrors
						});

						if (!responseObject.Success)
						{
							success = false;
							// Messages are separated by newlines, with none before the first, so
							// two failures give "Map (id1) : err1", a newline, then "Map (id2) :
							// err2".
							errorMessage.Append(string.Format("{0}Map ({1}) : {2}", errorMessage.Length > 0 ? Environment.NewLine : "", link.Map.Id, responseObject.LastError));
						}
					}
				}

				if (operation == 2)
				{
					// Same steps as the create branch, applied to the update links.
					foreach (UpdateRealTimeDataSourceMapLink link in LinkedMapsForUpdate.OrderBy(o => o.Sequence))
					{
						DestinationBase responseObject = link.Map.Run(table);

						IList<KeyValuePair<string, string>> taskErrors = new List<KeyValuePair<string, string>>();

						foreach (TaskSqlValidationTable errorTable in responseObject.Map.ValidationErrors)
						{
							taskErrors.Add(new KeyValuePair<string, string>(errorTable.TenantName, errorTable.TaskName));
						}

						response.Add(new RunMapResponse()
						{
							MapId = link.Map.Id,
							MapDescription = link.Map.MapDescription,
							RunNumber = responseObject.Map.RunNumber,
							Status = responseObject.Success == true ? RunMapStatus.Success : responseObject.Map.ValidationErrors.Count == 0 ? RunMapStatus.Fail : RunMapStatus.ValidationError,
							ValidationErrors = taskErrors
						});

						if (!responseObject.Success)
						{
							success = false;
							errorMessage.Append(string.Format("{0}Map ({1}) : {2}", errorMessage.Length > 0 ? Environment.NewLine : "", link.Map.Id, responseObject.LastError));
						}
					}
				}

				if (operation == 3)
				{
					// Same steps as the create branch, applied to the delete links.
					foreach (DeleteRealTimeDataSourceMapLink link in LinkedMapsForDelete.OrderBy(o => o.Sequence))
					{
						DestinationBase responseObject = link.Map.Run(table);

						IList<KeyValuePair<string, string>> taskErrors = new List<KeyValuePair<string, string>>();

						foreach (TaskSqlValidationTable errorTable in responseObject.Map.ValidationErrors)
						{
							taskErrors.Add(new KeyValuePair<string, string>(errorTable.TenantName, errorTable.TaskName));
						}

						response.Add(new RunMapResponse()
						{
							MapId = link.Map.Id,
							MapDescription = link.Map.MapDescription,
							RunNumber = responseObject.Map.RunNumber,
							Status = responseObject.Success == true ? RunMapStatus.Success : responseObject.Map.ValidationErrors.Count == 0 ? RunMapStatus.Fail : RunMapStatus.ValidationError,
							ValidationErrors = taskErrors
						});

						if (!responseObject.Success)
						{
							success = false;
							errorMessage.Append(string.Format("{0}Map ({1}) : {2}", errorMessage.Length > 0 ? Environment.NewLine : "", link.Map.Id, responseObject.LastError));
						}
					}
				}
			}

			// Both logs receive the same outcome: success only if the schema was built and every
			// map that ran succeeded.
			if (activity != null)
			{
				activity.Successful = success;
				activity.ErrorMessage = errorMessage.ToString();
				activity.Save();
			}

			if (request != null)
			{
				request.Successful = success;
				request.ErrorMessage = errorMessage.ToString();
				request.Save();
			}					
			
			return response;
		}

		public override void SetQueryBuilder(QueryBuilder queryBuilder)
		{
			// CrmHelper sets up the builder for this organization before the field provider and
			// the SQL syntax provider are attached below.
			Instance.CrmHelper.SetQueryBuilder(_organization, queryBuilder);

			queryBuilder.MapDetails = string.Format("CRM Real Time Data Source for :{0}", this.EntityDescription);

			// Setup the metadata provider.
			EventMetadataProvider eventProvider = new EventMetadataProvider();
			// The builder's field requests go to QueryBuilderGetFields, which asks CrmHelper for
			// the attributes of the requested entity in this organization.
			eventProvider.GetFields += new GetFieldNamesEventHandler(this.QueryBuilderGetFields);

			// Finally attach the provider.
			queryBuilder.MetadataProvider = eventProvider;

			// Setup the SQL syntax provider.
			queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();		
		}

		public override bool RequiredForModify()
		{
			return false;
		}

		public override void ValidateImportDataSource(bool isImport)
		{
			// An imported source may arrive with no field list; an empty list lets
			// FilterAttributes return an empty string.
			if (_fields == null)
				_fields = new List<MsCrm2011RealTimeDataSourceField>();
		}

		public override void ValidateExportDataSource()
		{			
		}

		public override List<InvalidTenant> ValidateDataSource()
		{
			MsCrm2011Connector connector = Connector as MsCrm2011Connector;
			// An empty organization on the connector stops the import with an exception instead of
			// returning a tenant list.
			if (string.IsNullOrEmpty(connector.Organization))
			{
				throw new Exception("The Microsoft Dynamics CRM connector has not been set up. \n"
					+ "The real time data source for " + EntityDescription + "(" + EntityTechnicalName + ") will not be imported");
			}
			
			List<InvalidTenant> invalidTenants = new List<InvalidTenant>();
			try
			{
				// The source is valid as soon as any row's DisplayName exactly equals the stored
				// OrganizationName, and an empty list is returned. The comparison is
				// case-sensitive, and exceptions reach the caller.
				DataTable organisationTable = Instance.CrmHelper.GetOrganizationsDataTable();
				if (organisationTable != null)
				{
					foreach (DataRow dr in organisationTable.Rows)
					{
						if (dr["DisplayName"].ToString() == OrganizationName)
						{
							return invalidTenants;
						}
					}
				}				

			}
			catch (Exception) { throw; }

			//If we get here, then we need to reassign organization
			invalidTenants.Add(
				new InvalidTenant { Name = Organization, TechnicalName = Organization, TenantType = typeof(MsCrm2011Tenant).ToString(), Server = connector.ServerAndPort }
			);

			// Reached when no display name matched or the table was null. The single invalid
			// tenant uses Organization as both its name and technical name, along with the
			// connector's ServerAndPort.
			return invalidTenants;
		}

		public override IList<TenantBase> GetDataSourceTenants()
		{
			// Reports exactly one tenant, built from the stored organization and the connector's
			// server.
			return new List<TenantBase>
			{
				new MsCrm2011Tenant
					{
						Name = Organization, 
						TechnicalName = Organization,
						ServerName = ((MsCrm2011Connector)Connector).ServerAndPort
					}
			};
		}

		public override string GetDataSourceDetails()
		{
			// Uses the display name, for example "Organization: Sales", a newline, then "Entity:
			// Account".
			return "Organization: " + OrganizationName + Environment.NewLine + "Entity: " + EntityDescription;
		}

		public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
		{
			// Each tenant overwrites Organization in turn, so with several entries the last
			// NewTechnicalName wins. OrganizationName is not changed here.
			foreach (InvalidTenant tenant in tenants)
			{
				Organization = tenant.NewTechnicalName;
			}
		}

		public override void UpdateDataSource(List<ImportMapping> mapping)
		{
			// Mappings apply in order against the current value, so a chain A to B followed by B
			// to C ends at C.
			foreach (var map in mapping)
			{
				if (Organization == map.SourceTenant)
				{
					Organization = map.TargetTenant;
				}		
			}
		}

		public override void UpdateDataSource(InvalidImportObject invalidImportObject)
		{
			UpdateDataSourceTenants(invalidImportObject.InvalidTenants);
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// This source provides no JSON form and no detail URL.
		/// </summary>
		public override string GetDataSourceJson()
		{
			return string.Empty;
		}

		public override string GetDataSourceDetailUrl()
		{
			return string.Empty;
		}

		public override void UpdateDataSourceJson(string source)
		{
			
		}

		public override bool HandleRegister(bool silent)
		{
			try
			{
				// Registration needs a callback URL from either the connector or the setup
				// defaults. With neither, it returns false before any CRM call.
				if (string.IsNullOrEmpty(((MsCrm2011Connector)Connector).WebUrl) && string.IsNullOrEmpty(SessionFactory.GetSetup().DefaultWebServiceUrl))
				{
					if(!silent)
						MessageHelper.Show("Please enter a Web Service URL before registering a real time data source.", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}

				// Each web setting uses the connector's value, or the matching setup default when
				// the connector's value is null or empty.
				RealTimeCallBackUrl = string.IsNullOrEmpty(((MsCrm2011Connector)Connector).WebUrl) ? SessionFactory.GetSetup().DefaultWebServiceUrl : ((MsCrm2011Connector)Connector).WebUrl;				
				WebUser = string.IsNullOrEmpty(((MsCrm2011Connector)Connector).WebUsername) ? SessionFactory.GetSetup().DefaultWebServiceUser : ((MsCrm2011Connector)Connector).WebUsername;
				WebPass = string.IsNullOrEmpty(((MsCrm2011Connector)Connector).WebPassword) ? SessionFactory.GetSetup().DefaultWebServicePass : ((MsCrm2011Connector)Connector).WebPassword;
				WebDomain = string.IsNullOrEmpty(((MsCrm2011Connector)Connector).WebDomain) ? SessionFactory.GetSetup().DefaultWebServiceDomain : ((MsCrm2011Connector)Connector).WebDomain;
				// A URL ending in "svc", in any case, also copies the client binding config stored
				// under this connector's type name. When none is stored, a new binding's
				// ClientBindingConfig is used.
				if (RealTimeCallBackUrl.ToLower().EndsWith("svc"))
				{
					WebServiceBinding binding = EntityBase.Get<WebServiceBinding>(this.Connector.GetType().ToString()) ?? new WebServiceBinding();
					WebConfig = binding.ClientBindingConfig;
				}

				// CrmHelper receives the whole data source, including the callback settings just
				// filled in. Registered is read right after this call to choose the message.
				Instance.CrmHelper.RegisterDataSource(this);				
				
				// Only a registration that is both successful and not silent is saved here; this
				// method never saves a silent registration.
				if (Registered && !silent)
				{
					MessageHelper.Show(119, MessageBoxButtons.OK, MessageBoxIcon.Information);
					base.Save();
				}
				else
					if (!silent)
					  MessageHelper.Show(120, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				// Messages appear only when not silent. Every path except the missing-URL check
				// returns true, including this one.
				if (!silent)
					MessageHelper.Show(348, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
			}
			return true;
		}

		public override bool HandleUnRegisterAll()
		{
			// Always returns true; an exception from CrmHelper reaches the caller.
			Instance.CrmHelper.DeRegisterAllPluginAssemblies();

			return true;
		}

		public override List<GridColumn> GetRealTimeListDisplayColumns()
		{
			List<GridColumn> gridColumns = new List<GridColumn>();

			// Each column's VisibleIndex is the list count when it is created, so positions run
			// from 0 in order. With instances allowed, Instance is 0 and Registered is 6;
			// otherwise Registered is 5.
			if (((MsCrm2011Connector)Connector).AllowInstances)
			{
				gridColumns.Add(new GridColumn()
				{
					FieldName = "InstanceName",
					Name = "InstanceName",
					Caption = "Instance",
					VisibleIndex = gridColumns.Count,
					OptionsColumn = { AllowEdit = false }
				});
			}
			
			gridColumns.Add(new GridColumn()
			{
				FieldName = "OrganizationName",
				Name = "OrganizationName",
				Caption = "Organization Name",
				VisibleIndex = gridColumns.Count,
				OptionsColumn = { AllowEdit = false }
			});

			gridColumns.Add(new GridColumn()
			{
				FieldName = "Organization",
				Name = "Organization",
				Caption = "Organization ID",
				VisibleIndex = gridColumns.Count,
				OptionsColumn = { AllowEdit = false }
			});

			gridColumns.Add(new GridColumn()
			{
				FieldName = "EntityTechnicalName",
				Name = "EntityTechnicalName",
				Caption = "Entity Technical Name",
				VisibleIndex = gridColumns.Count,
				OptionsColumn = { AllowEdit = false }
			});

			gridColumns.Add(new GridColumn()
			{
				FieldName = "EntityDescription",
				Name = "EntityDescription",
				Caption = "Entity Description",
				VisibleIndex = gridColumns.Count,
				OptionsColumn = { AllowEdit = false }
			});
			
			// The Links header is right-aligned. Registered appears as a check box, read-only like
			// every other column, with a centered header.
			gridColumns.Add(new GridColumn()
			{
				FieldName = "Links",
				Name = "Links",
				Caption = "Links",
				VisibleIndex = gridColumns.Count,
				OptionsColumn = { AllowEdit = false },
				AppearanceHeader = { TextOptions = { HAlignment = HorzAlignment.Far }, Options = { UseTextOptions = true } }
			});

			gridColumns.Add(new GridColumn()
			{
				FieldName = "Registered",
				Name = "Registered",
				Caption = "Registered",
				VisibleIndex = gridColumns.Count,
				OptionsColumn = { AllowEdit = false },
				ColumnEdit = new RepositoryItemCheckEdit(),
				AppearanceHeader = { TextOptions = { HAlignment = HorzAlignment.Center}, Options = { UseTextOptions = true } }
			});

			return gridColumns;
		}

		public override bool AllowDeletes()
		{
			return false;
		}

		public override bool AllowShowLog { get { return false; } }

		public override IList<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
		{
			// HQL query that selects the associations whose RealTimeDataSourceId equals this
			// source's Id.
			return EntityBase.GetByQuery<RealTimeDataSourceAssociationBase>("from MsCrm2011RealTimeDataSourceAssociation where RealTimeDataSourceId = '" + this.Id + "'");
		}
		
		public override void UpdateRealTimeDataSourceTenants(List<ImportMapping> mappings)
		{
			// Like UpdateDataSource, but it also looks up the display name again. An exception on
			// one mapping is caught so the rest still run, and Organization may already be changed
			// when the name lookup throws.
			foreach (var map in mappings)
			{
				try
				{
					if (Organization == map.SourceTenant)
					{
						Organization = map.TargetTenant;

						OrganizationName = Instance.CrmHelper.GetOrganizationName(Organization);
					}
				}
				catch { }
			}
		}

		public override void UpdateRealTimeDataSourceTenants(InvalidImportObject invalidImportObject)
		{
			// Matches on the old technical name, applies the new one and refreshes the display
			// name the same way.
			foreach (var map in invalidImportObject.InvalidTenants)
			{
				try
				{
					if (Organization == map.TechnicalName)
					{
						Organization = map.NewTechnicalName;

						OrganizationName = Instance.CrmHelper.GetOrganizationName(Organization);
					}
				}
				catch { }
			}
		}

		public override void ValidateRealTimeDataSourceIdentifiers()
		{
			// Looks for stored sources with the same organization, entity description and
			// technical name. The first match is updated, or a new source is created when none
			// exists.
			IList<MsCrm2011RealTimeDataSource> instances
				= EntityBase.GetList<MsCrm2011RealTimeDataSource>().Where(o => o.Organization == Organization && o.EntityDescription == EntityDescription && o.EntityTechnicalName == EntityTechnicalName).ToList();

			MsCrm2011RealTimeDataSource mapping;
			if (instances.Count == 0)
			{
				mapping = new MsCrm2011RealTimeDataSource();
			}
			else
			{
				mapping = instances[0];
			}

			// Copies the identity and query values onto the target before saving. Save runs
			// SetRealTimeFields, which rebuilds SchemaString and FetchXml from QueryText, so the
			// SchemaString copied here is replaced.
			mapping.EntityDescription = EntityDescription;
			mapping.EntityTechnicalName = EntityTechnicalName;
			mapping.QueryExpression = QueryExpression;
			mapping.Organization = Organization;
			// The display name is looked up from CRM rather than copied from this source.
			mapping.OrganizationName = Instance.CrmHelper.GetOrganizationName(Organization);		    
			mapping.SchemaString = SchemaString;
			mapping.QueryText = QueryText;
			mapping.Save();
		}

		public override TreeNode ImportNode(TreeNode node, RealTimeDataSourceBase dataSource)
		{
			bool found = false;

			for (int x = 0; x < node.Nodes.Count; x++)
			{
				// Because && binds tighter than ||, a child matches either on a non-empty display
				// name or on the technical organization. Every matching child gets its own entry
				// node.
				if (node.Nodes[x].Text == OrganizationName && OrganizationName != "" || node.Nodes[x].Text == Organization)
				{
					TreeNode childNode = new TreeNode(EntityDescription);

					childNode.Tag = dataSource;

					node.Nodes[x].Nodes.Add(childNode);

					found = true;
				}
			}

			// With no match, a new organization node is added, labelled with the display name or
			// with the technical value when the name is empty, and the entry goes beneath it.
			if (!found)
			{
				TreeNode conn;
				if (OrganizationName != "")
				{
					conn = new TreeNode(OrganizationName);
				}
				else
				{
					conn = new TreeNode(Organization);
				}

				TreeNode source = new TreeNode(EntityDescription);

				source.Tag = dataSource;

				conn.Nodes.Add(source);

				node.Nodes.Add(conn);
			}

			return node;
		}

		public override void ImportNode(DevExpress.XtraTreeList.TreeList treeList, TreeListNode node, RealTimeDataSourceBase dataSource)
		{
			bool found = false;

			for (int x = 0; x < node.Nodes.Count; x++)
			{
				// Reads the label from the column named treeListColumn1; the matching rule is the
				// same as in the TreeNode overload.
				string text = node.Nodes[x].GetValue("treeListColumn1").ToString();

				if (text == OrganizationName && OrganizationName != "" || text == Organization)
				{
					TreeListNode childNode = treeList.AppendNode(new object[] { EntityDescription }, node.Nodes[x]);
					childNode.Tag = dataSource;

					found = true;
				}
			}

			// With no match, a new organization node is appended under the given node, with the
			// entry beneath it, labelled as in the TreeNode overload.
			if (!found)
			{
				TreeListNode conn;
				if (OrganizationName != "")
				{
					conn = treeList.AppendNode(new object[] { OrganizationName }, node);
				}
				else
				{
					conn = treeList.AppendNode(new object[] { Organization }, node);
				}

				TreeListNode source = treeList.AppendNode(new object[] { EntityDescription }, conn);
				source.Tag = dataSource;
			}
		}

		public override string ExportFileName()
		{
			// For example, Sales and Account give "Sales_Account".
			return OrganizationName + "_" + EntityDescription;
		}

		#region Query Builder Event Handlers

		/// <summary>
		/// Event handler responsible for supplying the query builder with table details.
		/// </summary>
		/// <param name="metadataprovider">The active metadata provider.</param>
		/// <param name="metadataobject">The metadata object containing information about the table.</param>
		private void QueryBuilderGetFields(BaseMetadataProvider metadataprovider, MetadataObject metadataobject)
		{
			// The requested table's QualifiedName serves as the entity name for the attribute
			// lookup, and the returned rows fill the builder's field list.
			DataTable attributes = Instance.CrmHelper.GetAttributesDataTable(_organization, metadataobject.FullName.QualifiedName);

			CrmQueryBuilderHelper.FillMetaDataTable(metadataobject, attributes);
		}

		#endregion

		#region Private Methods


		/// <summary>
		/// Serialises the given query expression.
		/// </summary>
		/// <param name="expression"></param>
		/// <returns></returns>
		private string SerialiseQueryExpression(QueryExpression expression)
		{
			try
			{
				// Serialises with the runtime type of the expression.
				DataContractSerializer serialiser = new DataContractSerializer(expression.GetType());

				MemoryStream memStream = new MemoryStream();

				serialiser.WriteObject(memStream, expression);

				// Reset the position.
				memStream.Seek(0, SeekOrigin.Begin);

				StreamReader reader = new StreamReader(memStream);

				return reader.ReadToEnd();
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Deserialises the given xml string into a query expression. It is important that the string is
		/// actually a representation of a query expression.
		/// </summary>
		/// <param name="xml"></param>
		/// <returns></returns>
		private QueryExpression DeserialiseQueryExpression(string xml)
		{
			DataContractSerializer serialiser = new DataContractSerializer(typeof(QueryExpression));

			// Errors are not caught, so text that does not parse makes the QueryExpressionString
			// setter throw.
			MemoryStream memStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml));

			return (QueryExpression)serialiser.ReadObject(memStream);
		}

		private void SetRealTimeFields()
		{
			// The helper is built from the organization, QueryText and the organization's service
			// URL, and supplies both the FetchXml and the schema table.
			var helper = new CrmQueryBuilderHelper(Organization, QueryText, Instance.CrmHelper.GetServiceUrl(Organization), Instance.CrmHelper);
			_fetchXml = helper.FetchXml;
			DataSet ds = new DataSet();
			ds.Tables.Add(helper.GetSchema());
			// Wrapping the table in a DataSet lets XmlSerializer write it; the resulting XML
			// becomes SchemaString.
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(DataSet));
			StringWriter sw = new StringWriter();

			xmlSerializer.Serialize(sw, ds);
			_schemaString = sw.ToString();
		}
		#endregion
	}

	#endregion
}
