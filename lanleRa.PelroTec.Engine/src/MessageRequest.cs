/*
 * Defines the WCF data contracts a client sends to ask the engine for work. These cover running a
 * map (with no input, XML, DataTable XML or InfoPath XML), running maps for a real-time source,
 * saving error data, listing maps or columns, and reading data. All of them derive from the empty
 * MessageRequest: MapMessageRequest adds MapId and RealTimeMessageRequest adds the source id, so
 * each concrete request carries its target plus its payload. Only members marked DataMember are
 * serialised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class MessageRequest
    {
    }

    [DataContract]
    public class MapMessageRequest : MessageRequest
    {
        [DataMember]
        public string MapId;
    }

    /// <summary>
    /// Base for single-source real-time requests; its id corresponds to the Guid that MapRun uses
    /// to load the source in ProcessRealTime.
    /// </summary>
    [DataContract]
    public class RealTimeMessageRequest : MessageRequest
    {
        [DataMember]
        public Guid RealTimeDataSourceId;
    }

    [DataContract]
    public class RunMapRequest : MapMessageRequest
    {
    }

    [DataContract]
    public class RunMapOutputXmlRequest : MapMessageRequest 
    { 
    }

    [DataContract]
    public class RunMapDataTableRequest : MapMessageRequest
    {
        [DataMember]
        public string XmlData;
    }

    [DataContract]
    public class RunMapXmlRequest : MapMessageRequest
    {
        [DataMember]
        public string XmlData;
    }

    [DataContract]
    public class RunMapInfoPathRequest : MapMessageRequest
    {
        [DataMember]
        public string InfoPathXml;
    }

    [DataContract]
    public class RunMapCrmRealTimeRequest : RealTimeMessageRequest
    {
        [DataMember]
        public string CrmXmlData;

        [DataMember]
        public RealTimeDataSourceEventType EventType;
    }

    [DataContract]
    public class RunMapMssqlRealTimeRequest : RealTimeMessageRequest
    {
        [DataMember]
        public string MssqlXmlData;

        [DataMember]
        public RealTimeDataSourceEventType EventType;
    }

    /// <summary>
    /// Only the GP request carries an intercompany id, which MapRun passes on as the company
    /// argument.
    /// </summary>
    [DataContract]
    public class RunMapMsGpRealTimeRequest : RealTimeMessageRequest
    {
        [DataMember]
        public string MsGpXmlData;

        [DataMember]
        public RealTimeDataSourceEventType EventType;

        [DataMember]
        public string IntercompanyId;
    }

    /// <summary>
    /// Derives directly from MessageRequest rather than RealTimeMessageRequest, so it has no source
    /// id and names maps and records through lists instead, matching MapRun's list constructor.
    /// </summary>
    [DataContract]
    public class RunMapSalesForceRequest : MessageRequest
    {
        [DataMember]
        public IList<string> MapIds;

        [DataMember]
        public IList<string> RecordIds;

        [DataMember]
        public RealTimeDataSourceEventType EventType;
    }

    [DataContract]
    public class SaveProcessErrorsRequest : MapMessageRequest
    {
        /// <summary>
        /// Identifies the run whose error rows are being saved, alongside the inherited MapId.
        /// </summary>
        [DataMember]
        public long RunNumber;

        [DataMember]
        public string DataTableXml; // could have been error data or Validation Error

        [DataMember]
        public string TenantServerName;

        [DataMember]
        public string TenantTechnicalName;
    }

    [DataContract]
    public class MapListRequest : MessageRequest
    {
        [DataMember]
        public WebRequestMapListType RequestType;

        [DataMember]
        public ExtenderType ExtenderType;

        [DataMember]
        public string ObjectId;

        [DataMember]
        public string ObjectId2;
    }

    [DataContract]
    public class MapColumnListRequest : MapMessageRequest
    {
    }

    [DataContract]
    public class GetDataRequest : MapMessageRequest
    {
        [DataMember]
        public DataReaderController Controller;
    }

    [DataContract]
    public class GetErrorDataRequest : MessageRequest
    {
        [DataMember]
        public ErrorDataReaderController Controller;
    }


    [DataContract]
    public class ExtenderMapListRequest : MessageRequest
    {
        /// <summary>
        /// The initializer applies only to objects created with new. DataContractSerializer does
        /// not run field initializers when deserialising, so a message without this member yields
        /// default(ExtenderType).
        /// </summary>
        [DataMember]
        public ExtenderType ExtenderType = ExtenderType.none;
    }

    [DataContract]
    public class SmartListMapRequest : MessageRequest
    {
        [DataMember]
        public string ListName;

        [DataMember]
        public string FavoriteName;
    }
}
