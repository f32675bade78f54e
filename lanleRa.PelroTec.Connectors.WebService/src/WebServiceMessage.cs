/*
 * Serializable description of one web service call: proxy client, endpoint, method name,
 * parameters and message lines; only the three strings are data contract members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [System.Serializable]
    [DataContractAttribute]
    public class WebServiceMessage
    {
        [DataMember]
        public string ProxyClientName { get; set; }
        [DataMember]
        public string ServiceEndPoint { get; set; }
        [DataMember]
        public string MethodName { get; set; }

        public IList<WebServiceMessageParameters> Parameters { get; set; }
        public IList<WebServiceMessageLine> MessageLines { get; set; }
    }
}
