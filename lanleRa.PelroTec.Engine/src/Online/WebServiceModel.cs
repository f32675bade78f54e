/*
 * Holds a web service address with the domain, user name and password used to call it. The
 * DataContract attribute gives the type an empty XML namespace.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace lanleRa.PelroTec.Engine.Online
{
    [DataContract(Namespace = "")]
    public class WebServiceModel
    {
        #region properties

        [DataMember]
        public string ServiceUrl { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        #endregion properties
    }
}
