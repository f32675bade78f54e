/*
 * Runs one map on a BackgroundWorker and relays its events to a single SignalR client through
 * RunMapHub. Each constructor may impersonate the session's Windows user, loads or receives the
 * map, and starts the worker with a parameter array whose length and contents pick the Run
 * overload in DoWork. DoWork hooks every map event to ReportProgress, and ProgressChanged turns
 * each event type into a client call; for a child-map task it builds a nested helper and waits for
 * it. RunWorkerCompleted sets IsComplete and WasSuccessful, which ends the polling loops in the
 * constructors and in ProgressChanged.
 */
using System;
using System.Data;
using System.ComponentModel;
using lanleRa.PelroTec.Web.Hubs;
using lanleRa.PelroTec.Engine;
using Microsoft.AspNet.SignalR;
using System.Threading;
using System.IO;

using remote = lanleRa.PelroTec.RemoteLoader;
using System.Security.Principal;
namespace lanleRa.PelroTec.Web.Helpers
{
    public class RunMapHelper
    {
        /// <summary>
        /// Created by InitbackgroundWorker, one per helper; the event delegates attached in DoWork
        /// report progress through it.
        /// </summary>
        private BackgroundWorker _background;
        /// <summary>
        /// Filled in DoWork from the worker's parameter array; param[0] is always this helper's
        /// Map, so it is the same object as Map.
        /// </summary>
        private Map _processedMap;
        private DataTable _dataTable;
        private TenantBase _tenant;

        public String MapId{get;set; }
        public Map Map {get;set;}
        /// <summary>
        /// Set to true only by RunWorkerCompleted; the constructors and ProgressChanged poll it
        /// every 100 ms.
        /// </summary>
        public bool IsComplete {get;set;}
        /// <summary>
        /// Holds the Success of the DestinationBase that Run returns, and is false when the result
        /// can't be read as one.
        /// </summary>
        public bool WasSuccessful {get;set;}
        public string HubClientId { get; set; }
        public Guid SessionId { get; set; }
        public Guid ProcessErrorsId { get; set; }
        /// <summary>
        /// Re-runs the rows stored in a ProcessErrors record against the one tenant those errors
        /// came from, then deletes the record once the run has finished.
        /// </summary>
        public RunMapHelper(string mapId, string clientId, Guid sessionId, string errorId)
        {
            // Kept so the impersonation can be undone after the run; it stays null when the
            // session has no user token.
            WindowsImpersonationContext context = null;
            if (SessionFactory.GetImpersonateUser(sessionId) != IntPtr.Zero)
            {
                context = WindowsIdentity.Impersonate(SessionFactory.GetImpersonateUser(sessionId));
            }
            try
            {
            MapId = mapId;
            HubClientId = clientId;
            SessionId = sessionId;
            Map = Map.Get(mapId, Map.SecurityCheck.AllObjects, false,Map.MapRunType.WindowsService);
            IsComplete = false;
          
            if (Map == null)
            {
                throw new Exception("Could not find requested map.");
            }            
            // Guid.Parse throws on a malformed errorId before any lookup is made.
            ProcessErrors processErrors = EntityBase.Get<ProcessErrors>(Guid.Parse(errorId));
            if (processErrors == null)
            {
                throw new Exception("Could not find requested errors to process.");
            }
            // Finds the tenant row matching this map plus the server and technical names saved
            // with the errors; each value has its single quotes doubled before it goes into the
            // query text.
            TenantBase tenant = EntityBase.GetFirstByQuery<TenantBase>(String.Format("from TenantBase where MapId = '{0}' and ServerName = '{1}' and TechnicalName = '{2}'", EscapeQueryValue(mapId), EscapeQueryValue(processErrors.TenantServerName), EscapeQueryValue(processErrors.TenantTechnicalName)));
            if (tenant == null)
            {
                throw new Exception("Could not find requested tenant to process.");
            }
            // The failed rows are stored as DataSet XML; only the first table is used.
            DataSet dataSet = new DataSet();
            using (StringReader reader = new StringReader(processErrors.DataTableXml))
            {
                dataSet.ReadXml(reader);
            }
            // The EONERUNERRORS column is dropped, so the table handed to Run does not carry it.
            if (dataSet.Tables[0].Columns.Contains("EONERUNERRORS"))
            {
                dataSet.Tables[0].Columns.Remove("EONERUNERRORS");
            }
            InitbackgroundWorker();
            // Three elements make DoWork read a DataTable from param[1] and a tenant from
            // param[2], which selects the Run overload that takes both.
            object[] param = new object[] { Map, dataSet.Tables[0], tenant };
            try
            {
                _background.RunWorkerAsync(param);
            }
            catch (Exception ex)
            {
                // A failure to start the worker is sent to the browser as a run error for this
                // map.
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunError(mapId, ex.Message);
            }
            // Blocks until RunWorkerCompleted sets IsComplete, so the constructor returns only
            // after the run has ended.
            while (!IsComplete)
            {
                Thread.Sleep(100);
            }
            // The errors record is deleted only after the re-run has completed.
            processErrors.Delete();
            }
            finally
            {
                if (context != null)
                {
                    context.Undo();
                }
            }
        }
        /// <summary>
        /// Runs a map by id with no supplied data; the one-element parameter array makes DoWork
        /// call the plain Run overload.
        /// </summary>
        public RunMapHelper(string mapId, string clientId, Guid sessionId)
        {
            WindowsImpersonationContext context = null;
            if (SessionFactory.GetImpersonateUser(sessionId) != IntPtr.Zero)
            {
                context = WindowsIdentity.Impersonate(SessionFactory.GetImpersonateUser(sessionId));
            }
            try
            {
            HubClientId = clientId;
            SessionId = sessionId;
            MapId = mapId;
            Map = Map.Get(mapId, Map.SecurityCheck.AllObjects, false, Map.MapRunType.WindowsService);
            IsComplete = false;
            
            InitbackgroundWorker();
            object[] param = new object[] { Map };
            try
            {
                _background.RunWorkerAsync(param);
            }
            catch (Exception ex)
            {
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunError(mapId, ex.Message);
            }
            while (!IsComplete)
            {
                Thread.Sleep(100);
            }
            }
            finally
            {
                if (context != null)
                {
                    context.Undo();
                }
            }
        }
        /// <summary>
        /// Starts a child map named by a map task. Passing args as param[1] lets DoWork's
        /// RunMapEventArgs cast succeed, which enables the parent-globals branch. The constructor
        /// returns without waiting, and ProgressChanged polls IsComplete itself.
        /// </summary>
        public RunMapHelper(RunMapEventArgs args, string clientId, Guid sessionId)
        {
            WindowsImpersonationContext context = null;
            if (SessionFactory.GetImpersonateUser(sessionId) != IntPtr.Zero)
            {
                context = System.Security.Principal.WindowsIdentity.Impersonate(SessionFactory.GetImpersonateUser(sessionId));
            }
            try
            {
            HubClientId = clientId;
            SessionId = sessionId;
            MapId = args.MapTask.RunMapID;
            Map = Map.Get(args.MapTask.RunMapID, Map.SecurityCheck.AllObjects, false, Map.MapRunType.WindowsService);
            IsComplete = false;

            InitbackgroundWorker();
            object[] param = new object[] { Map, args };
            try
            {
                _background.RunWorkerAsync(param);
            }
            catch (Exception ex)
            {
                // The error is reported under args.MapId, not the child's RunMapID.
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunError(args.MapId,  ex.Message);
            }
            }
            finally
            {
                if (context != null)
                {
                    context.Undo();
                }
            }
        }

