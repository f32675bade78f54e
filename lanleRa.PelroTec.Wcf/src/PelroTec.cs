/*
 * Written for the build: the REST service behind PelroTec.svc that implements IPelroTec and
 * ISmartView. On first use it opens the program database from the site's web.config as the ASMX
 * service does (CreateSession), then each operation runs its map or real-time source through the
 * engine's MapRun, as WebServiceHelper.ReRunRequest does for a logged request, and answers with the
 * run's outcome and map id. Map lists and columns come from RoutineHelper for the authenticated
 * caller; the smart view queries go to the registered CRM, GP or Salesforce connector through
 * ReturnQueryData and answer the rows as DataTable XML with its schema, as the data operations do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using System.Configuration;
using System.Xml.Linq;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Wcf.Contracts;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions;
using Newtonsoft.Json.Linq;
using RunMapResponse = lanleRa.PelroTec.Wcf.Contracts.RunMapResponse;
using RunMapXmlResponse = lanleRa.PelroTec.Wcf.Contracts.RunMapXmlResponse;
using DataReaderController = lanleRa.PelroTec.Wcf.Contracts.DataReaderController;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Wcf
{
    /// <summary>
    /// Per-call instancing builds a new object for every request, so all state that must outlive a
    /// request is static and shared by concurrent calls. The constructor runs CreateSession each
    /// time; only the first successful call does the work.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PelroTec : IPelroTec, ISmartView
    {
        /// <summary>
        /// Serialises CreateSession so only one thread opens the session, while the others wait and
        /// then find _intialized already set.
        /// </summary>
        private static readonly object _sessionLock = new object();
        /// <summary>
        /// Set only after every step of CreateSession has succeeded, and nothing here sets it back
        /// to false. Run, RunRealTime, HomePage and ValidateSession read it to decide whether to
        /// answer with _error instead of running.
        /// </summary>
        private static bool _intialized = false;
        /// <summary>
        /// Holds the last failure message from CreateSession and is cleared on success. It is what
        /// Run and RunRealTime answer as ErrorMessage, what HomePage shows and what ValidateSession
        /// returns.
        /// </summary>
        private static string _error = string.Empty;
        /// <summary>
        /// Shared by all requests. Each run is added just before Process and removed after it, so
        /// the manager holds the runs currently being processed.
        /// </summary>
        private static readonly RunManager _runManager = new RunManager();

        /// <summary>
        /// CreateSession records failures in _error inside its own catch. The service still
        /// answers, and the next request tries again, because _intialized stays false.
        /// </summary>
        public PelroTec()
        {
            CreateSession();
        }

        #region Maps and columns

        public MapList GetMapList()
        {
            return GetMaps(RoutineHelper.GetRunnableMapsByUser(CurrentUser, WebRequestMapListType.all, ExtenderType.none));
        }

        /// <summary>
        /// The number is cast to ExtenderType without a range check, so a value that has no named
        /// member is passed on as it stands.
        /// </summary>
        public MapList GetExtenderMapList(int extenderType)
        {
            return GetMaps(RoutineHelper.GetRunnableMapsByUser(CurrentUser, WebRequestMapListType.extender, (ExtenderType)extenderType));
        }

        /// <summary>
        /// Enum.Parse ignores case and also accepts a numeric string. An unknown name throws
        /// ArgumentException rather than a WebException.
        /// </summary>
        public MapList GetExtenderMaps(string extenderType, string extenderId)
        {
            return GetMaps(RoutineHelper.GetExtenderMapsByUser(CurrentUser,
                (ExtenderType)Enum.Parse(typeof(ExtenderType), extenderType, true), extenderId));
        }

        public MapList GetSmartListMapList()
        {
            return GetMaps(RoutineHelper.GetRunnableMapsByUser(CurrentUser, WebRequestMapListType.smartlist, ExtenderType.none));
        }

        public MapList GetSmartListMapsList(string smartlistname, string favoritename)
        {
            return GetMaps(RoutineHelper.GetSmartListMapsByUser(CurrentUser, smartlistname, favoritename));
        }

        /// <summary>
        /// Each row must have all six columns. Convert.ToInt32 and Convert.ToBoolean throw on a
        /// DBNull value, so a null IconIndex, LargeIcon or MapRefresh fails the whole list.
        /// </summary>
        public SmartViewMapList GetSmartViewMapList(string smartViewId)
        {
            DataTable maps = RoutineHelper.GetSmartViewMapsByUser(CurrentUser, smartViewId);
            return new SmartViewMapList(maps.Rows.Cast<DataRow>().Select(row => new SmartViewMapListItem(
                row["MapId"].ToString(), row["MapDescription"].ToString(), row["MapGroup"].ToString(),
                Convert.ToInt32(row["IconIndex"]), Convert.ToBoolean(row["LargeIcon"]), Convert.ToBoolean(row["MapRefresh"]))));
        }

        public MapColumnList GetMapColumns(string map)
        {
            return GetColumns(RoutineHelper.GetMapColumns(map));
        }

        public MapColumnList GetMappedMapColumns(string map)
        {
            return GetColumns(RoutineHelper.GetMappedMapColumns(map));
        }

        #endregion

        #region Map runs

        /// <summary>
        /// Unlike the other runs, this passes only the id and not a Map from GetMap. GetMap's
        /// access check and its NotFound answer are therefore not applied here.
        /// </summary>
        public RunMapResponse RunMap(string mapId)
        {
            return Run(mapId, () => new MapRun(mapId, (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        /// <summary>
        /// GetMap and the parse run inside the lambda, so they happen within Run's try. A
        /// WebException from GetMap is rethrown, and bad XML comes back as a Failed response.
        /// </summary>
        public RunMapResponse RunMapDataTable(string mapId, XElement xml)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), ReadDataTable(xml.ToString()), (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        public RunMapResponse RunMapXml(string mapId, XElement xml)
        {
            return Run(mapId, () => new MapRun(mapId, xml.ToString(), (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        /// <summary>
        /// RoutineHelper turns the InfoPath form into a table, and the run takes that table instead
        /// of the request's XML.
        /// </summary>
        public RunMapResponse RunMapInfoPath(string mapId, XElement xml)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), RoutineHelper.FillTableFromXML(xml.ToString()), (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        /// <summary>
        /// Each output-XML operation passes true and a RunMapXmlResponse. Run then copies
        /// run.OutputXml into that response.
        /// </summary>
        public RunMapXmlResponse GetMapOutputXml(string mapId)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), true, (WebServiceActivityLog)null, null), new RunMapXmlResponse());
        }

        public RunMapXmlResponse GetMapOutputXmlDataTable(string mapId, XElement xml)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), ReadDataTable(xml.ToString()), true, (WebServiceActivityLog)null, null), new RunMapXmlResponse());
        }

        public RunMapXmlResponse GetMapOutputXmlXml(string mapId, XElement xml)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), xml.ToString(), true, (WebServiceActivityLog)null, null), new RunMapXmlResponse());
        }

        /// <summary>
        /// The stream is read inside the lambda, so it is never read when the session is not
        /// initialized.
        /// </summary>
        public RunMapResponse RunMap(string mapId, Stream variables)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), ReadVariables(ReadText(variables)), (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        /// <summary>
        /// ReadRequestData runs before Run and outside its try. A malformed JSON body throws here
        /// and is not turned into a Failed response.
        /// </summary>
        public RunMapResponse RunMapDataTable(string mapId, Stream data)
        {
            RequestData request = ReadRequestData(data);
            return Run(mapId, () => new MapRun(GetMap(mapId), ReadDataTableXml(request.Xml), false, ReadVariables(request.Variables),
                (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        /// <summary>
        /// A request without Xml runs with an empty string rather than null.
        /// </summary>
        public RunMapResponse RunMapXml(string mapId, Stream data)
        {
            RequestData request = ReadRequestData(data);
            return Run(mapId, () => new MapRun(GetMap(mapId), request.Xml ?? string.Empty, false, ReadVariables(request.Variables),
                (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        /// <summary>
        /// WCF has already deserialized the body. InfoPathXml rewrites the form as table XML,
        /// naming the table Table0 if it has no name.
        /// </summary>
        public RunMapResponse RunMapInfoPath(string mapId, RequestData data)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), InfoPathXml(data.Xml), false, ReadVariables(data.Variables),
                (WebServiceActivityLog)null, null), new RunMapResponse());
        }

        public RunMapXmlResponse GetMapOutputXml(string mapId, Stream variables)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), true, ReadVariables(ReadText(variables)), (WebServiceActivityLog)null, null), new RunMapXmlResponse());
        }

        public RunMapXmlResponse GetMapOutputXmlDataTable(string mapId, RequestData data)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), ReadDataTableXml(data.Xml), true, ReadVariables(data.Variables),
                (WebServiceActivityLog)null, null), new RunMapXmlResponse());
        }

        public RunMapXmlResponse GetMapOutputXmlXml(string mapId, RequestData data)
        {
            return Run(mapId, () => new MapRun(GetMap(mapId), data.Xml ?? string.Empty, true, ReadVariables(data.Variables),
                (WebServiceActivityLog)null, null), new RunMapXmlResponse());
        }

        /// <summary>
        /// Only "true", in any case, infers the schema; e.g. "TRUE" infers, while "yes" or null
        /// reads the inline schema. The assignment inside the lambda keeps the MapRun after Run
        /// returns. It stays null if the session was not ready or creating the run threw.
        /// </summary>
        public RunMapAllResponse RunMapDataTableWithErrors(string mapId, string infer, XElement xml)
        {
            MapRun run = null;
            var response = Run(mapId, () => run = new MapRun(GetMap(mapId), ReadDataTable(xml.ToString(),
                string.Equals(infer, "true", StringComparison.OrdinalIgnoreCase) ? XmlReadMode.InferSchema : XmlReadMode.ReadSchema),
                (WebServiceActivityLog)null, null), new RunMapAllResponse());
            // Validation errors are added only for a run that completed and set no error message.
            if (run != null && run.IsComplete && run.ErrorMessage == null)
                response.ValidationErrors = new ValidationErrors(run.ValidationErrorList);
            return response;
        }

        /// <summary>
        /// Runs without Run's initialization check. Convert.ToInt64 throws FormatException on a
        /// non-numeric runNumber and gives 0 for null.
        /// </summary>
        public bool SaveProcessErrors(string mapId, string tenantServer, string tenantTechnicalName, string runNumber, XElement xml)
        {
            var processError = new ProcessErrors();
            processError.DataTableXml = xml.ToString();
            processError.MapId = mapId;
            processError.RunNumber = Convert.ToInt64(runNumber);
            processError.TenantServerName = tenantServer;
            processError.TenantTechnicalName = tenantTechnicalName;
            processError.RunType = Map.MapRunType.WcfRestService;
            return processError.Save();
        }

        #endregion

        #region Data

        public string GetDataComplete(string mapId)
        {
            return GetDataXml(GetMap(mapId));
        }

        /// <summary>
        /// Variables are matched by exact, case-sensitive name, and only the first match is set.
        /// Names the map lacks are ignored. The overridden values are then used when GetDataXml
        /// builds the data.
        /// </summary>
        public string GetDataCompleteWithVariables(string mapId, Stream variables)
        {
            Map map = GetMap(mapId);
            foreach (var variable in ReadVariables(ReadText(variables)))
            {
                MapVariable mapVariable = map.Variables.FirstOrDefault(v => v.Variable != null && v.Variable.Name == variable.Key);
                if (mapVariable != null)
                {
                    mapVariable.Value = variable.Value;
                    mapVariable.IsValueOverriden = true;
                }
            }
            return GetDataXml(map);
        }

        public DataReaderController GetData(string mapid, string sessionid, int pageSize, int pageNumber)
        {
            // no invoker of the Description attributes answers this operation's errors (under Mono a
            // fault on a web endpoint ends the process), so it answers them itself
            try
            {
                return ReadPage(mapid, sessionid, pageSize, pageNumber);
            }
            catch (Exception ex)
            {
                // A WebException keeps its own status, and any other exception answers 500.
                var response = WebOperationContext.Current.OutgoingResponse;
                response.StatusCode = ex is WebException ? ((WebException)ex).Status : System.Net.HttpStatusCode.InternalServerError;
                // A status line cannot carry line breaks, so each CR and LF becomes a space; e.g.
                // "a\r\nb" becomes "a  b".
                response.StatusDescription = ex.Message.Replace("\r", " ").Replace("\n", " ");
                return null;
            }
        }

        /// <summary>
        /// The map's data is rebuilt with BuildData on every call, and the session id is only
        /// echoed back. Pages count from 1. For 25 rows and pageSize 10: page 3 skips 20 and
        /// returns 5 rows, with IsDataEnded true because 30 &gt;= 25, while page 2 returns 10 rows
        /// with 20 &gt;= 25 false.
        /// </summary>
        private static DataReaderController ReadPage(string mapid, string sessionid, int pageSize, int pageNumber)
        {
            Map map = GetMap(mapid);
            DataTable table;
            if (!map.DataSource.BuildData(out table))
                throw new InternalServerException(null, "The data of map " + mapid + " could not be read", new object[] { mapid });

            // A pageSize below 1 returns all rows in one page. With zero rows the size stays 0, no
            // rows are taken and IsDataEnded is true (0 >= 0).
            if (pageSize < 1)
                pageSize = table.Rows.Count;
            // A pageNumber of 0 or below skips nothing, as page 1 does, but is echoed unchanged.
            var rows = table.Rows.Cast<DataRow>().Skip(pageSize * Math.Max(pageNumber - 1, 0)).Take(pageSize)
                .Select(row => row.ItemArray).ToList();
            return new DataReaderController
            {
                SessionId = string.IsNullOrEmpty(sessionid) ? Guid.NewGuid().ToString() : sessionid,
                Columns = table.Columns.Cast<DataColumn>().Select(c => new KeyValuePair<string, string>(c.ColumnName, c.DataType.FullName)).ToList(),
                Rows = rows,
                PageSize = pageSize,
                PageNumber = pageNumber,
                RecordsReturnedSize = rows.Count,
                IsDataEnded = pageSize * Math.Max(pageNumber, 1) >= table.Rows.Count
            };
        }

        #endregion

        #region Smart view

        /// <summary>
        /// query.Value is the concatenated text of the element and its descendants, so any markup
        /// inside the query is dropped.
        /// </summary>
        public string GetCrmDataByQuery(string organization, XElement query)
        {
            return GetQueryData(ConnectorType.crm, query, organization);
        }

        public string GetGpDataByQuery(string company, XElement query)
        {
            return GetQueryData(ConnectorType.msgp, query, company);
        }

        public string GetSfDataByQuery(string baseObject, XElement query)
        {
            return GetQueryData(ConnectorType.salesforce, query, baseObject);
        }

        #endregion

        #region Service

        /// <summary>
        /// The error text is HTML-encoded because it comes from exception messages.
        /// </summary>
        public Stream HomePage()
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = "text/html";
            return new MemoryStream(Encoding.UTF8.GetBytes(string.Format(
                "<html><body><h1>PelroTec REST service</h1><p>{0}</p></body></html>",
                _intialized ? "Ready." : System.Web.HttpUtility.HtmlEncode(_error))));
        }

        /// <summary>
        /// Returns the server's local time, which a caller can use to check that the endpoint
        /// answers.
        /// </summary>
        public DateTime Validate()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Answers the literal string "true" when ready, otherwise the stored failure message.
        /// </summary>
        public string ValidateSession()
        {
            return _intialized ? "true" : _error;
        }

        #endregion

        #region Real time

        /// <summary>
        /// The element is passed on as its XML text, and these sources take no company.
        /// </summary>
        public RunMapResponses RunMapCrmRealTime(string dataSourceId, string eventType, XElement xml)
        {
            return RunRealTime(dataSourceId, eventType, xml.ToString(), RealTimeDataSourceType.MsCrm, string.Empty);
        }

        public RunMapResponses RunMapMssqlRealTime(string dataSourceId, string eventType, XElement xml)
        {
            return RunRealTime(dataSourceId, eventType, xml.ToString(), RealTimeDataSourceType.Mssql, string.Empty);
        }

        public RunMapResponses RunMapGpRealtime(string dataSourceId, string eventType, string companyId, XElement xml)
        {
            return RunRealTime(dataSourceId, eventType, xml.ToString(), RealTimeDataSourceType.MsGp, companyId);
        }

        /// <summary>
        /// The Salesforce records arrive as raw text from the stream rather than as an XML element.
        /// </summary>
        public RunMapResponses RunMapSalesForceRealTime(string dataSourceId, string eventType, Stream records)
        {
            return RunRealTime(dataSourceId, eventType, ReadText(records), RealTimeDataSourceType.SalesForce, string.Empty);
        }

        public RunMapResponses RunMapNavRealTime(Stream records)
        {
            // RealTimeDataSourceType and MapRun know no NAV real-time source.
            throw new WebException(System.Net.HttpStatusCode.NotImplemented, null, "NAV real-time data sources are not supported", null);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Falls back to the identity the process runs under when the thread has no principal or
        /// its identity has an empty name.
        /// </summary>
        private static string CurrentUser
        {
            get
            {
                IIdentity identity = Thread.CurrentPrincipal == null ? null : Thread.CurrentPrincipal.Identity;
                return identity != null && !string.IsNullOrEmpty(identity.Name) ? identity.Name : WindowsIdentity.GetCurrent().Name;
            }
        }

        /// <summary>
        /// Map.Get checks run and map access for the current user. A null result, whatever its
        /// cause, becomes a 404 carrying the id.
        /// </summary>
        private static Map GetMap(string mapId)
        {
            Map map = Map.Get(mapId, Map.SecurityCheck.RunAndMapAccess, false, Map.MapRunType.WcfRestService, CurrentUser);
            if (map == null)
                throw new WebException(System.Net.HttpStatusCode.NotFound, null, String.Format("Map: {0} does not exist.", mapId), new object[] { mapId });
            return map;
        }

        private static MapList GetMaps(DataTable maps)
        {
            return new MapList(maps.Rows.Cast<DataRow>().Select(row => new MapListItem(row["MapId"].ToString(), row["MapDescription"].ToString())));
        }

        private static MapColumnList GetColumns(DataTable columns)
        {
            return new MapColumnList(columns.Rows.Cast<DataRow>().Select(row => new ColumnListItem(row["ColumnName"].ToString(), Convert.ToBoolean(row["IsRequired"]))));
        }

        /// <summary>
        /// If the session is not ready, create is never called and the response fails with _error.
        /// A WebException from create is rethrown so its status is answered. Any other exception is
        /// logged and answered as a Failed response.
        /// </summary>
        private static T Run<T>(string mapId, Func<MapRun> create, T response) where T : RunMapResponse
        {
            response.MapId = mapId;
            if (!_intialized)
            {
                response.Status = RunMapStatus.Failed;
                response.ErrorMessage = _error;
                return response;
            }

            MapRun run;
            try
            {
                run = create();
            }
            catch (WebException)
            {
                throw;
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry("PelroTec Rest Service : Error " + ex.Message, EventLogEntryType.Error);
                response.Status = RunMapStatus.Failed;
                response.ErrorMessage = ex.Message;
                return response;
            }

            // The run is registered in the shared manager only while Process runs.
            _runManager.AddMapRun(run);
            run.Process();
            _runManager.RemoveMapRun(run);

            // A failed run with any validation errors becomes FailedWithValidationErrors; e.g. a
            // failed run with 3 validation errors does, while a successful run keeps Successful
            // whatever its count.
            response.Status = run.RunSuccessful ? RunMapStatus.Successful : RunMapStatus.Failed;
            response.ErrorMessage = run.ErrorMessage;
            response.RecordCount = run.GetRunCount;
            response.ErrorCount = run.GetRunErrorCount;
            response.Errors = run.GetErrorTableXml;
            try
            {
                response.MapDescription = run.GetMapDescription;
                response.RunNumber = run.GetRunNumber;
                if (!run.RunSuccessful && run.ValidationErrorCount > 0)
                    response.Status = RunMapStatus.FailedWithValidationErrors;
            }
            catch (NullReferenceException)
            {
                // the map could not be loaded: the run's error message says why
            }

            // Only XML responses get output, and ToArray copies the run's output into an array for
            // the response.
            var xmlResponse = response as RunMapXmlResponse;
            if (xmlResponse != null && run.OutputXml != null)
                xmlResponse.OutputXml = run.OutputXml.ToArray();
            return response;
        }

        /// <summary>
        /// A numeric eventType is cast as it stands; any other value is parsed by name, ignoring
        /// case. This parse, and new Guid on dataSourceId, run outside the try and before or
        /// regardless of the initialization check, so bad values throw instead of becoming a Failed
        /// response.
        /// </summary>
        private static RunMapResponses RunRealTime(string dataSourceId, string eventType, string xml, RealTimeDataSourceType type, string company)
        {
            int eventNumber;
            RealTimeDataSourceEventType evType = int.TryParse(eventType, out eventNumber)
                ? (RealTimeDataSourceEventType)eventNumber
                : (RealTimeDataSourceEventType)Enum.Parse(typeof(RealTimeDataSourceEventType), eventType, true);

            if (!_intialized)
                return new RunMapResponses { new RunMapResponse { Status = RunMapStatus.Failed, ErrorMessage = _error } };

            var run = new MapRun(new Guid(dataSourceId), xml, evType, type, company, (WebServiceActivityLog)null, null);
            try
            {
                // Any exception from Process is logged with the data source id and answered as a
                // single failed response.
                _runManager.AddMapRun(run);
                run.Process();
                _runManager.RemoveMapRun(run);
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(string.Format("PelroTec Rest Service : Error in realtime data source {0}.", dataSourceId)
                    + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                return new RunMapResponses { new RunMapResponse { Status = RunMapStatus.Failed, ErrorMessage = ex.Message } };
            }

            // Each map the real-time source ran yields one response. When RealTimeMapRuns is null,
            // the answer is an empty list.
            if (run.RealTimeMapRuns == null)
                return new RunMapResponses();
            return new RunMapResponses(run.RealTimeMapRuns.Select(r => new RunMapResponse
            {
                MapId = r.MapId,
                MapDescription = r.MapDescription,
                RunNumber = r.RunNumber,
                Status = r.Status,
                RecordCount = r.RecordCount,
                ErrorCount = r.ErrorCount
            }));
        }

        /// <summary>
        /// Only the first table of the DataSet is used, and further tables are dropped. A document
        /// that yields no table makes Tables[0] throw IndexOutOfRangeException.
        /// </summary>
        private static DataTable ReadDataTable(string xml, XmlReadMode mode = XmlReadMode.ReadSchema)
        {
            var ds = new DataSet();
            ds.ReadXml(new StringReader(xml), mode);
            return ds.Tables[0];
        }

        // the Xml of a RequestData: a DataSet written with its schema, as the plug-ins send it
        private static string ReadDataTableXml(string xml)
        {
            // The table is written again without its schema, as WriteXml does by default.
            var writer = new StringWriter();
            ReadDataTable(xml).WriteXml(writer);
            return writer.ToString();
        }

        private static string InfoPathXml(string xml)
        {
            var writer = new StringWriter();
            DataTable table = RoutineHelper.FillTableFromXML(xml);
            // DataTable.WriteXml throws when the table has no name, so an unnamed table is called
            // Table0.
            if (table.TableName == string.Empty)
                table.TableName = "Table0";
            table.WriteXml(writer);
            return writer.ToString();
        }

        /// <summary>
        /// BuildData reports failure by returning false, and that becomes a 500.
        /// </summary>
        private static string GetDataXml(Map map)
        {
            DataTable table;
            if (!map.DataSource.BuildData(out table))
                throw new InternalServerException(null, "The data of map " + map.Id + " could not be read", new object[] { map.Id });
            return TableXml(table);
        }

        // the query text of the query element runs through the registered connector of the type in
        // its tenant (CRM organization, GP company, Salesforce base object); without a registration
        // no connector is registered and none answers
        private static string GetQueryData(ConnectorType type, XElement query, string tenant)
        {
            DataTable table = ReturnQueryData.GetDataFromQuery(type, query.Value, tenant);
            if (table == null)
                throw new WebException(System.Net.HttpStatusCode.NotFound, null, String.Format("No registered {0} connector answers the query", type), new object[] { type });
            return TableXml(table);
        }

        private static string TableXml(DataTable table)
        {
            // Same naming rule as in InfoPathXml. The schema is written inline so a reader can
            // load the table with ReadSchema.
            if (table.TableName == string.Empty)
                table.TableName = "Table0";
            var writer = new StringWriter();
            table.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        private static string ReadText(Stream stream)
        {
            // Disposing the reader also closes the request stream.
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        private static RequestData ReadRequestData(Stream data)
        {
            // The stream is not closed here. Invalid JSON throws out of ReadObject.
            return (RequestData)new DataContractJsonSerializer(typeof(RequestData)).ReadObject(data);
        }

        // map variables as a JSON object of names and values, e.g. {"Customer":"C100"}
        private static IList<KeyValuePair<string, string>> ReadVariables(string json)
        {
            // A null, empty or whitespace-only body means no variables.
            if (string.IsNullOrWhiteSpace(json))
                return new List<KeyValuePair<string, string>>();
            // A string keeps its text. Any other value becomes its JSON text, e.g. {"Qty":5} gives
            // "5". A body that is a JSON array or is not valid JSON makes JObject.Parse throw.
            return JObject.Parse(json).Properties()
                .Select(p => new KeyValuePair<string, string>(p.Name, p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString()))
                .ToList();
        }

        private static void CreateSession()
        {
            lock (_sessionLock)
            {
                // Once a call has succeeded, later per-call instances return here at once.
                if (_intialized)
                    return;

                try
                {
                    string configurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

                    // add the static values to access the databases
                    AppConfigHelper ach = new AppConfigHelper(configurationFile);
                    try
                    {
                        // Any failure here is replaced by one message that points to the
                        // configuration tool.
                        ach.SetSetupStaticValues();
                    }
                    catch
                    {
                        throw new Exception("Invalid configuration settings. Please run the configuration tool.");
                    }

                    // Takes the folder of web.config and appends bin; e.g. "...\site\web.config"
                    // gives "...\site\bin". IndexOf is ordinal and case-sensitive, so a file named
                    // "Web.config" gives -1 and Substring throws. Like every exception in this
                    // try, that ends in _error.
                    configurationFile = configurationFile.Substring(0, configurationFile.IndexOf("web.config", StringComparison.Ordinal)) + "bin";
                    // Compared ignoring case. A missing ScEngineLocation setting makes ToLower
                    // throw, which also ends in _error.
                    if (ConfigurationManager.AppSettings["ScEngineLocation"].ToLower() != configurationFile.ToLower())
                        throw new Exception("Please run the PelroTec configuration tool for this instance before calling the service.");

                    // All four values must be non-empty before a connection string is built.
                    string sqlServer = ach.GetEncryptedValue("SqlServer");
                    string dbName = ach.GetEncryptedValue("ScDatabaseName");
                    string user = ach.GetEncryptedValue("ScUserName");
                    string password = ach.GetEncryptedValue("ScUserPassword");
                    if (string.IsNullOrEmpty(sqlServer) || string.IsNullOrEmpty(dbName) || string.IsNullOrEmpty(user) ||
                        string.IsNullOrEmpty(password))
                        throw new Exception("The PelroTec SQL server, database name, username or password is missing in the web.config");
                    if (string.IsNullOrEmpty(Setup.SetupConnectorPath))
                        throw new Exception("The connector path is missing from the web.config");

                    string connStr = string.Format("data source={0};initial catalog={1};User={2};Password={3};packet size=4096",
                        sqlServer, dbName, user, password);
                    // The session is opened with the connector path and a SQL login connection
                    // string, then marked as a service UI.
                    Setup.CreateSession(Setup.SetupConnectorPath, connStr);
                    Setup.CommonUi = UiType.Service;
                    RunningServers.CreateUpdateServerRecord(RunningServers.ServerTypes.WcfRestService);
                    // Set last, so a failure at any earlier step leaves the service uninitialized
                    // and the next request retries.
                    _intialized = true;
                    _error = string.Empty;
                }
                catch (Exception ex)
                {
                    // The stored message is also written to the event log.
                    _error = string.Format("PelroTec could not be loaded: {0}", ex.Message);
                    EventLogHelper.Entry(_error, EventLogEntryType.Error);
                }
            }
        }

        #endregion
    }
}
