/*
 * Data contract that reports one validation failure: the tenant and task names, the kind of error
 * data, and the XML it concerns.
 */
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class ValidationError
    {
        public ValidationError()
        {
        }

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
