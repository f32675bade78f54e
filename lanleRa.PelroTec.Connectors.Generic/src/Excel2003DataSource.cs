/*
 * Loads a chosen worksheet from an Excel 2003 workbook as a bulk import source. The workbook path
 * is kept in Workbook and the sheet name in the inherited QueryText. The three build methods turn
 * the sheet name into a bracketed select statement and get a connection string for the Excel2003
 * format from the trimmed path. They fill a DataTable through RoutineHelper.FillTableFromODBC: the
 * full sheet, a preview limited by PreviewCount, or a single row for the columns. Because they
 * trim Workbook, CheckRequired should confirm the path is set first; the other overrides return
 * constant values or have empty bodies.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;
using lanleRa.PelroTec.Engine;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine.QueryBuilder;
using lanleRa.PelroTec.Engine.Import;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.Generic
{
	/// <summary>
	/// The Excel2003DataSource.
	/// </summary>
	[DataContract]
	[DataSource("Microsoft Excel 2003", true, false, false, "excel_source.png")]
	public class Excel2003DataSource : BulkDataSourceBase
	{
		/// <summary>
		/// Path of the workbook to read; it is blank after HandleDerivedSetup and trimmed before
		/// use in each connection string.
		/// </summary>
		private string _workbook;

		/// <summary>
		/// Gets or sets the Workbook
		/// </summary>
		[DataMember]
		public virtual string Workbook
		{
			// Workbook is marked DataMember and the field is not, so the path is carried in
			// DataContract serialization through this property.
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
        /// Initializes a new instance of the <see cref="Excel2003DataSource"/> class
        /// </summary>
        public Excel2003DataSource()
        {
           
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2003DataSource"/> class
        /// </summary>
        /// <param name="map">The map<see cref="Map"/></param>
        public Excel2003DataSource(Map map) : this ()
		{
			// The parameterless constructor runs first; the map is assigned afterwards.
			Map = map;
		}

        /// <summary>
        /// Builds the DataTable with the results of the query string.
        /// </summary>
        /// <param name="table">Referenced DataTable returned with data set from query string results</param>
        /// <returns>The <see cref="bool"/> indicating success or failure</returns>
        public override bool BuildData(out DataTable table)
		{
			// The name is trimmed and each ']' is doubled before it is wrapped in brackets;
			// "Orders$" becomes select * from [Orders$], and "A]B$" becomes [A]]B$].
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			// Builds the connection string for the Excel2003 type from the path without
			// surrounding spaces; if Workbook is null, Trim throws before any connection is made.
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2003, _workbook.Trim());
			
			// Called without a row limit, so the whole sheet ends up in the table.
			table = RoutineHelper.FillTableFromODBC(connectionString, query);
			
			// Returns true on every path that gets here; failures surface as exceptions from the
			// calls above.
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
            // A fresh empty list on each call: this source never flags invalid setups.
            return new List<InvalidTenant>();
        }

        /// <summary>
        /// Gets a string of the details specific to the data source for display in the user interface.
        /// </summary>
        /// <returns>Returns the details of the data source</returns>
        public override string GetDataSourceDetails()
		{
            // Every '$' is removed from the sheet name shown to the user, so "Orders$" is
            // displayed as "Worksheet: Orders".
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
            // Emptied before the base setup so the source starts with no workbook selected;
            // CheckRequired then fails until one is chosen.
            _workbook = string.Empty;
            base.HandleDerivedSetup();
            // Assigned after base.HandleDerivedSetup, so this 10 wins over any preview count the
            // base setup assigns.
            PreviewCount = 10;
        }

        /// <summary>
        /// Checks if the data source is valid (at a minimum, has all the parameters it needs to functions).
        /// </summary>
        /// <returns>Returns a value indicating valid setup of data source</returns>
        public override bool CheckRequired()
		{
			// Equivalent to string.IsNullOrEmpty on the path. The sheet name fails only when it is
			// exactly empty, so a whitespace-only name passes and later turns into [] after
			// trimming.
			if ((_workbook == string.Empty) || (_workbook == null) || (QueryText == string.Empty))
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
			// Always false, whatever the settings.
			return false;
		}

        /// <summary>
        /// Handles testing the query string for the driver/data source type.
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool ValidateQueryString()
		{
			// No check is made on the sheet name; validity rests on CheckRequired.
			return true;
		}

        /// <summary>
        /// Handles build of derived data source query string by returning empty string - not
        /// applicable for this type of data source.
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string HandleDefaultQueryString()
		{
			// No default statement exists for a sheet source, since every build method composes
			// its own from QueryText.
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

            // The JSON comes from an Excel2003DataSourceModel built from this object rather than
            // from the object itself.
            return js.Serialize(new Excel2003DataSourceModel(this));
        }

        /// <summary>
        /// Returns URL link to data source connector used for determining how to handle data source type
        /// in the UI
        /// </summary>
        /// <returns>Returns the path to the web source file to render the detail screen for a data source</returns>
        public override string GetDataSourceDetailUrl()
        {
            // Shared with the other Excel connectors, which all point to the same detail screen.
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
			// top 1 keeps the result to at most one row, enough to expose the column names and
			// types.
			string query = "select top 1 * from [" + QueryText.Trim().Replace("]", "]]") + "]";
			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2003, _workbook.Trim());

			// No limit argument is needed here because the statement already caps the rows.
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
			// Identical statement to BuildData; only the row limit on the fill below differs.
			string query = "select * from [" + QueryText.Trim().Replace("]", "]]") + "]";

			string connectionString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2003, _workbook.Trim());

			// PreviewCount caps the rows returned; HandleDerivedSetup sets it to 10.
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
