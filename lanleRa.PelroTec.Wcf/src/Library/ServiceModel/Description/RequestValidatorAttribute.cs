/*
 * Written for the build: before the operation it marks runs, asks ServiceConfiguration whether
 * the configuration allows that operation (its Allow<operation> setting); a refused one is
 * answered with 403.
 */
using System;
using HttpStatusCode = System.Net.HttpStatusCode;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using lanleRa.PelroTec.Wcf.Library.Security;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Description
{
    /// <summary>
    /// Allowed only on methods, where it acts as the behavior of the operation it marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RequestValidatorAttribute : Attribute, IOperationBehavior
    {
        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            // The name is read once, here, and each request checks it against
            // ServiceConfiguration.
            string operationName = operationDescription.Name;
            // The wrapper runs this check before the original invoker. WebOperationInvoker turns
            // the WebException into the HTTP status of the reply.
            dispatchOperation.Invoker = new WebOperationInvoker(dispatchOperation.Invoker, () =>
            {
                // For example, if ValidateRequest("Delete") returns false, the reply gets status
                // 403 and the description "The operation Delete is not allowed", and the operation
                // does not run.
                if (!ServiceConfiguration.ValidateRequest(operationName))
                    throw new WebException(HttpStatusCode.Forbidden, null,
                        String.Format("The operation {0} is not allowed", operationName), new object[] { operationName });
            });
        }

        /// <summary>
        /// These interface members are left empty: the attribute adds no binding parameters,
        /// changes no client side and validates nothing.
        /// </summary>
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
