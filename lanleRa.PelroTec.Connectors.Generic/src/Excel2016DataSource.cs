/*
 * A bulk data source that reads one worksheet of an .xlsx workbook through ODBC. The connection
 * string comes from RoutineHelper for the Xlsx type and the trimmed workbook path, and QueryText
 * names the sheet used as the table in brackets. Data, preview and schema differ only in their row
 * limits. No schema file is written, and no global variables are replaced in the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Registered as the "Microsoft Excel 2016" source type, with Workbook as its serialized data
    /// member.
    /// </summary>
    [DataContract]
    [DataSource("Microsoft Excel 2016", true, false, false, "excel_source.png")]
    public class Excel2016DataSource : BulkDataSourceBase
    {
        public Excel2016DataSource()
        { }

        public Excel2016DataSource(Map map)
        {
            Map = map;
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        public override bool AllowModify
        {
            get { return false; }
        }

        /// <summary>
        /// Full path to the workbook. It is trimmed before each use, and HandleDerivedSetup starts
        /// it empty rather than null.
        /// </summary>
        private string _workbook;

        #region Properties

        [DataMember]
        public virtual string Workbook
        {
            get { return _workbook; }
            set { _workbook = value; }
        }
        #endregion Properties

        public override bool BuildData(out DataTable table)
        {
            // The sheet name in QueryText goes straight into the brackets; for "Sheet1$" the query
            // is "select * from [Sheet1$]".
            string qString = "select * from [" + QueryText.Trim() + "]";
            var cString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2016, _workbook.Trim());
            table = RoutineHelper.FillTableFromODBC(cString, qString);
            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            string qString = "select * from [" + QueryText.Trim() + "]";
            var cString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2016, _workbook.Trim());
            // The preview is capped at PreviewCount rows, which HandleDerivedSetup sets to 10.
            table = RoutineHelper.FillTableFromODBC(cString, qString, PreviewCount);
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // top 1 returns at most one row, which is enough to show the worksheet's columns.
            string qString = "select top 1 * from [" + QueryText.Trim() + "]";
            var cString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2016, _workbook.Trim());
            table = RoutineHelper.FillTableFromODBC(cString, qString);
            return true;
        }

        public override bool CheckRequired()
        {
            // Both a workbook path and a sheet name are needed; QueryText is compared only with
            // the empty string.
            if (string.IsNullOrEmpty(_workbook) || QueryText == string.Empty)
            {
                return false;
            }
            return true;
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        public override string GetDataSourceDetails()
        {
            // Every "$" is removed for display, so "Sheet1$" is shown as "Sheet1".
            return "Workbook: " + Workbook + Environment.NewLine + "Worksheet: " + QueryText.Replace("$", "");
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override void HandleDerivedSetup()
        {
            _workbook = string.Empty;

            // PreviewCount is set after the base setup so that 10 overrides the base value.
            base.HandleDerivedSetup();
            PreviewCount = 10;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        public override bool RequiredForModify()
        {
            return false;
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>();
        }

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Serialized through Excel2016DataSourceModel rather than this object directly.
            return serializer.Serialize(new Excel2016DataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            // Opens the shared ExcelDataSource detail view, not one named for the 2016 type.
            return "../../Generic/ExcelDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
            //Do Nothing
        }
    }
}
