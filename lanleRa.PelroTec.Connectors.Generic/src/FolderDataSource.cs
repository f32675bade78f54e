/*
 * Reads every file of one chosen type from a source folder into a single DataTable, checks each
 * against the template file's column count, and appends a SourceFile column holding the path each
 * row came from. BuildDataPreview and BuildSchema read only the template file, and BuildData calls
 * BuildDataPreview to get both its starting table and the column count it checks against. Files
 * that fail to read are logged and skipped, and files that read with no rows are remembered in
 * _fileList. After a run, HandleRunComplete uses the SourceFile values in the run's data and error
 * tables, plus _fileList, to move each file to the success or failure folder. BuildData must
 * therefore run on the same instance before HandleRunComplete, and the SourceFile column is what
 * links the two.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;


namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Registered with the engine through the DataSource attribute under the display name and image
    /// shown. The DataMember properties below are persisted through the data contract, while
    /// _fileList and _myTable carry no attribute and exist only on this instance.
    /// </summary>
    [DataContract]
    [DataSource("Folder Data Source", true, false, false, "folder_source.png")]
    public class FolderDataSource : FolderDataSourceBase
    {
		#region Variables And Properties

		/// <summary>
		/// Chooses the reader in BuildData, BuildDataPreview and BuildSchema. The Excel members go
		/// through an ODBC Excel connection string from RoutineHelper, Text through the ODBC text
		/// driver over .csv and .txt files, Xml through DataSet.ReadXml, and XmlQuery through
		/// XmlQueryHelper with QueryText and TransformFile.
		/// </summary>
		public enum FileTypes
		{
			Excel2003,
			Excel2007,
			Excel2010,
            Excel2013,
            Excel2016,
			Xml,
			Text,
			XmlQuery
		}

		private FileTypes _fileType;
		private string _templateFile;
        private string _transform;
		private string _sourceFolder;
		private string _successFolder;
		private bool _overwriteFile;
		private bool _appendDateTime;
		private string _failureFolder;
        private bool _setAsRealTime;
	    /// <summary>
	    /// Read by HandleRunComplete for files that gave zero rows: Leave keeps them in the source
	    /// folder, and the other values move them to the success or failure folder.
	    /// </summary>
	    private FolderDataSourceEmptyFileAction _emptyAction;
		private SchemaHeader _schema;
		/// <summary>
		/// Name of the column added to every data table. HandleRunComplete groups rows by it to
		/// decide which files to move, and its error filter spells the same literal "SourceFile",
		/// so the two must stay equal.
		/// </summary>
		public const string COLUMN_NAME = "SourceFile";

		/// <summary>
		/// Returned by BuildDataPreview and BuildSchema when FileType matches none of their
		/// branches. It is the same instance on every call and nothing here fills it.
		/// </summary>
		private readonly DataTable _myTable = new DataTable();

		/// <summary>
		/// Full paths of files that read without error but gave zero rows. BuildData adds to it and
		/// HandleRunComplete moves its entries according to EmptyFileAction. BuildData empties it at
		/// the start of each call, so it holds only the files of the latest run.
		/// </summary>
		private IList<string> _fileList = new List<string>();

	    public FolderDataSource()
	    {
	    }

	    /// <summary>
	    /// Sets Map, whose Id feeds the schema lookup key, the event-log messages and the
	    /// folder-watcher pair.
	    /// </summary>
	    public FolderDataSource(Map map)
		{
			Map = map;
		}

		/// <summary>
		/// Each DataMember property is written and read by the data contract serializer, so
		/// renaming one changes the stored form of saved sources.
		/// </summary>
		[DataMember]
		public virtual FileTypes FileType
		{
			get { return _fileType; }
			set { _fileType = value; }
		}

		/// <summary>
		/// Full path of the sample file. BuildData skips any folder file whose FullName equals it
		/// by exact, case-sensitive string comparison, and the Text branches derive the template's
		/// folder from it.
		/// </summary>
		[DataMember]
		public virtual string TemplateFile
		{
			get { return _templateFile; }
			set { _templateFile = value; }
		}

		/// <summary>
		/// Passed to every XmlQueryHelper call for the XmlQuery type; ValidateImportDataSource
		/// turns null into an empty string.
		/// </summary>
		[DataMember]
		public virtual string TransformFile
		{
			get { return _transform; }
			set { _transform = value; }
		}

		[DataMember]
		public virtual string SourceFolder
		{
			get { return _sourceFolder; }
			set { _sourceFolder = value; }
		}

		/// <summary>
		/// When true, HandleRunComplete deletes an existing file at the target path before moving.
		/// When false, an existing target makes the move fail and the failure is reported.
		/// </summary>
		[DataMember]
		public virtual bool OverwriteFile
		{
			get { return _overwriteFile; }
			set { _overwriteFile = value; }
		}

		/// <summary>
		/// When true, each moved file gets a timestamp inserted before its extension; see
		/// HandleRunComplete for the pattern.
		/// </summary>
		[DataMember]
		public virtual bool AppendDateTime
		{
			get { return _appendDateTime; }
			set { _appendDateTime = value; }
		}

		[DataMember]
		public virtual string SuccessFolder
		{
			get { return _successFolder; }
			set { _successFolder = value; }
		}

		[DataMember]
		public virtual string FailureFolder
		{
			get { return _failureFolder; }
			set { _failureFolder = value; }
		}

		/// <summary>
		/// Only returned by SetRealTime.
		/// </summary>
		[DataMember]
		public virtual bool SetAsRealTime
		{
			get { return _setAsRealTime; }
			set { _setAsRealTime = value; }
		}

	    /// <summary>
	    /// Changed only by Register and DeRegister and read by GetRegistered. Because it is a data
	    /// member, the flag is saved with the source.
	    /// </summary>
	    [DataMember]
	    public virtual bool IsRegistered { get; set; }

	    [DataMember]
	    public virtual FolderDataSourceEmptyFileAction EmptyFileAction
	    {
	        get { return _emptyAction; }
	        set { _emptyAction = value; }
	    }

		#endregion

		#region Overridden Properties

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

		/// <summary>
		/// When no schema has been set, looks one up in the store under a key made of Map.Id, three
		/// underscores, then the template's file name with its dots replaced by underscores. For
		/// example, Map.Id "M1" with template "C:\In\orders.csv" gives "M1___orders_csv". The
		/// looked-up value is not kept in _schema, so every read repeats the lookup. The result is
		/// null when Map, its Id or TemplateFile is missing and nothing was set.
		/// </summary>
		public SchemaHeader Schema
		{
			get
			{
				if (_schema == null && Map != null && Map.Id != null && !string.IsNullOrEmpty(TemplateFile))
				{
					var fileInfo = new FileInfo(TemplateFile);
					return EntityBase.Get<SchemaHeader>(string.Format("{0}___{1}", Map.Id, fileInfo.Name.Replace(".", "_")));
				}
				return _schema;
			}
			set { _schema = value; }
		}

		#endregion



        /// <summary>
        /// Reads every matching file in SourceFolder except the template and appends its rows to
        /// the table from BuildDataPreview, tagging each row with the file's full path in
        /// SourceFile. A file whose read throws, or whose column count differs from the template,
        /// is logged to the event log under Map.Id and skipped. Its rows never reach the table and
        /// it is not added to _fileList, so HandleRunComplete leaves it in the source folder.
        /// Always returns true.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
		    // Removes the folder schema file through SchemaHelper before the Text branch writes
		    // one per file. This runs for every file type whenever a schema exists.
		    if (Schema != null)
		    {
		        SchemaHelper.DeleteSchemaFile(_sourceFolder);
		    }
            _fileList.Clear();
            DirectoryInfo dinfo = new DirectoryInfo(_sourceFolder);
            // Two separate reads of the template. table supplies the column layout that file rows
            // are appended to and gains SourceFile as its last column. templateTable keeps the
            // template's own column count for the per-file check.
            BuildDataPreview(out table);
            table.Columns.Add(COLUMN_NAME);
            table.Rows.Clear();
            DataTable templateTable;
            BuildDataPreview(out templateTable);
            // Excel2003 reads only files with the .xls extension; other files in the folder are
            // passed over without a log entry.
            if(FileType == FileTypes.Excel2003)
            {
                foreach (FileInfo fInfo in dinfo.GetFiles())
                {
                    if (fInfo.FullName != _templateFile)
                    {
                        try
                        {
                            if (string.Equals(fInfo.Extension, ".xls", StringComparison.OrdinalIgnoreCase))
                            {
                                // QueryText.Trim() is bracketed as the table name, so every
                                // workbook is read from the same named table as the template.
                                string query = "select * from [" + QueryText.Trim() + "]";
                                DataTable tempTable = RoutineHelper.FillTableFromODBC(RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2003, fInfo.FullName.Trim()), query);
                                // The counts are compared before SourceFile is added, so both are
                                // the files' own columns: a 5-column template accepts only files
                                // that also read as 5 columns.
                                if (tempTable.Columns.Count != templateTable.Columns.Count)
                                {
                                    throw new Exception("Number of columns does not match template file.");
                                }
                                // Added last so that ItemArray lines up position by position with
                                // table, whose last column is also SourceFile. The other values
                                // are matched by position, not by name.
                                tempTable.Columns.Add(COLUMN_NAME);
                                // A file that reads cleanly but has no rows is remembered for the
                                // empty-file action. It adds nothing to the table, so it never
                                // appears in SourceFile.
                                if (tempTable.Rows.Count == 0)
                                {
                                    _fileList.Add(fInfo.FullName);
                                }
                                foreach (DataRow row in tempTable.Rows)
                                {
                                    row[COLUMN_NAME] = fInfo.FullName.Trim();
                                    // ItemArray copies the values into a new row of table, so
                                    // tempTable is left unchanged.
                                    table.Rows.Add(row.ItemArray);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            EventLogHelper.Entry(Map.Id + ": File " + fInfo.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                        }
                    }
                }
            }
            else if (FileType == FileTypes.Excel2007)
            {
                // Only .xlsx and .xlsm files are read. The extension check sits outside the try,
                // so other files are skipped without logging.
                foreach (FileInfo fInfo in dinfo.GetFiles())
                {
                    if (fInfo.FullName != _templateFile)
                    {
                        if (string.Equals(fInfo.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase) || string.Equals(fInfo.Extension, ".xlsm", StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                string query = "select * from [" + QueryText.Trim() + "]";
                                DataTable tempTable = RoutineHelper.FillTableFromODBC(RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2007, fInfo.FullName.Trim()), query);
                                if (tempTable.Columns.Count != templateTable.Columns.Count)
                                {
                                    throw new Exception("Number of columns does not match template file.");
                                }
                                tempTable.Columns.Add(COLUMN_NAME);
                                if (tempTable.Rows.Count == 0)
                                {
                                    _fileList.Add(fInfo.FullName);
                                }
                                foreach (DataRow row in tempTable.Rows)
                                {
                                    row[COLUMN_NAME] = fInfo.FullName.Trim();
                                    table.Rows.Add(row.ItemArray);
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLogHelper.Entry(Map.Id + ": File " + fInfo.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                            }
                        }
                    }
                }
            }
            else if (FileType == FileTypes.Excel2010)
            {
                // Same steps as the Excel2007 branch, using the Version10 connection string.
                foreach (FileInfo fInfo in dinfo.GetFiles())
                {
                    if (fInfo.FullName != _templateFile)
                    {
                        if (string.Equals(fInfo.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase) || string.Equals(fInfo.Extension, ".xlsm", StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                string query = "select * from [" + QueryText.Trim() + "]";
                                DataTable tempTable = RoutineHelper.FillTableFromODBC(RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2010, fInfo.FullName.Trim()), query);
                                if (tempTable.Columns.Count != templateTable.Columns.Count)
                                {
                                    throw new Exception("Number of columns does not match template file.");
                                }
                                tempTable.Columns.Add(COLUMN_NAME);
                                if (tempTable.Rows.Count == 0)
                                {
                                    _fileList.Add(fInfo.FullName);
                                }
                                foreach (DataRow row in tempTable.Rows)
                                {
                                    row[COLUMN_NAME] = fInfo.FullName.Trim();
                                    table.Rows.Add(row.ItemArray);
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLogHelper.Entry(Map.Id + ": File " + fInfo.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                            }
                        }
                    }
                }
            }
            else if (FileType == FileTypes.Excel2013 || FileType == FileTypes.Excel2016)
            {
                // Excel2013 and Excel2016 share this branch, and both read with the Version12
                // connection string.
                foreach (FileInfo fInfo in dinfo.GetFiles())
                {
                    if (fInfo.FullName != _templateFile)
                    {
                        if (string.Equals(fInfo.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase) || string.Equals(fInfo.Extension, ".xlsm", StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                string query = "select * from [" + QueryText.Trim() + "]";
                                DataTable tempTable = RoutineHelper.FillTableFromODBC(RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2013, fInfo.FullName.Trim()), query);
                                if (tempTable.Columns.Count != templateTable.Columns.Count)
                                {
                                    throw new Exception("Number of columns does not match template file.");
                                }
                                tempTable.Columns.Add(COLUMN_NAME);
                                if (tempTable.Rows.Count == 0)
                                {
                                    _fileList.Add(fInfo.FullName);
                                }
                                foreach (DataRow row in tempTable.Rows)
                                {
                                    row[COLUMN_NAME] = fInfo.FullName.Trim();
                                    table.Rows.Add(row.ItemArray);
                                }
                            }
                            catch (Exception ex)
                            {
                                EventLogHelper.Entry(Map.Id + ": File " + fInfo.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                            }
                        }
                    }
                }
            }
            else if (FileType == FileTypes.Text)
            {
                // Reads all .csv files first, then all .txt files. Each goes through the ODBC text
                // driver with the source folder as its database directory and the file name as the
                // table name, so all .csv rows come before any .txt rows.
                foreach (FileInfo fInfo in dinfo.GetFiles("*.csv"))
                {
                    if (fInfo.FullName != _templateFile)
                    {
                        try
                        {
                            string query = "select * from [" + fInfo.Name + "]";
                            string conString = "DBQ=" + _sourceFolder + ";DefaultDir=" + _sourceFolder + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
                            // When a schema exists, the folder schema file is written for this
                            // file name before FillTableFromODBC opens it, so whatever it writes
                            // is in place for the read.
                            if (Schema != null)
                            {
                                SchemaHelper.GenerateFolderSchemaFile(_sourceFolder, fInfo.Name, Schema);
                            }
                            DataTable tempTable = RoutineHelper.FillTableFromODBC(conString, query);
                            if (tempTable.Columns.Count != templateTable.Columns.Count)
                            {
                                throw new Exception("Number of columns does not match template file.");
                            }
                            tempTable.Columns.Add(COLUMN_NAME);
                            if (tempTable.Rows.Count == 0)
                            {
                                _fileList.Add(fInfo.FullName);
                            }
                            foreach (DataRow row in tempTable.Rows)
                            {
                                // Here the full path is stored untrimmed, unlike the Excel
                                // branches.
                                row[COLUMN_NAME] = fInfo.FullName;
                                table.Rows.Add(row.ItemArray);
                            }
                        }
                        catch (Exception ex)
                        {
                            EventLogHelper.Entry(Map.Id + ": File " + fInfo.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                        }
                    }
                }
                // Second pass for .txt files, with the same connection string, column check and
                // tagging as the .csv pass.
                foreach (FileInfo fInfo in dinfo.GetFiles("*.txt"))
                {
                    if (fInfo.FullName != _templateFile)
                    {
                        try
                        {
                            if (Schema != null)
                            {
                                SchemaHelper.GenerateFolderSchemaFile(_sourceFolder, fInfo.Name, Schema);
                            }
                            string query = "select * from [" + fInfo.Name + "]";
                            string conString = "DBQ=" + _sourceFolder + ";DefaultDir=" + _sourceFolder + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
                            if (Schema != null)
                            {
                                SchemaHelper.GenerateFolderSchemaFile(_sourceFolder, fInfo.Name, Schema);
                            }
                            DataTable tempTable = RoutineHelper.FillTableFromODBC(conString, query);
                            if (tempTable.Columns.Count != templateTable.Columns.Count)
                            {
                                throw new Exception("Number of columns does not match template file.");
                            }
                            tempTable.Columns.Add(COLUMN_NAME);
                            if (tempTable.Rows.Count == 0)
                            {
                                _fileList.Add(fInfo.FullName);
                            }
                            foreach (DataRow row in tempTable.Rows)
                            {
                                row[COLUMN_NAME] = fInfo.FullName;
                                table.Rows.Add(row.ItemArray);
                            }
                        }
                        catch (Exception ex)
                        {
                            EventLogHelper.Entry(Map.Id + ": File " + fInfo.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                        }
                    }
                }
            }
            else if (FileType == FileTypes.Xml)
            {
                // Each .xml file is loaded with DataSet.ReadXml, which infers tables from the
                // data. Only the first inferred table is used, and a file that yields no table
                // throws and is logged.
                foreach (FileInfo fInfo in dinfo.GetFiles("*.xml"))
                {
                    if (fInfo.FullName != _templateFile)
                    {
                        try
                        {
                            DataSet ds = new DataSet();
                            ds.ReadXml(fInfo.FullName);
                            DataTable tempTable = ds.Tables[0];
                            if (tempTable.Columns.Count != templateTable.Columns.Count)
                            {
                                throw new Exception("Number of columns does not match template file.");
                            }
                            tempTable.Columns.Add(COLUMN_NAME);
                            if (tempTable.Rows.Count == 0)
                            {
                                _fileList.Add(fInfo.FullName);
                            }
                            foreach (DataRow row in tempTable.Rows)
                            {
                                row[COLUMN_NAME] = fInfo.FullName;
                                table.Rows.Add(row.ItemArray);
                            }
                        }
                        catch (Exception ex)
                        {
                            EventLogHelper.Entry(Map.Id + ": File " + fInfo.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                        }
                    }
                }
            }
            else if (FileType == FileTypes.XmlQuery)
		    {
		        // An empty QueryText is replaced by the default select over all of the template's
		        // tables, and the new text is kept in QueryText for later calls.
		        if (QueryText == string.Empty)
		        {
		            QueryText = HandleDefaultQueryString();
		        }
                // Unlike the other branches, the output table is rebuilt here from the template
                // through XmlQueryHelper, given the SourceFile column and emptied, so only its
                // columns carry over.
                table = XmlQueryHelper.GetXmlDataTableFromFile(QueryText, _templateFile, _transform, true, false);
                table.Columns.Add(COLUMN_NAME);
                table.Rows.Clear();
                foreach (var info in dinfo.GetFiles("*.xml"))
                {
                    if (info.FullName != _templateFile)
                    {
                        try
                        {
                            var tempTable = XmlQueryHelper.GetXmlDataTableFromFile(QueryText, info.FullName, _transform, true, false);
                            // An empty result counts as a failure. The exception is logged, and
                            // the file is added to neither the table nor _fileList.
                            if (tempTable.Rows.Count == 0)
                            {
                                throw new Exception(string.Format("No data found in xml file ({0})",info.Name));
                            }
                            tempTable.Columns.Add(COLUMN_NAME);
                            if (tempTable.Rows.Count == 0)
                            {
                                _fileList.Add(info.FullName);
                            }
                            foreach (DataRow row in tempTable.Rows)
                            {
                                row[COLUMN_NAME] = info.FullName;
                                DataRow newRow = table.NewRow();
                                // Values are copied by column name. A column of table that
                                // tempTable lacks throws inside the inner try and stays DBNull in
                                // the new row, so files with fewer columns still load.
                                foreach (DataColumn col in table.Columns)
                                {
                                    try
                                    {
                                        newRow[col.ColumnName] = row[col.ColumnName];
                                    }
                                    catch
                                    {
                                    }
                                }
                                table.Rows.Add(newRow);
                            }
                            // Marks the rows added so far as unchanged, once per file.
                            table.AcceptChanges();
                        }
                        catch (Exception ex)
                        {
                            EventLogHelper.Entry(Map.Id + ": File " + info.FullName + " could not be processed. Please ensure that it conforms to the template specified in the datasource." + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                        }
                    }
                }
                
            }
        dinfo = null;
        // Returns true even when every file failed; failures show only in the event log.
        return true;
        }

        /// <summary>
        /// Reads only the template file, capped at PreviewCount rows for the ODBC types, and
        /// returns true in every branch. BuildData uses the result as its starting table and as the
        /// column-count reference, so a change here changes what BuildData accepts.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            table = _myTable;
            if(FileType == FileTypes.Excel2003)
            {
                string query = "select * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2003, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
                foreach (DataColumn col in table.Columns)
                {
                    // A MaxLength of -1 removes any length limit set by the reader, so longer text
                    // from other files fits in these columns.
                    col.MaxLength = -1;
                }
            }
            else if (FileType == FileTypes.Excel2007)
            {
                string query = "select * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2007, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
                foreach (DataColumn col in table.Columns)
                {
                    col.MaxLength = -1;
                }
            }
            else if (FileType == FileTypes.Excel2010)
            {
                string query = "select * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2010, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
                foreach (DataColumn col in table.Columns)
                {
                    col.MaxLength = -1;
                } 
            }
            else if (FileType == FileTypes.Excel2013)
            {
                string query = "select * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2013, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
                foreach (DataColumn col in table.Columns)
                {
                    col.MaxLength = -1;
                } 
            }
            else if(FileType == FileTypes.Excel2016)
            {
                string query = "select * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2016, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
                foreach (DataColumn col in table.Columns)
                {
                    col.MaxLength = -1;
                }
            }
            else if (FileType == FileTypes.Text)
            {
                // For Text, the template's single schema file is written first when a schema
                // exists, and then the template is read.
                GenerateSchemaFilePreview();
                string query = "select * from [" + QueryText.Trim() + "]";
                // The folder is the directory part of the template path: template
                // "C:\In\orders.csv" gives "C:\In\" as DBQ and DefaultDir.
                string folder = Path.GetDirectoryName(_templateFile) + Path.DirectorySeparatorChar;
                string conString = "DBQ=" + folder + ";DefaultDir=" + folder + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
            }
            else if (FileType == FileTypes.Xml)
            {
                // Only the schema is read from the template, so the preview has columns but no
                // rows. Tables[0] requires the template to define at least one table.
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(_templateFile);
                table = ds.Tables[0];
            }
            else if (FileType == FileTypes.XmlQuery)
            {
                if (QueryText == string.Empty)
                {
                    QueryText = HandleDefaultQueryString();
                }
                // Builds the preview from the template with the same QueryText and transform that
                // BuildData later applies to each folder file.
                table = XmlQueryHelper.GetXmlDataTableFromFile(QueryText, _templateFile, _transform, true, false);
            }
            return true;
        }

        /// <summary>
        /// Mirrors BuildDataPreview, but the ODBC types select only the top row, so the result
        /// mainly carries the column layout; QueryText is used as the table name.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = _myTable;
            if(FileType == FileTypes.Excel2003)
            {
                string query = "select top 1 * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2003, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);  
            }
            else if (FileType == FileTypes.Excel2007)
            {
                string query = "select top 1 * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2007, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);  
            }
            else if (FileType == FileTypes.Excel2010)
            {
                string query = "select top 1 * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2010, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);  
            }
            else if (FileType == FileTypes.Excel2013)
            {
                string query = "select top 1 * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2013, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
            }
            else if(FileType == FileTypes.Excel2016)
            {
                string query = "select top 1 * from [" + QueryText.Trim() + "]";
                string conString = RoutineHelper.ReturnExcelString(RoutineHelper.ExcelType.Excel2016, _templateFile.Trim());
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);  
            }
            else if (FileType == FileTypes.Text)
            {
                GenerateSchemaFilePreview();
                string query = "select top 1 * from [" + QueryText.Trim() + "]";
                string folder = Path.GetDirectoryName(_templateFile) + Path.DirectorySeparatorChar;
                string conString = "DBQ=" + folder + ";DefaultDir=" + folder + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
                table = RoutineHelper.FillTableFromODBC(conString, query, PreviewCount);
            }
            else if (FileType == FileTypes.Xml)
            {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(_templateFile);
                table = ds.Tables[0];
            }
            else if (FileType == FileTypes.XmlQuery)
            {
                if (QueryText == string.Empty)
                {
                    QueryText = HandleDefaultQueryString();
                }
                table = XmlQueryHelper.GetXmlDataTableFromFile(QueryText, _templateFile, _transform, true, false);
            }
            return true;
        }

        /// <summary>
        /// Fails when FileType holds the sentinel (FileTypes)(-1), when TemplateFile is null or
        /// empty, or when any folder equals the empty string. The folders are only compared with
        /// string.Empty, so a null folder is not caught here.
        /// </summary>
        public override bool CheckRequired()
		{
			if (_fileType == (FileTypes)(-1) || string.IsNullOrEmpty(_templateFile) 
				|| _sourceFolder == string.Empty || _successFolder == string.Empty 
                || _failureFolder == string.Empty)
				return false;
			return true;
		}

        public override bool RequiredForModify()
        {
            return false;
        }

        /// <summary>
        /// Makes TransformFile an empty string instead of null, so later XmlQueryHelper calls
        /// always receive a string.
        /// </summary>
        public override void ValidateImportDataSource(bool isImport)
        {
            if (TransformFile == null)
            {
                TransformFile = string.Empty;
            }
        }

        public override void ValidateExportDataSource()
        {
            
        }

        public override List<Engine.Import.InvalidTenant> ValidateDataSource()
        {
            return new List<Engine.Import.InvalidTenant>();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Three-line summary: source folder, file type name and template path.
        /// </summary>
        public override string GetDataSourceDetails()
        {
            return "Source folder: " + SourceFolder + Environment.NewLine + "File type: " + FileType + Environment.NewLine + "Template file: " + TemplateFile;
        }

        public override void UpdateDataSourceTenants(IList<Engine.Import.InvalidTenant> tenants)
        {
            throw new NotImplementedException();
        }

        public override void UpdateDataSource(List<Engine.Import.ImportMapping> mapping)
        {

        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }

        public override void SetQueryBuilder(Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
            throw new NotImplementedException();
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        /// <summary>
        /// For XmlQuery, builds a select over every table in the template's DataSet. Tables "order"
        /// and "line" give "select [order].*,[line].* from [order],[line]". Every other type gets
        /// an empty string.
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            if (_fileType == FileTypes.XmlQuery)
            {
                DataSet ds = XmlQueryHelper.GetXmlDataSet(_templateFile, _transform, true);
                StringBuilder colBuilder = new StringBuilder();
                StringBuilder tableBuilder = new StringBuilder();
                foreach (DataTable dt in ds.Tables)
                {
                    if (colBuilder.Length == 0)
                    {
                        colBuilder.AppendFormat("[{0}].*", dt.TableName);
                    }
                    else
                    {
                        colBuilder.AppendFormat(",[{0}].*", dt.TableName);
                    }
                    if (tableBuilder.Length == 0)
                    {
                        tableBuilder.AppendFormat("[{0}]", dt.TableName);
                    }
                    else
                    {
                        tableBuilder.AppendFormat(",[{0}]", dt.TableName);
                    }
                }
                return string.Format("select {0} from {1}", colBuilder, tableBuilder);
            }
            return string.Empty;
        }

	    /// <summary>
	    /// Resets the folders, file-handling flags, transform and empty-file action to blank
	    /// defaults before the base setup runs. FileType, TemplateFile and the registration flag
	    /// are left as they are.
	    /// </summary>
	    public override void HandleDerivedSetup()
	    {
	        _failureFolder = string.Empty;
	        _sourceFolder = string.Empty;
	        _successFolder = string.Empty;
	        _appendDateTime = false;
	        _overwriteFile = false;
	        _emptyAction = FolderDataSourceEmptyFileAction.Leave;
            _transform = string.Empty;
	        base.HandleDerivedSetup();
	    }

        /// <summary>
        /// Gives the watcher the map's Id paired with the folder to watch. Without a map it returns
        /// a default pair whose key and value are null.
        /// </summary>
        public override KeyValuePair<string, string> GetFolderWatcherValues()
        {
            if(Map != null)
            {
                return new KeyValuePair<string, string>(Map.Id, SourceFolder);
            }
            return new KeyValuePair<string, string>();
        }

	    /// <summary>
	    /// True only when SourceFolder names an existing directory; Directory.Exists returns false
	    /// for a null or empty path.
	    /// </summary>
	    public override bool CheckSourceFolder()
	    {
            return Directory.Exists(SourceFolder);
	    }

        public override bool GetRegistered()
        {
            return IsRegistered;
        }

        /// <summary>
        /// Register and DeRegister only flip IsRegistered. The flag is saved with the source, so it
        /// persists across loads.
        /// </summary>
        public override void Register()
        {
            IsRegistered = true;
        }

        public override void DeRegister()
        {
            IsRegistered = false;
        }

        public override bool SetRealTime()
        {
            return SetAsRealTime;
        }

        /// <summary>
        /// Writes the schema file for the template alone; used by the Text branches of
        /// BuildDataPreview and BuildSchema, and does nothing without a schema.
        /// </summary>
        private void GenerateSchemaFilePreview()
        {
            if (Schema != null)
            {
                SchemaHelper.GenerateSingleSchemaFile(_templateFile, Schema);
            }
        }

        private void GenerateSchemaFolder(string filename)
        {
            if (Schema != null)
            {
                SchemaHelper.GenerateFolderSchemaFile(_sourceFolder, filename, Schema);
            }
        }

        /// <summary>
        /// On Save, the schema is stored only when Schema.Required() allows it, and any other event
        /// deletes it. Both go through the Schema getter, so a schema found by key in the store is
        /// the one saved or deleted.
        /// </summary>
        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
            if (finalizationEvent == FinalizationEvent.Save)
            {
                if (Schema != null)
                {
                    if (Schema.Required())
                    {
                        Schema.Save();
                    }
                }
            }
            else
            {
                if (Schema != null)
                {
                    Schema.Delete();
                }
            }
        }
        /// <summary>
        /// Moves each file after a run, using BuildData's results: empty files per EmptyFileAction,
        /// clean files to the success folder, and files with error rows or failed validation to the
        /// failure folder. Move failures are collected and thrown together at the end.
        /// </summary>
        public override void HandleRunComplete(DataTable data, DataTable runErrorTable)
        {
            var errorBuilder = new StringBuilder();
            // Empty files go to the success folder for Movesuccess and to the failure folder for
            // any other value except Leave.
            if (EmptyFileAction != FolderDataSourceEmptyFileAction.Leave)
            {
                foreach (var file in _fileList)
                {
                    DirectoryInfo expFile = new DirectoryInfo(file);
                    // The target is the destination folder plus the source's file name, so
                    // "C:\In\empty.csv" with Movesuccess and a success folder of "C:\Done" becomes
                    // "C:\Done\empty.csv".
                    string name = (EmptyFileAction == FolderDataSourceEmptyFileAction.Movesuccess ? _successFolder : _failureFolder) + "\\" + expFile.Name;
                    if (_appendDateTime)
                    {
                        // The stamp pattern depends on Setup.Instance.DateFormat. "en-US" selects
                        // "_yyyy-dd-MM_HH-mm-ss" and any other value selects
                        // "_yyyy-MM-dd_HH-mm-ss"; HH is the 24-hour clock.
                        var format = DateTime.Now.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");
                        // Inserts the stamp before the last dot, so "C:\Done\orders.csv" becomes
                        // "C:\Done\orders" + stamp + ".csv". A name without a dot makes
                        // LastIndexOf return -1 and Substring throw, outside any try.
                        name = name.Substring(0, name.LastIndexOf(".")) + format.Replace("/", "-") + name.Substring(name.LastIndexOf("."));
                    }
                    // Deletes an existing target so the move can succeed. Delete errors are
                    // swallowed, so if the file stays, the MoveTo below fails and is recorded
                    // instead.
                    if (_overwriteFile)
                    {
                        try
                        {
                            FileInfo tmpFile = new FileInfo(name);
                            if (tmpFile.Exists)
                            {
                                try
                                {
                                    tmpFile.Delete();
                                }
                                catch (Exception)
                                {
                                    
                                }
                            }
                        }
                        catch (Exception)
                        {
                            
                        }
                    }
                    // A failed move is recorded and the loop continues; all failures are thrown
                    // together at the end.
                    try
                    {
                        expFile.MoveTo(name);
                    }
                    catch (Exception)
                    {
                        errorBuilder.AppendFormat("{0} File {1} has failed to copy to the success folder.", errorBuilder.Length > 0 ? "," : "", file);
                    }
                }
            }
            
            // Produces one row per distinct SourceFile in the run's data. When the run reported
            // errors, it also produces one row per distinct SourceFile in the error table, so the
            // error table must carry that column.
            DataSetHelper dh = new DataSetHelper();
            DataTable table = dh.SelectDistinct("DistinctMSTRTable", data, COLUMN_NAME);
            DataTable errorTable = null;
            if (runErrorTable != null && runErrorTable.Rows.Count > 0)
            {
                errorTable = dh.SelectDistinct("DisinctErrorTable", runErrorTable, COLUMN_NAME);
            }

            foreach (DataRow row in table.Rows)
            {
                bool copy = true;
                // Single quotes are doubled for the Select filter, so O'Brien.csv is matched as
                // 'O''Brien.csv'. A file with any error row is held back from the success folder.
                if (errorTable != null && (errorTable.Rows.Count > 0 && errorTable.Select("SourceFile = '" + row[COLUMN_NAME].ToString().Replace("'", "''") + "'").Length > 0))
                {
                    copy = false;
                }
                // When the map's validation failed and recorded errors, no file goes to the
                // success folder.
                if (Map.ValidationErrors.Count > 0 && Map.ValidationFailed)
                {
                    copy = false;
                }
                if (copy)
                {
                    string sourceFilename = row[COLUMN_NAME].ToString();
                    DirectoryInfo expFile = new DirectoryInfo(sourceFilename);
                    // Same naming, stamping and overwrite steps as the empty-file moves, with the
                    // success folder as the destination.
                    string name = _successFolder + "\\" + expFile.Name;
                    if (_appendDateTime)
                    {
                        var format = DateTime.Now.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");
                        name = name.Substring(0, name.LastIndexOf(".")) + format.Replace("/", "-") + name.Substring(name.LastIndexOf("."));
                    }
                    if (_overwriteFile)
                    {
                        try
                        {
                            FileInfo tmpFile = new FileInfo(name);
                            if (tmpFile.Exists)
                            {
                                try
                                {
                                    tmpFile.Delete();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    try
                    {
                        expFile.MoveTo(name);
                    }
                    catch (Exception)
                    {
                        errorBuilder.AppendFormat("{0} File {1} has failed to copy to the success folder.", errorBuilder.Length > 0 ? "," : "", sourceFilename);
                    }
                }
            }
            // When validation failed but the run produced no error table, every file in the data
            // is moved to the failure folder.
            if (errorTable == null && Map.ValidationFailed)
            {
                foreach (DataRow row in table.Rows)
                {
                    string sourceFilename = row[COLUMN_NAME].ToString();
                    DirectoryInfo expFile = new DirectoryInfo(sourceFilename);
                    string name = _failureFolder + "\\" + expFile.Name;
                    if (_appendDateTime)
                    {
                        var format = DateTime.Now.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");
                        name = name.Substring(0, name.LastIndexOf(".")) + format.Replace("/", "-") + name.Substring(name.LastIndexOf("."));
                    }
                    if (_overwriteFile)
                    {
                        try
                        {
                            FileInfo tmpFile = new FileInfo(name);
                            if (tmpFile.Exists)
                            {
                                try
                                {
                                    tmpFile.Delete();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    try
                    {
                        expFile.MoveTo(name);
                    }
                    catch (Exception)
                    {
                        errorBuilder.AppendFormat("{0} File {1} has failed to copy to the fail folder.", errorBuilder.Length > 0 ? "," : "", sourceFilename);
                    }
                }
            }
            // Each distinct file that has error rows is moved to the failure folder with the same
            // naming and overwrite steps.
            if (errorTable != null)
            {
                if (errorTable.Rows.Count > 0)
                {
                    foreach (DataRow row in errorTable.Rows)
                    {
                        string sourceFilename = row[COLUMN_NAME].ToString();
                        DirectoryInfo expFile = new DirectoryInfo(sourceFilename);
                        string name = _failureFolder + "\\" + expFile.Name;
                        if (_appendDateTime)
                        {
                            var format = DateTime.Now.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");
                            name = name.Substring(0, name.LastIndexOf(".")) + format.Replace("/", "-") + name.Substring(name.LastIndexOf("."));
                        }
                        if (_overwriteFile)
                        {
                            try
                            {
                                FileInfo tmpFile = new FileInfo(name);
                                if (tmpFile.Exists)
                                {
                                    try
                                    {
                                        tmpFile.Delete();
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                        try
                        {
                            expFile.MoveTo(name);
                        }
                        catch (Exception)
                        {
                            errorBuilder.AppendFormat("{0} File {1} has failed to copy to the fail folder.", errorBuilder.Length > 0 ? "," : "", sourceFilename);
                        }
                    }
                }
            }
            // Thrown only after every move has been tried, so one failure does not stop the
            // others; the message joins the failures with commas.
            if (errorBuilder.Length > 0)
            {
                throw new PelroTecException(errorBuilder.ToString());
            }
        }

        /// <summary>
        /// Serializes a FolderDataSourceModel built from this source to JSON with
        /// JavaScriptSerializer.
        /// </summary>
        public override string GetDataSourceJson()
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Serialize(new FolderDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Generic/FolderDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {

        }
	}
}
