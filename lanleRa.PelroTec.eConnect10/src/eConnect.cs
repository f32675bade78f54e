/*
 * Passes an XML document to the eConnect entry point with a SQL connection string and no schema
 * validation, retrying when the error message names an aborted transaction or a failed pipe write.
 * The Methods property creates the eConnectMethods object lazily, and Execute disposes and clears
 * it after every call, so each call gets a fresh one. Validate probes the service with an empty
 * document, and a finalizer disposes any object still held.
 */
using System;
using System.EnterpriseServices;
using Microsoft.Dynamics.GP.eConnect;

namespace lanleRa.PelroTec.eConnect10
{
    public class eConnect
    {
        private Microsoft.Dynamics.GP.eConnect.eConnectMethods _methods = null;
        public Microsoft.Dynamics.GP.eConnect.eConnectMethods Methods
        {
            get
            {
                // A null field, as left by Execute's cleanup, makes the next access build a new
                // instance.
                if (_methods == null)
                {
                    _methods = new Microsoft.Dynamics.GP.eConnect.eConnectMethods();
                }
                return _methods;
            }
        }

        private const string DYNAMICS_NAMESPACE = "Microsoft.Dynamics.GP.eConnect";
        public bool Validate()
        {

            try
            {
                this.Methods.eConnect_EntryPoint("data source=tester;initial catalog=DYNAMICS;Integrated Security=SSPI;packet size=4096", Microsoft.Dynamics.GP.eConnect.EnumTypes.ConnectionStringType.SQL, "<eConnect></eConnect>", Microsoft.Dynamics.GP.eConnect.EnumTypes.SchemaValidationType.None, "");
            }
            catch (Exception exc)
            {
                // An exception raised from the eConnect library itself means the service answered,
                // so it counts as installed and reachable; an exception from any other source
                // returns false.
                if (exc.Source == DYNAMICS_NAMESPACE)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private bool _useProxy = true;
        public bool Execute(string xml, string connectionString, bool useProxy)
        {
            _useProxy = useProxy;
            try
            {
                this.Methods.eConnect_EntryPoint(connectionString, Microsoft.Dynamics.GP.eConnect.EnumTypes.ConnectionStringType.SQL, xml, Microsoft.Dynamics.GP.eConnect.EnumTypes.SchemaValidationType.None, "");
            }
            catch (Exception exc)
            {
                // Retry on transient transaction or pipe errors
                bool success = false;
                int retry = 0;
                string excMessage = exc.Message;
                Exception lastException = exc;
                // Loops at most 20 times and stops at the first success; the condition reads the
                // first exception's message, while excMessage keeps the latest failure for the
                // final throw.
                while ((exc.Message.Contains("The transaction has aborted.")
                    || exc.Message.Contains("There was an error writing to the pipe: The pipe is being closed")
                    || exc.Message.Contains("The write operation failed"))
                    && retry < 20 && success == false)
                {
                    
                    try
                    {
                        this.Methods.eConnect_EntryPoint(connectionString, Microsoft.Dynamics.GP.eConnect.EnumTypes.ConnectionStringType.SQL, xml, Microsoft.Dynamics.GP.eConnect.EnumTypes.SchemaValidationType.None, "");
                        success = true;
                    }
                    catch (Exception exc2)
                    {
                        excMessage = exc2.Message;
                        lastException = exc2;
                    }
                    retry++;
                }

                if (!success)
                {
                    // Other errors, or 20 failed retries, surface as a plain Exception carrying
                    // the last message, with the last failure as its inner exception.
                    throw new Exception(excMessage, lastException);
                }
            }
            finally
            {
                // Runs on success and on failure; Execute has already gone through Methods, so
                // _methods is non-null here.
                _methods.Dispose();
                _methods = null;
            }
            return true;
        }

        ~eConnect()
        {
            try
            {
                // Skips disposal when Execute already released the object; exceptions from Dispose
                // are swallowed so the finalizer never throws.
                if (_methods != null)
                {
                    _methods.Dispose();
                }
            }
            catch (Exception)
            {

            }
        }


    }
}