        /// <summary>
        /// Runs an already loaded Map with no supplied data, waiting for completion like the other
        /// blocking constructors.
        /// </summary>
        public RunMapHelper(Map map, string clientId, string sessionId)
        {
            WindowsImpersonationContext context = null;
            if (SessionFactory.GetImpersonateUser(sessionId) != IntPtr.Zero)
            {
                context = WindowsIdentity.Impersonate(SessionFactory.GetImpersonateUser(sessionId));
            }
            HubClientId = clientId;
            Map = map;
            IsComplete = false;
     
            InitbackgroundWorker();
            object[] param = new object[] { Map };          
            _background.RunWorkerAsync(param);
            while (!IsComplete)
            {
                Thread.Sleep(100);
            }
            if (context != null)
            {
                context.Undo();
            }
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b; null is passed through as null.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Must run before RunWorkerAsync and after Map is set, since it reads Map.Id for the
        /// opening "Commencing" message, which replaces the client's current label.
        /// </summary>
        private void InitbackgroundWorker()
        {
            GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunProgress(Map.Id, "Commencing map run...", false, DestinationBase.LabelOption.Replace);

            _background = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _background.DoWork += _background_DoWork;
            _background.ProgressChanged += _background_ProgressChanged;
            _background.RunWorkerCompleted += _background_RunWorkerCompleted;
        }
        private void _background_DoWork(object sender, DoWorkEventArgs args)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            // The array is either {Map}, {Map, RunMapEventArgs} or {Map, DataTable, TenantBase}.
            object[] param = (object[])args.Argument;
            RunMapEventArgs runMapEventArgs = null;
            // The cast throws for a one-element array (index out of range) and for a DataTable
            // (invalid cast); the empty catch leaves runMapEventArgs null in both cases.
            try
            {
                runMapEventArgs = (RunMapEventArgs)param[1];
            }
            catch
            {
            }
           
            _processedMap = (Map)param[0];
            if (param.Length >= 2)
            {
                // The as-cast leaves _dataTable null when param[1] is a RunMapEventArgs.
                _dataTable = param[1] as DataTable;
            }
            if (param.Length == 3)
            {
                _tenant = (TenantBase)param[2];
            }
            

            // Progress reporting and the WindowsService run type are set on the map before any Run
            // call.
            _processedMap.IsProgress = true;
            _processedMap.RunType = Map.MapRunType.WindowsService;

            // Every map event is forwarded with a percentage of 0; only the event args object
            // matters, because ProgressChanged dispatches on its runtime type.
            _processedMap.RunStarted += delegate(object runSender, StartRunEventArgs runArgs)
            {
                _background.ReportProgress(0, runArgs);
            };
            _processedMap.RunEnd += delegate(object endSender, EndRunEventArgs endArgs)
            {
                _background.ReportProgress(0, endArgs);
            };
            _processedMap.RunProgressed += delegate(object progSender, RunProgressEventArgs progArgs)
            {
                _background.ReportProgress(0, progArgs);
            };
            _processedMap.RunError += delegate(object errSender, RunErrorEventArgs errArgs)
            {
                _background.ReportProgress(0, errArgs);
            };
            _processedMap.RunInformation += delegate(object infoSender, RunInformationEventArgs infoArgs)
            {
                _background.ReportProgress(0, infoArgs);
            };
            _processedMap.RunMapTask += delegate(object taskSender, RunMapEventArgs taskArgs)
            {
                _background.ReportProgress(0, taskArgs);
            };
            _processedMap.RunProcessMessage += delegate(object messageSender, RunProcessMessageEventArgs messageArgs)
            {
                _background.ReportProgress(0, messageArgs);
            };
            _processedMap.RunNumberIncremented += delegate(object messageSender, RunNumberEventArgs messageArgs)
            {
                _background.ReportProgress(0, messageArgs);
            };
            // Taken only for child maps whose task asks for the parent's globals.
            if (runMapEventArgs != null && runMapEventArgs.MapTask != null && runMapEventArgs.MapTask.UseGlobalsFromParent)
            {
                //user globals from parent
                remote.IRemoteInterface remote = runMapEventArgs.Executer;
                String className = runMapEventArgs.ClassName;
                if (remote != null && !String.IsNullOrEmpty(className))
                {
                    // Only user globals are overwritten, each taking the parent's value fetched by
                    // name through the remote GetVariable call and converted to a string; nothing
                    // is fetched when the executer or class name is missing.
                    foreach (GlobalVariable gv in this._processedMap.GlobalVariables)
                    {
                        if (gv.IsUser)
                        {
                            gv.Value = Convert.ToString(remote.Invoke("GetVariable", new object[] { className, gv.Name }));
                        }

                    }
                }
                // The parent's data is passed in as runMapEventArgs.MapData instead of the map
                // reading its own source.
                if (runMapEventArgs.MapTask.UseDataSourceFromParent)
                {
                    //use the parent datasource too
                    args.Result = _processedMap.Run(ref worker, ref args,runMapEventArgs.MapData);
                }
                else
                {
                    args.Result = _processedMap.Run(ref worker, ref args);
                }
            }
            else
            {

                // Picks the overload: no table gives a plain run, a table alone runs those rows,
                // and a table plus tenant is the error re-run built by the first constructor.
                if (_dataTable == null)
                {
                    args.Result = _processedMap.Run(ref worker, ref args);
                }
                else
                {
                    if (_tenant == null)
                    {
                        args.Result = _processedMap.Run(ref worker, ref args, _dataTable);
                    }
                    else
                    {
                        args.Result = _processedMap.Run(ref worker, ref args, _dataTable, _tenant);
                    }
                }
            }
           

        }
        /// <summary>
        /// Forwards a member start event to the client path through ReportProgress, in the same way
        /// as the delegates attached in DoWork.
        /// </summary>
        private void _processProvider_RunMemberStarted(object runSender, StartRunEventArgs runArgs)
        {
            _background.ReportProgress(0, runArgs);
        }
        private void _processProvider_RunMemberComplete(object endSender, EndRunEventArgs endArgs)
        {
            _background.ReportProgress(0, endArgs);
        }                
        private void _processProvider_RunMemberProgress(object progSender, RunProgressEventArgs progArgs)
        {
            _background.ReportProgress(0, progArgs);
        }
        private void _processProvider_RunMemberException(object errSender, RunErrorEventArgs errArgs)
        {
            _background.ReportProgress(0, errArgs);
        }
        private void _processProvider_RunMemberInformation(object infoSender, RunInformationEventArgs infoArgs)
        {
            _background.ReportProgress(0, infoArgs);
        }
        private void _processProvider_RunMapTask(object taskSender, RunMapEventArgs taskArgs)
        {
            _background.ReportProgress(0, taskArgs); 
        }
        private void _processProvider_RunProcessMessage(object messageSender, RunProcessMessageEventArgs messageArgs)
        {
            _background.ReportProgress(0, messageArgs);
        }
        private void _processProvider_RunMapNumberIncremented(object messageSender, RunNumberEventArgs messageArgs)
        {
            _background.ReportProgress(0, messageArgs);
        }
        /// <summary>
        /// Maps each event args type to one RunMapHub client method; a UserState of any other type
        /// is ignored.
        /// </summary>
        private void _background_ProgressChanged(object changeSender, ProgressChangedEventArgs changeArgs)
        {
            if (changeArgs.UserState is StartRunEventArgs)
            {
                StartRunEventArgs args = (StartRunEventArgs)changeArgs.UserState;
                // The start time is month-first when the setup's DateFormat is "en-US" and
                // day-first otherwise, on a 24-hour clock.
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunStart(args.MapId, args.Min, args.Max, DateTime.Now.ToString(SessionFactory.GetSetup().DateFormat == "en-US" ? "MM/dd/yyyy HH:mm" : "dd/MM/yyyy HH:mm"));
            }
            else if (changeArgs.UserState is RunProgressEventArgs)
            {
                RunProgressEventArgs args = (RunProgressEventArgs)changeArgs.UserState;                
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunProgress(args.MapId, args.Message, args.Step, args.LabelOption);
            }
            else if (changeArgs.UserState is RunNumberEventArgs)
            {
                RunNumberEventArgs args = (RunNumberEventArgs)changeArgs.UserState;
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunNumberIncrement(args.MapId, args.RunNumber);
            }
            else if (changeArgs.UserState is RunErrorEventArgs)
            {
                RunErrorEventArgs args = (RunErrorEventArgs)changeArgs.UserState;
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunError(args.MapId, args.Message);

            }
            else if (changeArgs.UserState is RunInformationEventArgs)
            {
                RunInformationEventArgs args = (RunInformationEventArgs)changeArgs.UserState;
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunInformation(args.MapId, args.Message);
            } 
            else if (changeArgs.UserState is EndRunEventArgs)
            {
                EndRunEventArgs args = (EndRunEventArgs)changeArgs.UserState;

                // Source-data errors are flagged only when the run produced errors and the map
                // logs source data; validation errors need both the failed flag and a non-empty
                // list.
                bool hasSourceDataErrors = args.Errors.Count > 0 && Map.LogSourceData;
                bool hasValidationErrors = Map.ValidationFailed && Map.ValidationErrors.Count > 0;
                bool map_LogEnabled = Map.LogEnabled;
                bool map_LogDebug = Map.LogDebug;
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onEndRun(args.MapId, hasSourceDataErrors, map_LogDebug, hasValidationErrors, map_LogEnabled);

            }
            else if (changeArgs.UserState is RunMapEventArgs)
            {
                RunMapEventArgs args = (RunMapEventArgs)changeArgs.UserState;
                // Tells the client a child map is starting, then runs it through a nested helper
                // that uses the same client and session.
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunMapTask(args.MapId, args.Message, args.MapTask.RunMapID);
                //we need to start the child map
                RunMapHelper helper = new RunMapHelper(args, HubClientId, SessionId);
                // Waits here because the child-map constructor does not block; the child's outcome
                // is then written into the args object that the map raised.
                while(!helper.IsComplete)
                {
                    Thread.Sleep(100);
                }
                args.Successful = helper.WasSuccessful;
                args.RunComplete = true;
            }
            else if (changeArgs.UserState is RunProcessMessageEventArgs)
            {
                RunProcessMessageEventArgs args = (RunProcessMessageEventArgs)changeArgs.UserState;
                GlobalHost.ConnectionManager.GetHubContext<RunMapHub>().Clients.Client(HubClientId).onRunProcessMessage(args.MapId, args.Message);
            }
        }

        private void _background_RunWorkerCompleted(object compSender, RunWorkerCompletedEventArgs compArgs)
        {
            try
            {
                // Reading Result throws if DoWork threw, and the cast throws if the result is not
                // a DestinationBase; both cases land in the catch and record a failure.
                WasSuccessful = ((DestinationBase)compArgs.Result).Success;
            }
            catch
            {
                WasSuccessful = false;
            }
            // Setting this ends every polling loop that is waiting on this helper.
            IsComplete = true;
        }
    }
}
