/*
 * Wraps the SendEventArgs a destination produced for a send, so they can be returned to the
 * caller.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace lanleRa.PelroTec.Engine.Online.Response
{
    [DataContract(Namespace = "")]
    public class DestinationResponse
    {
        #region properties

        [DataMember]
        public SendEventArgs Args { get; set; }

        #endregion properties
    }
}
