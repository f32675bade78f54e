/*
 * Runs a Windows service's background work on System.Timers.Timer ticks. A one-minute scheduler
 * starts due schedules on background threads. A folder timer registers watchers for real-time
 * folder maps. Further timers clean up run logs, change data and web-service logs and send a daily
 * security-log email. Every handler except the scheduler first waits while a session rebuild is
 * running or pending, then calls CheckSessionFactory. That call rebuilds the database session when
 * it has expired or the setup changed, but only while no busy flag is set and no scheduled thread
 * is tracked.
 */
using lanleRa.PelroTec.Engine;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.IO;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.WindowsService
{
    /// <summary>
    /// Elapsed handlers of System.Timers.Timer run on thread-pool threads, so the handlers below
    /// can run at the same time as each other. That is why each one publishes a busy flag that
    /// CheckSessionFactory reads before tearing the session down.
    /// </summary>
    public class PelroTecService : ServiceBase
    {
        /// <summary>
        /// Set to the machine name by CreateScheduleServer and DeactivateScheduleServer; the
        /// scheduler keeps running only while an active ScheduleServer row with this id exists.
        /// </summary>
        private string _serverName;
        /// <summary>
        /// Keeps a reference to each watcher created by RegisterFolderRealTimeMaps, one per folder
        /// map registered during the life of the service.
        /// </summary>
        private readonly List<LanleraFileWatcher> _lanleraFileWatchers = new List<LanleraFileWatcher>();
        /// <summary>
        /// Set while scheduleTimer_Elapsed launches schedules (the lock on _activeScheduledMaps keeps
        /// ticks from overlapping); OnStop reads it to report that a map was running when the
        /// service stopped.
        /// </summary>
        private bool _isBusySchedule;
        /// <summary>
        /// Overlap guard for a folder registration pass; CheckSessionFactory also counts it as
        /// running work that blocks a rebuild.
        /// </summary>
        private bool _isBusyFolder;
        /// <summary>
        /// Each maintenance timer gets its interval in minutes from a setup value in OnStart; only
        /// the scheduler timer uses a fixed one-minute interval.
        /// </summary>
        private readonly System.Timers.Timer _logMaintenanceTimer = new System.Timers.Timer();
        private readonly System.Timers.Timer _scheduleTimer = new System.Timers.Timer();
        private readonly System.Timers.Timer _changeMaintenanceTimer = new System.Timers.Timer();
        private readonly System.Timers.Timer _webServiceLogMaintenanceTimer = new System.Timers.Timer();
        private readonly System.Timers.Timer _webServiceSecurityEmailTimer = new System.Timers.Timer();
        private readonly System.Timers.Timer _folderRealTimer = new System.Timers.Timer(); // add for real time folders
        /// <summary>
        /// Time the current session was built; CheckSessionFactory keeps the session until
        /// FactoryRefreshInterval minutes after this.
        /// </summary>
        private DateTime _sessionCreatedTime;
        /// <summary>
        /// One entry per thread started by the scheduler, holding its schedule id and start time.
        /// It is used to skip schedules already running, to abort threads past the time-out, to cap
        /// concurrency and to block a session rebuild while any entry remains.
        /// </summary>
        private readonly IList<ScheduledMap> _activeScheduledMaps = new List<ScheduledMap>();
        /// <summary>
        /// Cached copy of WebServiceSecurity record 1, loaded by RefreshWebServiceSettings and
        /// reloaded when the stored ModifiedDate differs.
        /// </summary>
        private WebServiceSecurity _webServiceSecurity;
        /// <summary>
        /// Cached logging settings rows, searched by ProcessName in ProcessWebServiceLogRemovals.
        /// </summary>
        private IList<WebServiceLoggingSettings> _webServiceLoggingSettings;
        /// <summary>
        /// Per-handler busy flags; while any is true, CheckSessionFactory defers a rebuild instead
        /// of closing the session under running work.
        /// </summary>
        private bool _isBusyChangeMaintenance;
        private bool _isBusyFolderRealtime;
        private bool _isBusyLogMaintenance;
        private bool _isBusyWebSecurityEmail;
        private bool _isBusyWebLogMaintenance;
        /// <summary>
        /// _refreshingFactory is true while CheckSessionFactory rebuilds the session.
        /// _refreshRequired is set when a rebuild is due but blocked by running work. While either
        /// is set, every timer handler except the scheduler sleeps in 100 ms steps before starting.
        /// </summary>
        private bool _refreshingFactory;
        private bool _refreshRequired;
        private readonly object _refreshLock = new object();


        public PelroTecService()
        {
            // No database work happens here; the session and timers are set up in OnStart.
            InitializeComponent();
            _isBusyChangeMaintenance = false;
            _isBusyFolderRealtime = false;
            _isBusyLogMaintenance = false;
            _isBusyWebSecurityEmail = false;
            _isBusyWebLogMaintenance = false;
            _refreshingFactory = false;
            _refreshRequired = false;
        }

        /// <summary>
        /// Processes each ChangeDataSourceMaintenance record that asks for any removal. Processed
        /// and unprocessed change cleanup runs through every map using that data source type, and
        /// change-table cleanup runs through a new data source instance. Each record's LastRunDate
        /// is saved after its steps.
        /// </summary>
        private void changeMaintenance_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Waits out a running or pending session rebuild so the queries below use a live
            // session; this blocks the pool thread until both flags clear.
            while ((_refreshingFactory || _refreshRequired))
            {
                Thread.Sleep(100);
            }

            // True when the session is still within its refresh interval and the setup is
            // unchanged, or after a successful rebuild. False when a rebuild is running, is
            // blocked by other work or failed, and then this tick does nothing.
            if (!CheckSessionFactory(false)) return;

            // Set only after the session check, so this handler's own flag never blocks the
            // rebuild it has just asked for.
            _isBusyChangeMaintenance = true;

            try
            {
            Engine.Setup.CreateDebugLogEntry("Commencing change data source maintenance.");

            // Records with none of the three flags set are never loaded, so they get no
            // LastRunDate either.
            var queryString = "from ChangeDataSourceMaintenance where RemoveProcessed = 1 or RemoveTables = 1 or RemoveUnProcessed = 1";

            var changeMaintenance = EntityBase.GetByQuery<ChangeDataSourceMaintenance>(queryString);

            if (changeMaintenance.Count == 0)
            {
                Engine.Setup.CreateDebugLogEntry("No change data sources found for maintenance");
                Engine.Setup.CreateDebugLogEntry("Completed change data source maintenance.");
                _isBusyChangeMaintenance = false;
                return;
            }

            if (changeMaintenance.Count > 0)
            {
                Engine.Setup.CreateDebugLogEntry(string.Format("Found {0} change data source types for processing", changeMaintenance.Count));

                foreach (var itemRecord in changeMaintenance)
                {
                    Engine.Setup.CreateDebugLogEntry(string.Format("Processing change maintenance for {0}", itemRecord.ChangeDataSourceType));

                    if (itemRecord.RemoveProcessed)
                    {
                        Engine.Setup.CreateDebugLogEntry(string.Format("Processing remove processed for {0}", itemRecord.ChangeDataSourceType));

                        // Single quotes in the stored type name are doubled to keep the HQL string
                        // literal closed; a name O'X becomes 'O''X'.
                        var maps = EntityBase.GetByQuery<Engine.Map>(string.Format("from Map where DataSourceType = '{0}'", (itemRecord.ChangeDataSourceType ?? string.Empty).Replace("'", "''"))).ToList();

                        if (maps.Count > 0)
                        {
                            foreach (var abstractMap in maps)
                            {
                                // The cast assumes each map's data source derives from
                                // ChangeDataSourceBase. A failed cast or a maintenance error is
                                // caught per map and logged at Information level, so the remaining
                                // maps still run.
                                try
                                {
                                    ((ChangeDataSourceBase)(abstractMap.DataSource)).HandleProcessedChangesMaintenance(itemRecord.RemoveProcessedDays);
                                }
                                catch (Exception ex)
                                {
                                    EventLogHelper.Entry("Failed to process change maintenance for " + abstractMap.DataSourceType + " : " + ex.Message, EventLogEntryType.Information);
                                }

                            }
                        }
                    }

                    // Independent of RemoveProcessed: a record with both flags runs the processed
                    // pass first and then this pass over the same maps.
                    if (itemRecord.RemoveUnProcessed)
                    {
                        Engine.Setup.CreateDebugLogEntry(string.Format("Processing remove un-processed for {0}", itemRecord.ChangeDataSourceType));

                        var maps = EntityBase.GetByQuery<Engine.Map>(string.Format("from Map where DataSourceType = '{0}'", (itemRecord.ChangeDataSourceType ?? string.Empty).Replace("'", "''"))).ToList();

                        if (maps.Count > 0)
                        {
                            foreach (var abstractMap in maps)
                            {
                                try
                                {
                                    ((ChangeDataSourceBase)(abstractMap.DataSource)).HandleUnProcessedChangesMaintenance(itemRecord.RemoveProcessedDays);
                                }
                                catch (Exception ex)
                                {
                                    EventLogHelper.Entry("Failed to process change maintenance for " + abstractMap.DataSourceType + " : " + ex.Message, EventLogEntryType.Information);
                                }

                            }
                        }
                    }

                    if (itemRecord.RemoveTables)
                    {
                        Engine.Setup.CreateDebugLogEntry(string.Format("Processing remove tables for {0}", itemRecord.ChangeDataSourceType));

                        // Builds the data source by reflection from the stored type name.
                        // Type.GetType resolves a name without an assembly only from the calling
                        // assembly or mscorlib. Errors here are not caught inside the loop, so
                        // they end the whole pass.
                        var dataSource = (ChangeDataSourceBase)Activator.CreateInstance(Type.GetType(itemRecord.ChangeDataSourceType));

                        dataSource.HandleChangeTableMaintenance();
                    }

                    // Stamped only after every step for the record has finished; an exception from
                    // the table step leaves it unstamped.
                    itemRecord.LastRunDate = DateTime.Now;
                    itemRecord.Save();

                    Engine.Setup.CreateDebugLogEntry(string.Format("Completed change maintenance for {0}", itemRecord.ChangeDataSourceType));
                }
            }

            changeMaintenance.Clear();
            changeMaintenance = null;

            Engine.Setup.CreateDebugLogEntry("Completed change data source maintenance.");
            }
            finally
            {
                _isBusyChangeMaintenance = false;
            }
        }

        /// <summary>
        /// Trims run logs by one of two setup policies. LogKeepAmount keeps the newest N runs per
        /// map; otherwise LogKeepDays removes runs older than that many days. When both are zero
        /// nothing is deleted. Event-log rows are purged in either branch.
        /// </summary>
        private void onLogMaintenance_ElapsedTime(object sender, System.Timers.ElapsedEventArgs e)
        {
            while ((_refreshingFactory || _refreshRequired))
            {
                Thread.Sleep(100);
            }

            if (!CheckSessionFactory(false)) return;

            _isBusyLogMaintenance = true;

            Engine.Setup.CreateDebugLogEntry("Commencing log maintenance.");

            // Keep log amount from individual maps.

            try
            {
                // LogKeepAmount takes precedence whenever it is non-zero, even if LogKeepDays is
                // also set.
                if (Engine.Setup.Instance.LogKeepAmount != 0)
                {
                    // The raw SQL returns one MapId per row, and each is read as a string in the
                    // loop below.
                    var mapIdResults = EntityBase.ReturnSQLResults("select distinct MapId from LogMaster");

                    foreach (string mapId in mapIdResults)
                    {
                        // Get list of log entries.

                        var mapLogList = EntityBase.GetByQuery<LogMaster>("from LogMaster where MapId = '" + (mapId ?? string.Empty).Replace("'", "''") + "'").OrderByDescending(c => c.RunNumber).ToList();

                        // The list is sorted newest run first, so indexes from LogKeepAmount
                        // upward are the oldest runs. With LogKeepAmount 5 and runs numbered 1 to
                        // 8, indexes 5, 6 and 7 hold runs 3, 2 and 1, and those are deleted.
                        if (mapLogList.Count > Engine.Setup.Instance.LogKeepAmount)
                        {
                            Engine.Setup.CreateDebugLogEntry(String.Format("Clearing map logs for map id '{0}'", mapId));

                            // Delete off logs.

                            for (var log = Engine.Setup.Instance.LogKeepAmount; log < mapLogList.Count; log++)
                            {
                                mapLogList[log].Delete();
                            }
                        }

                        mapLogList.Clear();
                        mapLogList = null;

                        Engine.Setup.CreateDebugLogEntry(String.Format("Cleared map logs for map id '{0}'", mapId));
                    }

                    mapIdResults.Clear();
                    mapIdResults = null;

                    // In this branch event-log rows are removed after a fixed 30 days; on SQL
                    // Server, GETDATE() minus a number subtracts that many days.
                    EntityBase.ExecuteSQLQuery("Delete from LogEventLog where EventDateTime <  (GETDATE() - 30)");

                    // Forces a collection after the loaded log lists are released, since a pass
                    // can load many entities.
                    GC.Collect();
                }
                else if (Engine.Setup.Instance.LogKeepDays != 0)
                {
                    // dateadd and getdate pass through to SQL Server. With LogKeepDays 14, every
                    // run dated before this moment 14 days ago is loaded and then deleted one at a
                    // time.
                    var masterLogList = EntityBase.GetByQuery<LogMaster>(String.Format("from LogMaster where RunDate < dateadd(day, -{0},getdate())", SessionFactory.GetSetup().LogKeepDays)).ToList();

                    Engine.Setup.CreateDebugLogEntry(String.Format("Found {0} logs older than {1} days to clear", masterLogList.Count, SessionFactory.GetSetup().LogKeepDays));

                    foreach (var logMaster in masterLogList)
                    {
                        logMaster.Delete();
                    }

                    masterLogList.Clear();
                    masterLogList = null;

                    // Event-log rows use the same day count as the run logs in this branch.
                    EntityBase.ExecuteSQLQuery(String.Format("Delete from LogEventLog where EventDateTime <  (GETDATE() - {0})", Engine.Setup.Instance.LogKeepDays));

                    GC.Collect();

                    Engine.Setup.CreateDebugLogEntry(String.Format("Completed clearing logs older than {0} days", SessionFactory.GetSetup().LogKeepDays));
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the whole pass; the busy flag is still cleared so a pending
                // session rebuild is not held up.
                Engine.Setup.CreateDebugLogEntry(String.Format("Error running PelroTec log maintenance : {0}", ex.Message));
                EventLogHelper.Entry("Error running PelroTec log maintenance : " + ex.Message, EventLogEntryType.Error);

                _isBusyLogMaintenance = false;

                return;
            }

            _isBusyLogMaintenance = false;

        }

        // add for real time folders
        private void folderRealTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Retries folder registration on every tick, so folder maps added later, or whose
            // folder was unreachable before, get registered. It waits out a session rebuild first,
            // like the other handlers.
            while ((_refreshingFactory || _refreshRequired))
            {
                Thread.Sleep(100);
            }

            if (!CheckSessionFactory(false)) return;

            _isBusyFolderRealtime = true;

            // Returns when a registration pass from an earlier tick is still running, since timer
            // ticks can overlap.
            if (this._isBusyFolder) return;

            _isBusyFolder = true;

            try
            {
                // RegisterFolderRealTimeMaps catches its own errors around the map loop, so this
                // catch only sees failures outside that block.
                RegisterFolderRealTimeMaps();
            }
            catch (Exception ex)
            {
                Engine.Setup.CreateDebugLogEntry("Failed to register real-time map registration: " + ex.Message);
            }
            finally
            {
                _isBusyFolder = false;
                _isBusyFolderRealtime = false;
            }
        }
        // end real time folders

        private void webServiceSecurityEmailTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Sends the web-service security log for the last 24 hours when EmailSecurityLogs is
            // on and the tick falls in a 15-minute window after SecurityLogEmailTime. It first
            // waits out a session rebuild.
            while ((_refreshingFactory || _refreshRequired))
            {
                Thread.Sleep(100);
            }

            if (!CheckSessionFactory(false)) return;

            Engine.Setup.CreateDebugLogEntry("Commencing Web Service Security Email.");
            _isBusyWebSecurityEmail = true;

            // Reloads the cached security settings if they changed; a failed read skips this tick.
            if (!CheckWebSecurityChanges())
            {
                _isBusyWebSecurityEmail = false;
                return;
            }

            if (_webServiceSecurity == null)
            {
                _isBusyWebSecurityEmail = false;
                return;
            }

            if (!_webServiceSecurity.EmailSecurityLogs)
            {
                _isBusyWebSecurityEmail = false;
                return;
            }

            // The time of day must be no earlier than SecurityLogEmailTime and no more than 15
            // minutes past it. With 08:00, ticks from 08:00 to 08:15 pass, while 07:59 and 08:16
            // fail. The date of the last send must also differ from today's
            // date. A tick lands in the window only if WebSecurityEmailInterval is 15 minutes or
            // less.
            if (DateTime.Now.TimeOfDay >= _webServiceSecurity.SecurityLogEmailTime.TimeOfDay && DateTime.Now.AddMinutes(-15).TimeOfDay <= _webServiceSecurity.SecurityLogEmailTime.TimeOfDay && !(DateTime.Now.Year == _webServiceSecurity.LastSecurityLogEmailDate.Year && DateTime.Now.Month == _webServiceSecurity.LastSecurityLogEmailDate.Month && DateTime.Now.Day == _webServiceSecurity.LastSecurityLogEmailDate.Day))
            {
                // updated last send date
                _webServiceSecurity.LastSecurityLogEmailDate = DateTime.Now;
                // Saved before the query and send, so the date is recorded even when the email
                // later fails.
                _webServiceSecurity.Save();

                // sending
                try
                {
                    var queryString = "from WebServiceSecurityLog where EventDate > convert(datetime,'{0}')";

                    // Covers events after this same time yesterday; the yyyyMMdd HH:mm:ss text is
                    // a form that SQL Server's convert to datetime reads.
                    var securityLogs = EntityBase.GetByQuery<WebServiceSecurityLog>(string.Format(queryString, DateTime.Now.AddDays(-1).ToString("yyyyMMdd HH:mm:ss")));

                    var log = new StringBuilder();

                    foreach (var itemRecord in securityLogs)
                    {
                        // One line per event: date, client host, user and rejection reason. With
                        // no events the email is still sent, with an empty body.
                        log.AppendFormat("{0} : Client ({1}) : User ({2}) : {3}{4}", itemRecord.EventDate, itemRecord.ClientHost, itemRecord.UserName, itemRecord.RejectionReason, Environment.NewLine);
                    }

                    try
                    {
                        using (var eMail = new System.Net.Mail.MailMessage())
                        {
                            eMail.From = new System.Net.Mail.MailAddress(_webServiceSecurity.SecurityFromEmailAddress);

                            // Recipients separated by semicolons are split and blanks dropped, so
                            // "a@x;b@y;" gives two recipients. An address MailAddress rejects
                            // throws into the catch below, and then no email is sent.
                            if (_webServiceSecurity.SecurityToEmailAddress.Contains(";"))
                            {
                                // To list
                                foreach (var toAddress in _webServiceSecurity.SecurityToEmailAddress.Split(';'))
                                {
                                    if (!string.IsNullOrEmpty(toAddress))
                                    {
                                        eMail.To.Add(new System.Net.Mail.MailAddress(toAddress));
                                    }
                                }

                            }
                            else
                            {
                                eMail.To.Add(new System.Net.Mail.MailAddress(_webServiceSecurity.SecurityToEmailAddress));
                            }

                            eMail.Subject = _webServiceSecurity.SecurityEmailSubject;
                            eMail.Body = log.ToString();
                            EmailHelper.SendEmail(eMail);
                            _isBusyWebSecurityEmail = false;

                        }
                    }
                    catch (Exception ex)
                    {
                        // Address and send failures go only to the event log; the outer catch
                        // covers the log query.
                        EventLogHelper.Entry(String.Format("Failed to send web service security log email : {0}", ex.Message), EventLogEntryType.Error);

                        _isBusyWebSecurityEmail = false;

                        return;
                    }
                }
                catch (Exception ex)
                {
                    Engine.Setup.CreateDebugLogEntry(String.Format("Error running Web Service Security Email : {0}", ex.Message));
                    EventLogHelper.Entry("Error running Web Service Security Email : " + ex.Message, EventLogEntryType.Error);

                }
            }

            _isBusyWebSecurityEmail = false;

        }

        /// <summary>
        /// Deletes old security-log rows when AutoClearSecurityLogs is on. It then runs activity
        /// and request log cleanup for each web-service method whose logging flag is set. It first
        /// waits out a session rebuild.
        /// </summary>
        private void webServiceLogMaintenanceTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            while ((_refreshingFactory || _refreshRequired))
            {
                Thread.Sleep(100);
            }

            if (!CheckSessionFactory(false)) return;

            _isBusyWebLogMaintenance = true;

            Engine.Setup.CreateDebugLogEntry("Commencing Web Service Log Maintenance.");

            if (!CheckWebSecurityChanges())
            {
                _isBusyWebLogMaintenance = false;
                return;
            }

            if (_webServiceSecurity == null)
            {
                _isBusyWebLogMaintenance = false;
                return;
            }

            #region Log Removal

            // If auto clear set maintain logs

            if (_webServiceSecurity.AutoClearSecurityLogs)
            {
                int days;

                // A zero day count is treated as one. With ClearSecurityLogDays 0 on the 10th,
                // rows dated before midnight at the start of the 9th are removed.
                if (_webServiceSecurity.ClearSecurityLogDays == 0)
                {
                    days = 1;
                }
                else
                {
                    days = _webServiceSecurity.ClearSecurityLogDays;
                }

                var queryString = "from WebServiceSecurityLog where EventDate < convert(datetime,'{0}')";
                // Only the date is formatted, so the cutoff is midnight at the start of that day;
                // with 7 days on the 10th, rows before the 3rd are removed.
                var deletionQuery = string.Format(queryString, DateTime.Now.AddDays(-days).ToString("yyyyMMdd"));

                try
                {
                    var securityRecords = EntityBase.GetByQuery<WebServiceSecurityLog>(deletionQuery);

                    // Rows are deleted one at a time, and a failed delete is ignored so the
                    // remaining rows are still removed.
                    foreach (var securityRecord in securityRecords)
                    {
                        try
                        {
                            securityRecord.Delete();
                        }
                        catch
                        {
                        }
                    }

                }
                catch (Exception ex)
                {
                    Engine.Setup.CreateDebugLogEntry(string.Format("Error retrieving Web Service Log Security: {0}", ex.Message));
                    EventLogHelper.Entry("Error retrieving Web Service Log Security : " + ex.Message, EventLogEntryType.Error);
                }
            }

            // Each method has an on/off flag and a logging type. The name passed is the
            // RequestName matched in the log tables, and it is also the settings row used unless
            // the type is Standard. ProcessWebServiceLogRemovals swallows its own errors, so this
            // catch sees little else.
            try
            {
                if (_webServiceSecurity.LogRunMap)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogRunMapType, "RunMap");
                }

                if (_webServiceSecurity.LogRunMapDataTable)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogRunMapDataTableType, "RunMapDataTable");
                }

                if (_webServiceSecurity.LogRunMapXml)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogRunMapXmlType, "RunMapXml");
                }

                if (_webServiceSecurity.LogRunMapInfoPath)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogRunMapInfoPathType, "RunMapInfoPath");
                }

                if (_webServiceSecurity.LogRunMapCrmRealtime)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogRunMapCrmRealtimeType, "RunMapCrmRealTime");
                }

                if (_webServiceSecurity.LogRunMapGpRealtime)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogRunMapGpRealtimeType, "RunMapMsGpRealTime");
                }

                if (_webServiceSecurity.LogRunMapSfRealtime)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogRunMapSfRealtimeType, "RunMapSalesForceRealTime");
                }

                if (_webServiceSecurity.LogGetMaps)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogGetMapsType, "GetMaps");
                }

                if (_webServiceSecurity.LogGetMapColumns)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogGetMapColumnsType, "GetMapColumns");
                }

                if (_webServiceSecurity.LogGetData)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogGetDataType, "GetData");
                }

                if (_webServiceSecurity.LogSaveProcessErrors)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogSaveProcessErrorsType, "SaveProcessErrors");
                }

                if (_webServiceSecurity.LogGetMapOutputXml)
                {
                    ProcessWebServiceLogRemovals(_webServiceSecurity.LogGetMapOutputXmlType, "GetMapOutputXml");
                }
            }
            catch (Exception ex)
            {
                Engine.Setup.CreateDebugLogEntry(string.Format("Error processing Web Service Log Security: {0}", ex.Message));
                EventLogHelper.Entry("Error processing Web Service Log Security : " + ex.Message, EventLogEntryType.Error);
            }

            #endregion

            _isBusyWebLogMaintenance = false;
        }

        /// <summary>
        /// Runs every minute. It prunes finished and timed-out threads and stops the service if
        /// this machine's schedule server row is no longer active. It then starts a background
        /// thread for each due, active schedule in NextRunDateTime order, up to ten per tick.
        /// </summary>
        private void scheduleTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A tick that overlaps one still holding the list returns at once.
            if (!Monitor.TryEnter(_activeScheduledMaps)) return;

            try
            {
            // Manage threads

            foreach (var threadItem in _activeScheduledMaps.Where(x => !x.Thread.IsAlive).ToList())
            {
                _activeScheduledMaps.Remove(threadItem);

                Engine.Setup.CreateDebugLogEntry(string.Format("Clearing inactive threads - Current count : {0}, mapId : {1}", _activeScheduledMaps.Count, threadItem.MapId), WriteToDebugLogHelper.DebugLogType.Saas);
            }

            // Threads running longer than WindowsServiceThreadTimeOut minutes are aborted. With 60
            // minutes, a thread started at 09:00 is aborted on the first tick after 10:00.
            // Thread.Abort raises ThreadAbortException inside the running schedule.
            foreach (var threadItem in _activeScheduledMaps.Where(x => x.StartDateTime.AddMinutes(Engine.Setup.WindowsServiceThreadTimeOut) < DateTime.Now).ToList())
            {
                Engine.Setup.CreateDebugLogEntry(string.Format("ONE OF THE THREADS IS ABORTING - Thread Start Time : {0}, mapId : {1} ", threadItem.StartDateTime, threadItem.MapId), WriteToDebugLogHelper.DebugLogType.Saas);
                threadItem.Thread.Abort();
                _activeScheduledMaps.Remove(threadItem);
            }

            // More than ten live threads skips the whole tick. This check and the per-tick count
            // in the loop are separate, so with exactly ten live threads up to ten more can still
            // start.
            if (_activeScheduledMaps.Count > 10)
            {
                Engine.Setup.CreateDebugLogEntry("Maximum number of threads reached:", WriteToDebugLogHelper.DebugLogType.Saas);
                return;
            }

            // Checked before the busy flag, so a deactivated server stops even while idle; quotes
            // in the machine name are doubled for the SQL literal.
            var server = EntityBase.ReturnSQLResults("Select * from ScheduleServer where ScheduleServerId = '" + (_serverName ?? string.Empty).Replace("'", "''") + "' and ServerActive = 1");

            if (server.Count == 0)
            {
                EventLogHelper.Entry(_serverName + "==" + server.Count, EventLogEntryType.Information);

                // ServiceBase.Stop ends the service through the service control manager, which
                // runs OnStop.
                Stop();

                return;
            }

            // The scheduler skips the tick instead of sleeping on the refresh flags. While
            // _refreshRequired is set, it is the only handler still reaching this call, so a
            // blocked rebuild is carried out from here once nothing is busy.
            if (!CheckSessionFactory(false)) return;

            _isBusySchedule = true;

            // Starts at 1, and the loop breaks once it passes 10, so at most ten threads start per
            // tick.
            var activeThreadCount = 1;

            // Get map schedules due.

            foreach (var scheduleMaster in EntityBase.GetByQuery<ScheduleMaster>(string.Format("from ScheduleMaster where Active = 1 and NextRunDateTime < getdate()")).OrderBy(x => x.NextRunDateTime))
            {
                // A schedule that is already on a tracked thread is never started twice.
                if (_activeScheduledMaps.Any(x => x.MapId == scheduleMaster.Id)) continue;

                if (activeThreadCount > 10) break;

                // Re-reads the schedule and starts it only when NextRunDateTime is unchanged since
                // the list query. A schedule whose next run moved in the meantime waits for a
                // later tick.
                var checkSchedule = EntityBase.Get<ScheduleMaster>(scheduleMaster.Id);

                if (checkSchedule.NextRunDateTime == scheduleMaster.NextRunDateTime)
                {
                    // A background thread does not keep the process alive; it runs Run on the
                    // schedule instance loaded by the list query.
                    var thread = new Thread(scheduleMaster.Run);
                    thread.IsBackground = true;
                    thread.Start();

                    _activeScheduledMaps.Add(new ScheduledMap { MapId = scheduleMaster.Id, Thread = thread, StartDateTime = DateTime.Now });

                    activeThreadCount++;
                }

                // A one-second pause follows every due schedule, started or not, so a tick with
                // twenty due schedules takes about twenty seconds.
                Thread.Sleep(1000);
            }
            }
            finally
            {
                _isBusySchedule = false;
                Monitor.Exit(_activeScheduledMaps);
            }
        }

        /// <summary>
        /// Refresh cached web service settings if out of date; return false if they could not be checked.
        /// </summary>
        /// <returns></returns>
        private bool CheckWebSecurityChanges()
        {
            try
            {
                // Record 1 is the single security settings row. The cache is reloaded on first use
                // and whenever ModifiedDate differs; edits that leave that date unchanged are not
                // picked up.
                var webSecurity = EntityBase.Get<WebServiceSecurity>(1);

                if (_webServiceSecurity != null)
                {
                    if (webSecurity.ModifiedDate != _webServiceSecurity.ModifiedDate)
                    {
                        RefreshWebServiceSettings();
                    }
                }
                else
                {
                    RefreshWebServiceSettings();
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure while reading or refreshing reports false, so callers skip their
                // work this tick.
                return false;
            }
        }

        /// <summary>
        /// Inserts or updates this machine's ScheduleServer row as active. OnStart calls it after
        /// enabling the timers, and the first scheduler tick comes a minute later, so the row
        /// exists by then.
        /// </summary>
        private void CreateScheduleServer()
        {
            _serverName = Environment.MachineName;

            var scheduleServer = EntityBase.Get<ScheduleServer>(_serverName);

            if (scheduleServer == null) scheduleServer = new ScheduleServer { Id = _serverName, ServerActive = true };

            scheduleServer.ServerActive = true;

            scheduleServer.Save();
        }

        /// <summary>
        /// Disable current serve in the schedule table.
        /// </summary>
        private void DeactivateScheduleServer()
        {

            // Reads the machine name again instead of relying on the field, so this works even if
            // OnStart never reached CreateScheduleServer.
            _serverName = Environment.MachineName;

            var scheduleServer = EntityBase.Get<ScheduleServer>(_serverName);

            // With no row for this machine there is nothing to deactivate.
            if (scheduleServer == null) return;

            scheduleServer.ServerActive = false;

            scheduleServer.Save();

        }

        /// <summary>
        /// Clear per file watcher for folder real-time maps.
        /// </summary>
        protected void DeregisterFolderRealTimeMaps()
        {
            // Folder maps are found by the data source type name stored on each Map row.
            var maps = EntityBase.GetByQuery<Engine.Map>(string.Format("from Map where DataSourceType = '{0}'", "lanleRa.PelroTec.Connectors.Generic.FolderDataSource")).ToList();

            foreach (var abstractMap in maps)
            {
                // Only folder data sources are deregistered and saved; every loaded map is
                // disposed either way.
                if (abstractMap.DataSource is FolderDataSourceBase)
                {
                    // add for real time folders
                    ((FolderDataSourceBase)(abstractMap.DataSource)).DeRegister();

                    abstractMap.Save();
                }

                abstractMap.Dispose();
            }

            maps.Clear();
            maps = null;
        }

        /// <summary>
        /// Builds the session first because every later step reads the database. A missing user or
        /// any failure stops the service.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                EventLogHelper.Entry("Starting lanleRa PelroTec Service", EventLogEntryType.Information);

                Engine.Setup.CommonUi = UiType.Service;

                // isStart true skips the freshness test and the teardown of an earlier session,
                // and builds the first session.
                CheckSessionFactory(true);

                // A null User stops the service before any timer starts; the message names the
                // Windows account the service runs under.
                if (SessionFactory.GetSetup().User == null)
                {
                    EventLogHelper.Entry(string.Format("PelroTec windows service : The user '{0}' is not a user in PelroTec. {1}Please add this user and restart the windows service.", System.Security.Principal.WindowsIdentity.GetCurrent().Name, Environment.NewLine), EventLogEntryType.Error);

                    Stop();

                    return;
                }

                EventLogHelper.Entry("lanleRa PelroTec Service started successfully", EventLogEntryType.Information);

                // Starts the refresh clock; CheckSessionFactory also sets it after each rebuild.
                _sessionCreatedTime = DateTime.Now;

                // Folder real-time process start (create per file watchers).

                RegisterFolderRealTimeMaps();

                _folderRealTimer.Elapsed += (folderRealTimer_Elapsed);
                Engine.Setup.CreateDebugLogEntry("Starting folder data source realtime process", WriteToDebugLogHelper.DebugLogType.Saas);
                // Intervals are set in minutes and converted to milliseconds, so
                // FolderRealtimeInterval 5 gives 300000 ms. A zero or negative setting makes the
                // Interval setter throw, and the catch below turns that into a stop.
                _folderRealTimer.Interval = 1000 * 60 * Engine.Setup.FolderRealtimeInterval;
                Engine.Setup.CreateDebugLogEntry("Folder data source interval set to " + Engine.Setup.FolderRealtimeInterval + " minutes.", WriteToDebugLogHelper.DebugLogType.Saas);
                _folderRealTimer.Enabled = true;

                // Log maintenance timer start

                _logMaintenanceTimer.Elapsed += (onLogMaintenance_ElapsedTime);
                Engine.Setup.CreateDebugLogEntry("Starting PelroTec log maintenance process", WriteToDebugLogHelper.DebugLogType.Saas);
                _logMaintenanceTimer.Interval = 1000 * 60 * Engine.Setup.LogMaintenanceInterval;
                Engine.Setup.CreateDebugLogEntry("PelroTec log maintenance interval set to " + Engine.Setup.LogMaintenanceInterval + " minutes.", WriteToDebugLogHelper.DebugLogType.Saas);
                _logMaintenanceTimer.Enabled = true;

                // Scheduler start

                _scheduleTimer.Elapsed += (scheduleTimer_Elapsed);
                Engine.Setup.CreateDebugLogEntry("Starting PelroTec scheduler process", WriteToDebugLogHelper.DebugLogType.Saas);
                // The scheduler uses a fixed one-minute tick, not a setup value.
                _scheduleTimer.Interval = 1000 * 60;
                Engine.Setup.CreateDebugLogEntry("PelroTec scheduler interval set to 1 minutes.", WriteToDebugLogHelper.DebugLogType.Saas);
                _scheduleTimer.Enabled = true;

                // Change maintenance

                _changeMaintenanceTimer.Elapsed += (changeMaintenance_Elapsed);
                Engine.Setup.CreateDebugLogEntry("Starting change maintenance process", WriteToDebugLogHelper.DebugLogType.Saas);
                _changeMaintenanceTimer.Interval = 1000 * 60 * Engine.Setup.ChangeMaintenanceInterval;
                Engine.Setup.CreateDebugLogEntry("PelroTec change maintenance interval set to " + Engine.Setup.ChangeMaintenanceInterval + " minutes.", WriteToDebugLogHelper.DebugLogType.Saas);
                _changeMaintenanceTimer.Enabled = true;

                // Web service log maintenance timer

                _webServiceLogMaintenanceTimer.Elapsed += (webServiceLogMaintenanceTimer_Elapsed);
                Engine.Setup.CreateDebugLogEntry("Starting wcf service log maintenance process", WriteToDebugLogHelper.DebugLogType.Saas);
                _webServiceLogMaintenanceTimer.Interval = 1000 * 60 * Engine.Setup.WebLogMaintenanceInterval;
                Engine.Setup.CreateDebugLogEntry("Wcf service log maintenance interval set to " + Engine.Setup.WebLogMaintenanceInterval + " minutes.", WriteToDebugLogHelper.DebugLogType.Saas);
                _webServiceLogMaintenanceTimer.Enabled = true;

                // Web service security email timer

                _webServiceSecurityEmailTimer.Elapsed += (webServiceSecurityEmailTimer_Elapsed);
                Engine.Setup.CreateDebugLogEntry("Starting wcf service security email process", WriteToDebugLogHelper.DebugLogType.Saas);
                _webServiceSecurityEmailTimer.Interval = 1000 * 60 * Engine.Setup.WebSecurityEmailInterval;
                Engine.Setup.CreateDebugLogEntry("Wcf service security email interval set to " + Engine.Setup.WebSecurityEmailInterval + " minutes.", WriteToDebugLogHelper.DebugLogType.Saas);
                _webServiceSecurityEmailTimer.Enabled = true;

                // Runs after the timers are enabled; the scheduler stops the service on its first
                // tick if this row is missing or inactive.
                CreateScheduleServer();

                RunningServers.CreateUpdateServerRecord(RunningServers.ServerTypes.ScService);

                Engine.Setup.CreateDebugLogEntry("Created running server record", WriteToDebugLogHelper.DebugLogType.Saas);

                Engine.Setup.CreateDebugLogEntry(string.Format("Connection Timeout : {0}", Engine.Setup.SetupConnectionTimeout), WriteToDebugLogHelper.DebugLogType.Saas);
                Engine.Setup.CreateDebugLogEntry(string.Format("Command Timeout : {0}", Engine.Setup.SetupCommandTimeout), WriteToDebugLogHelper.DebugLogType.Saas);
                Engine.Setup.CreateDebugLogEntry(string.Format("Windows Service Timeout : {0}", Engine.Setup.WindowsServiceThreadTimeOut), WriteToDebugLogHelper.DebugLogType.Saas);
            }
            catch (Exception ex)
            {
                // Stop runs OnStop, which deactivates the server row and deregisters folder maps
                // that were set up before the failure.
                EventLogHelper.Entry("Failed to start lanleRa PelroTec Service : " + ex.Message, EventLogEntryType.Error);

                Stop();
            }

            // Logged even when startup failed and Stop was called.
            Engine.Setup.CreateDebugLogEntry("Windows service startup completed");
        }

        /// <summary>
        /// Reports interrupted work, disables the log, schedule and folder timers, marks this
        /// machine inactive and deregisters folder maps. Errors are swallowed so they do not fail
        /// the stop.
        /// </summary>
        protected override void OnStop()
        {
            #region Stop Schedulers

            try
            {
                // Scheduled threads are background threads and end with the process, so this only
                // records that a map was interrupted.
                if (_isBusySchedule || _activeScheduledMaps.Count > 0)
                {
                    Engine.Setup.CreateDebugLogEntry("PelroTec was busy running a map when the service was stopped");
                    EventLogHelper.Entry("PelroTec was busy running a map when the service was stopped", EventLogEntryType.Error);
                }

                _logMaintenanceTimer.Enabled = false;

                _scheduleTimer.Enabled = false;

                // add for real time folders
                _folderRealTimer.Enabled = false;

                Engine.Setup.CreateDebugLogEntry("Stopped lanleRa PelroTec Service");
                EventLogHelper.Entry("Stopped lanleRa PelroTec Service", EventLogEntryType.Information);

                DeactivateScheduleServer();

                DeregisterFolderRealTimeMaps();
            }
            catch (Exception)
            {

            }
            #endregion

        }

        /// <summary>
        /// Deletes old activity and request log rows for one request name. It uses the settings row
        /// named Standard when the logging type is Standard, and otherwise the row named after the
        /// method. For example, GetData with type Standard reads the Standard row but still deletes
        /// only rows whose RequestName is GetData.
        /// </summary>
        private void ProcessWebServiceLogRemovals(WebServiceLoggingType type, string requestType)
        {
            var requestName = type == WebServiceLoggingType.Standard ? "Standard" : requestType;

            Engine.Setup.CreateDebugLogEntry("Starting web service log removal process for " + requestType + " set to " + requestName);

            try
            {
                // First throws when no settings row matches; the empty catch at the end swallows
                // that and any delete failure, ending the work for this request name.
                var loggingSetting = _webServiceLoggingSettings.Where(t => t.ProcessName == requestName).First();

                if (loggingSetting.ClearActivityLogs == true)
                {
                    Engine.Setup.CreateDebugLogEntry("Starting web service activity log removal process for " + requestType);

                    int days;

                    // Zero days means one, as for the security logs; the cutoff is midnight at the
                    // start of the resulting date.
                    if (loggingSetting.ClearActivityDays == 0)
                    {
                        days = 1;
                    }
                    else
                    {
                        days = loggingSetting.ClearActivityDays;
                    }

                    var deletionString = new StringBuilder();

                    var queryString = "from WebServiceActivityLog where ActivityDate < convert(datetime,'{0}')";

                    deletionString.AppendFormat(queryString, DateTime.Now.AddDays(-days).ToString("yyyyMMdd"));
                    // Filters on the method name passed in, never on the Standard settings name.
                    deletionString.AppendFormat(" and RequestName = '{0}'", requestType);

                    // When set, failed calls are kept and only successful ones older than the
                    // cutoff are removed.
                    if (loggingSetting.ClearSuccessActivityOnly)
                    {
                        deletionString.Append(" and Successful = 1");
                    }




                    var activityLogs = EntityBase.GetByQuery<WebServiceActivityLog>(deletionString.ToString());

                    Engine.Setup.CreateDebugLogEntry(activityLogs.Count + " web service activity logs found for removal - " + requestType);

                    foreach (var log in activityLogs)
                    {
                        log.Delete();
                    }

                    Engine.Setup.CreateDebugLogEntry("Completed web service activity log removal process for " + requestType);

                }

                // Request logs follow the same rules with their own enable flag, day count and
                // success-only option.
                if (loggingSetting.ClearRequestLogs == true)
                {
                    Engine.Setup.CreateDebugLogEntry("Starting web service request log removal process for " + requestType);

                    int days;

                    if (loggingSetting.ClearRequestDays == 0)
                    {
                        days = 1;
                    }
                    else
                    {
                        days = loggingSetting.ClearRequestDays;
                    }

                    StringBuilder deletionString = new StringBuilder();

                    var queryString = "from WebServiceRequestLog where RequestDate < convert(datetime,'{0}')";

                    deletionString.AppendFormat(queryString, DateTime.Now.AddDays(-days).ToString("yyyyMMdd"));
                    deletionString.AppendFormat(" and RequestName = '{0}'", requestType);

                    if (loggingSetting.ClearSuccessRequestOnly)
                    {
                        deletionString.Append(" and Successful = 1");
                    }


                    var requestLogs = EntityBase.GetByQuery<WebServiceRequestLog>(deletionString.ToString());

                    Engine.Setup.CreateDebugLogEntry(requestLogs.Count + " web service request logs found for removal - " + requestType);

                    foreach (var log in requestLogs)
                    {
                        log.Delete();
                    }

                    Engine.Setup.CreateDebugLogEntry("Completed web service request log removal process for " + requestType);

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads both caches together. It runs on first use and whenever record 1's ModifiedDate
        /// differs from the cached copy.
        /// </summary>
        private void RefreshWebServiceSettings()
        {
            Engine.Setup.CreateDebugLogEntry("Refreshing web service security");

            _webServiceSecurity = EntityBase.Get<WebServiceSecurity>(1);
            _webServiceLoggingSettings = EntityBase.GetList<WebServiceLoggingSettings>();

            Engine.Setup.CreateDebugLogEntry("Web service security refreshed");
        }

        public string GetFullException(Exception ex)
        {
            // Joins the message of the exception and of each inner exception, one per line; an
            // outer "A" wrapping "B" gives "A", a newline, then "B".
            var message = ex.Message;
            var innerEx = ex.InnerException;
            while (innerEx != null)
            {
                message = message + Environment.NewLine + innerEx.Message;
                innerEx = innerEx.InnerException;
            }
            return message;
        }

        /// <summary>
        /// Return false if setup record has been modified since last session creation.
        /// </summary>
        /// <returns></returns>
        private bool CheckSetup()
        {
            try
            {
                Engine.Setup.CreateDebugLogEntry("Checking that the setup file has not changed.");

                // Compares the cached setup instance with a fresh read of setup record 1. A newer
                // stored ModifiedDate returns false, which makes CheckSessionFactory rebuild.
                var freshSetup = EntityBase.Get<Engine.Setup>(1);

                if (Engine.Setup.Instance.ModifiedDate < freshSetup.ModifiedDate)
                {
                    Engine.Setup.CreateDebugLogEntry("Setup has not changed, no need to refresh session factory.");

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Engine.Setup.CreateDebugLogEntry("Error checking setup modified date : " + ex.Message);
                EventLogHelper.Entry("Error checking setup modified date : " + ex.Message, EventLogEntryType.Error);

                // An error counts as unchanged, so a failed check does not force a rebuild.
                return true;
            }
        }

        /// <summary>
        /// Check that the session factory is fresh.
        /// </summary>
        private bool CheckSessionFactory(bool isStart)
        {
            // Another caller is already rebuilding; report not ready instead of starting a second
            // rebuild.
            if (_refreshingFactory) return false;

            // Check that the session factory is within the refresh interval.

            if (!isStart && DateTime.Now < _sessionCreatedTime.AddMinutes(Engine.Setup.FactoryRefreshInterval) && CheckSetup())
            {
                // Fresh means not at start, less than FactoryRefreshInterval minutes since
                // _sessionCreatedTime, and no newer setup found by CheckSetup. With 60 minutes and
                // a session built at 09:00, calls until 10:00 return here, each one still reading
                // the setup record.
                return true;
            }

            // Session factory has expired, if there is an active process then flag a refresh and wait.

            if (_activeScheduledMaps.Count > 0 || _isBusyChangeMaintenance || _isBusyFolder || _isBusyFolderRealtime || _isBusyLogMaintenance || _isBusyWebLogMaintenance || _isBusyWebSecurityEmail)
            {
                // A rebuild would close the session under running work, so it is deferred.
                // _refreshRequired makes the waiting handlers hold off, and a later call that
                // finds nothing busy performs the rebuild.
                var msg = new StringBuilder();

                msg.AppendLine("Session factory requires a refresh but a process is currently running.");
                msg.AppendLine(string.Format("activeThreadCount         : {0}", _activeScheduledMaps.Count));
                msg.AppendLine(string.Format("isBusyChangeMaintenance   : {0}", (_isBusyChangeMaintenance ? "true" : "false")));
                msg.AppendLine(string.Format("isBusyFolder              : {0}", (_isBusyFolder ? "true" : "false")));
                msg.AppendLine(string.Format("isBusyFolderRealtime      : {0}", (_isBusyFolderRealtime ? "true" : "false")));
                msg.AppendLine(string.Format("isBusyLogMaintenance      : {0}", (_isBusyLogMaintenance ? "true" : "false")));
                msg.AppendLine(string.Format("isBusyWebLogMaintenance   : {0}", (_isBusyWebLogMaintenance ? "true" : "false")));
                msg.AppendLine(string.Format("isBusyWebSecurityEmail    : {0}", (_isBusyWebSecurityEmail ? "true" : "false")));
                Engine.Setup.CreateDebugLogEntry(msg.ToString());

                _refreshRequired = true;
                return false;
            }

            lock (_refreshLock)
            {
                if (_refreshingFactory) return false;

                // Claims the rebuild; the sleep loops in the timer handlers wait on this flag until it
                // clears.
                _refreshingFactory = true;
            }

            Engine.Setup.CreateDebugLogEntry("Session factory refresh commenced");

            try
            {
                // At start there is no earlier session to dump.
                if (!isStart)
                {
                    Engine.Setup.CreateDebugLogEntry("Dumping current session");

                    // Dump current session factory.

                    SessionFactory.GetSession().Close();
                    // The old session is closed and disposed, the cached setup instance dropped
                    // and the session released before the new one is built.
                    SessionFactory.GetSession().Dispose();

                    Engine.Setup.DisposeInstance();

                    SessionFactory.DisposeSession();

                    try
                    {
                        // Runs pending finalizers and then collects, to release objects from the
                        // old session before the new factory is created.
                        GC.WaitForPendingFinalizers();
                        GC.Collect();

                        Engine.Setup.CreateDebugLogEntry("Garbage collection complete");
                    }
                    catch (Exception ex)
                    {
                        Engine.Setup.CreateDebugLogEntry("Failed to call garbage collection on session recreate : " + ex.Message);
                        EventLogHelper.Entry("Failed to call garbage collection on session recreate : " + ex.Message, EventLogEntryType.Error);
                    }
                }

                // Create new session factory.

                var currentLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;

                Engine.Setup.CreateDebugLogEntry("Executable location : " + currentLocation);

                // The config file sits in the folder above the service folder. The path keeps the
                // text before the service folder name, drops the backslash before it and appends
                // the config file name. For C:\Apps\Inst\<service folder>\svc.exe the result is
                // C:\Apps\Inst\ followed by the setup config file name.
                var configPath = currentLocation.Substring(0, currentLocation.IndexOf("lanleRa.PelroTec.WindowsService", StringComparison.Ordinal) - 1) + "\\lanleRa.PelroTec.Setup.config";

                Engine.Setup.CreateDebugLogEntry("File location : " + configPath);

                var setupHelper = new AppConfigHelper(configPath);

                // Any error while loading the static settings is replaced by one message that
                // points to the configuration tool.
                try
                {
                    setupHelper.SetSetupStaticValues();
                }
                catch
                {
                    throw new Exception("Invalid configuration settings. Please run the configuration tool.");
                }

                Engine.Setup.CreateDebugLogEntry("Completed static value setup");

                // The install path written by the configuration tool must match this executable's
                // parent folder, compared case-insensitively; otherwise the rebuild fails and the
                // service stops.
                if (Engine.Setup.SetupInstallPath.ToLower() != currentLocation.Substring(0, currentLocation.IndexOf("lanleRa.PelroTec.WindowsService", StringComparison.Ordinal) - 1).ToLower())
                {
                    Engine.Setup.CreateDebugLogEntry("Please run the PelroTec configuration tool for this instance before starting the service.");
                    throw new Exception("Please run the PelroTec configuration tool for this instance before starting the service.");
                }

                // Each value is stored encrypted in the config file and decrypted here; the
                // password only enters the connection string and is never written to the debug
                // log.
                var sqlServer = setupHelper.GetEncryptedValue("SqlServer");
                var sqlDatabase = setupHelper.GetEncryptedValue("ScDatabaseName");
                var sqlUserName = setupHelper.GetEncryptedValue("ScUserName");
                var sqlPassword = setupHelper.GetEncryptedValue("ScUserPassword");

                Engine.Setup.CreateDebugLogEntry("Retrieved and decrypted SqlServer, ScDatabaseName, ScUserName and ScUserPassword");

                // Uses SQL Server authentication with the decrypted user and password, and a
                // 4096-byte packet size.
                var connectionString = string.Format("data source={0};initial catalog={1};User={2};Password={3};packet size=4096", sqlServer, sqlDatabase, sqlUserName, sqlPassword);

                Engine.Setup.CreateDebugLogEntry("Created the connection string");

                // Create the new session factory using the new session factory system.

                Engine.Setup.CreateDebugLogEntry("Calling Setup.CreateSession");

                Engine.Setup.CreateDebugLogEntry("=============");

                // Each counter read is wrapped on its own, so a failing counter only drops that
                // line of diagnostics.
                try
                {
                    Engine.Setup.CreateDebugLogEntry("SessionFactories = " + SessionFactory.GetSFCount());
                }
                catch
                {
                }

                try
                {
                    Engine.Setup.CreateDebugLogEntry("SessionSetups = " + SessionFactory.GetSPCount());
                }
                catch
                {
                }

                try
                {
                    Engine.Setup.CreateDebugLogEntry("SessionUsers = " + SessionFactory.GetUCount());
                }
                catch
                {
                }
                try
                {
                    Engine.Setup.CreateDebugLogEntry("SessionImpersonators = " + SessionFactory.GetImpCount());
                }
                catch
                {
                }

                try
                {
                    Engine.Setup.CreateDebugLogEntry("SessionConnectors = " + SessionFactory.GetConCount());
                }
                catch
                {
                }

                Engine.Setup.CreateDebugLogEntry("=============");

                // Builds the new session from the connector path and connection string; the flags
                // below are cleared only after this succeeds.
                Engine.Setup.CreateSession(Engine.Setup.SetupConnectorPath, connectionString);

                Engine.Setup.CreateDebugLogEntry("Calling Setup.CreateSession completed");

                // Restarts the refresh clock, so the next rebuild is due FactoryRefreshInterval
                // minutes from now.
                _sessionCreatedTime = DateTime.Now;

                _refreshingFactory = false;
                _refreshRequired = false;

                return true;
            }
            catch (Exception ex)
            {
                // Writes the whole inner-exception chain to both logs, then stops the service,
                // since no handler can run without a session.
                var exception = new StringBuilder();

                exception.AppendLine("Failed to create PelroTec session factory : " + ex.Message);

                var innerException = ex.InnerException;

                while (innerException != null)
                {
                    exception.AppendLine(innerException.Message);

                    innerException = innerException.InnerException;
                }

                Engine.Setup.CreateDebugLogEntry("Failed to create PelroTec session factory : " + exception.ToString());
                EventLogHelper.Entry("Failed to create PelroTec session factory : " + exception.ToString(), EventLogEntryType.Error);

                Stop();

                return false;
            }
        }

        /// <summary>
        /// Assign LanleraFileWatcher objects per map for folder real-time.
        /// </summary>
        protected void RegisterFolderRealTimeMaps()
        {
            // Registers each real-time folder map that is not yet registered and creates a watcher
            // for it. Already registered maps are left alone. Maps whose source folder cannot be
            // reached are skipped and tried again on a later pass.
            Engine.Setup.CreateDebugLogEntry("Running folder real-time map registration");

            // Create FileWatchers for folder maps.
            try
            {
                var maps = EntityBase.GetByQuery<Engine.Map>(string.Format("from Map where DataSourceType = '{0}'", "lanleRa.PelroTec.Connectors.Generic.FolderDataSource")).ToList();

                foreach (var abstractMap in maps)
                {
                    // SetRealTime is called as the test, and only maps where it returns true are
                    // considered.
                    if (abstractMap.DataSource is FolderDataSourceBase && ((FolderDataSourceBase)(abstractMap.DataSource)).SetRealTime())
                    {
                        Engine.Setup.CreateDebugLogEntry(string.Format("Checking '{0}' for folder registration.", abstractMap.Id));

                        if (((FolderDataSourceBase)(abstractMap.DataSource)).GetRegistered() == false)
                        {
                            Engine.Setup.CreateDebugLogEntry(string.Format("Map '{0}' is not yet registered.", abstractMap.Id));

                            // Check source folder.
                            if (!((FolderDataSourceBase)(abstractMap.DataSource)).CheckSourceFolder())
                            {
                                // Skipping instead of failing lets the other maps still register;
                                // this map is tried again on the next folder timer tick.
                                Engine.Setup.CreateDebugLogEntry(string.Format("Cannot register map '{0}' as source folder is not accessible.", abstractMap.Id));
                                EventLogHelper.Entry(string.Format("Cannot register map '{0}' as source folder is not accessible.", abstractMap.Id), EventLogEntryType.Warning);
                                continue;
                            }

                            try
                            {
                                Engine.Setup.CreateDebugLogEntry(string.Format("Registering '{0}' as real-time folder data source.", abstractMap.Id));
                                ((FolderDataSourceBase)(abstractMap.DataSource)).Register();
                                Engine.Setup.CreateDebugLogEntry(string.Format("Registration for '{0}' as real-time folder data source complete.", abstractMap.Id));
                            }
                            catch (Exception ex)
                            {
                                EventLogHelper.Entry(string.Format("Failed to register '{0}': {1}", abstractMap.Id, ex.Message), EventLogEntryType.Error);
                                Engine.Setup.CreateDebugLogEntry(string.Format("Registration for '{0}' as real-time folder data source complete.", abstractMap.Id));
                                // The rethrow reaches the outer catch, which ends the whole pass,
                                // so maps after this one wait for the next tick.
                                throw;
                            }


                            // The watcher is built from the data source's folder settings only
                            // after Register has succeeded.
                            var watcher = new LanleraFileWatcher(((FolderDataSourceBase)(abstractMap.DataSource)).GetFolderWatcherValues());

                            _lanleraFileWatchers.Add(watcher);

                            // Saves the map after registration; maps skipped or already registered
                            // are not saved here.
                            abstractMap.Save();
                        }
                        else
                        {
                            Engine.Setup.CreateDebugLogEntry(string.Format("Map '{0}' should be registered", abstractMap.Id));
                        }
                    }

                    // Every map processed in the loop is disposed, whether or not it was
                    // registered.
                    abstractMap.Dispose();
                }

                maps.Clear();
                maps = null;
            }
            catch (Exception ex)
            {
                var exception = ex.Message;
                var exceptionInner = ex.InnerException;

                while (exceptionInner != null)
                {
                    exception += Environment.NewLine + exceptionInner.Message;

                    exceptionInner = exceptionInner.InnerException;
                }

                Engine.Setup.CreateDebugLogEntry("Folder real-time map registration failed: " + exception);
                // Clears the busy flags here as well, so a failed pass does not keep a session
                // rebuild blocked.
                _isBusyFolder = false;
                _isBusyFolderRealtime = false;
                return;
            }

            Engine.Setup.CreateDebugLogEntry("Completed folder real-time map registration");
        }

        /// <summary>
        /// Standard component disposal; components is never assigned in this class, so only the
        /// base disposal does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets the name the service control manager uses to identify this service.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "PelroTec Service";
        }

    }
}
