/*
 * Exposes SOAP web methods that run PelroTec maps, either on their own or against data passed in
 * as DataSet XML, InfoPath XML or a real-time data source event. Every run first goes through
 * CreateSession, which builds the engine session once per process from web.config values and
 * records success in the static _intialized flag. Map runs put the map id and dataset into _mapId
 * and _ds, then ValidateAndRun checks them and the private RunMap loads, runs and reports the map
 * as a message string. The two real-time methods hold the static _isBusy flag through AcquireBusy
 * while they parse input and start a RealTimeThread, and CreateSession waits for that flag to
 * clear. The run methods catch exceptions, write them to the event log and return them as text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Web.Services;
using System.Data;
using System.Configuration;
using System.Threading;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Webservice;

/// <summary>
/// Summary description for PelroTec.
/// </summary>
[WebService(Namespace="http://tempuri.org")]
[WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
public class PelroTec : System.Web.Services.WebService
{
    public PelroTec()
    {
    }

    [WebMethod(Description="Runs the specified map.")]
    public string RunMap( string mapId )
    {
        try
        {
            // _ds is not set on this instance, so the private RunMap takes its branch without a
            // table; _mapId is stored first because RunMap and the log messages read it.
            _mapId = mapId;
            return this.RunMap();
        }
        catch (Exception ex)
        {
            EventLogHelper.Entry(_mapId + ": PelroTec Webservice : Error " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            return "PelroTec Webservice : Error " + ex.Message;
        }
    }

    [WebMethod(Description="Runs specified map against the data contained in the dataset xml string.")]
    public string RunMapWithDataTable( string mapId, string xml )
    {
        try
        {
            _mapId = mapId;
            _ds = new DataSet();
            // ReadXml builds the tables from the XML; ValidateAndRun rejects a dataset with no
            // tables, and RunMap passes only Tables[0] to the map.
            _ds.ReadXml(new StringReader(xml));
            return this.ValidateAndRun();
        }
        catch (Exception ex)
        {
            // The map id goes first through index {2}, and the raw input XML is logged after the
            // exception message.
            EventLogHelper.Entry(string.Format("{2}: PelroTec Webservice : Error {0} {1}", ex.Message, xml, _mapId)
                , System.Diagnostics.EventLogEntryType.Error);
            return "PelroTec Webservice : Error " + ex.Message;
        }
    }

    [WebMethod(Description="Runs specified map against the data contained in the dataset xml string. Discontinued: For backward compatibility only!"
        )]
    public string RunMapDataTable( string mapID, string interID, string xml )
    {
        try
        {
            // interID is accepted for the old signature but never read; otherwise this does the
            // same as RunMapWithDataTable.
            _mapId = mapID;
            _ds = new DataSet();
            _ds.ReadXml(new StringReader(xml));
            return ValidateAndRun();
        }
        catch (Exception ex)
        {
            EventLogHelper.Entry(string.Format("{2}: PelroTec Webservice : Error {0} {1}", ex.Message, xml, _mapId)
                , System.Diagnostics.EventLogEntryType.Error);
            return string.Format("PelroTec Webservice : Error {0}", ex.Message);
        }
    }

    [WebMethod(Description="Runs specified map against the data contained in the dataset xml string.")]
    public string RunMapWithInfoPath( string mapId, string xml )
    {
        try
        {
            _mapId = mapId;
            _ds = new DataSet();
            // The table built from the InfoPath XML is the dataset's only table, so it is the
            // Tables[0] that RunMap runs against.
            _ds.Tables.Add(RoutineHelper.FillTableFromXML(xml));
            return this.ValidateAndRun();
        }
        catch (Exception ex)
        {
            EventLogHelper.Entry(string.Format("{2}: PelroTec Webservice : Error {0} {1}", ex.Message, xml, _mapId)
                , EventLogEntryType.Error);
            return "PelroTec Webservice : Error " + ex.Message;
        }
    }

    [WebMethod(Description="Runs specified map against the data contained in the dataset xml string. Discontinued: For backward compatibility only!"
        )]
    public string RunMapInfoPath( string mapID, string interID, string xml )
    {
        try
        {
            _mapId = mapID;
            _ds = new DataSet();
            _ds.Tables.Add(RoutineHelper.FillTableFromXML(xml));
            return this.ValidateAndRun();
        }
        catch (Exception ex)
        {
            EventLogHelper.Entry(string.Format("{2}: PelroTec Webservice : Error {0} {1}", ex.Message, xml, _mapId)
                , EventLogEntryType.Error);
            return "PelroTec Webservice : Error " + ex.Message;
        }
    }

    [WebMethod(Description="Test User")]
    public string TestCurrentUser()
    {
        // Shows which identity the service sees, chosen by the UseHTTPCaller setting in GetUser.
        return GetUser();
    }

    // run maps for and entity
    [WebMethod(Description="Runs the maps assigned to this Dynamics CRM Entity")]
    public string RunMapCrmEntity( string crmEntityXml, string realTimeDataSourceId, string eventType )
    {
        string returnValue = string.Empty;


        try
        {
            string error;
            // CreateSession reports failure only through _intialized and the error text, which is
            // returned to the caller unchanged.
            CreateSession(out error);
            if (!_intialized)
            {
                return error;
            }

            // wait for other threads to complete
            AcquireBusy();

            _ds = new DataSet();
            StringReader dataXml = new StringReader(crmEntityXml);
            // XmlReadMode.ReadSchema takes the inline schema from the entity XML, so column types
            // come from the caller's schema.
            _ds.ReadXml(dataXml, XmlReadMode.ReadSchema);
            _withDataTable = true;

            RealTimeDataSourceBase dsb = EntityBase.Get<RealTimeDataSourceBase>(new Guid(realTimeDataSourceId));

            // Any eventType other than exactly Create, Update or Delete (the comparisons are
            // case-sensitive) leaves evType at 0, which is passed on unchanged.
            int evType = 0;
            if ( eventType == "Create" )
            {
                evType = (int)RealTimeDataSourceEventType.Create;
            }
            if ( eventType == "Update" )
            {
                evType = (int)RealTimeDataSourceEventType.Update;
            }
            if (eventType == "Delete")
            {
                evType = (int)RealTimeDataSourceEventType.Delete;
            }

            // The CRM path passes an empty intercompany id, where the GP method passes the
            // caller's value.
            RealTimeThread realTimeThread = new RealTimeThread(dsb, _ds, evType, string.Empty);

            // start thread
            Thread t = new Thread(realTimeThread.Process);
            // The thread is started but not joined, so the flag is released and the empty
            // returnValue returned before the maps finish; their outcome never reaches the caller.
            t.Start();

            _isBusy = false;
        }
        catch (Exception ex)
        {
            // Clearing the flag here too keeps a failed parse or Guid conversion from leaving
            // later callers waiting forever in AcquireBusy or CreateSession.
            _isBusy = false;

            EventLogHelper.Entry(string.Format("{2}: PelroTec Webservice : Error {0} {1}", ex.Message, crmEntityXml, _mapId)
                , System.Diagnostics.EventLogEntryType.Error);
            return "PelroTec Webservice : Error " + ex.Message;
        }
        return returnValue;
    }

    // run maps for a ms gp real time data source
    [WebMethod(Description = "Runs the maps assigned to this Dynamics GP Real Time Data Source")]
    public string RunMapMsGpRealTime(string msGpRealTimeDataSourceId, string tableName, string xmlData, 
        int eventType, string intercompanyid )
    {
        string realTimeDataSourceDescription = string.Empty;
        string realTimeDataSourceTechnicalName = string.Empty;

        try
        {
            string error;
            CreateSession(out error);

            // wait for other threads to complete
            AcquireBusy();

            _ds = new DataSet();

            using (StringReader dataXml = new StringReader(xmlData))
            {
                _ds.ReadXml(dataXml);
            }
            // This check comes after the flag is taken and the XML read, so it must release
            // _isBusy itself before returning; the caller gets a fixed message, not
            // CreateSession's error text.
            if (!_intialized)
            {
                _isBusy = false;
                return "PelroTec Webservice : Could not connect to PelroTec database.";
            }

            _withDataTable = true;

            // Trim drops spaces around the id before new Guid parses it; a malformed id throws and
            // ends in the catch below.
            RealTimeDataSourceBase dsb = EntityBase.Get<RealTimeDataSourceBase>(new Guid(msGpRealTimeDataSourceId.Trim()));

            if (dsb == null)
            {
                EventLogHelper.Entry(string.Format("{1}: PelroTec Webservice : The realtime datasource for {0} is missing.", tableName, _mapId),
                    EventLogEntryType.Error);
                _isBusy = false;
                return string.Format("PelroTec Webservice : The realtime datasource for {0} is missing.", 
                    tableName);
            }

            // Declared outside the try so the catch message can name the data source; they stay
            // empty if the failure comes before this point.
            realTimeDataSourceDescription = dsb.EntityDescription;
            realTimeDataSourceTechnicalName = dsb.EntityTechnicalName;

            RealTimeThread realTimeThread = new RealTimeThread(dsb, _ds, eventType, intercompanyid);

            // start thread
            Thread t = new Thread(realTimeThread.Process);
            t.Start();

            _isBusy = false;
        }
        catch (Exception ex)
        {
            _isBusy = false;

            EventLogHelper.Entry(string.Format("{2}: PelroTec Webservice : Error in realtime data source {0} ({1}).", realTimeDataSourceDescription, realTimeDataSourceTechnicalName, _mapId)
                + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error);

            return "PelroTec Webservice : Error " + ex.Message;
        }

        // Returned as soon as the thread has started, not when its maps have run.
        return "PelroTec Webservice : Real Time Data Source run complete.";
    }

    #region Private Methods

    private string GetUser()
    {

        // GetValues gives null when the key is absent, hence the check; only the first value is
        // compared, case-insensitively, so "True" returns the caller's name and an absent key the
        // process's Windows account.
        string[] s = ConfigurationManager.AppSettings.GetValues("UseHTTPCaller");
        if( s != null && s[0].ToLower()== "true")
        {
            return User.Identity.Name;
        }
        return WindowsIdentity.GetCurrent().Name;
    }

    #endregion

    /// <summary>
    /// Static, so one successful CreateSession serves every later request in the app domain; each
    /// failed attempt sets it back to false.
    /// </summary>
    private static bool _intialized = false;
    [ThreadStatic]
    private static string _mapId = string.Empty;
    private DataSet _ds = null;
    /// <summary>
    /// Only ever set to true in this class, so RunMap also requires _ds to be non-null before
    /// running against a table.
    /// </summary>
    private static bool _withDataTable;
    /// <summary>
    /// Written under _busyLock only in AcquireBusy; the other writes and CreateSession's wait loop
    /// use it without the lock.
    /// </summary>
    private static bool _isBusy = false;
    private static readonly object _busyLock = new object();

    /// <summary>
    /// Test-and-set under the lock, sleeping a second outside it between tries so the holder can
    /// clear the flag; there is no timeout.
    /// </summary>
    private static void AcquireBusy()
    {
        while (true)
        {
            lock (_busyLock)
            {
                if (!_isBusy)
                {
                    _isBusy = true;
                    return;
                }
            }
            Thread.Sleep(1000);
        }
    }

    private static void CreateSession(out string error)
    {
        // wait for other threads to complete
        while (_isBusy)
        {
            Thread.Sleep(1000);
        }

        // check if session already created
        if ( _intialized )
        {
            // the session is already defined.
            error = string.Empty;
            return;
        }

        try
        {
            string configurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

            // add the static values to access the databases
            AppConfigHelper ach = new AppConfigHelper(configurationFile);
            try
            {
                ach.SetSetupStaticValues();
            }
            catch 
            {
                // The original exception is dropped; this message then reaches the outer catch and
                // is reported as "could not be loaded".
                throw new Exception("Invalid configuration settings. Please run the configuration tool.");
            }

            // Strips the file name and appends "bin", e.g. C:\site\web.config becomes C:\site\bin,
            // compared case-insensitively with ScEngineLocation; if the ordinal search finds no
            // lower-case "web.config", IndexOf gives -1 and Substring throws into the catch below.
            configurationFile = configurationFile.Substring(0, configurationFile.IndexOf("web.config", StringComparison.Ordinal));
            configurationFile = configurationFile + "bin";
            if (ConfigurationManager.AppSettings["ScEngineLocation"].ToLower() != configurationFile.ToLower())
            {
                throw new Exception("Please run the PelroTec configuration tool for this instance before calling the service.");
            }


            // Any of the four values empty stops initialization without an exception; the error is
            // logged and returned.
            string sqlServer = ach.GetEncryptedValue("SqlServer");
            string dbName = ach.GetEncryptedValue("ScDatabaseName");
            string user = ach.GetEncryptedValue("ScUserName");
            string password = ach.GetEncryptedValue("ScUserPassword");

            if (string.IsNullOrEmpty(sqlServer) || string.IsNullOrEmpty(dbName) || string.IsNullOrEmpty(user) ||
                string.IsNullOrEmpty(password))
            {
                EventLogHelper.Entry(_mapId + ": PelroTec Webservice : The PelroTec SQL server, database name, " +
                    "username or password is missing in the web.config", EventLogEntryType.Error);
                _intialized = false;
                error = ": PelroTec Webservice : The PelroTec SQL server, database name, " +
                        "username or password is missing in the web.config";
                return;
            }

            // Checked after SetSetupStaticValues has run above.
            if (string.IsNullOrEmpty(Setup.SetupConnectorPath))
            {
                EventLogHelper.Entry(_mapId + ": PelroTec Webservice : The connector path is missing from the web.config"
                    , EventLogEntryType.Error);
                _intialized = false;
                error = "PelroTec Webservice : The connector path is missing from the web.config";
                return;
            }

            if (_intialized == false)
            {
                // Raised while the engine session is created so concurrent CreateSession callers
                // wait in the loop above; both the normal path and the catch clear it again.
                _isBusy = true;

                string connStr = string.Format(
                    "data source={0};initial catalog={1};User={2};Password={3};packet size=4096"
                    , sqlServer, dbName, user, password);

                lanleRa.PelroTec.Engine.Setup.CreateSession(Setup.SetupConnectorPath, connStr);

                lanleRa.PelroTec.Engine.Setup.CommonUi = lanleRa.PelroTec.Common.CommonUiProperties.UiType.Ignored;

                // Registers this process with the engine as a running RealTimeService server.
                RunningServers.CreateUpdateServerRecord(lanleRa.PelroTec.Engine.RunningServers.
                    ServerTypes.RealTimeService);

                _isBusy = false;
            }
        }
        catch(Exception ex)
        {
            _isBusy = false;

            EventLogHelper.Entry(string.Format("{2}: PelroTec could not be loaded: {0}{1}" 
                , System.Environment.NewLine, ex.Message, _mapId)
                , System.Diagnostics.EventLogEntryType.Error);
            _intialized = false;
            error = string.Format("PelroTec could not be loaded: {0}{1}", System.Environment.NewLine, ex.Message);
            return;
        }
        // Reached only when the try finishes without an early return, each of which leaves
        // _intialized false.
        _intialized = true;
        error = string.Empty;
    }

    private string RunMap()
    {
        string error;
        CreateSession(out error);
        if(_intialized==false)
        {
            return error;
        }

        Map m;

        try
        {
            m = Map.Get(_mapId, Map.SecurityCheck.None, false, Map.MapRunType.WebService);
        }
        catch (PelroTecException ex)
        {
            EventLogHelper.Entry(_mapId + ": " +  ex.Message, EventLogEntryType.Error);
            return "PelroTec Webservice: " + ex.Message;
        }
        catch (Exception ex)
        {
            EventLogHelper.Entry(_mapId + ": " + ex.Message, EventLogEntryType.Error);
            // Other exceptions return the generic text of message 21 to the caller, while the
            // detail goes only to the event log.
            return "PelroTec Webservice: " + MessageHelper.GetMessage(21);
        }

        if (m == null)
        {
            EventLogHelper.Entry(String.Format("Map: {0} does not exist."
                , _mapId)
                , EventLogEntryType.Error);
            return String.Format("PelroTec Webservice: Map: {0} does not exist."
                                 , _mapId);
        }

        bool success;
        string allErrors = String.Empty;

        if (_withDataTable && (_ds != null))
        {
            // The using disposes the destination once its Success, LastError and AllErrors have
            // been copied out.
            using (lanleRa.PelroTec.Engine.DestinationBase destination = m.Run(_ds.Tables[0]))
            {
                success = destination.Success;
                error = destination.LastError;
                allErrors = destination.AllErrors;
            }
        }
        else
        {
            using (lanleRa.PelroTec.Engine.DestinationBase destination = m.Run())
            {
                success = destination.Success;
                error = destination.LastError;
                allErrors = destination.AllErrors;
            }
        }

        if (success)
        {
            // A success is logged only when the map has LogDebugWebservice set; the caller always
            // gets the success text.
            if ( m.LogDebugWebservice )
            {
                EventLogHelper.Entry(string.Format("PelroTec Webservice : The pelrotec map : {0} has completed successfully.", 
                    _mapId),
                    EventLogEntryType.SuccessAudit);					
            }
            return string.Format("PelroTec Webservice : The pelrotec map : {0} has completed successfully."
                , _mapId);
        }
        else
        {
            // The log gets only LastError, while the caller receives AllErrors after the failure
            // line.
            EventLogHelper.Entry(string.Format("{0} : {1}", _mapId, error), EventLogEntryType.Error);
            return string.Format("{0} : The map failed.{1}{2}", _mapId , Environment.NewLine, allErrors);
        }
    }

    private string ValidateAndRun()
    {
        // The dataset is checked before the map id, so an empty dataset is reported even when the
        // id is also missing.
        if (_ds == null || _ds.Tables.Count == 0)
        {
            EventLogHelper.Entry(_mapId + ": PelroTec Webservice : Data could not be validated"
                , EventLogEntryType.Error);
            return "PelroTec Webservice : Data could not be validated";
        }

        if (string.IsNullOrEmpty(_mapId))
        {
            EventLogHelper.Entry(_mapId + ": PelroTec Webservice : The map id was not passed in."
                , EventLogEntryType.Error);
            return "PelroTec Webservice : The map id was not passed in.";
        }

        // Setting the flag makes RunMap run the map against _ds.Tables[0] rather than its own
        // source.
        _withDataTable = true;
        return this.RunMap();

    }
}
