/*
 * Written for the build: an exception that carries the HTTP status the service answers with, the
 * message for the caller and the values of the request it concerns. The invoker that
 * OperationAuthentication and RequestValidator install turns it into that status.
 */
using System;
using System.Net;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions
{
    public class WebException : Exception
    {
        public HttpStatusCode Status { get; private set; }
        public object[] ServiceParameters { get; private set; }

        public WebException(HttpStatusCode status, Exception innerException, string message, object[] serviceParameters)
            : base(message, innerException)
        {
            Status = status;
            ServiceParameters = serviceParameters;
        }
    }
}
