/*
 * Holds the one global record that sets which web service operations may be called, which
 * credentials each needs and how calls are logged. It also holds security log housekeeping:
 * automatic clearing and scheduled email. Each operation uses the same four values: an allow flag,
 * a WebServiceSecurityType, a log flag and a WebServiceLoggingType. The operations are running a
 * map from its various inputs or realtime sources, getting maps, columns, data or output XML, and
 * saving process errors. Id always reads as 1 and ignores assignment, so every saved instance maps
 * to the same row. HandleDerivedSetup starts the operations it covers closed and unlogged, and
 * CheckRequired never blocks a save.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Handles managment security
    /// </summary>
    public class WebServiceSecurity : EntityBase
    {
        /// <summary>
        /// Last-change stamp; inside this class only HandleDerivedSetup writes it, so any later
        /// update has to go through the ModifiedDate setter.
        /// </summary>
        private DateTime _modifiedDate;
        /// <summary>
        /// Plain map group, read through RunMap, RunMapSecurity, LogRunMap and LogRunMapType. Every
        /// group below stores its fields in this same order: allow flag, security type, log flag,
        /// log type.
        /// </summary>
        private bool _runMap;
        /// <summary>
        /// Security type for plain map runs; the property docs list login, query, norequirement and
        /// none as the choices, and setup picks none.
        /// </summary>
        private WebServiceSecurityType _runMapSecurity;
        /// <summary>
        /// Log flag and level are stored apart, so a level can be kept while logging is switched
        /// off.
        /// </summary>
        private bool _logRunMap;
        private WebServiceLoggingType _logRunMapType;
        /// <summary>
        /// Data table group, behind RunMapDataTable, RunMapDataTableSecurity, LogRunMapDataTable
        /// and LogRunMapDataTableType.
        /// </summary>
        private bool _runMapDataTable;
        private WebServiceSecurityType _runMapDataTableSecurity;
        private bool _logRunMapDataTable;
        private WebServiceLoggingType _logRunMapDataTableType;
        /// <summary>
        /// XML group, read through RunMapXml and its Security, Log and LogType companions.
        /// </summary>
        private bool _runMapXml;
        private WebServiceSecurityType _runMapXmlSecurity;
        private bool _logRunMapXml;
        private WebServiceLoggingType _logRunMapXmlType;
        /// <summary>
        /// InfoPath group with the same four-value layout, exposed as RunMapInfoPath and its
        /// companions.
        /// </summary>
        private bool _runMapInfoPath;
        private WebServiceSecurityType _runMapInfoPathSecurity;
        private bool _logRunMapInfoPath;
        private WebServiceLoggingType _logRunMapInfoPathType;
        /// <summary>
        /// CRM realtime group. Its properties are interleaved with the MSSQL realtime ones in the
        /// property list, so match each property to its backing field when editing either.
        /// </summary>
        private bool _runMapCrmRealtime;
        private WebServiceSecurityType _runMapCrmRealtimeSecurity;
        private bool _logRunMapCrmRealtime;
        private WebServiceLoggingType _logRunMapCrmRealtimeType;
        /// <summary>
        /// MSSQL realtime group. HandleDerivedSetup never assigns these four, so after setup they
        /// hold the type defaults: both flags false and each enum at its zero value.
        /// </summary>
        private bool _runMapMssqlRealtime;
        private WebServiceSecurityType _runMapMssqlRealtimeSecurity;
        private bool _logRunMapMssqlRealtime;
        private WebServiceLoggingType _logRunMapMssqlRealtimeType;
        /// <summary>
        /// GP realtime group, behind RunMapGpRealtime and its companions.
        /// </summary>
        private bool _runMapGpRealtime;
        private WebServiceSecurityType _runMapGpRealtimeSecurity;
        private bool _logRunMapGpRealtime;
        private WebServiceLoggingType _logRunMapGpRealtimeType;
        /// <summary>
        /// SF realtime group, behind RunMapSfRealtime and its companions; its properties are
        /// interleaved with the NAV realtime ones.
        /// </summary>
        private bool _runMapSfRealtime;
        private WebServiceSecurityType _runMapSfRealtimeSecurity;
        private bool _logRunMapSfRealtime;
        private WebServiceLoggingType _logRunMapSfRealtimeType;
        /// <summary>
        /// Get maps group; the read operations from here on use the same security and logging types
        /// as the run operations.
        /// </summary>
        private bool _getMaps;
        private WebServiceSecurityType _getMapsSecurity;
        private bool _logGetMaps;
        private WebServiceLoggingType _logGetMapsType;
        /// <summary>
        /// Get map columns group, behind GetMapColumns and its companions.
        /// </summary>
        private bool _getMapColumns;
        private WebServiceSecurityType _getMapColumnsSecurity;
        private bool _logGetMapColumns;
        private WebServiceLoggingType _logGetMapColumnsType;
        /// <summary>
        /// Get data group, behind GetData and its companions.
        /// </summary>
        private bool _getData;
        private WebServiceSecurityType _getDataSecurity;
        private bool _logGetData;
        private WebServiceLoggingType _logGetDataType;
        /// <summary>
        /// Save process errors group, behind SaveProcessErrors and its companions.
        /// </summary>
        private bool _saveProcessErrors;
        private WebServiceSecurityType _saveProcessErrorsSecurity;
        private bool _logSaveProcessErrors;
        private WebServiceLoggingType _logSaveProcessErrorsType;
        /// <summary>
        /// Get map output XML group, behind GetMapOutputXml and its companions.
        /// </summary>
        private bool _getMapOutputXml;
        private WebServiceSecurityType _getMapOutputXmlSecurity;
        private bool _logGetMapOutputXml;
        private WebServiceLoggingType _logGetMapOutputXmlType;

        /// <summary>
        /// Security log housekeeping. Two properties use fields with different names:
        /// ClearSecurityLogDays reads _securityDays, and SecurityToEmailAddress reads
        /// _securityEmail.
        /// </summary>
        private bool _autoClearSecurityLogs;
        /// <summary>
        /// Retention in days; setup gives 0, and this class puts no range on the value.
        /// </summary>
        private int _securityDays;
        private bool _emailSecurityLogs;
        /// <summary>
        /// Email send time; it starts at the same 1900 value as the other dates in this class.
        /// </summary>
        private DateTime _securityEmailTime;
        /// <summary>
        /// Defaults to 1 January 1900, earlier than any real log date.
        /// </summary>
        private DateTime _lastSecurityLogEmailDate;
        /// <summary>
        /// The recipient list is held as one string; this class does not split it on semicolons or
        /// commas.
        /// </summary>
        private string _securityEmail;
        /// <summary>
        /// Sender address and subject for the log email; both start as empty strings.
        /// </summary>
        private string _securityEmailFrom;
        private string _securityEmailSubject;

        /// <summary>
        /// NAV realtime group, declared after the log settings rather than with the other realtime
        /// groups. Setup still resets it together with them, and its accessors use this-qualified
        /// fields.
        /// </summary>
        private WebServiceSecurityType _runMapNavRealtimeSecurity;
        private bool _runMapNavRealtime;
        private bool _logRunMapNavRealtime;
        /// <summary>
        /// The NAV logging level is set to standard during setup, like every other group's level.
        /// </summary>
        private WebServiceLoggingType _logRunMapNavRealtimeType;

        /// <summary>
        /// Identifier
        /// </summary>
        public virtual int Id { get { return 1; } set {} }
        /// <summary>
        /// Indicates when this record was last modid
        /// </summary>
        public virtual DateTime ModifiedDate { get { return _modifiedDate; } set { _modifiedDate = value; } }

        /// <summary>
        /// Running a map via the web services
        /// </summary>
        public virtual bool RunMap { get { return _runMap; } set { _runMap = value; } }
        /// <summary>
        /// Indicates the valid security credentials to run a map
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapSecurity { get { return _runMapSecurity; } set { _runMapSecurity = value; } }
        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMap { get { return _logRunMap; } set { _logRunMap = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapType { get { return _logRunMapType; } set { _logRunMapType = value; } }

        /// <summary>
        /// Running a map xml via the web services
        /// </summary>
        public virtual bool RunMapXml { get { return _runMapXml; } set { _runMapXml = value; } }
        /// <summary>
        /// Indicates the valid security credentials to run a map xml
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapXmlSecurity { get { return _runMapXmlSecurity; } set { _runMapXmlSecurity = value; } }
        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapXml { get { return _logRunMapXml; } set { _logRunMapXml = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapXmlType { get { return _logRunMapXmlType; } set { _logRunMapXmlType = value; } }

        /// <summary>
        /// Running a map info path via the web services
        /// </summary>
        public virtual bool RunMapInfoPath { get { return _runMapInfoPath; } set { _runMapInfoPath = value; } }
        /// <summary>
        /// Indicates the valid security credentials to run a map info path
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapInfoPathSecurity { get { return _runMapInfoPathSecurity; } set { _runMapInfoPathSecurity = value; } }
        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapInfoPath { get { return _logRunMapInfoPath; } set { _logRunMapInfoPath = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapInfoPathType { get { return _logRunMapInfoPathType; } set { _logRunMapInfoPathType = value; } }

        /// <summary>
        /// Running a map crm via the web services
        /// </summary>
        public virtual bool RunMapCrmRealtime { get { return _runMapCrmRealtime; } set { _runMapCrmRealtime = value; } }
        /// <summary>
        /// Running a map mssql via the web services
        /// </summary>
        public virtual bool RunMapMssqlRealtime { get { return _runMapMssqlRealtime; } set { _runMapMssqlRealtime = value; } }
        /// <summary>
        /// Indicates the valid security credentials to run a map crm
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapCrmRealtimeSecurity { get { return _runMapCrmRealtimeSecurity; } set { _runMapCrmRealtimeSecurity = value; } }
        /// <summary>
        /// Indicates the valid security credentials to run a map mssql
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapMssqlRealtimeSecurity { get { return _runMapMssqlRealtimeSecurity; } set { _runMapMssqlRealtimeSecurity = value; } }
        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapCrmRealtime { get { return _logRunMapCrmRealtime; } set { _logRunMapCrmRealtime = value; } }
        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapMssqlRealtime { get { return _logRunMapMssqlRealtime; } set { _logRunMapMssqlRealtime = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapMssqlRealtimeType { get { return this._logRunMapMssqlRealtimeType; } set { this._logRunMapMssqlRealtimeType = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapCrmRealtimeType { get { return _logRunMapCrmRealtimeType; } set { _logRunMapCrmRealtimeType = value; } }

        /// <summary>
        /// Running a map gp via the web services
        /// </summary>
        public virtual bool RunMapGpRealtime { get { return _runMapGpRealtime; } set { _runMapGpRealtime = value; } }
        /// <summary>
        /// Indicates the valid security credentials to run a map gp
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapGpRealtimeSecurity { get { return _runMapGpRealtimeSecurity; } set { _runMapGpRealtimeSecurity = value; } }
        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapGpRealtime { get { return _logRunMapGpRealtime; } set { _logRunMapGpRealtime = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapGpRealtimeType { get { return _logRunMapGpRealtimeType; } set { _logRunMapGpRealtimeType = value; } }

        /// <summary>
        /// Running a map sf via the web services
        /// </summary>
        public virtual bool RunMapSfRealtime { get { return _runMapSfRealtime; } set { _runMapSfRealtime = value; } }

        /// <summary>
        /// Running a map nav via the web services
        /// </summary>
        public virtual bool RunMapNavRealtime { get { return this._runMapNavRealtime; } set { this._runMapNavRealtime = value; } }

        /// <summary>
        /// Indicates the valid security credentials to run a map sf
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapSfRealtimeSecurity { get { return _runMapSfRealtimeSecurity; } set { _runMapSfRealtimeSecurity = value; } }

        /// <summary>
        /// Indicates the valid security credentials to run a map nav
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have the process added to a process profile in PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapNavRealtimeSecurity { get { return this._runMapNavRealtimeSecurity; } set { this._runMapNavRealtimeSecurity = value; } }
        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapSfRealtime { get { return _logRunMapSfRealtime; } set { _logRunMapSfRealtime = value; } }

        /// <summary>
        /// Indicates that a procedure is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapNavRealtime { get { return this._logRunMapNavRealtime; } set { this._logRunMapNavRealtime = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapSfRealtimeType { get { return _logRunMapSfRealtimeType; } set { _logRunMapSfRealtimeType = value; } }

        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapNavRealtimeType { get { return this._logRunMapNavRealtimeType; } set { this._logRunMapNavRealtimeType = value; } }

        /// <summary>
        /// Running a data table via the web services
        /// </summary>
        public virtual bool RunMapDataTable { get { return _runMapDataTable; } set { _runMapDataTable = value; } }
        /// <summary>
        /// Indicates the valid security credentials to run a data table
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType RunMapDataTableSecurity { get { return _runMapDataTableSecurity; } set { _runMapDataTableSecurity = value; } }
        /// <summary>
        /// Indicates that a data table is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogRunMapDataTable { get { return _logRunMapDataTable; } set { _logRunMapDataTable = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogRunMapDataTableType { get { return _logRunMapDataTableType; } set { _logRunMapDataTableType = value; } }

        /// <summary>
        /// Get maps info via the web services
        /// </summary>
        public virtual bool GetMaps { get { return _getMaps; } set { _getMaps = value; } }
        /// <summary>
        /// Indicates the valid security credentials to get maps info
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType GetMapsSecurity { get { return _getMapsSecurity; } set { _getMapsSecurity = value; } }
        /// <summary>
        /// Indicates that a get maps info is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogGetMaps { get { return _logGetMaps; } set { _logGetMaps = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogGetMapsType { get { return _logGetMapsType; } set { _logGetMapsType = value; } }

        /// <summary>
        /// Get map columns via the web services
        /// </summary>
        public virtual bool GetMapColumns { get { return _getMapColumns; } set { _getMapColumns = value; } }
        /// <summary>
        /// Indicates the valid security credentials to get map columns
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType GetMapColumnsSecurity { get { return _getMapColumnsSecurity; } set { _getMapColumnsSecurity = value; } }
        /// <summary>
        /// Indicates that a get map columns is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogGetMapColumns { get { return _logGetMapColumns; } set { _logGetMapColumns = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogGetMapColumnsType { get { return _logGetMapColumnsType; } set { _logGetMapColumnsType = value; } }

        /// <summary>
        /// Get data tables via the web services
        /// </summary>
        public virtual bool GetData { get { return _getData; } set { _getData = value; } }
        /// <summary>
        /// Indicates the valid security credentials to get data tables
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType GetDataSecurity { get { return _getDataSecurity; } set { _getDataSecurity = value; } }
        /// <summary>
        /// Indicates that a get data tables is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogGetData { get { return _logGetData; } set { _logGetData = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogGetDataType { get { return _logGetDataType; } set { _logGetDataType = value; } }

        /// <summary>
        /// Save process errors via the web services
        /// </summary>
        public virtual bool SaveProcessErrors { get { return _saveProcessErrors; } set { _saveProcessErrors = value; } }
        /// <summary>
        /// Indicates the valid security credentials to save process errors
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType SaveProcessErrorsSecurity { get { return _saveProcessErrorsSecurity; } set { _saveProcessErrorsSecurity = value; } }
        /// <summary>
        /// Indicates that a save process error is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogSaveProcessErrors { get { return _logSaveProcessErrors; } set { _logSaveProcessErrors = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogSaveProcessErrorsType { get { return _logSaveProcessErrorsType; } set { _logSaveProcessErrorsType = value; } }

        /// <summary>
        /// Get map output xml via the web services
        /// </summary>
        public virtual bool GetMapOutputXml { get { return _getMapOutputXml; } set { _getMapOutputXml = value; } }
        /// <summary>
        /// Indicates the valid security credentials to get map output xml
        /// login - indicates only login credentials valid from a valid SC user is needed
        /// query - indicates query credentials is needed and the user must have data purge users selected via PelroTec Manager
        /// norequirement - indicates no security is required
        /// none - indicates no webservice will be allowed
        ///
        /// </summary>
        public virtual WebServiceSecurityType GetMapOutputXmlSecurity { get { return _getMapOutputXmlSecurity; } set { _getMapOutputXmlSecurity = value; } }
        /// <summary>
        /// Indicates that a get map output xml is to be logged to the database when running it via a web service
        /// </summary>
        public virtual bool LogGetMapOutputXml { get { return _logGetMapOutputXml; } set { _logGetMapOutputXml = value; } }
        /// <summary>
        /// Indicates the level of logging that is requiired when running a request
        /// </summary>
        public virtual WebServiceLoggingType LogGetMapOutputXmlType { get { return _logGetMapOutputXmlType; } set { _logGetMapOutputXmlType = value; } }

        /// <summary>
        /// Indicates that security logs should be cleared automatically
        /// </summary>
        public virtual bool AutoClearSecurityLogs { get { return _autoClearSecurityLogs; } set { _autoClearSecurityLogs = value; } }
        /// <summary>
        /// Indicates the number of days to keep before clearning security based procedure logs.
        /// </summary>
        public virtual int ClearSecurityLogDays { get { return _securityDays; } set { _securityDays = value; } }
        /// <summary>
        /// Indicates that security logs should be emaild when logged
        /// </summary>
        public virtual bool EmailSecurityLogs { get { return _emailSecurityLogs; } set { _emailSecurityLogs = value; } }
        /// <summary>
        /// When email security procedure logs they will be emailed at the date/time specified here when <see cref="EmailSecurityLogs"/> is true
        /// </summary>
        public virtual DateTime SecurityLogEmailTime { get { return _securityEmailTime; } set { _securityEmailTime = value; } }
        /// <summary>
        /// The last log date that security logs were sent via email.  This will always be earlier that the <see cref="ModifiedDate"/> but will be the most recent date that security procedure logs
        /// were all emailed.  The next time security procedure logs are emails the logs that will go to be included are those need between this LastSecurityLogEmailDate and the new TIME.
        /// </summary>
        public virtual DateTime LastSecurityLogEmailDate { get { return _lastSecurityLogEmailDate; } set { _lastSecurityLogEmailDate = value; } }
        /// <summary>
        /// To email addressed seperated by semi-colons or commas used when email security procedure logs
        /// </summary>
        public virtual string SecurityToEmailAddress { get { return _securityEmail; } set { _securityEmail = value; } }
        /// <summary>
        /// Who the email will come from when emailing security procedure logs
        /// </summary>
        public virtual string SecurityFromEmailAddress { get { return _securityEmailFrom; } set { _securityEmailFrom = value; } }
        /// <summary>
        /// The email subject to use when emailing spcurity procedure logs
        /// </summary>
        public virtual string SecurityEmailSubject { get { return _securityEmailSubject; } set { _securityEmailSubject = value; } }

        /// <summary>
        /// Run as part of derived setup code
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // DateTime.Now gives local time, so the stamp follows the host's clock and time zone.
            _modifiedDate = DateTime.Now;

            //runMap
            _runMap = false;
            // Each group starts with its allow flag false and security none, the option the
            // property docs describe as allowing no web service call.
            _runMapSecurity = WebServiceSecurityType.none;
            _logRunMap = false;
            // The level is set to standard while logging stays off, so turning on only the log
            // flag later leaves the level at standard.
            _logRunMapType = WebServiceLoggingType.standard;

            //runMapDataTable
            _runMapDataTable = false;
            // Data table defaults are the same as the plain map defaults.
            _runMapDataTableSecurity = WebServiceSecurityType.none;
            _logRunMapDataTable = false;
            _logRunMapDataTableType = WebServiceLoggingType.standard;

            //runMapXml
            _runMapXml = false;
            // XML runs start closed and unlogged, with standard as the stored log level.
            _runMapXmlSecurity = WebServiceSecurityType.none;
            _logRunMapXml = false;
            _logRunMapXmlType = WebServiceLoggingType.standard;

            //runMapInfoPath
            _runMapInfoPath = false;
            // InfoPath runs get the same closed, unlogged defaults.
            _runMapInfoPathSecurity = WebServiceSecurityType.none;
            _logRunMapInfoPath = false;
            _logRunMapInfoPathType = WebServiceLoggingType.standard;

            //runMapCrmRealtime
            _runMapCrmRealtime = false;
            // CRM realtime is reset here, but the MSSQL realtime fields declared beside it have no
            // matching block in this method.
            _runMapCrmRealtimeSecurity = WebServiceSecurityType.none;
            _logRunMapCrmRealtime = false;
            _logRunMapCrmRealtimeType = WebServiceLoggingType.standard;

            //runMapGpRealtime
            _runMapGpRealtime = false;
            // GP realtime defaults are closed and unlogged.
            _runMapGpRealtimeSecurity = WebServiceSecurityType.none;
            _logRunMapGpRealtime = false;
            _logRunMapGpRealtimeType = WebServiceLoggingType.standard;

            //runMapSfRealtime
            _runMapSfRealtime = false;
            // SF realtime defaults follow the same pattern.
            _runMapSfRealtimeSecurity = WebServiceSecurityType.none;
            _logRunMapSfRealtime = false;
            _logRunMapSfRealtimeType = WebServiceLoggingType.standard;

            //runMapNavRealtime
            this._runMapNavRealtime = false;
            // NAV realtime is reset with the other realtime groups even though its fields are
            // declared last.
            this._runMapNavRealtimeSecurity = WebServiceSecurityType.none;
            this._logRunMapNavRealtime = false;
            this._logRunMapNavRealtimeType = WebServiceLoggingType.standard;

            //getMaps
            _getMaps = false;
            // Read operations also start closed. After setup, every group reset in this method has
            // its allow flag off and its security set to none.
            _getMapsSecurity = WebServiceSecurityType.none;
            _logGetMaps = false;
            _logGetMapsType = WebServiceLoggingType.standard;

            //getMapColumns
            _getMapColumns = false;
            // Get map columns takes the same defaults.
            _getMapColumnsSecurity = WebServiceSecurityType.none;
            _logGetMapColumns = false;
            _logGetMapColumnsType = WebServiceLoggingType.standard;

            //getData
            _getData = false;
            // Get data takes the same defaults.
            _getDataSecurity = WebServiceSecurityType.none;
            _logGetData = false;
            _logGetDataType = WebServiceLoggingType.standard;

            //saveProcessErrors
            _saveProcessErrors = false;
            // Save process errors takes the same defaults.
            _saveProcessErrorsSecurity = WebServiceSecurityType.none;
            _logSaveProcessErrors = false;
            _logSaveProcessErrorsType = WebServiceLoggingType.standard;

            //getMapOutputXml
            _getMapOutputXml = false;
            // Get map output XML is the last operation group reset.
            _getMapOutputXmlSecurity = WebServiceSecurityType.none;
            _logGetMapOutputXml = false;
            _logGetMapOutputXmlType = WebServiceLoggingType.standard;

            // Log housekeeping starts with both switches off. The values that go with them get 0,
            // the 1900 date and empty strings rather than null.
            _autoClearSecurityLogs = false;
            _securityDays = 0;
            _emailSecurityLogs = false;
            // Both email dates use midnight on 1 January 1900, the same default
            // WebServiceRequestSecurity gives its time window.
            _securityEmailTime = new DateTime(1900, 1, 1, 0, 0, 0);
            _lastSecurityLogEmailDate = new DateTime(1900, 1, 1, 0, 0, 0);
            // Empty strings let the address and subject properties be read without null checks
            // straight after setup.
            _securityEmail = string.Empty;
            _securityEmailFrom = string.Empty;
            _securityEmailSubject = string.Empty;
        }

        /// <summary>
        /// Determines if all required properties are in place
        /// </summary>
        /// <returns>A bool that indicates whether or not all of the required properties are set</returns>
        public override bool CheckRequired()
        {
            // No property is required, so the record passes even with every operation closed and
            // no email addresses set.
            return true;
        }
    }
}
