/*
 * A yes/no result with error text, returned from service calls. The constructor starts it as
 * failed with an empty error string, so a caller must set Result to true to report success.
 */
using lanleRa.PelroTec.Engine.Entities;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace lanleRa.PelroTec.Engine.Online.Response
{
    [DataContract(Namespace = "")]
    public class BooleanResponse
    {
        #region properties

        [DataMember]
        public bool Result { get; set; }
        [DataMember]
        public string Errors { get; set; }

        #endregion properties

        #region constructors

        public BooleanResponse() : base()
        {
            Result = false;
            Errors = string.Empty;
        }

        #endregion constructors
    }
}
