/*
 * Extends the paged data transfer with the tenant, the task name and the ErrorDataType of the
 * error data it carries.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract]
    public class ErrorDataReaderController : DataReaderController
    {
        [DataMember]
        public string Tenant { get; set; }
        [DataMember]
        public string TaskName { get; set; }
        [DataMember]
        public ErrorDataType ErrorDataType { get; set; }
    }
}
