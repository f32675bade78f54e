/*
 * Reads changed records of one CRM object for a map through a per-object change table and per-map
 * insert, update and delete triggers kept in the service. The QueryText setter and CheckRequired
 * first make sure the change table exists. The setter translates the SQL text into the service
 * query language only while UpdateSoql is set, and SetQueryBuilder raises that flag. BuildData,
 * BuildDataPreview and BuildSchema all run the stored translation after replacing runtime variable
 * names with their values, and GetData creates the change table first if it is missing.
 * HandleFinalization rebuilds the triggers on save, UpdateSource marks records processed after a
 * successful run, and the maintenance overrides purge old change records and tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	/// <summary>
	/// Change rows link to records through Link__c and are filtered by Map__c and Processed__c, as
	/// the default query built in HandleDefaultQueryString shows.
	/// </summary>
	[DataSource("SalesForce Change Data Source", true, false, false, "salesforce_ch_source.png")]
	[DataContract]
	public class SalesForceChangeDataSource : ChangeDataSourceBase
	{
		#region Private Properties

		/// <summary>
		/// Name of the tracked CRM object; GetChangeTableName derives the change table name from
		/// it.
		/// </summary>
		private string _sObject;
		/// <summary>
		/// Created on first read of the SoqlHelper property, then reused.
		/// </summary>
		[XmlIgnore]
		private SoqlHelper _soqlHelper;
		/// <summary>
		/// Last successful translation of QueryText, emptied when parsing fails; this, not
		/// QueryText, is what the Build methods run.
		/// </summary>
		private string _parsedSFQuery;

		#endregion

		#region Public Properties

		[DataMember]
		public string SObject
		{
			get { return _sObject; }
			set
			{
				_sObject = value;
			}
		}


		/// <summary>
		/// Passed unchanged to every CreateChangeTrigger call in CreateTriggers.
		/// </summary>
		[DataMember]
		public virtual string FilterFields { get; set; }

		/// <summary>
		/// Gates translation in the QueryText setter: a successful parse resets it to false, so
		/// each SetQueryBuilder call allows one translation.
		/// </summary>
		public bool UpdateSoql;

		[DataMember]
		public string ParsedSFQuery
		{
			get { return _parsedSFQuery; }
			set
			{
				_parsedSFQuery = value;
			}
		}

		public SoqlHelper SoqlHelper
		{
			get { return _soqlHelper ?? (_soqlHelper = new SoqlHelper(_connector)); }
		}

		public override string QueryText
		{
			get
			{
				return base.QueryText;
			}
			set
			{
				// Assigning identical text skips the table check and the parse.
				if (value == base.QueryText) return;

				base.QueryText = value;

				// With the flag down the new text is stored, but ParsedSFQuery keeps its previous
				// translation.
				if (!UpdateSoql) return;

				if (string.IsNullOrEmpty(SObject)) return;

				string error;
				// If the change table cannot be ensured, QueryText holds the new text while
				// ParsedSFQuery keeps the old translation.
				if (!CreateChangeTable(out error))
				{
					XtraMessageBox.Show("Error creating change table", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Line breaks become spaces so a multi-line query parses as one line; "SELECT
				// Id\r\nFROM T" becomes "SELECT Id  FROM T".
				var result = SoqlHelper.ParseSql(base.QueryText.Replace("\n", " ").Replace("\r", " "), out error);
				// Any non-empty error counts as failure; UpdateSoql stays true, so the next
				// different text is parsed again.
				if (error != string.Empty)
				{
					_parsedSFQuery = string.Empty;
					XtraMessageBox.Show("Error parsing Sql query : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				_parsedSFQuery = result;
				UpdateSoql = false;
			}
		}

		public SFHelper Help
		{
			// Read through _connector each time, so it requires Connector to be a
			// SalesForceConnector.
			get { return _connector.Help; }
		}

		#endregion

		#region Constructors

		public SalesForceChangeDataSource()
		{
		}

		public SalesForceChangeDataSource(Map map)
		{
			Map = map;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Besides requiring an object name, this creates the change table if it is missing, so a
		/// required-field check changes the service.
		/// </summary>
		public override bool CheckRequired()
		{
			if (string.IsNullOrEmpty(SObject))
				return false;

			string error;

			if (!CreateChangeTable(out error))
			{
				XtraMessageBox.Show("Error creating change table", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// PreviewCount is set after the base setup so that 10 wins over anything the base assigns.
		/// </summary>
		public override void HandleDerivedSetup()
		{
			_parsedSFQuery = string.Empty;
			_sObject = string.Empty;
			UpdateSoql = false;
			FilterFields = string.Empty;
			base.HandleDerivedSetup();
			PreviewCount = 10;
		}

		public override bool AllowModify { get { return true; } }
		public override bool AllowConnectionClose { get { return true; } }
		public override bool AllowLocal { get { return false; } }

		/// <summary>
		/// Runs the stored translation; when GetData fails it shows a message and returns null, and
		/// that null is passed out with true.
		/// </summary>
		public override bool BuildData(out DataTable table)
		{
			var queryString = QueryStringCustomLogic(_parsedSFQuery);

			table = GetData(queryString, false, 0);
			return true;
		}

		public override bool BuildDataPreview(out DataTable table)
		{
			var queryString = QueryStringCustomLogic(_parsedSFQuery);
			table = GetData(queryString, true, PreviewCount);
			return true;
		}

		public override void HandleRunComplete(DataTable data, DataTable errorTable)
		{
		}

		/// <summary>
		/// The queryString argument is overwritten, so the schema comes from running the full
		/// translated query without a row limit.
		/// </summary>
		public override bool BuildSchema(out DataTable table, string queryString)
		{
			queryString = QueryStringCustomLogic(_parsedSFQuery);
			table = GetData(queryString, false, 0);
			return true;
		}

		public override string QueryStringCustomLogic(string query)
		{
			// Replaces each runtime variable name with its value, longest name first; a variable GV_DAYS
			// valued 7 turns "> GV_DAYS" into "> 7".
			return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
		}

		public override void SetQueryBuilder(QueryBuilder queryBuilder)
		{
			try
			{
				// Brackets Case only where it is followed by a space or a dot, since CASE is also
				// an SQL keyword; " from Case where" becomes " from [Case] where".
				base.QueryText = base.QueryText.Replace(" Case ", " [Case] ").Replace(" Case.", " [Case].");
				// Raised so the next query text the builder assigns gets translated.
				UpdateSoql = true;
				Help.SetQueryBuilder(queryBuilder);
				Help.SetQueryBuilderObjects(base.QueryText);

				// The builder asks QueryBuilderGetFields for field lists on demand.
				var dsp = new EventMetadataProvider();
				dsp.GetFields += QueryBuilderGetFields;
				queryBuilder.MetadataProvider = dsp;

				queryBuilder.LinkOptions.LinkManipulations = LinkManipulations.AllowAll;
			}
			catch
			{
				// Any exception from the helper or builder setup ends here, leaving MapDetails
				// unset.
				XtraMessageBox.Show("Could not connect to SalesForce", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
		}

		public override bool ValidateQueryString()
		{
			return true;
		}

		/// <summary>
		/// Selects every entity field plus the change table's sequence and action columns, joined
		/// on Link__c to the entity Id and limited to unprocessed rows for this map; the WHERE
		/// subquery repeats that filter. Fields come from EntityTechnicalName, while the change
		/// table name comes from SObject.
		/// </summary>
		public override string HandleDefaultQueryString()
		{
			string error;
			var sobject = Help.GetSFObjectByName(EntityTechnicalName, out error);
			var fields = new StringBuilder();
			foreach (var field in sobject.fields)
			{
				// The separator precedes every field except the first, so fields Id and Name on
				// entity T give "T.Id, T.Name".
				fields.AppendFormat("{0}{1}.{2}", fields.Length > 0 ? ", " : "", EntityTechnicalName, field.name);
			}
			var sql = new StringBuilder();
			sql.AppendFormat("SELECT {4}, [{3}].{1}, [{3}].{2} FROM [{0}] ", 
				EntityTechnicalName, 
				Help.LANLERA_CHANGE_DATASOURCE_SEQUENCE, 
				Help.LANLERA_CHANGE_DATASOURCE_ACTION, 
				Help.GetChangeTableName(SObject),
				fields.ToString());

			sql.AppendFormat("INNER JOIN [{0}] on [{1}].Id = [{0}].Link__c and [{0}].Processed__c = false and [{0}].Map__c = '{2}' ",
				Help.GetChangeTableName(SObject),
				EntityTechnicalName,
				Map.Id);

			sql.AppendFormat("WHERE [{0}].Id in (SELECT Link__c from [{1}] where Map__c = '{2}' and Processed__c = false) ",
				EntityTechnicalName,
				Help.GetChangeTableName(SObject), 
				Map.Id);

			return sql.ToString();
		}

		public override bool RequiredForModify()
		{
			// Not this class's CheckRequired, so no change table is created here; it needs a
			// non-empty translation.
			return !string.IsNullOrEmpty(_parsedSFQuery);
		}

		public override void ValidateImportDataSource(bool isImport)
		{
		}

		public override void ValidateExportDataSource()
		{
		}

		public override List<InvalidTenant> ValidateDataSource()
		{
			return new List<InvalidTenant>();
		}

		public override string GetDataSourceDetails()
		{
			return string.Empty;
		}

		public override void UpdateDataSource(List<ImportMapping> mapping)
		{
		}

		public override void UpdateDataSource(InvalidImportObject invalidImportObject)
		{
		}

		/// <summary>
		/// Triggers are always deleted and then recreated, so changes to ForCreate, ForUpdate,
		/// ForDelete or FilterFields take effect. After Delete disables the source,
		/// CreateTriggers adds none. A failed step is reported, and the next step still runs.
		/// </summary>
		public override void HandleFinalization(FinalizationEvent finalizationEvent)
		{
			if (finalizationEvent == FinalizationEvent.Delete)
			{
				Enabled = false;
			}
			string error;

			if (!DeleteTriggers(out error))
			{
				XtraMessageBox.Show("Failed to delete change table triggers : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			if (!CreateChangeTable(out error))
			{
				XtraMessageBox.Show("Error creating change table : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			if (!CreateTriggers(out error))
			{
				XtraMessageBox.Show("Error creating change table triggers : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		public override string GetDataSourceJson()
		{
			var jsonSerializer = new JavaScriptSerializer();
			return jsonSerializer.Serialize(new Online.SalesForceChangeDataSourceModel(this));
		}

		public override string GetDataSourceDetailUrl()
		{
			return "../../SalesForce/SFChangeDataSource";
		}

		public override void UpdateDataSourceJson(string source)
		{
		}

		public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
		{
			IList<MapVariable> mapVariables = new List<MapVariable>();
			// A global variable counts as used when its name appears in the query text; its
			// current value is copied onto the new MapVariable.
			foreach (var globalVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
			{
				if (ScSystemHelper.IsValueInScript(globalVariable.Name, QueryText))
				{
					mapVariables.Add(new MapVariable(globalVariable, Map) { Value = globalVariable.Value });
				}
			}
			return mapVariables;
		}

		public override string KeyUpdateField()
		{
			// Names the change-table sequence column as the key field.
			return Help.LANLERA_CHANGE_DATASOURCE_SEQUENCE;
		}

		public override bool AllowShowLog { get { return false; } }

		public override bool EnableMaintenance { get { return true; } }
		public override bool EnableRemoveChangeTableMaintenance { get { return true; } }

		public override bool HandleProcessedChangesMaintenance(int days)
		{
			string error;
			// Map.Id is trimmed before use, the helper's error is not examined, and true is
			// returned in every case.
			Help.RemoveProcessedChangeRecords(Map.Id.Trim(), EntityTechnicalName, days, out error);
			return true;
		}

		public override bool HandleUnProcessedChangesMaintenance(int days)
		{
			string error;
			Help.RemoveUnProcessedChangeRecords(Map.Id.Trim(), EntityTechnicalName, days, out error);
			return true;
		}

		/// <summary>
		/// Delegates removal of old change tables and triggers to the helper and always returns
		/// true.
		/// </summary>
		public override bool HandleChangeTableMaintenance()
		{
			var error = string.Empty;

			Help.RemoveOldChangeTablesAndTriggers(out error);

			return true;
		}

		public override void UpdateSource(bool isSuccessful, string value)
		{
			// Only a successful run marks change records processed, so the others still match
			// Processed__c = false in the next run's query.
			if (!isSuccessful) return;
			string error;
			Help.UpdateChangeDataSourceProcessedFlag(value, out error, SObject);
		}

		public override void ValidateCopiedDataSource(string oldId, string newId)
		{
			// Replaces the old map id only where it is quoted, as in Map__c = 'old', then saves so
			// triggers are recreated for the new map id.
			base.QueryText = base.QueryText.Replace("'" + oldId + "'", "'" + newId + "'");
			HandleFinalization(FinalizationEvent.Save);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Ensures the change table exists, creating it with the connector's selected security
		/// profiles, before querying; each failure shows a message and returns null.
		/// </summary>
		private DataTable GetData(string queryString, bool isPreview, int previewCount)
		{
			string error;
			if (!Help.TableExists(Help.GetChangeTableName(SObject), out error))
			{
				if (error != string.Empty)
				{
					XtraMessageBox.Show(error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
				if (!Help.CreateChangeTable(Help.GetChangeTableName(SObject), SObject, out error, ((SalesForceConnector)Connector).SecurityProfiles.Where(t => t.Selected).ToList()))
				{
					XtraMessageBox.Show("Failed to create the SalesForce change table : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
			}
			var result = Help.GetSalesForceData(queryString, isPreview, previewCount, SObject, out error);
			// An unnamed result table is named DATA.
			if (string.IsNullOrEmpty(result.TableName))
				result.TableName = "DATA";
			if (error != string.Empty)
			{
				XtraMessageBox.Show("Failed to retrieve the SalesForce change table : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			return result;
		}

		/// <summary>
		/// Returns true with an empty error when the table already exists or was just created;
		/// after creating one it clears the helper cache.
		/// </summary>
		public bool CreateChangeTable(out string error)
		{
			// TableExists returning false with an empty error means the table is missing; a
			// non-empty error means the check itself failed.
			if (!Help.TableExists(Help.GetChangeTableName(SObject), out error))
			{
				if (error != string.Empty)
				{
					XtraMessageBox.Show("Error checking change table existence : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				if (!Help.CreateChangeTable(Help.GetChangeTableName(SObject), SObject, out error, ((SalesForceConnector)Connector).SecurityProfiles.Where(t => t.Selected).ToList()))
				{
					XtraMessageBox.Show("Failed to create the change table : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				Help.ClearCache(true);
			}
			error = string.Empty;

			return true;
		}

		private enum TriggerEvent
		{
			Create,
			Update,
			Delete
		}

		/// <summary>
		/// Checks and deletes the insert, update and delete triggers for this map and object
		/// independently, so one failure doesn't stop the others.
		/// </summary>
		private bool DeleteTriggers(out string error)
		{
			string temp;
			var result = new StringBuilder();
			var isSuccessful = true;
			if (Help.ChangeTriggerExists(Map.Id, SObject, "insert", out temp))
			{
				if (!Help.DeleteChangeTrigger(Map.Id, SObject, "insert", out temp))
				{
					// The leading separator is empty for the first message and a new line after
					// it, so two failures read as two lines.
					result.AppendFormat("{0}Failed to delete insert trigger : " + temp, result.Length == 0 ? "" : Environment.NewLine);
					isSuccessful = false;
				}
			}
			if (Help.ChangeTriggerExists(Map.Id, SObject, "update", out error))
			{
				if (!Help.DeleteChangeTrigger(Map.Id, SObject, "update", out temp))
				{
					result.AppendFormat("{0}Failed to delete update trigger : " + temp, result.Length == 0 ? "" : Environment.NewLine);
					isSuccessful = false;
				}
			}
			if (Help.ChangeTriggerExists(Map.Id, SObject, "delete", out error))
			{
				if (!Help.DeleteChangeTrigger(Map.Id, SObject, "delete", out temp))
				{
					result.AppendFormat("{0}Failed to delete delete trigger : " + temp, result.Length == 0 ? "" : Environment.NewLine);
					isSuccessful = false;
				}
			}
			error = result.ToString();
			return isSuccessful;
		}

		/// <summary>
		/// Succeeds without changes when the source is disabled. For each enabled event it creates
		/// a trigger only if the existence check returns false with an empty error; a non-empty
		/// error from that check counts as failure.
		/// </summary>
		private bool CreateTriggers(out string error)
		{
			var temp = string.Empty;
			var result = new StringBuilder();
			var isSuccessful = true;
			if (Enabled)
			{
				if (ForCreate)
				{
					if (!Help.ChangeTriggerExists(Map.Id, SObject, "insert", out temp))
					{
						if (temp == string.Empty)
						{
							if (!Help.CreateChangeTrigger(Map.Id, SObject, "insert", this.FilterFields, out temp))
							{
								result.AppendFormat("{0}Failed to create insert trigger : " + temp, result.Length == 0 ? "" : Environment.NewLine);
								isSuccessful = false;
							}
						}
						else
						{
							result.AppendFormat("{0}Failed to determine if insert trigger exists: " + temp, result.Length == 0 ? "" : Environment.NewLine);
							isSuccessful = false;
						}
					}
				}
				if (ForUpdate)
				{
					if (!Help.ChangeTriggerExists(Map.Id, SObject, "update", out temp))
					{
						if (temp == string.Empty)
						{
							if (!Help.CreateChangeTrigger(Map.Id, SObject, "update", this.FilterFields, out temp))
							{
								result.AppendFormat("{0}Failed to create update trigger : " + temp, result.Length == 0 ? "" : Environment.NewLine);
								isSuccessful = false;
							}
						}
						else
						{
							result.AppendFormat("{0}Failed to determine if update trigger exists: " + temp, result.Length == 0 ? "" : Environment.NewLine);
							isSuccessful = false;
						}
					}
				}
				if (ForDelete)
				{
					if (!Help.ChangeTriggerExists(Map.Id, SObject, "delete", out temp))
					{
						if (temp == string.Empty)
						{
							if (!Help.CreateChangeTrigger(Map.Id, SObject, "delete", this.FilterFields, out temp))
							{
								result.AppendFormat("{0}Failed to create delete trigger : " + temp, result.Length == 0 ? "" : Environment.NewLine);
								isSuccessful = false;
							}
						}
						else
						{
							result.AppendFormat("{0}Failed to determine if delete trigger exists: " + temp, result.Length == 0 ? "" : Environment.NewLine);
							isSuccessful = false;
						}
					}
				}
			}
			error = result.ToString();
			return isSuccessful;
		}

		/// <summary>
		/// Hooked to the builder's metadata provider in SetQueryBuilder; fills the field metadata
		/// for the object the builder requests.
		/// </summary>
		public void QueryBuilderGetFields(BaseMetadataProvider metaDataProvider, MetadataObject metaDataObject)
		{
			Help.FillMetaDataTable(metaDataObject);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Null when Connector is unset or is another connector type.
		/// </summary>
		public SalesForceConnector _connector
		{
			get { return Connector as SalesForceConnector; }
		}

		#endregion

		// A Salesforce org has no tenants.
		public override IList<TenantBase> GetDataSourceTenants()
		{
			return new List<TenantBase>();
		}

		public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
		{
		}
	}
}
