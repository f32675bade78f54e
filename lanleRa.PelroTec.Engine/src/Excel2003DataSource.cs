using System;
using System.Data;
using System.Diagnostics;

using System.Windows.Forms;

using lanleRa.PelroTec.QueryBuilder;
using System.Xml.Serialization;
using System.IO;
using lanleRa.PelroTec.Engine.MapSteps;
using lanleRa.PelroTec.Engine.Enums;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Provides the ability to read a Microsoft Excel 2003 worksheet and generate the data source to be used for mapping
    /// </summary>
    [Entity("Microsoft Excel 2003", true)]
    public class Excel2003DataSource : BulkDataSource
    {
        #region Member Variables

        private string _workbook;

        #endregion

        #region Properties

        /// <summary>
        /// Path of the workbook the data is read from
        /// </summary>
        public string Workbook
        {
            // This makes the debugger step over the getter instead of into it.
            [DebuggerStepThrough()]
            get
            {
                return this._workbook;
            }
            set
            {
                this._workbook = value;
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2003DataSource"/> class.
        /// </summary> 
        public Excel2003DataSource()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2003DataSource"/> class.
        /// </summary>
        /// <param name="dataHelper">DataHelper object used to query the SQL database</param>
        /// <param name="languageId">Selected language id primary key used to lookup the lookup dictionary</param>
        public Excel2003DataSource(DataHelper dataHelper, int languageId)
            : base(dataHelper, languageId)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Excel2003DataSource"/> class.
        /// </summary>
        /// <param name="map">Map object the step is being created for</param>
        /// <param name="dataHelper">DataHelper object used to query the SQL database</param>
        /// <param name="languageID">Selected language id primary key used to lookup the lookup dictionary</param>
        public Excel2003DataSource(Map map, DataHelper dataHelper, int languageID)
            : base (dataHelper, languageID)
        {
            Parent = map;
            // Parent is assigned first because Load, EntityExists, HandleDelete and SaveRecord all
            // key their queries on Parent.MapID.
            this.DisplayExistingRecord();
        }

        #region Methods

        /// <summary>
        /// Executes the query string and builds the data source data table to be used during the mapping process
        /// </summary>
        /// <param name="table">DataTable that contains the data source being used for the mapping process</param>
        /// <returns>True if no errors occur</returns>
        public override bool BuildData(out DataTable table)
        {
            // QueryString holds the sheet name, not a full query. It is bracketed here before
            // being put in the select.
            string odbcString = "select * from " + QuoteSheetName(QueryString);
            // _workbook must not be null here, because Trim would throw. HandleDerivedSetup resets
            // it to an empty string rather than null.
            string connectionString = RoutineHelper.ReturnExcelString(typeof(Excel2003DataSource), this._workbook.Trim());
            table = RoutineHelper.FillTableFromODBC(connectionString, odbcString);
            return true;
        }

        /// <summary>
        /// Handles driven class specific settings when the object is cleared
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // An empty string is used so that Trim calls stay safe, and CheckRequired still
            // reports the workbook as missing.
            this._workbook = string.Empty;
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Method is used for serialisation
        /// </summary>
        /// <returns>XML string for the current instance of the object</returns>
        public override string Serialise()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Excel2003DataSource));
            StringWriter stringWriter = new StringWriter();
            // Only public read/write members, such as Workbook, reach the XML. The private
            // _workbook field is written only through that property.
            xmlSerializer.Serialize((TextWriter)stringWriter, this);
            return stringWriter.ToString();
        }

        /// <summary>
        /// Handles driven class specific deletions
        /// </summary>
        public override void HandleDelete()
        {
            // This removes every settings row stored for this map.
            this.Connection.Execute = "DELETE FROM SC8011 WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";
            this.Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Loads the data source to display the current object settings
        /// </summary>
        public override void Load()
        {
            DataSet settingsValues = new DataSet();
            this.Connection.Execute = " SELECT  MapId\r\n\t\t\t" +
                                            "                                , Workbook\r\n\t\t\t" +
                                            "                                , QueryString FROM SC8011 " +
                                            "WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";
            settingsValues = this.Connection.FillDataSet();
            // When no row exists for the map, the current Workbook and QueryString are left
            // unchanged.
            if (settingsValues.Tables[0].Rows.Count > 0)
            {
                DataRow row = settingsValues.Tables[0].Rows[0];
                // SaveRecord stores apostrophes in Workbook and QueryString as », so they are
                // turned back here. Any » in the stored text comes back as an apostrophe,
                // including one that was in the value before saving.
                this._workbook = row["Workbook"].ToString().Trim().Replace("»", "'");
                this.QueryString = row["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }

        /// <summary>
        /// Determines whether the entity exists
        /// </summary>
        public override void EntityExists()
        {
            DataSet tables = new DataSet();
            // The flag is cleared before the query, so it stays false if the query throws.
            this.DisplayingExistingRecord = false;
            this.Connection.Execute = "SELECT DEX_ROW_ID FROM SC8011 WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";
            tables = this.Connection.FillDataSet();
            if (tables.Tables[0].Rows.Count > 0)
                this.DisplayingExistingRecord = true;
            else
                this.DisplayingExistingRecord = false;
        }

        /// <summary>
        /// Checks to see if the required values have been entered.
        /// </summary>
        /// <returns>False if required values are missing</returns>
        public override bool CheckRequired()
        {
            // Comparing a null string with == does not throw, so the order of these tests does not
            // matter. A path made only of spaces passes this check.
            if (this._workbook == string.Empty || this._workbook == null ||
                this.QueryString == string.Empty)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the record and relationships created on the Created Data Source window
        /// </summary>
        public override void SaveRecord()
        {
            // MapId has its apostrophes doubled so it stays one SQL literal. Workbook and
            // QueryString have theirs replaced with » instead, which Load reverses.
            this.Connection.Execute = "EXECUTE [dbo].[E1_SC_UpdateSaveExcel2003DataSource] \r\n                                            @MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") +
                                      "',@Workbook = '" + this._workbook.Trim().Replace("'", "»") +
                                      "',@QueryString = '" + this.QueryString.Trim().Replace("'", "»") +
                                      "'";
            this.Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Base QueryStringCustomLogic for child classes to override
        /// </summary>
        public override void QueryStringCustomLogic()
        {
            return;
        }

        /// <summary>
        /// Validates the query string
        /// </summary>
        /// <returns>Always true</returns>
        public override bool ValidateQueryString()
        {
            return true;
        }

        /// <summary>
        /// Base HandleDefaultQueryString for child classes to override
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            return String.Empty;
        }

        /// <summary>
        /// Executes the query string and builds the data source schema to be used in the variable chooser on
        /// field relative data sources built off this data source
        /// </summary>
        /// <param name="table">DataTable that contains the data source being used for the schema</param>
        /// <param name="queryString">The query string to build the relative schema</param>
        /// <returns>True if no errors occur</returns>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // With top 0 the query returns the sheet's columns and types but no rows, which is all
            // the schema needs.
            string odbcString = "select top 0 * from " + QuoteSheetName(QueryString);
            string connectionString = RoutineHelper.ReturnExcelString(base.GetType(), this.Workbook.Trim());
            table = RoutineHelper.FillTableFromODBC(connectionString, odbcString);
            return true;
        }

        /// <summary>
        /// Executes the query string and builds the data source data table to be used for the data preview
        /// </summary>
        /// <param name="table">DataTable that contains the data source data for the preview</param>
        /// <param name="previewCount">Number of records to build the preview with</param>
        /// <returns>True if no errors occur</returns>
        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            string odbcString       = "select * from " + QuoteSheetName(this.QueryString);
            string connectionString = RoutineHelper.ReturnExcelString(typeof(Excel2003DataSource), this._workbook.Trim());

            // The row limit is passed to FillTableFromODBC as previewCount; the select itself
            // reads the whole sheet.
            table = RoutineHelper.FillTableFromODBC(connectionString, odbcString, previewCount);
            return true;
        }

        /// <summary>
        /// Wraps the sheet name in brackets, doubling any closing bracket it contains
        /// </summary>
        /// <param name="sheetName">Name of the worksheet</param>
        /// <returns>Bracketed sheet name for the ODBC query</returns>
        private static string QuoteSheetName(string sheetName)
        {
            // Trims the name and doubles each closing bracket so it cannot end the bracketed
            // identifier early. For example, " Sheet1$ " becomes "[Sheet1$]" and "a]b" becomes
            // "[a]]b]". A null name throws NullReferenceException.
            return "[" + sheetName.Trim().Replace("]", "]]") + "]";
        }

        #endregion
    }
}
