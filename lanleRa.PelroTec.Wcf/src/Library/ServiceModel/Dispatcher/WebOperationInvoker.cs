/*
 * Written for the build: runs a check before the operation it wraps (the request validation and
 * authentication of the Description attributes); a request WebDispatchFormatter could not read is
 * answered with 400 first. A WebException from the check, or from the operation, answers the
 * request with its HTTP status and message; any other failure answers 500 with its message (a
 * fault on a web endpoint ends the whole process under Mono).
 */
using System;
using HttpStatusCode = System.Net.HttpStatusCode;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher
{
    public class WebOperationInvoker : IOperationInvoker
    {
        private readonly IOperationInvoker _invoker;
        private readonly Action _check;

        public WebOperationInvoker(IOperationInvoker invoker, Action check)
        {
            _invoker = invoker;
            _check = check;
        }

        public bool IsSynchronous
        {
            get { return true; }
        }

        public object[] AllocateInputs()
        {
            return _invoker.AllocateInputs();
        }

        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            try
            {
                object requestError;
                if (OperationContext.Current.IncomingMessageProperties.TryGetValue(WebDispatchFormatter.RequestErrorProperty, out requestError))
                    throw new WebException(HttpStatusCode.BadRequest, (Exception)requestError, "The request could not be read", null);
                try
                {
                    _check();
                }
                catch (WebException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new InternalServerException(ex, "The request could not be validated", null);
                }
                try
                {
                    return _invoker.Invoke(instance, inputs, out outputs);
                }
                catch (Exception ex)
                {
                    Exception error = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    if (error is WebException)
                        throw error;
                    throw new InternalServerException(error, "The operation failed", null);
                }
            }
            catch (WebException ex)
            {
                var response = WebOperationContext.Current.OutgoingResponse;
                response.StatusCode = ex.Status;
                response.StatusDescription = (ex.Message + (ex.InnerException == null ? string.Empty : ": " + ex.InnerException.Message))
                    .Replace("\r", " ").Replace("\n", " ");
                outputs = new object[0];
                return null;
            }
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
        {
            throw new NotSupportedException();
        }
    }
}
