/*
 * Maps a single wide record of web service security settings. For each operation it stores an
 * enabled value, a security value, a log flag and a log type, followed by settings for clearing
 * and e-mailing security logs. Every column is a plain Map with default types, so adding an
 * operation means adding its four properties here.
 */
using lanleRa.PelroTec.RemoteLoader;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The Fluent mapping class for the WebServiceSecurity Entity
    /// </summary>
    public class WebServiceSecurityMap : ClassMap<WebServiceSecurity>
    {
        /// <summary>
        ///     WebServiceSecurityMap constructor
        /// </summary>
        public WebServiceSecurityMap()
        {
            // Assigned means the caller must set the Id before saving, because NHibernate will not
            // generate it.
            Id(x => x.Id).GeneratedBy.Assigned();

            Map(x => x.ModifiedDate);
            // Each operation follows the same four-column pattern of the bare name, a matching
            // Security column, a Log column and a LogType column, as RunMap, RunMapSecurity,
            // LogRunMap and LogRunMapType show here.
            Map(x => x.RunMap);
            Map(x => x.RunMapSecurity);
            Map(x => x.LogRunMap);
            Map(x => x.LogRunMapType);
            Map(x => x.RunMapDataTable);
            Map(x => x.RunMapDataTableSecurity);
            Map(x => x.LogRunMapDataTable);
            Map(x => x.LogRunMapDataTableType);
            Map(x => x.RunMapXml);
            Map(x => x.RunMapXmlSecurity);
            Map(x => x.LogRunMapXml);
            Map(x => x.LogRunMapXmlType);
            Map(x => x.RunMapInfoPath);
            Map(x => x.RunMapInfoPathSecurity);
            Map(x => x.LogRunMapInfoPath);
            Map(x => x.LogRunMapInfoPathType);
            // The realtime variants for Crm, Mssql, Gp, Sf and Nav repeat the same four-column
            // pattern for each source.
            Map(x => x.RunMapCrmRealtime);
            Map(x => x.RunMapCrmRealtimeSecurity);
            Map(x => x.LogRunMapCrmRealtime);
            Map(x => x.LogRunMapCrmRealtimeType);
            Map(x => x.RunMapMssqlRealtime);
            Map(x => x.RunMapMssqlRealtimeSecurity);
            Map(x => x.LogRunMapMssqlRealtime);
            Map(x => x.LogRunMapMssqlRealtimeType);
            Map(x => x.RunMapGpRealtime);
            Map(x => x.RunMapGpRealtimeSecurity);
            Map(x => x.LogRunMapGpRealtime);
            Map(x => x.LogRunMapGpRealtimeType);
            Map(x => x.RunMapSfRealtime);
            Map(x => x.RunMapSfRealtimeSecurity);
            Map(x => x.LogRunMapSfRealtime);
            Map(x => x.LogRunMapSfRealtimeType);
            Map(x => x.RunMapNavRealtime);
            Map(x => x.RunMapNavRealtimeSecurity);
            Map(x => x.LogRunMapNavRealtime);
            Map(x => x.LogRunMapNavRealtimeType);
            // GetMaps, GetMapColumns, GetData, SaveProcessErrors and GetMapOutputXml each follow
            // the same four-column pattern.
            Map(x => x.GetMaps);
            Map(x => x.GetMapsSecurity);
            Map(x => x.LogGetMaps);
            Map(x => x.LogGetMapsType);
            Map(x => x.GetMapColumns);
            Map(x => x.GetMapColumnsSecurity);
            Map(x => x.LogGetMapColumns);
            Map(x => x.LogGetMapColumnsType);
            Map(x => x.GetData);
            Map(x => x.GetDataSecurity);
            Map(x => x.LogGetData);
            Map(x => x.LogGetDataType);
            Map(x => x.SaveProcessErrors);
            Map(x => x.SaveProcessErrorsSecurity);
            Map(x => x.LogSaveProcessErrors);
            Map(x => x.LogSaveProcessErrorsType);
            Map(x => x.GetMapOutputXml);
            Map(x => x.GetMapOutputXmlSecurity);
            Map(x => x.LogGetMapOutputXml);
            Map(x => x.LogGetMapOutputXmlType);
            // The remaining columns hold security log housekeeping: a clear flag with its day
            // count, and an e-mail flag with its time, last-sent date, sender, recipient and
            // subject.
            Map(x => x.AutoClearSecurityLogs);
            Map(x => x.ClearSecurityLogDays);
            Map(x => x.EmailSecurityLogs);
            Map(x => x.SecurityLogEmailTime);
            Map(x => x.LastSecurityLogEmailDate);
            Map(x => x.SecurityFromEmailAddress);
            Map(x => x.SecurityToEmailAddress);
            Map(x => x.SecurityEmailSubject);
        }
    }
}
