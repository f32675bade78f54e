/*
 * Adds the collected validation errors to the base run result.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract]
    public class RunMapAllResponse : RunMapResponse
    {
        [DataMember]
        public ValidationErrors ValidationErrors;
    }
}
