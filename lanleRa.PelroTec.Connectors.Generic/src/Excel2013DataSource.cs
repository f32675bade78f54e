/*
 * Reads one worksheet of an Excel 2013 workbook as a bulk import source. Workbook holds the path
 * and the inherited QueryText holds the sheet name. BuildData, BuildDataPreview and BuildSchema
 * each bracket the sheet name into a select statement and request an Excel2013 connection string
 * from the trimmed path. Each then fills a DataTable via RoutineHelper.FillTableFromODBC, with all
 * rows, PreviewCount rows or a single row. CheckRequired should pass before those calls because a
 * null path throws at Trim; the other overrides return fixed values or do nothing.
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
	/// The Excel2013DataSource
	/// </summary>
	[DataContract]
	[DataSource("Microsoft Excel 2013",true,false, false, "excel_source.png")]
	public class Excel2013DataSource : BulkDataSourceBase 
	{
		/// <summary>
		/// Workbook path backing the Workbook property; blanked by HandleDerivedSetup and trimmed
		/// by every build method before use.
		/// </summary>
		private string _workbook;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Excel2013DataSource"/> class
		/// </summary>
		public Excel2013DataSource()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2013DataSource"/> class
        /// </summary>
        /// <param name="map">The map<see cref="Map"/></param>
        public Excel2013DataSource(Map map)
			: this()
		{
			// Parameterless constructor first, then the base class's map is set.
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
			// Trimming, doubling each ']' and bracketing keep the sheet name one identifier:
			// "Sheet2$ " yields select * from [Sheet2$], and "P]Q$" yields [P]]Q$].
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			// The Excel2013 type selects the connection format; the path loses surrounding spaces,
			// and Trim throws if Workbook is null.
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2013, _workbook.Trim());
			
			// No limit is given, so all rows of the sheet are read.
			table = RoutineHelper.FillTableFromODBC(connectionString, query);
						
			// Always true; problems with the file or sheet arrive as exceptions from the helper
			// calls.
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
			// Same statement as BuildData; the preview is set apart only by the row limit.
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2013, _workbook.Trim());

			// PreviewCount is passed as the row cap; HandleDerivedSetup sets it to 10.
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
			// top 1 yields at most one row, giving the column layout without reading the whole
			// sheet.
			string query = "select top 1 * from [" + QueryText.Trim().Replace("]", "]]") + "]";
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2013, _workbook.Trim());

			// No limit argument here, since the statement caps the rows itself.
			table = RoutineHelper.FillTableFromODBC(connectionString, query);

			return true;
		}

        /// <summary>
        /// Checks if the data source is valid (at a minimum, has all the parameters it needs to functions).
        /// </summary>
        /// <returns>Returns a value indicating valid setup of data source</returns>
        public override bool CheckRequired()
		{
			// The path must be non-empty and the sheet name not exactly empty; a blank-space name
			// passes and becomes [] after trimming.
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
			// Every '$' is removed for display, so "Sheet2$" appears as "Worksheet: Sheet2".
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
            // Cleared before the base setup, leaving no workbook selected and CheckRequired false
            // until one is set.
            _workbook = string.Empty;
            base.HandleDerivedSetup();
            // Set after the base call so 10 stays as the preview count.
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
            // No invalid setups are reported; every call returns a new empty list.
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
			// Any sheet name passes; CheckRequired holds the only check on QueryText.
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

            // The JSON is built from an Excel2013DataSourceModel wrapping this instance, not from
            // the instance directly.
            return js.Serialize(new Excel2013DataSourceModel(this));
        }

        /// <summary>
        /// Returns URL link to data source connector used for determining how to handle data source type
        /// in the UI
        /// </summary>
        /// <returns>Returns the path to the web source file to render the detail screen for a data source</returns>
        public override string GetDataSourceDetailUrl()
        {
            // The same detail screen path as the 2003, 2007 and 2010 connectors.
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
