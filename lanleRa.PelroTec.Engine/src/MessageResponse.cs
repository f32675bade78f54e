/*
 * Defines the WCF data contracts returned to clients: a run summary, output XML for runs with an
 * XML destination, data pages, map and column lists, and per-map results for real-time runs. All
 * derive from the empty MessageResponse, and the run responses build on RunMapResponse.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class MessageResponse
    {

    }

    /// <summary>
    /// The namespace is empty, so this contract and RunMapXmlResponse serialise without a data
    /// contract namespace.
    /// </summary>
    [DataContract(Namespace="")]
    public class RunMapResponse : MessageResponse
    {
        [DataMember]
        public string MapId;

        [DataMember]
        public string MapDescription;

        [DataMember]
        public long RunNumber;

        [DataMember]
        public RunMapStatus Status;

        [DataMember]
        public int RecordCount;

        [DataMember]
        public int ErrorCount;

        [DataMember]
        public string SessionId;

        [DataMember]
        public IList<KeyValuePair<string, string>> ValidationErrors;
    }

    [DataContract(Namespace = "")]
    public class RunMapXmlResponse : RunMapResponse
    {

        /// <summary>
        /// Output is given both as raw strings and as parsed elements. MapRun.OutputElement drops
        /// strings that fail to parse, so the two lists can differ in length.
        /// </summary>
        [DataMember]
        public string[] OutputXml;

        [DataMember]
        public List<XElement> OutputElement;
    }

    [DataContract]
    public class GetDataResponse : MessageResponse
    {
        [DataMember]
        public DataReaderController Controller;
    }

    [DataContract]
    public class GetErrorDataResponse : MessageResponse
    {
        [DataMember]
        public DataReaderController Controller;
    }

    [DataContract]
    public class MapListResponse : MessageResponse
    {
        [DataMember]
        public List<KeyValuePair<string, string>> MapList;
    }

    [DataContract]
    public class MapColumnListResponse : MessageResponse
    {
        [DataMember]
        public List<KeyValuePair<string, bool>> Columns;
    }

    [DataContract]
    public class GetMapOutputXmlResponse : RunMapResponse
    {
        [DataMember]
        public IList<string> OutputXml;

    }

    [DataContract]
    public class RealTimeRunMapResponse : MessageResponse
    {
        /// <summary>
        /// Holds one entry per map run by the real-time source, as returned in
        /// MapRun.RealTimeMapRuns.
        /// </summary>
        [DataMember]
        public List<RunMapResponse> Results;
    }
}
