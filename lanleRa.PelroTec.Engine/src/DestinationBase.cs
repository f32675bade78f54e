/*
 * Runs one integration pass for a map. The source table is taken from the caller or filled from a
 * data source, then grouped by the map's key columns into master rows. For each master row and
 * each target tenant, a document is built through the abstract Handle* hooks that derived
 * destinations implement, and Send delivers it. Script code is compiled into a separate AppDomain
 * through RemoteLoaderFactory: one executer handles map lines, and separate executers handle pre,
 * document and post tasks; SetGlobalFields and GetGlobalFields move global variables between the
 * run and each script instance. Start drives the sequence RunMap, then Process, then
 * HandleRunComplete, then Save. Counters, the current master row, the row filter, the tenant and
 * the class instance names are instance fields shared by all these steps, so one instance holds
 * the state of a single run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;
using FluentNHibernate.Conventions;
using Microsoft.CSharp;
using System.Linq.Dynamic;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so a destination
    /// reached twice in a graph is written once. Only the members marked DataMember travel: Id,
    /// Map, InstanceName, CurrentTenantBase and the two clause strings. Run state such as tables,
    /// counters and script executers is not serialized.
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class DestinationBase : EntityBase, IDisposable
    {
        #region Delegates

        /// <summary>
        /// Signature of DefaultLinesFinalised, which GetDefaultDestinationLines raises with the
        /// lines the derived destination returned, or with an empty list if that call threw.
        /// </summary>
        public delegate void DefaultLinesFinalisedEventHandler(object sender, DefaultLinesFinalisedEventArgs e);

        #endregion

        #region Enums

        /// <summary>
        /// Passed to HandleFinalization; the base implementation ignores it, so only derived
        /// destinations give Save or Delete a meaning.
        /// </summary>
        public enum FinalizationEvent
        {
            Save,
            Delete,
            LockMap
        }

        /// <summary>
        /// Tells RunProgressed subscribers which display slot the event text belongs to. Message
        /// carries status text; ErrorCount, SuccessCount and RecordCount carry counts formatted as
        /// strings; StartTime, EndTime and Elapsed carry the values from the run timing fields.
        /// </summary>
        public enum LabelOption
        {
            Message,
            ErrorCount,
            RecordCount,
            StartTime,
            EndTime,
            Elapsed,
            SuccessCount,
            Replace,
            Error,
            Success
        }

        #endregion

        #region Instance Properties
        /// <summary>
        /// Run events are raised only through the protected On* helpers near the end of the class,
        /// and each helper checks for a null delegate first, so a run with no listeners still
        /// proceeds.
        /// </summary>
        public virtual event RunProgressedEventHandler RunProgressed;
        /// <summary>
        /// Raised with the new run number right after it is incremented in memory and before it is
        /// written to the Map table.
        /// </summary>
        public virtual event RunNumberEventHandler RunNumberIncremented;
        /// <summary>
        /// Raised once per run, just before master rows are processed, with the number of documents
        /// expected.
        /// </summary>
        public virtual event RunStartingEventHandler RunStarted;
        /// <summary>
        /// Carries the per-tenant error tables collected by AddErrorRows.
        /// </summary>
        public virtual event RunEndedEventHandler RunEnded;
        /// <summary>
        /// Raised for TaskRunMap tasks shown in a new process tab. RunTasks then blocks, polling
        /// the event args every 100 ms until a handler sets RunComplete; if no handler ever sets
        /// it, that loop never ends.
        /// </summary>
        public virtual event RunMapTaskEventHandler RunMapTask;
        /// <summary>
        /// Raised by OnRunErrored after the message is written to the event log, unless the no-data
        /// rule suppresses the log entry.
        /// </summary>
        public virtual event RunErrorEventHandler Errored;
        /// <summary>
        /// Carries the cancel messages produced by HandleTaskCompleted; these do not go to the
        /// event log.
        /// </summary>
        public virtual event RunInformationEventHandler RunInformation;
        public virtual event RunProcessMessageEventHandler RunProcessMessage;
        public virtual event DefaultLinesFinalisedEventHandler DefaultLinesFinalised;
        /// <summary>
        /// Capability flags each derived destination must supply. Several GetMapLine* methods at
        /// the end of the class return them unchanged; for example, GetMapLineUpdateIfExists
        /// returns AllowUpdateIfExits.
        /// </summary>
        public abstract bool AllowTasks { get; }
        public abstract bool AllowLocal { get; }
        public abstract bool AllowForDelete { get; }
        public abstract bool EnforceGroupBy { get; }
        public abstract bool EnforceUpdateIfExisting { get; }
        public abstract bool AllowUpdateIfExits { get; }
        public abstract bool AllowUpdateBlanks { get; }
        public abstract bool ImplementCheckRequired { get; }
    

        public abstract string TenantDescriptionPlural { get; }
        public abstract string TenantDescriptionSingular { get; }
        public abstract string LineDescriptionPlural { get; }
        public abstract string LineDescriptionSingular { get; }

        public abstract IList<Type> CopyTypes { get; }
        public abstract IList<string> OutXmlStrings { get; }
        public abstract bool AllowTenantAmendmentForValidationTasks { get; }

        #endregion

        #region Events
        /// <summary>
        /// Empty in the base; derived destinations override it to react to the FinalizationEvent
        /// they are given.
        /// </summary>
        public virtual void HandleFinalization(FinalizationEvent finalizationEvent)
        {

        }
        #endregion

        #region Event Defs
        /// <summary>
        /// Handler signatures for the run events above. Each passes this destination as sender,
        /// plus an args object that also carries the map id.
        /// </summary>
        public delegate void RunNumberEventHandler(object sender, RunNumberEventArgs e);
        public delegate void RunProcessMessageEventHandler(object sender, RunProcessMessageEventArgs e);
        public delegate void RunProgressedEventHandler(object sender, RunProgressEventArgs e);
        public delegate void RunStartingEventHandler(object sender, StartRunEventArgs e);
        public delegate void RunEndedEventHandler(object sender, EndRunEventArgs e);
        public delegate void RunMapTaskEventHandler(object sender, RunMapEventArgs e);
        public delegate void RunErrorEventHandler(object sender, RunErrorEventArgs e);
        public delegate void RunInformationEventHandler(object sender, RunInformationEventArgs e);
        #endregion

        #region Protected Methods

        /// <summary>
        /// Called by ProcessTenant once per document for a real tenant, before any lines are built.
        /// Returning false or throwing ends that document, and the caller then treats the master
        /// row as failed for that tenant.
        /// </summary>
        public abstract bool HandleMapBegin();

        /// <summary>
        /// Called for an ungrouped mapped line with the source rows that match the current master
        /// row filter. _processingColumnValues is cleared just before the call, and a false result
        /// stops the document.
        /// </summary>
        public abstract bool HandleLineBegin(MapLine mapLine, DataRow[] rows);

        /// <summary>
        /// Grouped counterpart of HandleLineBegin, called once per grouped line before its grouped
        /// rows are walked; false or an exception stops the document.
        /// </summary>
        public abstract bool HandleGroupedLineBegin(MapLine mapLine);

        /// <summary>
        /// Called once per source row of a line, after the restriction check passes and before the
        /// row's parameters. lineNo is the master row number _current, and false fails the
        /// document.
        /// </summary>
        public abstract bool HandleLineParametersBegin(MapLine mapLine, long lineNo, string tenantName);

        public abstract bool HandleLineParametersEnd(MapLine mapLine, long lineNo, string tenantName);

        /// <summary>
        /// Called before each parameter that has a column setting, in ProcessingOrder. Returning
        /// false skips only that parameter; an exception also marks the document as errored, so it
        /// is not sent.
        /// </summary>
        public abstract bool HandleParameterBegin(MapLineParameter parameter, long lineNo, string tenantName);

        public abstract bool HandleParameterEnd(MapLineParameter parameter, long lineNo, string tenantName);

        /// <summary>
        /// Sets one parameter's value from the source row. It receives the line's script executer,
        /// which is null when no map script was compiled, and the shared processing values list
        /// that SetDynamicFields also reads for calculation columns.
        /// </summary>
        public abstract void HandleParamterColumnValue(MapLineParameter parameter, DataRow parameterRow, long lineNo, string tenantName, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues);

        /// <summary>
        /// Called for every column of the map after a row's parameters, whether or not the column
        /// is mapped.
        /// </summary>
        public abstract void HandleUnMappedColumnValue(ColumnBase columnBase, DataRow parameterRow);

        /// <summary>
        /// Invoked through _map.Destination at the end of a run that was not cancelled. A
        /// PelroTecException thrown here is reported and recorded as the last error instead of
        /// being propagated.
        /// </summary>
        public abstract void HandleRunEnded();

        /// <summary>
        /// Supplies the default lines; GetDefaultDestinationLines wraps this call and always raises
        /// DefaultLinesFinalised afterwards.
        /// </summary>
        public abstract IList<MapLine> HandleGetDefaultDestinationLines();

        public abstract IList<MapLineParameter> HandleGetDefaultDestinationLineParameters(MapLine line);

        public abstract IList<ColumnBase> HandleGetDestinationDefinedSourceColumns(MapLine line);

        public abstract TenantBase GetTenantType();

        public abstract bool Validate();

        /// <summary>
        /// Sends one built document to the tenant, and the returned args drive SendDocumentAfter.
        /// Success picks the success or error path. RunPostTasks gates document post tasks and
        /// decides whether map post tasks run. Error and LongError feed HandleError. Document is
        /// stored in the log when LogXml is set.
        /// </summary>
        public abstract SendEventArgs Send(TenantBase tenantBase, long current, Map map);

        /// <summary>
        /// Turns one distinct DestinationDefinition result into a tenant. ProcessMasterTable names
        /// the returned tenant 'Defined - ' plus its technical name, skips a null result, and sends
        /// any exception message through HandleError.
        /// </summary>
        public abstract TenantBase CreateDefinedDestinationTenant(string destination);


        public abstract void Copy(DestinationBase destination);

        public abstract void HandleSetUpdateIfExits(MapLine line);

        public abstract void HandleSetForDelete(MapLine line);

        public abstract void HandleMappingFinalised(MapLine line);

        /// <summary>
        /// Receives the number of selected tenants from GetTenants, which then sets Map on each
        /// returned tenant.
        /// </summary>
        public abstract IList<TenantBase> HandleGetDefaultTenants(int selectedCount);

        public abstract IList<MapLineParameterOption> HandleGetParameterOptions(MapLineParameter parameter);

        public abstract bool HandleLineCheckRecords(MapLine line);

        public abstract bool AllowTenantModification();

        public abstract string GetDestinationDetails();
        public abstract string GetDestinationJson();
        public abstract string GetDestinationDetailUrl();
        public abstract void UpdateDestinationJson(string json);

        public abstract void UpdateMapTenants(InvalidImportObject importObject);

        /// <summary>
        /// Called just before Process; any non-empty string returned is raised as a run error and
        /// ends the run as failed.
        /// </summary>
        public abstract string HandleStartDestinationRun();

        public abstract IList<Type> GetDestinationMappings();

        public abstract void ValidateImportDestination();
        public abstract bool AllowExportXml { get; }
        public abstract IList<Type> ValidColumnTypes();
        #endregion

        #region Constants
        /// <summary>
        /// Names of system runtime variables. SetGlobalFields pushes a value under one of these
        /// names only when the map's runtime variables include that name. ReplaceGlobals
        /// substitutes every one of them textually in task fields and in the data source query.
        /// </summary>
        public const string GlobalLasterror = "GlobalLastError";
        public const string GlobalRollingcolumn = "GlobalRollingColumn";
        public const string GlobalCompanyid = "GlobalCompanyID";
        public const string GlobalMapid = "GlobalMapID";
        public const string GlobalMapdescription = "GlobalMapDescription";
        public const string GlobalRundate = "GlobalRunDate";
        public const string GlobalRunnumber = "GlobalRunNumber";
        public const string GlobalUserid = "GlobalUserID";
        public const string GlobalProcesscount = "GlobalProcessCount";
        public const string GlobalSuccesscount = "GlobalSuccessCount";
        public const string GlobalErrorcount = "GlobalErrorCount";
        public const string GlobalRunstart = "GlobalRunStarted";
        public const string GlobalRunend = "GlobalRunEnded";
        public const string GlobalAllErrors = "GlobalRunErrors";
        public const string ScriptDomainName = "lanleRa.PelroTec.Scripting";

        public const string LineEnforceGroup = "EnforceGroup";
        public const string LineUpdateIfExists = "UpdateIfExists";
        public const string LineUpdateBlanks = "UpdateBlanks";
        #endregion

        #region Fields
        /// <summary>
        /// Set by IdentifyEnableTasks from the enabled tasks. The _has*Task flags decide which task
        /// groups get their own compiled executer. The _has*Globals flags decide whether user
        /// runtime variables are pushed into that group's instance. RunMap clears the task and
        /// globals flags before each identification.
        /// </summary>
        private bool _hasDocumentTask = false;
        private bool _hasPreTask = false;
        private bool _hasPostTask = false;
        private bool _hasPreGlobals = false;
        private bool _hasPostGlobals = false;
        private bool _hasDocumentGlobals = false;
        /// <summary>
        /// True when the map has a calculation column, a line restriction or a destination
        /// definition; only then does Process compile the line script into _executer.
        /// </summary>
        private bool _hasMapScript = false;

        /// <summary>
        /// Number of enabled tasks of any type; when it is zero, RunMap skips all pre- and
        /// post-task compilation.
        /// </summary>
        private int _enableTaskCount = 0;

        /// <summary>
        /// Source table for the whole run. It is either passed in by a caller, in which case
        /// _tableSpecified is true, or filled from a bulk or change data source. Every row filter,
        /// grouping and error table is taken from it.
        /// </summary>
        private DataTable _tblData;
        /// <summary>
        /// One row per distinct combination of key column values, produced by GroupByKeyField; each
        /// row becomes one document per target tenant.
        /// </summary>
        private DataTable _tableMasterRows;
        /// <summary>
        /// Grouped rows for the grouped line currently being processed; reset to null at each
        /// mapped line and rebuilt by GroupedNodeSource.
        /// </summary>
        private DataTable _tableNodeSource;
        /// <summary>
        /// Created lazily as an empty clone of _tblData. AddErrorRows copies every failed source
        /// row into it with RowError set to the message.
        /// </summary>
        private DataTable _tableErrorData;
        /// <summary>
        /// Select expression that picks the current master row's source rows; ProcessMasterTable
        /// rebuilds it per master row. For key columns DOC and CUST it reads DOC = '&lt;value&gt;'
        /// AND CUST = '&lt;value&gt;'. It is also the key string of trace log lines.
        /// </summary>
        private string _rowFilter = string.Empty;
        private string _companyId = string.Empty;

        private Map _map;

        /// <summary>
        /// Set only by the line constructor; Preview relies on it being set.
        /// </summary>
        private readonly MapLine _mapLine;

        /// <summary>
        /// Performs the group-by selects for master rows and grouped lines; created by the
        /// constructors and set to null in Dispose.
        /// </summary>
        private DataSetHelper _builder;
        /// <summary>
        /// Working copies of the last clauses built by BuildClauses; the values used at run time
        /// are the copies stored on each MapLine.
        /// </summary>
        private string _groupByClause;
        private string _functionClause;
        /// <summary>
        /// Comma list of key column names with every space removed; for example, keys DOC and CUST
        /// give DOC,CUST. It is the select list and the group list for master rows, and the prefix
        /// of each line's clauses.
        /// </summary>
        private string _mstGroupBy = string.Empty;

        private bool _isLineArray;

        /// <summary>
        /// Last value read from the first rolling column flagged UpdateGlobalVariable; exposed to
        /// scripts as GlobalRollingColumn.
        /// </summary>
        private string _nextNumber;
        /// <summary>
        /// Feeds GlobalMapID in ReplaceGlobals. It is set from _map.Id when ProcessMasterTable
        /// starts and after each successful tenant document.
        /// </summary>
        private string _mapId;

        /// <summary>
        /// Name of the script class instance for the current map line: the line's technical name
        /// with spaces turned into double underscores and hyphens removed. For example, 'Sales
        /// Line-1' becomes Sales__Line1.
        /// </summary>
        private string _classInstanceName;
        /// <summary>
        /// Name of the current task class instance in whichever task executer is active:
        /// PreTaskCode during pre-tasks, DocumentTaskCode during document tasks and AfterTaskCode
        /// for post tasks.
        /// </summary>
        private string _taskClassInstanceName;
        /// <summary>
        /// True when the caller supplied the source table. RunMap then does not fill from the data
        /// source, Process compiles with AssemblyOptions.Map instead of List, and DataColumns is
        /// available to the compiler.
        /// </summary>
        private bool _tableSpecified;

        /// <summary>
        /// Counts HandleError calls; Start marks the run successful only while this is still zero.
        /// </summary>
        private int _errorCount;

        /// <summary>
        /// Last error and the full error history; scripts see them as GlobalLastError and
        /// GlobalRunErrors.
        /// </summary>
        private string _lastError = string.Empty;
        private StringBuilder _allErrors = new StringBuilder();
        /// <summary>
        /// Document counter, incremented by SendDocumentBefore and by HandleError when it has to
        /// create a log line. It numbers DestinationLog entries and becomes the record count saved
        /// for the run.
        /// </summary>
        private int _count;
        /// <summary>
        /// One-based number of the master row being processed. ProcessMasterTable increments it
        /// before the registration check, and it identifies the document in debug logs and in the
        /// Handle* calls.
        /// </summary>
        private long _current;
        /// <summary>
        /// One-based position of the current row within the rows of a line; reset by each
        /// ProcessParameters call.
        /// </summary>
        private long _currentItem;
        /// <summary>
        /// Rows of the line most recently processed. Tasks that use source fields read them, and
        /// script tasks take the first row as dynamic fields.
        /// </summary>
        private IEnumerable<DataRow> _currentDataRows;
        private bool _incrementRollingColumn;
        /// <summary>
        /// Master row count times tenant count, as a string, set in Process. It is reported as
        /// RecordCount, also as ErrorCount when a validation task quits, and is exposed as
        /// GlobalProcessCount.
        /// </summary>
        private string _recordCount;
        /// <summary>
        /// Set by ProcessParameterLine when the line's restriction method returns false.
        /// ProcessMasterTable then skips the error path for that document instead of calling
        /// HandleError.
        /// </summary>
        private bool _restrictedOut;

        private bool _isOutputToXml;

        /// <summary>
        /// _startTime is taken when RunMap begins and _endTime when HandleRunComplete begins; their
        /// difference becomes _elapsedString.
        /// </summary>
        private DateTime _startTime;
        private DateTime _endTime;
        private int _successCount;
        private string _elapsedString;
        /// <summary>
        /// Log line of the document in progress. SendDocumentBefore replaces it per document,
        /// HandleError creates one only if none exists, and the success or failure outcome is saved
        /// on it.
        /// </summary>
        private DestinationLog _currentLogLine;
        /// <summary>
        /// Worker and its DoWork args come from StartBackground; both are null when Start is called
        /// directly, so every use checks the worker for null. Cancellation is read from the worker
        /// and reported back through _doWorkEvents.Cancel.
        /// </summary>
        private BackgroundWorker _worker;
        [NonSerialized]
        private DoWorkEventArgs _doWorkEvents;
        private List<DestinationLog> _lines = new List<DestinationLog>();
        /// <summary>
        /// Grouped master row being processed; UpdateChangeDataSourceSuccess reads the change
        /// source's key field from it.
        /// </summary>
        public DataRow _currentMasterRow;
        /// <summary>
        /// Validation result tables filled by TaskSqlValidation runs. HandleRunComplete saves those
        /// from non-MapPre tasks that keep validation errors, then empties the list.
        /// </summary>
        private List<TaskSqlValidationTable> _validationTables = new List<TaskSqlValidationTable>();
        /// <summary>
        /// Destination strings collected from DestinationDefinition after each document of the
        /// current master row. ProcessMasterTable deduplicates them, creates a tenant for each, and
        /// clears the list before the next master row.
        /// </summary>
        private List<string> _definedTenantStrings = new List<string>();
        /// <summary>
        /// One error table per tenant, matched by server and technical name. It is handed to
        /// RunEnded subscribers, to file and mail tasks, and to SaveErrorFile.
        /// </summary>
        private IList<KeyValuePair<TenantBase, DataTable>> _processErrors = new List<KeyValuePair<TenantBase, DataTable>>(); 

        /// <summary>
        /// Decides between MapPostSuccess and MapPostFailure tasks and is saved with the run.
        /// </summary>
        private bool _success;
        /// <summary>
        /// Map post tasks run only when this is true. It is set when data retrieval produced data
        /// or a no-data rule applies, when a validation task fails, and from each
        /// SendEventArgs.RunPostTasks, so the last tenant document sent decides it.
        /// </summary>
        private bool _runPostTasks;
        /// <summary>
        /// Reset at the start of each ProcessParameters call and set when a parameter handler
        /// throws. SendDocument then does not call Send and treats the document as failed.
        /// </summary>
        private bool _documentError;
        /// <summary>
        /// Set when the source returns no rows; OnRunErrored then writes event log entries only if
        /// the map does not return success for no data.
        /// </summary>
        private bool _noData;
        private string _instanceName;
        #endregion

        #region Instance Properties


        private Guid _id;
        /// <summary>
        /// Tenant the current document is built for. It is null while building for a destination
        /// definition with no tenant; tenant-only steps such as HandleMapBegin, parameter hooks and
        /// Send are then skipped.
        /// </summary>
        private TenantBase _currentTenantBase;

        /// <summary>
        /// Collects trace lines for the run; Save stores it with the run totals when logging is
        /// enabled.
        /// </summary>
        private TraceHeader _traceHeader;
        /// <summary>
        /// Activity record for the run, created at the start of RunMap and filled and saved in
        /// Save.
        /// </summary>
        private MapRunActivity _mapRunActivity;
        /// <summary>
        /// Lists all variables that are indiviually held for
        /// each record processed.
        /// </summary>
        private IList<KeyValuePair<string, object>> _processingColumnValues = new List<KeyValuePair<string, object>>();
       
        /// <summary>
        /// Set only by the StartBackground overload that takes a tenant. When present, every master
        /// row is processed for that tenant alone and the record count uses a tenant count of one.
        /// </summary>
        private TenantBase _runforTenant;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>
        /// Map being run. Nearly every method dereferences it, and Dispose sets it to null, so a
        /// disposed instance cannot run.
        /// </summary>
        [DataMember]
        public virtual Map Map
        {
            get { return _map; }
            set { _map = value; }
        }

        /// <summary>
        /// Connector instance name; an empty or null value selects the connector's default instance
        /// in ConnectorInstance.
        /// </summary>
        [DataMember]
        public virtual string InstanceName
        {
            get { return _instanceName; }
            set { _instanceName = value; }
        }

        /// <summary>
        /// Resolved on every read through Connector, which is itself looked up on every read.
        /// </summary>
        public ConnectorInstance ConnectorInstance
        {
            get
            {
                if (string.IsNullOrEmpty(_instanceName))
                {
                    return Connector.GetDefaultInstance();
                }
                else
                {
                    return Connector.GetInstanceByName(_instanceName);
                }
            }
        }

        public virtual DestinationLog CurrentDestinationLog
        {
            get { return _currentLogLine; }
            set { _currentLogLine = value; }
        }

        [DataMember]
        public virtual TenantBase CurrentTenantBase
        {
            get { return _currentTenantBase; }
            set { _currentTenantBase = value; }
        }

        [DataMember]
        public virtual string GroupByClause
        {
            get { return _groupByClause; }
            set { _groupByClause = value; }
        }
        [DataMember]
        public virtual string FunctionClause
        {
            get { return _functionClause; }
            set { _functionClause = value; }
        }

        /// <summary>
        /// True only when RunMap returned true with no counted errors, or when the supplied-table
        /// no-data path set it.
        /// </summary>
        public virtual bool Success
        {
            get { return _success; }
        }

        public virtual string LastError
        {
            get { return _lastError; }
        }

        /// <summary>
        /// Built on each read. HandleError adds entries preceded by a newline; the run-end handler
        /// adds entries followed by one.
        /// </summary>
        public virtual string AllErrors
        {
            get { return _allErrors.ToString(); }
        }

        public virtual DateTime StartTime
        {
            get { return _startTime; }
        }

        public virtual DateTime EndTime
        {
            get { return _endTime; }
        }

        public virtual string RecordCount
        {
            get { return _recordCount; }
        }

        public virtual int SuccessCount
        {
            get { return _successCount; }
            set { _successCount = value; }
        }

        public virtual int ErrorCount
        {
            get { return _errorCount; }
            set { _errorCount = value; }
        }

        public virtual string ElapsedString
        {
            get { return _elapsedString; }
        }

        public virtual int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public virtual long Current
        {
            get { return _current; }
            set { _current = value; }
        }

        public virtual string RowFilter
        {
            get { return _rowFilter; }
            set { _rowFilter = value; }
        }
      
        public virtual string NextNumber
        {
            get { return _nextNumber; }
            set { _nextNumber = value; }
        }

        public virtual bool IsLineArray
        {
            get { return _isLineArray; }
            set { _isLineArray = value; }
        }

        public virtual bool IncrementRollingColumn
        {
            get { return _incrementRollingColumn; }
            set { _incrementRollingColumn = value; }
        }

        /// <summary>
        /// Reads the map's LogDebug on every call. Debug branches also assume RunMap created
        /// _map.Log when LogDebug is true.
        /// </summary>
        private bool IsDebug
        {
            get { return _map.LogDebug; }
        }

        public bool IsOutputToXml
        {
            get { return _isOutputToXml; }
            set { _isOutputToXml = value; }
        }

        /// <summary>
        /// Looked up on each access by passing this instance's runtime type name to FindConnector.
        /// </summary>
        public Connector Connector
        {
            get { return SessionFactory.GetConnectors().FindConnector(GetType().ToString()); }
        }


        public DataTable TableErrorData
        {
            get { return _tableErrorData; }
        }

        /// <summary>
        /// MapDataCheck tasks that are TaskSqlValidation, enabled or not; Process checks Enable
        /// itself. Any exception while reading the task list, such as when no map is set, yields an
        /// empty list.
        /// </summary>
        public List<TaskBase> MapPreValidationTasks
        {
            get
            {
                try
                {
                    return _map.Tasks.Where(t => t.TaskType == TaskBase.TaskTypes.MapDataCheck && t is TaskSqlValidation).ToList();
                }
                catch
                {
                    return new List<TaskBase>();
                }
            }
        }

        /// <summary>
        /// Script hosting state. RemoteFactory creates the AppDomain on first use, and
        /// CompileAssembly fills one executer per purpose: _executer for map lines, the others for
        /// pre, document and post tasks. HandleRunComplete releases each executer and unloads the
        /// domain.
        /// </summary>
        private AppDomainSetup _scriptDomainSetup;
        private AppDomain _scriptDomain;
        private IRemoteInterface _executer;
        private IRemoteInterface _executerTasksDocument;
        private IRemoteInterface _executerTasksPost;
        private IRemoteInterface _executerTasksPre;
        private List<string> namespaces;

        /// <summary>
        /// Namespace strings from setup, read once and cached for this instance's lifetime.
        /// </summary>
        private List<string> Namespaces
        {
            get
            {
                if (namespaces == null)
                {
                    namespaces = new List<string>();
                    foreach (ScriptNamespace scriptNamespace in SessionFactory.GetSetup().Namespaces)
                    {
                        namespaces.Add(scriptNamespace.NamespaceString);
                    }

                }
                return namespaces;
            }
        }
        
        private List<string> referencedAssemblies;

        /// <summary>
        /// Assembly paths from the same setup namespaces, cached after first use. '.dll' is
        /// appended unless the path already contains it anywhere; for example, 'Tools.Lib' becomes
        /// 'Tools.Lib.dll'.
        /// </summary>
        private List<string> ReferencedAssemblies
        {
            get
            {
                if (referencedAssemblies == null)
                {
                    referencedAssemblies = new List<string>();
                    foreach (ScriptNamespace scriptNamespace in SessionFactory.GetSetup().Namespaces)
                    {
                        referencedAssemblies.Add(scriptNamespace.AssemblyPath.Contains(".dll") ? scriptNamespace.AssemblyPath : scriptNamespace.AssemblyPath + ".dll");
                    }
                }
                return referencedAssemblies;
            }
        }
        private List<string> connections;

        /// <summary>
        /// Names of the map's connections only, cached after the first read; SetGlobalFields pushes
        /// the connection values themselves to scripts.
        /// </summary>
        private List<string> Connections
        {
            get
            {
                if (connections == null)
                {
                    connections = new List<string>();
                    foreach (var kvp in _map.Connections)
                    {
                        connections.Add(kvp.Key);
                    }
                }
                return connections;
            }
        }

        private List<KeyValuePair<string, string>> dataColumns;
        /// <summary>
        /// Source column names, trimmed and upper-cased, paired with their type names and cached
        /// after first use. It stays null when the caller supplied no table, so compilation for
        /// data source runs receives null here.
        /// </summary>
        private List<KeyValuePair<string, string>> DataColumns
        {
            get
            {
                if (dataColumns == null && _tableSpecified)
                {
                    dataColumns = new List<KeyValuePair<string, string>>();
                    foreach (DataColumn column in _tblData.Columns)
                    {
                        dataColumns.Add(new KeyValuePair<string, string>(column.ColumnName.Trim().ToUpper(), column.DataType.ToString()));
                    }
                }
                return dataColumns;
            }
        }

        private RemoteLoaderFactory _remoteFactory;

        /// <summary>
        /// On first use, creates an AppDomain rooted at the setup install path and unwraps a
        /// RemoteLoaderFactory proxy from it. Setting _remoteFactory to null makes the next access
        /// build a new domain and factory.
        /// </summary>
        private RemoteLoaderFactory RemoteFactory
        {
            get
            {
                if (_remoteFactory == null)
                {
                    _scriptDomainSetup = new AppDomainSetup();
                    _scriptDomainSetup.ApplicationBase = Setup.SetupInstallPath;
                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    _scriptDomain.InitializeLifetimeService();
                    _remoteFactory = (RemoteLoaderFactory) _scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                    
                }
                return _remoteFactory;
            }
        }

        /// <summary>
        /// Built fresh on each read from the mapped lines: each technical name without hyphens,
        /// paired with the line's restriction string. For example, 'Line-1' gives Line1.
        /// </summary>
        private List<KeyValuePair<string, string>> MapLines
        {
            get
            {
                List<KeyValuePair<string, string>> map = new List<KeyValuePair<string, string>>();
                foreach (MapLine line in _map.Lines)
                {
                    if (line.Mapped)
                    {
                        map.Add(new KeyValuePair<string, string>(line.TechnicalName.Replace("-",""), line.RestrictionString));
                    }
                }
                return map;
            }
        }

        /// <summary>
        /// Built fresh on each read from CopyColumn of every map column.
        /// </summary>
        private List<ColumnBase> MapColumns
        {
            get
            {
                List<ColumnBase> columns = new List<ColumnBase>();
                foreach (ColumnBase column in _map.Columns)
                {
                    columns.Add(column.CopyColumn());
                }
                return columns;
            }
        }

        /// <summary>
        /// Built fresh on each read from CopyTask of every map task.
        /// </summary>
        private List<TaskBase> MapTasks
        {
            get
            {
                List<TaskBase> tasks = new List<TaskBase>();
                foreach (TaskBase task in _map.Tasks)
                {
                    tasks.Add(task.CopyTask());
                }
                return tasks;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor that CreateMapDestination finds by reflection, so every derived destination
        /// needs a public constructor taking a Map.
        /// </summary>
        public DestinationBase(Map map):base()
        {
            _builder = new DataSetHelper();
            _map = map;
        }

        /// <summary>
        /// Leaves _map null; Map must be assigned before any run.
        /// </summary>
        public DestinationBase():base()
        {
            _builder = new DataSetHelper();
        }

        /// <summary>
        /// Used for single-line previews: it keeps the line and its table, and takes the map from
        /// the line.
        /// </summary>
        public DestinationBase(MapLine line, DataTable tblGeneric):base()
        {
            _builder = new DataSetHelper();
            _tblData = tblGeneric;
            _map = line.Map;
            _mapLine = line;
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Replaces a null instance name with an empty string after setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            if (_instanceName == null)
            {
                _instanceName = string.Empty;
            }
        }

        #region Node Source

        /// <summary>
        /// Row count of the grouped node source for the line being processed. It is 0 before any
        /// grouped line is built, and after a mapped line that is not grouped resets the node
        /// source to null.
        /// </summary>
        public virtual int NodeSourceRowCount()
        {
            if (_tableNodeSource == null) return 0;
            return _tableNodeSource.Rows.Count;
        }

        #endregion
        #region Run

        /// <summary>
        /// Start a run for a map that is not singular. e.g. UDT
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        public virtual void StartBackground(ref BackgroundWorker worker, ref DoWorkEventArgs e)
        {
            // Keeps the worker and its args so cancellation can be checked during the run. With no
            // table given, RunMap fills _tblData from a bulk or change data source.
            _doWorkEvents = e;
            _worker = worker;
            Start();
        }

        /// <summary>
        /// Start a run for a map that is singular e.g. Sales Order
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        /// <param name="tblGeneric"></param>
        public virtual void StartBackground(ref BackgroundWorker worker, ref DoWorkEventArgs e, DataTable tblGeneric)
        {
            // Supplying the table marks it as specified, which skips data source filling and
            // compiles the line script with AssemblyOptions.Map.
            _doWorkEvents = e;
            _worker = worker;
            _tblData = tblGeneric;
            _tableSpecified = true;
            Start();
        }

        public virtual void StartBackground(ref BackgroundWorker worker, ref DoWorkEventArgs e, DataTable tblGeneric, TenantBase tenant)
        {
            // Same as the table overload, but every document goes to the given tenant instead of
            // to the map's selected tenants.
            _doWorkEvents = e;
            _worker = worker;
            _tblData = tblGeneric;
            _tableSpecified = true;
            _runforTenant = tenant;
            Start();
        }

        /// <summary>
        /// Asks the derived destination for its default lines and raises DefaultLinesFinalised in a
        /// finally block, so listeners are notified even when the call throws. In that case the
        /// event carries the initial empty list and the exception then propagates.
        /// </summary>
        public virtual void GetDefaultDestinationLines()
        {
            IList<MapLine> lines = new List<MapLine>();
            try
            {
                lines = HandleGetDefaultDestinationLines();
            }
            finally
            {
                DefaultLinesFinalisedEventArgs defaultLinesFinalizedEventArgs = new DefaultLinesFinalisedEventArgs(lines);
                OnDefaultLinesFinalised(defaultLinesFinalizedEventArgs);
            }
        }

        /// <summary>
        /// Starts the run for the mapping, identify if the run was a success.
        /// </summary>
        public virtual  void Start()
        {
            // The run counts as successful only when RunMap returns true and no error went through
            // HandleError. HandleRunComplete and Save run after RunMap whatever it returned, so
            // post tasks, cleanup and the run record also happen after a failed or cancelled
            // RunMap.
            if (RunMap() && ErrorCount == 0)
            {
                _success = true;
            }
            HandleRunComplete();
            Save();

        }

        public virtual  void Start(DataTable dt)
        {
            // Runs with a caller-supplied table; this overload stores no worker.
            _tblData = dt;
            _tableSpecified = true;
            Start();
        }
       
        /// <summary>
        /// Counts enabled tasks and sorts them into pre, document and post groups. The globals
        /// flags only move from false to true, so a single task in a group that uses global
        /// variables is enough to push runtime variables into that group's instance.
        /// </summary>
        private void IdentifyEnableTasks(Map map)
        {
            _enableTaskCount = 0;
            foreach (TaskBase task in map.Tasks)
            {
                if (task.Enable)
                {
                    _enableTaskCount++;
                    switch (task.TaskType)
                    {
                        case TaskBase.TaskTypes.DocumentPostFailure:
                            _hasDocumentTask = true;
                            if (_hasDocumentGlobals == false)
                            {
                                _hasDocumentGlobals = task.UsesGlobalVariables;
                            }
                            break;
                        case TaskBase.TaskTypes.DocumentPostSuccess:
                            _hasDocumentTask = true;
                            if (_hasDocumentGlobals == false)
                            {
                                _hasDocumentGlobals = task.UsesGlobalVariables;
                            }
                            break;
                        case TaskBase.TaskTypes.DocumentPre:
                            _hasDocumentTask = true;
                            if (_hasDocumentGlobals == false)
                            {
                                _hasDocumentGlobals = task.UsesGlobalVariables;
                            }
                            break;
                        case TaskBase.TaskTypes.MapPre:
                            _hasPreTask = true;
                            if (_hasPreGlobals == false)
                            {
                                _hasPreGlobals = task.UsesGlobalVariables;
                            }
                            break;
                        case TaskBase.TaskTypes.MapDataCheck:
                            _hasPreTask = true;
                            if (_hasPreGlobals == false)
                            {
                                _hasPreGlobals = task.UsesGlobalVariables;
                            }
                            break;
                        case TaskBase.TaskTypes.MapPostSuccess:
                            _hasPostTask = true;
                            if (_hasPostGlobals == false)
                            {
                                _hasPostGlobals = task.UsesGlobalVariables;
                            }
                            break;
                        case TaskBase.TaskTypes.MapPostFailure:
                            _hasPostTask = true;
                            if (_hasPostGlobals == false)
                            {
                                _hasPostGlobals = task.UsesGlobalVariables;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Any one of these three conditions is enough to compile the line script in Process.
            // Without them _executer stays null, and restrictions, dynamic fields and destination
            // definitions are not evaluated.
            if (map.Columns.Any(x=>x.GetType()==typeof(CalculationColumn)) ||
                map.Lines.Any(x=>x.RestrictionString != string.Empty) ||
                map.DestinationDefinition != string.Empty)
            {
                _hasMapScript = true;
            }
        }

        private bool RunMap()
        {
            // Fresh activity record and trace header for this run; the start time taken here is
            // also the run date exposed to scripts.
            _mapRunActivity = new MapRunActivity(_map);
            _traceHeader = new TraceHeader();
            _startTime = DateTime.Now;
            // The run number is raised in memory, announced to listeners, and written to the Map
            // table with the server's current date, so it is stored even if the run later fails.
            // Each single quote in the map id is doubled so the id fits inside the quoted literal.
            _map.RunNumber++;
            OnRunNumberIncremented(new RunNumberEventArgs(_map.RunNumber, this.Map.Id));
            _map.LastRunDate = DateTime.Now;
            EntityBase.ExecuteSQLQuery(string.Format("update Map set RunNumber = {0}, LastRunDate = GETDATE() where MapId = '{1}'", _map.RunNumber, (_map.Id ?? string.Empty).Replace("'", "''")));
            
            // The debug log is created only here. Every later IsDebug branch writes to this
            // LogMaster, and HandleRunComplete saves it and clears it.
            if (IsDebug)
            {
                _map.Log = new LogMaster(_map.Id, _map.RunNumber);
                _map.Log.AddDetail("Initiating map processing", string.Empty, true, LogMapDetailType.start);
            }
            // Task and globals flags are cleared before IdentifyEnableTasks recomputes them for
            // this map.
            _hasPreTask = false;
            _hasPostTask = false;
            _hasDocumentTask = false;
            _hasPreGlobals = false;
            _hasPostGlobals = false;
            _hasDocumentGlobals = false;

            IdentifyEnableTasks(_map);

            // Pre and post executers are both compiled before any pre-task runs, so a post-task
            // compile failure stops the run before pre-tasks can have side effects.
            if (_enableTaskCount > 0)
            {
                if (_hasPreTask)
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Compiling pre-tasks", string.Empty, true, LogMapDetailType.tasks);
                    }
                    try
                    {
                        // CompileAssembly returns false after raising the compiler errors as a run
                        // error; the error string is fetched again here for the debug log and the
                        // event log.
                        if (!CompileAssembly(AssemblyOptions.PreTasks, ref _executerTasksPre))
                        {
                            if (IsDebug)
                            {
                                _map.Log.AddDetail("Compilation of pre-tasks failed, processing stopped", Convert.ToString(_executerTasksPre.Invoke("GetErrorString",new object[]{})), false, LogMapDetailType.tasks);
                            }
                            EventLogHelper.Entry(_map.Id + ": " + Convert.ToString(_executerTasksPre.Invoke("GetErrorString", new object[] { })), EventLogEntryType.Error);
                            return false;
                        }
                    }
                    catch (DynamicAssemblyException ex)
                    {
                        if (IsDebug)
                        {
                            _map.Log.AddDetail("Compilation of pre-tasks failed, processing stopped", string.Format("{0} : {1}",ex.PelroTecMessage,ex.Message), false, LogMapDetailType.tasks);
                        }
                        EventLogHelper.Entry(_map.Id + ": " + string.Format("{0} : {1}", ex.PelroTecMessage, ex.Message), EventLogEntryType.Error);
                        return false;
                    }
                    catch (Exception ex)
                    {
                        if (IsDebug)
                        {
                            _map.Log.AddDetail("Compilation of pre-tasks failed, processing stopped", ex.Message, false, LogMapDetailType.tasks);
                        }
                        EventLogHelper.Entry(_map.Id + ": " + ex.Message, EventLogEntryType.Error);
                        return false;
                    }
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Compilation of pre-tasks completed", string.Empty, true, LogMapDetailType.tasks);
                    }
                }
                if (_hasPostTask)
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Compiling post-tasks", string.Empty, true, LogMapDetailType.tasks);
                    }

                    try
                    {
                        if (!CompileAssembly(AssemblyOptions.PostTasks, ref _executerTasksPost))
                        {
                            if (IsDebug)
                            {
                                _map.Log.AddDetail("Compilation of post-tasks failed, processing stopped", Convert.ToString(_executerTasksPost.Invoke("GetErrorString", new object[] {  })), false, LogMapDetailType.tasks);
                            }
                            EventLogHelper.Entry(_map.Id + ": " + Convert.ToString(_executerTasksPost.Invoke("GetErrorString", new object[] { })), EventLogEntryType.Error);
                            return false;
                        }
                        _executerTasksPost.Invoke("CreateClassInstance", new object[] { _taskClassInstanceName});
                    }
                    catch (DynamicAssemblyException ex)
                    {
                        if (IsDebug)
                        {
                            _map.Log.AddDetail("Compilation of post-tasks failed, processing stopped", string.Format("{0} : {1}", ex.PelroTecMessage, ex.Message), false, LogMapDetailType.tasks);
                        }
                        EventLogHelper.Entry(_map.Id + ": " + string.Format("{0} : {1}", ex.PelroTecMessage, ex.Message), EventLogEntryType.Error);
                        return false;
                    }
                    catch (Exception ex)
                    {
                        if (IsDebug)
                        {
                            _map.Log.AddDetail("Compilation of post-tasks failed, processing stopped", ex.Message, false, LogMapDetailType.tasks);
                        }
                        EventLogHelper.Entry(_map.Id + ": " + ex.Message, EventLogEntryType.Error);
                        return false;
                    }
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Compilation of post-tasks completed", string.Empty, true, LogMapDetailType.tasks);
                    }
                }

                // Pre-tasks run in a new PreTaskCode instance. Any earlier task instance named in
                // _taskClassInstanceName is cleared first, and runtime variables are pushed in
                // before the MapPre tasks execute.
                if (_hasPreTask)
                {
                    if (string.IsNullOrEmpty(_taskClassInstanceName) == false)
                    {
                        _executerTasksPre.Invoke("ClearClassInstance", new object[] { _taskClassInstanceName });
                    } 
                    _taskClassInstanceName = "PreTaskCode";
                    _executerTasksPre.Invoke("CreateClassInstance", new object[] { _taskClassInstanceName });
                    SetGlobalFields(_executerTasksPre, _taskClassInstanceName, _hasPreGlobals, AssemblyOptions.PreTasks);
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Running the pre-tasks", string.Empty, true, LogMapDetailType.tasks);
                    }
                    var result = RunTasks(TaskBase.TaskTypes.MapPre, _executerTasksPre, _taskClassInstanceName);
                    // Quit returns false, so the run fails. Cancel returns true, so Start can
                    // still mark the run successful when no errors were counted. Either way no
                    // data is read.
                    if (result != TaskBase.TaskResult.Continue)
                    {
                        string message = string.Format("Pre-tasks {0}, processing stopped", result == TaskBase.TaskResult.Quit ? "failed" : "were cancelled");
                        if (IsDebug)
                        {
                            _map.Log.AddDetail(message, Convert.ToString(_executerTasksPre.Invoke("GetErrorString", new object[] { })), false, LogMapDetailType.tasks);
                        }
                        OnRunProgressed(result == TaskBase.TaskResult.Quit ? new RunProgressEventArgs("Map before tasks errors.", false, LabelOption.Message, this.Map.Id) : new RunProgressEventArgs("Map before tasks cancellation.", false, LabelOption.Message, this.Map.Id));
                        return result == TaskBase.TaskResult.Cancel;
                    }

                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Pre-tasks completed", string.Empty, true, LogMapDetailType.tasks);
                    }
                }
            }

            if (IsDebug)
            {
                _map.Log.AddDetail("Retrieving global variables", string.Empty, true, LogMapDetailType.globalvariables);
            }
            // Values the pre-task scripts wrote are copied back into the map's runtime variables,
            // so the data source query, later scripts and task fields see them; the pre executer
            // reference is dropped right after.
            if (_executerTasksPre != null)
            {
                GetGlobalFields(_executerTasksPre, _taskClassInstanceName);
            }
            
            if (IsDebug)
            {
                _map.Log.AddDetail("Global variable retrieval complete", string.Empty, true, LogMapDetailType.globalvariables);
            }

            _executerTasksPre = null;

            if (IsDebug)
            {
                _map.Log.AddDetail("Retrieving data", string.Empty, true, LogMapDetailType.datasource);
            }

            OnRunProgressed(new RunProgressEventArgs("Retrieving data...", false, LabelOption.Message, this.Map.Id));

            // Bulk and change data sources are filled here only when the caller supplied no table.
            if ((_map.DataSource is BulkDataSourceBase || _map.DataSource is ChangeDataSourceBase) && _tableSpecified==false)
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail(string.Format("Datasource is {0}", _map.DataSource.GetType()),string.Empty,true,LogMapDetailType.datasource);
                    _map.Log.AddDetail("Filling datasource", string.Empty, true, LogMapDetailType.datasource);
                }
                string error= string.Empty;
                // NODATA means the query returned no rows. With ReturnSuccessIfNoData the run
                // returns true; with ReturnFailIfNoData it returns false; both cases enable post
                // tasks. With neither flag it returns true without post tasks. Any other fill
                // failure returns false but still enables post tasks.
                if (!FillTableFromDataSource(out error))
                {
                    if (error == "NODATA")
                    {
                        _noData = true;
                        if (_map.ReturnSuccessIfNoData || _map.ReturnFailIfNoData)
                        {
                            _runPostTasks = true;
                            if (_map.ReturnSuccessIfNoData)
                                return true;
                            else
                                return false;
                        }
                        return true;
                    }
                    _runPostTasks = true;
                    return false;
                }
                // Data was retrieved, so map post tasks will run at the end whatever happens next,
                // unless a later send turns the flag off.
                _runPostTasks = true;
                if (IsDebug)
                {
                    _map.Log.AddDetail("Retrieved datasource", string.Empty, true, LogMapDetailType.datasource);
                }

            }

            // Caller-supplied tables get blank removal and column discovery here; tables filled
            // from a data source already had blanks removed in FillTableFromDataSource.
            if (_tableSpecified)
            {
                try
                {
                    if (this.Map.DataSourceExclusion != Map.DataSourceExclusions.DoNothing)
                    {
                        _tblData = RemoveDataSourceBlanks(_tblData);
                    }
                    // The map receives the table's columns before Valid checks key columns and
                    // mappings.
                    _map.FillColumnsFromSourceData(_tblData, true);

                    if (IsDebug)
                    {
                        // The source table is logged as the first debug table, before any
                        // grouping.
                        var dataTable = new LogDataTable
                                        {
                                            LogMaster = _map.Log,
                                            MapLine = string.Empty,
                                            Sequence = 0,
                                            TableData = _tblData,
                                            TableName = string.Empty,
                                            TableType = LogDataTableType.Source,
                                            TenantName = string.Empty
                                        };
                        _map.Log.DataTables.Add(dataTable);
                        _map.Log.AddDetail("Retrieved data source",string.Empty,true,LogMapDetailType.datasource);
                    }

                    // An empty supplied table ends the run early with RunMap returning true.
                    // _success is set directly from the no-data flags, and post tasks run only
                    // when one of those flags is set.
                    if (_tblData.Rows.Count == 0)
                    {
                        _noData = true;
                        OnRunErrored(new RunErrorEventArgs("No data was returned from the data source. Processing will stop.", this.Map.Id));
                       
                        if (_map.ReturnSuccessIfNoData || _map.ReturnFailIfNoData)
                        {
                            _runPostTasks = true;
                            if (_map.ReturnSuccessIfNoData)
                            {
                                _success = true;
                            }
                            else
                            {
                                _success = false;
                            }
                        }
                        return true;
                    }
                    // Post tasks are enabled once the supplied table has rows.
                    _runPostTasks = true;
                }
                catch (Exception dex)
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Datasource retrieval failed", dex.Message, false, LogMapDetailType.datasource);
                    }
                    OnRunErrored(new RunErrorEventArgs(dex.Message, this.Map.Id));
                    return false;
                }
            }

            // Document tasks are compiled only after data is available, and before
            // HandleStartDestinationRun.
            if (_hasDocumentTask)
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail("Compiling document tasks", string.Empty, true, LogMapDetailType.documenttasks);
                }
                try
                {
                    // A compile failure stops the run before any destination work. _runPostTasks
                    // is already set at this point, so map post-failure tasks still run.
                    if (!CompileAssembly(AssemblyOptions.DocumentTasks, ref _executerTasksDocument))
                    {
                        if (IsDebug)
                        {
                            _map.Log.AddDetail("Document task compilation failed", Convert.ToString(_executerTasksDocument.Invoke("GetErrorString", new object[] { })), true, LogMapDetailType.documenttasks);
                        }
                        EventLogHelper.Entry(_map.Id + ": " + Convert.ToString(_executerTasksDocument.Invoke("GetErrorString", new object[] { })), EventLogEntryType.Error);
                        return false;
                    }
                }
                catch (DynamicAssemblyException ex)
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Document task compilation failed", Convert.ToString(_executerTasksDocument.Invoke("GetErrorString", new object[] { })), true, LogMapDetailType.documenttasks);
                    }
                    EventLogHelper.Entry(_map.Id + ": " + string.Format("{0} : {1}", ex.PelroTecMessage, ex.Message), EventLogEntryType.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Document task compilation failed", ex.Message, true, LogMapDetailType.documenttasks);
                    }
                    EventLogHelper.Entry(_map.Id + ": " + ex.Message, EventLogEntryType.Error);
                    return false;
                }
            }

            if (IsDebug)
            {
                _map.Log.AddDetail("Starting map document processing", string.Empty, true, LogMapDetailType.document);
            }

            // A derived destination can refuse to start; a non-empty message is raised as an error
            // and the run fails before any grouping or sending.
            var destinationRunError = HandleStartDestinationRun();
            if (destinationRunError != string.Empty)
            {
                 OnRunErrored(new RunErrorEventArgs(destinationRunError, this.Map.Id));
                 return false;
            }

            // The outcome of validation, grouping and document processing becomes RunMap's result.
            return Process();

        }

        /// <summary>
        /// Compares rows that are to be processed with the global field match criteria and
        /// updates global field match results.
        /// </summary>
        /// <param name="rows"></param>
        private void UpdateGlobalRollingColumnProperty(DataRow[] rows, IList<KeyValuePair<string, object>> processingValues,
            string tenantName)
        {
            // Only the first rolling column flagged UpdateGlobalVariable is used. If its increment
            // flag is set, it is advanced once from the first row, then the flag is cleared so
            // later lines of the same document read the same number; SetRollingColumnStatus
            // re-arms it per document. When incrementing, an empty rows array throws, and the
            // callers report that as a line error.
            foreach (ColumnBase column in _map.Columns)
            {
                if (column is RollingColumnBase)
                {
                    RollingColumnBase rollingColumn = (RollingColumnBase)column;
                    if (rollingColumn.UpdateGlobalVariable)
                    {
                        if (rollingColumn.IncrementRollingColumn)
                        {
                            rollingColumn.Increment(rows[0], processingValues, null, null, tenantName);
                            rollingColumn.IncrementRollingColumn = false;                            
                        }
                        _nextNumber = rollingColumn.NextNumber;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a run in a fixed order: progress and end events, optional post-task instance
        /// setup, data source and destination end hooks, map post tasks, timing, unlocking the map,
        /// releasing every script executer and unloading the script domain, saving the debug log,
        /// then saving and clearing lookup and validation tables.
        /// </summary>
        private void HandleRunComplete()
        {
            _endTime = DateTime.Now;

            // Without a post-task executer the final status is reported straight away. Otherwise a
            // new AfterTaskCode instance first receives the run's globals, so post tasks can read
            // the final counts and errors.
            if (_executerTasksPost == null)
            {
                if (_worker != null)
                {
                    if (_worker.CancellationPending)
                    {
                        OnRunProgressed(new RunProgressEventArgs("Cancelled.", false, LabelOption.Message, this.Map.Id));
                    }else
                    {
                        OnRunProgressed(new RunProgressEventArgs("Done.", false, LabelOption.Message, this.Map.Id));
                    }
                }
                else
                {
                    OnRunProgressed(new RunProgressEventArgs("Done.", false, LabelOption.Message, this.Map.Id));
                }
                OnRunEnded(new EndRunEventArgs(_processErrors, this.Map.Id));
            }
            else
            {
                _taskClassInstanceName = "AfterTaskCode";
                try
                {
                    _executerTasksPost.Invoke("CreateClassInstance", new object[] {_taskClassInstanceName});
                }
                catch (Exception ex)
                {
                    // A remoting object that is gone raises this message. The script domain is
                    // then unloaded, the factory dropped so RemoteFactory builds a new domain, and
                    // the post-task assembly compiled again before the instance creation is
                    // retried. Any other failure is rethrown.
                    if (ex.Message.EndsWith("has been disconnected or does not exist at the server."))
                    {
                        // Restart remoting assembly
                        try
                        {
                            AppDomain.Unload(_scriptDomain);
                        }
                        catch
                        {
                            throw ex;
                        }

                        _remoteFactory = null;

                        CompileAssembly(AssemblyOptions.PostTasks, ref _executerTasksPost);
                        _executerTasksPost.Invoke("CreateClassInstance", new object[] { _taskClassInstanceName });
                    }
                    else
                    {
                        throw ex;
                    }
                    
                }
                SetGlobalFields(_executerTasksPost, _taskClassInstanceName, _hasPostGlobals, AssemblyOptions.PostTasks);
            }

            // On cancellation, the data source and destination end hooks and the map post tasks
            // are all skipped.
            if (_worker != null && _worker.CancellationPending)
            {
                if (_executerTasksPost != null)
                {
                    OnRunProgressed(new RunProgressEventArgs("Cancelled.", false, LabelOption.Message, this.Map.Id));
                }
            }
            else
            {

                try
                {
                    if (_tblData!=null)
                    { 
                      // The data source receives both the full table and the error rows collected
                      // so far; the error table is null when nothing failed.
                      _map.DataSource.HandleRunComplete(_tblData, _tableErrorData);
                    }
                    _map.Destination.HandleRunEnded();
                }
                catch (PelroTecException sce)
                {
                    // Only a PelroTecException with a message is reported. It becomes the last
                    // error and is added to the error history, but the _success value set earlier
                    // is not changed.
                    if (string.IsNullOrEmpty(sce.Message) == false)
                    {
                        OnRunProgressed(new RunProgressEventArgs(sce.Message, false, LabelOption.Message, this.Map.Id));
                        OnRunErrored(new RunErrorEventArgs(sce.Message, this.Map.Id));
                        _allErrors.AppendFormat("{0}{1}", sce.Message, Environment.NewLine);
                        _lastError = sce.Message;
                    }
                }
                
                // Post tasks need _runPostTasks; _success picks MapPostSuccess or MapPostFailure,
                // and their results do not change the outcome of the run.
                if (_runPostTasks)
                {
                    if (_success)
                    {
                        if (_hasPostTask)
                        {
                            RunTasks(TaskBase.TaskTypes.MapPostSuccess, _executerTasksPost, _taskClassInstanceName);
                        }
                    }
                    else
                    {
                        if (_hasPostTask)
                        {
                            RunTasks(TaskBase.TaskTypes.MapPostFailure, _executerTasksPost, _taskClassInstanceName);
                        }
                    }
                }

                if (_executerTasksPost != null)
                {
                    OnRunProgressed(new RunProgressEventArgs("Done.", false, LabelOption.Message, this.Map.Id));
                }
            }

            // Uses the whole days, hours, minutes and seconds of the span. For example, 26 hours 3
            // minutes 4 seconds gives '1 days,2 hrs,3 mins,4 secs,' with a trailing comma.
            var timeSpan = _endTime.Subtract(_startTime);
            _elapsedString = string.Format("{0} days,{1} hrs,{2} mins,{3} secs,",
                                           Math.Round(Convert.ToDecimal(timeSpan.Days), 0),
                                           Math.Round(Convert.ToDecimal(timeSpan.Hours), 0),
                                           Math.Round(Convert.ToDecimal(timeSpan.Minutes), 0),
                                           Math.Round(Convert.ToDecimal(timeSpan.Seconds), 0));

            // End time and elapsed text are sent after post tasks, followed by RunEnded with the
            // per-tenant error tables when a post-task executer exists.
            OnRunProgressed(new RunProgressEventArgs(_endTime.ToString(), false, LabelOption.EndTime, this.Map.Id));
            OnRunProgressed(new RunProgressEventArgs(_elapsedString, false, LabelOption.Elapsed, this.Map.Id));
            if (_executerTasksPost != null)
            {
                OnRunEnded(new EndRunEventArgs(_processErrors, this.Map.Id));
            }
            // UnlockRecord is called only after listeners have received the end events.
            _map.UnlockRecord();

            #region Release Script Objects

            // Each executer is asked to release its script objects. Failures are ignored so
            // cleanup continues, and an executer that fails keeps its reference.
            if (_executer != null)
            {
                try
                {
                    _executer.Invoke("Release", null);
                    _executer = null;
                }
                catch
                {
                    //do nothing...
                }
            }
            if (_executerTasksDocument != null)
            {
                try
                {
                    _executerTasksDocument.Invoke("Release", null);
                    _executerTasksDocument = null;
                }
                catch
                {
                    //do nothing...
                }
            }
            if (_executerTasksPost != null)
            {
                try
                {
                    _executerTasksPost.Invoke("Release", null);
                    _executerTasksPost = null;
                }
                catch
                {
                    //do nothing...
                }
            }
            if (_executerTasksPre != null)
            {
                try
                {
                    _executerTasksPre.Invoke("Release", null);
                    _executerTasksPre = null;
                }
                catch
                {
                    //do nothing...
                }
            }

            // Unloading the domain is what frees the compiled script assemblies. A null or already
            // unloaded domain throws, and that exception is ignored.
            try
            {
                AppDomain.Unload(_scriptDomain);
            }
            catch
            {
                //do nothing
            }

            _scriptDomainSetup = null;
            _scriptDomain = null;

            #endregion

            // The debug log is saved once per run; before saving, the map's stored run number is
            // set from the log's run number.
            if (_map.Log != null)
            {
                _map.SetRunNumber(_map.Id, _map.Log.RunNumber);
                _map.Log.Save();
                _map.Log = null;
            }

            // Lookup tables cached during the run are emptied and removed, so their rows do not
            // carry into another run.
            foreach (MssqlLookupColumnTable columnTable in _map.LookupTables)
            {
                columnTable.DataTable.Clear();
            }

            _map.LookupTables.RemoveAll(c => true);

            // Validation tables from tasks other than MapPre are saved as process errors when
            // their task asks for it, with the table written as XML including its schema; every
            // table is then cleared. First throws if no task has the table's name.
            foreach (var table in _validationTables)
            {
                TaskSqlValidation validationTask = (TaskSqlValidation)this.Map.Tasks.First(t => t.TaskName == table.TaskName);
                if (validationTask.TaskType != TaskBase.TaskTypes.MapPre)
                {
                    if (validationTask.SaveValidationErrors)
                    {
                        var processError = new ProcessErrors
                        {
                            DataTableXml = GetDataTableXml(table.DataTable),
                            MapId = _map.Id,
                            TenantServerName = "Validation: " + validationTask.SqlDatabase,
                            TenantTechnicalName = "Validation: " + validationTask.SqlTable,
                            RunNumber = _map.RunNumber,
                            RunType = _map.RunType,
                            RunUser = SessionFactory.GetSetup().User.AdUserName,
                            RunDate = _startTime,
                            ErrorCount = table.DataTable.Rows.Count
                        };
                        processError.Save();
                    }
                }
                table.DataTable.Clear();
            }

            _validationTables.RemoveAll(c => true);
        }

        /// <summary>
        /// Reports a document's outcome to a change data source, keyed by the master row's value in
        /// the source's key update field, or with an empty key when no field is defined. Failures
        /// are raised as errors but do not stop the run.
        /// </summary>
        private void UpdateChangeDataSourceSuccess(bool success)
        {
            if (_map.DataSource is ChangeDataSourceBase)
            {
                ChangeDataSourceBase source = _map.DataSource as ChangeDataSourceBase;
                try
                {
                    string keyFieldName = source.KeyUpdateField();
                    if (string.IsNullOrEmpty(keyFieldName))
                    {
                        source.UpdateSource(success, string.Empty);    
                    }
                    else
                    {
                        source.UpdateSource(success, _currentMasterRow[keyFieldName].ToString());    
                    }
                    
                }
                catch (Exception sourceException)
                {
                    string message = "Could not update tracking record, map run will continue. " + Environment.NewLine + sourceException.Message;
                    OnRunErrored(new RunErrorEventArgs(message, this.Map.Id));
                }
            }
        }

        /// <summary>
        /// Runs the document phase: compiles the line script if needed, validates the map, builds
        /// master rows, runs MapDataCheck validation tasks, then walks the master rows. Returns
        /// false on a compile, validation or grouping failure, or when a validation task quits.
        /// </summary>
        private bool Process()
        {
            if (IsDebug)
            {
                _map.Log.AddDetail("Compiling document processing assembly", string.Empty, true, LogMapDetailType.buildassembly);
            }

            if (_hasMapScript)
            {
                // Caller-supplied tables compile with AssemblyOptions.Map; data source runs
                // compile with AssemblyOptions.List.
                if (!CompileAssembly(_tableSpecified ? AssemblyOptions.Map : AssemblyOptions.List, ref _executer))
                {
                    EventLogHelper.Entry(_map.Id + ": " + Convert.ToString(_executer.Invoke("GetErrorString", new object[] { })), EventLogEntryType.Error);
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Assembly compilation failed", Convert.ToString(_executer.Invoke("GetErrorString", new object[] { })), false, LogMapDetailType.buildassembly);
                    }
                    return false;
                }
            }

            _map.LastRunDate = DateTime.Now;

            if (IsDebug)
            {
                _map.Log.AddDetail("Validating the map", string.Empty, true, LogMapDetailType.validation);
            }
            if (!Valid())
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail("Map validation failed", string.Empty, false, LogMapDetailType.validation);
                }
                return false;
            }
            if (IsDebug)
            {
                _map.Log.AddDetail("Map validation successful", string.Empty, true, LogMapDetailType.validation);
            }

            // The key list must be built before grouping, because GroupByKeyField groups by it.
            // Both steps fail when there are no key columns, and grouping also fails when it finds
            // no rows.
            if (!GroupByKeyFieldCreateString())
            {
                return false;
            }

            if (!GroupByKeyField())
            {
                return false;
            }

            // Record count assumes every master row goes to every selected tenant; for example, 10
            // master rows and 3 selected tenants give '30'. With a run-for tenant it equals the
            // master row count.
            int tenantCount = 0;
            if (_runforTenant != null)
            {
                tenantCount = 1;
            }
            else
            {
                tenantCount = _map.SelectedTenantCount();
            }
            _recordCount = (_tableMasterRows.Rows.Count*tenantCount).ToString();

            // Validation tasks run against the whole source table before any document is built.
            // HandleTaskCompleted applies the task's OnFailure or OnSuccess setting to decide
            // whether to continue, quit or cancel.
            foreach (TaskBase preTask in MapPreValidationTasks)
            {
                if (preTask.Enable)
                {
                    TaskBase.TaskResult resume;
                    string errorString;
                    LogTaskBase taskLog = null;
                    if (IsDebug)
                    {                        
                        taskLog = new LogMapTask(preTask, _map.Log);    
                    }
                    try
                    {
                        var task = (TaskSqlValidation)preTask;

                        if (IsDebug)
                        {
                            taskLog.AddDetail(preTask, true, LogTaskDetailState.start, string.Empty, string.Empty);
                            taskLog.AddDetail(preTask, true, LogTaskDetailState.process, "Processing map pre validation task", string.Empty);
                        }
                            
                        // The task receives the validation table list, the source table, the
                        // worker, the map's ValidationErrors and the task log.
                        bool taskSuccess = task.RunMapTask(out errorString, _validationTables, _tblData, _worker, _map.ValidationErrors, taskLog);
                        
                        if (IsDebug)
                        {
                            if (errorString != string.Empty)
                            {
                                taskLog.AddDetail(preTask, false, LogTaskDetailState.process, "Task returned with errors", errorString);    
                            }
                            else if (taskSuccess == false)
                            {
                                taskLog.AddDetail(preTask, false, LogTaskDetailState.complete, "Task sql validation failed, processing will be stopped", string.Empty);
                            }
                            else
                            {
                                taskLog.AddDetail(preTask, true, LogTaskDetailState.complete, "Task completed", string.Empty);
                            }
                        }

                        HandleTaskCompleted(errorString, preTask, taskSuccess, out resume);

                        if (!taskSuccess)
                        {
                            // A failed validation is recorded on the map and enables post tasks,
                            // even when processing then continues.
                            _map.ValidationFailed = true;
                            _runPostTasks = true;
                        }

                        if (IsDebug)
                        {
                            if (errorString != string.Empty)
                            {
                                if (resume == TaskBase.TaskResult.Continue)
                                {
                                    taskLog.AddDetail(preTask, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);
                                }
                                else if (resume == TaskBase.TaskResult.Cancel)
                                {
                                    taskLog.AddDetail(preTask, true, LogTaskDetailState.complete, "Task was cancelled, processing will stop", string.Empty);
                                }
                                else
                                {
                                    taskLog.AddDetail(preTask, true, LogTaskDetailState.complete, "Task completed with errors, processing stopped.", string.Empty);
                                }
                            }
                            if ((taskLog) is LogMapTask)
                            {
                                _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        var message = string.Format("Task sql validation failed, processing will be stopped :  {0}{1}", Environment.NewLine, ex.Message);

                        if (IsDebug)
                        {
                            taskLog.AddDetail(preTask, false, LogTaskDetailState.complete, message, ex.Message);
                            if ((taskLog) is LogMapTask)
                            {
                                _map.Log.LogMapTasks.Add((LogMapTask)taskLog);
                            }
                        }

                        OnRunErrored(new RunErrorEventArgs(message, this.Map.Id));
                        // Any exception counts as a quit and marks validation as failed.
                        resume = TaskBase.TaskResult.Quit;
                        _map.ValidationFailed = true;
                    }
                    // On quit, the counts are reported with the record count shown as the error
                    // count, the first validation error table, if one was recorded, is saved as a
                    // process error, the map is saved and the run fails.
                    if (resume == TaskBase.TaskResult.Quit)
                    {
                        OnRunProgressed(new RunProgressEventArgs(_recordCount, false, LabelOption.RecordCount, this.Map.Id));
                        OnRunProgressed(new RunProgressEventArgs(_startTime.ToString(), false, LabelOption.StartTime, this.Map.Id));
                        OnRunProgressed(new RunProgressEventArgs(_recordCount, false, LabelOption.ErrorCount, this.Map.Id));
                        if (_map.ValidationErrors.Any())
                        {
                            var processError = new ProcessErrors
                            {
                                DataTableXml = GetDataTableXml(_map.ValidationErrors.First().DataTable),
                                MapId = _map.Id,
                                TenantServerName = "ValidationTenant",
                                TenantTechnicalName = "ValidationTenant",
                                RunNumber = _map.RunNumber,
                                RunType = _map.RunType,
                                RunUser = SessionFactory.GetSetup().User.AdUserName,
                                RunDate = _startTime,
                                ErrorCount = _map.ValidationErrors.First().DataTable.Rows.Count
                            };
                            processError.Save();
                        }
                        _map.Save();
                        return false;
                    }
                    // Cancel saves the map and ends the run as not failed, without processing any
                    // document.
                    if (resume == TaskBase.TaskResult.Cancel)
                    {
                        _map.Save();
                        return true;
                    }
                }
            }

            
            // RunStarted carries the total number of documents expected, computed the same way as
            // _recordCount.
            OnRunStarted(new StartRunEventArgs(_tableMasterRows.Rows.Count * tenantCount, 0, Map.Id));
           
            OnRunProgressed(new RunProgressEventArgs(_recordCount, false, LabelOption.RecordCount, Map.Id));
            OnRunProgressed(new RunProgressEventArgs(_startTime.ToString(), false, LabelOption.StartTime, Map.Id));

            if (IsDebug)
            {
                _map.Log.AddDetail("Starting map run",string.Empty,true,LogMapDetailType.maprun);
            }

            // Process master table
            if (ProcessMasterTable())
            {
                // After a full master pass the map handles its run fields. A failed pass returns
                // false unless LogSourceData is set, in which case Process still returns true.
                _map.HandleRunFields();
            }
            else
            {
                if (_map.LogSourceData == false)
                {
                    return false;
                }
            }

            _taskClassInstanceName = string.Empty;
            _executer = null;
            return true;
        }

        /// <summary>
        /// Compiles one script assembly in the script domain. The map's variables, namespaces,
        /// assemblies, source columns, connections, language, line restrictions, destination
        /// definition, columns and tasks go to Create as one positional array, so their order
        /// matters. The executer is assigned even when compilation fails, so callers can read its
        /// error string. False means GetCompiled reported failure and the errors were already
        /// raised.
        /// </summary>
        private bool CompileAssembly(AssemblyOptions assemblyOption, ref IRemoteInterface executer)
        {
            IList<GlobalVariable> variables = Map.Variables.Select(var => var.Variable).ToList();
            executer = RemoteFactory.Create(new object[]
            {
                variables, 
                Namespaces, 
                ReferencedAssemblies, 
                assemblyOption, 
                DataColumns, 
                Connections,
                _map.ScriptLanguage,
                MapLines,
                _map.DestinationDefinition,
                MapColumns,
                MapTasks
            });
            if (!(bool)executer.Invoke("GetCompiled", null))
            {
                OnRunErrored(new RunErrorEventArgs(Convert.ToString(executer.Invoke("GetErrorString", new object[] { })), this.Map.Id));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills _tblData from the map's data source, with runtime variables substituted into the
        /// query text, and removes blanks if the map asks for it. The original query text is put
        /// back after the try/catch, so the substitution does not stay on the map. Returns false
        /// with error 'NODATA' for an empty result.
        /// </summary>
        private bool FillTableFromDataSource(out string error)
        {
            bool returnValue = false;
            error = string.Empty;
            string currentQuery = _map.DataSource.QueryText;
            try
            {
                _map.DataSource.QueryText = ReplaceGlobals(_map.DataSource.QueryText);
                // The map's data source validation both fills _tblData and supplies the return
                // value. A false result with rows still returns false, with an empty error.
                returnValue = _map.ValidateDataSource(out _tblData, true);

                if (this.Map.DataSourceExclusion != Map.DataSourceExclusions.DoNothing)
                {
                    _tblData = RemoveDataSourceBlanks(_tblData);
                }

                if (IsDebug)
                {
                    var dataTable = new LogDataTable
                    {
                        LogMaster = _map.Log,
                        TableData = _tblData,
                        TableName = string.Empty,
                        MapLine = string.Empty,
                        Sequence = 0,
                        TableType = LogDataTableType.Source,
                        TenantName = string.Empty
                    };
                    _map.Log.DataTables.Add(dataTable);    
                }
                

                if (_tblData.Rows.Count == 0)
                {
                    _noData = true;
                    OnRunErrored(new RunErrorEventArgs("No data was returned from the data source. Processing will stop.", this.Map.Id));
                    error = "NODATA";
                    returnValue = false;
                }
            }
            catch (Exception dex)
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail("Datasource fill failed, processing will stop", dex.Message, true, LogMapDetailType.datasource);
                }
                OnRunErrored(new RunErrorEventArgs(dex.Message, this.Map.Id));
                returnValue = false;
            }
            _map.DataSource.QueryText = currentQuery;
            return returnValue;
        }

        private DataTable RemoveDataSourceBlanks(DataTable dt)
        {
            string dtTableName = dt.TableName;

            if (this.Map.DataSourceExclusion == Map.DataSourceExclusions.ExcludeBlankLines)
            {
                try
                {
                    dt = dt.Rows.Cast<DataRow>().Where( row =>
                        !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrEmpty(field.ToString().Trim()))).CopyToDataTable();
                }
                catch (Exception e)
                {
                    throw new Exception("Unable to remove blank lines: " + e.Message);
                }
            }

            if (this.Map.DataSourceExclusion == Map.DataSourceExclusions.ExcludeBlankKeys)
            {
                try
                {
                    dt =
                        dt.AsEnumerable().AsQueryable().Where(
                         BuildDataSourceWhereClause(), string.Empty).CopyToDataTable();
                }
                catch (Exception e)
                {
                    throw new Exception("Unable to remove records with blank key fields: " + e.Message);
                }
            }
            dt.TableName = dtTableName;
            return dt;
        }

        private string BuildDataSourceWhereClause()
        {
            string returnString = string.Empty;
            foreach (KeyColumn keyColumn in this.Map.KeyColumns)
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString += " or ";
                }
                returnString += string.Format("Convert.ToString(it[\"{0}\"]) <> @0", keyColumn.ColumnName);
            }
            return returnString;
        }

        /// <summary>
        /// Creates a new destination type for a map
        /// </summary>
        /// <param name="map"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        public static DestinationBase CreateMapDestination(Map map, ConnectorDestination destination)
        {
            // Instantiates the destination's configured type through its public constructor taking
            // a Map; for a type without one, GetConstructor returns null and the invoke throws.
            Type[] types = new Type[1];
            types[0] = typeof(Map);
            object[] objects = new object[1];
            objects[0] = map;
            var con = destination.Type.GetConstructor(types);
            return (DestinationBase)con.Invoke(objects);
        }

        #endregion

        #endregion

        #region Tenant

        /// <summary>
        /// Returns the derived destination's default tenants for the current selected count, with
        /// each tenant's Map set to this destination's map; a null result is returned as is.
        /// </summary>
        public IList<TenantBase> GetTenants()
        {
            try
            {
                IList<TenantBase> selectTenants = HandleGetDefaultTenants(this.Map.SelectedTenantCount());
                if (selectTenants != null)
                {
                    foreach (TenantBase tenant in selectTenants)
                    {
                        tenant.Map = Map;   
                    }
                }
                return selectTenants;
            }
            catch (Exception)
            {

                throw;
            }

        }

        #endregion

        #region UI
        /// <summary>
        /// Finds the setup form by naming convention: the form class is this type's name prefixed
        /// with 'Form', in the UI assembly's namespace. For example, type A.B.Dest with UI assembly
        /// A.UI gives A.UI.FormDest. The form must have a constructor taking exactly this
        /// destination type.
        /// </summary>
        public virtual Form GetSetupUI(Assembly uiAssembly)
        {
            string consumerClassNamespace = GetType().Namespace;
            string uiAssemblyClassNamespace = uiAssembly.GetName().Name;

            string setupFormName = GetType().FullName.Replace(GetType().Name, "Form" + GetType().Name).Replace(consumerClassNamespace, uiAssemblyClassNamespace);
            var type = uiAssembly.GetType(setupFormName);
            Type[] types = { GetType() };
            object[] objects = { this };
            var con = type.GetConstructor(types);
            return (Form)con.Invoke(objects);
        }
        #endregion

        #region Preview Data
        /// <summary>
        /// Builds the key list and the clauses for the line given to the line constructor, then
        /// groups the table using the current row filter, which is empty unless a run has set it.
        /// No master rows are grouped and no scripts run.
        /// </summary>
        public virtual DataTable Preview()
        {
            GroupByKeyFieldCreateString();
            BuildClauses(_mapLine);
            return GroupedNodeSource(_mapLine, false);
        }
        #endregion

        #region Group By & Function Clauses

        /// <summary>
        /// Builds _mstGroupBy from the key columns; for example, DOC and CUST NO give DOC,CUSTNO.
        /// With no key columns the trailing-comma trim throws and the method returns false.
        /// </summary>
        private bool GroupByKeyFieldCreateString()
        {
            try
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail("Creating group by string", string.Empty, true, LogMapDetailType.mapsetup);
                }

                _mstGroupBy = string.Empty;
                foreach (KeyColumn keyColumn in _map.KeyColumns)
                {
                    _mstGroupBy = string.Format("{0}{1},", _mstGroupBy, keyColumn.ColumnName.Replace(" ", "").Trim());
                }

                _mstGroupBy = _mstGroupBy.Substring(0, _mstGroupBy.Length - 1);

                if (IsDebug)
                {
                    _map.Log.AddDetail(string.Format("Group by string is '{0}'", _mstGroupBy), string.Empty, true, LogMapDetailType.mapsetup);
                }
            }
            catch (Exception e)
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail("Group by string creation failed", e.Message, false, LogMapDetailType.mapsetup);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Groups the whole source table by the key list into tblMasterRows, selecting only the key
        /// columns. No rows after grouping counts as failure, as does any exception from the
        /// helper.
        /// </summary>
        private bool GroupByKeyField()
        {
            try
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail("Grouping data from source data table by group by field", string.Empty, true, LogMapDetailType.mapsetup);
                }
                _tableMasterRows = _builder.SelectGroupByInto("tblMasterRows", _tblData, _mstGroupBy, string.Empty, _mstGroupBy);

                if (_tableMasterRows.Rows.Count == 0)
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("There were no rows returned after grouping", string.Empty, false, LogMapDetailType.mapsetup);
                    }
                    return false;
                }
                else
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail(string.Format("{0} rows returned after group by",_tableMasterRows.Rows.Count), string.Empty, true, LogMapDetailType.mapsetup);
                    }
                }
            }
            catch (Exception e)
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail("Error when applying group by field", e.Message, false, LogMapDetailType.mapsetup);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the select list (FunctionClause) and the grouping list (GroupByClause) for one
        /// mapped line and stores both on the line; unmapped lines are left untouched. Keys always
        /// lead both lists. Every source column that is not a key, not grouped and not given another
        /// data source aggregate in this line's settings gets First(col). Settings on data source
        /// columns then add grouped columns to
        /// the grouping list, and add an aggregate for grouped columns or for those with a function
        /// other than First.
        /// </summary>
        private bool BuildClauses(MapLine mapLine)
        {
            if (!mapLine.Mapped)
            {
                return true;
            }

            _groupByClause = string.Empty;
            _functionClause = _mstGroupBy + ",";
            _groupByClause = _mstGroupBy + ",";

            List<string> addedColumns = new List<string>();

            // Example: key DOC, source columns DOC, ITEM and QTY, ITEM grouped and no setting for
            // QTY. This loop adds First(QTY) QTY; the settings loop then adds ITEM to the grouping
            // and First(ITEM) ITEM to the select list. That gives FunctionClause DOC,First(QTY)
            // QTY,First(ITEM) ITEM and GroupByClause DOC,ITEM.
            foreach (DataColumn column in _tblData.Columns)
            {
                bool foundParameter = false;
                if (!ParameterAdded(addedColumns, column.ColumnName.Trim()))
                {                    
                    foreach (KeyColumn keyColumn in _map.KeyColumns)
                    {
                        if (keyColumn.ColumnName.Trim() == column.ColumnName.Trim())
                        {
                            foundParameter = true;
                            break;
                        }
                    }

                    if (foundParameter == false) //Not a unique key field
                    {
                        ColumnSetting columnSettings = mapLine.FindColumnSettingByColumnName(column.ColumnName);
                        if (columnSettings == null || (columnSettings.Grouped == false && (columnSettings.AggregateFunction == ColumnSetting.ColumnFunction.First || !(columnSettings.Column is DataSourceColumn)))) //Not a group by field
                        {
                            _functionClause = string.Format("{0}{1}({2}) {2},", 
                                _functionClause, 
                                ColumnSetting.ColumnFunction.First, 
                                column.ColumnName.Trim()
                                );
                            addedColumns.Add(column.ColumnName.Trim());
                        }
                    }
                }
            }

            foreach (ColumnSetting columnSetting in mapLine.ColumnSettings)
            {
                bool foundParameter = false;
                foreach (KeyColumn keyColumn in _map.KeyColumns)
                {
                    if (keyColumn.ColumnName.Trim() == columnSetting.Column.Name.Trim())
                    {
                        foundParameter = true;
                        break;
                    }
                }

                if (foundParameter == false && (columnSetting.Column is DataSourceColumn))
                {
                    string workString = columnSetting.Column.Name;

                    if (columnSetting.Grouped && (columnSetting.Column != null))
                    {
                        _groupByClause = string.Format("{0}{1},", _groupByClause, workString);
                    }

                    if (columnSetting.Grouped || 
                        columnSetting.AggregateFunction != ColumnSetting.ColumnFunction.First)
                    {
                        if (columnSetting.Column != null)
                        {
                            _functionClause = string.Format("{0}{1}({2}) {3},", 
                                _functionClause, 
                                columnSetting.AggregateFunction, 
                                workString, 
                                workString);
                        }
                        
                    }
                }
            }

            // Both lists end in a comma at this point, because they start with the key list plus a
            // comma; the last character is removed.
            if (_groupByClause != string.Empty)
            {
                _groupByClause = _groupByClause.Substring(0, _groupByClause.Length - 1);
            }
            if (_functionClause != string.Empty)
            {
                _functionClause = _functionClause.Substring(0, _functionClause.Length - 1);
            }

            mapLine.FunctionClause = _functionClause;
            if (IsDebug)
            {
                _map.Log.AddDetail(string.Format("Function clause for {0} is '{1}'", mapLine.Description, _functionClause), string.Empty, true, LogMapDetailType.maprun);
            }
            
            mapLine.GroupByClause = _groupByClause;
            if (IsDebug)
            {
                _map.Log.AddDetail(string.Format("Group by clause for {0} is '{1}'", mapLine.Description, _groupByClause), string.Empty, true, LogMapDetailType.maprun);
            }

            return true;
        }

        /// <summary>
        /// Case-sensitive exact match against the columns already given a First aggregate.
        /// </summary>
        private bool ParameterAdded(List<string> addedColumns, string searchString)
        {
            foreach (string columnName in addedColumns)
            {
                if (searchString == columnName)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Process Master Table

        /// <summary>
        /// Walks every grouped master row. For each one it builds the row filter, then processes
        /// one document per target: the run-for tenant alone, or every selected tenant allowed to
        /// run, or a document with no tenant when none ran and a destination definition exists.
        /// Finally it processes the tenants named by destination definitions. A failed document
        /// goes to HandleError, whose result decides whether to continue, stop as failed or stop as
        /// cancelled.
        /// </summary>
        private bool ProcessMasterTable()
        {
            _mapId = _map.Id;

            if (IsDebug)
            {
                _map.Log.AddDetail("Building map line clauses", string.Empty, true, LogMapDetailType.maprun);
            }

            // Clauses for all lines are built once before the row loop, because every master row
            // reuses the clauses stored on the lines.
            foreach (MapLine mapLine in _map.Lines)
            {
                BuildClauses(mapLine);
            }

            // Process master table
            if (IsDebug)
            {
                _map.Log.AddDetail("Processing records", string.Empty, true, LogMapDetailType.maprun);
            }

            OnRunProgressed(new RunProgressEventArgs("Processing Records........", false, LabelOption.Message, this.Map.Id));

            if (IsDebug)
            {
                var dataTable = new LogDataTable
                                {
                                    LogMaster = _map.Log,
                                    MapLine = string.Empty,
                                    Sequence = 0,
                                    TableData = _tableMasterRows,
                                    TableName = string.Empty,
                                    TableType = LogDataTableType.SourceGrouped,
                                    TenantName = string.Empty
                                };
                _map.Log.DataTables.Add(dataTable);    
            }
            

            foreach (DataRow row in _tableMasterRows.Rows)
            {
                bool runsForATenant = false;
                _current++;

                // Under the registration module checked here, rows beyond the allowed bulk count
                // are not processed; the loop ends and the run continues as if it were complete.
                if (RegistrationObject.Instance.Module == RegistrationObject.PelroTecModule.PelroTecXF)
                {
                    if (_current > RegistrationObject.Instance.AllowedBulkRecordCount)
                    {
                        break;
                    }
                }

                // Stored so change data source updates made while sending this row's documents can
                // read its key.
                _currentMasterRow = row;
                int colCount = 1;
                _rowFilter = string.Empty;

                // The filter compares each key column to the master row's value with trailing
                // spaces trimmed, joining keys with AND; it selects the same source rows for every
                // tenant of this master row.
                foreach (KeyColumn parameterColumn in _map.KeyColumns)
                {
                    if (colCount != 1)
                    {
                        _rowFilter += " AND ";
                    }
                    _rowFilter = string.Format("{0}{1} = '{2}'", _rowFilter, parameterColumn.ColumnName, RoutineHelper.ReplaceQuoteInString(row[parameterColumn.ColumnName].ToString().TrimEnd()));
                    colCount++;
                }

                if (_runforTenant != null)
                {
                    _currentTenantBase = _runforTenant;
                    // Re-arms every rolling column so the first line of this tenant document
                    // increments it once.
                    SetRollingColumnStatus(true);
                    // A failed document is reported once with all the master row's values, unless
                    // a restriction excluded it. If the worker is cancelling, the pass ends as
                    // failed without an error entry.
                    if (!ProcessTenant(_runforTenant.Name))
                    {
                        if (_worker != null && _worker.CancellationPending)
                        {
                            return false;
                        }

                        string data = string.Empty;

                        for (int index = 0; index < row.ItemArray.Length; index++)
                        {
                            data += string.Format("{0} = '{1}'", row.Table.Columns[index].ColumnName, row.ItemArray[index]);
                        }

                        if (_restrictedOut)
                        {
                            continue;
                        }

                        // Continue moves on to the next master row; Quit makes the pass return
                        // false, and Cancel makes it return true.
                        TaskBase.TaskResult result = HandleError("Processing failed for data rows matching " + data, "");

                        if (result == TaskBase.TaskResult.Continue)
                        {
                            continue;
                        }

                        return result != TaskBase.TaskResult.Quit;
                    }
                }
                else
                {
                    foreach (var tenant in _map.Tenants)
                    {
                        if (tenant.Selected)
                        {
                            // Tenants the registration does not allow are reported and skipped;
                            // runsForATenant stays false if no tenant was allowed.
                            if (
                            !tenant.AllowRun())
                            {
                                OnRunErrored(new RunErrorEventArgs(
                                    string.Format("PelroTec needs to be regiserted before you can run to tenant : {0}",
                                        tenant.TechnicalName), this.Map.Id));
                                continue;
                            }
                            else
                            {
                                _currentTenantBase = tenant;
                                runsForATenant = true;
                                SetRollingColumnStatus(true);
                                if (!ProcessTenant(tenant.Name))
                                {
                                    if (_worker != null && _worker.CancellationPending)
                                    {
                                        return false;
                                    }

                                    string data = string.Empty;

                                    for (int index = 0; index < row.ItemArray.Length; index++)
                                    {
                                        data += string.Format("{0} = '{1}'", row.Table.Columns[index].ColumnName,
                                            row.ItemArray[index]);
                                    }

                                    if (_restrictedOut)
                                    {
                                        continue;
                                    }

                                    TaskBase.TaskResult result = HandleError(
                                        string.Format("Processing failed for data rows matching {0}", data),
                                        "");

                                    if (result == TaskBase.TaskResult.Continue)
                                    {
                                        // Inside the tenant loop, continue moves to the next
                                        // selected tenant of the same master row.
                                        continue;
                                    }

                                    return result != TaskBase.TaskResult.Quit;
                                }
                            }
                        }
                    }
                }

                // When no tenant was processed, a document is still built with a null tenant if a
                // destination definition exists, so its script can name destinations; tenant hooks
                // and Send are skipped for it. Rolling columns are not re-armed for this document.
                if (runsForATenant == false && 
                    _map.DestinationDefinition != string.Empty && _map.DestinationDefinition != @"return string.Empty" && _map.DestinationDefinition != @"return string.Empty;")
                {
                    _currentTenantBase = null;
                    SetRollingColumnStatus(false);
                    if (!ProcessTenant(""))
                    {
                        if (_worker != null && _worker.CancellationPending)
                        {
                            return false;
                        }

                        string data = string.Empty;

                        for (int index = 0; index < row.ItemArray.Length; index++)
                        {
                            data += row.Table.Columns[index].ColumnName + " = '" + row.ItemArray[index].ToString() + "'";
                        }

                        if (_restrictedOut)
                        {
                            continue;
                        }

                        TaskBase.TaskResult result = HandleError("Processing failed for data rows matching " + data, "");

                        if (result == TaskBase.TaskResult.Continue)
                        {
                            continue;
                        }

                        return result != TaskBase.TaskResult.Quit;
                    }
                }

                // Each distinct destination string gathered while sending this master row's
                // documents becomes a defined tenant. Here a Continue result from HandleError only
                // skips that tenant.
                var definedTenants = _definedTenantStrings.Distinct().ToList();
                foreach (var definedTenant in definedTenants)
                {
                    TenantBase tenant;
                    try
                    {
                        tenant = this.CreateDefinedDestinationTenant(definedTenant);
                    }
                    catch (Exception e)
                    {                        
                        TaskBase.TaskResult result = HandleError(e.Message, string.Empty);

                        if (result != TaskBase.TaskResult.Continue)
                        {
                            return result != TaskBase.TaskResult.Quit;
                        }

                        // If processing was to continue continue loop...
                        continue;
                    }

                    if (tenant != null)
                    {
                        tenant.Name = "Defined - " + tenant.TechnicalName;
                        _currentTenantBase = tenant;
                        SetRollingColumnStatus(true);
                        if (!ProcessTenant(_currentTenantBase.Name))
                        {
                            if (_worker != null && _worker.CancellationPending)
                            {
                                return false;
                            }

                            string data = string.Empty;

                            for (int index = 0; index < row.ItemArray.Length; index++)
                            {
                                data += row.Table.Columns[index].ColumnName + " = '" + row.ItemArray[index].ToString() +
                                        "'";
                            }

                            if (!_restrictedOut)
                            {
                                TaskBase.TaskResult result = HandleError("Processing failed for data rows matching " + data, "");

                                if (result != TaskBase.TaskResult.Continue)
                                {
                                    return result != TaskBase.TaskResult.Quit;
                                }
                            }
                        }
                    }
                }

                // Cleared per master row so destinations are collected afresh for the next row.
                _definedTenantStrings.Clear();
            }

            return true;
        }

        /// <summary>
        /// Sets the increment flag on every rolling column; true lets
        /// UpdateGlobalRollingColumnProperty advance the number once for the next document.
        /// </summary>
        private void SetRollingColumnStatus(bool status)
        {
            foreach (ColumnBase column in _map.Columns)
            {
                if (column is RollingColumnBase)
                {
                    RollingColumnBase rollingColumn = (RollingColumnBase)column;
                    rollingColumn.IncrementRollingColumn = status;
                }
            }
        }
        #endregion

        #region Tenant
        /// <summary>
        /// Builds and sends one document for the current master row. With a tenant, HandleMapBegin
        /// starts the document first; then every mapped line is processed and SendDocument runs.
        /// Returns false on any build failure or when sending quits, and true when sending is
        /// cancelled, so a cancel does not lead the caller to HandleError.
        /// </summary>
        private bool ProcessTenant(string tenantName)
        {
            _currentLogLine = null;
            if (_currentTenantBase != null)
            {
                try
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Starting XML output file create", string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                    }

                    if (!HandleMapBegin())
                    {
                        if (IsDebug)
                        {
                            _map.Log.AddDetail("Failed to create XML output file", "Document failed to create", false, LogMapDetailType.xmlcreate, tenantName);
                        }
                        return false;
                    }

                    if (IsDebug)
                    {
                        _map.Log.AddDetail("XML output file started successfully", string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                    }
                }
                catch (Exception xmlOutEx)
                {
                    OnRunErrored(new RunErrorEventArgs(string.Format("Error in {0}. Map {1} Begin event. {2}", GetType().Name, _map.Id, xmlOutEx.Message), this.Map.Id));
                    if (IsDebug)
                    {
                        _map.Log.AddDetail("Error creating XML output file", xmlOutEx.Message, false, LogMapDetailType.xmlcreate, tenantName);
                    }
                    return false;
                }
            }

            if (!ProcessMapLines(tenantName))
            {
                return false;
            }

            if (IsDebug && _currentTenantBase != null)
            {
                _map.Log.AddDetail("Sending document", string.Empty, true, LogMapDetailType.datasend, tenantName);
            }

            var sendDocumentResult = SendDocument();

            if (sendDocumentResult != TaskBase.TaskResult.Continue)
            {
                if (IsDebug)
                {
                    _map.Log.AddDetail(sendDocumentResult == TaskBase.TaskResult.Quit ? "Send document failed" : "Send document was cancelled", string.Empty, true, LogMapDetailType.datasend, tenantName);
                }

                return sendDocumentResult != TaskBase.TaskResult.Quit;
            }

            if (_currentTenantBase != null)
            {
                OnRunProgressed(new RunProgressEventArgs(string.Empty, true, LabelOption.Message, this.Map.Id));
            }
            
            _mapId = _map.Id;
            return true;
        }
        #endregion

        #region Tenant Properties

        /// <summary>
        /// Processes the map's mapped lines in Sequence order for the current master row. Grouped
        /// lines use rows grouped by the line's clauses within the row filter; other lines use the
        /// raw rows that match the filter. For each line a new script instance is created, and
        /// global fields and the rolling number are pushed to it. The line begin hook runs for
        /// tenant documents, every row then goes through ProcessParameters, and values the scripts
        /// changed are read back.
        /// </summary>
        private bool ProcessMapLines(string tenantName)
        {
            foreach (MapLine mapLine in _map.Lines.OrderBy(lines => lines.Sequence))
            {
                _isLineArray = false;

                if (mapLine.Mapped)
                {
                    // The node source is cleared per mapped line, so NodeSourceRowCount reflects
                    // only the current grouped line.
                    _tableNodeSource = null;
                    if (mapLine.Grouped)
                    {

                        if (IsDebug && _currentTenantBase != null)
                        {
                            _map.Log.AddDetail(
                                "The mapping is grouped, grouping source data by group fields",
                                string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                        }

                        _tableNodeSource = new DataTable();
                        _tableNodeSource = GroupedNodeSource(mapLine, true);

                        // An empty grouped result ends the document as failed. This also covers a
                        // grouping exception, because GroupedNodeSource returns an empty table in
                        // that case.
                        if (_tableNodeSource.Rows.Count == 0)
                        {
                            if (IsDebug && _currentTenantBase != null)
                            {
                                _map.Log.AddDetail("There were no lines in the grouped data", string.Empty, false, LogMapDetailType.xmlcreate, tenantName);
                            }
                            return false;
                        }
                        else
                        {
                            try
                            {
                                // Rows are copied into an array so the first grouped row can seed
                                // the rolling number.
                                var dataRows = new List<DataRow>();
                                foreach (var row in _tableNodeSource.Rows)
                                {
                                    dataRows.Add((DataRow)row);
                                }
                                UpdateGlobalRollingColumnProperty(dataRows.ToArray(), _processingColumnValues, tenantName);
                            }
                            catch (Exception globalRollingColumnUpdateException)
                            {
                                OnRunErrored(new RunErrorEventArgs(string.Format("Error in {0}. Line {1} for update of Global Rolling Column. {2}", GetType().Name, mapLine.TechnicalName, globalRollingColumnUpdateException.Message), this.Map.Id));
                                return false;
                            }

                            if (_executer != null)
                            {
                                // The previous line's instance is cleared before the new one is
                                // created, so each line's script starts without the previous
                                // line's field values.
                                _executer.Invoke("ClearClassInstance", new object[] {_classInstanceName});
                                _classInstanceName = string.Empty;
                                if (IsDebug && _currentTenantBase != null)
                                {
                                    _map.Log.AddDetail(string.Format("Creating new instance of {0}", mapLine.TechnicalName), string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                                }    
                                _classInstanceName = mapLine.TechnicalName.Replace(" ", "__").Replace("-","");   
                                _executer.Invoke("CreateClassInstance", new object[] { mapLine.TechnicalName.Replace(" ", "__").Replace("-", "")});
                                if (IsDebug && _currentTenantBase != null)
                                {
                                    _map.Log.AddDetail(string.Format("Created new instance of {0}", mapLine.TechnicalName), string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                                }
                            
                            
                                // Global fields are applied only if the loader confirms the
                                // instance exists.
                                if (Convert.ToBoolean(_executer.Invoke("InstanceExists", new object[] { _classInstanceName })))
                                {
                                    if (IsDebug && _currentTenantBase != null)
                                    {
                                        _map.Log.AddDetail("Applying global fields to instance", string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                                    }

                                    SetGlobalFields(_executer, _classInstanceName, true, AssemblyOptions.Map);
                                }
                            }

                            {
                                try
                                {
                                    if (IsDebug && _currentTenantBase != null)
                                    {
                                        _map.Log.AddDetail("Adding grouping to XML document", string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                                    }

                                    if (_currentTenantBase != null)
                                    {
                                        // Processing values start empty for each line of a tenant
                                        // document. HandleParamterColumnValue fills them, and
                                        // SetDynamicFields reads calculation results from them.
                                        _processingColumnValues = new List<KeyValuePair<string, object>>();
                                        if (!HandleGroupedLineBegin(mapLine))
                                        {
                                            if (IsDebug && _currentTenantBase != null)
                                            {
                                                _map.Log.AddDetail("Failed to add grouping to xml document", string.Empty, false, LogMapDetailType.xmlcreate, tenantName);
                                            }
                                            return false;
                                        }
                                    }
                                }
                                catch (Exception xmlOutLineGroupBegEx)
                                {
                                    if (IsDebug)
                                    {
                                        _map.Log.AddDetail("Failed to add grouping to xml document", string.Format("Error in {0}. Grouped Line {1} Begin event. {2}", GetType().Name, mapLine.TechnicalName, xmlOutLineGroupBegEx.Message),
                                            false, LogMapDetailType.xmlcreate, tenantName);
                                    }
                                    OnRunErrored(new RunErrorEventArgs(string.Format("Error in {0}. Grouped Line {1} Begin event. {2}", GetType().Name, mapLine.TechnicalName, xmlOutLineGroupBegEx.Message), this.Map.Id));
                                    return false;
                                }

                                if (IsDebug && _currentTenantBase != null)
                                {
                                    _map.Log.AddDetail("Starting parameter processing", string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                                }

                                // Every grouped row is processed, and _currentDataRows keeps them
                                // for document tasks.
                                if (!ProcessParameters(mapLine,
                                                       _tableNodeSource.Rows.Cast<DataRow>()))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        DataRow[] rows;

                        try
                        {

                            // An invalid filter makes Select throw; the document then fails with
                            // only the caller's generic message.
                            rows = _tblData.Select(_rowFilter);

                        }
                        catch
                        {
                            return false;
                        }

                        if (_executer != null)
                        {
                            if (_classInstanceName != null)
                                _executer.Invoke("ClearClassInstance", new object[] { _classInstanceName });
                        }
                        
                        _classInstanceName = string.Empty;
                        if (IsDebug && _currentTenantBase != null)
                        {
                            _map.Log.AddDetail(string.Format("Creating new instance of {0}", mapLine.TechnicalName), string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                        }
                        _classInstanceName = mapLine.TechnicalName.Replace(" ", "__").Replace("-", "");
                        if (_executer != null)
                        {
                            _executer.Invoke("CreateClassInstance", new object[] { mapLine.TechnicalName.Replace(" ", "__").Replace("-", "") });
                        }
                        if (IsDebug && _currentTenantBase != null)
                        {
                            _map.Log.AddDetail(string.Format("Created new instance of {0}", mapLine.TechnicalName), string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                        }
                        
                        
                        // Unlike the grouped path, the rolling number is advanced here only when a
                        // line script instance exists, and from the first matching raw row.
                        if (_executer != null && Convert.ToBoolean(_executer.Invoke("InstanceExists", new object[]
                        {
                            _classInstanceName
                        })))
                        {
                            if (IsDebug && _currentTenantBase != null)
                            {
                                _map.Log.AddDetail("Applying global fields to instance", string.Empty, true, LogMapDetailType.xmlcreate, tenantName);
                            }

                            try
                            {
                                UpdateGlobalRollingColumnProperty(rows, _processingColumnValues, tenantName);
                            }
                            catch (Exception globalRollingColumnUpdateException)
                            {
                                OnRunErrored(new RunErrorEventArgs(string.Format("Error in {0}. Line {1} for update of Global Rolling Column. {2}", GetType().Name, mapLine.TechnicalName, globalRollingColumnUpdateException.Message), this.Map.Id));
                                return false;
                            }

                            SetGlobalFields(_executer, _classInstanceName, true, AssemblyOptions.Map);
                        }

                        try
                        {
                            if (_currentTenantBase != null)
                            {
                                _processingColumnValues = new List<KeyValuePair<string, object>>();
                                if (!HandleLineBegin(mapLine, rows))
                                {
                                    return false;
                                }
                            }
                        }
                        catch (Exception xmlOutLineBegEx)
                        {
                            OnRunErrored(new RunErrorEventArgs(
                                string.Format("Error in {0}. Line {1}Begin event. {2}", GetType().Name,
                                              mapLine.TechnicalName, xmlOutLineBegEx.Message), this.Map.Id));
                            return false;
                        }

                        if (IsDebug && _currentTenantBase != null)
                        {
                            _map.Log.AddDetail("Starting parameter processing", string.Empty, true,
                                               LogMapDetailType.xmlcreate, tenantName);
                        }

                        if (!ProcessParameters(mapLine, rows))
                        {
                            return false;
                        }
                    }

                    // Values the line script changed are read back into runtime variables after
                    // all rows of the line, so later lines and tasks see them.
                    if (_executer != null)
                    {
                        GetGlobalFields(_executer, _classInstanceName);
                    }
                    
                }
            }
            return true;
        }

        /// <summary>
        /// Pushes one source row into the line's script instance as fields named with an underscore
        /// plus the upper-cased column name; for example, column Qty becomes _QTY. DBNull values
        /// become type defaults through ReplaceField. Calculation columns whose values are already
        /// in the processing list are added with a double underscore prefix, such as __Total.
        /// Everything goes in one SetVariablesFromList call.
        /// </summary>
        private void SetDynamicFields(DataRow row, IRemoteInterface instance, string className, long current, long currentItem, MapLine mapLine, string tenantName)
        {
            var dynamicFields = new List<KeyValuePair<string, object>>();

            foreach (DataColumn column in row.Table.Columns)
            {
                var dynamicFieldName = "_" + column.ColumnName.ToUpper();
                object fieldValue = row[column.ColumnName];

                if (fieldValue == DBNull.Value)
                {
                    ReplaceField(out fieldValue, column.DataType);
                }

                dynamicFields.Add(new KeyValuePair<string, object>(dynamicFieldName, fieldValue));
                // Debug details are written only for documents with a tenant name.
                if (mapLine.Map.LogDebug)
                {
                    if (tenantName != string.Empty)
                    {
                        mapLine.Map.Log.AddDocumentDetail(current, string.Format("Dynamic field : {0} set to '{1}'", column.ColumnName, fieldValue), string.Empty, true, LogDocumentDetailType.dynamicfields, tenantName, mapLine.Id.ToString());
                    }
                }
            }

            foreach (var col in mapLine.Map.Columns.Where(t => t is CalculationColumn))
            {
                CalculationColumn calculationColumn = (CalculationColumn)col;
                if (_processingColumnValues.Any(t => t.Key == calculationColumn.Name))
                {
                    dynamicFields.Add(new KeyValuePair<string, object>(string.Format("__{0}", col.Name), _processingColumnValues.First(t=>t.Key==calculationColumn.Name).Value));
                }
            }
            instance.Invoke("SetVariablesFromList", new object[] { className, dynamicFields });
        }

        /// <summary>
        /// Replaces a DBNull with a non-null default chosen by the column type's name: false, zero,
        /// an empty string, Guid.Empty, 1900-01-01 for DateTime, TimeSpan.MinValue, the minimum
        /// value (-128) for SByte, or one-element arrays for Byte[] and Char[]. Types not listed
        /// stay DBNull.
        /// </summary>
        private void ReplaceField(out object obj, Type type)
        {
            obj = DBNull.Value;
            switch (type.Name)
            {
                case "Boolean":

                    obj = false;
                    break;
                case "Byte":

                    obj = Byte.MinValue;
                    break;
                case "Byte[]":

                    obj = new Byte[1];
                    break;
                case "Char":

                    obj = Char.MinValue;
                    break;
                case "Char[]":

                    obj = new Char[1];
                    break;
                case "DateTime":
                    obj = new DateTime(1900, 01, 01);
                    break;
                case "Decimal":
                    obj = Convert.ToDecimal(0);

                    break;
                case "Single":
                    obj = Convert.ToSingle(0);
                    break;
                case "Double":

                    obj = Convert.ToDouble(0);
                    break;
                case "Guid":

                    obj = Guid.Empty;
                    break;
                case "Int16":

                    obj = Convert.ToInt16(0);
                    break;
                case "Int32":

                    obj = Convert.ToInt32(0);
                    break;
                case "Int64":

                    obj = Convert.ToInt64(0);
                    break;
                case "SByte":

                    obj = SByte.MinValue;
                    break;
                case "String":

                    obj = string.Empty;
                    break;
                case "TimeSpan":

                    obj = TimeSpan.MinValue;
                    break;
                case "UInt16":

                    obj = Convert.ToUInt16(0);
                    break;
                case "UInt32":

                    obj = Convert.ToUInt32(0);
                    break;
                case "UInt64":

                    obj = Convert.ToUInt64(0);
                    break;
            }
        }

        /// <summary>
        /// Builds the variable list for a script instance. It contains the user runtime variables
        /// that are not system ones when includeGlobals is true, the values of any system variables
        /// the map declares, and every connection name with its value. Nothing is sent when the
        /// list is empty.
        /// </summary>
        public virtual void SetGlobalFields(IRemoteInterface instance, string className, bool includeGlobals, AssemblyOptions assemblyOption)
        {
            var globalVariables = new List<KeyValuePair<string, object>>();
            if (includeGlobals)
            {
                IList<GlobalVariable> variables = new List<GlobalVariable>();
                if (_map.RuntimeVariables.Count > 0)
                {
                    foreach (GlobalVariable runtimeVariable in _map.RuntimeVariables)
                    {
                        if (!runtimeVariable.IsSystem)
                        {
                            variables.Add(runtimeVariable);
                        }
                    }
                }
                globalVariables = variables.Select(variable => new KeyValuePair<string, object>(variable.Name, variable.Value)).ToList();
            }
            if (_map.RuntimeVariables.Count>0)
            {
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalLasterror))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalLasterror, _lastError));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalRollingcolumn))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalRollingcolumn, _nextNumber));
                // GlobalCompanyID is the current tenant's technical name when it has one,
                // otherwise _companyId.
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalCompanyid))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalCompanyid, (_currentTenantBase != null) && (_currentTenantBase.TechnicalName != string.Empty) ? _currentTenantBase.TechnicalName : _companyId));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalMapid))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalMapid, _map.Id));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalMapdescription))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalMapdescription, _map.MapDescription));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalRundate))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalRundate, _startTime.ToString()));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalRunnumber))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalRunnumber, _map.RunNumber.ToString()));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalUserid))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalUserid, SessionFactory.GetSetup().User.AdUser));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalProcesscount))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalProcesscount, _recordCount));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalErrorcount))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalErrorcount, _errorCount.ToString()));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalSuccesscount))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalSuccesscount, _successCount.ToString()));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalRunstart))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalRunstart, _startTime.ToString()));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalRunend))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalRunend, _endTime.ToString()));
                if (_map.RuntimeVariables.Any(x=>x.Name == GlobalAllErrors))
                    globalVariables.Add(new KeyValuePair<string, object>(GlobalAllErrors, _allErrors.ToString()));
            }
            

            //Connections
            foreach (var kvp in Map.Connections)
            {
                globalVariables.Add(new KeyValuePair<string, object>(kvp.Key, kvp.Value));
            }
            
            if (globalVariables.Count > 0)
            {
                instance.Invoke("SetVariablesFromList", new object[] { className, globalVariables });
            }
        }

        /// <summary>
        /// Copies each runtime variable's value back from a script instance as a string; a variable
        /// the instance cannot return keeps its previous value.
        /// </summary>
        public virtual void GetGlobalFields(IRemoteInterface instance, string className)
        {
            foreach (GlobalVariable runtimeVariable in _map.RuntimeVariables)
            {
                try
                {
                    runtimeVariable.Value = Convert.ToString(instance.Invoke("GetVariable", new object[]{className, runtimeVariable.Name}));
                }
                catch
                {
                    // variable not "needed" anymore
                }
            }
        }

        /// <summary>
        /// Plain text substitution for task fields and the data source query: user runtime variable
        /// names first, then each system name with its current value. Because it is textual, a name
        /// appearing inside longer text is replaced too. A null value removes the name; for
        /// example, _mapId is null until master processing starts, and GlobalRollingColumn is
        /// removed before any rolling number is read.
        /// </summary>
        private string ReplaceGlobals(string str)
        {
            foreach (GlobalVariable runtimeVariable in _map.RuntimeVariables)
            {
               str = str.Replace(runtimeVariable.Name, runtimeVariable.Value);
            }

            str = str.Replace(GlobalLasterror,_lastError);
            str = str.Replace(GlobalRollingcolumn,_nextNumber);
            str = str.Replace(GlobalCompanyid,_companyId);
            str = str.Replace(GlobalMapid,_mapId);
            str = str.Replace(GlobalMapdescription,_map.MapDescription);
            str = str.Replace(GlobalRundate,_startTime.ToString());
            str = str.Replace(GlobalRunnumber,_map.RunNumber.ToString());
            str = str.Replace(GlobalUserid,SessionFactory.GetSetup().User.AdUser);
            str = str.Replace(GlobalProcesscount,_recordCount);
            str = str.Replace(GlobalSuccesscount,_successCount.ToString());
            str = str.Replace(GlobalErrorcount,_errorCount.ToString());
            str = str.Replace(GlobalRunstart,_startTime.ToString());
            str = str.Replace(GlobalRunend,_endTime.ToString());
            str = str.Replace(GlobalAllErrors,_allErrors.ToString());
            return str;
        }

        #endregion

        #region Line and Parameter

        /// <summary>
        /// Runs each given row of one line through dynamic field setting and ProcessParameterLine,
        /// stopping at the first row that fails. In debug mode each row is also copied into a
        /// per-tenant, per-line log table with an extra E1ROW column holding the master row number.
        /// </summary>
        private bool ProcessParameters(MapLine mapLine, IEnumerable<DataRow> dataRows)
        {
            _currentItem = 0;            
            _currentDataRows = dataRows;
            string tenant;
            if (_currentTenantBase==null)
            {
                tenant = String.Empty;
            }else
            {
                tenant = _currentTenantBase.Name;
            }
            _documentError = false;
            
            foreach (DataRow dataRow in dataRows)
            {
                _currentItem++;
                
                if (IsDebug && _currentTenantBase != null)
                {
                    try
                    {
                        // Log tables are looked up by line id and tenant name and created once
                        // with the source schema plus E1ROW, so later rows append to the same
                        // table.
                        LogDataTable ldt = _map.Log.GetDataTableByTenantByMapLine(mapLine.Id, _currentTenantBase.Name ?? "");
                        DataTable dataTable;
                        if (ldt == null)
                        {
                            var table = dataRow.Table.Clone();
                            table.Columns.Add(new DataColumn("E1ROW", Type.GetType("System.Int64")));
                            var set = new DataSet();
                            set.Tables.Add(table);
                            ldt = new LogDataTable
                                  {
                                      LogMaster = _map.Log,
                                      MapLine = mapLine.Id.ToString(),
                                      TableData = table,
                                      TableType = LogDataTableType.Mapped,
                                      Sequence = mapLine.Sequence,
                                      TableName = mapLine.Description,
                                      TenantName = _currentTenantBase.Name ?? ""
                                  };
                            _map.Log.DataTables.Add(ldt);
                        }

                        dataTable = ldt.TableData;
                        DataRow newdataRow = dataTable.NewRow();
                        newdataRow.ItemArray = dataRow.ItemArray;
                        newdataRow["E1ROW"] = _current;
                        dataTable.Rows.Add(newdataRow);


                        ldt.TableData = dataTable;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    _map.Log.AddDocumentDetail(_current, string.Format("Starting processing for document {0}, item {1}", _current, _currentItem), string.Empty, true, LogDocumentDetailType.setup, _currentTenantBase.Name, mapLine.Id.ToString());
                    _map.Log.AddDocumentDetail(_current, "Starting dynamic field setting", string.Empty, true, LogDocumentDetailType.dynamicfields, _currentTenantBase.Name, mapLine.Id.ToString());
                    
                }


                // Dynamic fields are set only when a line script exists.
                if (_executer != null)
                {
                    SetDynamicFields(dataRow, _executer, _classInstanceName, _current, _currentItem, mapLine, tenant);
                }

                if (IsDebug && _currentTenantBase != null)
                {
                    _map.Log.AddDocumentDetail(_current, "Completed dynamic field setting", string.Empty, true, LogDocumentDetailType.dynamicfields, _currentTenantBase.Name, mapLine.Id.ToString());
                    _map.Log.AddDocumentDetail(_current, "Starting line parameter processing", string.Empty, true, LogDocumentDetailType.parameterprocessing, _currentTenantBase.Name, mapLine.Id.ToString());
                }


                if (!ProcessParameterLine(mapLine, dataRow, tenant))
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDocumentDetail(_current, "Line parameter processing failed", string.Empty, false, LogDocumentDetailType.parameterprocessing, _currentTenantBase.Name ?? "", mapLine.Id.ToString());
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the line's restriction, then builds one row's parameters. The restriction is the
        /// script method named after the line plus _Restrictions. If it returns false, the row is
        /// excluded, _restrictedOut is set and the method returns true. An exception in the
        /// restriction is only logged and leaves the row included. Parameter hooks run only for
        /// tenant documents.
        /// </summary>
        private bool ProcessParameterLine(MapLine mapLine, DataRow parameterRow, string tenantName)
        {
            bool processParameters = true;
            _restrictedOut = false;
            try
            {
                if (IsDebug && _currentTenantBase != null)
                {
                    _map.Log.AddDocumentDetail(_current, "Applying restrictions to document", string.Empty, true, LogDocumentDetailType.restriction, tenantName, mapLine.Id.ToString());
                }
                try
                {
                    // For example, line 'Sales Line-1' calls Sales__Line1_Restrictions on the
                    // current instance, passing the string "true" as the third value.
                    object[] objects = { _classInstanceName, mapLine.TechnicalName.Replace(" ", "__").Replace("-", "") + "_Restrictions", "true" };
                    if (_executer != null)
                    {
                        processParameters = Convert.ToBoolean(_executer.Invoke("ExecuteClassInstanceMethod", objects));
                    }
                }
                catch (Exception ex)
                {
                    // The failure is reported to the worker as progress carrying a run error, then
                    // rethrown to the outer handler, which only logs it.
                    if (_worker != null)
                    {
                        RunErrorEventArgs eProgress = new RunErrorEventArgs(ex.InnerException.Message, this.Map.Id);
                        _worker.ReportProgress(0, eProgress);
                    }
                    throw new Exception(ex.InnerException.Message);
                }

            }
            catch (Exception ex)
            {
                if (IsDebug)
                {
                    _map.Log.AddDocumentDetail(_current, "Error applying restriction to document", ex.Message, false, LogDocumentDetailType.restriction, tenantName, mapLine.Id.ToString());
                }
            }

            if (!processParameters)
            {
                _restrictedOut = true;
                if (IsDebug)
                {
                    _map.Log.AddDocumentDetail(_current, "Document was excluded by restriction", string.Empty, true, LogDocumentDetailType.restriction, tenantName, mapLine.Id.ToString());
                }
                
                return true;
            }

            // Variables the restriction set are read back before the parameter hooks run.
            if (_executer != null)
            {
                GetGlobalFields(_executer, _classInstanceName);
            }
            try
            {
                if (_currentTenantBase != null && !HandleLineParametersBegin(mapLine, _current, tenantName))
                {
                    if (IsDebug)
                    {
                        _map.Log.AddDocumentDetail(_current, "Handle line parameters failed", string.Empty, false, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                    }
                    return false;
                }
            }
            catch (Exception rowParamEx)
            {
                if (IsDebug)
                {
                    _map.Log.AddDocumentDetail(_current, "Handle line parameters failed", string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter begin process event. {4}{5}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, Environment.NewLine, rowParamEx.Message),
                        false, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                }
                OnRunErrored(new RunErrorEventArgs(string.Format("Error in '{0}'.{1}Line '{2}'.{3} Parameter begin process event. {4}{5}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, Environment.NewLine, rowParamEx.Message), this.Map.Id));
                return false;
            }

            if (_currentTenantBase != null)
            {
                // Parameters run in ProcessingOrder, and those without a column setting are
                // skipped. A false begin skips only that parameter. Exceptions mark the document
                // as errored, and processing continues with the next parameter.
                foreach (
                    MapLineParameter parameter in mapLine.Parameters.OrderBy(x => x.ProcessingOrder))
                {
                    
                    if (parameter.ColumnSetting != null)
                    {
                        try
                        {
                            if (IsDebug)
                            {
                                _map.Log.AddDocumentDetail(_current, string.Format("Beginning parameter {0}", parameter.Name), string.Empty, true, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                            }

                            if (
                            !HandleParameterBegin(parameter, _current, tenantName))
                            {
                                if (IsDebug)
                                {
                                    _map.Log.AddDocumentDetail(_current, string.Format("Processing for parameter {0} failed", parameter.Name), string.Empty, false, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                                }

                                continue;
                            }
                        }
                        catch (Exception xmlOutElBegEx)
                        {
                            if (IsDebug)
                            {
                                _map.Log.AddDocumentDetail(_current, string.Format("Processing for parameter {0} failed", parameter.Name), string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter '{4}'.{5}Parameter before set event. {6}{7}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, parameter.Name, Environment.NewLine, Environment.NewLine, xmlOutElBegEx.Message), false, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                            }

                            OnRunErrored(new RunErrorEventArgs(string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter '{4}'.{5}Parameter before set event. {6}{7}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, parameter.Name, Environment.NewLine, Environment.NewLine, xmlOutElBegEx.Message), this.Map.Id));
                            _documentError = true;
                            continue;
                        }
                        
                        try
                        {
                            HandleParamterColumnValue(parameter, parameterRow, _current, tenantName, _executer, _processingColumnValues);
                        }
                        catch (Exception elementException)
                        {
                            if (IsDebug)
                            {
                                _map.Log.AddDocumentDetail(_current, "Error setting column values", string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter '{4}'.{5}Parameter set value event. {6}{7}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, parameter.Name, Environment.NewLine, Environment.NewLine, elementException.Message),
                                    false, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                            }
                            _documentError = true;
                            OnRunErrored(
                                new RunErrorEventArgs(string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter '{4}'.{5}Parameter set value event. {6}{7}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, parameter.Name, Environment.NewLine, Environment.NewLine, elementException.Message), this.Map.Id));
                        }
                        try
                        {
                            HandleParameterEnd(parameter, _current, tenantName);
                        }
                        catch (Exception xmlOutElEnd)
                        {
                            if (IsDebug)
                            {
                                _map.Log.AddDocumentDetail(_current, "Error closing column parameter", string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter '{4}'.{5}Parameter after set event. {6}{7}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, parameter.Name, Environment.NewLine, Environment.NewLine, xmlOutElEnd.Message), false, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                            }
                            _documentError = true;
                            OnRunErrored(new RunErrorEventArgs(string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter '{4}'.{5}Parameter after set event. {6}{7}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, parameter.Name, Environment.NewLine, Environment.NewLine, xmlOutElEnd.Message), this.Map.Id));
                        }
                    }
                }

                // Every map column gets the unmapped-column hook for this row, whether or not any
                // parameter used it.
                foreach (var columnBase in _map.Columns)
                {
                    HandleUnMappedColumnValue(columnBase, parameterRow);
                }

                try
                {
                    // A false result from the end hook fails the document without setting
                    // _documentError; an exception sets it and also fails the document.
                    if (!HandleLineParametersEnd(mapLine, _current, tenantName))
                    {
                        return false;
                    }
                }
                catch (Exception mapRowParamEndEx)
                {
                    if (mapLine.Map.LogDebug)
                    {
                        _map.Log.AddDocumentDetail(_current, "Error closing line parameters", string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter after process event. {4}{5}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, Environment.NewLine, mapRowParamEndEx.Message), false, LogDocumentDetailType.parameterprocessing, tenantName, mapLine.Id.ToString());
                    }
                    _documentError = true;
                    OnRunErrored(new RunErrorEventArgs(string.Format("Error in '{0}'.{1}Line '{2}'.{3}Parameter after process event. {4}{5}", GetType().Name, Environment.NewLine, mapLine.TechnicalName, Environment.NewLine, Environment.NewLine, mapRowParamEndEx.Message), this.Map.Id));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Formats dates as year-month-day without zero padding; for example, day 5 of month 3
        /// gives &lt;year&gt;-3-5. Other values are converted to text and trimmed. A null argument
        /// throws.
        /// </summary>
        public virtual string CheckColumnType(object rowColumnObj)
        {
            if (rowColumnObj is DateTime)
            {
                return ((DateTime)rowColumnObj).Year.ToString() + "-" + ((DateTime)rowColumnObj).Month.ToString() + "-" + ((DateTime)rowColumnObj).Day.ToString();
            }
            return rowColumnObj.ToString().Trim();
        }

        #endregion
        
        #region Assembly Creation
        /// <summary>
        /// Groups the source rows that match the current row filter, using the line's stored
        /// clauses. On failure it raises an error and returns an empty table, which callers treat
        /// as no rows. Debug logging happens only during runs, so Preview writes no log detail.
        /// </summary>
        private DataTable GroupedNodeSource(MapLine mapLine, bool isRun)
        {
            DataTable nodeSource=new DataTable();            
            try
            {
                if (isRun && IsDebug)
                {
                    _map.Log.AddDetail(string.Format("Grouping data, FuntionClause = '{0}', GroupBy Clause='{1}', Row filter = {2}",mapLine.FunctionClause,mapLine.GroupByClause,_rowFilter), string.Empty, true, LogMapDetailType.xmlcreate);
                }
                nodeSource = _builder.SelectGroupByInto("NodeSource", _tblData, mapLine.FunctionClause, _rowFilter, mapLine.GroupByClause);
            }
            catch (Exception ex)
            {
                if (isRun && IsDebug)
                {
                    _map.Log.AddDetail("Grouping of data failed", string.Format("Could not generate grouped dataset for line '{0}'. {1}", mapLine.Description, ex.Message), false, LogMapDetailType.xmlcreate);
                }

                OnRunErrored(new RunErrorEventArgs(string.Format("Could not generate grouped dataset for line '{0}'. {1}{2}", mapLine.Description, Environment.NewLine, ex.Message), this.Map.Id));
                return nodeSource;
            }
            return nodeSource;
        }

        #endregion

        #region Script and Task Methods

        /// <summary>
        /// Runs a named method on the current line's script instance with an empty argument string.
        /// Failures are reported to the worker and rethrown with the inner exception's message.
        /// </summary>
        public object ExecuteClassInstanceMethod(string methodName)
        {
            try
            {
                object[] objects = { _classInstanceName, methodName, string.Empty };
                return _executer.Invoke("ExecuteClassInstanceMethod", objects);
            }
            catch (Exception ex)
            {
                if (_worker != null)
                {
                    RunErrorEventArgs eProgress = new RunErrorEventArgs(ex.InnerException.Message, this.Map.Id);
                    _worker.ReportProgress(0, eProgress);
                }
                throw new Exception(ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Records one document failure. The error is stored as the last error and in the error
        /// history and counted; DocumentPostFailure tasks run in a new DocumentTaskCode instance; a
        /// failed trace line is written; the failed source rows are copied to the error tables; and
        /// the new error count is reported. Returns the document tasks' result when they quit or
        /// cancel, otherwise Continue.
        /// </summary>
        public virtual TaskBase.TaskResult HandleError(string error, string longError)
        {
            
            // The document task instance is recreated only if some task instance name is already
            // set; SendDocument normally leaves it as DocumentTaskCode.
            if (string.IsNullOrEmpty(_taskClassInstanceName) == false && _hasDocumentTask)
            {
                _executerTasksDocument.Invoke("ClearClassInstance", new object[] { _taskClassInstanceName });
                _taskClassInstanceName = "DocumentTaskCode";
                _executerTasksDocument.Invoke("CreateClassInstance", new object[] { _taskClassInstanceName });
            }

            // Each history entry starts with a newline, so AllErrors begins with one.
            _lastError = error;
            _allErrors.AppendFormat("{0}{1}", Environment.NewLine, error);
            _errorCount++;

            if (_hasDocumentTask) //DocumentPostFailure
            {
                if (Convert.ToBoolean(_executerTasksDocument.Invoke("InstanceExists", new object[] { _taskClassInstanceName })))
                {
                    SetGlobalFields(_executerTasksDocument, _taskClassInstanceName, _hasDocumentGlobals, AssemblyOptions.DocumentTasks);  
                }

                TaskBase.TaskResult result = RunTasks(TaskBase.TaskTypes.DocumentPostFailure, _executerTasksDocument, _taskClassInstanceName);
                if (result != TaskBase.TaskResult.Continue)
                {
                    var message = string.Format("Document after fail tasks {0}.",result == TaskBase.TaskResult.Cancel?"cancelled":"failed");
                    OnRunProgressed(new RunProgressEventArgs(message, false, LabelOption.Message, this.Map.Id));
                    if (_currentLogLine != null)
                    {
                        _currentLogLine.Message = message;
                    }
                    return result;
                }

                GetGlobalFields(_executerTasksDocument, _taskClassInstanceName);
            }

            // A log line is created here only if SendDocumentBefore did not create one, for
            // example when building the document failed before sending; _count advances so the
            // next log line gets a new number.
            if (_map.LogErrors && _map.LogEnabled)
            {
                var traceLine = new TraceLine { TraceHeader = _traceHeader };
                if (_currentLogLine == null)
                {
                    _currentLogLine = new DestinationLog(_count)
                    {
                        KeyString = _rowFilter
                    };
                    _count++;
                }
                _currentLogLine.Success = false;
                _currentLogLine.Message = error;
                _currentLogLine.Save(_map, ref traceLine);
                _traceHeader.TraceLines.Add(traceLine);
            }
            
            // When a long error is present, it is the text stored as RowError on the failed rows.
            string errorString = string.Empty;
            if (longError != string.Empty)
            {
                errorString = longError;
            }
            else
            {
                errorString = error;
            }


            // Rows are picked with the current row filter, so every source row of the failed
            // master row is copied, not only the rows of one line.
            AddErrorRows(_rowFilter, errorString);

            // The error count is published as progress, and the message as a run error, on every
            // call.
            OnRunProgressed(new RunProgressEventArgs(_errorCount.ToString(), false, LabelOption.ErrorCount, this.Map.Id));
            OnRunErrored(new RunErrorEventArgs(error, this.Map.Id));
            return TaskBase.TaskResult.Continue;
        }
        #endregion

        #region Assembly Validation
        /// <summary>
        /// Checks three preconditions and reports each failure as a run error and as the last
        /// error. Every key column must exist in the source table; line mappings are checked only
        /// when all keys exist; and at least one tenant must be selected or a real destination
        /// definition set.
        /// </summary>
        private bool Valid()
        {
            string error = string.Empty;
            bool returnValue = true;
            bool allKeyFields = true;
            int selectedTenants = 0;

            foreach (KeyColumn keyColumn in _map.KeyColumns)
            {
                if (!_tblData.Columns.Contains(keyColumn.ColumnName.Trim()))
                {
                    allKeyFields = false;
                    break;
                }
            }

            if (allKeyFields == false)
            {
                error = MessageHelper.GetMessage(35,_map.Id);
                OnRunErrored(new RunErrorEventArgs(error, this.Map.Id));
                _lastError = error;
                returnValue = false;
            }
            else
            {
                string mappingErrorMessage = string.Empty;
                _map.CheckAllLineMappings(false, ref mappingErrorMessage);
                if (!string.IsNullOrEmpty(mappingErrorMessage))
                {
                   error = mappingErrorMessage;
                   OnRunErrored(new RunErrorEventArgs(error, this.Map.Id));
                   returnValue = false;
                   _lastError = error;
                   returnValue = false;
                }
            }

            selectedTenants = 0;
            foreach (TenantBase tenant in _map.Tenants)
            {
                if (tenant.Selected)
                {
                    selectedTenants++;
                }
            }

            // The destination definition is compared case-insensitively with 'return
            // string.empty', with or without the C# semicolon, so a definition that only returns
            // string.Empty counts as none.
            if ((selectedTenants == 0) && ((_map.DestinationDefinition == string.Empty) || (_map.DestinationDefinition.ToLower() == "return string.empty") || (_map.DestinationDefinition.ToLower() == "return string.empty;")))
            {
                error = MessageHelper.GetMessage(173,_map.Id);
                OnRunErrored(new RunErrorEventArgs(error, this.Map.Id));
                returnValue = false;
                _lastError = error;
            }

            return returnValue;
        }
        #endregion

        #region Task
        
        /// <summary>
        /// Runs the enabled tasks of one type in Sequence order against the given executer and
        /// class instance. String fields pass through ReplaceGlobals for the run and are restored
        /// afterwards, and HandleTaskCompleted turns each outcome into Continue, Quit or Cancel.
        /// The first Quit or Cancel ends the loop and is returned; otherwise the result is
        /// Continue.
        /// </summary>
        public virtual TaskBase.TaskResult RunTasks(TaskBase.TaskTypes type, IRemoteInterface executer, string className)
        {
            
            // A null task list means no tasks, and the result is Continue.
            if (_map.Tasks != null)
            {
                foreach (TaskBase task in _map.Tasks.Where(w => w.TaskType == type && w.Enable == true).OrderBy(o => o.Sequence))
                {
                    LogTaskBase taskLog = null;
                    // Map-level tasks get their own log object, added to the map log after the
                    // task runs; document tasks log under the current document and tenant.
                    if (IsDebug)
                    {
                        if (task.TaskType == TaskBase.TaskTypes.MapPostFailure || 
                            task.TaskType == TaskBase.TaskTypes.MapPostSuccess || 
                            task.TaskType == TaskBase.TaskTypes.MapPre)
                        {
                            taskLog = new LogMapTask(task, _map.Log);
                        }
                        else
                        {
                            taskLog = _map.Log.AddDocumentTask(_current, task, _currentTenantBase.Name ?? "", string.Empty);
                        }
                    }

                    bool taskSuccess = true;
                    var resume = TaskBase.TaskResult.Continue;
                    string errorString = string.Empty;

                    // Dispatch is by the task's exact class name, so a subclass of one of these
                    // task types matches no case and is skipped.
                    switch (task.GetType().Name)
                    {
                        case "TaskIo":

                            var iotask = (TaskIo)task;
                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.start, string.Empty, string.Empty);
                            }
                            // The original paths are kept so the substituted values apply only to
                            // this run of the task.
                            var fromPath = iotask.FromPath;
                            var toPath = iotask.ToPath;

                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("From path = '{0}', To path = '{1}'",fromPath,toPath), string.Empty);
                            }

                            iotask.FromPath = ReplaceGlobals(iotask.FromPath);
                            if (IsDebug)
                            {
                                if (iotask.FromPath != fromPath)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("From path changed to '{0}' through global variable replace", iotask.FromPath), string.Empty);
                                }
                            }
                            iotask.ToPath = ReplaceGlobals(iotask.ToPath);
                            if (IsDebug)
                            {
                                if (iotask.ToPath != toPath)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("To path changed to '{0}' through global variable replace", iotask.ToPath), string.Empty);
                                }

                                taskLog.AddDetail(task, true, LogTaskDetailState.process, "Processing task", string.Empty);
                            }

                            // There is no exception handler in this branch, so an exception from
                            // the IO task leaves RunTasks.
                            taskSuccess = iotask.RunTask(out errorString);

                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    taskLog.AddDetail(task, false, LogTaskDetailState.process, "Task process returned with errors",errorString);
                                }
                                else
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed", string.Empty);   
                                }
                            }

                            // Restored before HandleTaskCompleted, so the configured paths are
                            // back on the task whatever the outcome.
                            iotask.FromPath = fromPath;
                            iotask.ToPath = toPath;

                            HandleTaskCompleted(errorString, task, taskSuccess, out resume);

                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    if (resume == TaskBase.TaskResult.Continue)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);   
                                    }
                                    else if (resume == TaskBase.TaskResult.Cancel)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be cancelled", string.Empty);   
                                    }
                                    else
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be stopped", string.Empty);   
                                    }
                                }
                                if ((taskLog) is LogMapTask)
                                {
                                    _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                }
                            }

                            if ((resume==TaskBase.TaskResult.Quit || resume==TaskBase.TaskResult.Cancel))
                            {
                                return resume;
                            }
                            break;

                        case "TaskRunFile":

                            var fileTask = (TaskRunFile) task;
                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.start, string.Empty, string.Empty);   
                            }

                            var originalFilePath = fileTask.FilePath;
                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("Run file path = {0}", originalFilePath), string.Empty);   
                            }

                            fileTask.FilePath = ReplaceGlobals(fileTask.FilePath);
                            if (IsDebug)
                            {
                                if (fileTask.FilePath != originalFilePath)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("Run file path changed to '{0}' by global variable replace", fileTask.FilePath), string.Empty);      
                                }

                                taskLog.AddDetail(task, true, LogTaskDetailState.process, "Processing task", string.Empty);   
                            }

                            // Tasks that use source fields also receive the last line's rows, the
                            // validation errors and the per-tenant error tables.
                            taskSuccess = fileTask.UsesSourceFields
                                              ? fileTask.RunTask(out errorString, _currentDataRows, Map.ValidationErrors, _processErrors)
                                              : fileTask.RunTask(out errorString);

                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    taskLog.AddDetail(task, false, LogTaskDetailState.process, "Process task returned errors", errorString);   
                                }
                                else
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed", string.Empty);   
                                }
                            }
                            
                            fileTask.FilePath = originalFilePath;
                            HandleTaskCompleted(errorString, task, taskSuccess, out resume);

                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    if (resume == TaskBase.TaskResult.Continue)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);   
                                    }
                                    else if (resume == TaskBase.TaskResult.Cancel)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be cancelled", string.Empty);   
                                    }
                                    else
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be stopped", string.Empty);   
                                    }
                                }
                                if ((taskLog) is LogMapTask)
                                {
                                    _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                }
                            }

                            if ((resume == TaskBase.TaskResult.Quit || resume == TaskBase.TaskResult.Cancel))
                            {
                                return resume;
                            }
                            break;

                        case "TaskRunMap":
                            var runmaptask = (TaskRunMap)task;
                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.start, string.Empty, string.Empty);
                                taskLog.AddDetail(task, true, LogTaskDetailState.process, "Processing task", string.Empty);
                            }

                            // When the map runs as a progress view and the task asks for a new
                            // tab, the child map is handed to a RunMapTask listener, and this
                            // thread waits in 100 ms steps until the listener reports completion.
                            if (this.Map.IsProgress && runmaptask.ShowInNewProcessTab)//If is in background
                            {
                                RunMapEventArgs args = new RunMapEventArgs(runmaptask, _tblData, executer, className, string.Format("Running map {0}", runmaptask.RunMapID), this.Map.Id);

                                OnMapRunTask(args);

                                while (args.RunComplete == false)
                                {
                                    System.Threading.Thread.Sleep(100);
                                }

                                taskSuccess = args.Successful;
                            }
                            else
                            {
                                // Otherwise the child map runs inline and receives the source
                                // table, the executer and the class instance.
                                taskSuccess = runmaptask.RunTask(out errorString, _tblData, executer, className);
                            }

                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    taskLog.AddDetail(task, false, LogTaskDetailState.process, "Process task returned errors", errorString);
                                }
                                else
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Process task completed", string.Empty);
                                }
                            }
                            
                            HandleTaskCompleted(errorString, task, taskSuccess, out resume);

                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    if (resume == TaskBase.TaskResult.Continue)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);
                                    }
                                    else if (resume == TaskBase.TaskResult.Cancel)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will cancel", string.Empty);
                                    }
                                    else
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be stopped", string.Empty);
                                    }
                                }
                                if ((taskLog) is LogMapTask)
                                {
                                    _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                }
                            }

                            if ((resume == TaskBase.TaskResult.Quit || resume == TaskBase.TaskResult.Cancel))
                            {
                                return resume;
                            }
                            break;

                        case "TaskSendMail":
                            var mailtask = (TaskSendMail)task;
                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.start, string.Empty, string.Empty);
                            }

                            // Every mail field is saved, substituted and later restored, so
                            // runtime variables can appear in addresses, subject or body.
                            var bccaddress = mailtask.BccAddress;
                            var ccaddress = mailtask.CcAddress;
                            var toaddress = mailtask.ToAddress;
                            var fromaddress = mailtask.FromAddress;
                            var mailMessage = mailtask.Message;
                            var subject = mailtask.Subject;

                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("BccAddress = '{0}', CcAddress = '{1}', ToAddress = '{2}', FromAddress = '{3}', Subject = '{4}', Message = '{5}'",bccaddress,ccaddress,toaddress,fromaddress,subject,mailMessage), string.Empty);
                            }

                            mailtask.BccAddress = ReplaceGlobals(mailtask.BccAddress);
                            if (IsDebug)
                            {
                                if (mailtask.BccAddress != bccaddress)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("BccAddress changed to '{0}' by global variable replace", mailtask.BccAddress), string.Empty);   
                                }
                            }

                            mailtask.CcAddress = ReplaceGlobals(mailtask.CcAddress);
                            if (IsDebug)
                            {
                                if (mailtask.CcAddress != ccaddress)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("CcAddress changed to '{0}' by global variable replace", mailtask.CcAddress), string.Empty);   
                                }
                            }

                            mailtask.ToAddress = ReplaceGlobals(mailtask.ToAddress);
                            if (IsDebug)
                            {
                                if (mailtask.ToAddress != toaddress)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("ToAddress changed to '{0}' by global variable replace", mailtask.ToAddress), string.Empty);   
                                }
                            }

                            mailtask.FromAddress = ReplaceGlobals(mailtask.FromAddress);
                            if (IsDebug)
                            {
                                if (mailtask.FromAddress != fromaddress)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("FromAddress changed to '{0}' by global variable replace", mailtask.FromAddress), string.Empty);   
                                }
                            }

                            mailtask.Message = ReplaceGlobals(mailtask.Message);
                            if (IsDebug)
                            {
                                if (mailtask.Message != mailMessage)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("Message changed to '{0}' by global variable replace", mailtask.Message), string.Empty);   
                                }
                            }

                            mailtask.Subject = ReplaceGlobals(mailtask.Subject);
                            if (IsDebug)
                            {
                                if (mailtask.Subject != subject)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("Subject changed to '{0}' by global variable replace", mailtask.Subject), string.Empty);
                                    taskLog.AddDetail(task, true, LogTaskDetailState.process, "Processing task", string.Empty);
                                }
                            }

                            // The SMTP server comes from setup; with source fields the task also
                            // receives the last line's rows.
                            taskSuccess = mailtask.UsesSourceFields
                                              ? mailtask.RunTask(out errorString, Setup.Instance.SmtpServer, _currentDataRows, Map.ValidationErrors, _processErrors)
                                              : mailtask.RunTask(out errorString, Setup.Instance.SmtpServer, Map.ValidationErrors, _processErrors);
                            
                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    taskLog.AddDetail(task, false, LogTaskDetailState.process, "Process returned with errors", errorString);
                                }
                                else
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Process completed", string.Empty);
                                }
                            }
                            
                            mailtask.BccAddress = bccaddress;
                            mailtask.CcAddress = ccaddress;
                            mailtask.ToAddress = toaddress;
                            mailtask.FromAddress = fromaddress;
                            mailtask.Message = mailMessage;
                            mailtask.Subject = subject;

                            HandleTaskCompleted(errorString, task, taskSuccess, out resume);

                            if (IsDebug)
                            {
                                if (errorString != string.Empty)
                                {
                                    if (resume == TaskBase.TaskResult.Continue)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);
                                    }
                                    else if (resume == TaskBase.TaskResult.Cancel)
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be cancelled", string.Empty);
                                    }
                                    else
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be stopped", string.Empty);
                                    }
                                }
                                if ((taskLog) is LogMapTask)
                                {
                                    _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                }
                            }

                            if ((resume == TaskBase.TaskResult.Quit || resume == TaskBase.TaskResult.Cancel))//If this task must affect the map as a whole...
                            {
                                return resume;
                            }
                            break;

                        case "TaskScript":
                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.start, string.Empty, string.Empty);
                                taskLog.AddDetail(task, true, LogTaskDetailState.process, "Processing task", string.Empty);
                            }
                            try //Level 1 exception handler
                            {

                                // For document-level script tasks that use source fields, the
                                // first row of the last line is pushed as string fields named with
                                // an underscore plus the column name, without the upper-casing
                                // that SetDynamicFields applies.
                                if (task.UsesSourceFields)
                                {
                                    if (task.TaskType == TaskBase.TaskTypes.DocumentPostFailure
                                        || task.TaskType == TaskBase.TaskTypes.DocumentPostSuccess ||
                                        task.TaskType == TaskBase.TaskTypes.DocumentPre)
                                    {
                                        try
                                        {
                                            if (_currentDataRows != null && _currentDataRows.Count()>0)
                                            {
                                                List<KeyValuePair<string, object>> dynamicFields = new List<KeyValuePair<string, object>>();
                                                DataRow row = _currentDataRows.First();
                                                foreach (DataColumn column in row.Table.Columns)
                                                {
                                                    dynamicFields.Add(new KeyValuePair<string, object>("_" + column.ColumnName, row[column.ColumnName].ToString()));
                                                }
                                                executer.Invoke("SetVariablesFromList", new object[] { className, dynamicFields });                                             
                                            }
                                        }
                                        catch (DynamicAssemblyException dex)
                                        {
                                            throw new Exception(string.Format("{0} : {1}", dex.PelroTecMessage, dex.InnerException.Message));
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new Exception(ex.InnerException.Message);
                                        }
                                    }

                                }

                                try //Level 2 exception handler
                                {
                                    // The script method name joins the task type and the task name
                                    // with an underscore; for example, a DocumentPre task named
                                    // Check calls DocumentPre_Check. Its result, converted to
                                    // bool, is the task outcome.
                                    object[] objects = { className, type + "_" + task.TaskName, "true" };                                  

                                    taskSuccess = Convert.ToBoolean(executer.Invoke("ExecuteClassInstanceMethod", objects));
                                }
                                catch (DynamicAssemblyException dex)
                                {
                                    if (_worker != null)
                                    {
                                        RunErrorEventArgs eProgress = new RunErrorEventArgs(string.Format("{0} : {1}", dex.PelroTecMessage, dex.InnerException.Message), this.Map.Id);
                                        _worker.ReportProgress(0, eProgress);
                                    }
                                    throw new Exception(string.Format("{0} : {1}", dex.PelroTecMessage, dex.InnerException.Message));
                                }
                                catch (Exception ex)
                                {
                                    if (_worker != null)
                                    {
                                        RunErrorEventArgs eProgress = new RunErrorEventArgs(ex.InnerException.Message, this.Map.Id);
                                        _worker.ReportProgress(0, eProgress);
                                    }
                                    throw new Exception(ex.InnerException.Message);
                                }

                                if (IsDebug)
                                {
                                    if (errorString != string.Empty)
                                    {
                                        taskLog.AddDetail(task, false, LogTaskDetailState.process, "Task returned with errors", errorString);
                                    }
                                    else if (taskSuccess == false)
                                    {
                                        taskLog.AddDetail(task, false,LogTaskDetailState.complete, "Task run script failed, processing will be stopped", string.Empty);
                                    }
                                    else
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed", string.Empty);
                                    }
                                }

                                // Variables the script changed are read back before the outcome is
                                // evaluated.
                                GetGlobalFields(executer, className);

                                HandleTaskCompleted(errorString, task, taskSuccess, out resume);

                                if (IsDebug)
                                {
                                    if (errorString != string.Empty)
                                    {
                                        if (resume == TaskBase.TaskResult.Continue)
                                        {
                                            taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);
                                        }
                                        else if (resume == TaskBase.TaskResult.Cancel)
                                        {
                                            taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be cancelled", string.Empty);
                                        }
                                        else
                                        {
                                            taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be stopped", string.Empty);
                                        }
                                    }
                                    if ((taskLog) is LogMapTask)
                                    {
                                        _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                    }
                                }
                            }
                            catch (Exception ex) //Level 1 exception handler
                            {
                                // Any failure inside this branch, including the rethrown script
                                // errors above, is reported and results in Cancel rather than
                                // Quit.
                                var message = "Task run script failed. ";
                                message = message + Environment.NewLine + ex.Message;

                                if (IsDebug)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task run script failed, processing will be stopped", ex.Message);
                                    if ((taskLog) is LogMapTask)
                                    {
                                        _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                    }
                                }

                                OnRunErrored(new RunErrorEventArgs(message, this.Map.Id));
                                resume = TaskBase.TaskResult.Cancel;
                            }
                            if ((resume == TaskBase.TaskResult.Quit || resume == TaskBase.TaskResult.Cancel))//If this task must affect the map as a whole...
                            {
                                return resume;
                            }
                            break;

                        case "TaskSqlCommand":
                            var sqlcommandtask = (TaskSqlCommand)task;
                            try
                            {
                                if (IsDebug)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.start, string.Empty, string.Empty);
                                }

                                // The SQL code is substituted for this run and restored before the
                                // outcome is evaluated. A non-empty return value is written into
                                // the script variable named by ReturnVariable, wrapped in an
                                // object array.
                                string originalCode = sqlcommandtask.Code;

                                if (IsDebug)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("Code = {0}", originalCode), string.Empty);
                                }
                                sqlcommandtask.Code = ReplaceGlobals(sqlcommandtask.Code);
                                if (IsDebug)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.setup, string.Format("Code changed to '{0}' by global variable replace", sqlcommandtask.Code), string.Empty);   

                                    taskLog.AddDetail(task, true, LogTaskDetailState.process, "Processing task", string.Empty);   
                                }

                                var returnValue = string.Empty;

                                taskSuccess = sqlcommandtask.UsesSourceFields
                                                  ? sqlcommandtask.RunTask(out errorString, out returnValue, _currentDataRows) 
                                                  : sqlcommandtask.RunTask(out errorString, out returnValue);

                                if (returnValue != string.Empty && sqlcommandtask.ReturnVariable!= string.Empty)
                                {
                                    executer.Invoke("SetVariable", new object[] { className, sqlcommandtask.ReturnVariable, new object[] { returnValue } });       
                                }
                                
                                if (IsDebug)
                                {
                                    if (errorString != string.Empty)
                                    {
                                        taskLog.AddDetail(task, false, LogTaskDetailState.process, "Process task returned errors", errorString);
                                    }
                                    else
                                    {
                                        taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed", string.Empty);   
                                    }
                                }
                                
                                sqlcommandtask.Code = originalCode;
                                HandleTaskCompleted(errorString, task, taskSuccess, out resume);

                                if (IsDebug)
                                {
                                    if (errorString != string.Empty)
                                    {
                                        if (resume == TaskBase.TaskResult.Continue)
                                        {
                                            taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);   
                                        }
                                        else if (resume == TaskBase.TaskResult.Cancel)
                                        {
                                            taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be cancelled", string.Empty);   
                                        }
                                        else
                                        {
                                            taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be stopped", string.Empty);   
                                        }
                                    }
                                    if ((taskLog) is LogMapTask)
                                    {
                                        _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                string message = "Task run sql command failed. ";
                                message += Environment.NewLine + ex.Message;
                                if (IsDebug)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task run sql command failed, processing will be stopped", ex.Message);
                                    if ((taskLog) is LogMapTask)
                                    {
                                        _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                    }
                                }
                                
                                OnRunErrored(new RunErrorEventArgs(message, this.Map.Id));
                                // An exception from a SQL command quits, whereas a script task
                                // exception cancels.
                                resume = TaskBase.TaskResult.Quit;
                            }
                            if ((resume == TaskBase.TaskResult.Cancel || resume == TaskBase.TaskResult.Quit))
                            {
                                return resume;
                            }
                            break;

                        case "TaskSqlValidation":
                            if (IsDebug)
                            {
                                taskLog.AddDetail(task, true, LogTaskDetailState.start, string.Empty, string.Empty);
                                taskLog.AddDetail(task, true, LogTaskDetailState.process, "Processing task", string.Empty);   
                            }
                            try
                            {
                                var sqlcommandvalidationtask = (TaskSqlValidation)task;
                                // Only DocumentPre validation tasks run here; MapDataCheck
                                // validations run in Process, and validation tasks of other types
                                // are passed over with Continue.
                                if (task.TaskType == TaskBase.TaskTypes.DocumentPre)//Keep only one validation table per task
                                {

                                    var originalDatabase = sqlcommandvalidationtask.SqlDatabase;
                                    // With AllowRuntimeTenant the query targets the current
                                    // tenant's runtime database for this document only; the
                                    // configured database is restored afterwards.
                                    if (sqlcommandvalidationtask.AllowRuntimeTenant)
                                    {
                                        sqlcommandvalidationtask.SqlDatabase = _currentTenantBase.TenantRuntimeDatabase;
                                        if (IsDebug)
                                        {
                                            if (originalDatabase != sqlcommandvalidationtask.SqlDatabase)
                                            {
                                                taskLog.AddDetail(task, true, LogTaskDetailState.process, string.Format("Validation database set to {0}",sqlcommandvalidationtask.SqlDatabase),string.Empty);
                                            }
                                        }
                                    }
                                    // The task adds its findings to _validationTables and to the
                                    // map's ValidationErrors; a false outcome marks the map's
                                    // validation as failed.
                                    taskSuccess = sqlcommandvalidationtask.RunDocumentTask(out errorString, _validationTables, _currentDataRows, Map.ValidationErrors, taskLog);

                                    if (!taskSuccess)
                                    {
                                        _map.ValidationFailed = true;
                                    }

                                    sqlcommandvalidationtask.SqlDatabase = originalDatabase;
                                    if (IsDebug)
                                    {
                                        if (errorString != string.Empty)
                                        {
                                            taskLog.AddDetail(task, false, LogTaskDetailState.process, "Task returned with errors", errorString);   
                                        }
                                        else if (taskSuccess == false)
                                        {
                                            taskLog.AddDetail(task, false, LogTaskDetailState.complete, "Task sql validation failed, processing will be stopped", string.Empty);
                                        }
                                        else
                                        {
                                            taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed", string.Empty);   
                                        }
                                    }

                                    HandleTaskCompleted(errorString, task, taskSuccess, out resume);

                                    if (IsDebug)
                                    {
                                        if (errorString != string.Empty)
                                        {
                                            if (resume == TaskBase.TaskResult.Continue)
                                            {
                                                taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will continue", string.Empty);   
                                            }
                                            else if (resume == TaskBase.TaskResult.Cancel)
                                            {
                                                taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be cancelled", string.Empty);   
                                            }
                                            else
                                            {
                                                taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task completed with errors, processing will be stopped", string.Empty);   
                                            }
                                        }
                                        if ((taskLog) is LogMapTask)
                                        {
                                            _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                        }
                                    }
                                }
                                else
                                {
                                    resume = TaskBase.TaskResult.Continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                string message = "Task sql validation failed. ";
                                message += Environment.NewLine + ex.Message;
                                if (IsDebug)
                                {
                                    taskLog.AddDetail(task, true, LogTaskDetailState.complete, "Task sql validation failed, processing will be stopped", ex.Message);   
                                    if ((taskLog) is LogMapTask)
                                    {
                                        _map.Log.LogMapTasks.Add(taskLog as LogMapTask);
                                    }
                                }
                                
                                OnRunErrored(new RunErrorEventArgs(message, this.Map.Id));
                                resume = TaskBase.TaskResult.Quit;
                            }
                            if ((resume == TaskBase.TaskResult.Cancel || resume == TaskBase.TaskResult.Quit))
                            {
                                return resume;
                            }
                            break;

                    }
                }
            }
            
            return TaskBase.TaskResult.Continue;
        }

        //processError - error string
        //task - the task just completed
        //taskSuccess - whether task was a success or not
        //resume - whether to resume, or stop map from running
        private void HandleTaskCompleted(string error, TaskBase iotask, bool taskSuccess, out TaskBase.TaskResult resume)
        {
            // Turns the task's OnFailure or OnSuccess code into Continue, Quit or Cancel; a code
            // outside 0 to 2 leaves Continue. Messages name the task and append the error, and for
            // failures the word Map is replaced with Document for document-level tasks. Cancel
            // outcomes go to RunInformation instead of Errored, so they are not written to the
            // event log.
            resume = TaskBase.TaskResult.Continue;

            // The task level comes from the type name: types starting with 'document' in lower
            // case are document tasks, all others are map tasks.
            var taskLevel = iotask.TaskType.ToString().ToLower().StartsWith("document")?"Document":"Map";

            if (taskSuccess == false)//Unwanted outcome..
            {
                if (iotask.OnFailure == TaskBase.TaskActionNextstepValue)//Ignore
                {
                    string innerMessage = MessageHelper.GetMessage(93,iotask.TaskName).Replace("Map",taskLevel);
                    innerMessage = string.Format("{0} {1}", innerMessage, error);
                    OnRunErrored(new RunErrorEventArgs(innerMessage, this.Map.Id));
                    resume = TaskBase.TaskResult.Continue;
                }
                else if (iotask.OnFailure == TaskBase.TaskActionQuitValue)//Stop
                {
                    string messageProcessing = MessageHelper.GetMessage(94,iotask.TaskName).Replace("Map", taskLevel);
                    messageProcessing = string.Format("{0} {1}", messageProcessing, error);
                    OnRunErrored(new RunErrorEventArgs(messageProcessing, this.Map.Id));
                    resume = TaskBase.TaskResult.Quit;
                }
                else if (iotask.OnFailure == TaskBase.TaskActionCancelValue)//Cancel and inform the user
                {
                    string messageProcessing = MessageHelper.GetMessage(454,iotask.TaskName).Replace("Map", taskLevel);
                    messageProcessing = string.Format("{0} {1}", messageProcessing, error);
                    OnRunInformation(new RunInformationEventArgs(messageProcessing, this.Map.Id));
                    resume = TaskBase.TaskResult.Cancel;
                }
            }
            else //Wanted outcome
            {
                if (iotask.OnSuccess == TaskBase.TaskActionNextstepValue)//Continue
                {
                    resume = TaskBase.TaskResult.Continue;
                }
                else if (iotask.OnSuccess == TaskBase.TaskActionQuitValue)//Stop
                {
                    string messageProcessing = MessageHelper.GetMessage(95,iotask.TaskName);
                    messageProcessing = string.Format("{0} {1}", messageProcessing, error);
                    OnRunErrored(new RunErrorEventArgs(messageProcessing, this.Map.Id));
                    resume = TaskBase.TaskResult.Quit;   
                }
                else if (iotask.OnSuccess == TaskBase.TaskActionCancelValue)//Cancel and inform the user
                {
                    string messageProcessing = MessageHelper.GetMessage(455,iotask.TaskName);
                    messageProcessing = string.Format("{0} {1}", messageProcessing, error);
                    OnRunInformation(new RunInformationEventArgs(messageProcessing, this.Map.Id));
                    resume = TaskBase.TaskResult.Cancel;
                }   
            }
        }
        #endregion
        
        #region Post Process

        #region Save Error String
        /// <summary>
        /// Copies every source row that matches the filter into both the run-wide error table and
        /// the current tenant's error table. RowError is set on the source row itself before
        /// importing, so _tblData keeps the message too. Select failures are ignored, leaving
        /// nothing copied.
        /// </summary>
        private void AddErrorRows(string filter, string errorMessage)
        {
            if (_tableErrorData == null)
            {
                _tableErrorData = _tblData.Clone();
            }
            
            var tenantTable = _currentTenantBase != null ? GetCurrentTenantTable(_currentTenantBase) : new KeyValuePair<TenantBase, DataTable>(null, _tblData.Clone());
            try
            {
                foreach (var row in _tblData.Select(filter))
                {
                    row.RowError = errorMessage;
                    _tableErrorData.ImportRow(row);
                    tenantTable.Value.ImportRow(row);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds the error table for a tenant by server and technical name, or adds a new empty
        /// clone of the source schema named ErrorTable, so each tenant has one table for the run.
        /// </summary>
        private KeyValuePair<TenantBase, DataTable> GetCurrentTenantTable(TenantBase tenant)
        {
            foreach (var processError in _processErrors.Where(processError => processError.Key.ServerName == tenant.ServerName && processError.Key.TechnicalName == tenant.TechnicalName))
            {
                return processError;
            }
            var newValue = new KeyValuePair<TenantBase, DataTable>(_currentTenantBase, _tblData.Clone());
            newValue.Value.TableName = "ErrorTable";
            _processErrors.Add(newValue);
            return newValue;
        }

        /// <summary>
        /// Same lookup as GetCurrentTenantTable, but a new entry is keyed by the given tenant.
        /// </summary>
        private KeyValuePair<TenantBase, DataTable> GetValidationTenantTable(TenantBase tenant)
        {
            foreach (
                var processError in
                    _processErrors.Where(
                        processError =>
                            processError.Key.ServerName == tenant.ServerName &&
                            processError.Key.TechnicalName == tenant.TechnicalName))
            {
                return processError;
            }
            var newValue = new KeyValuePair<TenantBase, DataTable>(tenant, _tblData.Clone());
            newValue.Value.TableName = "ErrorTable";
            _processErrors.Add(newValue);
            return newValue;
        }


        /// <summary>
        /// Saves the per-tenant error tables through the map when any error row exists and
        /// LogSourceData is on; otherwise it does nothing and returns true. A save failure is
        /// raised as a run error and returns false.
        /// </summary>
        public virtual bool SaveErrorFiles()
        {
            if (_tableErrorData == null)
            {
                return true;
            }
            if (_map.LogSourceData == false)
            {
                return true;
            }
            try
            {
                var errorData = new DataSet();
                errorData.Tables.Add(_tableErrorData);

                _map.SaveErrorFile(_processErrors);
                // Sets ErrorsSaved on the activity record, which Save stores right after this
                // call.
                _mapRunActivity.ErrorsSaved = true;
            }
            catch (Exception ex)
            {
                OnRunErrored(new RunErrorEventArgs(MessageHelper.GetMessage(73) + ex.Message, this.Map.Id));
                return false;
            }
            return true;
        }

        /// <summary>
        /// For example, RunNumber 12 and id ' ORD ' give &lt;ErrorFilePath&gt;\ORD_11.xml; the run
        /// number is reduced by one before use.
        /// </summary>
        public virtual string BuildErrorFilePath()
        {
            long runNo = _map.RunNumber - 1;
            return Setup.Instance.ErrorFilePath + "\\" + _map.Id.Trim() + "_" + runNo.ToString() + ".xml";
        }

        #endregion

        /// <summary>
        /// Stores the run's activity record and, when logging is on, the trace header with the same
        /// totals; error files are saved between the two. Always returns true.
        /// </summary>
        private bool Save()
        {
            _mapRunActivity.Successful = _success;
            _mapRunActivity.MapId = _map.Id;
            _mapRunActivity.RunNumber = _map.RunNumber;
            // The saved record count is the document counter _count, not the expected
            // _recordCount.
            _mapRunActivity.RecordCount = _count;
            _mapRunActivity.ErrorCount = _errorCount;
            _mapRunActivity.UserId = SessionFactory.GetSetup().User.Id;
            _mapRunActivity.StartTime = _startTime;
            _mapRunActivity.EndTime = _endTime;
            _mapRunActivity.ElapsedTime = _elapsedString;

            if (_map.LogEnabled == false)
            {
                _mapRunActivity.TraceRecords = false;
            }
            else
            {
                _mapRunActivity.TraceRecords = true;
                _traceHeader.MapId = _map.Id;
                _traceHeader.RunNumber = _map.RunNumber;
                _traceHeader.RecordCount = _count;
                _traceHeader.ErrorCount = _errorCount;
                _traceHeader.SuccessCount = _successCount;
                _traceHeader.StartDate = _startTime;
                _traceHeader.EndDate = _endTime;
                _traceHeader.ElapsedTime = _elapsedString;
                _traceHeader.Success = _success;
                _traceHeader.Username = _map.ModifiedUser;
                _traceHeader.Save();
            }
            SaveErrorFiles();
            _mapRunActivity.Save();

            return true;
        }
        #endregion
        
        #region Send Document
        /// <summary>
        /// Sends the current document. For a tenant document, DocumentPre tasks run, then Send
        /// unless a parameter error occurred, and the outcome goes to SendDocumentAfter. Afterwards
        /// the destination definition script is evaluated and its result collected for defined
        /// tenants, and worker cancellation is honoured. Any exception yields Quit.
        /// </summary>
        private TaskBase.TaskResult SendDocument()
        {
            try
            {
                List<DataRow> dataRows = new List<DataRow>();

                SendEventArgs args = null;

                foreach (DataRow row in _tblData.Rows)
                {
                    dataRows.Add(row);
                }

                if (_hasDocumentTask)
                {
                    // Any previous task instance is cleared and a new DocumentTaskCode instance
                    // created for each document, so document scripts start with current globals
                    // and no leftover field values.
                    if (string.IsNullOrEmpty(_taskClassInstanceName) == false)
                    {
                        _executerTasksDocument.Invoke("ClearClassInstance", new object[] { _taskClassInstanceName });
                    }
                    _taskClassInstanceName = "DocumentTaskCode";
                    _executerTasksDocument.Invoke("CreateClassInstance", new object[] { _taskClassInstanceName });
                    
                    if (Convert.ToBoolean(_executerTasksDocument.Invoke("InstanceExists", new object[] { _taskClassInstanceName })))
                    {
                        SetGlobalFields(_executerTasksDocument, _taskClassInstanceName, true, AssemblyOptions.DocumentTasks);
                    }
                }
                
                if (IsDebug && _currentTenantBase != null)
                {
                    _map.Log.AddDocumentDetail(_current, "Initiating document pre tasks", string.Empty, true, LogDocumentDetailType.pretasks, _currentTenantBase.Name ?? "", string.Empty);
                }

                if (_currentTenantBase != null)
                {
                    //before send...
                    TaskBase.TaskResult beforeResult = SendDocumentBefore();

                    if (beforeResult != TaskBase.TaskResult.Continue)
                    {
                        if (IsDebug)
                        {
                            _map.Log.AddDocumentDetail(_current, "Document pre tasks failed", string.Empty, true, LogDocumentDetailType.pretasks, _currentTenantBase.Name ?? "", string.Empty);
                        }
                        return beforeResult;
                    }
                    
                    // A document with parameter errors is not sent; it is treated as a failed send
                    // that still allows post tasks.
                    if (_documentError)
                    {
                        args = new SendEventArgs(_currentTenantBase)
                        {
                            Success = false,
                            RunPostTasks = true,
                            Error = "Document was not sent due to document errors."
                        };
                    }
                    else
                    {
                        // Send receives the master row number and the map.
                        args = Send(_currentTenantBase, _current, _map);
                    }

                    if (IsDebug)
                    {
                        if (args.Success)
                        {
                            _map.Log.AddDocumentDetail(_current, "Document send was successful", string.Empty, true, LogDocumentDetailType.send, _currentTenantBase.Name ?? "", string.Empty);
                        }
                        else
                        {
                            _map.Log.AddDocumentDetail(_current, args.Error, args.LongError != string.Empty ? args.LongError : args.Error, false, LogDocumentDetailType.send, _currentTenantBase.Name ?? "", string.Empty);
                        }
                    }

                    if (IsDebug)
                    {
                        _map.Log.AddDocumentDetail(_current, "Initiating document post tasks", string.Empty, true, LogDocumentDetailType.posttasks, _currentTenantBase.Name ?? "", string.Empty);
                    }
                }

                // args stays null for documents without a tenant, so no success or error is
                // counted for them.
                if (args != null)
                {
                    // Each send overwrites the flag, so the last tenant document decides whether
                    // map post tasks run.
                    _runPostTasks = args.RunPostTasks;

                    var result = SendDocumentAfter(args);

                    if (result != TaskBase.TaskResult.Continue)
                    {
                        if (IsDebug)
                        {
                            if (result == TaskBase.TaskResult.Quit)
                            {
                                _map.Log.AddDocumentDetail(_current, "Document post tasks failed", string.Empty, true, LogDocumentDetailType.pretasks, _currentTenantBase.Name ?? "", string.Empty);
                            }
                            else
                            {
                                _map.Log.AddDocumentDetail(_current, "Document post tasks cancelled", string.Empty, true, LogDocumentDetailType.pretasks, _currentTenantBase.Name ?? "", string.Empty);
                            }
                        }

                        return result;
                    }
                }

                // The destination definition runs for every document, but its result is kept only
                // when the map uses defined destinations; the result is trimmed before it is
                // collected.
                var definedDestination = DefinedDestination();
                if (this.Map.UsesDefinedDestination)
                {
                    _definedTenantStrings.Add(definedDestination.Trim());
                }

                if (_worker != null)
                {
                    if (_worker.CancellationPending)
                    {
                        // Cancellation is passed back through the DoWork args and reported as
                        // Quit, which makes ProcessTenant return false and the master pass stop.
                        _doWorkEvents.Cancel = true;
                        return TaskBase.TaskResult.Quit;
                    }
                }

                return TaskBase.TaskResult.Continue;

            }
            catch (Exception)
            {
                return TaskBase.TaskResult.Quit;
            }
        }

        /// <summary>
        /// Evaluates the line script's DestinationDefinition method on the current instance,
        /// returning empty when no line script or instance exists. Failures are reported to the
        /// worker and rethrown with the inner message, which SendDocument turns into Quit.
        /// </summary>
        public string DefinedDestination()
        {
            object[] objects;

            if (_executer != null)
            {
                if (!Convert.ToBoolean(_executer.Invoke("InstanceExists", new object[] { _classInstanceName })))
                {
                    return string.Empty;
                }

                try
                {
                    objects = new object[]{_classInstanceName, "DestinationDefinition", string.Empty};
                    return Convert.ToString(_executer.Invoke("ExecuteClassInstanceMethod", objects));
                }
                catch (DynamicAssemblyException ex)
                {
                    if (_worker != null)
                    {
                        RunErrorEventArgs eProgress = new RunErrorEventArgs(ex.InnerException.Message, this.Map.Id);
                        _worker.ReportProgress(0, eProgress);
                    }
                    throw new Exception(ex.InnerException.Message);
                }
                catch (Exception ex)
                {
                    if (_worker != null)
                    {
                        RunErrorEventArgs eProgress = new RunErrorEventArgs(ex.InnerException.Message, this.Map.Id);
                        _worker.ReportProgress(0, eProgress);
                    }
                    throw new Exception(ex.InnerException.Message);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Runs DocumentPre tasks with runtime variables refreshed before and after, then starts a
        /// new log line for the document, numbered by the incremented _count and keyed by the row
        /// filter. When the tasks quit or cancel, no log line is created and that result is
        /// returned.
        /// </summary>
        private TaskBase.TaskResult SendDocumentBefore()
        {

            if (_executerTasksDocument != null)
            {
                GetGlobalFields(_executerTasksDocument, _taskClassInstanceName);
            }

            TaskBase.TaskResult result = RunTasks(TaskBase.TaskTypes.DocumentPre, _executerTasksDocument, _taskClassInstanceName);
            if (result != TaskBase.TaskResult.Continue)
            {
                if (result == TaskBase.TaskResult.Quit)
                {
                    OnRunProgressed(new RunProgressEventArgs("Document before tasks errors.", false, LabelOption.Message, this.Map.Id));
                }
                else
                {
                    OnRunProgressed(new RunProgressEventArgs("Document before tasks cancelled.", false, LabelOption.Message, this.Map.Id));
                }
                return result;
            }

            if (_executerTasksDocument != null)
            {
                GetGlobalFields(_executerTasksDocument, _taskClassInstanceName);
            }
            
            _count++;
            _currentLogLine = null;
            _currentLogLine = new DestinationLog(_count) { KeyString = _rowFilter };
            
            return result;
        }

        /// <summary>
        /// Handles a send outcome. On success it runs document post-success tasks when document
        /// tasks exist and Send allowed them, updates a change data source, raises the success
        /// count and writes a success trace line. On failure it calls HandleError. With logging
        /// enabled, the document's log line is saved once more, with the sent document when LogXml
        /// is set.
        /// </summary>
        private TaskBase.TaskResult SendDocumentAfter(SendEventArgs args)
        {
            if (args.Success)
            {
                if (_hasDocumentTask)
                {
                    if (args.RunPostTasks)
                    {
                        TaskBase.TaskResult result = RunTasks(TaskBase.TaskTypes.DocumentPostSuccess, _executerTasksDocument, _taskClassInstanceName);
                        if (result != TaskBase.TaskResult.Continue)
                        {
                            OnRunProgressed(result == TaskBase.TaskResult.Quit ? new RunProgressEventArgs("Document after success tasks errors.", false, LabelOption.Message, this.Map.Id) : new RunProgressEventArgs("Document after success tasks cancelled.", false, LabelOption.Message, this.Map.Id));
                            return result;
                        }
                    }
                    
                    GetGlobalFields(_executerTasksDocument, _taskClassInstanceName);
                }

                // Change data sources are told about the success for this master row's key.
                if (_map.DataSource is ChangeDataSourceBase)
                {
                    UpdateChangeDataSourceSuccess(args.Success);
                }

                // The success count rises once per successful tenant document.
                _successCount++;
                if (_map.LogSuccess && _map.LogEnabled)
                {
                    TraceLine traceLine = new TraceLine();
                    if (_currentLogLine == null)
                    {
                        _currentLogLine = new DestinationLog(_count) {KeyString = _rowFilter};
                    }
                    traceLine.TraceHeader = _traceHeader;
                    _currentLogLine.Success = true;
                    _currentLogLine.Message = "Successfully integrated.";
                    _currentLogLine.Save(_map, ref traceLine);
                    _traceHeader.TraceLines.Add(traceLine);
                }


                OnRunProgressed(new RunProgressEventArgs(_successCount.ToString(), false, LabelOption.SuccessCount, this.Map.Id));
            }
            else
            {
                TaskBase.TaskResult result = HandleError(args.Error, args.LongError);

                if (result != TaskBase.TaskResult.Continue)
                {
                    return result;
                }
            }

            if (_map.LogEnabled)
            {
                if (_map.LogXml)
                {
                    _currentLogLine.Xml = args.Document;
                }
                TraceLine traceLine = new TraceLine();
                _currentLogLine.Save(_map, ref traceLine);
            }

            return TaskBase.TaskResult.Continue;

        }
      

        #endregion
        
        #region Event Handlers
        /// <summary>
        /// The On* helpers are the only places events are raised; each is virtual, so derived
        /// destinations can intercept or extend notifications.
        /// </summary>
        protected virtual void OnRunProgressed(RunProgressEventArgs e)
        {
            if (RunProgressed != null)
            {
                RunProgressed(this, e);
            }
        }

        protected virtual void OnRunNumberIncremented(RunNumberEventArgs e)
        {
            if (RunNumberIncremented != null)
            {
                RunNumberIncremented(this, e);
            }
        }

        protected virtual void OnRunProgressMessage(RunProcessMessageEventArgs e)
        {
            if (RunProcessMessage != null)
            {
                RunProcessMessage(this, e);
            }
        }

        protected virtual void OnRunStarted(StartRunEventArgs e)
        {
            if (RunStarted != null)
            {
                RunStarted(this, e);
            }
        }

        protected virtual void OnRunEnded(EndRunEventArgs e)
        {
            if (RunEnded != null)
            {
                RunEnded(this, e);
            }
        }

        protected virtual void OnMapRunTask(RunMapEventArgs e)
        {
            if (RunMapTask != null)
            {
                RunMapTask(this, e);
            }
        }

        /// <summary>
        /// Every run error is written to the event log prefixed with the map id, except in a
        /// no-data run whose map returns success for no data; subscribers are notified in all
        /// cases.
        /// </summary>
        protected virtual void OnRunErrored(RunErrorEventArgs e)
        {
            if (_noData)
            {
                if (this.Map.ReturnSuccessIfNoData == false)
                {
                    EventLogHelper.Entry(_map.Id + ": " + e.Message, EventLogEntryType.Error);    
                }
            }
            else
            {
                EventLogHelper.Entry(_map.Id + ": " + e.Message, EventLogEntryType.Error);    
            }
            
            if (Errored != null)
            {
                Errored(this, e);
            }
        }

        protected virtual void OnRunInformation(RunInformationEventArgs e)
        {
            if (RunInformation != null)
            {
                RunInformation(this, e);
            }
        }

        protected virtual void OnDefaultLinesFinalised(DefaultLinesFinalisedEventArgs e)
        {
            if (DefaultLinesFinalised != null)
            {
                DefaultLinesFinalised(this, e);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the run's tables, drops the script executers without calling Release, unloads
        /// any remaining script domain, and clears the map and working strings. The instance cannot
        /// run afterwards, because most methods dereference the map.
        /// </summary>
        public virtual void Dispose()
        {
            if (_tblData != null)
            {
                _tblData.Dispose();
                _tblData = null;
            }
            if (_tableMasterRows != null)
            {
                _tableMasterRows.Dispose();
                _tableMasterRows = null;
            }
            if (_tableNodeSource != null)
            {
                _tableNodeSource.Dispose();
                _tableNodeSource = null;
            }
            if (_tableErrorData != null)
            {
                _tableErrorData.Dispose();
                _tableErrorData = null;
            }

            if (_executer != null)
            {
                _executer = null;
            }

            if (_executerTasksDocument != null)
            {
                _executerTasksDocument = null;
            }

            if (_executerTasksPre != null)
            {
                _executerTasksPre = null;
            }

            if (_executerTasksPost != null)
            {
                _executerTasksPost = null;
            }

            try
            {
                if (_scriptDomain != null)
                {
                    AppDomain.Unload(_scriptDomain);
                }
            }
            catch
            {
                //do nothing...
            }

            _scriptDomainSetup = null;
            _map = null;
            _builder = null;
            _groupByClause = null;
            _functionClause = null;
            _rowFilter = null;
            _companyId = null;
            _mapId = null;
            _nextNumber = null;
            _mstGroupBy = null;
        }
        #endregion


        #region Map Line Grouping Events
        /// <summary>
        /// These per-line getters ignore the line and return the destination-wide capability flag;
        /// they are virtual, so a derived destination can decide per line.
        /// </summary>
        public virtual bool GetMapLineUpdateIfExists(MapLine line)
        {
            return AllowUpdateIfExits;
        }

        public virtual bool GetMapLineUpdateBlankData(MapLine line)
        {
            return AllowUpdateBlanks;
           
        }

        public virtual bool GetMapLineEnforceGroup(MapLine line)
        {
            return EnforceGroupBy;
           
        }

        public virtual bool GetMapLineForDelete(MapLine line)
        {
            return AllowForDelete;
        }

        public virtual bool GetMapLineEnforceUpdateIfExists(MapLine line)
        {
            return EnforceUpdateIfExisting;
        }
        #endregion

        #region XML 

        /// <summary>
        /// Writes the table with its schema to a memory stream and reads it back as text, the form
        /// stored in ProcessErrors.DataTableXml. A table without a TableName makes WriteXml throw.
        /// </summary>
        private string GetDataTableXml(DataTable dt)
        {
            using (var ms = new MemoryStream())
            {
                dt.WriteXml(ms, XmlWriteMode.WriteSchema);
                ms.Position = 0;

                using (var sr = new StreamReader(ms))
                {
                    return sr.ReadToEnd();
                }
            }
        }
        #endregion
    }
}
