/*
 * Written for the build: before the operation it marks runs, takes the caller's user and password
 * from the HTTP Basic Authorization header (none: empty) and has ServiceConfiguration.ValidateUser
 * check them against the security settings of the operation. A refused caller gets 401 with a
 * Basic challenge, so a client holding credentials sends them again; an accepted one runs the
 * operation as its identity.
 */
using System;
using System.Net;
using System.Security.Principal;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using lanleRa.PelroTec.Wcf.Library.Security;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Description
{
    [AttributeUsage(AttributeTargets.Method)]
    public class OperationAuthenticationAttribute : Attribute, IOperationBehavior
    {
        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            string operationName = operationDescription.Name;
            dispatchOperation.Invoker = new WebOperationInvoker(dispatchOperation.Invoker, () => Authenticate(operationName));
        }

        private static void Authenticate(string operationName)
        {
            string user = string.Empty;
            string password = string.Empty;
            string authorization = WebOperationContext.Current.IncomingRequest.Headers[HttpRequestHeader.Authorization];
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                int colon = credentials.IndexOf(':');
                user = colon < 0 ? credentials : credentials.Substring(0, colon);
                password = colon < 0 ? string.Empty : credentials.Substring(colon + 1);
            }

            try
            {
                ServiceConfiguration.ValidateUser(user, password, operationName);
            }
            catch (UnauthorizedException)
            {
                WebOperationContext.Current.OutgoingResponse.Headers[HttpResponseHeader.WwwAuthenticate] = "Basic realm=\"PelroTec\"";
                throw;
            }

            Thread.CurrentPrincipal = new GenericPrincipal(new PasswordIdentity(user, "Basic", password), new string[0]);
        }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
