/*
 * Writes each message twice, first as a row saved through LogEventLog and then to the Windows
 * event log under a fixed source and log name. Initialise registers that source once. Each write
 * sits in its own try block, so a failing database save does not stop the event-log entry, and no
 * failure reaches the caller.
 */
using System;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    // ReSharper disable once InconsistentNaming
    public static class EventLogHelper
    {
        const string _source = "lanleRaPelroTec";
        const string _application = "PelroTec";

        /// <summary>
        /// Creating an event source needs administrative rights on Windows. Any failure here is
        /// swallowed, so later writes to the event log may also fail silently.
        /// </summary>
        public static void Initialise()
        {
            try
            {
                if (!EventLog.SourceExists(_source))
                    EventLog.CreateEventSource(_source, _application);
            }
            // Sometimes a machine just will not acknowledge the source.
            catch (Exception)
            {
            }
        }

        public static void Entry(string message, EventLogEntryType type)
        {
            try
            {
                // The entry type is stored as its enum name, for example Error, together with
                // local machine time.
                LogEventLog logEventLog = new LogEventLog()
                    {
                        Id = Guid.Empty,
                        EventType = type.ToString(),
                        EventDateTime = DateTime.Now,
                        Message = message,
                    };
                // The user lookup has its own try block, so a missing setup leaves UserName unset
                // while the row is still saved.
                try
                {
                    logEventLog.UserName = SessionFactory.GetSetup().User.AdUserName;
                }
                catch
                {
                    // Ignore
                }
                logEventLog.MachineName = Environment.MachineName;
                logEventLog.Save();
            }
            catch { }

            try
            {
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = _source;
                    eventLog.Log = _application;
                    eventLog.WriteEntry(message, type);
                }
            }
            // Sometimes a system will not acknowledge the source, its tends to be time
            // related, when machine is building / shutting down etc
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Unlike the overload above, this one reads the user name inside the initializer, so a
        /// failing setup lookup skips the database row entirely. The event-log entry is still
        /// written.
        /// </summary>
        public static void Entry(string message, EventLogEntryType type, Guid clientId)
        {
            try
            {
                LogEventLog logEventLog = new LogEventLog()
                {
                    Id = Guid.Empty,
                    EventType = type.ToString(),
                    EventDateTime = DateTime.Now,
                    Message = message,
                    UserName = SessionFactory.GetSetup().User.AdUserName,
                    MachineName = Environment.MachineName,
                };

                logEventLog.Save();
            }
            catch { }

            try
            {
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = _source;
                    eventLog.Log = _application;
                    eventLog.WriteEntry(message, type);
                }
            }
            // Sometimes a system will not acknowledge the source, its tends to be time
            // related, when machine is building / shutting down etc
            catch (Exception)
            {
            }
        }
    }
}
