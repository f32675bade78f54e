/*
 * Submits XML to eConnect's CreateEntity through one lazily created eConnectMethods client.
 * Execute stores the proxy choice, and the Methods getter applies it on every access. Execute
 * retries only the three transport failures it recognises and disposes the client when it ends.
 * Validate probes the service, and the finalizer disposes the client.
 */
using System;
using Microsoft.Dynamics.GP.eConnect;

namespace lanleRa.PelroTec.eConnect2013 {
    public class eConnect {
        const string DYNAMICS_NAMESPACE = "Microsoft.Dynamics.GP.eConnect";

        bool _useProxy = true;
        eConnectMethods _methods;
        public eConnectMethods Methods {
            get {
                if (_methods == null) {
                    _methods = new eConnectMethods();
                }
                // Set on every access, so a later Execute with a different useProxy also changes
                // the existing client.
                _methods.RequireProxyService = _useProxy;
                return _methods;
            }
        }

        public bool Validate() {
            try {
                Methods.CreateEntity(string.Format(@"data source=tester;initial catalog=DYNAMICS;Integrated Security=SSPI;packet size=4096"), "<eConnect></eConnect>");
            } catch (Exception ex) {
                // An error raised by eConnect itself shows the service answered, so it counts as
                // reachable; an error from any other source does not.
                if (ex.Source == DYNAMICS_NAMESPACE)
                    return true;
                else
                    return false;
            }
            return true;
        }
        public bool Execute(string xml, string connectionString, bool useProxy) {
            _useProxy = useProxy;
            try {
                Methods.CreateEntity(connectionString, xml);
            } catch (Exception e) {
                bool success = false;
                int retries = 0;
                var lastMessage = e.Message;
                var lastException = e;
                // Only these three message fragments start retries; any other failure goes
                // straight to the rethrow with its first message.
                if (e.Message.Contains("The transaction has aborted.") ||
                    e.Message.Contains("There was an error writing to the pipe: The pipe is being closed") ||
                    e.Message.Contains("The write operation failed")) {


                    // Allows up to twenty retries after the first call, so at most twenty-one
                    // calls; break stops at the first success.
                    while (retries < 20 && success == false) {
                        try {
                            Methods.CreateEntity(connectionString, xml);
                            success = true;
                            break;
                        } catch (Exception ex) {
                            lastMessage = ex.Message;
                            lastException = ex;
                            // don't care, go agian.
                        }
                        retries++;
                    }
                }

                // Rethrows a plain Exception with the last failure's message and that failure as
                // its inner exception.
                if (!success)
                    throw new Exception(lastMessage, lastException);
            } finally {
                _methods.Dispose();
                _methods = null;
            }
            return true;
        }

        ~eConnect () {
            // attempt to dispose of methods so that it doesn't hang around
            try {
                if (_methods != null)
                    _methods.Dispose();
            } catch (Exception) {
                // don't care if this throws an exception
            }
        }

    }
}
