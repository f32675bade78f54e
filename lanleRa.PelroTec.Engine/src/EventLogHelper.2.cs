/*
 * Writes messages to the Windows event log under a fixed source tied to a fixed log name. The
 * constructor registers that source if it does not exist yet, and Entry then writes one message
 * with the given entry type.
 */
using System;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    public class EventLogHelper
    {
        private const string _source = "lanleRa PelroTec";
        private const string _application = "PelroTec";

        /// <summary>
        /// Ensures that the event log source exists
        /// </summary>
        public EventLogHelper() 
        {
            // Any exception is caught and dropped, so constructing this helper never throws, even
            // when the source cannot be registered.
            try
            {
                if (!EventLog.SourceExists(_source))
                {
                    EventLog.CreateEventSource(_source, _application);
                }
            }
            catch (Exception)
            {
                
            }
        }

        public void Entry(string message, EventLogEntryType type)
        {
            try
            {
                // A new EventLog is opened and disposed for each call, and write errors are
                // discarded the same way as in the constructor.
                using (EventLog eLogWriter = new EventLog())
                {
                    eLogWriter.Source = _source;
                    eLogWriter.WriteEntry(message, type);
                }
            }
            catch (Exception)
            {
                
            }
        }
    }
}
