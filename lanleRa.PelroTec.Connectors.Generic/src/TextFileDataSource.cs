/*
 * A bulk data source that reads one delimited text file, where QueryText holds the file name and
 * Path the full file path. Every build step first rewrites schema.ini from Schema so the text
 * driver sees the current layout. BuildData splits pipe-delimited files itself. All other reads go
 * through the Microsoft Text Driver, whose folder is the directory part of the path. Schema is
 * looked up by an id built from the map and file name, and at finalization it is
 * saved or deleted according to whether the run succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Registered as the "Text File" source type; only Path is a serialized data member here.
    /// </summary>
    [DataContract]
    [DataSource("Text File", true, false, false, "text_source.png")]
    public class TextFileDataSource : BulkDataSourceBase
    {
        private string _path;
        private SchemaHeader _schema;

        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        public SchemaHeader Schema
        {
            get
            {
                // With no schema assigned, the stored schema is looked up by an id such as
                // "M1___orders_csv" for map "M1" and file "orders.csv". The result is not kept in
                // _schema, so each read of this property repeats the lookup.
                if (_schema == null && Map != null && Map.Id != null && !string.IsNullOrEmpty(Path))
                {
                    FileInfo fileInfo = new FileInfo(Path);
                    return EntityBase.Get<SchemaHeader>(string.Format("{0}___{1}", Map.Id, fileInfo.Name.Replace(".", "_")));  
                }
                else
                    return _schema;
            }
            set { _schema = value; }
        }

        /// <summary>
        /// Default public constructor
        /// </summary>
        public TextFileDataSource()
        {
        }

        /// <summary>
        /// Public constructor with a map parameter.
        /// </summary>
        /// <param name="map"></param>
        public TextFileDataSource(Map map)
        {
            Map = map;
        }

        /// <summary>
        /// Build the data table used for the main operation
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public override bool BuildData(out DataTable table)
        {
            // Runs before either read path, so the driver query always sees the schema.ini built
            // from the current Schema.
            GenerateSchemaFile();

            if (Schema != null && Schema.Format == SchemaHeader.TextFileFormat.PipeDelimited)
            {
                DataTable dt = new DataTable();
                using (StreamReader sr = new StreamReader(_path))
                {
                    // Peek returns -1 at end of stream, so the loop reads every line, including
                    // blank ones, which become a single empty part.
                    while (sr.Peek() > -1)
                    {
                        string line = sr.ReadLine();
                        if (line != null)
                        {
                            var parts = line.Split('|');
                            // The first line fixes the column count: with a header its values
                            // become the column names, and otherwise the DataTable names the
                            // columns Column1, Column2 and so on and the line itself is kept as
                            // the first row.
                            if (dt.Columns.Count == 0)
                            {
                                for (var i = 0; i < parts.Length; i++)
                                {
                                    if (Schema.ColNameHeader)
                                    {
                                        // Two equal header values make DataTable throw a
                                        // DuplicateNameException.
                                        dt.Columns.Add(parts[i].ToString());
                                    }
                                    else
                                    {
                                        dt.Columns.Add();
                                    }
                                }

                                if (!Schema.ColNameHeader)
                                {
                                    dt.Rows.Add(parts);
                                }
                            }
                            else
                            {
                                // Every value is stored as a string. A line with more parts than
                                // the first line throws, and a shorter line leaves the remaining
                                // cells empty.
                                dt.Rows.Add(parts);
                            }
                        }
                    }

                    table = dt;
                    RoutineHelper.ReplaceInvalidColumnName(table);
                }
            }
            else
            {
                // The file name is used as the table name; for QueryText "orders.csv" and path
                // "C:\data\orders.csv", DBQ and DefaultDir both become "C:\data\".
                string qString = "select * from [" + QueryText.Trim() + "]";
                // The folder is the directory part of the path, with a trailing separator.
                string folder = System.IO.Path.GetDirectoryName(_path) + System.IO.Path.DirectorySeparatorChar;
                string cString = @"DBQ=" + folder + ";DefaultDir=" + folder + @";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";

                // Global variable names in the query are replaced by their runtime values before
                // it runs.
                string modifiedQueryString = QueryStringCustomLogic(qString);
                table = RoutineHelper.FillTableFromODBC(cString, modifiedQueryString);
            }


            return true;
        }

        /// <summary>
        /// Build the data table used for the schema.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            GenerateSchemaFile();

            // top 1 fetches at most one row, enough for the driver to return the column set used
            // as the schema.
            string qString = "select top 1 * from [" + QueryText.Trim() + "]";
            // MaxScanRows is 30 here and in the preview, against 8 for the full data read.
            string folder = System.IO.Path.GetDirectoryName(_path) + System.IO.Path.DirectorySeparatorChar;
            string cString = @"DBQ=" + folder + ";DefaultDir=" + folder + @";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=30;PageTimeout=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";

            string modifiedQueryString = QueryStringCustomLogic(qString);
            table = RoutineHelper.FillTableFromODBC(cString, modifiedQueryString);

            return true;
        }

        /// <summary>
        /// Method to build the preview count datatable.
        /// </summary>
        /// <param name="table">The table to populate.</param>
        /// <returns>True if the table was built, false on failure.</returns>
        public override bool BuildDataPreview(out DataTable table)
        {
            GenerateSchemaFile();

            // Unlike BuildData and BuildSchema, the preview query is not passed through
            // QueryStringCustomLogic, so variable names stay in the text as written.
            string qString = "select * from [" + QueryText.Trim() + "]";
            string tail = @"Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=30;PageTimeout=1;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
            string folder = System.IO.Path.GetDirectoryName(_path) + System.IO.Path.DirectorySeparatorChar;
            string head = @"DBQ=" + folder + ";DefaultDir=" + folder + ";";
            string cString = head + tail;

            // The row limit is PreviewCount, which HandleDerivedSetup sets to 10.
            table = RoutineHelper.FillTableFromODBC(cString, qString, PreviewCount);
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

        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        public override string GetDataSourceDetails()
        {
            return "Text file path: " + Path;
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        /// <summary>
        /// PreviewCount is set after the base setup so that 10 replaces whatever value the base
        /// gives it.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _path = string.Empty;

            base.HandleDerivedSetup();
            PreviewCount = 10;
        }

        public override bool CheckRequired()
        {
            // A source is complete only when it has both a file path and a query text naming the
            // file.
            if (_path == string.Empty || _path == null || QueryText == string.Empty)
            {
                return false;
            }
            return true;
        }

        public override bool RequiredForModify()
        {
            return false;
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            throw new System.NotImplementedException();
        }

        public override string QueryStringCustomLogic(string query)
        {
            // Each runtime variable's name is replaced in turn, so a variable named "GV_FILE" with
            // value "orders.csv" turns "select * from [GV_FILE]" into "select * from
            // [orders.csv]". Longer names go first, so a name that contains another name is not
            // partly replaced by the shorter one.
            return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        /// <summary>
        /// Without a Schema, any schema.ini already in the folder is left as it is.
        /// </summary>
        private void GenerateSchemaFile()
        {
            if (Schema != null)
            {
                SchemaHelper.GenerateSingleSchemaFile(_path, Schema);
            }
        }

        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
            // On success the schema is saved only when Required() allows it; on any other event a
            // stored schema is deleted.
            if (finalizationEvent == FinalizationEvent.Save)
            {
                if (Schema != null && Schema.Required())
                {
                    Schema.Save();
                }
            }
            else if (Schema != null)
            {
                Schema.Delete();
            }
        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Serialized through TextFileDataSourceModel rather than this object directly.
            return serializer.Serialize(new TextFileDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Generic/TextFileDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
            //Do Nothing
        }
        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> mapVariables = new List<MapVariable>();
            // Every global variable in the setup is checked, and those whose name appears in
            // QueryText are returned with their current value.
            foreach (GlobalVariable global in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if (ScSystemHelper.IsValueInScript(global.Name, QueryText))
                {
                    mapVariables.Add(new MapVariable(global, Map) { Value = global.Value });
                }
            }
            return mapVariables;
        }
    }
}
