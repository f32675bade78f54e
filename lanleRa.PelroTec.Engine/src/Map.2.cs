/*
 * Holds one integration map in memory: its header settings, source and destination, rolling number
 * column, logging flags, six task lists, key fields, inter-company targets and lines, and reads
 * and writes them as SQL text run through a DataHelper connection. Constructors build the
 * connection and user, call SetupGenericProperties to reset most fields, and for an existing map
 * call DisplayExistingRecord, which takes an edit lock row before Create loads the header, lines,
 * tasks and data source. Save writes the header through a stored procedure, then the data source,
 * inter companies, key fields and a security row. Import saves a map held in memory to another
 * connection as a new record, asking MapImportPropertyNeeded handlers for company and organisation
 * values first. Run starts a Run object and, for background runs, relays its events through this
 * map's own events; the Fill helpers bind WinForms combo boxes, tables and binding sources from
 * the same connection and user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Data;
using lanleRa.PelroTec.Premission;
using lanleRa.PelroTec.Crm;
using System.Xml.Serialization;
using System.IO;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Serializable allows binary serialization; the fields marked NonSerialized (the connection,
    /// message helper, routine helper, event logger and importing flag) are left out of it, so such
    /// a copy has no connection until one is assigned, as Import does.
    /// </summary>
    [Serializable]
    public class Map : INotifyPropertyChanged, IParent
    {
        #region Public Types

        /// <summary>
        /// The four run delegates carry the same event args as Run's own events, so SetupRunEvents
        /// can pass each Run event straight on through this map's matching event.
        /// </summary>
        public delegate void RunStartingEventHandler(object sender, StartRunEventArgs e);
        public delegate void RunProgressedEventHandler(object sender, RunProgressEventArgs e);
        public delegate void RunErroredEventHandler(object sender, RunErrorEventArgs e);
        public delegate void RunEndedEventHandler(object sender, EndRunEventArgs e);

        /// <summary>
        /// PropertyChanged is raised only through NotifyPropertyChanged, which passes the given
        /// property name as the event argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// RunStarted, RunProgressed, RunError and RunEnd are raised only by the On* methods, and
        /// those are reached only through the handlers SetupRunEvents attaches for the background
        /// Run overloads.
        /// </summary>
        public event RunStartingEventHandler RunStarted;
        public event RunProgressedEventHandler RunProgressed;
        public event RunErroredEventHandler RunError;
        public event RunEndedEventHandler RunEnd;
        /// <summary>
        /// Import raises MapImportPropertyNeeded to get company and organisation values for the
        /// target system; a handler has to set PropertyNeededValue, because Import casts it or
        /// calls ToString on it right after the event returns.
        /// </summary>
        public event MapImportPropertyNeededEventHandler MapImportPropertyNeeded;
        public delegate void MapImportPropertyNeededEventHandler(object sender, MapImportPropertyNeededEventArgs e);

        /// <summary>
        /// Saved as its integer value in SCRPLANG (CSharp 0, VisualBasic 1) and cast back in
        /// Create, so the order of these members is part of the stored data.
        /// </summary>
        public enum ScriptOptions
        {
            CSharp,
            VisualBasic
        }

        /// <summary>
        /// RollingColumnType keeps this as an int taken from GetHashCode, which for an int-based
        /// enum is the underlying value: GreatPlains is 0 and Custom is 1.
        /// </summary>
        public enum RollingColumnTypes
        {
            GreatPlains,
            Custom
        }

        public enum RollingColumnSeries
        {
            Inventory,
            PayablesManagment,
            ReceivablesManagement,
            SalesOrderProcessing,
            PurchaseOrderProcessing,
            Financial
        }

        /// <summary>
        /// Save writes MapType as its ordinal and Create casts MAPTYPE back, so inserting or
        /// reordering members changes the meaning of stored maps; from ODBC (3) to CrmChange (15)
        /// each ordinal equals the CONTYPE_*_VALUE constant of the same source kind.
        /// </summary>
        public enum MapTypes
        {
            NotSet,
            SmartList,
            SmartListBuilder,
            ODBC ,
            XmlFile,
            CrmPlugin,
            CrmQuery ,
            InfoPath ,
            GpTrigger,
            Excel2003,
            Excel2007,
            Text,
            GpQuery,
            OLEDB,
            GpChange,
            CrmChange,
            ExtenderChange,
            ExtenderTrigger,
            ExtenderQuery
        }
        #endregion

        #region Member variables
        /// <summary>
        /// Set only through Import or the Importing property; while true, Save also writes each CRM
        /// entity lookup of the map.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private bool _importing = false;
        [NonSerialized]
        [XmlIgnore]
        private MessageHelper _messageHandler;
        [NonSerialized]
        [XmlIgnore]
        private DataHelper _connection;

        /// <summary>
        /// IsGPDestination treats 0 to 2 as GP destinations and any other value, including 3 and 4,
        /// as CRM; that split decides how Create loads lines, what Required checks and whether
        /// Import asks for an organisation.
        /// </summary>
        public const int DESTINATION_GP_QUEUE = 0;
        public const int DESTINATION_GP_FILE = 1;
        public const int DESTINATION_DYNAMICS_GP = 2;
        public const int DESTINATION_DYNAMICS_CRM = 3;
        public const int DESTINATION_CRM_FILE = 4;

        /// <summary>
        /// Aggregate function codes that pair with the *_DESC strings below; FillColumnsTable gives
        /// new source columns Sum (1) and AddRemoveRollingColumn gives the rolling column First
        /// (4).
        /// </summary>
        public const int FUNCTION_SUM_VALUE = 1;
        public const int FUNCTION_MIN_VALUE = 2;
        public const int FUNCTION_MAX_VALUE = 3;
        public const int FUNCTION_FIRST_VALUE = 4;
        public const int FUNCTION_LAST_VALUE = 5;

        public const string FUNCTION_SUM_DESC = "Sum";
        public const string FUNCTION_MIN_DESC = "Min";
        public const string FUNCTION_MAX_DESC = "Max";
        public const string FUNCTION_FIRST_DESC = "First";
        public const string FUNCTION_LAST_DESC = "Last";

        /// <summary>
        /// Each description pairs with the COLUMNTYPE value of the same suffix; the values below
        /// are not in the same order, for example Local Constant is 5 while Rolling Column is 2.
        /// </summary>
        public const string COLUMNTYPE_SOURCE_DESC = "Source Field";
        public const string COLUMNTYPE_CONSTANT_GLOBAL_DESC = "Global Constant";
        public const string COLUMNTYPE_CONSTANT_LOCAL_DESC = "Local Constant";
        public const string COLUMNTYPE_ROLLING_DESC = "Rolling Column";
        public const string COLUMNTYPE_CALCULATED_DESC = "Calculated Field";
        public const string COLUMNTYPE_CRM_LOOKUP_DESC = "Entity Lookup";
        public const string COLUMNTYPE_FUNCTION_DESC = "Function";
        public const string COLUMNTYPE_LIST_DESC = "List";
        public const string COLUMNTYPE_TRANSLATION_DESC = "Translation";

        /// <summary>
        /// Codes written into the Type column of the columns table; COLUMNTYPE_ROLLING_VALUE (2)
        /// marks the row AddRemoveRollingColumn manages, and IsColumnNameUsed ignores columns of
        /// that type.
        /// </summary>
        public const int COLUMNTYPE_SOURCE_VALUE = 0;
        public const int COLUMNTYPE_CONSTANT_GLOBAL_VALUE = 1;
        public const int COLUMNTYPE_ROLLING_VALUE = 2;
        public const int COLUMNTYPE_CALCULATED_VALUE = 3;
        public const int COLUMNTYPE_CRM_LOOKUP_VALUE = 4;
        public const int COLUMNTYPE_CONSTANT_LOCAL_VALUE = 5;
        public const int COLUMNTYPE_FUNCTION_VALUE = 6;
        public const int COLUMNTYPE_LIST_VALUE = 7;
        public const int COLUMNTYPE_TRANSLATION_VALUE = 8;

        public const string CONTYPE_ODBC_DESC = "ODBC Connection";
        public const string CONTYPE_OLEDB_DESC = "OLEDB Connection";
        public const string CONTYPE_XMLFILE_DESC = "XML File";
        public const string CONTYPE_CRMPLUGIN_DESC = "Microsoft CRM Real-Time Data Source";
        public const string CONTYPE_CRMQUERY_DESC = "Microsoft Dynamics CRM Query";
        public const string CONTYPE_INFOPATH_DESC = "InfoPath XSD";
        public const string CONTYPE_GPTRIGGER_DESC = "Microsoft GP Real-Time Data Source";
        public const string CONTYPE_GPQUERY_DESC = "Microsoft Dynamics GP Query";
        public const string CONTYPE_EXCEL2003_DESC = "Microsoft Excel 2003";
        public const string CONTYPE_EXCEL2007_DESC = "Microsoft Excel 2007";
        public const string CONTYPE_TEXT_DESC = "Text File";
        public const string CONTYPE_GPCHANGE_DESC = "Microsoft GP Changes Data Source";
        public const string CONTYPE_CRMCHANGE_DESC = "Microsoft CRM Changes Data Source";

        /// <summary>
        /// Each value equals the ordinal of the MapTypes member for the same source kind, for
        /// example CONTYPE_TEXT_VALUE is 11 and so is MapTypes.Text.
        /// </summary>
        public const int CONTYPE_ODBC_VALUE = 3;
        public const int CONTYPE_XMLFILE_VALUE = 4;
        public const int CONTYPE_CRMPLUGIN_VALUE = 5;
        public const int CONTYPE_CRMQUERY_VALUE = 6;
        public const int CONTYPE_INFOPATH_VALUE = 7;
        public const int CONTYPE_GPTRIGGER_VALUE = 8;
        public const int CONTYPE_EXCEL2003_VALUE = 9;
        public const int CONTYPE_EXCEL2007_VALUE = 10;
        public const int CONTYPE_TEXT_VALUE = 11;
        public const int CONTYPE_GPQUERY_VALUE = 12;
        public const int CONTYPE_OLEDB_VALUE = 13;
        public const int CONTYPE_GPCHANGE_VALUE = 14;
        public const int CONTYPE_CRMCHANGE_VALUE = 15;

        /// <summary>
        /// IncrementRollingColumn uses the GP description as its message box caption.
        /// </summary>
        public const string DESCRIPTION_DYNAMCIS_GP = "Microsoft Dynamics GP";
        public const string DESCRIPTION_DYNAMCIS_CRM = "Microsoft Dynamics CRM";

        /// <summary>
        /// The map id filters every query on SC40100, SC40200, SC00202 and the security tables; the
        /// MapID setter upper-cases and trims it, but Create and the constructors assign this field
        /// directly.
        /// </summary>
        private string _mapID = string.Empty;
        private MapTypes _mapType = MapTypes.NotSet;
        private string _mapDescription = string.Empty;
        /// <summary>
        /// A value of -1 means no group or node type chosen; Required rejects anything below 1 for
        /// GP destinations.
        /// </summary>
        private int _group = -1;
        private int _nodeType = -1;
        private string _nodeTypeName = string.Empty;
        /// <summary>
        /// Starts at 2, so a new map counts as a GP destination until the destination is changed.
        /// </summary>
        private int _destination = DESTINATION_DYNAMICS_GP;
        private string _destinationPath = string.Empty;

        // Company information
        private string _organisation = string.Empty;

        // MetaData
        private string _createdUser = string.Empty;
        /// <summary>
        /// SetupGenericProperties sets both dates to the current time again and every constructor
        /// calls it, so changing these initializers alone changes nothing.
        /// </summary>
        private DateTime _createdDate = DateTime.Now;
        private string _modifiedUser = string.Empty;
        private DateTime _modifiedDate = DateTime.Now;

        //operational variables
        private bool _displayingExistingRecord = false;
        /// <summary>
        /// Set by DisplayExistingRecord when it finds a lock row for the map; UnlockRecord does not
        /// clear it.
        /// </summary>
        private bool _recordLocked = false;
        /// <summary>
        /// Set true by GetLinesByCrmMapID and DefaultLinesFromCrm even when no rows were found, and
        /// false by ClearLines.
        /// </summary>
        private bool _hasLines = false;
        /// <summary>
        /// Gates Save: while false Save writes nothing and still returns true, and HandleChanges
        /// does not prompt; Import sets it so the import is written.
        /// </summary>
        private bool _changed = false;
        /// <summary>
        /// Holds the header row's DEX_ROW_ID as read by DisplayExistingRecord.
        /// </summary>
        private string _dexRowID = string.Empty;
        /// <summary>
        /// GetLinesByCrmMapID, DefaultLinesFromCrm and ClearLines replace this list with a new one,
        /// so a reference a caller took before those calls keeps the old lines.
        /// </summary>
        private List<MapLine> _lines;
        private List<InterCompany> _interCompanies;
        private List<KeyField> _keyFields;
        /// <summary>
        /// When true, DisplayExistingRecord neither checks nor inserts a lock row and UnlockRecord
        /// returns at once.
        /// </summary>
        private bool _readOnly = false;
        /// <summary>
        /// Suppresses the message boxes of DisplayExistingRecord, Save and IncrementRollingColumn,
        /// which still write to the event log; Delete, Required, HasMappedNodes,
        /// ValidateRollingColumn and the file helpers show their messages regardless.
        /// </summary>
        private bool _isSilent = false;
        /// <summary>
        /// The company database id; the access, security and real-time queries filter INTERID on
        /// it.
        /// </summary>
        private string _interCompanyID = string.Empty;
        
        //source
        private string _sourceID = string.Empty;
        private string _sourceDescription = string.Empty;
        /// <summary>
        /// Saved as Connection_String; the private validators read it as an XSD path, XML file,
        /// Excel file, text file path or CRM organisation depending on the source kind, and
        /// ValidateDataSource copies it to Config.Instance.OrganizationName.
        /// </summary>
        private string _connectionString = string.Empty;
        private string _metaDataUrl = string.Empty;
        private int _smartListDictID = 0;
        private int _smartListID = 0;
        /// <summary>
        /// Save stores this text with each single quote replaced by », and Create turns them back;
        /// several validators read it as a sheet, file or entity name instead of a query.
        /// </summary>
        private string _sqlText = string.Empty;
        /// <summary>
        /// Built from the connection by SetupGenericProperties; ValidateDataSource reads its CRM
        /// URL and authentication type, and CrmHelper is created from it.
        /// </summary>
        private Setup _setup;

        //rolling column
        private string _rollingColumnName = string.Empty;
        /// <summary>
        /// Stores the enum as its underlying value, here 1 for Custom, so it compares directly with
        /// RollingColumnTypes values obtained the same way.
        /// </summary>
        private int _rollingColumnType = RollingColumnTypes.Custom.GetHashCode();
        /// <summary>
        /// -1 means unset; ValidateRollingColumn rejects -1 in either the GP type or the document
        /// type for GreatPlains rolling columns.
        /// </summary>
        private int _rollingColumnGPType = -1;
        private int _rollingColumnDocumentType = -1;
        private string _rollingColumnDocumentID = string.Empty;
        /// <summary>
        /// The next rolling value as text; IncrementRollingColumn overwrites it with the database
        /// result and HandleRunFields writes it back to the header.
        /// </summary>
        private string _rollingColumnNextNumber = string.Empty;
        private bool _rollingColumnUsed = false;
        
        //security
        private User _user = null;
        private int _languageID = 0;
        
        //maintenance
        private string _errorPath = string.Empty;
        private bool _logEnabled = false;
        /// <summary>
        /// Save writes the run number and last run date with the rest of the header, and
        /// HandleRunFields writes them on their own.
        /// </summary>
        private long _runNumber = 0;
        private DateTime _lastRunDate = new DateTime(1900, 1, 1);

        //tasks
        private List<Task> _tasksMapBefore;
        private List<Task> _tasksMapAfterFail;
        private List<Task> _tasksMapAfterSuccess;
        private List<Task> _tasksDocumentBefore;
        private List<Task> _tasksDocumentAfterFail;
        private List<Task> _tasksDocumentAfterSuccess;

        //script
        private ScriptOptions _scriptLanguage = ScriptOptions.VisualBasic;

        //infopath
        private bool _isInfoPath = false;

        /// <summary>
        /// Starts true and turns false only when DisplayExistingRecord finds an existing map the
        /// user has no security row for.
        /// </summary>
        private bool _userHasAccess = true;
        /// <summary>
        /// Row limit passed to BuildDataPreview by ValidateDataSource; it starts at the value of
        /// CONTYPE_EXCEL2007_VALUE, which is 10.
        /// </summary>
        private int _previewCount = Map.CONTYPE_EXCEL2007_VALUE;
        /// <summary>
        /// Loaded in Create through CrmEntityLookup.GetEntityLookupsByMapID and written by Save
        /// only while importing.
        /// </summary>
        private List<CrmEntityLookup> _crmLookups;

        /// <summary>
        /// Saved as 0 or 1 in LOGERRORS, LOGSRCDAT, LOGSUCCESS and LOGXML and read back in Create.
        /// </summary>
        private bool _logErrors = false;
        private bool _logSourceData = false;
        private bool _logSuccess = false;
        private bool _logXml = false;
        private bool _loadForUI = false;
        private bool _forDelete = false;

        private bool _headerRow = false;
        private string _deliminator;
        private string _destinationDefinition;
        private string _serverInstance;

        /// <summary>
        /// The most recent run; each Run overload replaces it, and SetupRunEvents attaches handlers
        /// to whichever run it holds.
        /// </summary>
        private Run _activeRun;

        /// <summary>
        /// Built by DataSource.CreateMapDataSource at the end of Create; while set, DataSourceType
        /// reports its runtime type name instead of _dataSourceType.
        /// </summary>
        private DataSource _dataSource;
        private string _dataSourceType;

        //other
        [NonSerialized]
        [XmlIgnore]
        private RoutineHelper _routineHelper = new RoutineHelper();
        [NonSerialized]
        [XmlIgnore]
        private EventLogHelper _eventLogger = new EventLogHelper();

        #endregion

        #region Properties

        [XmlIgnore]
        public bool Importing
        {
            get { return _importing; }
            set { _importing = value; }
        }


        [XmlIgnore]
        public DataHelper Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        [XmlIgnore]
        public MessageHelper MessageHelper
        {
            get { return _messageHandler; }
            set { _messageHandler = value; }
        }

        /// <summary>
        /// Normalises the id, for example " map01 " becomes "MAP01", so ids set through the
        /// property match how they are compared in SQL.
        /// </summary>
        public string MapID
        {
            get { return _mapID; }
            set { _mapID = value.ToUpper().Trim(); }
        }

        public MapTypes MapType
        {
            get { return _mapType; }
            set { _mapType = value; }
        }

        public bool DisplayingExistingRecord
        {
            get { return _displayingExistingRecord; }
            set { _displayingExistingRecord = value;}
        }

        public bool RecordLocked
        {
            get { return _recordLocked; }
            set { _recordLocked = value; }
        }
        
        public int PreviewCount
        {
            get { return _previewCount; }
            set { _previewCount = value; }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }
        
        public string MapDescription
        {
            get { return _mapDescription;}
            set{_mapDescription = value;}
        }
        
        public int Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public int NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }

        public string NodeTypeName
        {
            get { return _nodeTypeName; }
            set { _nodeTypeName = value; }
        }

        public int Destination
        {
            get { return _destination;}
            set { _destination = value; }
        }

        /// <summary>
        /// Import looks this property up by name with reflection, so renaming it changes what
        /// Import passes to MapImportPropertyNeeded handlers.
        /// </summary>
        public List<InterCompany> InterCompanies
        {
            get { return _interCompanies; }
            set { _interCompanies = value; }
        }

        public List<KeyField> KeyFields
        {
            get { return _keyFields;}
            set { _keyFields = value; }
        }

        [XmlIgnore]
        public Setup Setup
        {
            get { return _setup; }
            set { _setup = value; }
        }
        
        /// <summary>
        /// Trimmed on write; for CRM destinations Import fills it with the organisation's service
        /// URL from CrmHelper.
        /// </summary>
        public string DestinationPath
        {
            get { return _destinationPath; }
            set { _destinationPath = value.Trim(); }
        }
        
        /// <summary>
        /// Spelled as it stands because Import looks it up by this exact name through GetProperty;
        /// renaming it there or here breaks that lookup.
        /// </summary>
        public string Orginisation
        {
            get { return _organisation; }
            set { _organisation = value; }
        }
       
        public string CreatedUser
        {
            get { return _createdUser; }
            set { _createdUser = value.Trim(); }
        }
       
        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }
        
        public string ModifiedUser
        {
            get { return _modifiedUser; }
            set { _modifiedUser = value.Trim(); }
        }
        
        public DateTime ModifiedDate
        {
            get { return _modifiedDate;}
            set { _modifiedDate = value; }
        }
        
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
        
        public List<MapLine> Lines
        {
            get { return _lines; }
            set { _lines = value;}
        }
        
        public bool HasLines
        {
            get { return _hasLines; }
            set { _hasLines = value; }
        }
        
        public bool IsSilent
        {
            get { return _isSilent; }
            set { _isSilent = value;}
        }
        
        public string SourceID
        {
            get { return _sourceID; }
            set { _sourceID = value; }
        }

        public string InterCompanyID
        {
            get { return _interCompanyID; }
            set { _interCompanyID = value; }
        }

        public string SourceDescription
        {
            get { return _sourceDescription; }
            set { _sourceDescription = value;  }
        }
        
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value;}
        }

        public string MetaDataUrl
        {
            get { return _metaDataUrl; }
            set { _metaDataUrl = value; }
        }

        public int SmartListDictID
        {
            get { return _smartListDictID; }
            set { _smartListDictID = value; }
        }

        public int SmartListID
        {
            get { return _smartListID; }
            set { _smartListID = value; }
        }

        public string SqlText
        {
            get { return _sqlText; }
            set { _sqlText = value; }
        }

        public string RollingColumnName
        {
            get { return _rollingColumnName; }
            set { _rollingColumnName = value; }
        }
        
        public int RollingColumnType
        {
            get { return _rollingColumnType; }
            set { _rollingColumnType = value; }
        }
        
        public int RollingColumnGPType
        {
            get { return _rollingColumnGPType;}
            set { _rollingColumnGPType = value; }
        }

        public string RollingColumnDocumentID
        {
            get { return _rollingColumnDocumentID; }
            set { _rollingColumnDocumentID = value; }
        }
        
        public string RollingColumnNextNumber
        {
            get { return _rollingColumnNextNumber; }
            set { _rollingColumnNextNumber = value; }
        }
        
        public int RollingColumnDocumentType
        {
            get { return _rollingColumnDocumentType; }
            set { _rollingColumnDocumentType = value; }
        }
        
        public bool RollingColumnUsed
        {
            get { return _rollingColumnUsed; }
            set { _rollingColumnUsed = value; }
        }

        [XmlIgnore]
        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public int LanguageID
        {
            get { return _languageID; }
            set { _languageID = value; }
        }

        /// <summary>
        /// Trimmed both on read and on write, so stored padding never reaches callers.
        /// </summary>
        public string ErrorPath
        {
            get { return _errorPath.Trim(); }
            set { _errorPath = value.Trim(); }
        }

        public bool LogEnabled
        {
            get { return _logEnabled; }
            set { _logEnabled = value; }
        }

        public long RunNumber
        {
            get { return _runNumber; }
            set { _runNumber = value; }
        }
        
        public Map.ScriptOptions ScriptLanguage
        {
            get { return _scriptLanguage; }
            set { _scriptLanguage = value; }
        }
        
        public DateTime LastRunDate
        {
            get { return _lastRunDate; }
            set { _lastRunDate = value; }
        }

        public List<Task> TasksMapBefore
        {
            get { return _tasksMapBefore; }
            set { _tasksMapBefore = value; }
        }
        
        public List<Task> TasksMapAfterFail
        {
            get { return _tasksMapAfterFail; }
            set { _tasksMapAfterFail = value; }
        }

        public List<Task> TasksMapAfterSuccess
        {
            get { return _tasksMapAfterSuccess; }
            set { _tasksMapAfterSuccess = value; }
        }

        public List<Task> TasksDocumentBefore
        {
            get { return _tasksDocumentBefore; }
            set { _tasksDocumentBefore = value; }
        }
        
        public List<Task> TasksDocumentAfterFail
        {
            get { return _tasksDocumentAfterFail; }
            set { _tasksDocumentAfterFail = value; }
        }
         
        public List<Task> TasksDocumentAfterSuccess
        {
            get { return _tasksDocumentAfterSuccess; }
            set { _tasksDocumentAfterSuccess = value; }
        }

        public List<CrmEntityLookup> CrmLookups
        {
            get { return _crmLookups; }
            set { _crmLookups = value;}
        }

        public bool IsInfoPath
        {
            get { return _isInfoPath; }
            set { _isInfoPath = value; }
        }

        public bool UserHasAccess
        {
            get { return _userHasAccess; }
            set { _userHasAccess = value; }
        }

        /// <summary>
        /// Scans every line and keeps the last whose NodeNumberName equals the key exactly, spaces
        /// and case included; with no match it returns null.
        /// </summary>
        public MapLine this[string NodeTechName]
        {
            get
            {
                MapLine line = null ;

                foreach( MapLine ml in _lines)
                {
                    if ( ml.NodeNumberName == NodeTechName)
                    {
                        line = ml ;
                    }
                }
                return line ;
                
            }
        }
        
        public bool LogErrors
        {
            get { return _logErrors; }
            set { _logErrors = value; }
        }

        public bool LogSourceData
        {
            get { return _logSourceData; }
            set { _logSourceData = value; }
        }

        public bool LogSuccess
        {
            get { return _logSuccess; }
            set { _logSuccess = value; }
        }
        
        public bool LogXml
        {
            get { return _logXml; }
            set { _logXml = value; }
        }

        public bool LoadForUI
        {
            get { return _loadForUI; }
            set { _loadForUI = value; }
        }

        public bool HeaderRow
        {
            get { return _headerRow; }
            set { _headerRow = value; } 
        }

        public string Deliminator
        {
            get { return _deliminator; }
            set { _deliminator = value;}
        }

        public string DestinationDefinition
        {
            get { return _destinationDefinition; }
            set { _destinationDefinition = value;}
        }

        public string ServerInstance
        {
            get { return _serverInstance; }
            set { _serverInstance = value; }
        }

        public bool ForDelete
        {
            get { return _forDelete; }
            set { _forDelete = value; }
        }

        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Once a data source object exists its full runtime type name wins; the stored string is
        /// only seen while _dataSource is null, such as before Create builds the source.
        /// </summary>
        public string DataSourceType
        {
            get 
            {
                if (_dataSource == null)
                    return _dataSourceType;
                return _dataSource.GetType().FullName;
                 }
            set { _dataSourceType = value;}
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Map()
        {
            SetupGenericProperties();
        }

        public Map(OdbcConnection cn,int languageID, string userID,string interCompany)
        {
            // The connection is created before SetupGenericProperties so that the Setup and
            // MessageHelper built there use it.
            _languageID = languageID;
            _connection = new DataHelper(cn);
            _user = new User(userID,interCompany, _connection);
            _modifiedUser = userID;
            _interCompanyID = interCompany;
            SetupGenericProperties();
            _createdUser = userID;
        }

        /// <summary>
        /// Constructor - work with existing record
        /// </summary>
        /// <param name="mapID"></param>
        public Map(string mapID, bool readOnly, bool isSilent, OdbcConnection cn,int languageID, string userID ,string interCompany)
        {
            // Opens an existing map; if it is locked or fails to load, _lines stays the empty list
            // from SetupGenericProperties and the loop below does nothing.
            _languageID = languageID;
            _connection = new DataHelper(cn);
            _user = new User(userID,interCompany, _connection);
            _modifiedUser = userID;
            _interCompanyID = interCompany;
            SetupGenericProperties();
            // Assigned after SetupGenericProperties, which clears the id and both flags.
            _mapID = mapID;
            _readOnly = readOnly;
            _isSilent = isSilent;

            // Set before loading so the UnlockRecord call at the start of DisplayExistingRecord
            // removes any lock row this user already holds on the map.
            _displayingExistingRecord = true;
            DisplayExistingRecord();

            // Each line then loads its own stored details from its own record.
            foreach (MapLine ml in _lines)
            {
                ml.DisplayExistingRecord();
            }

        }


        public Map(string connectionString, string company)
        {
            // Points the connection at the company database by replacing the exact text "initial
            // catalog=DYNAMICS;", so company ABC gives "initial catalog=ABC;"; the match is case
            // sensitive and any other spelling leaves the catalog unchanged. _user stays null
            // here, so CreateSecurityRecord skips its security row.
            _connection = new DataHelper(connectionString.Replace("initial catalog=DYNAMICS;", "initial catalog=" + company + ";"));
            _modifiedUser = "sa";
            _interCompanyID = company;
            SetupGenericProperties();
        }

        public Map(string mapId, bool readOnly, bool isSilent, string connectionString, string company,string adUserName)
        {
            // Same catalog rewrite as the previous constructor, done before SetupGenericProperties
            // so Setup and MessageHelper share the company connection.
            _connection = new DataHelper(connectionString.Replace("initial catalog=DYNAMICS;", "initial catalog=" + company + ";"));
            SetupGenericProperties();
            _readOnly = readOnly;
            _mapID = mapId;
            _modifiedUser = "sa";
            _interCompanyID = company;
            _displayingExistingRecord = true;
            _isSilent = isSilent;
            // The user must exist before DisplayExistingRecord, because UnlockRecord, LockRecord
            // and UserHasMapAccess all read its UserName.
            _user = new User(adUserName, company,_connection.ConnectionString);

            // As in the ODBC constructor, the flag set above makes DisplayExistingRecord first
            // remove this user's own lock row.
            DisplayExistingRecord();

            foreach (MapLine ml in _lines)
            {
                ml.DisplayExistingRecord();
            }
        }

        /// <summary>
        /// Set up generic support properties that support the object, but are not part
        /// of the object
        /// </summary>
        private void SetupGenericProperties()
        {
            // the object
            _mapID = string.Empty;
            // Every constructor calls this, so it reassigns most field defaults and builds fresh
            // empty lists; anything a constructor sets before the call is lost.
            _mapType = MapTypes.NotSet;
            _mapDescription = string.Empty;
            _userHasAccess = true;
            _group = -1;
            _nodeType = -1;
            _nodeTypeName = string.Empty;
            _destination = Map.DESTINATION_DYNAMICS_GP;
            _destinationPath = string.Empty;
            _organisation = string.Empty;
            _metaDataUrl = string.Empty;
            _createdDate = DateTime.Now;
            _modifiedDate = DateTime.Now;
            _sqlText = string.Empty;

            // operational
            _displayingExistingRecord = false;
            _recordLocked = false;
            _changed = false;
            _hasLines = false;
            _isSilent = false;

            _sourceID = string.Empty;
            _sourceDescription = string.Empty;

            _rollingColumnName = string.Empty;
            _rollingColumnType = (short)RollingColumnTypes.Custom;
            _rollingColumnGPType = -1;
            _rollingColumnDocumentType = -1;
            _rollingColumnDocumentID = string.Empty;
            _rollingColumnNextNumber = string.Empty;
            _rollingColumnUsed = false;

            // Lines and the six task lists start as new empty lists, so a new map can be iterated
            // before any load.
            _lines = new List<MapLine>();
            _interCompanies = new List<InterCompany>();
            _tasksMapBefore = new List<Task>();
            _tasksMapAfterFail = new List<Task>();
            _tasksMapAfterSuccess = new List<Task>();
            _tasksDocumentBefore = new List<Task>();
            _tasksDocumentAfterFail = new List<Task>();
            _tasksDocumentAfterSuccess = new List<Task>();
            _connectionString = string.Empty;
            _errorPath = string.Empty;
            _logEnabled = false;
            _scriptLanguage = ScriptOptions.VisualBasic;
            _runNumber = 0;
            _lastRunDate = new DateTime(1900, 1, 1);
            _isInfoPath = false;
            // Setup and MessageHelper take whatever _connection holds at this moment, so a
            // constructor has to create the connection before calling this method.
            _setup = new Setup(_connection);
            _messageHandler = new MessageHelper(_connection);
            _crmLookups = new List<CrmEntityLookup>();
            _loadForUI = false;
            _forDelete = false;
            // Preview row count back to 10, the value of CONTYPE_EXCEL2007_VALUE.
            _previewCount = Map.CONTYPE_EXCEL2007_VALUE;
            _destinationDefinition = string.Empty;
            _deliminator = string.Empty;
            // Constructors that set _createdUser before this call lose it here. The second
            // constructor sets it after this call, so it keeps its creator.
            _createdUser = string.Empty;
            _dataSourceType = string.Empty;
            _sourceDescription = string.Empty;
            _dataSource = null;
        }
        #endregion
        #region public methods
        #region Standard edit routines

        /// <summary>
        /// When _displayingExistingRecord is set, reads the header row, the lines (GP lines through
        /// MapLine, others from SC40200), the six task lists and the data source; in every case it
        /// then loads inter companies, key fields and CRM lookups by map id.
        /// </summary>
        private void Create()
        {
            if (_displayingExistingRecord)
            {
                DataSet ds = new DataSet();


                // The LEFT OUTER JOIN keeps the header even when its node type has no row in the
                // DYNAMICS node type table, and @@SERVERNAME comes back in the same row as
                // Instance. Single quotes in the id are doubled so it stays one SQL string
                // literal.
                _connection.Execute =
                    " SELECT     a.*,           b.Node_Type_Tech_Name,           @@SERVERNAME as Instance FROM SC40100 a LEFT OUTER JOIN DYNAMICS.dbo.SC50100 b ON a.Node_Type_Number = b.Node_Type_Number WHERE MAPID = '"
                    + _mapID.Replace("'", "''") + "'";
                ds = _connection.FillDataSet();

                // header values
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Header fields are filled only when a row exists; otherwise they keep their
                    // defaults and the rest of Create still runs for the id.
                    DataRow dr = ds.Tables[0].Rows[0];

                    _mapID = dr["MAPID"].ToString().Trim();
                    // MAPTYPE holds the MapTypes ordinal written by Save.
                    _mapType = (MapTypes)Convert.ToInt16(dr["MAPTYPE"]);
                    _mapDescription = dr["MAPDESC"].ToString().Trim();
                    _group = Convert.ToInt16(dr["GRPNUMB"]);
                    _nodeType = Convert.ToInt16(dr["Node_Type_Number"]);
                    _nodeTypeName = dr["Node_Type_Tech_Name"].ToString().Trim();
                    _destination = Convert.ToInt16(dr["DSTNATON"]);
                    _destinationPath = dr["DESTPTH"].ToString().Trim();
                    // The organisation is kept in the SRCKYFLD column.
                    _organisation = dr["SRCKYFLD"].ToString().Trim();
                    _rollingColumnName = dr["ROLCOLNM"].ToString().Trim();
                    _rollingColumnType = Convert.ToInt16(dr["ROLCOLTYP"]);
                    _rollingColumnGPType = Convert.ToInt16(dr["ROLCOLGPTY"]);
                    _rollingColumnDocumentType = Convert.ToInt16(dr["ROLCOLDCTY"]);
                    _rollingColumnDocumentID = dr["ROLCOLDOCID"].ToString().Trim();
                    _rollingColumnNextNumber = dr["ROLCOLNXTNM"].ToString().Trim();
                    _rollingColumnUsed = Convert.ToBoolean(dr["ROLCOLUSD"]);
                    _sourceID = dr["SOURCEID"].ToString().Trim();
                    _sourceDescription = dr["SRCDSCR"].ToString().Trim();
                    _connectionString = dr["Connection_String"].ToString().Trim();
                    _languageID = Convert.ToInt16(dr["Language_ID"]);
                    // Reverses Save, which replaced every single quote with », so the query text
                    // reads as it was entered.
                    _sqlText = dr["SQLTXT"].ToString().Replace("»","'");
                    _errorPath = dr["ERRPTH"].ToString();
                    _logEnabled = Convert.ToBoolean(dr["SVERRFL"]);
                    _runNumber = Convert.ToInt64(dr["RNNMBR"]);
                    _lastRunDate = Convert.ToDateTime(dr["LSTRUNDT"]);
                    _scriptLanguage = (ScriptOptions)Convert.ToInt16(dr["SCRPLANG"]);
                    _isInfoPath = Convert.ToBoolean(dr["ISINFPTH"]);
                    _metaDataUrl = dr["SMLSDEF"].ToString().Trim();
                    _logErrors = Convert.ToBoolean(dr["LOGERRORS"]);
                    _logSourceData = Convert.ToBoolean(dr["LOGSRCDAT"]);
                    _logSuccess = Convert.ToBoolean(dr["LOGSUCCESS"]);
                    _logXml = Convert.ToBoolean(dr["LOGXML"]);
                    // DESTDEF round-trips through the same » replacement as SQLTXT.
                    _destinationDefinition = Convert.ToString(dr["DESTDEF"]).Replace("»","'");
                    _serverInstance = Convert.ToString(dr["Instance"]);
                    // Kept in _dataSourceType, which DataSourceType returns until the data source
                    // object is built below.
                    _dataSourceType = dr["DataSourceType"].ToString().Trim();

          
                }


                // Destinations 0 to 2 load their lines through MapLine; any other destination
                // reloads _lines from SC40200.
                if (IsGPDestination(_destination))
                {
                    MapLine.GetLinesByNodeTypeMapID(this);
                }
                else
                {
                    GetLinesByCrmMapID();
                }

                // load tasks
                Task.GetMapTasksByMapID(this, Task.TaskTypes.MapPre, out _tasksMapBefore);
                // Each call replaces the list for one task type through its out argument.
                Task.GetMapTasksByMapID(this, Task.TaskTypes.MapPostSuccess, out _tasksMapAfterSuccess);
                Task.GetMapTasksByMapID(this, Task.TaskTypes.MapPostFailure, out _tasksMapAfterFail);
                Task.GetMapTasksByMapID(this, Task.TaskTypes.DocumentPre, out _tasksDocumentBefore);
                Task.GetMapTasksByMapID(this, Task.TaskTypes.DocumentPostSuccess, out _tasksDocumentAfterSuccess);
                Task.GetMapTasksByMapID(this, Task.TaskTypes.DocumentPostFailure, out _tasksDocumentAfterFail);

                // Built only after the header fields above are set, from this map.
                _dataSource = DataSource.CreateMapDataSource(this);
            }

            // load inter companies
            InterCompany.GetInterCompaniesByMapID(this);

            // load column key fields
            KeyField.GetKeyFieldsByMapID(this);
            // These three loads run even when _displayingExistingRecord is false, using whatever
            // _mapID holds.
            CrmEntityLookup.GetEntityLookupsByMapID(this);
        }


        /// <summary>
        /// Replaces _lines with one MapLine per SC40200 row for this map. The query supplies
        /// constant columns for Node (empty), Mapped (1) and Allowed ('true'), so every line loaded
        /// here counts as mapped and allowed; the SELECT order matches the ordinal reads below.
        /// </summary>
        public void GetLinesByCrmMapID()
        {
            _lines = null;
            _lines = new List<MapLine>();

            DataSet ds = new DataSet();

            _connection.Execute =
                "select\t'' as Node, \r\n\t                                            1 as Mapped, \r\n\t                                            a.GROUPED,\r\n\t                                            a.Node_Number as NodeNumber, \r\n\t                                            a.Node_Tech_Name as NodeNumberName,\r\n\t                                            'true' as Allowed, \r\n\t                                            a.UPDIFEXTS, \r\n                                                a.SEQNUMBR,\r\n                                                a.FORDELETE\r\n                                        from SC40200 a \r\n                                        where a.MAPID = '"
                + _mapID.Replace("'", "''") + "'";

            ds = _connection.FillDataSet();

            MapLine ml;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ml = new MapLine(this);

                ml.MapID = _mapID;
                // The empty string from the query; SyncCrmForUI can later fill Node with the
                // entity's display name.
                ml.Node = (string)dr[0];
                ml.Mapped = Convert.ToBoolean(dr[1]);
                ml.Grouped = Convert.ToBoolean(dr[2]);
                ml.NodeNumber = Convert.ToInt64(dr[3]);
                ml.NodeNumberName = dr[4].ToString().Trim();
                ml.Allowed = Convert.ToBoolean(dr[5]);
                // UPDIFEXTS, FORDELETE and SEQNUMBR come straight from the stored line.
                ml.UpdateIfExists = Convert.ToBoolean(dr[6]);
                ml.Sequence = Convert.ToInt32(dr["SEQNUMBR"]);
                ml.ForDelete = Convert.ToBoolean(dr["FORDELETE"]);

                ml.Parent = this;
                _lines.Add(ml);
            }

            // Set even when the query returned no rows.
            _hasLines = true;

        }


        /// <summary>
        /// Merges CRM entity metadata into the lines; parameters[0] has to be a bool. Entities
        /// already present as lines, matched by NodeNumberName, get their display name; others are
        /// added as unmapped, allowed lines only when that flag is true. Always returns null.
        /// </summary>
        public object SyncCrmForUI(object[] parameters)
        {
            bool defaultToDev = (bool)parameters[0];

            // Config.Instance receives this map's organisation before HelperBase reads entities
            // from the metadata URL.
            Config.Instance.OrganizationName = _organisation;

            DataSet ds = HelperBase.RetrieveOrganizationEntities(_metaDataUrl);

            // Sorted by its second column before the loop, so new lines are appended in that
            // order.
            RoutineHelper.SortDataTable(ds.Tables[0], ds.Tables[0].Columns[1].ColumnName);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The indexer scans every line on each call, and a matching entity triggers two
                // scans.
                if (this[dr["Entity Name"].ToString().Trim()] != null)
                {
                    this[dr["Entity Name"].ToString().Trim()].Node = dr["Display Name"].ToString().Trim();
                }
                else if (defaultToDev)
                {
                    MapLine ml;
                    ml = new MapLine(this);

                    ml.MapID = _mapID;
                    ml.Node = dr["Display Name"].ToString().Trim();
                    ml.Mapped = false;
                    ml.Grouped = false;
                    // NodeNumber and Sequence both take the entity's Number.
                    ml.NodeNumber = Convert.ToInt32(dr["Number"]);
                    ml.NodeNumberName = dr["Entity Name"].ToString().Trim();
                    ml.Allowed = true;
                    ml.Sequence = Convert.ToInt32(dr["Number"]);
                    ml.Parent = this;
                    _lines.Add(ml);
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the map named by _mapID. When editable, it releases any lock this object already
        /// holds and checks that the header row exists. If any lock row exists for this map, by any
        /// user, it returns false without loading. Otherwise it inserts a lock before loading.
        /// Read-only loads skip locking entirely.
        /// </summary>
        public bool DisplayExistingRecord()
        {
            bool results = false ;
       
            try
            {
                if (!_readOnly)
                {
                    if (_displayingExistingRecord)
                    {
                        // Called before the flag is cleared below, because UnlockRecord deletes
                        // this user's lock row only while _displayingExistingRecord is true.
                        UnlockRecord();
                    }

                    DataSet ds = new DataSet();

                    // Reset so a missing header row leaves the map treated as new: Create then
                    // skips the header, lines, tasks and data source.
                    _displayingExistingRecord = false;
                    _recordLocked = false;

                    _connection.Execute = "SELECT DEX_ROW_ID FROM SC40100 WHERE MAPID = '"
                        + _mapID.Replace("'", "''") + "'";
                    ds = _connection.FillDataSet();

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // Only the first row is read; its DEX_ROW_ID is kept and the map is marked
                        // as loaded from storage.
                        _dexRowID = dr[0].ToString();
                        _displayingExistingRecord = true;

                        // if the record is there then check for existing lock
                        ds = null;
                        ds = new DataSet();

                        // Any lock row for this map, held by any user, blocks the load here.
                        _connection.Execute = null;
                        _connection.Execute = "SELECT MAPID FROM SC00202 WHERE MAPID = '"
                            + _mapID.Replace("'", "''") + "'";
                        ds = _connection.FillDataSet();

                        // check if this one is locked
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            _eventLogger.Entry("Map " + _mapID + " is locked. The map was not processed.",EventLogEntryType.Error);
                            _recordLocked = true;
                            // Returns before Create and before the access check, so fields, lines
                            // and tasks keep their earlier values and UserHasAccess is not
                            // updated.
                            return false;
                        }
                        else
                        {
                            // Inserts this user's lock row before the map is loaded.
                            LockRecord();
                        }

                    }

                    // Also reached when no header row exists; Create then loads only inter
                    // companies, key fields and lookups, and the method still returns true.
                    Create();
                    results = true;

                }
                else
                {
                    // Read-only loads go straight to Create with no header or lock query.
                    Create();
                    results = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception while locking or loading ends here: message 21 unless silent, the
                // error logged, and false returned.
                if (!_isSilent)
                {
                    _messageHandler.Show(_languageID, 21, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                _eventLogger.Entry(ex.Message, EventLogEntryType.Error);

                results = false;
            }

            // Runs after success and after a caught exception, but only for a map whose header was
            // found; without a security row the user sees message 103 unless silent and
            // UserHasAccess becomes false, while the returned value is unchanged.
            if (!UserHasMapAccess() && _displayingExistingRecord)
            {
                if (!_isSilent)
                {
                    _messageHandler.Show(_languageID, 103, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                _userHasAccess = false;
            }

            return results;
        }

        public bool UserHasMapAccess()
        {
            // True when SC60600 has a row for this user and map id whose CMPANYID belongs, through
            // SY01500, to the company with this INTERID; only the map id is trimmed before
            // comparing.
            _connection.Execute = " SELECT MAPID FROM DYNAMICS.dbo.SC60600 A INNER JOIN DYNAMICS.dbo.SY01500 B ON A.CMPANYID = B.CMPANYID WHERE INTERID = '" + _interCompanyID.Replace("'", "''") + "' AND USERID = '" + _user.UserName.Replace("'", "''") + "' AND MAPID = '" + _mapID.Trim().Replace("'", "''") + "'";
            DataSet results = _connection.FillDataSet();

            if (results.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        private bool DeleteRecord()
        {
            try
            {
                // Order matters: the data source or this map's real-time association goes first,
                // then E1_SC_DeleteMap removes the map, then this user's lock row is released. Any
                // exception shows message 22 even when silent, is logged and returns false.
                DeleteDataSource();
                
                _connection.Execute = "EXEC E1_SC_DeleteMap '"
                    + MapID.Replace("'", "''") + "'";
                _connection.ExecuteNonQuery();

                UnlockRecord();

            }
            catch (Exception ex)
            {
                _messageHandler.Show(_languageID, 22, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _eventLogger.Entry(ex.Message, EventLogEntryType.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Remove the data source, or this map's association with a real-time data source
        /// </summary>
        public void DeleteDataSource()
        {
            // For a real-time source only associations whose map id and company id match this map
            // after trimming are removed; other associations on the same source are left alone.
            // Any other source removes itself.
            if (this.DataSource is RealTimeDataSource)
            {
                RealTimeDataSource ds = this.DataSource as RealTimeDataSource;

                foreach (RealTimeDataSourceAssociationBase association in ds.GetAssociatedMaps())
                {
                    if (association.MapID.Trim() == MapID.Trim() && association.CompanyID.Trim() == InterCompanyID.Trim())
                    {
                        association.HandleDelete();
                    }
                }
            }
            else
            {
                this.DataSource.HandleDelete();
            }

            // Marks the data source as no longer stored, so a later save treats it as new.
            this.DataSource.DisplayingExistingRecord = false;
        }

        /// <summary>
        /// Save a map and unlock it
        /// </summary>
        /// <returns></returns>
        public bool Save(bool unLock)
        {
            // The lock is released only after a successful save, when unLock is true and the map
            // is not read-only; a failed save keeps the lock row.
            bool results = Save();

            //are we saving for map editing
            if (results)
            {
                if (unLock)
                {
                    if (!_readOnly)
                    {
                        UnlockRecord();
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// handle the update for the run fields, used direct access to avoid security constraints
        /// </summary>
        public void HandleRunFields()
        {
            // Unlike Save, ignores _changed and writes only the modifier, modified date, next
            // rolling number, run number and last run date, leaving every other header column as
            // stored.
            _connection.Execute =  " UPDATE SC40100 SET  MDFUSRID = '"
                + _modifiedUser.Replace("'", "''") + "',MODIFDT = '"
                + RoutineHelper.ConvertToSQLDate(_modifiedDate) + "',ROLCOLNXTNM = '"
                + _rollingColumnNextNumber.Replace("'", "''") + "',RNNMBR\t= "
                + Convert.ToInt64(_runNumber).ToString() + ",LSTRUNDT = '"
                + RoutineHelper.ConvertToSQLDate(_lastRunDate) + "' WHERE MAPID = '"
                + _mapID.Replace("'", "''") + "'";
            _connection.ExecuteNonQuery();
        }

        /// <summary>
        /// When _changed is false nothing is written and true is returned. Otherwise the header
        /// goes through E1_SC_UpdateSaveMapHeader, then the data source, inter companies, key
        /// fields, a security row for a map not loaded from storage, and CRM lookups during import.
        /// Any exception shows message 23 with its text unless silent, is logged and returns false.
        /// </summary>
        public bool Save()
        {

            try
            {
                if (_changed)
                {
                    _connection.Execute = string.Empty;

                    // String values have single quotes doubled, except SQLTXT and DESTDEF, which
                    // swap them for » that Create turns back; booleans go as 0 or 1, enums as
                    // integers, dates through ConvertToSQLDate, and a null DataSourceType as an
                    // empty string.
                    _connection.Execute = "EXECUTE E1_SC_UpdateSaveMapHeader @MAPID = '"
                        + _mapID.Replace("'", "''") + "',@MAPTYPE = "
                        + Convert.ToInt32(_mapType).ToString() + ",@MAPDESC = '"
                        + _mapDescription.Replace("'", "''") + "',@GRPNUMB = "
                        + _group.ToString().Replace("'", "''") + ",@Node_Type_Number = "
                        + _nodeType.ToString().Replace("'", "''") + ",@DSTNATON = "
                        + _destination.ToString().Replace("'", "''") + ",@DESTPTH = '"
                        + _destinationPath.Replace("'", "''") + "',@SRCKYFLD = '"
                        + _organisation.Replace("'", "''") + "',@SMLSDEF = '"
                        + _metaDataUrl.Replace("'", "''") + "',@CRUSRID = '"
                        + _createdUser.Replace("'", "''") + "',@CREATDDT = '"
                        + RoutineHelper.ConvertToSQLDate(_createdDate) + "',@MDFUSRID = '"
                        + _modifiedUser.Replace("'", "''") + "',@MODIFDT = '"
                        + RoutineHelper.ConvertToSQLDate(_modifiedDate) + "',@SQLTXT = '"
                        + _sqlText.Replace("'", "»") + "',@SOURCEID = '"
                        + _sourceID.Replace("'", "''") + "',@ROLCOLNM = '"
                        + _rollingColumnName.Replace("'", "''") + "',@ROLCOLTYP = "
                        + _rollingColumnType.ToString().Replace("'", "''") + ",@ROLCOLGPTY = "
                        + _rollingColumnGPType.ToString().Replace("'", "''") + ",@ROLCOLDCTY = "
                        + _rollingColumnDocumentType.ToString().Replace("'", "''") + ",@ROLCOLDOCID = '"
                        + _rollingColumnDocumentID.ToString().Replace("'", "''") + "',@ROLCOLNXTNM = '"
                        + _rollingColumnNextNumber.Replace("'", "''") + "',@ROLCOLUSD = "
                        + Convert.ToInt16(_rollingColumnUsed).ToString() 
                        + ",@SRCDSCR = '" + _sourceDescription.Replace("'", "''") 
                        + "',@Language_ID = " + _languageID.ToString().Replace("'", "''")
                        + ",@Connection_String = '" + _connectionString.ToString().Replace("'", "''")
                        + "',@ERRPTH = '" + _errorPath.Replace("'", "''") + "',@SVERRFL\t= "
                        + Convert.ToInt16(_logEnabled).ToString() + ",@RNNMBR\t= "
                        + Convert.ToInt64(_runNumber).ToString() + ",@LSTRUNDT = '"
                        + RoutineHelper.ConvertToSQLDate(_lastRunDate) + "',@SCRPLANG = "
                        + Convert.ToInt32(_scriptLanguage).ToString() + ",@ISINFPTH = "
                        + Convert.ToInt32(_isInfoPath).ToString()
                        + ",@LOGERRORS = " + Convert.ToInt32(_logErrors).ToString()
                        + ",@LOGSRCDAT = " + Convert.ToInt32(_logSourceData).ToString()
                        + ",@LOGSUCCESS = " + Convert.ToInt32(_logSuccess).ToString()
                        + ",@LOGXML = " + Convert.ToInt32(_logXml).ToString()
                        + ",@DESTDEF = '" + _destinationDefinition.Replace("'","»") + "'"
                        + ",@DataSourceType = '" + (this.DataSourceType ?? string.Empty).Replace("'", "''") + "'";
                   
                    _connection.ExecuteNonQuery();

                    // Saved straight after the header; for a real-time source this only records an
                    // association for this map and company.
                    SaveDataSource();

                    // save inter companies
                    SaveInterCompanies();

                    // save key fields
                    SaveKeyFields();

                    // create security record
                    if (!_displayingExistingRecord)
                    {
                        // Only for a map not loaded from storage, which includes every import, so
                        // the saving user gets a security row for the new map.
                        CreateSecurityRecord();
                    }

                    // save crm lookups
                    if (_importing)
                    {
                        foreach (CrmEntityLookup ce in _crmLookups)
                        {
                            ce.Save(this);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                if (!_isSilent)
                {
                    _messageHandler.Show(_languageID, 23, MessageBoxButtons.OK,
                        MessageBoxIcon.Hand, true ,ex.Message);
                }

                _eventLogger.Entry(ex.Message, EventLogEntryType.Error);
                
                return false;
            }

            return true;
        }

        private void SaveDataSource()
        {
            // A real-time source records an association for this map id and company instead of
            // saving itself; every other source saves its own data.
            if (_dataSource is RealTimeDataSource)
            {
                RealTimeDataSource ds = _dataSource as RealTimeDataSource;

                ds.CreateAssociation(_mapID, _interCompanyID);
            }
            else
            {
                _dataSource.Save();
            }
        }

        /// <summary>
        /// Saves a map held in memory as a new record on the given connection: stamps creator, date
        /// and language, marks it new and changed, asks MapImportPropertyNeeded handlers for target
        /// values, rewires the data source, then writes the header and every task and mapped line.
        /// </summary>
        public void Import(DataHelper connection, short languageId, string userId, DateTime dateTime)
        {
            _languageID = languageId;
            _createdUser = userId;
            _createdDate = dateTime;
            _displayingExistingRecord = false;
            _changed = true;
            _connection = connection;
            _messageHandler = new MessageHelper(_connection);
            _importing = true;

            // The property is passed as a PropertyInfo found by name, so the handler can tell
            // which value is wanted; a renamed property would make GetProperty return null here.
            MapImportPropertyNeededEventArgs e = new MapImportPropertyNeededEventArgs(GetType().GetProperty("InterCompanies"));
            OnMapImportPropertyNeeded(e);
            // The handler's list replaces the map's inter-company list outright.
            _interCompanies = (List<InterCompany>)e.PropertyNeededValue;

            e = new MapImportPropertyNeededEventArgs(GetType().GetProperty("InterCompanyID"));
            OnMapImportPropertyNeeded(e);
            _interCompanyID = e.PropertyNeededValue.ToString();


            // For a CRM destination (any value outside 0 to 2) the handler is asked for the
            // organisation, with the current one passed along, and the metadata and service URLs
            // are derived from the answer through CrmHelper.
            if (!IsGPDestination(_destination))
            {
                e = new MapImportPropertyNeededEventArgs(_organisation,GetType().GetProperty("Orginisation"));
                OnMapImportPropertyNeeded(e);
                CrmHelper crmHelper = new CrmHelper(_setup);
                
                _organisation = e.PropertyNeededValue.ToString();

                _metaDataUrl = crmHelper.GetOrganisationMetaUrl(_organisation);

                _destinationPath = crmHelper.GetOrganisationServiceUrl(_organisation);

            }

            // A CRM-based data source also receives the organisation; the handler is asked again
            // even when the destination branch above already asked.
            if (_dataSource is IMsCrmDataSource)
            {
                e = new MapImportPropertyNeededEventArgs(_organisation, GetType().GetProperty("Orginisation"));
                OnMapImportPropertyNeeded(e);
                ((IMsCrmDataSource)_dataSource).OrganisationName = e.PropertyNeededValue.ToString(); 
            }

            // The data source gets the new connection, message helper and, for change and bulk
            // sources, this map as parent before saving, because SaveDataSource runs inside Save.
            if (_dataSource != null)
            {
                _dataSource.Connection = _connection;
                _dataSource.MessageHelper = _messageHandler;

                if (_dataSource is ChangeDataSource)
                {
                    ((ChangeDataSource)_dataSource).Parent = this;
                }
                else if (_dataSource is BulkDataSource)
                {
                    ((BulkDataSource)_dataSource).Parent = this;
                }
            }

            // The header is saved before the tasks and lines, which are written against this map
            // ID. Save(false) keeps no lock to release. If the header save fails, the import stops
            // before tasks and lines are written.
            if (!Save(false))
            {
                return;
            }


            // Task lists are saved in this order: document after-fail, document after-success,
            // document before, map after-fail, map after-success, map before. Each task first gets
            // this map, then saves through its concrete type; a task of any other type is not
            // saved.
            foreach (Task t in TasksDocumentAfterFail)
            {
                t.Map = this;
                if (t is TaskIO)
                    ((TaskIO)t).Save();
                else if (t is TaskRunFile)
                    ((TaskRunFile)t).Save();
                else if (t is TaskScript)
                    ((TaskScript)t).Save();
                else if (t is TaskSendMail)
                    ((TaskSendMail)t).Save();
                else if (t is TaskRunMap)
                    ((TaskRunMap)t).Save();
            }
            foreach (Task t in TasksDocumentAfterSuccess)
            {
                t.Map = this;
                if (t is TaskIO)
                    ((TaskIO)t).Save();
                else if (t is TaskRunFile)
                    ((TaskRunFile)t).Save();
                else if (t is TaskScript)
                    ((TaskScript)t).Save();
                else if (t is TaskSendMail)
                    ((TaskSendMail)t).Save();
                else if (t is TaskRunMap)
                    ((TaskRunMap)t).Save();
            }
            foreach (Task t in TasksDocumentBefore)
            {
                t.Map = this;
                if (t is TaskIO)
                    ((TaskIO)t).Save();
                else if (t is TaskRunFile)
                    ((TaskRunFile)t).Save();
                else if (t is TaskScript)
                    ((TaskScript)t).Save();
                else if (t is TaskSendMail)
                    ((TaskSendMail)t).Save();
                else if (t is TaskRunMap)
                    ((TaskRunMap)t).Save();
            }
            foreach (Task t in TasksMapAfterFail)
            {
                t.Map = this;
                if (t is TaskIO)
                    ((TaskIO)t).Save();
                else if (t is TaskRunFile)
                    ((TaskRunFile)t).Save();
                else if (t is TaskScript)
                    ((TaskScript)t).Save();
                else if (t is TaskSendMail)
                    ((TaskSendMail)t).Save();
                else if (t is TaskRunMap)
                    ((TaskRunMap)t).Save();
            }
            foreach (Task t in TasksMapAfterSuccess)
            {
                t.Map = this;
                if (t is TaskIO)
                    ((TaskIO)t).Save();
                else if (t is TaskRunFile)
                    ((TaskRunFile)t).Save();
                else if (t is TaskScript)
                    ((TaskScript)t).Save();
                else if (t is TaskSendMail)
                    ((TaskSendMail)t).Save();
                else if (t is TaskRunMap)
                    ((TaskRunMap)t).Save();
            }
            foreach (Task t in TasksMapBefore)
            {
                t.Map = this;
                if (t is TaskIO)
                    ((TaskIO)t).Save();
                else if (t is TaskRunFile)
                    ((TaskRunFile)t).Save();
                else if (t is TaskScript)
                    ((TaskScript)t).Save();
                else if (t is TaskSendMail)
                    ((TaskSendMail)t).Save();
                else if (t is TaskRunMap)
                    ((TaskRunMap)t).Save();
            }
            // Only mapped lines are written, each after its parent is set to this map.
            foreach (MapLine m in _lines)
            {
                m.Parent = this;
                if (m.Mapped)
                {
                    m.Save(); 
                }

            }
        }


        /// <summary>
        /// Creates an entry in the security tables based on the user name and company. The new map will be 
        /// visible to the creator
        /// </summary>
        public void CreateSecurityRecord()
        {       
             // With no user there is no security row, as for maps built by the (connection string,
             // company) constructor.
             if (_user == null)
              return;

              // Inserts only when no row exists for this user, company and map; the INSERT ...
              // SELECT adds one row per SY01500 company row with this INTERID, holding the user
              // name, that CMPANYID and the map id.
              _connection.Execute = " IF NOT EXISTS ( SELECT MAPID FROM DYNAMICS.dbo.SC60600 A                 INNER JOIN DYNAMICS.dbo.SY01500 B                 ON A.CMPANYID = B.CMPANYID                 WHERE INTERID = '"
                  + _interCompanyID.Trim().Replace("'", "''") + "' AND USERID = '"
                  + _user.UserName.Trim().Replace("'", "''") + "' AND MAPID = '"
                  + _mapID.Trim().Replace("'", "''") + "') BEGIN  INSERT DYNAMICS.dbo.SC60600  SELECT\t'"
                  + _user.UserName.Trim().Replace("'", "''") + "',        CMPANYID,         '"
                  + _mapID.Trim().Replace("'", "''") + "' FROM DYNAMICS.dbo.SY01500  WHERE INTERID = '"
                  + _interCompanyID.Trim().Replace("'", "''") + "' END";
              _connection.ExecuteNonQuery();

        }

        /// <summary>
        /// Delete a Map
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            bool results = false;

            // A map referenced by a real-time source is not deleted here; message 151 is shown and
            // false returned.
            if (IsMapOnRealTimeSource())
            {
                _messageHandler.Show(_languageID, 151, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return results;
            }

            // check for null record
            if (_mapID != string.Empty)
            {


                // ask for confirmation
                DialogResult resultMsg = _messageHandler.Show(_languageID, 24,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only an explicit Yes deletes; with an empty map id no prompt is shown and false
                // is returned.
                switch (resultMsg)
                {
                    case DialogResult.Yes:
                        results = DeleteRecord();
                        break;

                    case DialogResult.No:
                        //do nothing
                        break;
                }
            }

            return results;
        }

        /// <summary>
        /// Lock the current record
        /// </summary>
        private void LockRecord()
        {

            // The row stays until UnlockRecord deletes it for the same user name; nothing here
            // gives it an expiry.
            _connection.Execute = "INSERT SC00202 (USERID,MAPID) VALUES ('"
                + _user.UserName.Replace("'", "''") + "','"
                + _mapID.Replace("'", "''") + "')";
            _connection.ExecuteNonQuery();

        }

        /// <summary>
        /// Unlock current record
        /// </summary>
        public void UnlockRecord()
        {
            // Read-only loads never insert a lock row, so there is nothing to remove.
            if (_readOnly)
            {
                return;
            }

            // Only a map loaded from storage can hold this object's lock; the delete matches both
            // user and map, so another user's lock row on the same map stays, and any error is
            // ignored.
            if (_displayingExistingRecord)
            {
                try
                {
                    _connection.Execute = " delete from SC00202 where  USERID = '"
                        + _user.UserName.Replace("'", "''") + "' and MAPID = '"
                        + _mapID.Replace("'", "''") + "'";
                    _connection.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    //the record dissapered or something else bad happend, just ignore
                }
            }
        }
        #endregion
        /// <summary>
        /// Handle changes to a map and whether to save or not
        /// </summary>
        /// <returns></returns>
        public bool HandleChanges()
        {
            bool results = false;

            // Prompts only when there are unsaved changes, a map id and the user's CreateMap
            // permission is enabled; otherwise returns true without saving or unlocking.
            if (_changed && _mapID != string.Empty && _user[SecurityPermission.CreateMap].Enabled)
            {
                // ask for confirmation
                DialogResult resultMsg = _messageHandler.Show(_languageID, 25,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (resultMsg)
                {
                    case DialogResult.Cancel:
                        //do nothing
                        break;

                    case DialogResult.Yes:

                        // Required is checked first and HasMappedNodes only if it passes, each
                        // showing its own warning; if either fails, results stays false and
                        // nothing is saved or unlocked.
                        if (Required() && HasMappedNodes())
                        {


                            // results is false when the save failed.
                            results = Save(true);
                        }
                        break;

                    case DialogResult.No:
                        // No discards the changes: the lock row is released and true returned,
                        // while the in-memory values stay as edited.
                        UnlockRecord();
                        results = true;
                        break;
                }
            }
            else
            {
                results = true;
            }

            return results;
        }

        /// <summary>
        /// Defaults lines. Do not call routine directly as lines will still be on map. Use GetDefaultLines on Mapline object
        /// </summary>
        public void DefaultLines()
        {
            MapLine.GetDefaultLines(this);
        }
        /// <summary>
        /// Remove all the lines for a Card.
        /// </summary>
        public void ClearLines()
        {
            _lines = null;
            _lines = new List<MapLine>();
            _hasLines = false;
        }

        /// <summary>
        /// Checks the destination value and returns true if a GP destination
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsGPDestination(int index)
        {
            // For example 2 is a GP destination, while 3 and any negative value are not.
            if (index < DESTINATION_GP_QUEUE || index > DESTINATION_DYNAMICS_GP)
            {
                return false;
            }
            return true;
        }


        public bool IsSchedulable()
        {
            // Smart list and real-time sources report false; any other source, and no source at
            // all, report true.
            if (_dataSource is SmartListDataSource || _dataSource is RealTimeDataSource)
            {
                return false ;
            }
            return true ;
        }

        /// <summary>
        /// Validate the mandatory fields
        /// </summary>
        /// <returns></returns>
        public bool Required()
        {
            // GP destinations need a group and node type of at least 1; other destinations accept
            // a group of -1 and skip the node type. Both need a map id, destination path,
            // non-negative destination and description, and any failure shows message 26.
            if (IsGPDestination(_destination))
            {
                if (_mapID == string.Empty || _group < 1 ||
                    _nodeType < 1 || _destinationPath == string.Empty
                    || _destination < 0 || _mapDescription == string.Empty)
                {
                    _messageHandler.Show(_languageID, 26, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                if (_mapID == string.Empty || _group < -1 ||
                    _destinationPath == string.Empty
                    || _destination < 0 || _mapDescription == string.Empty)
                {
                    _messageHandler.Show(_languageID, 26, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        public bool IncrementRollingColumn()
        {
            bool results = true;
            DataSet ds = new DataSet();

            // With no rolling column name there is nothing to increment and the call succeeds.
            if (_rollingColumnName == string.Empty)
            {
                return results;
            }

            try
            {
                // Custom columns pass the current next number to fnE1_IncrementDecrement;
                // GreatPlains columns call E1_SC_GetNextNumber with the GP type, document type and
                // document id. Both return one column named Number.
                if (_rollingColumnType == RollingColumnTypes.Custom.GetHashCode())
                {
                    _connection.Execute = "select dbo.fnE1_IncrementDecrement('"
                        + _rollingColumnNextNumber.Replace("'", "''") + "') as Number";
                }
                else
                {
                    _connection.Execute = "exec E1_SC_GetNextNumber "
                        + _rollingColumnGPType.ToString().Replace("'", "''")
                        + "," + _rollingColumnDocumentType.ToString()
                        + ",'" + _rollingColumnDocumentID.Replace("'", "''") + "'";
                }

                ds = _connection.FillDataSet();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // The result is stored before the check, so after an "err" result that text is
                    // what the field holds.
                    _rollingColumnNextNumber = dr["Number"].ToString();

                    if (_rollingColumnNextNumber == "err")
                    {
                        results = false;
                    }
                }
                else
                {
                    // No row back counts as a failure.
                    results = false;
                }
            }
            catch
            {
                results = false;
            }

            // A failure shows message 31 with the GP caption unless silent, and is always logged.
            if (!results)
            {
                string message = _messageHandler.GetMessage(_languageID, 31);
                if (!_isSilent)
                {
                    MessageBox.Show(message, DESCRIPTION_DYNAMCIS_GP, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                _eventLogger.Entry(message, EventLogEntryType.Error);
            }

            return results;


        }


        /// <summary>
        /// Save all validated inter companies for this map
        /// </summary>
        /// <returns></returns>
        public bool SaveInterCompanies()
        {
            // Stops at the first company whose Save returns false; the companies before it are
            // already saved.
            foreach (InterCompany ic in _interCompanies)
            {
                // if even one record does not save then return a false
                if (!ic.Save(this))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// save all the key fields for this map
        /// </summary>
        /// <returns></returns>
        public bool SaveKeyFields()
        {
            // clean out map
            KeyField.DeleteMapKeys(this);
            // DeleteMapKeys just removed every stored key for the map, so the list is written in
            // full each time; after a failed save the remaining keys are not written.
            foreach (KeyField kf in _keyFields)
            {
                if (!kf.Save(this))
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsRollingColumnUsed()
        {
            // Searches only when the rolling column is in use and named; mapped lines' parameters
            // match case-insensitively after trimming, so "DocNumber " matches "docnumber".
            if (!this.RollingColumnUsed || this.RollingColumnName == string.Empty)
            {
                return false;
            }

            foreach (MapLine m in _lines)
            {
                if (m.Mapped && m.Parameters != null)
                {
                    foreach (MapLineParameter p in m.Parameters)
                    {
                        if (p.ColumnName.ToLower().Trim() == this.RollingColumnName.ToLower().Trim())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool IsColumnNameUsed(string columnName)
        {
            // True when a mapped line has a column of that name, compared case-insensitively after
            // trimming, that is not itself a rolling column; ValidateRollingColumn uses it to
            // reject a rolling name that clashes with another column.
            foreach (MapLine m in _lines)
            {
                if (m.Mapped && m.Parameters != null)
                {
                    foreach (MapLineColumn p in m.Columns)
                    {
                        if (p.ColumnName.ToLower().Trim() == columnName.ToLower().Trim() && p.ColumnType != Map.COLUMNTYPE_ROLLING_VALUE)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public string CurrentInstance()
        {
            DataSet ds = new DataSet();

            // Returns @@SERVERNAME for the server the connection points at.
            _connection.Execute = "select @@SERVERNAME as server";
            ds = _connection.FillDataSet();

            DataRow dr = ds.Tables[0].Rows[0];

            return dr["server"].ToString();
        }

        public bool HasMappedNodes()
        {
            // True at the first mapped line; with no lines or none mapped it shows message 49 and
            // returns false.
            foreach (MapLine ml in _lines)
            {
                if (ml.Mapped)
                {
                    return true;
                }
            }

            _messageHandler.Show(_languageID, 49, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            return false;

        }

        public bool AddKeyField(string field)
        {
            // Appends without checking for an existing key of the same name and always returns
            // true; SaveKeyFields writes it on the next save.
            KeyField kf = new KeyField();
            kf.ColumnName = field;
            kf.Map = _mapID;

            _keyFields.Add(kf);

            return true;
        }

        public string GetGroupName(int group)
        {
            DataSet ds = new DataSet();
            
            // Returns an empty string when the group number has no row.
            _connection.Execute = " select a.GRPDESC from DYNAMICS.dbo.SC50500 a where GRPNUMB = " + group.ToString().Replace("'", "''");
            ds = _connection.FillDataSet();

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0][0].ToString().Trim();

            return string.Empty;
        }

        public string GetNodeTypeName(int nodeType)
        {
            DataSet ds = new DataSet();

            // Returns an empty string when the node type number has no row.
            _connection.Execute = " select Node_Type_Display_Name from DYNAMICS.dbo.SC50100 where Node_Type_Number = " + nodeType.ToString().Replace("'", "''");
            ds = _connection.FillDataSet();

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0][0].ToString().Trim();

            return string.Empty;
        }

        public bool ValidateRollingColumn()
        {
            // Checked only when the rolling column is used, in this order: a name is required
            // (27), it must not clash with another column (78), then GreatPlains columns need a
            // document id when the GP type is 3 (28) and both type codes set (29), while custom
            // columns need a next number (30).
            if (RollingColumnUsed)
            {
                if (RollingColumnName == string.Empty)
                {
                    _messageHandler.Show(_languageID, 27, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (IsColumnNameUsed(RollingColumnName))
                {
                    _messageHandler.Show(_languageID, 78, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (RollingColumnType == RollingColumnTypes.GreatPlains.GetHashCode())
                {
                    if (RollingColumnGPType == 3 && RollingColumnDocumentID == string.Empty)
                    {
                        _messageHandler.Show(_languageID, 28, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    if (RollingColumnDocumentType == -1 || RollingColumnGPType == -1)
                    {
                        _messageHandler.Show(_languageID, 29, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else if (RollingColumnNextNumber == string.Empty)
                {
                    _messageHandler.Show(_languageID, 30, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

            }

            return true;
        }

        public Task FindTask(string name, Task.TaskTypes type)
        {
            // Never returns null: when no task matches, a new Task of the given type for this map
            // is returned. Names compare ignoring case, so "Export" finds "EXPORT", and the first
            // match wins.
            Task t = new Task(this,type);     
            List<Task> tasks = new List<Task>();

            switch (type)
            {
                case Task.TaskTypes.MapPre:
                    tasks = _tasksMapBefore;
                    break;
                case Task.TaskTypes.MapPostSuccess:
                    tasks = _tasksMapAfterSuccess;
                    break;
                case Task.TaskTypes.MapPostFailure:
                    tasks = _tasksMapAfterFail;
                    break;
                case Task.TaskTypes.DocumentPostFailure:
                    tasks = _tasksDocumentAfterFail;
                    break;
                case Task.TaskTypes.DocumentPostSuccess:
                    tasks = _tasksDocumentAfterSuccess;
                    break;
                case Task.TaskTypes.DocumentPre:
                    tasks = _tasksDocumentBefore;
                    break;
            }

            
            foreach(Task tz in tasks)
            {               
                if (tz.Name.ToLower() == name.ToLower())
                {
                    return tz;                    
                }
            }

            return t;
        }

        public bool ValidateDataSource(out DataTable table, bool allRows, bool showMessages)
        {
            table = null;
  
            // Config.Instance gets the organisation (taken from _connectionString), the CRM URL
            // and the authentication type from Setup before any source is queried.
            Config.Instance.OrganizationName = _connectionString;
            Config.Instance.ServerName = this.Setup.CrmURL;
            Config.Instance.AuthenticationType = this.Setup.AuthenticationType;

            // A missing source and one failing CheckRequired both give message 171 when messages
            // are shown, a null table and false.
            if (_dataSource == null)
            {
                if (showMessages)
                    _messageHandler.Show(this.LanguageID, 171, MessageBoxButtons.OK, MessageBoxIcon.Error);

                table = null;
                return false;
            }
            if (!_dataSource.CheckRequired())
            {
                if (showMessages)
                    _messageHandler.Show(this.LanguageID, 171, MessageBoxButtons.OK, MessageBoxIcon.Error);

                table = null;
                return false;
            }

            try
            {
                // Real-time sources only build a schema from their query; others return all rows
                // or a preview limited to _previewCount rows.
                if(_dataSource is RealTimeDataSource)
                {
                    _dataSource.BuildSchema(out table, _dataSource.QueryString);
                }
                else if (allRows)
                {
                    _dataSource.BuildData(out table);
                }
                else
                {
                    _dataSource.BuildDataPreview(out table, _previewCount);
                }

            }
            catch (Exception ex)
            {
                // Any build failure shows message 64 with the exception text when messages are
                // shown, and leaves the table null.
                if (showMessages)
                    _messageHandler.Show(this.LanguageID, 64, MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);

                table = null;
                return false;
            }

            return true;
        }       
        
        private bool ValidateInfoPathXSD(out DataTable table)
        {                        
            // Builds the table shape from the XSD at _connectionString; it always returns true, so
            // any failure shows up as an exception.
            table = RoutineHelper.FillTableFromXSD(_connectionString);     
            return true;
        }

        private bool ValidateCrmPluginDataSource(out DataTable table)
        {
            // _sqlText names the CRM entity and _connectionString the organisation; the entity
            // source loads its record before returning the table structure.
            CrmEntityDataSource ds = new CrmEntityDataSource(_connection,_languageID);
            ds.EntityName = _sqlText;
            ds.OrganisationName = _connectionString;
            ds.DisplayExistingRecord();            
            table = ds.GetTableStructure();

            return true;            
        }

        private bool ValidateGpTriggerDataSource(out DataTable table)
        {
            // _sqlText names the GP entity whose table structure is returned.
            GpEntityDataSource ds = new GpEntityDataSource(_sqlText, _connection, _languageID);

            table = ds.GetTableStructure();
            
            return true;
        }

        private bool ValidateXmlDataSource(out DataTable table)
        {
            DataSet ds = new DataSet();

            // Reads the XML file at _connectionString and returns its first table; a file that
            // yields no tables makes the Tables[0] read throw.
            ds.ReadXml(_connectionString);

            table = ds.Tables[0];
            return true;

        }

        private bool ValidateExcel2003DataSource(out DataTable table)
        {
            // _sqlText is the sheet name, wrapped in square brackets; the Excel file path is
            // turned into a connection string by RoutineHelper.
            string sql = "select * from [" + _sqlText.Trim() + "]";
            string connectionString;

            connectionString = RoutineHelper.ReturnExcelString(typeof(Excel2003DataSource), _connectionString.Trim());
            table = RoutineHelper.FillTableFromODBC(connectionString, sql); 
            return true;

        }

        private bool ValidateExcel2007DataSource(out DataTable table)
        {
            string sql = "select * from [" + _sqlText.Trim() + "]";
            string connectionString;

            connectionString = RoutineHelper.ReturnExcelString(typeof(Excel2007DataSource), _connectionString.Trim());
            table = RoutineHelper.FillTableFromODBC(connectionString, sql);

            return true;
        }

        private bool ValidateTextDataSource(out DataTable table)
        {
            string sql = "select * from [" + _sqlText.Trim() + "]";

            // The folder comes from removing the file name from the full path: with path
            // C:\data\in.csv and file in.csv, both DBQ and DefaultDir become C:\data\. Replace
            // removes every occurrence of the file name in the path.
            string connectionString = "DBQ=" + _connectionString.Replace(_sqlText.Trim(), string.Empty)
                + ";DefaultDir=" + _connectionString.Replace(_sqlText.Trim(), string.Empty)
                + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";

            table = RoutineHelper.FillTableFromODBC(connectionString, sql);

            return true;
        }

        private bool ValidateCrmQuerySource(out DataTable table)
        {
            CrmHelper crmHelper = new CrmHelper(this.Setup);

            // Runs _sqlText as a CRM query against the organisation held in _connectionString.
            table = crmHelper.GetCrmResults(_connectionString, _sqlText);

            return true;

        }

        public bool SaveErrorFile(DataSet ds, string filePath)
        {
            try
            {
                // Writes the DataSet as XML; any failure shows message 105, even when silent, and
                // returns false.
                ds.WriteXml(filePath);
            }
            catch (Exception)
            {
                _messageHandler.Show(_languageID, 105, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Return the next free sequence given a tasktype
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetNextSequence(Task.TaskTypes type)
        {
            int i = 0;

            List<Task> tasks = new List<Task>();

            switch (type)
            {
                case Task.TaskTypes.MapPre:
                    tasks = _tasksMapBefore;
                    break;
                case Task.TaskTypes.MapPostSuccess:
                    tasks = _tasksMapAfterSuccess;
                    break;
                case Task.TaskTypes.MapPostFailure:
                    tasks = _tasksMapAfterFail;
                    break;
                case Task.TaskTypes.DocumentPre:
                    tasks = _tasksDocumentBefore;
                    break;
                case Task.TaskTypes.DocumentPostSuccess:
                    tasks = _tasksDocumentAfterSuccess;
                    break;
                case Task.TaskTypes.DocumentPostFailure:
                    tasks = _tasksDocumentAfterFail;
                    break;

            }

            // Returns the number of tasks of that type, so sequences count from 0: with three
            // tasks the next sequence is 3, and with none it is 0.
            if (tasks.Count == 0)
            {
                return i;
            }

            i = tasks.Count;

            return i;
        }


        public void FillGroupDropDown(ComboBox cmbGroup)
        {
            DataSet ds = new DataSet();

            // Lists each group that has at least one node with a SC60300 row for this user and
            // company, once per group; the value is GRPNUMB and the text GRPDESC.
            _connection.Execute = " select d.GRPNUMB,d.GRPDESC from DYNAMICS.dbo.SC50200 a inner join DYNAMICS.dbo.SC60300 b on a.Node_Number = b.Node_Number and b.USERID = '" + _user.UserName.Replace("'", "''") + "' and b.CMPANYID = " + _user.CompanyID.ToString().Replace("'", "''") + " inner join DYNAMICS.dbo.SC50100 c on a.Node_Type_Number = c.Node_Type_Number inner join DYNAMICS.dbo.SC50500 d on c.GRPNUMB = d.GRPNUMB group by d.GRPNUMB ,d.GRPDESC";
            ds = _connection.FillDataSet();

            cmbGroup.DataSource = ds.Tables[0];
            cmbGroup.ValueMember = ds.Tables[0].Columns[0].ColumnName;
            cmbGroup.DisplayMember = ds.Tables[0].Columns[1].ColumnName;
            // Shows up to 15 entries before the list scrolls.
            cmbGroup.MaxDropDownItems = 15;

        }

        public bool IsSourceKeyField(string fieldToCheck)
        {
            foreach (KeyField k in _keyFields)
            {
                if (k.ColumnName == fieldToCheck)
                {
                    return true;
                }
            }
            return false;
        }
       
        /// <summary>
        /// fill the node type drop down based on the user
        /// </summary>
        /// <param name="cmbNodeType"></param>
        public void FillNodeTypeDropDown(ComboBox cmbNodeType)
        {
            DataSet ds = new DataSet();

            // Same user and company filter as the group list, limited to node types in the map's
            // current group.
            _connection.Execute = " select c.Node_Type_Number,Node_Type_Display_Name from DYNAMICS.dbo.SC50200 a inner join DYNAMICS.dbo.SC60300 b on a.Node_Number = b.Node_Number and b.USERID = '" + _user.UserName.Replace("'", "''") + "' and b.CMPANYID = " + _user.CompanyID.ToString().Replace("'", "''") + " inner join DYNAMICS.dbo.SC50100 c on a.Node_Type_Number = c.Node_Type_Number where c.GRPNUMB = " + _group.ToString().Replace("'", "''") + " group by c.Node_Type_Number,Node_Type_Display_Name";
            ds = _connection.FillDataSet();

            // The old binding is cleared before the new table is bound, and SelectedIndex -1
            // leaves no item chosen.
            cmbNodeType.DataSource = null;
            cmbNodeType.ValueMember = null;
            cmbNodeType.DisplayMember = null;
            cmbNodeType.DataSource = ds.Tables[0];
            cmbNodeType.ValueMember = ds.Tables[0].Columns[0].ColumnName;
            cmbNodeType.DisplayMember = ds.Tables[0].Columns[1].ColumnName;
            cmbNodeType.SelectedIndex = -1;
        }

        /// <summary>
        /// fill the node type drop down for the node types associated with the passed in group
        /// </summary>
        /// <param name="cmbNodeType"></param>
        public void FillNodeTypeDropDown(ComboBox cmbNodeType, int group)
        {
            DataSet ds = new DataSet();

            // Same as the previous overload but for the group passed in rather than _group.
            _connection.Execute = " select c.Node_Type_Number,Node_Type_Display_Name from DYNAMICS.dbo.SC50200 a inner join DYNAMICS.dbo.SC60300 b on a.Node_Number = b.Node_Number and b.USERID = '" + _user.UserName.Replace("'", "''") + "' and b.CMPANYID = " + _user.CompanyID.ToString().Replace("'", "''") + " inner join DYNAMICS.dbo.SC50100 c on a.Node_Type_Number = c.Node_Type_Number where c.GRPNUMB = " + group.ToString().Replace("'", "''") + " group by c.Node_Type_Number,Node_Type_Display_Name";
            ds = _connection.FillDataSet();

            cmbNodeType.DataSource = null;
            cmbNodeType.ValueMember = null;
            cmbNodeType.DisplayMember = null;
            cmbNodeType.DataSource = ds.Tables[0];
            cmbNodeType.ValueMember = ds.Tables[0].Columns[0].ColumnName;
            cmbNodeType.DisplayMember = ds.Tables[0].Columns[1].ColumnName;
            cmbNodeType.SelectedIndex = -1;
        }

        /// <summary>
        /// fill the node drop down buy the node type incase we need that control
        /// </summary>
        /// <param name="cmbNode"></param>
        public void FillNodeDropDown(ComboBox cmbNode)
        {
            DataSet ds = new DataSet();

            // Nodes of the map's node type; the display name is column 0 and the number column 1,
            // hence the swapped indexes below.
            _connection.Execute = "select Node_Display_Name,Node_Number from DYNAMICS.dbo.SC50200 where Node_Type_Number = " + _nodeType.ToString().Replace("'", "''");
            ds = _connection.FillDataSet();

            cmbNode.DataSource = null;
            cmbNode.ValueMember = null;
            cmbNode.DisplayMember = null;
            cmbNode.DataSource = ds.Tables[0];
            cmbNode.ValueMember = ds.Tables[0].Columns[1].ColumnName;
            cmbNode.DisplayMember = ds.Tables[0].Columns[0].ColumnName;
            cmbNode.SelectedIndex = -1;
        }

        /// <summary>
        ///  fill the node drop down based on the node type passed in
        /// </summary>
        /// <param name="cmbNode"></param>
        public void FillNodeDropDown(ComboBox cmbNode, int nodeType)
        {
            DataSet ds = new DataSet();

            // Same as the previous overload but for the node type passed in.
            _connection.Execute = "select Node_Display_Name,Node_Number from DYNAMICS.dbo.SC50200 where Node_Type_Number = " + nodeType.ToString().Replace("'", "''");
            ds = _connection.FillDataSet();

            cmbNode.DataSource = null;
            cmbNode.ValueMember = null;
            cmbNode.DisplayMember = null;
            cmbNode.DataSource = ds.Tables[0];
            cmbNode.ValueMember = ds.Tables[0].Columns[1].ColumnName;
            cmbNode.DisplayMember = ds.Tables[0].Columns[0].ColumnName;
            cmbNode.SelectedIndex = -1;
        }
       
        /// <summary>
        /// fill the node querying datasource grid
        /// </summary>
        /// <param name="tblNodes"></param>
        public void FillNodesTable(DataTable tblNodes)
        {
            // Rows are cleared first, so a null line list leaves the table empty; columns are
            // written by position: node, mapped, grouped, node number.
            tblNodes.Rows.Clear();
            DataRow dr;

            if (_lines == null)
            {
                return;
            }

            foreach (MapLine m in _lines)
            {
                dr = tblNodes.NewRow();
                dr[0] = m.Node;
                dr[1] = m.Mapped;
                dr[2] = m.Grouped;
                dr[3] = m.NodeNumber;
                tblNodes.Rows.Add(dr);

            }

        }

        /// <summary>
        /// fill a binding source with mapline objects
        /// </summary>
        /// <param name="bindingSource"></param>
        public void FillBindingSource(BindingSource bindingSource)
        {
            // Cleared first, so the binding source ends up holding exactly the current lines in
            // list order.
            bindingSource.Clear();

            foreach (MapLine m in _lines)
            {
                bindingSource.Add(m);
            }

        }

        /// <summary>
        /// fill lookup binding source
        /// </summary>
        /// <param name="bindingSource"></param>
        public void FillBindingSourceCrmLookups(BindingSource bindingSource)
        {
            // Cleared first, then filled with the current CRM lookups in list order.
            bindingSource.Clear();

            foreach (CrmEntityLookup ce in _crmLookups)
            {
                bindingSource.Add(ce);
            }
        }
        /// <summary>
        /// Used by the editing process to find a key field object on the card. Usefull when field changes are made and need to
        /// be updated on the object.
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public KeyField FindKeyField(string keyName)
        {
            // Compares trimmed names exactly, case included, and returns null when none match.
            foreach (KeyField kf in _keyFields)
            {
                if (kf.ColumnName.Trim() == keyName.Trim())
                {
                    return kf;
                }
            }

            return null;
        }

        public CrmEntityLookup FindCrmLookup(string name)
        {
            // Compares trimmed names exactly, case included, and returns null when none match.
            foreach (CrmEntityLookup ce in _crmLookups)
            {
                if (ce.Name.Trim() == name.Trim())
                {
                    return ce;
                }
            }

            return null;

        }

        /// <summary>
        /// fill the intercompany grid
        /// </summary>
        /// <param name="tblDestination"></param>
        public void FillInterCompanyTable(DataTable tblDestination)
        {
            // Rows are cleared first; the table needs columns named Company Name, Company ID,
            // Selected and Instance.
            tblDestination.Rows.Clear();
            DataRow dr;

            if (_interCompanies == null)
            {
                return;
            }

            foreach (InterCompany ic in _interCompanies)
            {
                dr = tblDestination.NewRow();

                dr["Company Name"] = ic.CompanyName;
                dr["Company ID"] = ic.CompanyID;
                dr["Selected"] = ic.Selected;
                dr["Instance"] = ic.InstanceName;

                tblDestination.Rows.Add(dr);
            }
        }

        /// <summary>
        /// fill the rolling columns
        /// </summary>
        /// <param name="cmbDocumentID"></param>
        public void FillDocumentIDDropDown(ComboBox cmbDocumentID)
        {

            // Document type 3 lists SOPTYPE 3 documents without workflow, 6 lists SOPTYPE 3
            // documents with workflow, and any other value is used directly, so 2 lists SOPTYPE 2.
            int docType = this.RollingColumnDocumentType;

            DataSet ds = new DataSet();

            if (docType == 3)
            {
                _connection.Execute = "select rtrim(DOCID) from SOP40200 where SOPTYPE = "
                    + docType.ToString().Replace("'", "''") + " and WORKFLOWENABLED = 0";
            }
            else if (docType == 6)
            {
                _connection.Execute = "select rtrim(DOCID) from SOP40200 where SOPTYPE = 3 and WORKFLOWENABLED = 1";
            }
            else
            {
                _connection.Execute = "select rtrim(DOCID) from SOP40200 where SOPTYPE = "
                    + docType.ToString().Replace("'", "''");
            }

            ds = _connection.FillDataSet();

            cmbDocumentID.DataSource = ds.Tables[0];
            cmbDocumentID.ValueMember = ds.Tables[0].Columns[0].ColumnName;
            // The one returned column serves as both value and display text.
            cmbDocumentID.DisplayMember = ds.Tables[0].Columns[0].ColumnName;

        }

        public void AddRemoveRollingColumn(dsTables.tblColumnsDataTable tblColumns)
        {
            // Finds rows whose Type is 2, the rolling column code; only the first one found is
            // renamed or deleted.
            DataRow[] drArray = tblColumns.Select("Type = "
                    + Map.COLUMNTYPE_ROLLING_VALUE.ToString());

            if (this.RollingColumnUsed)
            {
                if (drArray.Length > 0)
                {
                    drArray[0][tblColumns.ColumnColumn.ColumnName] = this.RollingColumnName;
                }
                else
                {
                    // A new rolling row uses function First (4), is not grouped and has an empty
                    // value.
                    DataRow dr = tblColumns.NewRow();
                    dr[tblColumns.ColumnColumn.ColumnName] = this.RollingColumnName;
                    dr[tblColumns.TypeColumn.ColumnName] = Map.COLUMNTYPE_ROLLING_VALUE;
                    dr[tblColumns.FunctionColumn.ColumnName] = Map.FUNCTION_FIRST_VALUE;
                    dr[tblColumns.GroupedColumn.ColumnName] = 0;
                    dr[tblColumns.ValueColumn.ColumnName] = string.Empty;
                    tblColumns.Rows.Add(dr);
                }

            }
            else
            {
                if (drArray.Length > 0)
                {
                    // DataRow.Delete removes a row added since the last AcceptChanges at once and
                    // otherwise only marks it Deleted.
                    drArray[0].Delete();
                }
            }
        }



        /// <summary>
        /// fill columns based on a datasource
        /// </summary>
        /// <param name="tblColumns"></param>
        /// <param name="tblSource"></param>
        public bool FillColumnsTable( dsTables.tblColumnsDataTable tblColumns, DataTable tblSource)
        {
            try
            {
                // Clearing first also drops any rolling row added earlier, which
                // AddRemoveRollingColumn can add back. Each source column becomes a source field
                // with function Sum, not grouped, and its type text loses "System.", so
                // System.Decimal becomes Decimal; any exception returns false with the table
                // partly filled.
                tblColumns.Clear();
                DataRow dr;
                foreach (DataColumn dc in tblSource.Columns)
                {
                    dr = tblColumns.NewRow();
                    dr[tblColumns.ColumnColumn.ColumnName] = dc.ColumnName;
                    dr[tblColumns.TypeColumn.ColumnName] = Map.COLUMNTYPE_SOURCE_VALUE;
                    dr[tblColumns.TypeStringColumn.ColumnName] = dc.DataType.ToString().Replace("System.", string.Empty);
                    dr[tblColumns.FunctionColumn.ColumnName] = Map.FUNCTION_SUM_VALUE;
                    dr[tblColumns.GroupedColumn.ColumnName] = 0;
                    tblColumns.Rows.Add(dr);
                }

            }
            catch(Exception)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// send notify messages to the user interface
        /// </summary>
        /// <param name="info"></param>
        private void NotifyPropertyChanged(string info)
        {
            // Raises nothing when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public bool IsMapOnRealTimeSource()
        {
            DataSet ds = new DataSet();

            // One batch of three SELECTs returns three tables, checking DYNAMICS SC30104, DYNAMICS
            // SC40702 and the company's SC20104 for this map and company; a row in any of them
            // makes the result true.
            _connection.Execute = " select MAPID from DYNAMICS.dbo.SC30104\r\n                                                        where MAPID = '"
                                                                    + _mapID.Trim().Replace("'", "''") + "' and INTERID = '"
                                                                    + _interCompanyID.Trim().Replace("'", "''") + "' select MAPID from DYNAMICS.dbo.SC40702\r\n                                                        where MAPID = '"
                                                                    + _mapID.Trim().Replace("'", "''") + "' and INTERID = '"
                                                                    + _interCompanyID.Trim().Replace("'", "''") + "' select MAPID from SC20104\r\n                                                        where MAPID = '"
                                                                    + _mapID.Trim().Replace("'", "''") + "' and INTERID = '"
                                                                    + _interCompanyID.Trim().Replace("'", "''") + "'";
            ds = _connection.FillDataSet();

            // A result with no tables at all counts as not used.
            if (ds.Tables.Count == 0 || (ds.Tables[0].Rows.Count == 0 && ds.Tables[1].Rows.Count == 0 && ds.Tables[2].Rows.Count == 0))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool ReadErrorFile(DataSet ds, string filePath)
        {
            try
            {
                ds.ReadXml(filePath);
            }
            catch (Exception)
            {
                _messageHandler.Show(_languageID, 106, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        public object DefaultLinesFromCrm(object[] parameters)
        {
            // Discards the current lines and builds one unmapped, allowed line per CRM entity in
            // the order of the sorted second column; NodeNumber and Sequence both take the
            // entity's Number. Always returns null.
            _lines = null;
            _lines = new List<MapLine>();

            Config.Instance.OrganizationName = _organisation;

            DataSet ds = HelperBase.RetrieveOrganizationEntities(_metaDataUrl);

            RoutineHelper.SortDataTable(ds.Tables[0], ds.Tables[0].Columns[1].ColumnName);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                MapLine ml;
                ml = new MapLine(this);

                ml.MapID = _mapID;
                ml.Node = dr["Display Name"].ToString().Trim();
                ml.Mapped = false;
                ml.Grouped = false;
                ml.NodeNumber = Convert.ToInt32(dr["Number"]);
                ml.Sequence = Convert.ToInt32(dr["Number"]);
                ml.NodeNumberName = dr["Entity Name"].ToString().Trim();
                ml.Allowed = true;
                ml.Parent = this;
                _lines.Add(ml);
            }

            _hasLines = true;

            return null;
        }

        #endregion
        #region Run Methods

        /// <summary>
        /// Function to run a current map. Assumes that the current map has been loaded
        /// </summary>
        /// <returns></returns>
        public Run Run()
        {
            
            // Foreground runs get no handlers, so this map's Run events are not raised for them;
            // the caller works with the returned Run.
            _activeRun = new Run(this);
            _activeRun.Start();
            return _activeRun;

        }


        public Run Run(DataTable tblGeneric)
        {
            // Same as Run() but the run receives the given table.
            _activeRun = new Run(this,tblGeneric);
            _activeRun.Start();
            return _activeRun;

        }

        public Run Run( ref BackgroundWorker worker, ref DoWorkEventArgs e,DataTable tblGeneric)
        {       
            _activeRun = new Run(this,tblGeneric);
            // Handlers are attached before StartBackground so that the run's first events already
            // reach this map's events.
            SetupRunEvents();
            _activeRun.StartBackground(ref worker, ref e);
            return _activeRun;

        }

        public Run Run(ref BackgroundWorker worker, ref DoWorkEventArgs e)
        {           
            _activeRun = new Run(this);
            SetupRunEvents();
            _activeRun.StartBackground(ref worker, ref e);
            return _activeRun;
        }

        private void SetupRunEvents()
        {
            // Handlers go onto the newly created run only; runs started earlier keep whatever
            // handlers they had.
            _activeRun.Started += new Run.StartingEventHandler(run_Started);
            _activeRun.Progressed += new Run.ProgressedEventHandler(run_Progressed);
            _activeRun.Errored += new Run.ErrorEventHandler(run_Errored);
            _activeRun.Ended += new Run.EndingEventHandler(_activeRun_Ended);
        }

        void _activeRun_Ended(object sender, EndRunEventArgs e)
        {
            OnRunEnd(e);
        }

        void run_Errored(object sender, RunErrorEventArgs e)
        {
            OnRunErrored(e);
        }

        void run_Progressed(object sender, RunProgressEventArgs e)
        {
            OnRunProgressed(e);
        }

        void run_Started(object sender, StartRunEventArgs e)
        {
            OnRunStarted(e);
        }
        #endregion

        public string Serialise()
        {
            // Writes public read and write properties not marked XmlIgnore, so the connection,
            // message helper, setup and user are left out, and DataSourceType goes out as the data
            // source's type name when one is set.
            XmlSerializer xs = new XmlSerializer(typeof(Map));
            
            StringWriter w = new StringWriter();

            xs.Serialize(w, this);
            return w.ToString();
        }

        #region Methods used to raise events
        protected virtual void OnRunStarted(StartRunEventArgs e)
        {
            // Raised with this map as sender, not the Run that produced the event.
            RunStarted(this, e);
        }

        protected virtual void OnRunProgressed(RunProgressEventArgs e)
        {
            RunProgressed(this, e);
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
            // A handler fills e.PropertyNeededValue, which Import reads right after this call
            // returns.
            MapImportPropertyNeeded(this, e);
        }
        #endregion
    }
}
