/*
 * Reports one map run over WCF: record and error counts, error text, map id and description, run
 * number and status. The empty namespace writes its elements with no XML namespace.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract(Namespace = "")]
    public class RunMapResponse
    {
        [DataMember]
        public int ErrorCount;
        [DataMember]
        public string Errors;
        [DataMember]
        public string MapDescription;
        [DataMember]
        public string MapId;
        [DataMember]
        public int RecordCount;
        [DataMember]
        public long RunNumber;
        [DataMember]
        public RunMapStatus Status;
        [DataMember]
        public string ErrorMessage;
    }
}
