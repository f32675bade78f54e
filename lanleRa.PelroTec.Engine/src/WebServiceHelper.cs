/*
 * Converts web-service requests to and from DataContract XML so they can be logged and replayed,
 * and turns DataTables of row errors into XML that carries its own schema. SerialiseRequest and
 * GetRequestName choose the concrete request type by type tests; DeSerialiseRequest works the
 * other way, from a name string. ReRunRequest ties them together: it rebuilds a logged request
 * from its stored XML and name, then either creates a MapRun for it or saves process errors
 * directly, and blocks until the work finishes.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;

namespace lanleRa.PelroTec.Engine
{
    public static class WebServiceHelper
    {

        /// <summary>
        /// Serialises a MessageRequst based on its underlying type
        /// </summary>
        /// <param name="request">The request to serialise</param>
        /// <returns></returns>
        public static string SerialiseRequest(MessageRequest request)
        {
            // Each branch casts to the concrete type before calling SerializeObject because the
            // serializer is built from the generic type argument, so the XML root and members are
            // those of the concrete type. Types not listed here give an empty string.
            if (request is RunMapRequest)
                return SerializeObject((RunMapRequest) request);

            if (request is RunMapDataTableRequest)
                return SerializeObject((RunMapDataTableRequest)request);

            if (request is RunMapXmlRequest)
                return SerializeObject((RunMapXmlRequest)request);

            if (request is RunMapInfoPathRequest)
                return SerializeObject((RunMapInfoPathRequest)request);

            if (request is RunMapCrmRealTimeRequest)
                return SerializeObject((RunMapCrmRealTimeRequest)request);

            if (request is RunMapMsGpRealTimeRequest)
                return SerializeObject((RunMapMsGpRealTimeRequest)request);

            if (request is RunMapSalesForceRequest)
                return SerializeObject((RunMapSalesForceRequest)request);

            if (request is MapListRequest)
                return SerializeObject((MapListRequest)request);

            if (request is MapColumnListRequest)
                return SerializeObject((MapColumnListRequest)request);

            if (request is SaveProcessErrorsRequest)
                return SerializeObject((SaveProcessErrorsRequest)request);

            if (request is GetDataRequest)
                return SerializeObject((GetDataRequest)request);

            if (request is RunMapOutputXmlRequest)
                return SerializeObject((RunMapOutputXmlRequest)request);

            return string.Empty;
        }

        /// <summary>
        /// Deserliaises a string XML to its underlying stronly typed MessageRequest
        /// </summary>
        /// <param name="xml">the string serialised XML to deserialise</param>
        /// <param name="type">The type of XML so it knows which type to deserialise to</param>
        /// <returns></returns>
        public static MessageRequest DeSerialiseRequest(string xml, string type)
        {
            // The name must match one of these literals exactly, including case; any other name
            // returns null. XML whose root element does not match the chosen type makes ReadObject
            // throw.
            switch (type)
            {
                case "RunMap":
                    return DeserializeObject<RunMapRequest>(xml);
                case "RunMapDataTable":
                    return DeserializeObject<RunMapDataTableRequest>(xml);
                case "RunMapXml":
                    return DeserializeObject<RunMapXmlRequest>(xml);
                case "RunMapInfoPath":
                    return DeserializeObject<RunMapInfoPathRequest>(xml);
                case "RunMapCrmRealTime":
                    return DeserializeObject<RunMapCrmRealTimeRequest>(xml);
                case "RunMapMssqlRealTime":
                    return DeserializeObject<RunMapMssqlRealTimeRequest>(xml);
				case "RunMapGpRealtime":
				case "RunMapMsGpRealTime":
					return DeserializeObject<RunMapMsGpRealTimeRequest>(xml);
                case "RunMapSalesForceRealTime":
                    return DeserializeObject<RunMapSalesForceRequest>(xml);
                case "GetMaps":
                    return DeserializeObject<MapListRequest>(xml);
                case "GetMapColumns":
                    return DeserializeObject<MapColumnListRequest>(xml);
                case "SaveProcessErrors":
                    return DeserializeObject<SaveProcessErrorsRequest>(xml);
                case "GetData":
                    return DeserializeObject<GetDataRequest>(xml);
                case "RunMapOutputXml":
                case "GetMapOutputXml":
                    return DeserializeObject<RunMapOutputXmlRequest>(xml);
            }
            return null;

        }

        /// <summary>
        /// The first matching test wins, and RunMapRequest is tested last, so a request that also
        /// matches an earlier test gets that earlier name.
        /// </summary>
        public static string GetRequestName(MessageRequest request)
        {
            if (request is GetDataRequest)
                return "GetData";
            if (request is MapColumnListRequest)
                return "GetMapColumns";
            if (request is MapListRequest)
                return "GetMaps";
            if (request is SaveProcessErrorsRequest)
                return "SaveProcessErrors";
            if (request is RunMapSalesForceRequest)
                return "RunMapSalesForceRealTime";
            if (request is RunMapMsGpRealTimeRequest)
                return "RunMapMsGpRealTime";
            if (request is RunMapCrmRealTimeRequest)
                return "RunMapCrmRealTime";
            if (request is RunMapMssqlRealTimeRequest)
                return "RunMapMssqlRealTime";
            if (request is RunMapOutputXmlRequest)
                return "GetMapOutputXml";
            if (request is RunMapInfoPathRequest)
                return "RunMapInfoPath";
            if (request is RunMapXmlRequest)
                return "RunMapXml";
            if (request is RunMapDataTableRequest)
                return "RunMapDataTable";
            if (request is RunMapRequest)
                return "RunMap";

            return string.Empty;
        }
        
		/// <summary>
		/// This method is called from a web service log re-run
		/// </summary>
		/// <param name="log"></param>
		/// <returns></returns>
        public static bool ReRunRequest(WebServiceRequestLog log)
        {
            // The stored name decides the type. A null result, or a type with no branch below,
            // leaves run null, and the method returns false.
            MessageRequest request;
            request = DeSerialiseRequest(log.SerializedRequest, log.RequestName);

            MapRun run = null;
            if (request is RunMapRequest)
            {
				// The null activity log is cast so the compiler can choose the MapRun constructor
				// overload that takes a WebServiceActivityLog.
				run = new MapRun(((RunMapRequest) request).MapId, (WebServiceActivityLog)null, log);
            }
            else if (request is RunMapDataTableRequest)
            {
                run = new MapRun(((RunMapDataTableRequest)request).MapId, ((RunMapDataTableRequest)request).XmlData, (WebServiceActivityLog)null, log);
            }
            else if (request is RunMapXmlRequest)
            {
                run = new MapRun(((RunMapXmlRequest)request).MapId, ((RunMapXmlRequest)request).XmlData, (WebServiceActivityLog)null, log);
            }
            else if (request is RunMapInfoPathRequest)
            {
	            run = new MapRun(((RunMapInfoPathRequest) request).MapId, ((RunMapInfoPathRequest) request).InfoPathXml, (WebServiceActivityLog)null, log);
            }
            else if (request is RunMapOutputXmlRequest)
            {
                run = new MapRun(((RunMapOutputXmlRequest)request).MapId, true, (WebServiceActivityLog)null, log);
            }
            else if (request is RunMapCrmRealTimeRequest)
            {
                run = new MapRun(((RunMapCrmRealTimeRequest)request).RealTimeDataSourceId, ((RunMapCrmRealTimeRequest)request).CrmXmlData, ((RunMapCrmRealTimeRequest)request).EventType, RealTimeDataSourceType.MsCrm, string.Empty, (WebServiceActivityLog)null, log);
            }
            else if (request is RunMapMsGpRealTimeRequest)
            {
                run = new MapRun(((RunMapMsGpRealTimeRequest) request).RealTimeDataSourceId, ((RunMapMsGpRealTimeRequest)request).MsGpXmlData, ((RunMapMsGpRealTimeRequest)request).EventType, RealTimeDataSourceType.MsCrm, ((RunMapMsGpRealTimeRequest)request).IntercompanyId, (WebServiceActivityLog)null, log);
            }
            else if (request is RunMapSalesForceRequest)
            {
                run = new MapRun(((RunMapSalesForceRequest)request).MapIds, ((RunMapSalesForceRequest)request).RecordIds,((RunMapSalesForceRequest)request).EventType,RealTimeDataSourceType.SalesForce, (WebServiceActivityLog)null, log);
            }
            else if (request is SaveProcessErrorsRequest)
            {
                // Process errors need no map run: they are saved at once and the log is updated
                // here, storing the exception message if the save fails.
                var processError = new ProcessErrors();
                try
                {
                    processError.DataTableXml = ((SaveProcessErrorsRequest)request).DataTableXml;
                    processError.MapId = ((SaveProcessErrorsRequest)request).MapId;
                    processError.RunNumber = ((SaveProcessErrorsRequest)request).RunNumber;
                    processError.TenantServerName = ((SaveProcessErrorsRequest)request).TenantServerName;
                    processError.TenantTechnicalName = ((SaveProcessErrorsRequest)request).TenantTechnicalName;
                    processError.RunType = Map.MapRunType.WebService;
                    processError.Save();
                    log.Successful = true;
                    log.ErrorMessage = string.Empty;
                    log.Save();
                    return true;
                }
                catch (Exception ex)
                {
                    log.Successful = false;
                    log.ErrorMessage = ex.Message;
                    log.Save();
                    return false;
                }
            }

            if (run == null)
                return false;

            // Process runs on a new thread while this thread checks IsComplete every 100 ms, so
            // the call still blocks until the run finishes and then returns RunSuccessful.
            var runThread = new Thread(run.Process);
            runThread.Start();

            while (!run.IsComplete)
            {
                Thread.Sleep(100);
            }

            return run.RunSuccessful;
        }

        /// <summary>
        /// Creates a DataTableXml from a System.Data.DataTable to carry results over the wire
        /// </summary>
        /// <param name="table">The table to serialise</param>
        /// <returns>a DataTable in string xml</returns>
		public static string GetErrorTableXml(DataTable table)
        {
            // A null table yields an empty string. Otherwise the caller's table is changed in
            // place: it may be added to a new DataSet, renamed, and given an extra column.
            if (table == null)
                return string.Empty;

            if (table.DataSet == null)
            {
                var tempDs = new DataSet();
                tempDs.Tables.Add(table);
                tempDs.AcceptChanges();
            }

            // DataTable.WriteXml throws when the table has no name, so ErrorTable is used when
            // none is set.
            if (string.IsNullOrEmpty(table.TableName))
            {
                table.TableName = "ErrorTable";
                table.AcceptChanges();
            }

            // Each non-empty RowError is copied into the EONERUNERRORS column so the error text
            // travels as ordinary row data. Example: a row whose RowError is "Missing customer"
            // gets that text in the column; rows without an error leave it null.
            if (!table.Columns.Contains("EONERUNERRORS"))
            {
                var errorColumn = new DataColumn("EONERUNERRORS", Type.GetType("System.String"));
                table.Columns.Add(errorColumn);
            }

            foreach (DataRow row in table.Rows)
            {
                if ("" != row.RowError)
                {
                    row["EONERUNERRORS"] = row.RowError;
                }

            }

            // WriteSchema puts the column definitions into the XML, so the receiver can rebuild
            // the table with its column types.
            table.AcceptChanges();
            var sWriter = new StringWriter();
            table.WriteXml(sWriter, XmlWriteMode.WriteSchema);
            sWriter.Close();

            return sWriter.ToString();
        }

        /// <summary>
        /// Gathers the validation tables into one DataSet, naming each table tenant__task; for
        /// example, tenant T1 and task Load give the table name T1__Load. An empty list returns an
        /// empty string.
        /// </summary>
        public static string GetValidationErrorsXml(System.Collections.Generic.List<TaskSqlValidationTable> tables)
        {
            if (tables.Count == 0)
                return String.Empty;

            var errorDataSet = new DataSet();
            foreach (var tab in tables)
            {
                tab.DataTable.TableName = tab.TenantName + "__" + tab.TaskName;
                // The rename is applied to the caller's table; a copy is added because a DataTable
                // can belong to only one DataSet.
                errorDataSet.Tables.Add(tab.DataTable.Copy()); //Copy to carry around table name
            }

            var sWriter = new StringWriter();
            errorDataSet.WriteXml(sWriter, XmlWriteMode.WriteSchema);
            sWriter.Close();

            return sWriter.ToString();

        }

        private static string SerializeObject<T>(T request)
        {
            // The stream is rewound and read back as text; the serializer writes UTF-8 to a
            // stream, which matches the encoding DeserializeObject uses.
            var serializer = new DataContractSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, request);
                ms.Seek(0, SeekOrigin.Begin);
                return new StreamReader(ms).ReadToEnd();
            }
        }

        private static T DeserializeObject<T>(string xml)
        {
            // The XML is converted to UTF-8 bytes for the reader, and its root element must match
            // the data contract of T.
            var deSerializer = new DataContractSerializer(typeof(T));
            var ms = new MemoryStream(Encoding.UTF8.GetBytes(xml));
            return (T)deSerializer.ReadObject(ms);
        }
    }
}
