/*
 * Runs a user's SQL query against the CRM service by translating it to the service's query
 * language whenever QueryText changes and keeping that translation in ParsedSFQuery. BuildData,
 * BuildDataPreview and BuildSchema replace runtime variable names in the translation. They then
 * pass it to the connector's helper together with the base object found from the SQL text, and
 * throw when the helper reports an error. CheckRequired treats the source as ready only once a
 * translation exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	/// <summary>
	/// Query source without change tracking: rows come straight from the translated query.
	/// </summary>
	[DataSource("SalesForce Query", true, false, false, "salesforce_source.png")]
	[DataContract]
	public class SalesForceQueryDataSource : BulkDataSourceBase
	{
		#region Private Properties

		private string _parsedSFQuery;
		private SoqlHelper _soqlHelper;
		private string _error;

		public SoqlHelper SoqlHelper
		{
			get { return _soqlHelper ?? (_soqlHelper = new SoqlHelper(_connector)); }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Found from the SQL text on first read and cached until QueryText is assigned again;
		/// returns the empty cache while the text is empty.
		/// </summary>
		public string BaseObject
		{
			get
			{
				if (_baseObject != string.Empty) return _baseObject;
				if (base.QueryText == string.Empty) return _baseObject;

				_baseObject = SoqlHelper.GetBaseQueryObject(base.QueryText, out _error);
				return _baseObject;
			}
		}
		[DataMember]
		public virtual string ParsedSFQuery
		{
			get { return _parsedSFQuery; }
			set
			{
				_parsedSFQuery = value;
			}
		}
		private string _baseObject = string.Empty;
		/// <summary>
		/// Null when Connector is not a SalesForceConnector; the setter discards any value.
		/// </summary>
		public virtual SFHelper Helper
		{
			get
			{
				var connector = Connector as SalesForceConnector;
				return connector != null ? connector.Help : null;
			}
			set
			{

			}

		}

		#endregion

		#region Constructors

		public SalesForceQueryDataSource()
		{
		}

		public SalesForceQueryDataSource(Engine.Map map)
		{
			Map = map;
		}
		#endregion

		#region Public Methods

		public override bool CheckRequired()
		{
			// Ready only when the last translation succeeded, since a parse error empties the
			// translation.
			return !(string.IsNullOrEmpty(_parsedSFQuery));
		}

		public override void HandleDerivedSetup()
		{
			base.HandleDerivedSetup();
			PreviewCount = 10;
			_parsedSFQuery = string.Empty;
			// A null text makes the next QueryText assignment take the setter's first-time path.
			base.QueryText = null;
		}

		public override string QueryText
		{
			get
			{
				return base.QueryText;
			}
			set
			{
				// Every assignment, even of unchanged text, clears the cached BaseObject so it is
				// found again from the current text.
				_baseObject = string.Empty;
				// The first assignment after setup always parses because there is no earlier text
				// to compare; its error shows in a plain MessageBox.
				if (base.QueryText == null)
				{
					base.QueryText = value;
					string initialError;
					var initialResult = SoqlHelper.ParseSql(base.QueryText.Replace("\n", " ").Replace("\r", " "), out initialError);
					if (initialError != string.Empty)
					{
						_parsedSFQuery = string.Empty;
						System.Windows.Forms.MessageBox.Show("Error parsing Sql query : " + initialError, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						
						return;
					}
					_parsedSFQuery = initialResult;
					
					return;
				}
				// Later assignments of identical text keep the existing translation.
				if (base.QueryText == value) return;

				base.QueryText = value;

				String error;
				// Line breaks become spaces before parsing, as in the first-time path, so "SELECT
				// Id\nFROM T" parses as one line.
				var result = SoqlHelper.ParseSql(base.QueryText.Replace("\n", " ").Replace("\r", " "), out error);
				if (error != string.Empty)
				{
					_parsedSFQuery = string.Empty;
					XtraMessageBox.Show("Error parsing Sql query : " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				_parsedSFQuery = result;
			}
		}

		public override bool AllowModify { get { return true; } }
		public override bool AllowConnectionClose { get { return true; } }
		public override bool AllowLocal { get { return false; } }

		public override bool BuildData(out DataTable table)
		{
			string error;

			var queryString = QueryStringCustomLogic(ParsedSFQuery);

			// Fetches all rows with no limit; any helper error is rethrown as an exception.
			table = Helper.GetSalesForceData(queryString, false, 0, BaseObject, out error);
			if (error != string.Empty)
				throw new Exception(error);

			return true;
		}

		public override bool BuildDataPreview(out DataTable table)
		{
			string error;

			var queryString = QueryStringCustomLogic(ParsedSFQuery);
			// Limited to PreviewCount rows, which setup sets to 10.
			table = Helper.GetSalesForceData(queryString, true, PreviewCount, BaseObject, out error);
			if (error != string.Empty)
				throw new Exception(error);

			return true;
		}

		public override void HandleRunComplete(DataTable data, DataTable errorTable)
		{
		}

		public override bool BuildSchema(out DataTable table, string queryString)
		{
			string error;
			// The argument is overwritten, so the schema always comes from the stored translation.
			queryString = QueryStringCustomLogic(ParsedSFQuery);
			table = Helper.GetSalesForceData(queryString, false, 0, BaseObject, out error);
			// An unnamed result table is named DATA.
			if (string.IsNullOrEmpty(table.TableName))
				table.TableName = "DATA";
			if (error != string.Empty)
				throw new Exception(error);

			return true;
		}

		public override string QueryStringCustomLogic(string query)
		{
			return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
		}

		public override void SetQueryBuilder(QueryBuilder queryBuilder)
		{
			try
			{
				// The builder receives the SQL text with runtime variables already replaced, not
				// the translation.
				var query = QueryStringCustomLogic(base.QueryText);
				Helper.SetQueryBuilder(queryBuilder);
				Helper.SetQueryBuilderObjects(query);
				queryBuilder.AllowSelectTop = true;
			
				var dsp = new EventMetadataProvider();
				dsp.GetFields += QueryBuilderGetFields;
				queryBuilder.MetadataProvider = dsp;

				queryBuilder.LinkOptions.LinkManipulations = LinkManipulations.AllowAll;
			} 
			catch
			{
				XtraMessageBox.Show("Could not connect to SalesForce", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
		}

		public override bool ValidateQueryString()
		{
			return true;
		}

		public override string HandleDefaultQueryString()
		{
			return String.Empty;
		}

		public override bool RequiredForModify()
		{
			return true;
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

		public override string GetDataSourceJson()
		{
			var jsonSerializer = new JavaScriptSerializer();
			return jsonSerializer.Serialize(new Online.SalesForceQueryDataSourceModel(this));
		}

		public override string GetDataSourceDetailUrl()
		{
			return "../../SalesForce/SFQueryDataSource";
		}

		public override void UpdateDataSourceJson(string source)
		{
		}

		public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
		{
			IList<MapVariable> mapVariables = new List<MapVariable>();
			foreach (var globalVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
			{
				// A global variable counts as used when its name appears in QueryText; its current
				// value is copied onto the new MapVariable.
				if (ScSystemHelper.IsValueInScript(globalVariable.Name, QueryText))
				{
					mapVariables.Add(new MapVariable(globalVariable, Map) { Value = globalVariable.Value });
				}
			}
			return mapVariables;
		}

		public void QueryBuilderGetFields(BaseMetadataProvider metaDataProvider, MetadataObject metaDataObject)
		{
			// Hooked to the builder's metadata provider in SetQueryBuilder; fills field metadata
			// for the requested object.
			Helper.FillMetaDataTable(metaDataObject);
		}

		#endregion

		#region Properties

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
