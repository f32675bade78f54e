/*
 * Takes the incoming and outgoing web contexts, the operation parameters, a validator type,
 * security flags and a source. Returns an IIdentity for the request.
 */
using System.Security.Principal;
using System.ServiceModel.Web;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher
{
    public interface IWebAuthenticationHandler
    {
        IIdentity Authenticate(IncomingWebRequestContext request, OutgoingWebResponseContext response, object[] parameters, System.Type validatorType, bool secure, bool requiresTransportLayerSecurity, string source);
    }
}
