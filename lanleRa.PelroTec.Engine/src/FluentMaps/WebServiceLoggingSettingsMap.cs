/*
 * Holds web service logging and cleanup settings per process name: which activity and request
 * outcomes to log, whether reruns are allowed, and how activity and request logs are cleared.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceLoggingSettings Entity
    /// </summary>
    public class WebServiceLoggingSettingsMap : ClassMap<WebServiceLoggingSettings>
    {
        /// <summary>
        ///     WebServiceLoggingSettingsMap constructor
        /// </summary>
        public WebServiceLoggingSettingsMap()
        {
            // The process name is the key, which gives one settings row per process.
            Id(m => m.ProcessName);
            Map(m => m.LogSuccessfulActivity);
            Map(m => m.LogFailureActivity);
            Map(m => m.LogSecurityRestrictedActivity);
            Map(m => m.LogSuccessfulRequest);
            Map(m => m.LogFailureRequest);
            Map(m => m.LogSecurityRestrictedRequest);
            Map(m => m.AllowReRun);
            // Activity logs and request logs each have a parallel trio of columns: a clear flag, a
            // success-only flag and a day count.
            Map(m => m.ClearActivityLogs);
            Map(m => m.ClearSuccessActivityOnly);
            Map(m => m.ClearActivityDays);
            Map(m => m.ClearRequestLogs);
            Map(m => m.ClearSuccessRequestOnly);
            Map(m => m.ClearRequestDays);
        }
    }
}
