/*
 * Persisted schedule entry for one map. It runs the map when called, records whether the run
 * succeeded, works out the next run time from its trigger and saves itself. Run loads the map by
 * Id for the Windows service and runs it only if the map is schedulable. It then records the
 * outcome and moves the next run time forward through SetNextRunDateTime. It re-reads the Active
 * flag from the database before saving, and finally unlocks and disposes the map and the
 * destination. The date 1900-01-01 marks "never" in every date field, and the nullable properties
 * turn it into null. Apart from the lock case, Run logs each failure and keeps going, so a failed
 * step does not skip the save or the unlock.
 */
using System;
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Engine.TaskScheduler;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class ScheduleMaster : EntityBase
    {
        private string _id;
        private DateTime _nextRunDateTime;
        private DateTime _lastRunDateTime;
        private bool _lastRunSuccess;
        private DateTime _lastSuccesDateTime;
        private DateTime _lastFailDateTime;
        /// <summary>
        /// The nullable getters rebuild these two fields from the plain date fields on every read,
        /// so what they return always follows LastSuccessRunDateTime and LastFailRunDateTime.
        /// </summary>
        private DateTime? _lastSuccesDateTimeNullable;
        private DateTime? _lastFailDateTimeNullable;
        private bool _active;
        private string _errorString;
        private Trigger _trigger;
 
        public virtual string Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        public virtual DateTime NextRunDateTime
        {
            get { return _nextRunDateTime; }
            set
            {
                _nextRunDateTime = value;
            }
        }

        public virtual DateTime LastRunDateTime
        {
            get { return _lastRunDateTime; }
            set
            {
                _lastRunDateTime = value;
            }
        }

        public virtual bool LastRunSuccess
        {
            get { return _lastRunSuccess; }
            set
            {
                _lastRunSuccess = value;
            }
        }

        public virtual DateTime LastSuccessRunDateTime
        {
            get { return _lastSuccesDateTime; }
            set
            {
                _lastSuccesDateTime = value;
            }
        }

        public virtual DateTime LastFailRunDateTime
        {
            get { return _lastFailDateTime; }
            set
            {
                _lastFailDateTime = value;
            }
        }

        public virtual DateTime? LastSuccessRunDateTimeNullable
        {
            get 
            {
                // The 1900-01-01 marker, meaning no successful run yet, reads as null; any other
                // date is returned wrapped.
                if (_lastSuccesDateTime == new DateTime(1900, 1, 1))
                {
                    _lastSuccesDateTimeNullable = null;
                }
                else
                {
                    _lastSuccesDateTimeNullable = new DateTime?(_lastSuccesDateTime);
                }
                return _lastSuccesDateTimeNullable;
            }
            set
            {
                _lastSuccesDateTimeNullable = value;
            }
        }

        public virtual DateTime? LastFailRunDateTimeNullable
        {
            get 
            {
                if (_lastFailDateTime == new DateTime(1900, 1, 1))
                {
                    _lastFailDateTimeNullable = null;
                }
                else
                {
                    _lastFailDateTimeNullable = new DateTime?(_lastFailDateTime);
                }
                return _lastFailDateTimeNullable;
            }
            set
            {
                _lastFailDateTimeNullable = value;
            }
        }

        public virtual bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
            }
        }

        public virtual string ErrorString
        {
            get { return _errorString; }
            set
            {
                _errorString = value;
            }
        }

        public virtual Trigger Trigger
        {
            get { return _trigger; }
            set
            { 
                _trigger = value; 
            }
        }
        #region Public Functions

        /// <summary>
        /// Runs the map.
        /// When run Updates the Schedule Master Last run and Last run success fields.
        /// </summary>
        public void Run()
        {
            // Separates a thrown exception, which is handled in the catch, from a run that
            // finished but reported failure, which is handled after the try.
            bool runError = false;
            Map runMap = null;
            DestinationBase runDestination = null;
            try
            {
                Setup.CreateDebugLogEntry(string.Format("{0} : Running map : {1}", _id, DateTime.Now), WriteToDebugLogHelper.DebugLogType.Service);

                Setup.CreateDebugLogEntry(string.Format("========= {0}", DateTime.Now), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                Setup.CreateDebugLogEntry(string.Format("{0} : Retrieving map : {1}", _id, DateTime.Now), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                // Loads the map for a Windows service run. If loading throws, runMap stays null
                // and the failure path below runs.
                runMap = Map.Get(_id, Map.SecurityCheck.Service, true, Map.MapRunType.WindowsService);
                Setup.CreateDebugLogEntry(string.Format("{0} : Loaded map  : {1}", _id, DateTime.Now), WriteToDebugLogHelper.DebugLogType.MapRun, _id);

                // A map that is not schedulable leaves runDestination null. The outcome step then
                // records a failure with the error text unchanged.
                if (runMap.IsSchedulable())
                {
                    Setup.CreateDebugLogEntry(string.Format("{0} : Running map : {1}", _id, DateTime.Now), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                    runDestination = runMap.Run();
                    Setup.CreateDebugLogEntry(string.Format("{0} : Completed map run : {1}", _id, DateTime.Now), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                }
            }
            catch (Exception error)
            {
                // A message that carries the service lock marker means the map was already locked
                // by the service. Run returns at once, so no date, flag or error text changes and
                // nothing is saved, unlocked or disposed.
                if (error.Message.Contains("PelroTecServiceLock1234567"))
                {
                    Setup.CreateDebugLogEntry(string.Format("{0} : Map was already locked by the Windows Service : {1}", _id, DateTime.Now), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                    runDestination = null;
                    runMap = null;
                    return;
                }

                // The same text goes to the event log and into _errorString, where it stays until
                // a later successful run clears it.
                var errors = GetFullException(error);

                EventLogHelper.Entry(string.Format("{0} : PelroTec Scheduler : Could not run the scheduled map {1}", _id, errors), System.Diagnostics.EventLogEntryType.Error);
                runError = true;
                _errorString = errors;
                // Times are stamped with _nextRunDateTime, the time the run was scheduled for,
                // rather than with the clock time.
                _lastFailDateTime = _nextRunDateTime;
                _lastFailDateTimeNullable = _nextRunDateTime;
                _lastRunSuccess = false;
                Setup.CreateDebugLogEntry(string.Format("{0} : Map ran failed", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                Setup.CreateDebugLogEntry(string.Format("{0} : Map error : {1}", _id, errors), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
            }

            if (runError == false)
            {
                Setup.CreateDebugLogEntry(string.Format("{0} : Schedule for map completed successfully", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                // Success needs a destination that exists and reports Success; every other case
                // counts as a failure.
                if (runDestination != null && runDestination.Success == true)
                {
                    _lastSuccesDateTime = _nextRunDateTime;
                    _lastSuccesDateTimeNullable = _nextRunDateTime;
                    _lastRunSuccess = true;
                    _errorString = string.Empty;

                    if (runMap != null && runMap.LogDebugSchedule)
                    {
                        EventLogHelper.Entry(string.Format("{0} : PelroTec Scheduler: Schedule for map completed successfully.", _id), System.Diagnostics.EventLogEntryType.SuccessAudit);
                    }             
                }
                else
                {
                    Setup.CreateDebugLogEntry(string.Format("{0} : Map completed successfully but reported errors", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);

                    if (runDestination != null)
                    {
                        // A null destination keeps the previous error text.
                        _errorString = runDestination.LastError;
                    }

                    _lastFailDateTime = _nextRunDateTime;
                    _lastRunSuccess = false;
                }
            }

            // A run-once trigger deactivates the schedule after its single run, whatever the
            // outcome.
            if ( _trigger is RunOnceTrigger)
            {
                _active = false;
            }

            // Set before the next time is worked out, so it holds the scheduled time that was just
            // run.
            _lastRunDateTime = _nextRunDateTime;

            try
            {
                Setup.CreateDebugLogEntry(string.Format("{0} : Setting next run date time for map", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
               
                SetNextRunDateTime();
                
                Setup.CreateDebugLogEntry(string.Format("{0} : Setting next run date time for map completed", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
            }
            catch (Exception)
            {
                EventLogHelper.Entry(String.Format("{0} : PelroTec Scheduler: Could not set the next Run/Date time for map. ", _id), System.Diagnostics.EventLogEntryType.Error);
                Setup.CreateDebugLogEntry(string.Format("{0} : PelroTec Scheduler: Could not set the next Run/Date time for map. ", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                // If the next time cannot be worked out, the schedule moves one day on rather than
                // keeping the time just run.
                _nextRunDateTime = _nextRunDateTime.AddDays(1);
            }

            try
            {
                // Reads Active straight from the table, so a schedule deactivated elsewhere during
                // the run stays inactive after this save. Single quotes in the id are doubled to
                // fit inside the quoted literal.
                var results = ReturnSQLResults(string.Format("Select Active from ScheduleMaster where ScheduleMasterId = '{0}'", (_id ?? string.Empty).Replace("'", "''")));
                if (results.Count != 0 && results[0] != null && results[0].ToString().ToLower() == "false")
                {
                    _active = false;
                    
                }

                // Save is skipped when no row matches the id, so a schedule missing from the table
                // is not written back.
                if (results.Count != 0)
                    Save();
            }
            catch (Exception)
            {
                EventLogHelper.Entry(_id + ": PelroTec Scheduler: Could not update Schedule Master record. ", System.Diagnostics.EventLogEntryType.Error);
                Setup.CreateDebugLogEntry(string.Format("{0} : Could not update Schedule Master record. ", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
            }


            // Unlock and dispose each swallow their own errors, so a failed unlock still lets
            // dispose run.
            if (runMap != null)
            {
                Setup.CreateDebugLogEntry(string.Format("{0} : Unlocking map", _id), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                try
                {
                    runMap.UnlockRecord();
                }
                catch (Exception error)
                {
                    var unlockErrors = GetFullException(error);
                    EventLogHelper.Entry(string.Format("{0} : PelroTec Scheduler: Could not unlock the map {1}", _id, unlockErrors), System.Diagnostics.EventLogEntryType.Error);
                    Setup.CreateDebugLogEntry(string.Format("{0} : Could not unlock the map : {1}", _id, unlockErrors), WriteToDebugLogHelper.DebugLogType.MapRun, _id);
                }
                try
                {
                    runMap.Dispose();
                }
                catch
                {
                }
            }

            if (runDestination != null)
            {
                runDestination.Dispose();
            }
        }

        public void SetNextRunDateTime()
        {
            // Without a trigger, the next run time stays as it is.
            if (_trigger == null)
            {
                return;
            }

            // A run-once trigger only deactivates the schedule; its next run time is not moved.
            if (_trigger is RunOnceTrigger)
            {
                _active = false;
                return;
            }

            // Starts from the current next run time. The method calls itself again while the
            // result is still in the past, so it ends on the first calculated time at or after
            // now.
            var nd = new GetNextDateTime(_trigger, false);
            _nextRunDateTime = nd.CalculateNextRunTime(_nextRunDateTime);
            if (NextRunDateTime < DateTime.Now)
            {
                // For a daily trigger more than 48 hours behind, the base first jumps to two
                // minutes before now, so the next recursive calculation starts from the present.
                if ((DateTime.Now - NextRunDateTime).TotalHours > 48 && _trigger is DailyTrigger)
                {
                    NextRunDateTime = DateTime.Now.AddMinutes(-2);
                }

                SetNextRunDateTime();
            }
        }

        #endregion

        #region Polymorphic User Functions

        public override void HandleDerivedSetup()
        {
            // A new schedule starts active, with every date set to the 1900-01-01 "never" marker.
            _id = string.Empty;
            _errorString = string.Empty;
            _active = true;
            _lastFailDateTime = new DateTime(1900, 1, 1);
            _lastRunDateTime = new DateTime(1900, 1, 1);
            _lastSuccesDateTime = new DateTime(1900, 1, 1);
            _nextRunDateTime = new DateTime(1900, 1, 1);
            _lastFailDateTimeNullable = new DateTime(1900, 1, 1);
            _lastSuccesDateTimeNullable = new DateTime(1900, 1, 1);
        }

        public override bool CheckRequired()
        {
            // A schedule is complete only with a non-empty id, a real next run time that is not
            // the marker, and a trigger.
            if (string.IsNullOrEmpty(_id) || _nextRunDateTime == new DateTime(1900, 1, 1) || _trigger == null)
            {
                return false;
            }

            return true;
        }

        private static void WriteToLog(string message)
        {
        }

        #endregion
    }
}
