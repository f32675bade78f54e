/*
 * Carries an XML payload together with its variable text as a data contract in the empty
 * namespace, so serialized members carry no contract namespace. The parameterless constructor
 * leaves both strings null.
 */
using System.Xml.Serialization;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract(Namespace="")]
    public class RequestData
    {
        public RequestData()
        {
            
        }

        public RequestData(string xml, string var)
        {
            Xml = xml;
            Variables = var;
        }

        [DataMember]
        public string Xml { get; set; }

        [DataMember]
        public string Variables { get; set; }
    }
}
