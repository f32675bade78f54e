/*
 * Written for the build: a request whose caller failed validation, answered with 401.
 */
using System;
using System.Net;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions
{
    public class UnauthorizedException : WebException
    {
        public UnauthorizedException(Exception innerException, string message, object[] serviceParameters)
            : base(HttpStatusCode.Unauthorized, innerException, message, serviceParameters)
        {
        }
    }
}
