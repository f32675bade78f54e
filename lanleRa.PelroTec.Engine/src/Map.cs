/*
 * Holds one integration map and everything it needs to load, edit, save, delete, copy and run it.
 * A map is loaded through the static Get overloads, which check connector, map and run permissions
 * and can write a MapActivity row as an edit lock; UnlockRecord deletes that row again. Save
 * prunes unmapped lines, recomputes whether a defined destination is used, syncs map variables,
 * merges tenants from the destination, then persists and clears orphaned data sources. Delete
 * removes dependent rows in a fixed order before deleting the map itself. Run hands work to the
 * destination object and re-raises its events with this map as sender, and SaveErrorFile stores
 * rows that failed.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Xml.Linq;
using lanleRa.PelroTec.Engine.Entities;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// The fields _lines, _columns, _dataSource, _destination and _tenants are shared by almost
    /// every method, and most methods assume they are non-null, as HandleDerivedSetup leaves them
    /// for a new map.
    /// </summary>
    public class Map : EntityBase, IDisposable, ICloneable
    {
        /// <summary>
        /// Stored through DataSourceExclusion and defaulted to DoNothing in HandleDerivedSetup;
        /// this class only keeps the value.
        /// </summary>
        public enum DataSourceExclusions
        {
            DoNothing = 0,
            ExcludeBlankLines = 1,
            ExcludeBlankKeys= 2
        }

        /// <summary>
        /// Chooses which checks Get applies: MapAccess and RunAndMapAccess both require map access,
        /// RunAndMapAccess also requires the RunMaps system permission, and Service skips the map
        /// check and is recorded on the lock so two Service requests collide with their own
        /// exception text.
        /// </summary>
        public enum SecurityCheck
        {
            MapAccess = 0,
            RunAndMapAccess = 1,
            Service = 2,
            Silent = 3,
            None = 4,
            AllObjects = 5,
            OnlySpecifiedUser = 6,
        }

        public enum RollingColumnTypes
        {
            GreatPlains = 0,
            Custom = 1
        }

        /// <summary>
        /// Besides choosing the script language, Save uses it to pick which empty destination
        /// literal counts as not defined: the C# form ends in a semicolon, the Visual Basic form
        /// does not.
        /// </summary>
        public enum ScriptOptions
        {
            CSharp = 0,
            VisualBasic = 1
        }

        /// <summary>
        /// Set on the map by the first Get overload and copied into each ProcessErrors record by
        /// SaveErrorFile, so saved error rows show how the run was started.
        /// </summary>
        public enum MapRunType
        {
            Setup = 0,
            WebService = 1,
            WcfRestService = 2,
            WindowsService = 3,
            WindowsSchedule = 4,
            Manual = 5,
            Other = 6,
            Scheduler = 7,
            Normal = 8,
            Full = 9,
            Saved = 10,
            RunMapTask = 11,
            MapAndSync = 12,
            Unknown = 13,
            None = 14,
            Import = 15
        }


        #region Events

        /// <summary>
        /// These events re-raise the running destination's events with this map as the sender;
        /// SetupRunEvents connects them, and only the background Run overloads call it.
        /// </summary>
        public virtual event RunStartingEventHandler RunStarted;
        public virtual event MapRunTaskEventHandler RunMapTask;
        public virtual event RunProgressedEventHandler RunProgressed;
        public virtual event RunNumberEventHandler RunNumberIncremented;
        public virtual event RunErroredEventHandler RunError;
        public virtual event RunInformationEventHandler RunInformation;
        public virtual event RunEndedEventHandler RunEnd;
        public virtual event RunProcessMessageEventHandler RunProcessMessage;
        /// <summary>
        /// Raised by Import to let the host supply property values the imported map needs; the
        /// value returned for the first request becomes the tenant list.
        /// </summary>
        public virtual event MapImportPropertyNeededEventHandler MapImportPropertyNeeded;

        #endregion

        /// <summary>
        /// Always held upper-cased and trimmed because the Id setter normalises it; the SQL in this
        /// class compares MapId against this value.
        /// </summary>
        private string _id;
        private string _mapDescription;
        private string _createdUser;
        private DateTime _createdDate;
        private IList<MapLine> _lines;
        private IList<TenantBase> _tenants;
        private IList<KeyColumn> _keyFields;
        private string _errorPath;
        private bool _logEnabled;

        /// <summary>
        /// Written to the database by HandleRunFields, reset to 0 when a map is duplicated, and
        /// copied into every ProcessErrors record.
        /// </summary>
        private long _runNumber;
        private DateTime _lastRunDate;
        private IList<TaskBase> _tasks;
        private ScriptOptions _scriptLanguage;
        private bool _logErrors;
        private bool _logSourceData;
        private bool _logSuccess;
        private bool _logXml;

        private bool _logDebugMapTasks;
        private bool _logDebugMapDetails;
        private bool _logDebugDocTasks;
        private bool _logDebugDocItems;
        private bool _logDebugDocDetails;
        private bool _validateDataTypes = false;
        private bool _logDebugSchedule;
        private bool _logDebugWebservice;

        private bool _loadForUi;
        private bool _saveProcessErrorsAsXml;
        private bool _saveProcessErrorsAsCsv;
        private bool _usesDefinedDestination;
        private string _destinationDefinition;

        private string _serverInstance;
        /// <summary>
        /// Points at the same object as _destination once a Run overload has been called; Dispose
        /// disposes it.
        /// </summary>
        private DestinationBase _activeRun;
        private DataSourceBase _dataSource;
        private string _dataSourceType;
        private DestinationBase _destination;
        private string _destinationType;
        private IList<ColumnBase> _columns;
        private IList<MapVariable> _mapVariables;
        /// <summary>
        /// Built lazily from _mapVariables by the GlobalVariables getter and kept until set again
        /// or disposed.
        /// </summary>
        private IList<GlobalVariable> _globalVariables;
        /// <summary>
        /// Built lazily from GlobalVariables as separate objects, so changes made during a run do
        /// not touch the GlobalVariables entries.
        /// </summary>
        private IList<GlobalVariable> _runtimeVariables;
        private string _runUser;
        private bool _isPublished;
        private DateTime _publishedDate;
        private string _publishedUser;
        private DateTime _modifiedDate;
        private string _modifiedUser;
        private bool _returnSuccessIfNoData;
        private bool _returnFailIfNoData;
        private Guid _integrationGroup;
        private IList<MapLine> _linesToDelete;
        private MapRunType _runType;
        /// <summary>
        /// Filled on first read of Connections and reset by ClearConnections; marked NonSerialized
        /// so it is rebuilt rather than carried in serialised copies.
        /// </summary>
        [NonSerialized]
        private List<KeyValuePair<string, string>> _connections;
        private string _owner;
        private bool _isProgress;
        /// <summary>
        /// Import sets this flag; it is excluded from both serialisers so it never survives a
        /// serialise and deserialise round trip such as Duplicate.
        /// </summary>
        [NonSerialized, XmlIgnore]
        private bool _importing;
        [NonSerialized, XmlIgnore]
        private bool _validationFailed;
        /// <summary>
        /// GetValidationXml reads only the first entry; Dispose disposes the DataTable of every
        /// entry.
        /// </summary>
        List<TaskSqlValidationTable> _validationErrors = new List<TaskSqlValidationTable>();
        List<MssqlLookupColumnTable> _lookupTables = new List<MssqlLookupColumnTable>();

        /// <summary>
        /// Needed only when FillColumnsFromSourceData runs with isRun set and a debug flag on,
        /// since it then writes details through this log.
        /// </summary>
        [NonSerialized, XmlIgnore]
        private LogMaster _log;

        /// <summary>
        /// When true, Get skips the connector and map permission checks and the RunMaps check for
        /// this map.
        /// </summary>
        private bool _allowAnyRun;
        private DataSourceExclusions _dataSourceExclusion;

        #region Constructor

        /// <summary>
        /// Leaves every field at its CLR default; the working defaults are assigned in
        /// HandleDerivedSetup.
        /// </summary>
        public Map() { }

        #endregion

        #region Properties

        public virtual bool IsDirty { get; set; }

        public virtual bool Importing { get { return _importing; } set { _importing = value; } }

        public virtual bool ValidationFailed { get { return _validationFailed; } set { _validationFailed = value; } }

        [DataMember]
        public virtual string Id
        {
            get { return _id; }
            // Upper-cases and trims, so " map01 " is stored as "MAP01"; a null value throws
            // NullReferenceException.
            set
            {
                _id = value.ToUpper().Trim();
            }
        }

        [DataMember]
        public virtual string MapDescription
        {
            get { return _mapDescription; }
            set { _mapDescription = value; }
        }

        [DataMember]
        public virtual IList<TenantBase> Tenants
        {
            get { return _tenants; }
            set { _tenants = value; }
        }

        [DataMember]
        public virtual IList<KeyColumn> KeyColumns
        {
            get { return _keyFields; }
            set { _keyFields = value; }
        }

        [DataMember]
        public virtual string CreatedUser
        {
            get { return _createdUser; }
            set { _createdUser = value.Trim(); }
        }

        [DataMember]
        public virtual DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }

        [DataMember]
        public virtual IList<MapLine> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        [DataMember]
        public virtual IList<ColumnBase> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        [DataMember]
        public virtual IList<MapVariable> Variables
        {
            get { return _mapVariables; }
            set { _mapVariables = value; }
        }

        [DataMember]
        public virtual IList<GlobalVariable> GlobalVariables
        {
            // Builds the list once from _mapVariables, assigning each map value onto the object
            // returned by variable.Variable rather than onto a new object made here. Later edits
            // to Variables, including those made by UpdateMapVariables during Save, are not
            // reflected until the cache is replaced through the setter.
            get
            {
                if (_globalVariables == null)
                {
                    _globalVariables = new List<GlobalVariable>();
                    foreach (MapVariable variable in _mapVariables)
                    {
                        GlobalVariable gv = variable.Variable;
                        gv.Value = variable.Value;
                        _globalVariables.Add(gv);
                    }
                }
                return _globalVariables;
            }
            set { _globalVariables = value; }

        }

        public virtual IList<GlobalVariable> RuntimeVariables
        {
            // Reading this property forces GlobalVariables to be built first; each entry is a new
            // GlobalVariable carrying the name, value and the secure, system and user flags. Longer
            // names come first, so that callers replacing the names in text one after another
            // do not cut a longer name that holds a shorter one.
            get
            {
                if (_runtimeVariables == null)
                {
                    _runtimeVariables = new List<GlobalVariable>();

                    foreach (var variable in this.GlobalVariables.OrderByDescending(v => v.Name.Length))
                    {
                        GlobalVariable gv = new GlobalVariable { Name = variable.Name, Value = variable.Value, IsSecure = variable.IsSecure, IsSystem = variable.IsSystem, IsUser = variable.IsUser };
                        _runtimeVariables.Add(gv);
                    }
                }

                return _runtimeVariables;
            }
            set { _runtimeVariables = value; }
        }

        public virtual bool HasLines
        {
            get
            {
                if (_lines.Count == 0) return false;
                else return true;
            }
        }

        /// <summary>
        /// Tests whether a line with this Id is present in _lines, regardless of its Mapped flag;
        /// RemoveOldMappedLines relies on that to decide which stored lines to delete.
        /// </summary>
        public virtual bool IsLineMapped(Guid id)
        {
            foreach (MapLine line in _lines)
            {
                if (line.Id == id) return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as HasMappedNodes but without showing a message when nothing is mapped.
        /// </summary>
        public virtual bool HasMappedLines
        {
            get
            {
                foreach (MapLine line in _lines)
                {
                    if (line.Mapped) return true;
                }
                return false;
            }
        }

        [DataMember]
        public virtual string ErrorPath
        {
            // Trims again on read; HandleDerivedSetup sets the field to an empty string so a new
            // map can be read.
            get { return _errorPath.Trim(); }
            set
            {
                _errorPath = value.Trim();
            }
        }

        [DataMember]
        public virtual bool LogEnabled
        {
            get { return _logEnabled; }
            set { _logEnabled = value; }
        }

        [DataMember]
        public virtual long RunNumber
        {
            get { return _runNumber; }
            set { _runNumber = value; }
        }

        [DataMember]
        public virtual ScriptOptions ScriptLanguage
        {
            get { return _scriptLanguage; }
            set { _scriptLanguage = value; }
        }

        [DataMember]
        public virtual DateTime LastRunDate
        {
            get { return _lastRunDate; }
            set { _lastRunDate = value; }
        }

        [DataMember]
        public virtual IList<TaskBase> Tasks
        {
            get { return _tasks; }
            set { _tasks = value; }
        }

        public virtual MapLine this[string nodeTechName]
        {
            // Scans every line and keeps the last match, so with two lines whose TechnicalName is
            // "X" the second one is returned; returns null when none match. The comparison is
            // case-sensitive.
            get
            {
                MapLine foundLine = null;
                foreach (MapLine line in _lines)
                {
                    if (line.TechnicalName == nodeTechName)
                        foundLine = line;
                }
                return foundLine;
            }
        }

        [DataMember]
        public virtual bool SaveProcessErrorsAsCsv
        {
            get { return _saveProcessErrorsAsCsv; }
            set { _saveProcessErrorsAsCsv = value; }
        }

        [DataMember]
        public virtual bool SaveProcessErrorsAsXml
        {
            get { return _saveProcessErrorsAsXml; }
            set { _saveProcessErrorsAsXml = value; }
        }

        [DataMember]
        public virtual bool LogErrors
        {
            get { return _logErrors; }
            set { _logErrors = value; }
        }

        [DataMember]
        public virtual bool LogSourceData
        {
            get { return _logSourceData; }
            set { _logSourceData = value; }
        }

        [DataMember]
        public virtual bool LogSuccess
        {
            get { return _logSuccess; }
            set { _logSuccess = value; }
        }

        [DataMember]
        public virtual bool LogXml
        {
            get { return _logXml; }
            set { _logXml = value; }
        }

        public virtual bool LogDebug
        {
            // Covers only the three document flags and the two map flags; LogDebugSchedule and
            // LogDebugWebservice do not turn it on. FillColumnsFromSourceData uses it to decide
            // whether to write detail entries.
            get
            {
                if (_logDebugDocDetails || _logDebugDocItems || _logDebugDocTasks || _logDebugMapDetails || _logDebugMapTasks) return true;
                return false;
            }
        }

        public virtual bool OptionsSet
        {
            // True when any option differs from a new map's defaults. With every flag false and
            // ScriptLanguage equal to the parsed Setup.Instance.ScriptOption the result is false;
            // Enum.Parse throws if that setting is not a ScriptOptions name.
            get
            {
                return
                _logDebugDocDetails || _logDebugDocItems || _logDebugDocTasks || _logDebugMapDetails || _logDebugMapTasks || _allowAnyRun ||
                _returnFailIfNoData || _returnSuccessIfNoData || _logErrors || _logSuccess || _logSourceData || _logXml ||
                _scriptLanguage != (ScriptOptions)Enum.Parse(typeof(ScriptOptions), Setup.Instance.ScriptOption) || _logDebugSchedule || _logDebugWebservice || _validateDataTypes;
            }
        }

        public virtual bool LogDebugMapTasks
        {
            get { return _logDebugMapTasks; }
            set { _logDebugMapTasks = value; }
        }

        public virtual bool LogDebugMapDetails
        {
            get { return _logDebugMapDetails; }
            set { _logDebugMapDetails = value; }
        }

        public virtual bool LogDebugDocuments
        {
            // True when any of the three document debug flags is set, ignoring the map-level ones.
            get
            {
                if (_logDebugDocDetails || _logDebugDocItems || _logDebugDocTasks) return true;
                return false;
            }
        }

        public virtual bool LogDebugDocDetails
        {
            get { return _logDebugDocDetails; }
            set { _logDebugDocDetails = value; }
        }

        public virtual bool LogDebugDocItems
        {
            get { return _logDebugDocItems; }
            set { _logDebugDocItems = value; }
        }

        public virtual bool LogDebugDocTasks
        {
            get { return _logDebugDocTasks; }
            set { _logDebugDocTasks = value; }
        }

        public virtual bool ValidateDataTypes
        {
            get { return _validateDataTypes; }
            set { _validateDataTypes = value; }
        }

        public virtual bool LogDebugSchedule
        {
            get { return _logDebugSchedule; }
            set { _logDebugSchedule = value; }
        }

        public virtual bool LogDebugWebservice
        {
            get { return _logDebugWebservice; }
            set { _logDebugWebservice = value; }
        }

        public virtual bool UsesDefinedDestination
        {
            get { return _usesDefinedDestination; }
            set { _usesDefinedDestination = value; }
        }

        [DataMember]
        public virtual bool LoadForUI
        {
            get { return _loadForUi; }
            set { _loadForUi = value; }
        }

        [DataMember]
        public virtual string DestinationDefinition
        {
            get { return _destinationDefinition; }
            set { _destinationDefinition = value; }
        }

        [DataMember]
        public virtual string ServerInstance
        {
            get { return _serverInstance; }
            set { _serverInstance = value; }
        }

        [DataMember]
        public virtual DataSourceBase DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        [DataMember]
        public virtual DestinationBase Destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        public virtual string DestinationType
        {
            // Once a destination object is attached, its runtime type's full name wins and the
            // stored string is ignored; the setter only feeds the fallback used while _destination
            // is null.
            get
            {
                if (_destination == null) return _destinationType;
                else return _destination.GetType().FullName;
            }
            set
            {
                _destinationType = value;
            }
        }

        public virtual string DataSourceType
        {
            // Same rule as DestinationType: the attached data source's runtime type name overrides
            // the stored string.
            get
            {
                if (_dataSource == null) return _dataSourceType;
                else return _dataSource.GetType().FullName;
            }
            set { _dataSourceType = value; }
        }

        public virtual LogMaster Log { get { return _log; } set { _log = value; } }

        [DataMember]
        public virtual string RunMapAsUser { get { return _runUser; } set { _runUser = value; } }

        [DataMember]
        public virtual Guid IntegrationGroupId { get { return _integrationGroup; } set { _integrationGroup = value; } }

        public string IntegrationGroupName
        {
            // Loads the IntegrationGroup by Guid on every read; any exception, including a missing
            // group, is turned into an empty string.
            get
            {
                try
                {
                    IntegrationGroup ig = Get<IntegrationGroup>(_integrationGroup);
                    return ig.IntegrationGroupName;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public virtual bool AllowAnyRun
        {
            get { return _allowAnyRun; }
            set { _allowAnyRun = value; }
        }

        public virtual List<TaskSqlValidationTable> ValidationErrors { get { return _validationErrors; } set { _validationErrors = value; } }

        public virtual List<MssqlLookupColumnTable> LookupTables { get { return _lookupTables; } set { _lookupTables = value; } }

        public virtual bool IsPublished { get { return _isPublished; } set { _isPublished = value; } }
        public virtual DateTime PublishedDate { get { return _publishedDate; } set { _publishedDate = value; } }
        public virtual string PublishedUser { get { return _publishedUser; } set { _publishedUser = value; } }
        public virtual DateTime ModifiedDate { get { return _modifiedDate; } set { _modifiedDate = value; } }
        public virtual string ModifiedUser { get { return _modifiedUser; } set { _modifiedUser = value; } }

        [DataMember]
        public virtual DataSourceExclusions DataSourceExclusion { get { return _dataSourceExclusion; } set { _dataSourceExclusion = value; } }

        [DataMember]
        public virtual bool ReturnSuccessIfNoData
        {
            get { return _returnSuccessIfNoData; }
            set
            {
                _returnSuccessIfNoData = value;
            }
        }

        [DataMember]
        public virtual bool ReturnFailIfNoData
        {
            get { return _returnFailIfNoData; }
            set
            {
                _returnFailIfNoData = value;
            }
        }

        [System.Runtime.Serialization.IgnoreDataMember, XmlIgnore]
        public List<KeyValuePair<string, string>> Connections
        {
            // Collects the default script connection values of every connector once and keeps
            // them; entries are appended as returned, so duplicate keys are kept. ClearConnections
            // forces the next read to rebuild.
            get
            {
                if (_connections == null)
                {
                    _connections = new List<KeyValuePair<string, string>>();
                    foreach (PelroTec.Engine.Connector c in SessionFactory.GetConnectors().Connectors)
                        foreach (KeyValuePair<string, string> conn in c.GetDefaultScriptConnectionValues())
                            _connections.Add(conn);
                }

                return _connections;
            }
        }

        /// <summary>
        /// Trims on set; Save fills an empty owner with the current user.
        /// </summary>
        [DataMember]
        public virtual string Owner { get { return _owner; } set { _owner = value.Trim(); } }
        public bool IsProgress { get { return _isProgress; } set { _isProgress = value; } }
        public MapRunType RunType { get { return _runType; } set { _runType = value; } }
        #endregion

        #region Methods
        /// <summary>
        /// Gives a new map its working defaults: empty strings, empty lists, a fixed early date for
        /// LastRunDate and PublishedDate, the script language from Setup, IsPublished true and
        /// _globalVariables null so GlobalVariables rebuilds from the empty _mapVariables.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            //Init default properties
            _id = string.Empty;
            _mapDescription = string.Empty;
            _createdDate = DateTime.Now;
            _logSourceData = false;
            _createdUser = SessionFactory.GetSetup().User.AdUser.ToString();
            DisplayingExistingRecord = false;
            _lines = new List<MapLine>();
            _tenants = new List<TenantBase>();
            _tasks = new List<TaskBase>();
            _errorPath = string.Empty;
            _logEnabled = false;
            _scriptLanguage = (ScriptOptions)Enum.Parse(typeof(ScriptOptions), Setup.Instance.ScriptOption);
            _runNumber = 0;
            _lastRunDate = new DateTime(1900, 01, 01);
            _keyFields = new List<KeyColumn>();
            _loadForUi = false;
            _destinationDefinition = string.Empty;
            _createdUser = _createdUser ?? string.Empty;
            _dataSourceType = string.Empty;
            _dataSource = null;
            _serverInstance = string.Empty;
            _columns = new List<ColumnBase>();
            _log = null;
            _runUser = string.Empty;
            _globalVariables = null;
            _mapVariables = new List<MapVariable>();
            _validationFailed = false;
            _isPublished = true;
            _publishedDate = new DateTime(1900, 01, 01);
            _publishedUser = string.Empty;
            _modifiedDate = DateTime.Now;
            _modifiedUser = string.Empty;
            _returnSuccessIfNoData = false;
            _returnFailIfNoData = false;
            _logDebugWebservice = false;
            _logDebugSchedule = false;
            _allowAnyRun = false;
            _owner = _createdUser;
            _dataSourceExclusion = DataSourceExclusions.DoNothing;
            _usesDefinedDestination = false;
        }

        private static string QuoteSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null stays null and string.Format then renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        public bool IsKeyColumn(string columnName)
        {
            // Compares ColumnName exactly, so the test is case-sensitive, unlike FindColumnByName.
            foreach (KeyColumn column in KeyColumns)
            {
                if (column.ColumnName == columnName)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool Delete()
        {
            // A map linked to a real-time event is refused before anything is removed, so nothing
            // is half deleted in that case.
            if (RealTimeDataSourceMapLinkBase.IsMapLinkedOnEvent(this))
            {
                MessageHelper.Show(151, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Dependent records go first in this order: lock row, data sources, destinations,
            // schedules, trace logs, process errors, LogMaster entities and user permissions; only
            // then is the map row itself deleted.
            UnlockRecord();
            DeleteDataSources();
            DeleteDestinations();
            DeleteSchedules();
            DeleteMapLogs();
            DeleteProcessErrors();

            // LogMaster rows are loaded as entities and deleted one by one so each goes through
            // its own Delete.
            var logs = EntityBase.GetByQuery<LogMaster>(string.Format("from LogMaster where MapId = '{0}'", QuoteSql(Id))).ToList();
            foreach (var log in logs)
            {
                log.Delete();
            }

            MapPermission.DeleteUserMapPermissions(_id);
            try
            {
                // If the entity delete throws, the stored procedure E1_SCDeleteMap is run with the
                // map id instead, and true is returned if it succeeds.
                return base.Delete();
            }
            catch(Exception)
            {
                string deleteMapSql = string.Format("exec E1_SCDeleteMap '{0}'", QuoteSql(Id));
                try
                {
                    EntityBase.ExecuteSQLQuery(deleteMapSql);
                    return true;
                }
                catch (Exception ex)
                {
                    // Builds "Failed to delete map : " plus the message and, when present, ", "
                    // and the inner exception's message, then shows it and returns false.
                    string exString = string.Format("Failed to delete map : {0}{1}{2}", ex.Message, ex.InnerException != null ? " , " : "", ex.InnerException != null ? ex.InnerException.Message : "");
                    MessageHelper.Show(exString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
        }

        private void DeleteMapLogs()
        {
            // TraceLine rows are removed through a join on TraceHeader before the TraceHeader
            // rows, so no line is left pointing at a deleted header.
            EntityBase.ExecuteSQLQuery(string.Format("DELETE TraceLine FROM TraceLine " +
                    "INNER JOIN TraceHeader ON TraceHeader.TraceHeaderId = TraceLine.TraceHeaderId WHERE MapId = '{0}'", QuoteSql(_id)));
            EntityBase.ExecuteSQLQuery(string.Format("DELETE FROM TraceHeader WHERE MapId = '{0}'", QuoteSql(_id)));
        }

        private void DeleteProcessErrors()
        {
            EntityBase.ExecuteSQLQuery(string.Format("DELETE ProcessErrors WHERE MapId = '{0}'", QuoteSql(_id)));
        }

        private void DeleteDataSources()
        {
            // Gathers the ids of every change, bulk and real-time association data source stored
            // against this map in one union query.
            foreach (Guid dataSourceId in EntityBase.ReturnSQLResults("Select ChangeDataSourceBaseId from ChangeDataSourceBase where MapId = '" + QuoteSql(_id) + @"' 
                    union
                    Select BulkDataSourceBaseId from BulkDataSourceBase where MapId = '" + QuoteSql(_id) + @"'
                    union
                    Select RealTimeDataSourceAssociationBaseId from RealTimeDataSourceAssociationBase where MapId = '" + QuoteSql(_id) + "'"))
            {
                DataSourceBase dataSource = Get(typeof(DataSourceBase), dataSourceId) as DataSourceBase;
                try
                {
                    // Finalisation failures are only written to the event log so that deletion of
                    // the remaining data sources continues.
                    dataSource.HandleFinalization(DataSourceBase.FinalizationEvent.Delete);
                }
                catch (Exception ex)
                {
                    EventLogHelper.Entry("Failed to remove datasource details from source database : " + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                // The map's current data source is finalised but not deleted by this method; only
                // other data sources stored for the map are removed.
                if (dataSource.Id != _dataSource.Id)
                {
                    try
                    {
                        // A data source that a MultiDataSourceItem still links to is kept; null
                        // from the query means nothing links to it.
                        if (GetFirstByQuery<MultiDataSourceItem>(string.Format("From MultiDataSourceItem Where LinkedDataSourceId = '{0}'", dataSource.Id)) == null)
                        {
                            dataSource.Delete();
                        }
                    }
                    catch (Exception)
                    {
                        // When the delete throws, the data source is attached back to this map and
                        // becomes its DataSource.
                        if (dataSource is BulkDataSourceBase)
                        {
                            (dataSource as BulkDataSourceBase).Map = this;
                        }
                        if (dataSource is ChangeDataSourceBase)
                        {
                            (dataSource as ChangeDataSourceBase).Map = this;
                        }
                        if (dataSource is RealTimeDataSourceAssociationBase)
                        {
                            (dataSource as RealTimeDataSourceAssociationBase).Map = this;
                        }
                        this.DataSource = dataSource;
                    }
                }
            }
        }

        private void DeleteDestinations()
        {
            // Same pattern as DeleteDataSources, except a finalisation failure is shown to the
            // user as a warning instead of being written to the event log.
            foreach (Guid destinationId in EntityBase.ReturnSQLResults("Select DestinationBaseId from DestinationBase where MapId = '" + QuoteSql(_id) + "'"))
            {
                DestinationBase destination = Get(typeof(DestinationBase), destinationId) as DestinationBase;
                try
                {
                    destination.HandleFinalization(DestinationBase.FinalizationEvent.Delete);
                }
                catch (Exception ex)
                {
                    MessageHelper.Show("Failed to remove destination information from map destination : " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The current destination is finalised but left for the map's own delete; other
                // stored destinations are deleted, and one that fails to delete becomes this map's
                // destination.
                if (destination.Id != _destination.Id)
                {
                    try
                    {
                        destination.Delete();
                    }
                    catch (Exception)
                    {
                        destination.Map = this;
                        this.Destination = destination;
                    }
                }
            }
        }

        private void DeleteSchedules()
        {
            // Loads ScheduleMaster records whose ScheduleMasterId equals the map id and deletes
            // each through its own Delete.
            IList<ScheduleMaster> schedules = EntityBase.GetByQuery<ScheduleMaster>(string.Format("from ScheduleMaster where ScheduleMasterId = '{0}'", QuoteSql(_id)));
            foreach (ScheduleMaster schedule in schedules)
            {
                schedule.Delete();
            }
        }

        /// <summary>
        /// Only after a successful save does it release the lock, when asked, and mark the map as
        /// existing, which stops later saves from granting default map access again.
        /// </summary>
        public virtual bool Save(bool unLock)
        {
            bool result = this.Save();
            if (result)
            {
                if (unLock)
                {
                    this.UnlockRecord();
                }
                DisplayingExistingRecord = true;
            }
            return result;
        }

        public virtual void HandleRunFields()
        {
            // Writes RunNumber and sets LastRunDate to the database server's getdate(); the
            // in-memory LastRunDate is not changed here.
            EntityBase.ExecuteSQLQuery("Update Map set RunNumber = " + Convert.ToString(_runNumber) + ", LastRunDate = getdate() where MapId = '" + QuoteSql(_id) + "'");

        }

        public override bool Save()
        {
            // Modified date, user and an empty owner are filled before anything can fail, so they
            // change even when the save later returns false.
            this.ModifiedDate = DateTime.Now;
            this.ModifiedUser = SessionFactory.GetSetup().User.AdUser;

            if (this.Owner == string.Empty)
            {
                this.Owner = SessionFactory.GetSetup().User.AdUser;
            }

            // Runs before variables are synced and tenants set, so lines and columns pruned here
            // are not part of what gets saved.
            this.RemoveUnmappedLines();

            if (this.ScriptLanguage == ScriptOptions.CSharp)
            {
                // The defined destination counts as used unless it is empty or exactly the
                // language's empty return after trimming; for C# "return string.Empty;" gives
                // false, while "return \"X\";" gives true.
                this.UsesDefinedDestination = this.DestinationDefinition.Trim() != "return string.Empty;" && !string.IsNullOrEmpty(this.DestinationDefinition);
            }
            else
            {
                this.UsesDefinedDestination = this.DestinationDefinition.Trim() != "return string.Empty" && !string.IsNullOrEmpty(this.DestinationDefinition);
            }

            this.UpdateMapVariables();

            // SetTenants returns false when there is no destination or fetching tenants failed,
            // and then nothing is saved and Save returns false.
            if (SetTenants())
            {
                bool result = base.Save();

                // Runs after base.Save, and an exception from it propagates out of Save even
                // though the map row has already been written.
                RemoveOldDataSources();

                // For a map not yet marked as existing, a successful save grants the current user
                // default access to it.
                if (!this.DisplayingExistingRecord & result)
                {
                    SessionFactory.GetSetup().User.SetDefaultMapAccess(_id);
                }

                return result;
            }
            return false;
        }

        /// <summary>
        /// Same persistence steps as Save but skips pruning unmapped lines, recomputing
        /// UsesDefinedDestination and syncing variables.
        /// </summary>
        public bool SaveWithoutChecks()
        {
            this.ModifiedDate = DateTime.Now;
            this.ModifiedUser = SessionFactory.GetSetup().User.AdUser;

            if (this.Owner == string.Empty)
            {
                this.Owner = SessionFactory.GetSetup().User.AdUser;
            }

            if (SetTenants())
            {
                bool result = base.Save();

                RemoveOldDataSources();

                if (!this.DisplayingExistingRecord & result)
                {
                    SessionFactory.GetSetup().User.SetDefaultMapAccess(_id);
                }

                return result;
            }
            return false;
        }

        public void UpdateMapVariables()
        {
            // Syncs Variables with the variables used by the map's scripts and by the data source.
            // For example, with Variables A and B, scripts using B and C and the source using D: A
            // is removed, B gets its script flags refreshed, and C and D are added. Names are
            // compared case-sensitively.
            ScSystemHelper system = new ScSystemHelper(this);
            IList<MapVariable> mapVariables = system.AllVariablesOnMap();
            IList<MapVariable> sourceVariables = new List<MapVariable>();
            if (DataSource != null)
            {
                sourceVariables = DataSource.GetUsedDataSourceGlobalVariables();
            }

            IList<MapVariable> obsoleteVariables = new List<MapVariable>();

            foreach (var mapVariable in this.Variables)
            {
                // A variable is obsolete only when neither the scripts nor the data source use it.
                if (mapVariables.All(x => x.Variable.Name != mapVariable.Variable.Name) && sourceVariables.All(x => x.Variable.Name != mapVariable.Variable.Name))
                {
                    obsoleteVariables.Add(mapVariable);
                }
            }

            // Removal happens in a separate loop because changing Variables while enumerating it
            // with foreach would throw.
            foreach (var variable in obsoleteVariables)
            {
                this.Variables.Remove(variable);
            }

            foreach (var mapVariable in mapVariables)
            {
                if (this.Variables.All(x => x.Variable.Name != mapVariable.Variable.Name))
                {
                    this.Variables.Add(mapVariable);
                }
                else
                {
                    // An existing entry keeps its value and only its four script-usage flags are
                    // copied from the scanned entry.
                    MapVariable existingVariable = this.Variables.First(x => x.Variable.Name == mapVariable.Variable.Name);
                    existingVariable.OnMapScript = mapVariable.OnMapScript;
                    existingVariable.OnDocumentScript = mapVariable.OnDocumentScript;
                    existingVariable.OnPreTaskScript = mapVariable.OnPreTaskScript;
                    existingVariable.OnPostTaskScript = mapVariable.OnPostTaskScript;
                }

            }

            // Data source variables already present are left untouched, so their flags are not
            // refreshed here.
            foreach (var variable in sourceVariables)
            {
                if (this.Variables.All(x => x.Variable.Name != variable.Variable.Name))
                {
                    this.Variables.Add(variable);
                }
            }
        }

        private void RemoveOldMappedLines()
        {
            // Loads every stored MapLine for this map and deletes the ones whose Id is no longer
            // in _lines.
            foreach (Guid nodeId in EntityBase.ReturnSQLResults("select MapLineId from MapLine where MapId = '" + QuoteSql(_id) + "'"))
            {
                MapLine node = EntityBase.Get<MapLine>(nodeId);
                if (!this.IsLineMapped(nodeId))
                {
                    node.Delete();
                }
            }
        }

        private void RemoveOldDataSources()
        {
            // Change and bulk data sources still linked from a MultiDataSourceItem are excluded by
            // the query; real-time associations have no such exclusion.
            foreach (Guid dataSourceId in EntityBase.ReturnSQLResults("Select ChangeDataSourceBaseId from ChangeDataSourceBase where MapId = '" + QuoteSql(_id) + @"' and ChangeDataSourceBaseId not in (select LinkedDataSourceId from MultiDataSourceItem) 
                    union
                    Select BulkDataSourceBaseId from BulkDataSourceBase where MapId = '" + QuoteSql(_id) + @"' and BulkDataSourceBaseId not in (select LinkedDataSourceId from MultiDataSourceItem) 
                    union
                    Select RealTimeDataSourceAssociationBaseId from RealTimeDataSourceAssociationBase where MapId = '" + QuoteSql(_id) + "'"))
            {
                DataSourceBase dataSource = Get(typeof(DataSourceBase), dataSourceId) as DataSourceBase;
                // The current data source is skipped; every other one is finalised and deleted,
                // and exceptions are not caught here.
                if (dataSource.Id != _dataSource.Id)
                {
                    dataSource.HandleFinalization(DataSourceBase.FinalizationEvent.Delete);
                    dataSource.Delete();

                }
            }
        }

        private void RemoveUnmappedLines()
        {
            // Walks the lines once, collecting unmapped lines for removal and cleaning mapped
            // lines in place: parameters without a ColumnSetting are dropped, then settings no
            // parameter refers to are dropped.
            List<MapLine> deletions = new List<MapLine>();
            foreach (MapLine line in _lines)
            {
                if (line.Mapped == false)
                {
                    deletions.Add(line);
                }
                else
                {
                    List<MapLineParameter> pmtdels = new List<MapLineParameter>();
                    foreach (MapLineParameter parm in line.Parameters)
                    {
                        if (parm.ColumnSetting == null)
                        {
                            pmtdels.Add(parm);
                        }
                    }
                    foreach (MapLineParameter pmtdel in pmtdels)
                    {
                        line.Parameters.Remove(pmtdel);
                    }

                    List<ColumnSetting> columnDels = new List<ColumnSetting>();
                    foreach (ColumnSetting col in line.ColumnSettings)
                    {
                        // Despite its name, found stays true only when no parameter of the line
                        // points at this setting.
                        bool found = true;
                        foreach (var parm in line.Parameters)
                        {
                            if (parm.ColumnSetting == col)
                            {
                                found = false;
                                break;
                            }
                        }

                        // A setting unused by any parameter is removed only if it is not grouped
                        // and its aggregate is First; an unused setting with another aggregate
                        // stays on the line.
                        if (found && !col.Grouped && col.AggregateFunction == ColumnSetting.ColumnFunction.First)
                        {
                            columnDels.Add(col);
                        }
                    }

                    foreach (ColumnSetting del in columnDels)
                    {
                        line.ColumnSettings.Remove(del);
                    }
                }
            }

            // Unmapped lines are removed after the loop so _lines is not modified while it is
            // enumerated.
            foreach (MapLine delMapLine in deletions)
            {
                _lines.Remove(delMapLine);
            }

            //remove unused data source columns
            IList<DataSourceColumn> columns = new List<DataSourceColumn>();
            // GetType() is compared exactly, so only plain DataSourceColumn instances are scanned
            // and subclasses are left alone.
            foreach (DataSourceColumn dsc in _columns.Where(w => w.GetType() == typeof(DataSourceColumn)))
            {
                bool found = false;
                foreach (MapLine ml in _lines)
                {
                    foreach (var mlp in ml.Parameters)
                    {
                        // By this point every remaining line is mapped and has no parameter with a
                        // null ColumnSetting, so dereferencing ColumnSetting here does not hit
                        // null.
                        if (mlp.ColumnSetting.Column != null)
                            if (mlp.ColumnSetting.Column == dsc)
                            {
                                found = true;
                                break;
                            }
                    }
                    if (found)
                        break;
                }
                if (!found)
                    columns.Add(dsc);
            }


            foreach (DataSourceColumn colDs in columns)
            {
            }

            //remove unused constant columns
            IList<LocalConstantColumn> constcolumns = new List<LocalConstantColumn>();
            // Local constant columns that no parameter of any remaining line uses are collected
            // and then removed from _columns.
            foreach (LocalConstantColumn cc in _columns.Where(w => w.GetType() == typeof(LocalConstantColumn)))
            {
                bool found = false;
                foreach (MapLine ml in _lines)
                {
                    foreach (var mlp in ml.Parameters)
                    {
                        if (mlp.ColumnSetting.Column != null)
                            if (mlp.ColumnSetting.Column == cc)
                            {
                                found = true;
                                break;
                            }
                    }
                    if (found)
                        break;
                }
                if (!found)
                    constcolumns.Add(cc);
            }

            foreach (ColumnBase c in constcolumns)
            {
                _columns.Remove(c);
            }

        }

        /// <summary>
        /// Each mapped line refreshes its own column settings, and all lines append to the same
        /// message through the ref parameter.
        /// </summary>
        public void CheckAllLineMappings(bool removeNonExistingSourceColumns, ref string message)
        {
            foreach (var line in _lines)
            {
                if (line.Mapped)
                {
                    line.GetColumnSettings(removeNonExistingSourceColumns, ref message);
                }
            }
        }

        public bool SetTenants()
        {
            // Without a destination the map cannot be saved, since Save and SaveWithoutChecks stop
            // on this false.
            if (_destination == null) return false;
            try
            {
                IList<TenantBase> tenants = _destination.GetTenants();
                // With no list yet, the destination's list is adopted as is.
                if (_tenants == null)
                {
                    _tenants = tenants;
                    return true;
                }

                // Merging happens only when the counts differ and the destination returned any;
                // equal counts leave the list unchanged even if the contents differ. For example,
                // existing [S1/A] and destination [S1/A, S1/B] become [S1/A, S1/B], keeping the
                // existing S1/A object and so its Selected flag.
                if (_tenants.Count != tenants.Count && tenants.Count > 0)
                {
                    IList<TenantBase> newTenants = new List<TenantBase>();
                    foreach (TenantBase tenant in _tenants)
                    {
                        newTenants.Add(tenant);
                    }
                    foreach (TenantBase tenant in tenants)
                    {
                        // Tenants are matched on ServerName and TechnicalName together; the
                        // existing entry wins over the destination's copy.
                        if (!newTenants.Any(x => x.ServerName == tenant.ServerName && x.TechnicalName == tenant.TechnicalName))
                            newTenants.Add(tenant);
                    }

                    // A read-only list, such as an array, is replaced first because Clear on it
                    // would throw NotSupportedException.
                    if (_tenants.IsReadOnly)
                    {
                        _tenants = new List<TenantBase>();
                    }
                    _tenants.Clear();
                    foreach (TenantBase tenant in newTenants)
                    {
                        _tenants.Add(tenant);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The message box is shown only for the Common and WindowsUI interfaces; the event
                // log entry is always written, and false makes Save abort.
                if (Setup.CommonUi == UiType.Common || Setup.CommonUi == UiType.WindowsUI)
                {
                    MessageHelper.ShowDetail(309, MessageBoxButtons.OK, MessageBoxIcon.Warning, ex.Message);
                }
                EventLogHelper.Entry(string.Format("Failed to set tenants on map {0}: ", _id) + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }
        }

        public virtual void Import(String userId, DateTime dateTime)
        {

            // An imported map is treated as new: creator and date come from the arguments, and
            // DisplayingExistingRecord false makes Save grant default access.
            _createdUser = userId;
            _createdDate = dateTime;
            DisplayingExistingRecord = false;

            _importing = true;

            // The value returned by the handler for the first request becomes the tenant list;
            // MapImportPropertyNeeded must have a subscriber for this call.
            MapImportPropertyNeededEventArgs eventArg = new MapImportPropertyNeededEventArgs(this.GetType().GetProperty("InterCompanies"));
            this.OnMapImportPropertyNeeded(eventArg);

            _tenants = (IList<TenantBase>)eventArg.PropertyNeededValue;

            eventArg = new MapImportPropertyNeededEventArgs(this.GetType().GetProperty("InterCompanyID"));
            this.OnMapImportPropertyNeeded(eventArg);

            // Change and bulk data sources are re-pointed at this instance before saving so they
            // refer to the imported map; other data source types are left as they are.
            if (_dataSource != null)
            {
                if (_dataSource is ChangeDataSourceBase)
                {
                    ((ChangeDataSourceBase)_dataSource).Map = this;
                }
                else if (_dataSource is BulkDataSourceBase)
                {
                    ((BulkDataSourceBase)_dataSource).Map = this;
                }
            }

            // Saved with unLock false, so no lock row is removed; the map row is written before
            // its tasks and lines, which all reference it.
            if (!this.Save(false))
            {
                return;
            }

            // Save the tasks
            foreach (TaskBase task in Tasks)
            {
                task.Map = this;
                task.Save();
            }

            // Save the lines
            foreach (MapLine line in _lines)
            {
                line.Map = this;
                // Save has already pruned unmapped lines from _lines, so at this point this check
                // only filters lines added after that.
                if (line.Mapped)
                {
                    line.Save();
                }
            }
        }

        public virtual void UnlockRecord()
        {
            try
            {
                // Deletes the MapActivity row keyed by the map id whoever created it; every
                // exception is swallowed, so unlocking a map that holds no lock does nothing.
                MapActivity act = Get<MapActivity>(_id);
                if (act != null)
                    act.Delete();
            }
            catch (Exception)
            { }
        }

        public virtual bool HandleChanges()
        {
            bool result = false;
            // A map without an id is treated as having nothing to save and returns true without
            // asking.
            if (_id != string.Empty)
            {
                DialogResult box = MessageHelper.Show(25, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (box)
                {
                    case DialogResult.Yes:
                        // Yes returns true only if the required checks pass, some line is
                        // mapped and the save succeeds; a save that throws or returns false,
                        // like failed checks, leaves result false.
                        if (Required())
                        {
                            if (HasMappedNodes())
                            {
                                try
                                {
                                    result = this.Save(true);
                                }
                                catch (Exception)
                                {
                                    result = false;
                                }
                            }
                        }
                        break;

                    case DialogResult.No:
                        // No discards the changes but still releases the edit lock.
                        this.UnlockRecord();
                        result = true;
                        break;

                    case DialogResult.Cancel:
                        result = false;
                        break;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        public virtual void ClearLines()
        {
            // Replaces the list rather than clearing it, so a list previously handed out through
            // Lines keeps its items.
            _lines = null;
            _lines = new List<MapLine>();
        }

        public virtual bool IsSchedulable()
        {
            // Maps on a real-time association data source cannot be scheduled; every other data
            // source type can.
            if (_dataSource is RealTimeDataSourceAssociationBase)
                return false;
            return true;
        }

        public override bool CheckRequired()
        {
            // Needs an id, a description and a destination whose own Required check passes; an
            // empty string, not null, is what counts as missing.
            if (_id == string.Empty || _destination == null || !(_destination.Required()) || _mapDescription == string.Empty)
            {
                return false;
            }
            return true;
        }

        public virtual bool IsColumnNameUsed(string columnName)
        {
            foreach (var column in _columns)
            {
                if (column.Name == columnName)
                    return true;
            }
            return false;
        }

        public virtual string CurrentInstance()
        {
            // Always returns an empty string in this class.
            return string.Empty;
        }

        public virtual bool HasMappedNodes()
        {
            foreach (var line in _lines)
            {
                if (line.Mapped)
                {
                    return true;
                }
            }
            // Shows message 49 when no line is mapped, so callers need not show their own.
            MessageHelper.Show(49, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        public virtual bool AddKeyField(string field)
        {
            // Adds without checking for an existing key column of the same name, and always
            // returns true.
            KeyColumn kf = new KeyColumn { ColumnName = field, Map = this };
            _keyFields.Add(kf);
            return true;
        }

        public virtual TaskBase FindTask(string name)
        {
            foreach (TaskBase task in _tasks)
            {
                // Compares names after ToLower, returning the first match or null.
                if (task.TaskName.ToLower() == name.ToLower())
                {
                    return task;
                }
            }
            return null;
        }

        public virtual bool ValidateDataSource(out DataTable table)
        {
            table = null;
            // Both a missing data source and one failing CheckRequired raise the same message 171.
            if (_dataSource == null)
            {
                throw new Exception(MessageHelper.GetMessage(171));
            }
            if (!(_dataSource.CheckRequired()))
            {
                throw new Exception(MessageHelper.GetMessage(171));
            }

            try
            {
                // Builds only the schema, no rows, and then syncs the map's DataSourceColumns to
                // it.
                _dataSource.BuildSchema(out table, _dataSource.QueryText);
                FillColumnsFromSourceData(table, false);
            }
            catch (Exception ex)
            {
                table = null;
                string detail = MessageHelper.GetMessage(64);
                EventLogHelper.Entry(Id + ": " + detail + ex.Message, System.Diagnostics.EventLogEntryType.Information);

                // The failure is logged as Information with the map id, then rethrown as a plain
                // Exception carrying only the message, so the original type and stack trace are
                // not passed on.
                throw new Exception(ex.Message);

            }
            return true;
        }

        public string ReplaceGlobals(string value)
        {
            // Does plain substring replacement in GlobalVariables order; with GBL_A = 1, "x GBL_A
            // y" becomes "x 1 y". If GBL_A comes before GBL_AB, text "GBL_AB" becomes "1B" before
            // GBL_AB is tried. A null variable value removes the name.
            foreach (var variable in this.GlobalVariables)
            {
                value = value.Replace(variable.Name, variable.Value);
            }
            return value;
        }

        public virtual bool ValidateDataSource(out DataTable table, bool allRows)
        {
            table = null;
            if (_dataSource == null)
            {
                throw new Exception(MessageHelper.GetMessage(171));
            }
            if (!(_dataSource.CheckRequired()))
            {
                throw new Exception(MessageHelper.GetMessage(171));
            }

            // The local builders are used only when the data source allows local access and its
            // connector instance is local; otherwise the standard builders run.
            if (_dataSource.AllowLocal && _dataSource.ConnectorInstance.IsLocal)
            {

                string errorMessage = string.Empty;
                try
                {
                    // Real-time associations always get only a schema; other sources get every row
                    // when allRows is true and a preview otherwise.
                    if (_dataSource is RealTimeDataSourceAssociationBase)
                    {
                        _dataSource.BuildSchemaLocal(out table, _dataSource.QueryText, out errorMessage);
                    }
                    else if (allRows)
                    {
                        _dataSource.BuildDataLocal(out table, out errorMessage);
                    }
                    else
                    {
                        _dataSource.BuildDataPreviewLocal(out table, out errorMessage);
                    }
                    FillColumnsFromSourceData(table, false);
                }
                catch (Exception ex)
                {
                    table = null;
                    string detail = MessageHelper.GetMessage(64);
                    EventLogHelper.Entry(Id + ": " + detail + ex.Message, System.Diagnostics.EventLogEntryType.Information);

                    throw new Exception(ex.Message);
                }
            }
            else
            {
                try
                {
                    if (_dataSource is RealTimeDataSourceAssociationBase)
                    {
                        _dataSource.BuildSchema(out table, _dataSource.QueryText);
                    }
                    else if (allRows)
                    {
                        _dataSource.BuildData(out table);
                    }
                    else
                    {
                        _dataSource.BuildDataPreview(out table);
                    }
                    FillColumnsFromSourceData(table, false);
                }
                catch (Exception ex)
                {
                    table = null;
                    string detail = MessageHelper.GetMessage(64);
                    EventLogHelper.Entry(Id + ": " + detail + ex.Message, System.Diagnostics.EventLogEntryType.Information);

                    throw new Exception(ex.Message);
                }
            }
            return true;
        }

        public void FillColumnsFromSourceData(DataTable table, bool isRun)
        {
            // The source table's columns become the map's DataSourceColumns: missing names are
            // added with the DataType name (for example "Int32"), existing ones get their Type
            // updated, and DataSourceColumns absent from the table are removed. Name lookup is
            // case-insensitive.
            string detail = string.Empty;

            // Detail entries are written only during a run with a debug flag on, and then Log must
            // be set.
            if (isRun && LogDebug)
            {
                Log.AddDetail("Adding columns from source data (" + table.TableName + ")", "", true, LogMapDetailType.datasource, "");
            }
            foreach (DataColumn column in table.Columns)
            {
                ColumnBase existing = FindColumnByName(column.ColumnName);
                if (existing == null)
                {
                    if (isRun && LogDebug)
                    {
                        Log.AddDetail("Adding column " + column.ColumnName + " to datasource", "", true, LogMapDetailType.datasource, "");
                    }

                    _columns.Add(new DataSourceColumn(this, column.ColumnName, column.DataType.Name));
                }
                else
                {
                    DataSourceColumn dataSource = existing as DataSourceColumn;
                    if (dataSource != null && dataSource.Type != column.DataType.Name)
                    {
                        dataSource.Type = column.DataType.Name;
                    }
                }
            }
            if (isRun && LogDebug)
            {
                Log.AddDetail("Removing columns that are not in the source data", "", true, LogMapDetailType.datasource, "");
            }
            // A snapshot list is iterated so _columns can be changed inside the loop.
            List<DataSourceColumn> columns = _columns.OfType<DataSourceColumn>().ToList();
            foreach (DataSourceColumn ds in columns)
            {
                if (!(table.Columns.Contains(ds.Name)))
                {
                    if (isRun && LogDebug)
                    {
                        Log.AddDetail("Removing column " + ds.Name, "", true, LogMapDetailType.datasource, "");
                    }
                    _columns.Remove(ds);
                }
            }

            if (detail != string.Empty)
            {
                EventLogHelper.Entry(Id + ": " + detail, System.Diagnostics.EventLogEntryType.Information);
                throw new Exception(detail);
            }

        }

        public virtual bool SaveErrorFile(IList<KeyValuePair<TenantBase, DataTable>> processErrors)
        {
            try
            {
                // Each tenant's failed rows become one ProcessErrors record: two columns are added
                // if missing, each row gets its RowError text and a new Guid, and the table is
                // stored as XML with its schema. Earlier tenants' records stay saved if a later
                // one throws.
                foreach (var error in processErrors)
                {
                    if (!error.Value.Columns.Contains("EONERUNIDENT"))
                    {
                        error.Value.Columns.Add("EONERUNIDENT");
                    }
                    if (!error.Value.Columns.Contains("EONERUNERRORS"))
                    {
                        error.Value.Columns.Add("EONERUNERRORS");
                    }

                    // A row with no error gets an empty string in EONERUNERRORS, since RowError is
                    // never null.
                    foreach (DataRow row in error.Value.Rows)
                    {
                        row["EONERUNERRORS"] = row.RowError;
                        row["EONERUNIDENT"] = Guid.NewGuid();
                    }

                    using (System.IO.MemoryStream ms = new MemoryStream())
                    {
                        error.Value.WriteXml(ms, XmlWriteMode.WriteSchema);
                        // The stream must be rewound after WriteXml or the reader would start at
                        // the end and read nothing.
                        ms.Position = 0;
                        using (StreamReader reader = new StreamReader(ms))
                        {

                            new ProcessErrors
                            {
                                MapId = _id,
                                RunNumber = _runNumber,
                                TenantServerName = error.Key.ServerName,
                                TenantTechnicalName = error.Key.TechnicalName,
                                DataTableXml = reader.ReadToEnd(),
                                RunDate = DateTime.Now,
                                RunUser = SessionFactory.GetSetup().User.AdUserName,
                                RunType = RunType,
                                ErrorCount = error.Value.Rows.Count,
                            }.Save();

                            if (SaveProcessErrorsAsXml)
                            {
                                var data = error.Value;
                                // The file name is the map id followed by DateTime.Now.ToBinary(),
                                // a long that is negative for local time, so the name reads as the
                                // id, a minus sign and digits. The XML and CSV names are computed
                                // separately and can differ.
                                var path = Setup.Instance.ProcessErrorsFilePath + "\\" + Id + DateTime.Now.ToBinary() + ".xml";
                                data.WriteXml(path);
                            }
                            if (SaveProcessErrorsAsCsv)
                            {
                                var data = error.Value;
                                var path = Setup.Instance.ProcessErrorsFilePath + "\\" + Id + DateTime.Now.ToBinary() + ".csv";
                                Map.ToCsv(data, path);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure shows message 105 with the exception text and returns false.
                MessageHelper.ShowDetail(105, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, ex.Message);
                return false;
            }

            return true;
        }

        public static void ToCsv(DataTable dataTable, string filePath)
        {
            // Writes a header of column names, then one line per row, overwriting any existing
            // file. A value containing a comma, double quote or line break is wrapped in double
            // quotes with its quotes doubled, and DBNull writes nothing, so the row A, x,y, DBNull
            // becomes A,"x,y",
            StreamWriter fs = new StreamWriter(filePath, false);
            for (var j = 0; j < dataTable.Columns.Count; j++)
            {
                fs.Write(dataTable.Columns[j]);
                if (j < dataTable.Columns.Count - 1)
                    fs.Write(",");
            }
            fs.Write(fs.NewLine);
            foreach (DataRow row in dataTable.Rows)
            {
                for (var j = 0; j < dataTable.Columns.Count; j++)
                {
                    if (!Convert.IsDBNull(row[j]))
                    {
                        string val = row[j].ToString();
                        if (val.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                        {
                            val = string.Format("\"{0}\"", val.Replace("\"", "\"\""));
                            fs.Write(val);
                        }
                        else
                        {
                            fs.Write(row[j].ToString());
                        }
                    }
                    if (j < dataTable.Columns.Count - 1)
                        fs.Write(",");
                }
                fs.Write(fs.NewLine);
            }
            fs.Close();
        }

        private string GetValidationXml()
        {
            // Only the first validation table is returned, and only when validation failed and at
            // least one table exists; otherwise the result is an empty string.
            if (this.ValidationFailed && this.ValidationErrors.Count > 0)
            {
                using (System.IO.MemoryStream ms = new MemoryStream())
                {
                    this.ValidationErrors[0].DataTable.WriteXml(ms, XmlWriteMode.WriteSchema);
                    ms.Position = 0;
                    using (StreamReader reader = new StreamReader(ms))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            return string.Empty;
        }

        public virtual int GetNextSequence(TaskBase.TaskTypes type)
        {
            int nextSeq = 0;

            // Returns how many tasks already have the type, which makes sequences zero-based: two
            // tasks of the requested type give 2, none gives 0.
            var tasklist = _tasks.Where(w => w.TaskType == type).ToList();
            if (tasklist.Count == 0)
            {
                return nextSeq;
            }

            nextSeq = tasklist.Count;

            return nextSeq;
        }

        public virtual void FillNodesTable(DataTable tblNodes)
        {
            // Fills the first four columns with description, mapped, grouped and line number, so
            // tblNodes needs at least that many columns in that order. With no lines the table is
            // left empty.
            tblNodes.Rows.Clear();
            if (_lines == null)
                return;

            foreach (MapLine ml in _lines)
            {
                DataRow nodeRow = tblNodes.NewRow();
                nodeRow[0] = ml.Description;
                nodeRow[1] = ml.Mapped;
                nodeRow[2] = ml.Grouped;
                nodeRow[3] = ml.LineNumber;
                tblNodes.Rows.Add(nodeRow);
            }
        }

        public virtual bool ColumnUsed(string name)
        {
            foreach (var line in _lines)
            {
                foreach (var parm in line.Parameters)
                {
                    // Names are trimmed on both sides and compared case-sensitively; parameters
                    // without a ColumnSetting are skipped.
                    if (parm.ColumnSetting != null && parm.ColumnSetting.Column.Name.Trim() == name.Trim())
                        return true;
                }
            }
            return false;
        }

        public virtual void FillColumnBindingSource(System.Windows.Forms.BindingSource bindingSource, Type typeFilter)
        {
            bindingSource.Clear();
            if (typeFilter == null)
            {
                foreach (ColumnBase column in _columns)
                {
                    bindingSource.Add(column);
                }
            }
            else
            {
                // Filters on the exact type name, so columns of a subclass of typeFilter are not
                // added.
                foreach (ColumnBase column in _columns.Where(m => m.GetType().FullName == typeFilter.FullName))
                {
                    bindingSource.Add(column);
                }
            }
        }

        public virtual ColumnBase FindColumnByName(string name)
        {
            // Case-insensitive via ToLower, returning the first match or null.
            return _columns.FirstOrDefault(m => m.Name.ToLower() == name.ToLower());
        }

        public virtual string UpdateRollingColumnVariable(string name)
        {
            // Hands out at most one rolling column per call: the first, other than the named one,
            // whose UpdateGlobalVariable flag is set has the flag cleared and its name returned,
            // and an empty string means none was flagged.
            foreach (ColumnBase column in _columns)
            {
                if (column is RollingColumnBase && column.Name != name)
                {
                    RollingColumnBase rollingColumn = (RollingColumnBase)column;
                    if (rollingColumn.UpdateGlobalVariable)
                    {
                        rollingColumn.UpdateGlobalVariable = false;
                        return rollingColumn.Name;

                    }
                }
            }
            return string.Empty;
        }

        public virtual void FillInterCompanyTable(DataTable tblDestination)
        {
            tblDestination.Rows.Clear();
            if (_tenants == null)
                return;

            foreach (var ic in _tenants)
            {
                DataRow row = tblDestination.NewRow();
                tblDestination.Rows.Add(row);
            }
        }

        public virtual void RemoveColumn(ColumnBase column)
        {
            // Also removes every ColumnSetting on every line that refers to this column;
            // parameters that point at those settings are not changed here.
            _columns.Remove(column);

            foreach (var line in _lines)
            {
                var toBeRemoved = new List<ColumnSetting>();
                foreach (var colSetting in line.ColumnSettings)
                {
                    if (colSetting.Column == column)
                    {
                        toBeRemoved.Add(colSetting);
                    }
                }
                foreach (var remove in toBeRemoved)
                {
                    line.ColumnSettings.Remove(remove);
                }
            }
        }

        public virtual void AddRemoveRollingColumn(dsTables.tblColumnsDataTable tblColumns)
        {
        }

        public virtual bool FillColumnsTable(dsTables.tblColumnsDataTable tblColumns, DataTable tblSource)
        {
            try
            {
                tblColumns.Clear();

                foreach (DataColumn column in tblSource.Columns)
                {

                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }

        public virtual bool IsMapOnRealTimeSource()
        {
            return false;
        }

        #region Error File
        public virtual bool ReadErrorFile(DataSet ds, string filePath)
        {
            try
            {
                // On any read failure it shows message 106 and returns false.
                ds.ReadXml(filePath);
            }
            catch (Exception)
            {
                MessageHelper.Show(106, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
        #endregion

        public virtual bool CheckCopyDestination(ConnectorDestination destination)
        {
            // The current destination must exist; when it lists the target type in CopyTypes, a
            // new destination of that type takes over the old settings through Copy and replaces
            // it, otherwise nothing changes and false is returned.
            if (_destination.CopyTypes.Contains(destination.Type))
            {
                DestinationBase nd;
                nd = DestinationBase.CreateMapDestination(this, destination);
                nd.Copy(_destination);

                _destination = nd;

                return true;
            }
            return false;
        }

        public virtual void SetupDestination(ConnectorDestination destination)
        {
            // A destination of the same type is kept; a different type or none gets a new one.
            // Tenants and the destination definition are cleared in both cases, so the next Save's
            // SetTenants finds an empty list whose count differs from the destination's and
            // refills it.
            if (_destination == null || _destination.GetType() != destination.Type)
            {
                _destination = null;
                _destination = DestinationBase.CreateMapDestination(this, destination);
            }
            if (_tenants != null)
            {
                _tenants.Clear();
            }

            DestinationDefinition = string.Empty;
        }

        /// <summary>
        /// The foreground overloads do not call SetupRunEvents, so the map's run events are not
        /// raised for them; only the background overloads wire them.
        /// </summary>
        public virtual DestinationBase Run()
        {
            _activeRun = _destination;
            _activeRun.Start();
            return _activeRun;
        }

        public virtual DestinationBase Run(DataTable tblGeneric)
        {
            _activeRun = _destination;
            _activeRun.Start(tblGeneric);
            return _activeRun;
        }

        public virtual DestinationBase Run(ref System.ComponentModel.BackgroundWorker worker, ref System.ComponentModel.DoWorkEventArgs e, DataTable tblGeneric)
        {
            _activeRun = _destination;
            SetupRunEvents();

            _activeRun.StartBackground(ref worker, ref e, tblGeneric);
            return _activeRun;
        }

        public virtual DestinationBase Run(ref System.ComponentModel.BackgroundWorker worker, ref System.ComponentModel.DoWorkEventArgs e, DataTable tblGeneric, TenantBase tenant)
        {
            _activeRun = _destination;
            SetupRunEvents();

            _activeRun.StartBackground(ref worker, ref e, tblGeneric, tenant);
            return _activeRun;
        }

        public virtual DestinationBase Run(ref System.ComponentModel.BackgroundWorker worker, ref System.ComponentModel.DoWorkEventArgs e)
        {
            _activeRun = _destination;
            SetupRunEvents();

            _activeRun.StartBackground(ref worker, ref e);
            return _activeRun;
        }

        private void SetupRunEvents()
        {
            // Handlers are removed before being added, so repeated background runs on the same
            // destination object keep a single set.
            _activeRun.RunStarted -= new DestinationBase.RunStartingEventHandler(run_Started);
            _activeRun.RunProgressed -= new DestinationBase.RunProgressedEventHandler(run_Progressed);
            _activeRun.Errored -= new DestinationBase.RunErrorEventHandler(RunErrored);
            _activeRun.RunEnded -= new DestinationBase.RunEndedEventHandler(ActiveRunEnded);
            _activeRun.RunMapTask -= new DestinationBase.RunMapTaskEventHandler(run_RunMapTask);
            _activeRun.RunProcessMessage -= new DestinationBase.RunProcessMessageEventHandler(_activeRun_RunProcessMessage);
            _activeRun.RunNumberIncremented -= new DestinationBase.RunNumberEventHandler(_activeRun_RunNumberIncremented);
            _activeRun.RunStarted += new DestinationBase.RunStartingEventHandler(run_Started);
            _activeRun.RunProgressed += new DestinationBase.RunProgressedEventHandler(run_Progressed);
            _activeRun.Errored += new DestinationBase.RunErrorEventHandler(RunErrored);
            _activeRun.RunEnded += new DestinationBase.RunEndedEventHandler(ActiveRunEnded);
            _activeRun.RunMapTask += new DestinationBase.RunMapTaskEventHandler(run_RunMapTask);
            _activeRun.RunProcessMessage += new DestinationBase.RunProcessMessageEventHandler(_activeRun_RunProcessMessage);
            _activeRun.RunNumberIncremented += new DestinationBase.RunNumberEventHandler(_activeRun_RunNumberIncremented);
        }

        public bool Duplicate(string newId, string newDescription)
        {
            try
            {
                // Reloads the stored map rather than copying this instance, without a lock and
                // with the map access check, so unsaved changes here are not copied.
                Map map = Map.Get(Id, SecurityCheck.MapAccess, false, MapRunType.Setup);
                map.Id = newId;
                map.MapDescription = newDescription;

                map.CreatedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                map.CreatedUser = SessionFactory.GetSetup().User.AdUser.ToString();

                // The original variables are kept aside because the copy's variable list is
                // rebuilt after deserialisation.
                var mapVariables = map.Variables;

                XElement xe = XElement.Parse(map.Serialise());

                // Walks the serialised map and blanks every element named Id whose value parses as
                // a Guid to Guid.Empty, so no child entity keeps the original's key. An Id holding
                // a text map id such as NEWMAP fails to parse and stays, which keeps the new map
                // id.
                foreach (var node in xe.DescendantNodes())
                {
                    try
                    {
                        if (node.NodeType == XmlNodeType.Element)
                        {
                            XElement element = node as XElement;
                            if (element != null)
                                if (element.Name.LocalName == "Id")
                                {
                                    try
                                    {
                                        new Guid(element.Value);
                                        element.Value = Guid.Empty.ToString();
                                    }
                                    catch
                                    {
                                    }
                                }
                        }
                    }
                    catch
                    {

                    }
                }

                map = EntityBase.Deserialise<Map>(xe.ToString());

                // The copied data source is validated as an import, and change data sources also
                // get the chance to adjust for the old and new map ids.
                map.DataSource.ValidateImportDataSource(false);

                if (map.DataSource is ChangeDataSourceBase)
                {
                    (map.DataSource as ChangeDataSourceBase).ValidateCopiedDataSource(this.Id, map.Id);
                }

                map.DisplayingExistingRecord = false;
                map.RunNumber = 0;

                map.Variables = new List<MapVariable>();
                foreach (var mapVariable in mapVariables)
                {


                    // Each variable is rebound to the GlobalVariable found by name, keeping the
                    // original map's value.
                    MapVariable item = new MapVariable { Map = map, Variable = GlobalVariable.FindByName(mapVariable.Variable.Name), Value = mapVariable.Value };

                    map.Variables.Add(item);
                }

                // DisplayingExistingRecord is false, so this save also grants the current user
                // default access to the copy; any exception along the way makes the method return
                // false.
                return map.Save();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual void SetRunNumber(string mapId, long runNumber)
        {
            // Updates the stored run number of whichever map id is given; the in-memory _runNumber
            // is not changed.
            EntityBase.ExecuteSQLQuery(string.Format("update Map set RunNumber = {1} where MapId = '{0}'", QuoteSql(mapId), runNumber));
        }

        #region event overrides

        /// <summary>
        /// These handlers receive the destination's events and forward them to the invocators,
        /// which raise them again with this map as sender.
        /// </summary>
        public virtual void _activeRun_RunProcessMessage(object sender, RunProcessMessageEventArgs e)
        {
            OnRunProcessMessage(e);
        }

        public virtual void _activeRun_RunNumberIncremented(object sender, RunNumberEventArgs e)
        {
            OnRunNumberIncremented(e);
        }

        protected virtual void ActiveRunEnded(object sender, EndRunEventArgs e)
        {
            OnRunEnd(e);
        }

        protected virtual void RunErrored(object sender, RunErrorEventArgs e)
        {
            OnRunErrored(e);
        }

        protected virtual void run_Progressed(object sender, RunProgressEventArgs e)
        {
            OnRunProgressed(e);
        }

        protected virtual void run_Started(object sender, StartRunEventArgs e)
        {
            OnRunStarted(e);
        }

        protected virtual void run_RunMapTask(object sender, RunMapEventArgs e)
        {
            OnMapRunTask(e);
        }

        #endregion

        #region event invocators

        /// <summary>
        /// Each invocator calls its event delegate with the map as sender.
        /// </summary>
        protected virtual void OnRunStarted(StartRunEventArgs e)
        {
            RunStarted(this, e);
        }

        protected virtual void OnMapRunTask(RunMapEventArgs e)
        {
            RunMapTask(this, e);
        }

        protected virtual void OnRunProgressed(RunProgressEventArgs e)
        {
            RunProgressed(this, e);
        }

        protected virtual void OnRunNumberIncremented(RunNumberEventArgs e)
        {
            RunNumberIncremented(this, e);
        }

        protected virtual void OnRunProcessMessage(RunProcessMessageEventArgs e)
        {
            RunProcessMessage(this, e);
        }

        protected virtual void OnRunErrored(RunErrorEventArgs e)
        {
            RunError(this, e);
        }

        protected virtual void OnRunEnd(EndRunEventArgs e)
        {
            RunEnd(this, e);
        }

        protected virtual void OnMapImportPropertyNeeded(MapImportPropertyNeededEventArgs e)
        {
            MapImportPropertyNeeded(this, e);
        }

        #endregion

        public delegate void MapImportPropertyNeededEventHandler(object sender, MapImportPropertyNeededEventArgs e);
        public delegate void RunStartingEventHandler(object sender, StartRunEventArgs e);
        public delegate void MapRunTaskEventHandler(object sender, RunMapEventArgs e);
        public delegate void RunProgressedEventHandler(object sender, RunProgressEventArgs e);
        public delegate void RunNumberEventHandler(object sender, RunNumberEventArgs e);
        public delegate void RunErroredEventHandler(object sender, RunErrorEventArgs e);
        public delegate void RunInformationEventHandler(object sender, RunInformationEventArgs e);
        public delegate void RunEndedEventHandler(object sender, EndRunEventArgs e);
        public delegate void RunProcessMessageEventHandler(object sender, RunProcessMessageEventArgs e);

        /// <summary>
        /// Counts selected tenants, plus one when the destination definition is neither empty nor
        /// an empty return in either language, compared case-insensitively. Two selected tenants
        /// and a definition of "return GetCompany();" give 3; any exception yields 0.
        /// </summary>
        public int SelectedTenantCount()
        {
            try
            {

                var count = _tenants.Where(s => s.Selected == true).Count();

                if (DestinationDefinition != string.Empty && DestinationDefinition.ToLower() != "return string.empty" && DestinationDefinition.ToLower() != "return string.empty;")
                {
                    count++;
                }

                return count;
            }
            catch { }
            return 0;
        }

        public void ClearConnections()
        {
            _connections = null;
        }

        public static Map Get(string id, SecurityCheck check, bool withLock, MapRunType mapRunType)
        {
            try
            {
                // Returns null when no map has this id, and applies checks only to a loaded map
                // that is marked as existing.
                Map retVal = EntityBase.Get(typeof(Map), id) as Map;

                if (retVal != null && retVal.DisplayingExistingRecord == true)
                {
                    // Only this overload records the run type on the loaded map.
                    retVal._runType = mapRunType;
                    string adUser = SessionFactory.GetSetup().User.AdUser;

                    // With AllowAnyRun set, all permission checks below are skipped even for
                    // RunAndMapAccess.
                    if (retVal.AllowAnyRun == false)
                    {
                        if (SessionFactory.GetSetup().User.AccessConnector(retVal.Destination.Connector.Id, adUser) == false)
                        {
                            throw new PelroTecException(MessageHelper.GetMessage(188));
                        }
                        // The data source connector check is skipped when the runtime type name is
                        // the MultiDataSource full name; other types must pass it.
                        if (retVal.DataSource.GetType().ToString() != "lanleRa.PelroTec.Engine.MultiDataSource" && SessionFactory.GetSetup().User.AccessConnector(retVal.DataSource.Connector.Id, adUser) == false)
                        {
                            throw new PelroTecException(MessageHelper.GetMessage(188));
                        }

                        if (check == SecurityCheck.MapAccess || check == SecurityCheck.RunAndMapAccess)
                        {
                            if (SessionFactory.GetSetup().User.AccessMap(id, adUser) == false)
                            {
                                throw new PelroTecException(MessageHelper.GetMessage(103));
                            }
                        }
                    }
                    if (check == SecurityCheck.RunAndMapAccess)
                    {
                        if (retVal.AllowAnyRun == false && SessionFactory.GetSetup().User.AccessSystem(SystemPermission.SecurityPermission.RunMaps) == false)
                        {
                            throw new PelroTecException(MessageHelper.GetMessage(190));
                        }
                    }

                    // An existing lock row always blocks; the special exception text is used only
                    // when both the existing lock and this request are Service. Otherwise a new
                    // MapActivity row is saved for the current user, and UnlockRecord removes it.
                    if (withLock)
                    {
                        MapActivity act = Get<MapActivity>(id);
                        if (act != null)
                        {
                            if (act.CheckType == SecurityCheck.Service && check == SecurityCheck.Service)
                            {
                                throw new PelroTecException("PelroTecServiceLock1234567");
                            }
                            else
                            {
                                throw new PelroTecException(MessageHelper.GetMessage(1));
                            }
                        }

                        act = new MapActivity { Id = id, AdUser = SessionFactory.GetSetup().User.AdUser, CheckType = check, DateTime = DateTime.Now };
                        act.Save();
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                // Permission and lock exceptions pass through unchanged; anything else is rethrown
                // as a plain Exception with the same message and the original's inner exception.
                if (ex is PelroTecException)
                    throw;

                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Checks access for the given adUser instead of the session user, does not record the run
        /// type, applies the data source connector check to every data source type, and for a
        /// Service clash uses "Service" as the exception text. The lock row still records the
        /// session user.
        /// </summary>
        public static Map Get(string id, SecurityCheck check, bool withLock, MapRunType mapRunType, string adUser)
        {
            try
            {
                Map retVal = EntityBase.Get(typeof(Map), id) as Map;

                if (retVal != null && retVal.DisplayingExistingRecord == true)
                {
                    if (retVal.AllowAnyRun == false)
                    {
                        if (SessionFactory.GetSetup().User.AccessConnector(retVal.Destination.Connector.Id, adUser) == false)
                        {
                            throw new PelroTecException(MessageHelper.GetMessage(188));
                        }
                        if (SessionFactory.GetSetup().User.AccessConnector(retVal.DataSource.Connector.Id, adUser) == false)
                        {
                            throw new PelroTecException(MessageHelper.GetMessage(188));
                        }
                        if (check == Map.SecurityCheck.MapAccess || check == Map.SecurityCheck.RunAndMapAccess)
                        {
                            if (SessionFactory.GetSetup().User.AccessMap(id, adUser) == false)
                            {
                                throw new PelroTecException(MessageHelper.GetMessage(103));
                            }
                        }
                    }
                    if (check == SecurityCheck.RunAndMapAccess)
                    {
                        if (retVal.AllowAnyRun == false && SessionFactory.GetSetup().User.AccessSystem(SystemPermission.SecurityPermission.RunMaps) == false)
                        {
                            throw new PelroTecException(MessageHelper.GetMessage(190));
                        }
                    }

                    if (withLock)
                    {
                        MapActivity act = Get<MapActivity>(id);
                        if (act != null)
                        {
                            if (act.CheckType == SecurityCheck.Service && check == SecurityCheck.Service)
                            {
                                throw new PelroTecException(check.ToString());
                            }
                            else
                            {
                                throw new PelroTecException(MessageHelper.GetMessage(1));
                            }
                        }

                        act = new MapActivity { Id = id, AdUser = SessionFactory.GetSetup().User.AdUser, CheckType = check, DateTime = DateTime.Now };
                        act.Save();
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                if (ex is PelroTecException)
                    throw;

                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Collections are nulled, so most members of the map fail after disposal.
            _lines = null;
            _tenants = null;
            _keyFields = null;
            _tasks = null;

            if (_activeRun != null)
            {
                _activeRun.Dispose();
                _activeRun = null;
            }

            if (_dataSource != null)
            {
                _dataSource.Dispose();
            }
            _dataSource = null;

            if (_destination != null)
            {
                _destination.Dispose();
            }
            _destination = null;

            _columns = null;

            _mapVariables = null;
            _globalVariables = null;

            // The DataTables held by validation and lookup entries are disposed before the lists
            // are dropped.
            if (_validationErrors != null)
            {
                foreach (var item in _validationErrors)
                {
                    item.DataTable.Dispose();
                }
            }
            _validationErrors = null;

            if (_lookupTables != null)
            {
                foreach (var item in _lookupTables)
                {
                    item.DataTable.Dispose();
                }
            }
            _lookupTables = null;
            _connections = null;
            _linesToDelete = null;

            if (_log != null)
                _log.Dispose();
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new object();
        }

        #endregion
        #endregion
    }
}
