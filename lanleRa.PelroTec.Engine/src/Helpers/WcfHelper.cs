/*
 * Replays a logged web service request. ReRunRequest decodes the log's serialized XML into a
 * ReRunObject through DeserializeObject, then picks a MapRun constructor
 * from the log's request name. It runs that MapRun on a worker thread, waits until it reports
 * completion and returns its responses. SaveProcessErrors requests are handled inline instead:
 * they write a ProcessErrors record and save the outcome on the log. SerializeObject and
 * DeserializeObject are the matching DataContractSerializer round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine.Helpers
{
    public class WcfHelper
    {
        /// <summary>
        /// Request names as stored in the log's RequestName. Only names matched in ReRunRequest's
        /// switch can be replayed; any other name reaches the default branch and throws.
        /// </summary>
        private const string PROCESS_RUNMAP = "RunMap"; 
        private const string PROCESS_RUNMAPDATATABLE = "RunMapDataTable";
        private const string PROCESS_RUNMAPDATATABLEWITHERRORS = "RunMapDataTableWithErrors";
        private const string PROCESS_RUNMAPCRMREALTIME = "RunMapCrmRealtime"; 
        private const string PROCESS_RUNMAPGPREALTIME = "RunMapGpRealtime";
        private const string PROCESS_RUNMAPSALESFORCEREALTIME = "RunMapSalesForceRealTime";
        private const string PROCESS_RUNMAPINFOPATH = "RunMapInfoPath";
        private const string PROCESS_RUNMAPXML = "RunMapXml";
        private const string PROCESS_SAVEPROCESSERRORS = "SaveProcessErrors";
        private const string PROCESS_GETMAPOUTPUTXML = "GetMapOutputXml";
        private const string PROCESS_GETMAPOUTPUTXMLDATATABLE = "GetMapOutputXmlDataTable";
        private const string PROCESS_GETMAPOUTPUTXMLXML = "GetMapOutputXmlXml";
        private const string PROCESS_GETMAPLIST = "GetMapList";
        private const string PROCESS_GETMAPEXTENDERLIST = "GetExtenderMapList";
        private const string PROCESS_GETSMARTLISTMAPLIST = "GetSmartListMapList";
        private const string PROCESS_GETMAPCOLUMNS = "GetMapColumns";
        private const string PROCESS_GETDATACOMPLETE = "GetDataComplete";

        #region Api Serializing Methods

        public static string SerializeObject<T>(T request)
        {
            var xmlSr = new DataContractSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                xmlSr.WriteObject(ms, request);
                // WriteObject leaves the stream position at the end. Rewinding is what lets
                // ReadToEnd return the written XML instead of an empty string.
                ms.Seek(0, SeekOrigin.Begin);
                return (new StreamReader(ms).ReadToEnd());
            }
        }

        public static T DeserializeObject<T>(string xml)
        {
            var xmlSr = new DataContractSerializer(typeof(T));
            // The text is turned into bytes with the UTF-8 encoding before the serializer parses
            // it.
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml));
            return (T)xmlSr.ReadObject(stream);
        }

        #endregion

        #region WebRequestLog re-play

        public static IList<RunMapResponse> ReRunRequest(WebServiceRequestLog log)
        {
            // A request that fails to deserialize throws with its parsing error, and the switch
            // then reads its fields per request kind.
            var des = DeserializeObject<ReRunObject>(log.SerializedRequest);
            MapRun run = null;

            switch (log.RequestName)
            {
                // The event type is parsed as a number: a stored "2" becomes event value 2, while
                // a name or other non-numeric text makes Convert.ToInt32 throw FormatException.
                case PROCESS_RUNMAPGPREALTIME:
                    run = new MapRun(
                        des.RealTimeDataSourceId,
                        des.XmlData,
                        (RealTimeDataSourceEventType)Convert.ToInt32(des.EventType),
                        RealTimeDataSourceType.MsGp,
                        des.InterCompanyId,
                        null,
                        log)
                        ;
                    break;
                // Enum.Parse accepts either a member name or a numeric string. CRM runs pass an
                // empty intercompany id.
                case PROCESS_RUNMAPCRMREALTIME:
                    run = new MapRun(
                        des.RealTimeDataSourceId,
                        des.XmlData,
                        (RealTimeDataSourceEventType)Enum.Parse(typeof(RealTimeDataSourceEventType), des.EventType),
                        RealTimeDataSourceType.MsCrm,
                        string.Empty,
                        null,
                        log);
                    break;
                case PROCESS_RUNMAPSALESFORCEREALTIME:
                    // Salesforce records arrive as a stream and are read to the end, so MapRun
                    // receives them as one string.
                    var records = new StreamReader(des.Records).ReadToEnd();
                    run = new MapRun(
                        des.RealTimeDataSourceId,
                        records,
                        (RealTimeDataSourceEventType)Convert.ToInt32(des.EventType),
                        RealTimeDataSourceType.SalesForce,
                        string.Empty,
                        null,
                        log);
                    break;
                // The data-table, XML and InfoPath requests rebuild the run from the log's map id
                // plus the logged XmlData. The GetMapOutputXml variants use the overload with a
                // true flag instead, and plain RunMap passes neither.
                case PROCESS_RUNMAPDATATABLE:
                    run = new MapRun(log.MapId, des.XmlData, null, log);
                    break;
                case PROCESS_GETMAPOUTPUTXMLDATATABLE:
                    run = new MapRun(log.MapId, true, null, log);
                    break;
                case PROCESS_RUNMAPDATATABLEWITHERRORS:
                    run = new MapRun(log.MapId, des.XmlData, null, log);
                    break;
                case PROCESS_RUNMAPXML:
                    run = new MapRun(log.MapId, des.XmlData, null, log);
                    break;
                case PROCESS_GETMAPOUTPUTXMLXML:
                    run = new MapRun(log.MapId, des.XmlData, null, log);
                    break;
                case PROCESS_RUNMAPINFOPATH:
                    run = new MapRun(log.MapId, des.XmlData, null, log);
                    break;
                case PROCESS_RUNMAP:
                    run = new MapRun(log.MapId, null, log);
                    break;
                case PROCESS_GETMAPOUTPUTXML:
                    run = new MapRun(log.MapId, true, null, log);
                    break;
                case PROCESS_SAVEPROCESSERRORS:
                {
                    // Saving errors starts no MapRun; the errors are stored directly and a single
                    // status response is returned.
                    try
                    {
                        var process = new ProcessErrors
                        {
                            DataTableXml = des.XmlData,
                            MapId = log.MapId,
                            RunNumber = des.RunNumber,
                            TenantServerName = des.TenantServerName,
                            TenantTechnicalName = des.TenantTechnicalName,
                            RunType = Map.MapRunType.WcfRestService
                        };
                        process.Save();
                        // The log is marked successful, and its old error cleared, only after the
                        // ProcessErrors record has saved without throwing.
                        log.Successful = true;
                        log.ErrorMessage = string.Empty;
                        log.Save();
                        var response = new List<RunMapResponse>
                        {
                            new RunMapResponse { Status = RunMapStatus.Successful}
                        };

                        return response;
                    }
                    catch (Exception ex)
                    {
                        // A failure while saving the errors or the log is recorded on the log and
                        // reported as one Failed response instead of being thrown.
                        log.Successful = false;
                        log.ErrorMessage = ex.Message;
                        log.Save();
                        var response = new List<RunMapResponse>
                        {
                            new RunMapResponse { Status = RunMapStatus.Failed}
                        };

                        return response;
                    }
                }  
                default:
                    // Reached for every request name not listed above, including the other names
                    // declared as constants.
                    throw new Exception("Invalid request type for re-run request process.");
            }


            if (run == null)
            {
                return null;
            }

            // The run executes on its own thread while this call polls IsComplete every 100 ms, so
            // the caller blocks until the run reports completion. This call returns only once
            // Process sets IsComplete.
            new Thread(run.Process).Start();
            while (!run.IsComplete)
            {
                Thread.Sleep(100);
            }
            // Realtime runs fill RealTimeMapRuns with their own responses, which are returned as
            // they are instead of the single summary below.
            if (run.RealTimeMapRuns != null)
            {
                return run.RealTimeMapRuns;
            }

            return new List<RunMapResponse>
            {
                new RunMapResponse
                {
                    // Status is chosen in order: a successful run is Successful, otherwise any
                    // validation errors make it Validated, otherwise it is Failed. For example,
                    // RunSuccessful false with 3 validation errors gives Validated.
                    ErrorCount = run.GetRunErrorCount,
                    MapDescription = run.GetMapDescription,
                    MapId = log.MapId,
                    RecordCount = run.GetRunCount,
                    RunNumber = run.GetRunNumber,
                    Status = run.RunSuccessful ? RunMapStatus.Successful : (run.ValidationErrorCount > 0) ? RunMapStatus.Validated : RunMapStatus.Failed
                }
            };
        }

        #endregion

        /// <summary>
        /// Decode request to get values out to initiate the map run again.
        /// </summary>
        public static ReRunObject DeSerialiseRequest(string xml, string type)
        {
            // Any exception from parsing, such as malformed XML, is swallowed and turned into
            // null.
            try
            {
                return DeserializeObject<ReRunObject>(xml);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Holds the union of fields any replayable request can carry, and each request kind reads only
    /// its own subset. GP realtime uses RealTimeDataSourceId, XmlData, EventType and
    /// InterCompanyId, while error saving uses XmlData, RunNumber and the two tenant names.
    /// </summary>
    public class ReRunObject
    {
        public Guid RealTimeDataSourceId { get; set; }
        public string EventType { get; set; }
        public string InterCompanyId { get; set; }
        public Stream Records { get; set; }
        public int RunNumber { get; set; }
        public string TenantServerName { get; set; }
        public string TenantTechnicalName { get; set; }
        public string XmlData { get; set; }
    }
}
