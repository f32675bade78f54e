/*
 * Result of validating a connection: a status flag and a message explaining it.
 */
using System.ServiceModel;

namespace lanleRa.PelroTec.Engine.Online.Response
{
    public class ConnectionValidationResponse
    {
        #region properties

        public string Message { get; set; }
        public bool Status { get; set; }

        #endregion properties
    }
}
