/*
 * Turns mapped record values into XML shaped by a template document. Output goes to a new file per
 * record, to one shared file that each record is appended to, or to in-memory strings. At map
 * start the template is parsed into a DataSet: each element that directly holds leaf nodes becomes
 * a table with an auto-numbered lanleRaID column, and each nested table gets a foreign-key column
 * and a DataRelation to its nearest table ancestor. For every record, mapped values fill detached
 * rows. These rows are checked against the previous record's rows, linked to their parents and
 * added to the tables. Send then walks the template again, rebuilds an XmlDocument from the rows
 * (children find parents through temporary lanleRaID attributes that are stripped before output),
 * writes it and empties the tables, so HandleMapBegin must run before any values arrive and Send
 * after HandleLineParametersEnd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using System.Xml;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using ColumnBase = lanleRa.PelroTec.Engine.ColumnBase;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Run state lives in instance fields. HandleMapBegin builds the DataSet and target path, the
    /// line handlers fill and link rows for one record, and Send writes that record and clears the
    /// rows again, so one instance handles records strictly one after another.
    /// </summary>
    [DestinationAttribute("Xml File", true, false, false, "xml_file_destination.png")]
    [DataContract]
    public class XmlFileDestination : DestinationBase
    {
        /// <summary>
        /// Name of the FTP connection; CheckRequired accepts it in place of a local Path.
        /// </summary>
        private string _ftpName = string.Empty;
        private FTPMaintenance _ftpMaintenance;
        /// <summary>
        /// Holds the upload stream that FTP_HandleMapBegin opens from an FTP STOR request.
        /// </summary>
        private Stream _ftpStream;

        /// <summary>
        /// Local file that output goes to instead of _currentPath when IsFTP is set; HandleMapBegin
        /// names it from the current time.
        /// </summary>
        private string _tempPath = string.Empty;

        /// <summary>
        /// Xml file overwrite existing data
        /// </summary>
        private bool _overwriteExisting;

        /// <summary>
        /// Append Date/time to file name
        /// </summary>
        private bool _appendDateTime;

        /// <summary>
        /// File path to generate xml export
        /// </summary>
        private string _path;

        /// <summary>
        /// Xml Format to Output
        /// </summary>
        private string _xmlFormat;

        /// <summary>
        /// Xml Uri To Use
        /// </summary>
        private string _xmlUri;

        /// <summary>
        /// Counter for number of records processed
        /// </summary>
        private int _recordCount;

        /// <summary>
        /// Datatable to hold values
        /// </summary>
        private DataSet _xmlDataSet;

        /// <summary>
        /// Data Rows for final xml creation
        /// </summary>
        private IList<DataRow> _xmlDataRows;

        /// <summary>
        /// Previous data rows (for checking grouping)
        /// </summary>
        private IList<DataRow> _xmlPrevious;

        /// <summary>
        /// Current Path to File
        /// </summary>
        private string _currentPath;

        /// <summary>
        /// File creation success
        /// </summary>
        private bool _fileCreated;

        /// <summary>
        /// Rows that have already been processed and is previous
        /// used to prevent data tables from cascading updates
        /// </summary>
        private IList<string> _previousRowsUsed;

        /// <summary>
        /// Declaration defaults. OutputToXmlFile replaces each one with the value found in XmlUri,
        /// and the replacement stays for every later output of this instance.
        /// </summary>
        private string _encoding = "utf-8";
        private string _version = "1.0";
        /// <summary>
        /// Empty means the XML declaration is created without a standalone attribute.
        /// </summary>
        private string _standalone = string.Empty;

        /// <summary>
        /// Template node names already emitted into the current document; reset at the start of
        /// each OutputToXmlFile so every template node is handled once per document.
        /// </summary>
        private IList<string> _processedTables;
        /// <summary>
        /// Document under construction for the current output; every XML helper creates its nodes
        /// through it, so it must be set before ProcessDataTables runs.
        /// </summary>
        private XmlDocument _xmlDocument;

        /// <summary>
        /// Results used when IsOutputToXml is set: in append mode this holds one growing document,
        /// otherwise one document string is added per Send.
        /// </summary>
        private IList<string> _outputStrings = new List<string>();

        /// <summary>
        /// Xml Format Document Object
        /// </summary>
        private XmlDocument _format;

        /// <summary>
        /// FTP Connetion
        /// </summary>
        [DataMember]
        public string FtpName
        {
            get { return _ftpName; }
            set { _ftpName = value; }
        }

        /// <summary>
        /// When true, HandleMapBegin skips the directory and existing-file checks, and Send writes
        /// to _tempPath instead of _currentPath.
        /// </summary>
        public bool IsFTP { get; set; }

        /// <summary>
        /// Xml file overwrite existing data
        /// </summary>
        [DataMember]
        public virtual bool OverwriteExisting
        {
            get { return _overwriteExisting; }
            set { _overwriteExisting = value; }
        }

        /// <summary>
        /// Append Date/time to file name
        /// </summary>
        [DataMember]
        public virtual bool AppendDateTime
        {
            get { return _appendDateTime; }
            set { _appendDateTime = value; }
        }

        /// <summary>
        /// File path to generate xml export
        /// </summary>
        [DataMember]
        public virtual string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Xml Format to Output
        /// </summary>
        [DataMember]
        public virtual string XmlFormat
        {
            get { return _xmlFormat; }
            set { _xmlFormat = value; }
        }

        /// <summary>
        /// Xml Uri To Use
        /// </summary>
        [DataMember]
        public virtual string XmlUri
        {
            get { return _xmlUri; }
            set { _xmlUri = value; }
        }

        /// <summary>
        /// Append the Key Field to File Name
        /// </summary>
        private bool _appendKeyField;

        /// <summary>
        /// Separate each file by master records
        /// </summary>
        private bool _separateFiles;

        /// <summary>
        /// Append the Key Field to File Name
        /// </summary>
        [DataMember]
        public virtual bool AppendKeyField
        {
            get { return _appendKeyField; }
            set { _appendKeyField = value; }
        }

        /// <summary>
        /// Separate each file by master records
        /// </summary>
        [DataMember]
        public virtual bool SeparateFiles
        {
            get { return _separateFiles; }
            set { _separateFiles = value; }
        }

        public XmlFileDestination() { }

        public XmlFileDestination(Map map) : base(map)
        {
        }

        /// <summary>
        /// Puts every export option back to its default before the base class runs its own setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _overwriteExisting = false;
            _appendDateTime = false;
            _path = string.Empty;
            _xmlFormat = string.Empty;
            _xmlUri = string.Empty;
            _appendKeyField = false;
            _separateFiles = false;

            base.HandleDerivedSetup();
        }

        public override bool CheckRequired()
        {
            // Needs a local path or an FTP connection name, and always a template; for example an
            // empty Path with a set FtpName and a format passes, while a missing format always
            // fails.
            return (!string.IsNullOrEmpty(_path) || !string.IsNullOrEmpty(_ftpName)) && !string.IsNullOrEmpty(_xmlFormat);
        }

        public override bool AllowTasks
        {
            get { return true; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        /// <summary>
        /// This destination only produces new XML, so delete, enforced grouping and
        /// update-if-exists are all switched off, and the per-line getters further down echo these
        /// fixed values.
        /// </summary>
        public override bool AllowForDelete
        {
            get { return false; }
        }

        public override bool EnforceGroupBy
        {
            get { return false; }
        }

        public override bool EnforceUpdateIfExisting
        {
            get { return false; }
        }

        public override bool AllowUpdateIfExits
        {
            get { return false; }
        }

        public override bool AllowUpdateBlanks
        {
            get { return false; }
        }

        public override bool ImplementCheckRequired
        {
            get { return true; }
        }

        public override string TenantDescriptionPlural
        {
            get { return string.Empty; }
        }

        public override string TenantDescriptionSingular
        {
            get { return string.Empty; }
        }

        public override string LineDescriptionPlural
        {
            get { return "Files"; }
        }

        public override string LineDescriptionSingular
        {
            get { return "File"; }
        }

        public override IList<Type> CopyTypes
        {
            get { return new List<Type>(); }
        }

        /// <summary>
        /// Returns the live _outputStrings list itself, so a caller holding it sees strings added
        /// by later Send calls.
        /// </summary>
        public override IList<string> OutXmlStrings
        {
            get { return _outputStrings; }
        }

        public override bool AllowTenantAmendmentForValidationTasks
        {
            get { return false; }
        }

        public override bool HandleMapBegin()
        {
            // Forgets rows from an earlier map so that none of them is taken as a duplicate of
            // this map's first record.
            _xmlPrevious = new List<DataRow>();

            // The DataSet, path and file checks are built only on the first call; later map begins
            // on the same instance keep the tables, _currentPath and _fileCreated from that first
            // call.
            if (_xmlDataSet == null)
            {
                _xmlDataSet = new DataSet();

                _format = new XmlDocument();
                // The template must be well-formed XML; LoadXml throws otherwise, and nothing in
                // this method catches that.
                _format.LoadXml(XmlFormat);
                // Tables must exist before BuildXmlTableLinks runs, because it looks them up by
                // name to add key columns and relations.
                BuildXmlTables(_format.DocumentElement);
                BuildXmlTableLinks(_format.DocumentElement, string.Empty);

                if (Path != string.Empty)
                {
                    // With AppendDateTime the shared file name gets a time stamp once here, e.g.
                    // "C:\exports\orders.xml" becomes "C:\exports\orders_yyyy-MM-dd_HH-mm-ss.xml"
                    // with the current values filled in.
                    _currentPath = AppendDateTime ? AppendDateTimeToPath(Path) : Path;
                }

                if (IsFTP)
                {
                    // Built from DateTime.Now.ToString() with "/" and ":" replaced by "-" so that
                    // the text can serve as a file name.
                    _tempPath = $@"C:\Windows\Temp\{DateTime.Now.ToString().Replace("/", "-").Replace(":", "-")}.csv";
                }

                try
                {
                    if (!IsFTP)
                    {
                        // The directory is everything before the last backslash. A path with no
                        // backslash, or no path at all, throws here, and the catch returns with
                        // _fileCreated still false.
                        string dir = _currentPath.Substring(0, _currentPath.LastIndexOf("\\"));

                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                    }
                }
                catch (Exception)
                {
                    return true;
                }

                try
                {
                    if (!IsFTP && File.Exists(_currentPath))
                    {
                        // An existing file with overwrite off returns here with _fileCreated
                        // false, which makes Send take its per-record branch instead of appending
                        // to that file.
                        if (!OverwriteExisting) return true;

                        File.Delete(_currentPath);
                    }

                    // Reached only when setup succeeded; Send reads this flag to choose the single
                    // shared-file mode.
                    _fileCreated = true;
                }
                catch (Exception)
                {
                    return true;
                }
            }

            return true;
        }

        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            return true;
        }

        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            // A grouped line starts with no previous rows, so the duplicate check in
            // HandleLineParametersEnd compares only against rows added since this point.
            _xmlPrevious = new List<DataRow>();
            return true;
        }

        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            if (mapLine.Map.LogDebug)
            {
                mapLine.Map.Log.AddDocumentDetail(lineNo, "Adding Xml Element " + mapLine.TechnicalName, "", true, LogDocumentDetailType.xmlcreate, tenantName, mapLine.Id.ToString());
            }

            // New pending rows for this record. GetDataRow adds one detached row per table as
            // values arrive, and HandleLineParametersEnd later decides which of them enter the
            // tables.
            _xmlDataRows = new List<DataRow>();

            return true;
        }

        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            //check for previously added rows
            _previousRowsUsed = new List<string>();

            // First pass: a pending row whose non-key values all equal the latest stored row of
            // the same table marks that table as reused. For example, a second line of the same
            // order repeats the Order values, so Order is marked and no second Order row is
            // stored.
            foreach (DataRow row in _xmlDataRows)
            {
                foreach (DataRow prevRow in _xmlPrevious)
                {
                    if (prevRow.Table.TableName == row.Table.TableName && CompareDataRows(row, prevRow))
                    {
                        _previousRowsUsed.Add(row.Table.TableName);
                    }
                }
            }

            //Check the newly created rows and see if they have a previous version to the new one
            //if so and so are pointing to this we need to ensure they always point to the latest one
            foreach (DataRow row in _xmlDataRows.ToList())
            {
                // Second pass: each pending row's foreign-key columns are pointed at the right
                // parent before the row itself is added.
                foreach (DataColumn column in row.Table.Columns)
                {
                    // A column named parent name plus "lanleRaID" is a foreign key, and the text
                    // before the suffix is the parent table's name, e.g. "OrderlanleRaID" gives
                    // "Order".
                    if (column.ColumnName.EndsWith("lanleRaID") && column.ColumnName.Length > 6)
                    {
                        string parentCol = column.ColumnName.Substring(0, column.ColumnName.IndexOf("lanleRaID"));

                        // If the parent table was marked reused, the child links to the stored
                        // previous parent row; otherwise it links to this record's pending parent
                        // row, which GetDataRow creates if none exists yet.
                        DataRow parentRow = _previousRowsUsed.Contains(parentCol) ? GetPreviousDataRow(parentCol) : GetDataRow(parentCol);

                        if (parentRow != null)
                        {
                            // Copies the parent row's own lanleRaID into the child's key column,
                            // which is what ProcessDataTable later compares against the parent
                            // element's lanleRaID attribute.
                            row[column.ColumnName] = parentRow["lanleRaID"];
                        }
                    }
                }

                // Only add unique rows to the main store
                if (!_previousRowsUsed.Contains(row.Table.TableName))
                {
                    try
                    {
                        // Rows are added in the order they were first touched in the record. A
                        // child whose parent row is not in its table yet fails the relation's
                        // foreign-key constraint.
                        row.Table.Rows.Add(row);
                        // Keeps _xmlPrevious at one row per table: the newly added row replaces
                        // the earlier row of the same table.
                        DataRow previousVersion = GetPreviousDataRow(row.Table.TableName);

                        if (previousVersion != null)
                        {
                            _xmlPrevious.Remove(previousVersion);
                        }

                        _xmlPrevious.Add(row);
                    }
                    catch (Exception exception)
                    {
                        // Only failures whose message starts with "foreignkey" (case-insensitive)
                        // are raised again, with a message about unmapped or null parent nodes.
                        if (exception.Message.ToString().ToLower().StartsWith("foreignkey"))
                        {
                            throw new Exception("PelroTec does not support Xml destination output where parent nodes are unmapped or null.", exception);
                        }
                    }
                }
            }

            return true;
        }

        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        /// <summary>
        /// Stores one mapped value in the pending row of the element that owns it, so all values of
        /// one element within a record end up in the same row.
        /// </summary>
        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            try
            {
                bool error = false;
                string errorString = string.Empty;

                var map = parameter.MapLine.Map;
                var line = parameter.MapLine;
                // The column is the segment after the last "|" and the table is the segment before
                // it; e.g. "#document|Orders|Order|Id" gives column "Id" in table "Order", with
                // angle brackets and spaces removed from both.
                string columnName = ReplaceOpenCloseCharacters(parameter.TechnicalName.Substring(parameter.TechnicalName.LastIndexOf("|") + 1));
                string tableName = parameter.TechnicalName.Substring(0, parameter.TechnicalName.LastIndexOf("|"));
                if (tableName.IndexOf("|") != -1)
                {
                    tableName = tableName.Substring(tableName.LastIndexOf("|") + 1);
                }
                tableName = ReplaceOpenCloseCharacters(tableName);

                // Returns this record's pending row for the table, creating and registering it on
                // first use, or null when the template has no such table.
                DataRow selectedRow = GetDataRow(tableName);

                if (selectedRow == null)
                {
                    error = true;
                    errorString = "Could not find Xml element " + tableName + " to process";
                }

                if (!error)
                {
                    // The value is stored as text, since every template column was created as a
                    // string column.
                    selectedRow[columnName] = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName).ToString();
                }
                else if (error)
                {
                    throw new Exception(errorString);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
        }

        public override void HandleRunEnded()
        {
        }

        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            IList<MapLine> returnList = new List<MapLine>();
            // The map has one default line, "FileExport", and every template leaf becomes a
            // parameter of it.
            var line = new MapLine(Map)
            {
                Description = "Export to xml file",
                Grouped = false,
                LineNumber = 1,
                TechnicalName = "FileExport",
                Allowed = true,
                Sequence = 1
            };

            returnList.Add(line);

            return returnList;
        }

        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            List<MapLineParameter> mapLineParameters = new List<MapLineParameter>();

            // Parses the template again and replaces the _format copy left by HandleMapBegin.
            _format = new XmlDocument();

            _format.LoadXml(XmlFormat);

            // Produces one parameter per leaf node of the template, in document order.
            CreateXmlMapLineParameters(_format.DocumentElement, mapLineParameters, line);

            return mapLineParameters;
        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        /// <summary>
        /// Returns false only when the FTP server answers with the file-unavailable status; a
        /// successful response, or any other WebException status, returns true.
        /// </summary>
        public static bool ftpFileExists(FtpWebRequest ftpWebRequest)
        {
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)ftpWebRequest.GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                using (FtpWebResponse ftpResponse = (FtpWebResponse)ex.Response)
                {
                    if (ftpResponse != null && ftpResponse.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                        return false;
                }
            }
            return true;
        }

        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            SendEventArgs retVal = new SendEventArgs(tenantBase);

            // Shared-file mode: HandleMapBegin prepared one target file and per-record files are
            // off, so each record is added to that single file.
            if (!_separateFiles && _fileCreated)
            {
                try
                {
                    // append=true merges this record's elements into the existing file's root
                    // element, or creates the file when it does not exist.
                    OutputToXmlFile(!IsFTP ? _currentPath : _tempPath, true);

                    retVal.Success = true;

                    retVal.RunPostTasks = true;

                    // Tables and previous rows are cleared after every Send, on success and on
                    // failure, so the next record starts from empty tables.
                    RefreshXmlOutput();

                    return retVal;

                }
                catch (Exception e)
                {
                    retVal.Success = false;
                    retVal.RunPostTasks = true;
                    retVal.Error = "Could not write to export file : " + e.Message;

                    RefreshXmlOutput();

                    return retVal;
                }
            }
            else
            {
                // Per-record files: one key column names the file by that column's value, several
                // key columns by their values joined together.
                if (Map.KeyColumns.Count == 1)
                {
                    try
                    {
                        // Incremented before the name is built, so the first record's file carries
                        // "-1" when SeparateFiles adds the count.
                        _recordCount++;

                        string keyFieldName = Map.KeyColumns[0].ColumnName;

                        if (_appendKeyField)
                        {
                            // With AppendKeyField the file is named after the master row's trimmed
                            // key value, e.g. key "1001" turns "C:\exports\orders.xml" into
                            // "C:\exports\orders_1001.xml".
                            if (_path != null)
                                _currentPath = AppendKeyFieldToPath(_path, _currentMasterRow[keyFieldName].ToString().Trim());
                        }
                        else
                        {
                            if (Path != null)
                                _currentPath = AppendDateTime ? AppendDateTimeToPath(Path) : AppendRecordCountToPath(Path);
                        }

                        try
                        {
                            OutputToXmlFile(!IsFTP ? _currentPath : _tempPath, false);
                        }
                        catch (Exception exception)
                        {
                            // Write failures are wrapped with a message saying the file will not
                            // be created; the outer catch turns that into a failed SendEventArgs.
                            throw new PelroTecException("The Xml file will not be created : " + exception.Message);
                        }

                        retVal.Success = true;

                        retVal.RunPostTasks = true;

                        RefreshXmlOutput();

                        return retVal;

                    }
                    catch (Exception e)
                    {
                        retVal.Success = false;
                        retVal.RunPostTasks = true;
                        retVal.Error = "Could not write to export file : " + _currentPath + " : " + e.Message;

                        RefreshXmlOutput();

                        return retVal;
                    }
                }
                else
                {
                    try
                    {
                        _recordCount++;

                        if (_appendKeyField)
                        {
                            // Key values are taken in key-column order and trimmed;
                            // AppendKeyFieldsToPath joins them with "-".
                            List<string> fileKeyFields = new List<string>();
                            foreach (var keyField in Map.KeyColumns)
                            {
                                fileKeyFields.Add(_currentMasterRow[keyField.ColumnName].ToString().Trim());
                            }
                            if (_path != null)
                                _currentPath = AppendKeyFieldsToPath(_path, fileKeyFields);
                        }
                        else
                        {
                            if (Path != null)
                                _currentPath = AppendDateTime ? AppendDateTimeToPath(Path) : AppendRecordCountToPath(Path);
                        }

                        try
                        {
                            OutputToXmlFile(!IsFTP ? _currentPath : _tempPath, false);
                        }
                        catch (Exception exception)
                        {
                            throw new PelroTecException("The Xml file will not be created : " + exception.Message);
                        }

                        retVal.Success = true;

                        retVal.RunPostTasks = true;

                        RefreshXmlOutput();

                        return retVal;

                    }
                    catch (Exception e)
                    {
                        retVal.Success = false;
                        retVal.RunPostTasks = true;
                        retVal.Error = "Could not write to export file : " + _currentPath + " : " + e.Message;

                        RefreshXmlOutput();

                        return retVal;
                    }

                }

            }
        }

        public override TenantBase GetTenantType()
        {
            return new GenericTenant();
        }

        public override bool Validate()
        {
            return true; // No Server Preprocessing
        }

        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            return new GenericTenant();
        }

        public override void Copy(DestinationBase destination)
        {
        }

        public override void HandleSetUpdateIfExits(MapLine line)
        {
        }

        public override void HandleSetForDelete(MapLine line)
        {
        }

        public override void HandleMappingFinalised(MapLine line)
        {
        }

        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            // Supplies the single generic tenant, whose technical name is the trimmed export path.
            GenericTenant tenant = new GenericTenant(Map)
            {
                Selected = true,
                Name = "Generic",
                ServerName = "Xml File",
                TechnicalName = _path.Trim()
            };
            List<TenantBase> tenants = new List<TenantBase>();
            tenants.Add(tenant);

            return tenants;
        }

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            return new List<MapLineParameterOption>();
        }

        public override bool HandleLineCheckRecords(MapLine line)
        {
            return true; // No Server Preprocessing
        }

        public override bool AllowTenantModification()
        {
            return false;
        }

        public override string GetDestinationDetails()
        {
            return "Export xml to " + _path;
        }

        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
        }

        public override string HandleStartDestinationRun()
        {
            return string.Empty;
        }

        public override IList<Type> GetDestinationMappings()
        {
            return new List<Type>();
        }

        public override void ValidateImportDestination()
        {
        }

        public override bool AllowExportXml
        {
            get { return true; }
        }

        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>();
        }

        public override bool GetMapLineUpdateIfExists(MapLine line)
        {
            return AllowUpdateIfExits;
        }

        public override bool GetMapLineUpdateBlankData(MapLine line)
        {
            return AllowUpdateBlanks;
        }

        public override bool GetMapLineEnforceGroup(MapLine line)
        {
            return EnforceGroupBy;
        }

        public override bool GetMapLineForDelete(MapLine line)
        {
            return AllowForDelete;
        }

        #region Json Handling

        /// <summary>
        /// Return this object as a model
        /// </summary>
        /// <returns></returns>
        public override string GetDestinationJson()
        {
            // Serializes an XmlFileDestinationModel built from this instance with
            // JavaScriptSerializer.
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            return jsonSerializer.Serialize(new XmlFileDestinationModel(this));
        }

        /// <summary>
        /// Return the url to custom controller for the connector
        /// </summary>
        /// <returns></returns>
        public override string GetDestinationDetailUrl()
        {
            return "../../Generic/XmlFileDestination";
        }

        /// <summary>
        /// Update Destination Details
        /// </summary>
        /// <param name="json"></param>
        public override void UpdateDestinationJson(string json)
        {
        }

        #endregion

        private string ReplaceOpenCloseCharacters(string nodeText)
        {
            // Removes angle brackets and trims, e.g. " <Order> " becomes "Order".
            return nodeText.Replace("<", "").Replace(">", "").Trim();
        }

        /// <summary>
        /// Create Map Line Parameters
        /// </summary>
        /// <param name="node"></param>
        /// <param name="list"></param>
        /// <param name="mapLine"></param>
        private void CreateXmlMapLineParameters(XmlNode node, List<MapLineParameter> list, MapLine mapLine)
        {
            // Only leaves become parameters; inner elements just pass the walk down to their
            // children.
            if (node.ChildNodes.Count == 0)
            {
                if (node.ParentNode != null)
                {
                    // Each parameter takes its required flag from lanleRaRequired and its type
                    // from lanleRaXmlContent, so every leaf in the template must carry both
                    // attributes or the lookup throws a NullReferenceException.
                    list.Add(new MapLineParameter(mapLine)
                    {
                        Number = FindNodeLevel(node),
                        TechnicalName = FindNodeTechnicalName(node),
                        Name = FindNodeDisplayName(node),
                        IsRequired = Convert.ToBoolean(node.Attributes["lanleRaRequired"].InnerText),
                        TypeString = node.Attributes["lanleRaXmlContent"].InnerText.ToString(),
                        RequiredOrder = true
                    });
                }
            }
            else
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    CreateXmlMapLineParameters(childNode, list, mapLine);
                }
            }
        }

        /// <summary>
        /// Find the level of the node
        /// </summary>
        /// <param name="tNode"></param>
        /// <returns></returns>
        private int FindNodeLevel(XmlNode tNode)
        {
            int nodeLevel = 0; //Initiation of Level
            // Counts every ancestor including the document node, so the root element is level 1
            // and its children are level 2.
            for (; tNode.ParentNode != null; tNode = tNode.ParentNode)
            {
                nodeLevel++;
            }
            return nodeLevel;
        }

        private string FindNodeDisplayName(XmlNode tNode)
        {
            XmlNode node = tNode;
            string nodeName = tNode.Name;
            if (node.ParentNode != null)
            {
                // Shows the parent and the leaf, e.g. "Order | Id".
                return (node.ParentNode.Name + " | " + nodeName);
            }
            return nodeName;
        }

        private string FindNodeTechnicalName(XmlNode node)
        {
            string nodeName = node.Name;

            // The document node is the root element's parent, so the name starts with "#document",
            // e.g. "#document|Orders|Order|Id"; HandleParamterColumnValue relies on this "|"
            // layout.
            for (; node.ParentNode != null; node = node.ParentNode)
            {
                nodeName = node.ParentNode.Name + "|" + nodeName;
            }
            return nodeName;
        }

        private void BuildXmlTables(XmlNode node)
        {
            // A leaf becomes a string column in a table named after its parent element.
            if (node.ChildNodes.Count == 0) //table
            {
                if (node.ParentNode != null)
                {
                    string newTable = node.ParentNode.Name;

                    // Tables are keyed by element name only, so same-named parents anywhere in the
                    // template share one table, and a repeated leaf name under them yields a
                    // single column.
                    if (_xmlDataSet.Tables[newTable] != null)
                    {
                        DataTable selectedTable = _xmlDataSet.Tables[newTable];

                        if (selectedTable.Columns[node.Name] == null)
                        {
                            DataColumn column = new DataColumn(node.Name, Type.GetType("System.String"));
                            // A lanleRaXmlNodeType of "Element" makes an element column; any
                            // other value makes an attribute column. The attribute must exist on
                            // every leaf.
                            column.ExtendedProperties.Add("XmlNodeType", node.Attributes["lanleRaXmlNodeType"].Value == "Element" ? XmlNodeType.Element : XmlNodeType.Attribute);
                            // Stores the lanleRaXmlContent XmlAttribute itself; the output code
                            // casts it back and checks for the value "CDATA".
                            column.ExtendedProperties.Add("XmlDataType", node.Attributes["lanleRaXmlContent"]);
                            column.ExtendedProperties.Add("XmlPrefix", node.Prefix);
                            column.ExtendedProperties.Add("XmlNamespace", node.NamespaceURI);

                            selectedTable.Columns.Add(column);
                        }
                    }
                    else
                    {
                        DataTable table = new DataTable(newTable);
                        // Every table starts with an auto-increment lanleRaID (seed 1, step 1),
                        // which identifies rows so that child rows can point at them.
                        table.Columns.Add(new DataColumn("lanleRaID", Type.GetType("System.Int32")) { AutoIncrement = true, AutoIncrementSeed = 1, AutoIncrementStep = 1 });
                        DataColumn column = new DataColumn(node.Name, Type.GetType("System.String"));
                        column.ExtendedProperties.Add("XmlNodeType", node.Attributes["lanleRaXmlNodeType"].Value == "Element" ? XmlNodeType.Element : XmlNodeType.Attribute);
                        column.ExtendedProperties.Add("XmlDataType", node.Attributes["lanleRaXmlContent"]);
                        column.ExtendedProperties.Add("XmlPrefix", node.Prefix);
                        column.ExtendedProperties.Add("XmlNamespace", node.NamespaceURI);
                        table.Columns.Add(column);

                        _xmlDataSet.Tables.Add(table);
                    }
                }
            }
            else
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    BuildXmlTables(childNode);
                }
            }
        }

        private void BuildXmlTableLinks(XmlNode node, string parent)
        {
            // The parent argument carries the name of the nearest ancestor element that has a
            // table.
            if (_xmlDataSet.Tables[node.Name] != null)
            {
                // The first table met on the walk has no parent to link to, so it just becomes the
                // parent for its descendants.
                if (parent == string.Empty)
                {
                    parent = node.Name;
                }
                else
                {
                    if (node.HasChildNodes)
                    {
                        DataTable parentTable = _xmlDataSet.Tables[parent];
                        DataTable table = _xmlDataSet.Tables[node.Name];

                        if (parentTable != null && table != null)
                        {
                            // Adds the foreign-key column named after the parent table, e.g.
                            // "OrderlanleRaID" in table "Line".
                            if (table.Columns[parent + "lanleRaID"] == null)
                            {
                                table.Columns.Add(new DataColumn(parent + "lanleRaID", Type.GetType("System.Int32")));
                            }

                            try
                            {
                                // The relation, e.g. "Order_Line", joins the parent's lanleRaID
                                // to the child's key column. Its constraint is why
                                // HandleLineParametersEnd must add parent rows before their
                                // children.
                                _xmlDataSet.Relations.Add(new DataRelation(parentTable.TableName + "_" + table.TableName, _xmlDataSet.Tables[parentTable.TableName].Columns["lanleRaID"], _xmlDataSet.Tables[table.TableName].Columns[parentTable.TableName + "lanleRaID"]));
                            }
                            catch
                            {
                            }

                            // Deeper tables link to this table rather than to the earlier
                            // ancestor.
                            parent = table.TableName;
                        }
                    }
                }
            }

            foreach (XmlNode childNode in node.ChildNodes)
            {
                BuildXmlTableLinks(childNode, parent);
            }
        }

        private void ClearXmlTables()
        {
            List<DataRelation> relations = new List<DataRelation>();

            // The relations are copied first so that the same objects can be restored after the
            // rows are gone.
            foreach (DataRelation relation in _xmlDataSet.Relations)
            {
                relations.Add(relation);
            }

            // Relations are detached while rows are removed and added back afterwards.
            _xmlDataSet.Relations.Clear();
            bool success;

            // Repeats until every table has been emptied. If Clear throws, it falls back to
            // deleting rows one by one, and a failure there forces another pass.
            do
            {
                success = true;

                foreach (DataTable table in _xmlDataSet.Tables)
                {
                    try
                    {
                        table.Rows.Clear();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            for (int cntr = table.Rows.Count - 1; cntr >= 0; cntr--)
                            {
                                table.Rows[cntr].Delete();
                            }
                        }
                        catch
                        {
                            success = false;
                        }
                    }
                }
            } while (!success);

            foreach (DataRelation relation in relations)
            {
                _xmlDataSet.Relations.Add(relation);
            }
        }

        private DataRow GetPreviousDataRow(string table)
        {
            // Null before the first HandleMapBegin, in which case no previous row exists.
            if (_xmlPrevious == null) return null;

            DataRow returnVal = null;

            // Returns the first match. Because _xmlPrevious keeps one row per table, that is the
            // latest row added for the table.
            foreach (DataRow row in _xmlPrevious)
            {
                if (row.Table.TableName == table)
                {
                    returnVal = row;
                    break;
                }
            }

            return returnVal;
        }

        private DataRow GetDataRow(string table)
        {
            DataRow returnVal = null;

            // Reuses the row this record already started for the table.
            foreach (DataRow row in _xmlDataRows)
            {
                if (row.Table.TableName == table)
                {
                    returnVal = row;
                    break;
                }
            }

            if (returnVal == null)
            {
                DataTable searchTable = _xmlDataSet.Tables[table];

                if (searchTable != null)
                {
                    // NewRow gives a detached row; it joins the table only in
                    // HandleLineParametersEnd, after the duplicate and parent checks.
                    returnVal = searchTable.NewRow();
                    _xmlDataRows.Add(returnVal);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Append Date Time to File Name
        /// </summary>
        /// <param name="path"></param>
        private string AppendDateTimeToPath(string path)
        {
            string dateTimeString;

            string newPath;

            DateTime dateTime = DateTime.Now;

            // With the en-US date setting the stamp puts the day before the month
            // ("_yyyy-dd-MM_HH-mm-ss"); any other setting uses "_yyyy-MM-dd_HH-mm-ss".
            dateTimeString = dateTime.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");
            // The stamp goes before the last ".", so the path must contain a dot or Substring
            // throws; e.g. "C:\exports\orders.xml" becomes "C:\exports\orders" plus the stamp.
            newPath = path.Substring(0, path.LastIndexOf(".")) + dateTimeString.Replace("/", "-");

            if (_separateFiles)
            {
                // With SeparateFiles the record count follows the stamp, e.g.
                // "orders_<stamp>-3.xml" for the third record.
                newPath = newPath + "-" + _recordCount;
            }

            newPath = newPath + path.Substring(path.LastIndexOf("."));

            return newPath;
        }

        /// <summary>
        /// Append Record Count to File Name
        /// </summary>
        /// <param name="path"></param>
        private string AppendRecordCountToPath(string path)
        {
            string newPath;

            // Keeps the name before the last "."; with SeparateFiles, "C:\exports\orders.xml"
            // becomes "C:\exports\orders-3.xml" for the third record, and without it the path
            // comes back unchanged.
            newPath = path.Substring(0, path.LastIndexOf("."));

            if (_separateFiles)
            {
                newPath = newPath + "-" + _recordCount;
            }

            newPath = newPath + path.Substring(path.LastIndexOf("."));
            return newPath;
        }

        private void ProcessDataTables(XmlNode node)
        {
            // Each template node is emitted once per document; the walk still descends into its
            // children afterwards.
            if (!_processedTables.Contains(node.Name))
            {
                ProcessDataTable(node);
            }

            foreach (XmlNode childNode in node.ChildNodes)
            {
                ProcessDataTables(childNode);
            }
        }

        private void ProcessDataTable(XmlNode node)
        {
            // Attribute nodes produce nothing on their own, because their values are written as
            // attributes when the owning element's row is converted.
            if (node.Attributes["lanleRaXmlNodeType"].Value == "Attribute")
            {
                _processedTables.Add(node.Name);
            }
            else
            {
                XmlNode rootNode = node;
                string parent;
                XmlNodeList list;
                string sameColumn;

                // The template copy gets lanleRaGrouped="false" when the flag is missing, so the
                // Convert.ToBoolean reads below always find the attribute.
                if (node.Attributes["lanleRaGrouped"] == null)
                {
                    XmlAttribute attribute = node.OwnerDocument.CreateAttribute("lanleRaGrouped");
                    attribute.InnerXml = "false";
                    node.Attributes.Append(attribute);
                }

                // A node whose parent is the document node is the root element of the output.
                if (node.ParentNode.Name == "#document") // Root
                {
                    XmlNode parentNode = _xmlDocument.CreateNode(node.NodeType, node.Prefix, node.Name, node.NamespaceURI);

                    if (_xmlDataSet.Tables[node.Name] != null)
                    {
                        // The grouped form applies when the table has more than one row, exactly
                        // two columns (lanleRaID plus one value) and lanleRaGrouped is true. For
                        // example, a Tags table with rows "a" and "b" gives one Tags element
                        // holding two Tag children.
                        if (_xmlDataSet.Tables[node.Name].Rows.Count > 1 && _xmlDataSet.Tables[node.Name].Columns.Count == 2 && Convert.ToBoolean(node.Attributes["lanleRaGrouped"].InnerText))
                        {
                            XmlNode groupedNode = _xmlDocument.CreateNode(node.NodeType, node.Prefix, node.Name, node.NamespaceURI);
                            // The single grouped element carries the first row's lanleRaID, so
                            // that child tables can still find it by ID.
                            if (_xmlDataSet.Tables[node.Name].Rows[0]["lanleRaID"] != null)
                            {
                                XmlAttribute lanleraIDAttribute = _xmlDocument.CreateAttribute("lanleRaID");
                                lanleraIDAttribute.InnerText = _xmlDataSet.Tables[node.Name].Rows[0]["lanleRaID"].ToString();
                                groupedNode.Attributes.Append(lanleraIDAttribute);
                            }

                            _xmlDocument.AppendChild(groupedNode);

                            foreach (DataRow dataRow in _xmlDataSet.Tables[node.Name].Rows)
                            {
                                GetXmlElementFromDataRow(dataRow, node, groupedNode);
                            }
                        }
                        else
                        {
                            // Ungrouped: every row becomes its own element named after the table.
                            foreach (DataRow dataRow in _xmlDataSet.Tables[node.Name].Rows)
                            {
                                _xmlDocument.AppendChild(GetXmlElementFromDataRow(dataRow, node));
                            }
                        }

                    }
                    else
                    {
                        // A root with no table of its own is written as an empty element that only
                        // serves as a container.
                        _xmlDocument.AppendChild(parentNode);
                    }

                    _processedTables.Add(node.Name);
                }
                else if (_xmlDocument.DocumentElement == null)
                {
                    // Non-root nodes need the root element created first; the depth-first walk
                    // normally does that.
                    throw new Exception("Error there is no root element for this document");
                }
                else
                {
                    // Direct children of the root element are placed under it without any ID
                    // matching.
                    if (node.ParentNode.Name == _xmlDocument.DocumentElement.Name) //sub-root
                    {
                        if (_xmlDataSet.Tables[node.Name] == null)
                        {
                            XmlNode parentNode = _xmlDocument.CreateNode(node.NodeType, node.Prefix, node.Name, node.NamespaceURI);
                            // For a container without data, only one empty element of that name is
                            // added under the root.
                            if (_xmlDocument.DocumentElement.SelectNodes(node.Name).Count == 0)
                            {
                                _xmlDocument.DocumentElement.AppendChild(parentNode);
                            }
                        }
                        else
                        {
                            if (_xmlDataSet.Tables[node.Name].Rows.Count > 1 && _xmlDataSet.Tables[node.Name].Columns.Count == 2 && Convert.ToBoolean(node.Attributes["lanleRaGrouped"].InnerText))
                            {
                                XmlNode groupedNode = _xmlDocument.CreateNode(node.NodeType, node.Prefix, node.Name, node.NamespaceURI);
                                if (_xmlDataSet.Tables[node.Name].Rows[0]["lanleRaID"] != null)
                                {
                                    XmlAttribute lanleraIDAttribute = _xmlDocument.CreateAttribute("lanleRaID");
                                    lanleraIDAttribute.InnerText = _xmlDataSet.Tables[node.Name].Rows[0]["lanleRaID"].ToString();
                                    groupedNode.Attributes.Append(lanleraIDAttribute);
                                }

                                _xmlDocument.DocumentElement.AppendChild(groupedNode);

                                foreach (DataRow dataRow in _xmlDataSet.Tables[node.Name].Rows)
                                {
                                    GetXmlElementFromDataRow(dataRow, node, groupedNode);
                                }
                            }
                            else
                            {
                                foreach (DataRow dataRow in _xmlDataSet.Tables[node.Name].Rows)
                                {
                                    _xmlDocument.DocumentElement.AppendChild(GetXmlElementFromDataRow(dataRow, node));
                                }
                            }
                        }

                        _processedTables.Add(node.Name);
                    }
                    else
                    {
                        //Calculate Root Node
                        parent = string.Empty;
                        // Builds the relative path from the root element down to this node's
                        // parent, e.g. for template Root/A/B/C it climbs from C and yields "A//B".
                        for (; node.ParentNode.ParentNode != null && node.ParentNode.ParentNode.Name != "#document"; node = node.ParentNode)
                        {
                            if (parent.Length > 0)
                            {
                                parent = node.ParentNode.Name + "//" + parent; //Creates Parent//Parent
                            }
                            else
                            {
                                parent = node.ParentNode.Name;
                            }
                        }

                        node = rootNode;

                        // Selects every output element that could hold this node, relative to the
                        // root element.
                        list = _xmlDocument.DocumentElement.SelectNodes(parent);


                        // A container without data is added once under every matching parent, and
                        // it copies that parent's lanleRaID so deeper rows can match it.
                        if (_xmlDataSet.Tables[node.Name] == null) // no data just a container
                        {
                            foreach (XmlNode listNode in list)
                            {
                                if (listNode.SelectNodes(node.Name).Count == 0)
                                {
                                    string parentOneID = listNode.Attributes["lanleRaID"] != null ? listNode.Attributes["lanleRaID"].InnerText : "";
                                    XmlNode newNode = _xmlDocument.CreateNode(node.NodeType, node.Prefix, node.Name, node.NamespaceURI);
                                    if (parentOneID != "")
                                    {
                                        XmlAttribute parentOneIDAttribute = _xmlDocument.CreateAttribute("lanleRaID");
                                        parentOneIDAttribute.InnerText = parentOneID;
                                        newNode.Attributes.Append(parentOneIDAttribute);
                                    }
                                    listNode.AppendChild(newNode);
                                }
                            }

                            _processedTables.Add(node.Name);
                        }
                        else
                        {
                            //Find the closest sibling to itself
                            sameColumn = string.Empty;
                            // Walks up the template to the nearest ancestor that has a table; its
                            // name is the prefix of the key column used for matching.
                            for (; node.ParentNode != null; node = node.ParentNode)
                            {
                                if (_xmlDataSet.Tables[node.ParentNode.Name] != null)
                                {
                                    sameColumn = node.ParentNode.Name;
                                    break;
                                }
                            }

                            node = rootNode;

                            // A table that has a table ancestor must also have that ancestor's key
                            // column, or its rows cannot be placed.
                            if (sameColumn != string.Empty && _xmlDataSet.Tables[node.Name].Columns[sameColumn + "lanleRaID"] == null)
                            {
                                throw new Exception("Error could not find a parent table for this record");
                            }

                            // With no ancestor table and exactly one candidate parent, all rows go
                            // straight under that parent.
                            if (sameColumn == string.Empty && list.Count == 1)
                            {
                                XmlNode searchNode = list[0];

                                if (_xmlDataSet.Tables[node.Name].Rows.Count > 1 && _xmlDataSet.Tables[node.Name].Columns.Count == 2 && Convert.ToBoolean(node.Attributes["lanleRaGrouped"].InnerText))
                                {
                                    XmlNode newNode = _xmlDocument.CreateNode(node.NodeType, node.Prefix, node.Name, node.NamespaceURI);
                                    if (_xmlDataSet.Tables[node.Name].Rows[0]["lanleRaID"] != null)
                                    {
                                        XmlAttribute lanleraIDAttribute = _xmlDocument.CreateAttribute("lanleRaID");
                                        lanleraIDAttribute.InnerText = _xmlDataSet.Tables[node.Name].Rows[0]["lanleRaID"].ToString();
                                        newNode.Attributes.Append(lanleraIDAttribute);
                                    }

                                    searchNode.AppendChild(newNode);

                                    foreach (DataRow dataRow in _xmlDataSet.Tables[node.Name].Rows)
                                    {
                                        GetXmlElementFromDataRow(dataRow, node, newNode);
                                    }
                                }
                                else
                                {
                                    foreach (DataRow dataRow in _xmlDataSet.Tables[node.Name].Rows)
                                    {
                                        searchNode.AppendChild(GetXmlElementFromDataRow(dataRow, node));
                                    }
                                }
                            }

                            // Places each row under the output element whose lanleRaID attribute
                            // equals the row's key value, e.g. Line rows with OrderlanleRaID 2 go
                            // under the Order element stamped 2.
                            foreach (DataRow childRow in _xmlDataSet.Tables[node.Name].Rows)
                            {
                                foreach (XmlNode listNode in list)
                                {
                                    if (listNode.Attributes["lanleRaID"] != null &&
                                        (listNode.Attributes["lanleRaID"].InnerText.ToString() ==
                                         childRow[sameColumn + "lanleRaID"].ToString()))
                                    {
                                        XmlNode sameNode = null;
                                        XmlNodeList siblingList = listNode.SelectNodes(node.Name);
                                        if (siblingList.Count > 0)
                                        {
                                            foreach (XmlNode nodeX in siblingList)
                                            {
                                                if (nodeX.Attributes["lanleRaID"] != null &&
                                                    nodeX.Attributes["lanleRaID"].InnerText ==
                                                    childRow[sameColumn + "lanleRaID"].ToString())
                                                {
                                                    sameNode = nodeX;
                                                    break;
                                                }
                                            }
                                        }

                                        // For a two-column grouped table, the code looks for an
                                        // existing same-named sibling and writes the row's values
                                        // into it instead of adding a new element.
                                        if (sameNode != null && _xmlDataSet.Tables[node.Name].Columns.Count == 2 &&
                                            Convert.ToBoolean(node.Attributes["lanleRaGrouped"].InnerText))
                                        {
                                            GetXmlElementFromDataRow(childRow, node, sameNode);
                                            break;
                                        }

                                        listNode.AppendChild(GetXmlElementFromDataRow(childRow, node));
                                        // The break stops at the first matching parent, so each
                                        // row is placed under one element at most.
                                        break;
                                    }
                                }
                            }

                            _processedTables.Add(node.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a row's values into an existing element rather than a new one; this is used for
        /// grouped output, where many rows share one element.
        /// </summary>
        private void GetXmlElementFromDataRow(DataRow row, XmlNode ndoe, XmlNode parentNode)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                // Skips the row's own ID and every foreign-key column, since both contain
                // "lanleRaID".
                if (!column.ColumnName.Contains("lanleRaID"))
                {
                    if ((XmlNodeType)column.ExtendedProperties["XmlNodeType"] == XmlNodeType.Attribute)
                    {
                        var attribute = _xmlDocument.CreateAttribute(
                            column.ExtendedProperties["XmlPrefix"].ToString(),
                            column.ColumnName,
                            column.ExtendedProperties["XmlNamespace"].ToString());
                        attribute.InnerText = row[column.ColumnName].ToString();
                        parentNode.Attributes.Append(attribute);
                    }
                    else
                    {
                        var node = _xmlDocument.CreateNode(
                            (XmlNodeType)column.ExtendedProperties["XmlNodeType"],
                            column.ExtendedProperties["XmlPrefix"].ToString(),
                            column.ColumnName,
                            column.ExtendedProperties["XmlNamespace"].ToString());

                        // Content marked "CDATA" is wrapped in a CDATA section; any other content
                        // is set as plain text.
                        if (((XmlAttribute)column.ExtendedProperties["XmlDataType"]).Value.ToString() != "CDATA")
                        {
                            node.InnerText = row[column.ColumnName].ToString();
                        }
                        else
                        {
                            var cdataNode = _xmlDocument.CreateCDataSection(row[column.ColumnName].ToString());
                            node.InnerXml = cdataNode.OuterXml;
                        }

                        parentNode.AppendChild(node);
                    }
                }
            }
        }

        private XmlNode GetXmlElementFromDataRow(DataRow row, XmlNode node)
        {
            // Creates the element named after the row's table, using the template node's type,
            // prefix and namespace.
            XmlNode parentNode = _xmlDocument.CreateNode(node.NodeType, node.Prefix, row.Table.TableName, node.NamespaceURI);

            // The temporary lanleRaID attribute lets child rows find this element later;
            // CleareOneIDs removes it before output.
            if (row["lanleRaID"] != null) //Add lanleRaID recursively
            {
                XmlAttribute lanleraIDAttribute = _xmlDocument.CreateAttribute("lanleRaID");
                lanleraIDAttribute.InnerText = row["lanleRaID"].ToString();
                parentNode.Attributes.Append(lanleraIDAttribute);
            }


            foreach (DataColumn column in row.Table.Columns)
            {
                if (!column.ColumnName.Contains("lanleRaID"))
                {
                    if ((XmlNodeType)column.ExtendedProperties["XmlNodeType"] == XmlNodeType.Attribute)
                    {
                        // Attribute columns keep the prefix and namespace recorded from the
                        // template leaf.
                        var attribute = _xmlDocument.CreateAttribute(column.ExtendedProperties["XmlPrefix"].ToString(), column.ColumnName, column.ExtendedProperties["XmlNamespace"].ToString());

                        // An empty value still writes the attribute, just with no value.
                        if (!string.IsNullOrEmpty(row[column.ColumnName].ToString()))
                        {
                            attribute.InnerText = row[column.ColumnName].ToString();
                        }

                        parentNode.Attributes.Append(attribute);
                    }
                    else
                    {
                        var subNode = _xmlDocument.CreateNode(
                            (XmlNodeType)column.ExtendedProperties["XmlNodeType"],
                            column.ExtendedProperties["XmlPrefix"].ToString(),
                            column.ColumnName,
                            column.ExtendedProperties["XmlNamespace"].ToString());

                        if (((XmlAttribute)column.ExtendedProperties["XmlDataType"]).Value != "CDATA")
                        {
                            // An empty value leaves an empty element, so every template leaf
                            // appears in the output.
                            if (!string.IsNullOrEmpty(row[column.ColumnName].ToString()))
                            {
                                subNode.InnerText = row[column.ColumnName].ToString();
                            }
                        }
                        else
                        {
                            var cdataNode = _xmlDocument.CreateCDataSection(row[column.ColumnName].ToString());
                            subNode.InnerXml = cdataNode.OuterXml;
                        }

                        parentNode.AppendChild(subNode);
                    }
                }
            }

            return parentNode;
        }

        /// <summary>
        /// Rows match when every non-key column holds the same text; IDs and foreign keys are
        /// ignored, so two rows of the same order with different IDs still count as equal.
        /// </summary>
        private bool CompareDataRows(DataRow current, DataRow previous)
        {
            bool retVal = true;

            foreach (DataColumn column in current.Table.Columns)
            {
                if (!column.ColumnName.Contains("lanleRaID"))
                {
                    if (current[column.ColumnName].ToString() != previous[column.ColumnName].ToString())
                    {
                        retVal = false;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Recusively cleanse "lanleRaID"
        /// </summary>
        /// <param name="element"></param>
        private void CleareOneIDs(XmlNode element)
        {
            // Removes the helper ID attribute from this node and from all of its descendants, so
            // none of them reaches the written XML.
            if (element.Attributes != null && element.Attributes["lanleRaID"] != null)
            {
                XmlAttribute attribute = element.Attributes["lanleRaID"];

                if (attribute != null)
                {
                    element.Attributes.Remove(attribute);
                }
            }

            foreach (XmlNode childElement in element.ChildNodes)
            {
                CleareOneIDs(childElement);
            }
        }

        private string AppendKeyFieldToPath(string path, string keyFieldValue)
        {
            if (!_appendDateTime)
            {
                // filenameStart is the last backslash. When the "." sits right after it, the file
                // name has no stem and the key is used without a leading underscore.
                var filenameStart = path.LastIndexOf(@"\");

                // e.g. key "1001": "C:\exports\orders.xml" becomes "C:\exports\orders_1001.xml",
                // and "C:\exports\.xml" becomes "C:\exports\1001.xml".
                return (path.LastIndexOf(".") - filenameStart == 1) ?  path.Substring(0, path.LastIndexOf(".")) + keyFieldValue.Trim() + path.Substring(path.LastIndexOf(".")) :
                    path.Substring(0, path.LastIndexOf(".")) + "_" + keyFieldValue.Trim() + path.Substring(path.LastIndexOf("."));
            }
            else
            {
                string dateTimeString;

                DateTime dateTime = DateTime.Now;

                dateTimeString = dateTime.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");
                var filenameStart = path.LastIndexOf(@"\");

                // The stamp already starts with "_", so "orders.xml" with key "1001" becomes
                // "orders_1001__" followed by the stamp and ".xml".
                return (path.LastIndexOf(".") - filenameStart == 1) ? path.Substring(0, path.LastIndexOf(".")) + keyFieldValue + "_" + dateTimeString.Replace("/", "-") + path.Substring(path.LastIndexOf(".")) :
                    path.Substring(0, path.LastIndexOf(".")) + "_" + keyFieldValue + "_" + dateTimeString.Replace("/", "-") + path.Substring(path.LastIndexOf("."));
            }
        }

        private string AppendKeyFieldsToPath(string path, List<string> keyFields)
        {
            // Joins the values with "-", e.g. ["A", "7"] gives "A-7", then names the file like a
            // single key.
            string newKeyField = keyFields.Aggregate(string.Empty, (current, field) => current + (current.Length == 0 ? field : "-" + field));
            return AppendKeyFieldToPath(path, newKeyField);
        }

        private void OutputToXmlFile(string fileName, bool append)
        {
            // Every call builds a new document from the current table rows, so nothing carries
            // over from the previous record except the declaration values.
            _processedTables = new List<string>();
            _xmlDocument = new XmlDocument();

            // Reads declaration values out of XmlUri; e.g. text containing version="1.0" starts
            // after the 9-character version=" and ends at the next quote, giving "1.0".
            if (XmlUri.ToLower().IndexOf("version") != -1)
            {
                _version = XmlUri.Substring(XmlUri.ToLower().IndexOf("version=\"") + 9);
                _version = _version.Substring(0, _version.IndexOf("\""));
            }

            if (XmlUri.ToLower().IndexOf("encoding") != -1)
            {
                _encoding = XmlUri.Substring(XmlUri.ToLower().IndexOf("encoding=\"") + 10);
                _encoding = _encoding.Substring(0, _encoding.IndexOf("\""));
            }

            if (XmlUri.ToLower().IndexOf("standalone") != -1)
            {
                _standalone = XmlUri.Substring(XmlUri.ToLower().IndexOf("standalone=\"") + 12);
                _standalone = _standalone.Substring(0, _standalone.IndexOf("\""));
            }

            // A null standalone leaves that attribute out of the declaration.
            var xmlDeclaration = _xmlDocument.CreateXmlDeclaration(_version, _encoding, _standalone != string.Empty ? _standalone : null);
            XmlDocument format = new XmlDocument();
            format.LoadXml(_xmlFormat);

            // With no root element yet, InsertBefore appends, so the declaration becomes the
            // document's first node.
            _xmlDocument.InsertBefore(xmlDeclaration, _xmlDocument.DocumentElement);

            // A fresh copy of the template is walked, so the lanleRaGrouped defaults added by
            // ProcessDataTable never change _xmlFormat.
            ProcessDataTables(format.DocumentElement);
            // IDs are stripped only after the whole tree is built, because the matching in
            // ProcessDataTable needs them.
            CleareOneIDs(_xmlDocument.DocumentElement);

            if (!IsOutputToXml)
            {
                if (append)
                {
                    XmlDocument oldDoc = new XmlDocument();

                    // Appending copies the new root's inner XML into the existing file's root
                    // element. A missing file, or one without a root, is simply replaced by the
                    // new document.
                    if (File.Exists(fileName))
                    {
                        oldDoc.Load(fileName);
                        if (oldDoc.DocumentElement != null)
                        {
                            string documentStyle = _xmlDocument.DocumentElement.InnerXml;
                            XmlDocumentFragment documentFragment = oldDoc.CreateDocumentFragment();
                            documentFragment.InnerXml = documentStyle;
                            oldDoc.DocumentElement.AppendChild(documentFragment);
                            oldDoc.Save(fileName); // Save Document
                        }
                        else
                        {
                            _xmlDocument.Save(fileName);
                        }
                    }
                    else
                    {
                        _xmlDocument.Save(fileName);
                    }
                }
                else
                {
                    // A per-record file that already exists is written only when OverwriteExisting
                    // is set; otherwise the call throws and Send reports the failure.
                    if (File.Exists(fileName) && !_overwriteExisting)
                    {
                        throw new Exception("Cannot overwrite file : " + fileName);
                    }

                    _xmlDocument.Save(fileName);
                }
            }
            else
            {
                if (append)
                {
                    // In append mode the first document is stored as is. Later ones are merged
                    // into the last stored document's root, and the result goes back to index 0,
                    // since that list holds a single entry in this mode.
                    if (_outputStrings.Count == 0)
                    {
                        _outputStrings.Add(_xmlDocument.InnerXml.ToString());
                    }
                    else
                    {
                        XmlDocument oldDoc = new XmlDocument();
                        oldDoc.LoadXml(_outputStrings.Last());
                        string documentStyle = _xmlDocument.DocumentElement.InnerXml;
                        XmlDocumentFragment documentFragment = oldDoc.CreateDocumentFragment();
                        documentFragment.InnerXml = documentStyle;
                        oldDoc.DocumentElement.AppendChild(documentFragment);
                        _outputStrings[0] = oldDoc.InnerXml;
                    }
                }
                else
                {
                    _outputStrings.Add(_xmlDocument.InnerXml.ToString());
                }
            }
        }

        /// <summary>
        /// Has to refresh all the Xml Output
        /// </summary>
        private void RefreshXmlOutput()
        {
            // Resets duplicate tracking and empties all tables while keeping their columns and
            // relations for the next record.
            _xmlPrevious = new List<DataRow>();
            ClearXmlTables();
        }

        /// <summary>
        /// Transfer File
        /// </summary>
        private bool FTP_HandleMapBegin(string uri, string userName, string password, string remoteFile)
        {
            try
            {
                // Opens an FTP upload (STOR) to the given address with the given credentials,
                // keeps its request stream in _ftpStream, and returns false on any exception.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri + "/");
                request.Method = "STOR";
                request.Credentials = new NetworkCredential(userName, password);
                _ftpStream = request.GetRequestStream();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
