/*
 * One validation failure for WCF transfer: the tenant, the task name, its ErrorDataType and the
 * failing data as XML.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract]
    public class ValidationError
    {
        [DataMember]
        public string Tenant { get; set; }
        [DataMember]
        public string TaskName { get; set; }
        [DataMember]
        public ErrorDataType ErrorDataType { get; set; }
        [DataMember]
        public string Xml { get; set; }
    }
}
