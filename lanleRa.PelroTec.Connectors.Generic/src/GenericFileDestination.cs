/*
 * Exports the rows of a mapping run either to a delimited text file (comma or tab) or to an Excel
 * workbook, chosen by FileType. The engine calls the public hooks in order:
 * HandleStartDestinationRun and HandleMapBegin first, then for each line the line, parameter and
 * value hooks, and finally HandleRunEnded and Send. Each hook switches on FileType and forwards to
 * a Csv_ or Excel_ method. Delimited output builds one text line per map line in a shared
 * StringBuilder and streams it to an open StreamWriter, while Excel output collects rows in an
 * in-memory DataTable that is written in one step at run end. In both cases the column order comes
 * from the first map line's parameters sorted by Number.
 */
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Connectors.Generic.Questions;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Collections;
using System.Net;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.Generic
{ 
    /// <summary>
    /// Only the members marked DataMember are kept when this destination is serialized by the data
    /// contract serializer; all the other fields are working state for a single run.
    /// </summary>
    [DataContract]
    [Destination("Export to File", true, false, false, "file_destination.png")]
    public class GenericFileDestination : DestinationBase
    { 
        /// <summary>
        /// Csv and Tab take the delimited path; every switch in this class sends all four Excel
        /// values to the same Excel_ methods.
        /// </summary>
        public enum FileTypes
        {
            [Description("Csv File")]
            Csv,
            [Description("Excel 2007")]
            Excel2007,
            [Description("Excel 2010")]
            Excel2010,
            [Description("Excel 2013")]
            Excel2013,
            [Description("Excel 2016")]
            Excel2016,
            [Description("Tab Delimited")]
            Tab
        }

        #region Properties
        
        /// <summary>
        /// Holds the values of the current delimited row by column position while the five-argument
        /// Csv_HandleParamterColumnValue fills it; it is null between rows.
        /// </summary>
        string[] _stringArray = null;

        /// <summary>
        /// When true and the type is delimited, HandleMapBegin opens an FTP upload stream instead
        /// of a local file.
        /// </summary>
        public bool IsFTP { get; set; }
        private bool _createFailed = false;

        /// <summary>
        /// Looked up by FtpName in HandleMapBegin; its Url and credentials are used to open
        /// _ftpStream.
        /// </summary>
        private FTPMaintenance _ftpMaintenance;
        private Stream _ftpStream;
        private string _ftpName = string.Empty;
        /// <summary>
        /// Counts how many distinct positions of _stringArray have been filled for the current row.
        /// </summary>
        private int _columnCount = 0;
        private int _bufferSize = 2048;
        /// <summary>
        /// Set only once the local StreamWriter has opened, and cleared when a line cannot be
        /// written; Csv_Send turns this flag into the success or error of the run.
        /// </summary>
        private bool _fileCreated;
        

        #region Serialized Options
        /// <summary>
        /// When false, an existing file at the target path stops the output; when true, that file
        /// is deleted before writing.
        /// </summary>
        private bool _overwriteExisting;
        [DataMember]
        public bool OverwriteExisting
        {
            get { return _overwriteExisting; }
            set { _overwriteExisting = value; }
        }

        private bool _appendDateTime;
        [DataMember]
        public bool AppendDateTime
        {
            get { return _appendDateTime; }
            set { _appendDateTime = value; }
        }

        /// <summary>
        /// Full target file path. It must contain a backslash, because the directory is taken from
        /// the text before the last one. When AppendDateTime is set it must also contain a dot,
        /// because the timestamp is inserted before the last one.
        /// </summary>
        private string _path;
        [DataMember]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Path actually used for this run. It is recomputed in the start check, in map begin and
        /// in the Excel run end, and with AppendDateTime each computation reads the clock again.
        /// </summary>
        private string _currentPath;

        /// <summary>
        /// Name passed to FTPMaintenance.FindByName to find the FTP server settings.
        /// </summary>
        [DataMember]
        public string FtpName
        {
            get { return _ftpName; }
            set { _ftpName = value; }
        }
        #endregion

        private FileTypes _fileType;
        [DataMember]
        public FileTypes FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        private bool _includeColumnHeadings;
        [DataMember]
        public bool IncludeColumnHeadings
        {
            get { return _includeColumnHeadings; }
            set { _includeColumnHeadings = value; }
        }

        #region CSV Properties
        // Output data.
        private StreamWriter _csvFileStream;
        /// <summary>
        /// Text of the current delimited output line. It is replaced with a new builder at each
        /// line begin and written out at line-parameters end.
        /// </summary>
        private StringBuilder _csvString;

        #endregion

        #region Excel Properties
        // Output data.
        IList<string> _duplicateColumns = new List<string>();
        /// <summary>
        /// One string column per heading, created once in Excel_HandleMapBegin. While it is null,
        /// Excel_HandleRunEnded writes nothing.
        /// </summary>
        private System.Data.DataTable _dtExcel;
        /// <summary>
        /// Row being filled for the current line; it joins _dtExcel only in
        /// Excel_HandleLineParametersEnd.
        /// </summary>
        private DataRow _excelRow;

        #endregion
        /// <summary>
        /// Separator for delimited output: a comma for Csv, a tab for Tab, and empty for the Excel
        /// types, which never use it.
        /// </summary>
        public string Delimiter
        {
            get
            {
                switch (FileType)
                {
                    case FileTypes.Csv:
                        return ",";
                    case FileTypes.Tab:
                        return "\t";
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion

        #region Constructors
        public GenericFileDestination() : base()
        {
            _columnCount = 0; 
        }

        public GenericFileDestination(Map map) : base(map)
        {
            _columnCount = 0; 
        }
        #endregion

        #region Setup

        /// <summary>
        /// Resets every option to its default (Csv, no headings, no overwrite, no timestamp) before
        /// the base setup runs. The path becomes empty, so CheckRequired fails until a path is set.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _overwriteExisting = false;
            _appendDateTime = false;
            _path = string.Empty;
            _includeColumnHeadings = false;
            _fileType = FileTypes.Csv;
            
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// The path is the only required setting; a null or empty path fails the check.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_path);
        }

        public override bool AllowTasks
        {
            get { return true; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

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


        /// <summary>
        /// Returns a new empty list on every call.
        /// </summary>
        public override IList<Type> CopyTypes
        {
            get { return new List<Type>(); }
        }

        public override IList<string> OutXmlStrings
        {
            get { return new List<string> { }; }
        }

        public override bool AllowTenantAmendmentForValidationTasks
        {
            get { return false; }
        }

        #endregion
        #region Behaviour

        /// <summary>
        /// Per-line settings just mirror the destination-wide flags, which are all false here.
        /// </summary>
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

        /// <summary>
        /// Delimited local output opens the file through Csv_HandleMapBegin and returns its result.
        /// The FTP branch opens an upload stream only when FtpName is not null and then reaches the
        /// final false return. Every Excel type builds the in-memory table.
        /// </summary>
        public override bool HandleMapBegin()
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    if (IsFTP)
                    {
                        if (_ftpName != null)
                        {
                            _ftpMaintenance = FTPMaintenance.FindByName(_ftpName);
                            // The looked-up settings are used directly to supply the URL, user
                            // name and password for the upload request.
                            FTP_HandleMapBegin(_ftpMaintenance.Url, _ftpMaintenance.UserName, _ftpMaintenance.Password, "test");
                    }
                    }
                    else
                    {
                        return Csv_HandleMapBegin();
                    }
                    break;
                default:
                    return Excel_HandleMapBegin();
            }

            return false;
        }
        
        /// <summary>
        /// Starts a new output line: a fresh StringBuilder for delimited output or a new DataRow
        /// for Excel.
        /// </summary>
        public override bool HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    return Csv_HandleLineBegin(mapLine, rows);
                default:
                    return Excel_HandleLineBegin(mapLine, rows);
            }
        }

        public override bool HandleGroupedLineBegin(MapLine mapLine)
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    return Csv_HandleGroupedLineBegin(mapLine);
                default:
                    return Excel_HandleGroupedLineBegin(mapLine);
            }
        }

        public override bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    return Csv_HandleLineParametersBegin(mapLine, lineNo, tenantName);
                default:
                    return Excel_HandleLineParametersBegin(mapLine, lineNo, tenantName);
            }
        }

        public override bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    return Csv_HandleLineParametersEnd(mapLine, lineNo, tenantName);
                default:
                    return Excel_HandleLineParametersEnd(mapLine, lineNo, tenantName);
            }
        }

        public override bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    return Csv_HandleParameterBegin(parameter, lineNo, tenantName);
                default:
                    return Excel_HandleParameterBegin(parameter, lineNo, tenantName);
            }
        }

        public override bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    return Csv_HandleParameterEnd(parameter, lineNo, tenantName);
                default:
                    return Excel_HandleParameterEnd(parameter, lineNo, tenantName);
            }
        }

        /// <summary>
        /// For delimited output, the value is computed again for every heading position whose name
        /// matches this parameter's column. A column mapped twice therefore fills both positions,
        /// and a parameter with no matching heading writes nothing. For Excel output the value is
        /// computed once and then spread to the base column and its numbered copies.
        /// </summary>
        public override void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    foreach (int index in this.FindIndex(parameter))
                    {
                        string value = GenericHandleParamterColumnValue(parameter, parameterRow, lineNo, tenantName, executer, processingValues);
                        Csv_HandleParamterColumnValue(parameter, lineNo, tenantName, value, index);
                    }
                    break;
                default:
                    Excel_HandleParamterColumnValue(parameter, lineNo, tenantName, GenericHandleParamterColumnValue(parameter, parameterRow, lineNo, tenantName, executer, processingValues));
                    break;
            }
        }

        /// <summary>
        /// Values of unmapped columns are ignored for every file type.
        /// </summary>
        public override void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow)
        {
            //not implemented / required for csv exporter
        }

        /// <summary>
        /// Returns the zero-based positions in GetColumnHeadings whose name equals the parameter's
        /// column name. For example, headings Id, Name, Id and a parameter for Id give 0 and 2. The
        /// result is empty when nothing matches.
        /// </summary>
        private IList<int> FindIndex(MapLineParameter parameter)
        {
            List<string> names = GetColumnHeadings();
            IList<int> indexes = new List<int>();
            int counter = 0;
            foreach (string name in names)
            {
                if (name == parameter.ColumnSettingColumnName)
                    indexes.Add(counter);
                counter++;
            }
            return indexes;
        }

        /// <summary>
        /// Asks the column for its value for this row and converts it to text with its own
        /// ToString.
        /// </summary>
        private string GenericHandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues)
        {
            object objectValue = parameter.ColumnSetting.Column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
            return objectValue.ToString();
        }
        
        /// <summary>
        /// Closes the delimited writer, or writes the collected rows to the workbook.
        /// </summary>
        public override void HandleRunEnded()
        {
            switch (_fileType)
            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    Csv_HandleRunEnded();
                    break;
                default:
                    Excel_HandleRunEnded();
                    break;
            }
        }
        
        /// <summary>
        /// Offers one ungrouped line; GetColumnHeadings reads Map.Lines[0], so this single line
        /// sets the column order of the file.
        /// </summary>
        public override IList<MapLine> HandleGetDefaultDestinationLines()
        {
            var lines = new List<MapLine>();

            var mapLine = new MapLine(Map)
            {
                Description = "Export to file",
                Grouped = false,
                LineNumber = 1,
                TechnicalName = "FileExport",
                Allowed = true,
                Sequence = 1
            };

            lines.Add(mapLine);

            return lines;
        }

        /// <summary>
        /// When parameters already exist, they are renumbered to run from 1 with no gaps. For
        /// example, numbers 1, 3, 4 become 1, 2, 3; the last two are renamed Column2 and Column3,
        /// and the first keeps its name. Otherwise one optional string parameter is created per
        /// column setting, named Column1 to ColumnN.
        /// </summary>
        public override IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line)
        {
            var result = new List<MapLineParameter>();

            var count = line.ColumnSettings.Count;

            // It is possible to delete line parameters, including those added by default (as in the case of the generic file export).
            // In this scenario we need to renumber the line parameters to ensure there are no gaps.
            if (line.Parameters.Count > 0)
            {
                var index = 1;
                // Sorting by the current Number keeps the existing relative order while the gaps
                // are closed.
                foreach (var parameter in line.Parameters.OrderBy(x => x.Number))
                {
                    // Only parameters whose number changes are renamed, so a parameter already in
                    // place keeps any name it was given.
                    if (parameter.Number != index)
                    {
                        parameter.Number = index;
                        parameter.Name = "Column" + index;
                        parameter.TechnicalName = "Column" + index;
                    }

                    index++;
                }

                result.AddRange(line.Parameters);
                return result;
            }

            for (var i = 1; i <= count; i++)
            {
                result.Add(new MapLineParameter(line)
                {
                    Number = i,
                    TechnicalName = "Column" + i,
                    Name = "Column" + i,
                    IsRequired = false,
                    TypeString = "System.String"
                });
            }

            return result;
        }

        public override IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line)
        {
            return new List<ColumnBase>();
        }

        public override TenantBase GetTenantType()
        {
            return new GenericTenant();
        }

        public override bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Wraps the type-specific result with optional debug log entries before and after it; the
        /// result's success comes from Csv_Send or Excel_Send.
        /// </summary>
        public override SendEventArgs Send(TenantBase tenantBase, long current, Map map)
        {
            var result = new SendEventArgs(tenantBase);
            if (map.LogDebug)
                map.Log.AddDocumentDetail(current, "Creating document", "", true, LogDocumentDetailType.send, tenantBase.Name ?? "", "");

            switch (_fileType)            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    Csv_Send(tenantBase, current, map, result);
                    break;
                default:
                    Excel_Send(tenantBase, current, map, result);
                    break;
            }

            if (map.LogDebug)
                map.Log.AddDocumentDetail(current, "Document created", "", true, LogDocumentDetailType.send, tenantBase.Name ?? "", "");
            return result;
        }

        public override TenantBase CreateDefinedDestinationTenant(string destination)
        {
            return new GenericTenant();
        }

        /// <summary>
        /// Copies only the path, file type, overwrite and timestamp settings;
        /// IncludeColumnHeadings, FtpName and IsFTP keep this instance's values. The cast throws
        /// InvalidCastException if another destination type is passed in.
        /// </summary>
        public override void Copy(DestinationBase destination)
        {
            var genericFileDestination = (GenericFileDestination)destination;

            _overwriteExisting = genericFileDestination.OverwriteExisting;
            _appendDateTime = genericFileDestination.AppendDateTime;
            _path = genericFileDestination.Path;
            _fileType = genericFileDestination.FileType;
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

        /// <summary>
        /// Supplies one selected tenant whose ServerName carries the file type name and whose
        /// TechnicalName carries the trimmed path.
        /// </summary>
        public override IList<TenantBase> HandleGetDefaultTenants(int selectedCount)
        {
            GenericTenant tenant = new GenericTenant(this.Map)
            {
                Selected = true, 
                Name = "Generic", 
                ServerName = _fileType.ToString(), 
                TechnicalName = _path.Trim()
            };

            var result = new List<TenantBase>();
            result.Add(tenant);
            return result;
        }

        public override IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter)
        {
            return new List<MapLineParameterOption>();
        }

        public override bool HandleLineCheckRecords(MapLine line)
        {
            return true;
        }

        /// <summary>
        /// Allow the destinition connector to decine if the tenant modification buttons are available on the import maintenance window
        /// </summary>
        /// <returns>true allow tenant modification, false do not allow tenant modification</returns>
        public override bool AllowTenantModification()
        {
            return false;
        }

        public override string GetDestinationDetails()
        {
            return "Export to " + Path;
        }

        /// <summary>
        /// Handles the start/initializing of the destination connector. 
        /// Data destinations need to check credentials and warn when there are key parameters missing. 
        /// Also unlike Importing, the start will be called after map tenant creation. For tenant generation many times (like in import to excel) there is the need for feedback where further action would otherwise be wasted. 
        /// Of course this also goes when the backrun happens behind the scenes.
        /// </summary>
        /// <returns></returns>
        public override string HandleStartDestinationRun()
        {
            switch (_fileType)            {
                case FileTypes.Csv:
                case FileTypes.Tab:
                    return CSV_HandleStartDestinationRun();
                default:
                    return Excel_HandleStartDestinationRun();
            }
        }

        /// <summary>
        /// Allow a connector to determine which special line mapping are enabled for a  destination connector
        /// </summary>
        /// <returns></returns>
        public override IList<Type> GetDestinationMappings()
        {
            var result = new List<Type>();

            result.Add(typeof(AddDestinationLine));
            result.Add(typeof(RemoveDestinationLine));
            result.Add(typeof(InsertDestinationLine));
            result.Add(typeof(CopyDestinationLine));

            return result;
        }


        #endregion

        public override void ValidateImportDestination()
        {

        }

        public override bool AllowExportXml
        {
            get { return false; }
        }

        public override IList<Type> ValidColumnTypes()
        {
            return new List<Type>();
        }

        #region Json Editing

        /// <summary>
        /// Retrieve the connector specific destination settings as a JSON string
        /// </summary>
        /// <returns>The destination settings json</returns>
        public override string GetDestinationJson()
        {
            // The model built from this instance carries only FileType, so the JSON has no path
            // value.
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(new GenericFileDestinationModel(this));
        }

        public override string GetDestinationDetailUrl()
        {
            return "../../Generic/FileDestination";
        }

        /// <summary>
        /// Update the connector specific destination settings from the supplied JSON string
        /// </summary>
        /// <param name="json">The destination settings json</param>
        public override void UpdateDestinationJson(string json)
        {
           
        }

        #endregion

        #region Csv File Destination

        /// <summary>
        /// Inserts the current date and time before the extension of the given path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        string AppendDateTimeToPath(string path)
        {
            string result;
            DateTime current = DateTime.Now;
            // When the configured DateFormat equals "en-US", the pattern puts the day before the
            // month; every other setting uses year, month, day.
            result = current.ToString(Setup.Instance.DateFormat == "en-US" ? "_yyyy-dd-MM_HH-mm-ss" : "_yyyy-MM-dd_HH-mm-ss");

            return path.Substring(0, path.LastIndexOf(".")) + result.Replace("/", "-") + path.Substring(path.LastIndexOf("."));
        }

        /// <summary>
        /// Reads the parameters of the first map line in Number order, so the map must have at
        /// least one line. Duplicate names are kept, one entry per parameter.
        /// </summary>
        List<string> GetColumnHeadings()
        {
            List<string> headings = new List<string>();
            foreach (MapLineParameter parameter in this.Map.Lines[0].Parameters.OrderBy(x => x.Number))
            {
                headings.Add(parameter.ColumnSettingColumnName);
            }
            return headings;
        }

        /// <summary>
        /// Opens the output file only when no writer exists yet. Every branch returns true, so a
        /// failure shows up only through _fileCreated staying false, which Csv_Send reports as an
        /// error.
        /// </summary>
        private bool Csv_HandleMapBegin()
        {
            if (_csvFileStream == null)
            {
                // Determine if the file exists and if overwrite is asked.  If not, return false.
                _currentPath = _appendDateTime ? AppendDateTimeToPath(_path) : _path;

                try
                {
                    // The directory is the text before the last backslash. With no backslash,
                    // LastIndexOf returns -1, Substring throws, and the method returns without
                    // opening a file.
                    string directory = _currentPath.Substring(0, _currentPath.LastIndexOf("\\"));
                    if (!Directory.Exists(directory))
                        Directory.CreateDirectory(directory);
                }
                catch (Exception ex)
                {
                    return true;
                }

                try
                {
                    // Check if the file exists.
                    if (File.Exists(_currentPath))
                    {
                        // File already exists.  Check the overwrite settings and handle accordingly.
                        if (_overwriteExisting)
                        {
                            File.Delete(_currentPath);
                        }
                        else
                        {
                            return true;
                        }
                    }

                    // Passing false to StreamWriter creates the file or truncates it; its default
                    // encoding is UTF-8.
                    _csvFileStream = new StreamWriter(_currentPath, false);
                    _fileCreated = true;
                }
                catch (Exception ex)
                {
                    return true;
                }
                // Writes the heading line joined by Delimiter: headings Id and Name give "Id,Name"
                // for Csv and Id, a tab, then Name for Tab. Unlike data values, heading text is
                // not cleaned of delimiters or line breaks.
                if ( _fileCreated && this.IncludeColumnHeadings)
                {
                    _csvString = new StringBuilder();            
                    foreach(string headingText in GetColumnHeadings())
                    {
                        if (_csvString.Length > 0)
                        {
                            _csvString.AppendFormat("{0}{1}", Delimiter, headingText);
                        }
                        else
                        {
                            _csvString.AppendFormat("{0}", headingText);
                        }
                    }
                    _csvFileStream.WriteLine(_csvString.ToString());
                }
                return true;
            }
            return true;
        }

        public bool Csv_HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            _csvString = new StringBuilder();
            return true;
        }

        public bool Csv_HandleGroupedLineBegin(MapLine mapLine)
        {
            _csvString = new StringBuilder();
            return true;
        }

        /// <summary>
        /// Logs the line start when debug logging is on, then starts an empty line for the values
        /// that follow.
        /// </summary>
        public bool Csv_HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            if (mapLine.Map.LogDebug)
                mapLine.Map.Log.AddDocumentDetail(lineNo, string.Format("Creating new string builder {0}", mapLine.TechnicalName), "", true, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());

            _csvString = new StringBuilder();
            _stringArray = null;

            return true;
        }

        /// <summary>
        /// Writes the finished line. Any exception, for example when no writer was opened, is
        /// swallowed so the run continues without that line, and Csv_Send then reports an error.
        /// </summary>
        public bool Csv_HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            try
            {
                _csvFileStream.WriteLine(_csvString.ToString());
            }
            catch
            {
                _fileCreated = false;
            }

            return true;
        }

        public bool Csv_HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public bool Csv_HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        /// <summary>
        /// Puts a delimiter before every value except the first. Delimiters, carriage returns and
        /// line feeds inside the value become spaces, so a value of a,b is written as "a b" in a
        /// Csv file and each value stays on one line.
        /// </summary>
        public void Csv_HandleParamterColumnValue(MapLineParameter parameter, long lineNo, string tenantName, string value)
        {
            _csvString.AppendFormat(_csvString.Length > 0 ? "{0}{1}" : "{1}", Delimiter, value.Replace(Delimiter, " ").Replace("\n", " ").Replace("\r", " "));
        }

        /// <summary>
        /// Collects values by position until as many positions are filled as the line has
        /// parameters, then emits them in position order. For example, with three parameters
        /// arriving at positions 2, 0 and 1, nothing is written until the third value, and then the
        /// values go out in the order 0, 1, 2.
        /// </summary>
        public void Csv_HandleParamterColumnValue(MapLineParameter parameter, long lineNo, string tenantName, string value, int itemIndex)
        {
            if (_stringArray == null)
            {
                _columnCount = 0;
                _stringArray = new string[parameter.MapLine.Parameters.Count];
            }
            // A position is counted only the first time it is filled, so writing the same position
            // again does not bring the flush forward.
            if (_stringArray[itemIndex] == null)
            {
                _columnCount++;
            }
            _stringArray[itemIndex] = value;
            if ( _columnCount == parameter.MapLine.Parameters.Count)
            { 
                int loop = 0;
                // The foreach keeps iterating the array it started with, so clearing the field
                // inside the loop still emits every value.
                foreach (string arrayValue in _stringArray)
                {
                    _csvString.AppendFormat(_csvString.Length > 0 && !(loop == 1 && _csvString.ToString() == Delimiter) ? "{0}{1}" : "{1}", Delimiter, arrayValue.Replace(Delimiter, " ").Replace("\n", " ").Replace("\r", " "));
                    // If the first value is empty the builder is still empty, and the next value
                    // would be appended without a separator. Adding a delimiter now keeps the
                    // empty column, so values "" and "x" give ",x" rather than "x".
                    if (loop == 0 && _csvString.Length == 0) // First position is blank then write a delimiter
                    {
                        _csvString.Append(Delimiter);
                    }
                    loop += 1;
                    _columnCount = 0;
                    _stringArray = null;
                }
            }

        }

        /// <summary>
        /// Closing the writer flushes any buffered text to disk. A missing writer or a close
        /// failure is swallowed.
        /// </summary>
        public void Csv_HandleRunEnded()
        {
            try
            {
                if (_ftpStream != null)
                {
                    _ftpStream.Close();
                    _ftpStream = null;
                }
                _csvFileStream.Close();
            }
            catch
            { 
            }
        }

        public void Ftp_HandleRunEnded()
        {
        }
        #endregion
        #region Delimited File Destination
        /// <summary>
        /// Checks the target before the run without opening the file. Errors while creating the
        /// directory are ignored. It returns a message only when the file already exists and
        /// overwriting is off, or when the existence check itself throws.
        /// </summary>
        public string CSV_HandleStartDestinationRun ()
        {
            _currentPath = _appendDateTime ? AppendDateTimeToPath(_path) : _path;

            try
            {
                string directory = _currentPath.Substring(0, _currentPath.LastIndexOf("\\"));
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
            }
            catch (Exception ex)
            {
            }

            try
            {
                // Check whether the file exists.
                if (File.Exists(_currentPath))
                {
                    // File already exists.  Check the overwrite settings and handle accordingly.
                    if (!_overwriteExisting)
                    {
                        return "Failed to create file, file already exists.";
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Opens an FTP STOR request to the URL plus a slash with the given credentials and keeps
        /// its request stream. It returns false on any exception.
        /// </summary>
        private bool FTP_HandleMapBegin(string uri, string userName, string password, string remoteFile)
        {
            try
            {
                FtpWebRequest ftpClient = (FtpWebRequest)FtpWebRequest.Create(uri + "/");
                ftpClient.Method = "STOR";
                ftpClient.Credentials = new NetworkCredential(userName, password);
                _ftpStream = ftpClient.GetRequestStream();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion
        #region Excel File Destination
        /// <summary>
        /// Builds the table once, with one string column per heading. A repeated heading gets a
        /// numbered suffix: headings Id, Name, Id give the columns Id, Name and Id___1. Every
        /// candidate name tried is recorded in _duplicateColumns, so a third Id records Id___1 and
        /// then Id___2, and a name can appear more than once in that list.
        /// </summary>
        private bool Excel_HandleMapBegin()
        {
            if (_dtExcel == null)
            {
                _dtExcel = new System.Data.DataTable();
                DataSet dataSet = new DataSet();
                dataSet.Tables.Add(_dtExcel);
                foreach (string name in GetColumnHeadings())
                {
                    string columnName = name;
                    // DataColumnCollection looks up names without regard to case when there is no
                    // exact match, so Id and ID are also treated as duplicates.
                    DataColumn column = _dtExcel.Columns[columnName];
                    if (column != null)
                    {
                        int index = 1;
                        while (column != null)
                        {
                            columnName = name + "___" + index;
                            column = _dtExcel.Columns[columnName];
                            _duplicateColumns.Add(columnName);
                            index += 1;
                        }
                    }
                    _dtExcel.Columns.Add(new DataColumn(columnName));

                }
                // Headings are stored as the first data row, using the suffixed column names,
                // because the table is written to the workbook row by row.
                if (IncludeColumnHeadings)
                {
                    DataRow row = _dtExcel.NewRow();
                    foreach (DataColumn column in _dtExcel.Columns)
                    {
                        row[column.ColumnName] = column.ColumnName;
                    }
                    _dtExcel.Rows.Add(row);
                }

                return true;
            }
            return true;
        }

        /// <summary>
        /// Starts a detached row; it is added to the table only at line-parameters end.
        /// </summary>
        public bool Excel_HandleLineBegin(MapLine mapLine, DataRow[] rows)
        {
            _excelRow = _dtExcel.NewRow();
            return true;
        }

        public bool Excel_HandleGroupedLineBegin(MapLine mapLine)
        {
            _excelRow = _dtExcel.NewRow();
            return true;
        }

        public bool Excel_HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName)
        {
            if (mapLine.Map.LogDebug)
                mapLine.Map.Log.AddDocumentDetail(lineNo, string.Format("Adding data table row {0}", mapLine.TechnicalName), "", true, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());

            _excelRow = _dtExcel.NewRow();
            return true;
        }

        /// <summary>
        /// Adds the finished row, which fixes the row order of the workbook.
        /// </summary>
        public bool Excel_HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName)
        {
            _dtExcel.Rows.Add(_excelRow);
            return true;
        }

        public bool Excel_HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        public bool Excel_HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName)
        {
            return true;
        }

        /// <summary>
        /// Writes the value to the column named exactly as the parameter's column, when there is
        /// one, then to every recorded copy whose text
        /// before the last "___" equals that column name. Exceptions while filling the copies are
        /// swallowed.
        /// </summary>
        public void Excel_HandleParamterColumnValue(MapLineParameter parameter, long lineNo, string tenantName, string value)
        {
            DataColumn ownColumn = _dtExcel.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName == parameter.ColumnSettingColumnName);
            if (ownColumn != null)
                _excelRow[ownColumn] = value;
            try
            {
                foreach (var duplicateColumn in _duplicateColumns.Where(s => s.Substring(0, s.LastIndexOf("___")) == parameter.ColumnSettingColumnName))
                {
                    _excelRow[duplicateColumn] = value;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends a progress message with true at the start and with false on every exit path. It
        /// computes the path, deletes an existing file when overwriting is allowed and fails
        /// otherwise, then writes through ExcelHelper. Failures are rethrown as
        /// PelroTecException with the original message; an inner rethrow is caught again by the
        /// outer handler, which sends one more false message and wraps it again.
        /// </summary>
        public void Excel_HandleRunEnded()
        {
            OnRunProgressMessage(new RunProcessMessageEventArgs("Writing Excel File", true, Map.Id));
            // A null table means map begin never ran for the Excel path, so there is nothing to
            // write.
            if (_dtExcel == null)
            {
                OnRunProgressMessage(new RunProcessMessageEventArgs("Writing Excel File", false, Map.Id));
                return;
            }
            try
            {
                // The path is computed here again, so with AppendDateTime the timestamp reflects
                // when the workbook is written.
                _currentPath = _appendDateTime ? AppendDateTimeToPath(_path) : _path;
                try
                {
                    string directory = _currentPath.Substring(0, _currentPath.LastIndexOf("\\"));
                    if (!Directory.Exists(directory))
                        Directory.CreateDirectory(directory);
                }
                catch (Exception ex)
                {
                }
                try
                {
                   if (File.Exists(_currentPath))
                    {
                        // File already exists.  Check the overwrite settings and handle accordingly.
                        if (_overwriteExisting)
                        {
                            File.Delete(_currentPath);
                        }
                        else
                        {
                            throw new Exception("Failed to output to Excel, file already exists.");
                        }
                    }
                    if (!ExcelHelper.OutputToExcel(_dtExcel, _currentPath))
                    {
                        OnRunProgressMessage(new RunProcessMessageEventArgs("Writing Excel File", false, Map.Id));
                        throw new Exception("Failed to write data to file.");
                    }
                }
                catch (Exception ex)
                {
                    OnRunProgressMessage(new RunProcessMessageEventArgs("Writing Excel File", false, Map.Id));
                    throw new PelroTecException(ex.Message);
                }
            }
            catch (Exception ex)
            {
                OnRunProgressMessage(new RunProcessMessageEventArgs("Writing Excel File", false, Map.Id));
                throw new PelroTecException(ex.Message);
            }
            OnRunProgressMessage(new RunProcessMessageEventArgs("Writing Excel File", false, Map.Id));
        }

        /// <summary>
        /// Same pre-run check as the delimited version, with an Excel-specific message when the
        /// file exists and overwriting is off.
        /// </summary>
        public string Excel_HandleStartDestinationRun()
        {
            _currentPath = _appendDateTime ? AppendDateTimeToPath(_path) : _path;

            try
            {
                string directory = _currentPath.Substring(0, _currentPath.LastIndexOf("\\"));
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
            }
            catch (Exception ex)
            {
            }

            try
            {
                // Check whether the file exists.
                if (File.Exists(_currentPath))
                {
                    // File already exists.  Check the overwrite settings and handle accordingly.
                    if (!_overwriteExisting)
                    {
                        return "Failed to create excel file, file already exists.";
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }
        #endregion

        #region Validation

        /// <summary>
        /// Sends the request the caller has already prepared. It returns false only when the server
        /// answers that the file is unavailable; success or any other WebException returns true.
        /// </summary>
        public static bool ftpFileExists(FtpWebRequest ftpWebRequest)
        {
            try
            {
                var response = (FtpWebResponse)ftpWebRequest.GetResponse();
                response.Close();
            }
            catch (WebException ex)
            {
                var ftpResponse = ex.Response as FtpWebResponse;
                if (ftpResponse != null && ftpResponse.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    return false;
            }

            return true;
        }
        #endregion

        #region Send

        /// <summary>
        /// Success depends on whether the local file was opened and its lines written; post tasks are requested in
        /// both cases.
        /// </summary>
        public SendEventArgs Csv_Send(TenantBase tenantBase, long current, Map map, SendEventArgs args)
        {
            if (_fileCreated)
            {
                args.Success = true;
                args.RunPostTasks = true;
                return args;
            }
            else
            {
                args.Success = false;
                args.RunPostTasks = true;
                args.Error = "Could not write to export file.";
                return args;
            }
        }
        
        /// <summary>
        /// Always reports success; errors while writing the workbook surface instead as exceptions
        /// from Excel_HandleRunEnded.
        /// </summary>
        public SendEventArgs Excel_Send(TenantBase tenantBase, long current, Map map, SendEventArgs args)
        {
            args.Success = true;
            args.RunPostTasks = true;
            return args;
        }

        #endregion

        public override void UpdateMapTenants(InvalidImportObject importObject)
        {
        }
    }
}
