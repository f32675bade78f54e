/*
 * Adds the run's output, as an array of XML strings, to the base run result.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [DataContract(Namespace = "")]
    public class RunMapXmlResponse : RunMapResponse
    {
        [DataMember]
        public string[] OutputXml;
    }
}
