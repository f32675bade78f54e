/*
 * Written for the build: a failure of the service itself (such as its configuration), answered
 * with 500.
 */
using System;
using System.Net;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions
{
    public class InternalServerException : WebException
    {
        public InternalServerException(Exception innerException, string message, object[] serviceParameters)
            : base(HttpStatusCode.InternalServerError, innerException, message, serviceParameters)
        {
        }
    }
}
