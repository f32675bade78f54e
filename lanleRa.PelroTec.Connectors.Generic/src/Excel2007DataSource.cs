/*
 * Reads a worksheet from an Excel 2007 workbook into DataTables for import. The workbook path
 * lives in Workbook and the worksheet name in the inherited QueryText. Each build method escapes
 * the sheet name into a bracketed select, asks RoutineHelper.ReturnExcelString for an Excel2007
 * connection string built from the trimmed path, and fills the table with
 * RoutineHelper.FillTableFromODBC. BuildData loads all rows, BuildDataPreview stops at
 * PreviewCount, and BuildSchema loads at most one row for the columns. The build methods trim the
 * path and throw if it is null, so CheckRequired belongs before them.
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
	/// Connector for Excel 2007 workbooks; its members differ from the other Excel connectors only
	/// in the ExcelType passed for the connection string.
	/// </summary>
	[DataContract]
	[DataSource("Microsoft Excel 2007", true, false, false, "excel_source.png")]
	public class Excel2007DataSource : BulkDataSourceBase
	{
		/// <summary>
		/// Stored workbook path; it is cleared by HandleDerivedSetup and read in trimmed form by
		/// BuildData, BuildDataPreview and BuildSchema.
		/// </summary>
		private string _workbook;

		/// <summary>
		/// Only this property, not its backing field, is a DataMember, so the path is persisted
		/// through Workbook.
		/// </summary>
		[DataMember]
		public virtual string Workbook
		{
			get { return _workbook; }
			set { _workbook = value; }
		}
        /// <summary>
        /// Gets a value indicating whether AllowModify
        /// </summary>
        public override bool AllowModify => false;

        /// <summary>
        /// Gets a value indicating whether AllowConnectionClose
        /// </summary>
        public override bool AllowConnectionClose => false;

        /// <summary>
        /// Gets a value indicating whether AllowLocal
        /// </summary>
        public override bool AllowLocal => true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2007DataSource"/> class
        /// </summary>
        public Excel2007DataSource()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2007DataSource"/> class
        /// </summary>
        /// <param name="map">The map<see cref="Map"/></param>
        public Excel2007DataSource(Map map)
            : this()
		{
			// The map is set after the parameterless constructor has run.
			Map = map;
		}

        /// <summary>
        /// Builds the DataTable with the results of the query string.
        /// </summary>
        /// <param name="table">Referenced DataTable returned with data set from query string results</param>
        /// <returns>The <see cref="bool"/> indicating success or failure</returns>
        public override bool BuildData(out DataTable table)
		{
			// Sheet name trimmed, ']' doubled, then bracketed: " Data$" becomes select * from
			// [Data$], and "X]Y$" becomes [X]]Y$].
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			// Excel2007 picks the connection format; a null Workbook throws at Trim, and
			// surrounding spaces in the path are dropped.
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2007, _workbook.Trim());
			
			// No row cap is passed, so the full sheet is read.
			table = RoutineHelper.FillTableFromODBC(connectionString, query);
			
			// The result is true whenever the fill returns; failures come back as exceptions,
			// never as false.
			return true;
		}
        /// <summary>
        /// Updates all import data source settings for valid import transfer.
        /// </summary>
        /// <param name="isImport">The isImport<see cref="bool"/></param>
        public override void ValidateImportDataSource(bool isImport)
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
            // Always empty, so no invalid setup is ever listed; a new list is created per call.
            return new List<InvalidTenant>();
        }

        /// <summary>
        /// Gets a string of the details specific to the data source for display in the user interface.
        /// </summary>
        /// <returns>Returns the details of the data source</returns>
        public override string GetDataSourceDetails()
		{
			// All '$' characters are dropped from the displayed sheet name, turning "Data$" into
			// "Worksheet: Data".
			return "Workbook: " + Workbook + Environment.NewLine + "Worksheet: " + QueryText.Replace("$", "");
		}

        /// <summary>
        /// Updates the Data Source with invalid tenants.
        /// </summary>
        /// <param name="tenants">The tenants<see cref="IList{InvalidTenant}"/></param>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
		{
         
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
        /// Inherits from Base Class. Handles settting the preview count property as wel as
        /// blanking out the workbook.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Runs before the base setup so the source starts without a workbook and CheckRequired
            // fails until one is set.
            _workbook = string.Empty;
            base.HandleDerivedSetup();
            // Placed after the base call so 10 is the preview count left in place.
            PreviewCount = 10;
        }

        /// <summary>
        /// Returns false unless the workbook path is non-empty and the sheet name is not exactly
        /// empty.
        /// </summary>
        public override bool CheckRequired()
		{
			// A sheet name of only spaces is not exactly empty, so it passes here and becomes []
			// when the build methods trim it.
			if( (string.IsNullOrEmpty(_workbook))|| (QueryText == string.Empty))
			{
				return false;
			}
		
			return true;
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
        /// Handles testing the query string for the driver/data source type.
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool ValidateQueryString()
		{
			// Accepts every sheet name; the only test on QueryText is in CheckRequired.
			return true;
		}

        /// <summary>
        /// Handles build of derived data source query string by returning empty string - not
        /// applicable for this type of data source.
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string HandleDefaultQueryString()
		{
			// A sheet source has no default query; each build method composes its own statement
			// from QueryText.
			return string.Empty;
		}

        /// <summary>
        /// Returns data source tenants as json structure. This is used in tenant selection
        /// screen for defined tenants.
        /// </summary>
        /// <returns>Returns a JSON data structure representing tenants from the data source</returns>
        public override string GetDataSourceJson()
        {
            JavaScriptSerializer js = new JavaScriptSerializer();

            // Returns the serialized Excel2007DataSourceModel built from this instance, so its
            // contents depend on what that model copies.
            return js.Serialize(new Excel2007DataSourceModel(this));
        }

        /// <summary>
        /// Returns URL link to data source connector used for determining how to handle data source type
        /// in the UI
        /// </summary>
        /// <returns>Returns the path to the web source file to render the detail screen for a data source</returns>
        public override string GetDataSourceDetailUrl()
        {
            // Same relative path as the other Excel connectors.
            return "../../Generic/ExcelDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {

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
			// At most one row comes back, which is enough for the column layout the wizard checks.
			string query = "select top 1 * from [" + QueryText.Trim().Replace("]", "]]") + "]";
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2007, _workbook.Trim());

			// Called without a row limit; the top 1 clause already caps the result.
			table = RoutineHelper.FillTableFromODBC(connectionString, query);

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
			// Same statement as BuildData; only the row limit below changes.
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2007, _workbook.Trim());

			// PreviewCount limits the rows, 10 once HandleDerivedSetup has run.
			table = RoutineHelper.FillTableFromODBC(connectionString, query, PreviewCount);

			return true;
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

		public override IList<TenantBase> GetDataSourceTenants()
		{
			throw new NotImplementedException();
		}

		public override void SetQueryBuilder(QueryBuilder queryBuilder)
		{
			throw new NotImplementedException();
		}
	}
}
