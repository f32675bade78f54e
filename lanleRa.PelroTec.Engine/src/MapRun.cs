/*
 * Runs one map, or the maps of a real-time data source, and keeps the outcome for the caller to
 * read afterwards. A constructor records the map or map id, an optional input (an XML string or a
 * DataTable), the XML-output flag, variables and the two log entries. Process then picks the
 * input, runs the map, and copies error rows, output XML and counts into the public properties
 * before saving both logs. When a real-time source type was given, Process hands over to
 * ProcessRealTime, which loads the source by id and lets it run its maps. The results only mean
 * something once IsComplete is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Linq.Expressions;

namespace lanleRa.PelroTec.Engine
{
    public class MapRun
    {
        /// <summary>
        /// Log entries supplied by the caller; either may be null, and Process then skips it.
        /// Process sets Successful before calling Save, because Save uses that flag to decide
        /// whether to write the entry.
        /// </summary>
        private WebServiceActivityLog _activityLog;
        private WebServiceRequestLog _requestLog;

        private IList<string> _ids;
        private IList<string> _maps;
        /// <summary>
        /// A run needs either _map or _mapId. When only the id is given, the map is loaded in
        /// Process, not in the constructor.
        /// </summary>
        private Map _map = null;
        private string _mapId = string.Empty;
        /// <summary>
        /// An empty string means no XML input, and Process then falls back to _xmlDataTable and
        /// then to the map's own source.
        /// </summary>
        private string _xmlData = string.Empty;
        private DataTable _xmlDataTable;
        /// <summary>
        /// Copied from the destination's Count and ErrorCount after Process completes without an
        /// exception; both stay 0 after an exception or a real-time run.
        /// </summary>
        private int _runCount = 0;
        private int _errorCount = 0;
        private IList<KeyValuePair<string, string>> _variables;
        private Guid _realTimeId;
        private string _intercompanyId;
        /// <summary>
        /// None selects an ordinary map run; any other value makes Process delegate to
        /// ProcessRealTime.
        /// </summary>
        private RealTimeDataSourceType _realTimeType;
        private RealTimeDataSourceEventType _eventType;

        /// <summary>
        /// Name of the column added to ErrorTable so that each row's RowError text is carried as
        /// ordinary column data.
        /// </summary>
        private const string COLUMN_ENERUNERRORS = "EONERUNERRORS";

        //Initialize a Run
        public MapRun()
        {
            // Gives the run a fresh RunId and resets its state; no map, id or input is recorded.
            InitRun();
        }

        public MapRun(string mapId, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            // Every constructor calls InitRun first because InitRun resets _realTimeType to None;
            // calling it after the assignments would undo the setting made by the real-time
            // constructors. This overload only stores the id, and the map is loaded later in
            // Process.
            InitRun();
            _mapId = mapId;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(Map map, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(Map map, IList<KeyValuePair<string, string>> variables, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _activityLog = activity;
            _requestLog = request;
            _variables = variables;
        }

        public MapRun(Map map, bool isOutputToXml, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            // The flag is written through _map.Destination, so map must not be null here, and the
            // change is made on the passed Map instance itself.
            _map.Destination.IsOutputToXml = isOutputToXml;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(Map map, bool isOutputToXml, IList<KeyValuePair<string, string>> variables, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _map.Destination.IsOutputToXml = isOutputToXml;
            _activityLog = activity;
            _requestLog = request;
            _variables = variables;
        }

        public MapRun(string mapId, bool isOutputToXml, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            // The map is loaded here rather than in Process because the output flag must be set on
            // its destination straight away. Unlike the load in Process, this one does not
            // overwrite RunType afterwards.
            _map = Map.Get(mapId, Map.SecurityCheck.RunAndMapAccess, false, Map.MapRunType.WebService);

            _map.Destination.IsOutputToXml = isOutputToXml;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(Map map, string xml, bool isOutputToXml, IList<KeyValuePair<string, string>> variables, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _xmlData = xml;
            _map.Destination.IsOutputToXml = isOutputToXml;
            _activityLog = activity;
            _requestLog = request;
            _variables = variables;
        }

        public MapRun(Map map, string xml, bool isOutputToXml, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _xmlData = xml;
            _map.Destination.IsOutputToXml = isOutputToXml;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(string mapId, string xml, bool isOutputToXml, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _mapId = mapId;
            // Uses the same eager load as the id-and-flag constructor, and also keeps _mapId.
            _map = Map.Get(mapId, Map.SecurityCheck.RunAndMapAccess, false, Map.MapRunType.WebService);
            _xmlData = xml;
            _map.Destination.IsOutputToXml = isOutputToXml;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(Map map, string xml, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _xmlData = xml;
            _activityLog = activity;
            _requestLog = request;
        }

        /// <summary>
        /// Takes only an id and XML, so loading waits until Process, which also sets the run type.
        /// </summary>
        public MapRun(string mapId, string xml, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _mapId = mapId;
            _xmlData = xml;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(Map map, DataTable table, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _xmlDataTable = table;
            _activityLog = activity;
            _requestLog = request;
        }

        public MapRun(Map map, DataTable table, bool isOutputXml, WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _map = map;
            _map.Destination.IsOutputToXml = isOutputXml;
            _xmlDataTable = table;
            _activityLog = activity;
            _requestLog = request;
        }

       	#region Real Time Maps

        /// <summary>
        /// Real-time entry for a single source. The source id, raw entity XML, event and company
        /// are kept for ProcessRealTime, and moving _realTimeType away from None is what routes
        /// Process there.
        /// </summary>
        public MapRun(Guid realTimeId, string entityXml, RealTimeDataSourceEventType eventType, RealTimeDataSourceType type, string company,
            WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _realTimeId = realTimeId;
            _xmlData = entityXml;
            _eventType = eventType;
            _realTimeType = type;
            _intercompanyId = company;
            _activityLog = activity;
            _requestLog = request;
        }

        /// <summary>
        /// Keeps lists of map ids and record ids together with the event and source type, matching
        /// the fields of RunMapSalesForceRequest.
        /// </summary>
        public MapRun(IList<string> maps, IList<string> ids, RealTimeDataSourceEventType eventType, RealTimeDataSourceType type, 
            WebServiceActivityLog activity, WebServiceRequestLog request)
        {
            InitRun();
            _maps = maps;
            _ids = ids;
            _eventType = eventType;
            _realTimeType = type;
            _activityLog = activity;
            _requestLog = request;
        }
        # endregion

        #region Public Properties
        public string ErrorMessage { get; set; }
        
        public DataTable ErrorTable { get; set; }

        public int GetRunErrorCount
        {
            get { return _errorCount; }
        }

        /// <summary>
        /// ErrorTable is null when the run produced no error rows or ended in an exception.
        /// </summary>
        public string GetErrorTableXml
        {
            get { return WebServiceHelper.GetErrorTableXml(this.ErrorTable); }
        }

        /// <summary>
        /// This getter and the others that read _map throw NullReferenceException until a map has
        /// been set or loaded, for example on an id-only run before Process.
        /// </summary>
        public string GetMapDescription
        {
            get { return _map.MapDescription; }
        }

        public int GetRunCount
        {
            get { return _runCount; }
        }

        public long GetRunNumber
        {
            get { return _map.RunNumber; }
        }

        /// <summary>
        /// Returns a list of the Validation Errors
        /// </summary>
        public IList<ValidationError> GetValidationErrors
        {
            get
            {
                // Builds a new list on every read from ValidationErrors, moving Key into Tenant
                // and Value into TaskName. For example, the pair (A, Import) becomes Tenant = A
                // and TaskName = Import.
                List<ValidationError> errors = new List<ValidationError>();

                foreach (KeyValuePair<string, string> error in this.ValidationErrors)
                {
                    ValidationError validationError = new ValidationError();
                    validationError.TaskName = error.Value;
                    validationError.Tenant = error.Key;
                    errors.Add(validationError);
                }

                return errors;
            }
        }

        public string GetValidationTableXml
        {
            get { return WebServiceHelper.GetValidationErrorsXml(this._map.ValidationErrors); }
        }

        /// <summary>
        /// Returns True if the Run is complete
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// Holds all the ouput XML documents, if the isOutputToXml was true
        /// </summary>
        public IList<string> OutputXml { get; set; }

 

        /// <summary>
        /// Returns DateTime when the Run Completed
        /// Not a valid property until IsComplete = true
        /// </summary>
        public DateTime RunCompleted
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the Run Id of the current Run
        /// This is not unique, as every time a Map gets Run, a new Guid is created.
        /// </summary>
        public Guid RunId
        {
            get;
            set;
        }

        /// <summary>
        /// True - Was successful
        /// False - Did not run successfully.
        /// </summary>
        public bool RunSuccessful
        {
            get;
            set;
        }

        public IList<RunMapResponse> RealTimeMapRuns
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a list of the Output of the Maps as Xml Elements, if the isOutputToXml was true
        /// </summary>
        public List<XElement> OutputElement
        {
            get
            {
                List<XElement> elements = new List<XElement>();
                // Returns an empty list, never null, when there is no XML output.
                if (OutputXml == null || OutputXml.Count == 0)
                {
                    return elements;
                }
                foreach (var xmlDoc in OutputXml)
                {
                    try
                    {
                        // Removes every backslash-colon pair before parsing. A document that still
                        // fails to parse is dropped by the catch, so the list can hold fewer
                        // elements than OutputXml has strings. Parsing is repeated on every read
                        // of the property.
                        XDocument doc = XDocument.Load(new StringReader(xmlDoc.Replace(@"\:", string.Empty)));

                        elements.Add(doc.Root);
                    }
                    catch (Exception)
                    {
                        //invalid XML output, do nothing
                    }
                }
                return elements;
            }
        }

    

        /// <summary>
        /// Returns the amount of Validation Errors
        /// </summary>
        public int ValidationErrorCount { get { return _map.ValidationErrors.Count; } }

        /// <summary>
        /// Returns a list of the Validation Errors
        /// </summary>
        public List<TaskSqlValidationTable> ValidationErrorList { get { return _map.ValidationErrors; } }

        /// <summary>
        /// Returns a list of the Validation Errors
        /// </summary>
        public IList<KeyValuePair<string, string>> ValidationErrors
        {
            get
            {
                IList<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>();
                // Early return when there are no errors; the loop below would produce the same
                // empty list.
                if (_map.ValidationErrors.Count == 0)
                {
                    return results;
                }

                foreach (TaskSqlValidationTable error in _map.ValidationErrors)
                {
                    // Key is the tenant name and Value is the task name, an order
                    // GetValidationErrors depends on.
                    results.Add(new KeyValuePair<string, string>(error.TenantName, error.TaskName));
                }

                return results;
            }
        }

        #endregion

        private void InitRun()
        {
            // Each MapRun gets a new Guid, so two runs of the same map have different RunIds.
            this.RunId = Guid.NewGuid();
            this.IsComplete = false;
            this.ErrorTable = null;
            this._realTimeType = RealTimeDataSourceType.None;
        }

        #region Public Method
        /// <summary>
        /// Starts the Run.
        /// </summary>
        public void Process()
        {
            // Real-time runs skip the map loading, error-table and log handling below; the data
            // source's RunMaps receives the logs instead.
            if (_realTimeType != RealTimeDataSourceType.None)
            {
                ProcessRealTime();
                return;
            }

            DestinationBase des = null;

            try
            {
                if (_map == null)
                {
                    // Lazy load for the id-only constructors. The run type of a map found is then
                    // overwritten to WcfRestService, which does not happen for maps loaded in a
                    // constructor.
                    _map = Map.Get(_mapId, Map.SecurityCheck.RunAndMapAccess, false, Map.MapRunType.WebService);
                    if (_map != null)
                        _map.RunType = Map.MapRunType.WcfRestService;
                }

                if (_map == null)
                {
                    throw new Exception("Map does not exist");
                }

                DataSet ds = null;

                // The XML is parsed with schema inference and only its first table is used. For
                // example, <Root><Row><A>1</A></Row><Row><A>2</A></Row></Root> gives a table Row
                // with column A and two rows. XML from which no table is inferred makes Tables[0]
                // throw, and the catch reports that exception.
                if (_xmlData != string.Empty)
                {
                    ds = new DataSet();
                    ds.ReadXml(new StringReader(_xmlData), XmlReadMode.InferSchema);
                }

                // Input priority is the XML string first, then the DataTable, then the map's
                // configured source.
                if (_xmlData != string.Empty && ds != null)
                {
                    des = _map.Run(ds.Tables[0]);
                }
                else if (_xmlDataTable != null)
                {
                    des = _map.Run(_xmlDataTable);
                }
                else
                {
                    des = _map.Run();
                }

                // Set only on this path; after an exception RunCompleted keeps its default value.
                this.RunCompleted = DateTime.Now;

                // Error rows take precedence over the Success flag: any error table marks the run
                // unsuccessful even when des.Success is true.
                if (des.TableErrorData != null)
                {
                    // Works on a copy renamed ErrorTable, so the destination's own table is left
                    // unchanged.
                    this.ErrorTable = des.TableErrorData.Copy();
                    this.ErrorTable.TableName = "ErrorTable";

                    if (!this.ErrorTable.Columns.Contains(COLUMN_ENERUNERRORS))
                    {
                        // The column is added only when missing; if the table already has it, its
                        // values are overwritten by RowError below.
                        ErrorTable.Columns.Add(COLUMN_ENERUNERRORS);
                    }

                    foreach (DataRow row in this.ErrorTable.Rows)
                    {
                        // RowError is per-row metadata, and copying it into a column keeps the
                        // text together with the row's values.
                        row[COLUMN_ENERUNERRORS] = row.RowError;
                    }

                    // Commits the column writes so every row is in the Unchanged state before the
                    // table is handed out.
                    this.ErrorTable.AcceptChanges();
                    this.RunSuccessful = false;
                    this.ErrorMessage = des.LastError;
                }
                else if (!des.Success)
                {
                    this.ErrorMessage = des.LastError;
                    this.ErrorTable = null;
                    this.RunSuccessful = false;
                }
                else
                {
                    this.ErrorMessage = des.LastError;
                    this.ErrorTable = null;
                    this.RunSuccessful = true;
                }

                // OutputXml is set only when the destination reports XML output; otherwise it
                // stays null, which OutputElement treats as no output.
                if (des.IsOutputToXml)
                {
                    this.OutputXml = des.OutXmlStrings;
                }

                this._runCount = des.Count;
                this._errorCount = des.ErrorCount;
            
                // The logs record des.Success, not RunSuccessful, so a run with error rows and a
                // successful destination is logged as successful.
                if(this._activityLog != null)
                {
                    this._activityLog.Successful = des.Success;
                    this._activityLog.Save();
                }

                if(this._requestLog != null)
                {
                    this._requestLog.Successful = des.Success;
                    this._requestLog.Save();
                }

                des = null;
                this.IsComplete = true;
            }
            catch (Exception ex)
            {
                // On failure the map is saved only if one was loaded; if Map.Get itself threw,
                // _map is still null here and nothing is saved.
                if (_map != null)
                {
                    _map.Save();
                }

                des = null;
                this.RunSuccessful = false;
                this.ErrorMessage = ex.Message;

                if (this._activityLog != null)
                {
                    this._activityLog.Successful = false;
                    this._activityLog.ErrorMessage = ex.Message;
                    this._activityLog.Save();
                }

                if (this._requestLog != null)
                {
                    this._requestLog.Successful = false;
                    this._requestLog.ErrorMessage = ex.Message;
                    this._requestLog.Save();
                }

                // IsComplete is set on both paths, so a caller polling it must also check
                // RunSuccessful.
                this.IsComplete = true;
            }
        }

        /// <summary>
        /// Nothing here catches exceptions, so a throw propagates and IsComplete stays false. A
        /// source that cannot be found leaves RealTimeMapRuns null, but the run is still marked
        /// complete.
        /// </summary>
        public void ProcessRealTime()
        {
            switch (_realTimeType)
            {
                case RealTimeDataSourceType.MsCrm:
                    RealTimeDataSourceBase rtCrm = EntityBase.Get<RealTimeDataSourceBase>(_realTimeId);

                    using (DataSet ds = new DataSet())
                    {
                        // Only the first inferred table is passed. The third and fourth arguments
                        // carry the intercompany id and the raw XML in the GP and Salesforce
                        // cases; CRM passes empty strings for both.
                        ds.ReadXml(new StringReader(_xmlData), XmlReadMode.InferSchema);
                        if (rtCrm != null)
                        {
                            this.RealTimeMapRuns = rtCrm.RunMaps(ds.Tables[0], (int)_eventType, string.Empty, string.Empty, this._activityLog, this._requestLog);
                        }

                    }
                    break;
                case RealTimeDataSourceType.MsGp:
                    DataSet dsGp = new DataSet();
                    using (StringReader sr = new StringReader(_xmlData))
                    {
                        dsGp.ReadXml(sr, XmlReadMode.InferSchema);
                    }

                    RealTimeDataSourceBase rtGp = EntityBase.Get<RealTimeDataSourceBase>(_realTimeId);
                    if (rtGp != null)
                    {
                        // Unlike the CRM and SQL Server cases, XML from which no table is inferred
                        // gives an empty DataTable instead of failing on Tables[0]. The
                        // intercompany id goes in the third argument.
                        this.RealTimeMapRuns = rtGp.RunMaps(dsGp.Tables.Count>0?dsGp.Tables[0]:new DataTable(), Convert.ToInt32(_eventType), _intercompanyId, 
                            string.Empty, this._activityLog, this._requestLog);
                    }
                    break;
                case RealTimeDataSourceType.SalesForce:
                    RealTimeDataSourceBase rtSalesForce = EntityBase.Get<RealTimeDataSourceBase>(_realTimeId);
                    if (rtSalesForce != null)
                    {
                        // Salesforce data is not parsed here: an empty table is passed, and the
                        // raw XML travels as the fourth argument.
                        this.RealTimeMapRuns = rtSalesForce.RunMaps(new DataTable(), (int)_eventType, string.Empty, this._xmlData, this._activityLog, this._requestLog);
                    }
                    break;
                case RealTimeDataSourceType.Mssql:
                    RealTimeDataSourceBase rtMssql = EntityBase.Get<RealTimeDataSourceBase>(_realTimeId);

                    using (DataSet ds = new DataSet())
                    {
                        ds.ReadXml(new StringReader(_xmlData), XmlReadMode.InferSchema);
                        if (rtMssql != null)
                        {
                            this.RealTimeMapRuns = rtMssql.RunMaps(ds.Tables[0], (int)_eventType, string.Empty, string.Empty, this._activityLog, this._requestLog);
                        }
                    }
                    break;
            }

            // A type with no matching case, such as None, falls through to here and is marked
            // complete with no map runs.
            this.RunCompleted = DateTime.Now;
            this.IsComplete = true;
        }
        #endregion
    }
}
