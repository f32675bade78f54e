/*
 * Reads one worksheet of an Excel 2010 workbook into ADO.NET DataTables for an import run.
 * Workbook holds the file path, and the inherited QueryText holds the worksheet name. BuildData,
 * BuildDataPreview and BuildSchema each wrap the sheet name in a bracketed select statement and
 * build a connection string for the Excel2010 format from the trimmed path. They pass both to
 * RoutineHelper.FillTableFromODBC. CheckRequired should pass before any build method runs, because
 * those methods call Trim on the path and a null Workbook would throw; the remaining overrides
 * return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Data;
using lanleRa.PelroTec.Engine;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine.QueryBuilder;
using lanleRa.PelroTec.Engine.Import;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.Generic
{
	/// <summary>
	/// The Excel2010DataSource
	/// </summary>
	[DataContract]
	[DataSource("Microsoft Excel 2010", true, false, false, "excel_source.png")]
	public class Excel2010DataSource : BulkDataSourceBase
	{
		/// <summary>
		/// Backing store for Workbook, the workbook path; HandleDerivedSetup empties it and every
		/// build method reads it trimmed.
		/// </summary>
		private string _workbook;

		/// <summary>
		/// Initializes a new instance of the <see cref="Excel2010DataSource"/> class
		/// </summary>
		public Excel2010DataSource()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2010DataSource"/> class
        /// </summary>
        /// <param name="map">The map<see cref="Map"/></param>
        public Excel2010DataSource(Map map)
            : this()
		{
			// Runs the parameterless constructor first, then attaches the map held by the base
			// class.
			Map = map;
		}
        /// <summary>
        /// Gets a value indicating whether AllowConnectionClose
        /// </summary>
        public override bool AllowConnectionClose => false;

        /// <summary>
        /// Gets a value indicating whether AllowLocal
        /// </summary>
        public override bool AllowLocal => true;

        /// <summary>
        /// Gets a value indicating whether AllowModify
        /// </summary>
        public override bool AllowModify => false;

        /// <summary>
        /// Gets or sets the Workbook
        /// </summary>
        [DataMember]
		public virtual string Workbook
		{
			get { return _workbook; }
			set { _workbook = value; }
		}

        /// <summary>
        /// Builds the DataTable with the results of the query string.
        /// </summary>
        /// <param name="table">Referenced DataTable returned with data set from query string results</param>
        /// <returns>The <see cref="bool"/> indicating success or failure</returns>
        public override bool BuildData(out DataTable table)
		{
			// Trims the sheet name and doubles every ']' so the whole name stays inside one
			// bracketed identifier; "  Sheet1$ " gives select * from [Sheet1$], and "Q1]Data$"
			// gives [Q1]]Data$].
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			// The ExcelType member is the only part that differs between the Excel connectors;
			// spaces around the path are trimmed, and a null Workbook throws here, a case
			// CheckRequired reports as incomplete.
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2010, _workbook.Trim());
			
			// No row limit is passed, so every row of the sheet is loaded, unlike
			// BuildDataPreview.
			table = RoutineHelper.FillTableFromODBC(connectionString, query);
			
			// Always reports success; an error from the connection or the fill reaches the caller
			// as an exception rather than as a false return.
			return true;
		}

        /// <summary>
        /// Builds the Preview data table with the results of the query string and a limit of the "Import Limit"
        /// set in the wizard
        /// </summary>
        /// <param name="table">Referenced DataTable returned with data set from query string results</param>
        /// <returns>The <see cref="bool"/> indicating success or failure</returns>
        public override bool BuildDataPreview(out DataTable table)
		{
			// Builds the same statement as BuildData; the preview differs only in the row limit
			// given to the fill call.
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2010, _workbook.Trim());

			// PreviewCount is the extra argument; HandleDerivedSetup leaves it at 10, so a freshly
			// set up source previews that many rows unless the value is changed later.
			table = RoutineHelper.FillTableFromODBC(connectionString, query, PreviewCount);

			return true;
		}
	
		/// <summary>
		/// Builds a result Datatable with just the schema of the table.  This is used for validation of the
		/// query string in the wizard.
		/// </summary>
		/// <param name="table">The <see cref="DataTable"/></param>
        /// <param name="queryString">The <see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool BuildSchema(out DataTable table, string queryString)
		{
			// top 1 returns at most one row, so the table carries the sheet's column layout
			// without loading the data.
			string query = "select top 1 * from [" + QueryText.Trim().Replace("]", "]]") + "]";
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2010, _workbook.Trim());

			// Same helper call as BuildData, with no limit argument; only the top 1 clause keeps
			// the result small.
			table = RoutineHelper.FillTableFromODBC(connectionString, query);

			return true;
		}

        /// <summary>
        /// Checks if the data source is valid (at a minimum, has all the parameters it needs to functions).
        /// </summary>
        /// <returns>Returns a value indicating valid setup of data source</returns>
        public override bool CheckRequired()
		{
			// Both the path and the sheet name are required. QueryText fails only when it is
			// exactly empty; a name made of spaces passes here and becomes [] once the build
			// methods trim it.
			if ((string.IsNullOrEmpty(_workbook)) || (QueryText == string.Empty))
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Gets a string of the details specific to the data source for display in the user interface.
        /// </summary>
        /// <returns>Returns the details of the data source</returns>
        public override string GetDataSourceDetails()
		{
			// Strips every '$' from the sheet name for display, so "Sheet1$" shows as "Worksheet:
			// Sheet1"; the workbook line shows the path untrimmed.
			return "Workbook: " + Workbook + Environment.NewLine + "Worksheet: " + QueryText.Replace("$", "");
		}

        /// <summary>
        /// Handles build of derived data source query string by returning empty string - not
        /// applicable for this type of data source.
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string HandleDefaultQueryString()
		{
			//not applicable for this type of data source
			return string.Empty;
		}
	
		/// <summary>
		/// Inherits from Base Class. Handles setting the preview count property as well as
		/// blanking out the workbook.
		/// </summary>
		public override void HandleDerivedSetup()
        {
            // Clears the path before the base setup runs, so a reused source has no workbook and
            // CheckRequired fails until a new one is set.
            _workbook = string.Empty;
            base.HandleDerivedSetup();
            // Set after the base call, so 10 is the value that remains even if the base setup
            // assigns PreviewCount.
            PreviewCount = 10;
		}

        /// <summary>
        /// Handles any run complete processing based on the data source type. This will
        /// usually create specific log entries outside of standard logging scheme.
        /// </summary>
        /// <param name="data">The data<see cref="DataTable"/></param>
        /// <param name="errorTable">The errorTable<see cref="DataTable"/></param>
        public override void HandleRunComplete(DataTable data, DataTable errorTable)
		{

		}

        /// <summary>
        /// Determines if the the data source type requires the modify checkbox to be set.
        /// </summary>
        /// <returns>Returns a value indicating if data source requires the modify checkbox to be set</returns>
        public override bool RequiredForModify()
		{
			return false;
		}

        /// <summary>
        /// Updates all required data source parameters and performs all required data source
        /// functions after an import run.
        /// </summary>
        /// <param name="mapping">The mapping<see cref="List{ImportMapping}"/></param>
        public override void UpdateDataSource(List<ImportMapping> mapping)
		{
        }

        /// <summary>
        /// Updates all required data source parameters and performs all required data source
        /// functions after an import run.
        /// </summary>
        /// <param name="invalidImportObject">The invalidImportObject<see cref="InvalidImportObject"/></param>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {

        }

        /// <summary>
        /// Updates all export data source settings for valid export transfer.
        /// </summary>
        public override void ValidateExportDataSource()
        {
        }

        /// <summary>
        /// Validates datasource to determine errors in setup
        /// </summary>
        /// <returns>Returns a list of invalid setups of data source</returns>
        public override List<InvalidTenant> ValidateDataSource()
        {
            // Never reports setup errors; each call returns a new empty list.
            return new List<InvalidTenant>();
        }

        /// <summary>
        /// Updates all import data source settings for valid import transfer.
        /// </summary>
        /// <param name="isImport">The isImport<see cref="bool"/></param>
        public override void ValidateImportDataSource(bool isImport)
        {
        }

        /// <summary>
        /// Handles testing the query string for the driver/data source type.
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool ValidateQueryString()
		{
			// Any sheet name is accepted here; CheckRequired is the only test applied to
			// QueryText.
			return true;
		}

        /// <summary>
        /// Returns data source tenants as json structure. This is used in tenant selection
        /// screen for defined tenants.
        /// </summary>
        /// <returns>Returns a JSON data structure representing tenants from the data source</returns>
        public override string GetDataSourceJson()
        {
            JavaScriptSerializer js = new JavaScriptSerializer();

            // Serializes a model built from this instance, not the instance itself, so the JSON
            // contains only what that model exposes.
            return js.Serialize(new Excel2010DataSourceModel(this));
        }

        /// <summary>
        /// Returns URL link to data source connector used for determining how to handle data source type
        /// in the UI
        /// </summary>
        /// <returns>Returns the path to the web source file to render the detail screen for a data source</returns>
        public override string GetDataSourceDetailUrl()
        {
            // All four Excel connectors return this same relative path, so one detail screen
            // serves every workbook format.
            return "../../Generic/ExcelDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {

        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }
    }
}
