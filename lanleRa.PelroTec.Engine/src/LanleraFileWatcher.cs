/*
 * Watches one folder per map and, when a file appears there, runs the maps tied to that folder on
 * a background thread. Every watcher adds itself to a static list and stays in it. The busy flag
 * and the folder of the latest event are static too, so all watchers share them. Control flows
 * from OnCreated, which records the folder and waits for writes to settle, to a thread running
 * ThreadFolderRealTime.Process, then to RunMaps, then to Run on each watcher whose folder matches.
 * Run loads the map for the service, checks folder rights, runs the map and logs failures to the
 * event log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace lanleRa.PelroTec.Engine
{
    public class LanleraFileWatcher : FileSystemWatcher
    {
        /// <summary>
        /// Shared by every watcher: it blocks new thread starts in OnCreated while one is being set
        /// up.
        /// </summary>
        private static bool _isBusy;
        private static readonly object _runLock = new object();
        private static List<LanleraFileWatcher> _lanleraWatcherList = new List<LanleraFileWatcher>();
        /// <summary>
        /// Threads started by this watcher only; finished ones are pruned in OnCreated.
        /// </summary>
        private IList<Thread> _activeThreads = new List<Thread>();
        /// <summary>
        /// Folder of the most recent Created event on any watcher. RunMaps reads it when its thread
        /// gets to run, so an event that lands in between changes which folder's maps run.
        /// </summary>
        private static string _path = string.Empty;
        #region Constructors

        /// <summary>
        /// Creates a watcher for the folder of the given map.
        /// </summary>
        /// <param name="folderDataSource">map id and the folder path to watch</param>
        public LanleraFileWatcher(KeyValuePair<string,string> folderDataSource)
        {
            // The key is the map id and the value is the folder path.
            this.MapId = folderDataSource.Key;
            // Path is assigned before raising is turned on, so the watcher starts on the map's
            // folder.
            this.Path = folderDataSource.Value;
            this.EnableRaisingEvents = true;
            _lanleraWatcherList.Add(this);
            this.Created += new FileSystemEventHandler(OnCreated);
        }
        #endregion Constructors

        #region Public Properties
        public string MapId { get; set; }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Checks the access rules of the folder for the PelroTec user.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool CheckUserAccess(string path)
        {
            var userName = Setup.User.AdUserName;
            // Folder access rules exist only on Windows (Mono's GetAccessControl throws elsewhere), so
            // no rule names the user.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return true;
            var info = new DirectoryInfo(path);
            var accessControl = info.GetAccessControl(AccessControlSections.All);
            var rules = accessControl.GetAccessRules(true, true, typeof(NTAccount));

            FileSystemRights allowed = 0;
            bool matched = false;
            foreach (FileSystemAccessRule rule in rules)
            {
                if (rule.IdentityReference.Value.Equals(userName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // A matching deny rule fails the check; the allow rules together must grant
                    // full control. A user with no matching rule passes.
                    if (rule.AccessControlType == AccessControlType.Deny)
                        return false;
                    allowed |= rule.FileSystemRights;
                    matched = true;
                }
            }
            return !matched || (allowed & FileSystemRights.FullControl) == FileSystemRights.FullControl;
        }

        /// <summary>
        /// when the new file is created in the watched folder.  update the map and run it once any map currently running has finished.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCreated(object sender, FileSystemEventArgs e)
        {
            // Cuts the file name off the full path to get the folder, for example C:\In\a.csv with
            // name a.csv gives C:\In (/in/a.csv gives /in where the separator is '/').
            _path = e.FullPath.Replace(System.IO.Path.DirectorySeparatorChar + e.Name, String.Empty); //this will be on an event handler so doesnt home the connector.
            // Blocks the event thread until the file's write time stops changing, so the thread
            // starts only after writing settles.
            WaitForFile(e.FullPath);
            if (!_isBusy)
            {
                // Finished threads are pruned first. The event is then dropped if more than four
                // threads are still alive.
                if (_activeThreads.Any(x => !x.IsAlive))
                {
                    //clear the dead threads;
                    foreach (var item in _activeThreads.Where(x => !x.IsAlive).ToList())
                    {
                        _activeThreads.Remove(item);
                    }
                }

                if (_activeThreads.Count > 4)
                {
                    return;
                }


                // The flag is set only around the thread's setup and is clear again before the new
                // thread starts.
                _isBusy = true;
                var thread = new Thread(new ThreadFolderRealTime().Process);
                thread.IsBackground = true;
                _isBusy = false;
                thread.Start();
                _activeThreads.Add(thread);
            }
        }

        /// <summary>
        /// Polls the write time every 100 ms and returns once two reads in a row match. Example: it
        /// reads T0 and sleeps, reads T1, sees it differs and sleeps, then reads T1 again and
        /// stops. There is always at least one sleep and no timeout.
        /// </summary>
        private void WaitForFile(string path)
        {
            bool isComplete = false;
            bool isFirstTime = true;
            DateTime lastTime = new DateTime();
            int waitTime = 100;
            while (!isComplete)
            {
                if (isFirstTime)
                {
                    lastTime = File.GetLastWriteTime(path);
                    isFirstTime = false;
                    System.Threading.Thread.Sleep(waitTime);
                }
                else
                {
                    DateTime currentTime;
                    currentTime = System.IO.File.GetLastWriteTime(path);
                    if (currentTime != lastTime)
                    {
                        lastTime = currentTime;
                        System.Threading.Thread.Sleep(waitTime);
                    }
                    else
                    {
                        isComplete = true;
                    }
                }
            }
        }

        private void Run(LanleraFileWatcher lanleraFileWatcher)
        {
            // RunMaps passes the watcher itself, so this check compares the watcher's path with
            // itself.
            if (lanleraFileWatcher.Path != Path)
            {
                return;
            }
            // A map that is already running is waited for, not skipped: it read its folder before
            // this event's file came, so this run is the one that reads that file.
            Monitor.Enter(_runLock);

            Map map = null;

            try
            {
                // Any exception while loading is logged and treated the same as a null map.
                map = Map.Get(this.MapId, Map.SecurityCheck.Service, true, Map.MapRunType.WindowsService);
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry("Map:" + this.MapId + "-" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            // if null lock then map is being edited by user, kill the thread;
            if (map == null)
            {
                Monitor.Exit(_runLock);
                return;
            }

            try
            {
                // The access check runs against the watched folder before the map runs. A failure
                // is logged and the map is skipped.
                if (!CheckUserAccess(Path))
                {
                    EventLogHelper.Entry("Map:" + this.MapId + "- PelroTec User does not have access to folder:" + Path + ".", System.Diagnostics.EventLogEntryType.Error);
                    return;
                }

                // A run that returns an unsuccessful result is only logged; the map is not
                // retried.
                if (!map.Run().Success)
                {
                    EventLogHelper.Entry("Map:" + this.MapId + "- " + "Processed with errors.", System.Diagnostics.EventLogEntryType.Error);
                }
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry("Map:" + this.MapId + "-" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                // Releases the lock on every exit path, including exceptions, so a failed run
                // does not block later events.
                Monitor.Exit(_runLock);
            }
        }
        
        /// <summary>
        /// Runs, one after another on the calling thread, every registered watcher whose folder
        /// equals the latest event folder.
        /// </summary>
        public static void RunMaps()
        {
            foreach (var lanleraFileWatcher in _lanleraWatcherList)
            {
                if (lanleraFileWatcher.Path != _path)
                    continue;
                lanleraFileWatcher.Run(lanleraFileWatcher);
            }
        }
        #endregion Public Methods
    }
}
