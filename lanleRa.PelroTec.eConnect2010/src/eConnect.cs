/*
 * Wraps the eConnect methods object to check that the integration service answers and to submit
 * XML documents to it. Methods lazily creates one shared instance and applies the current proxy
 * flag on every access. Execute sets that flag first, submits, and on three known transient
 * failure messages makes up to twenty more attempts. It always disposes and clears the instance
 * afterwards, so each call starts with a fresh one.
 */
using System;

namespace lanleRa.PelroTec.eConnect2010
{

    public class eConnect
    {
        #region Constants
        //--------------------------------------------------------------
        //  CONSTANTS
        //--------------------------------------------------------------
        private const string DYNAMICS_NAMESPACE = "Microsoft.Dynamics.GP.eConnect";

        #endregion

        #region Private Properties
        //--------------------------------------------------------------
        //  PRIVATE PROPERTIES
        //--------------------------------------------------------------
        private global::Microsoft.Dynamics.GP.eConnect.eConnectMethods _methods;
        /// <summary>
        /// Starts true and keeps the value from the last Execute call, so a later Validate uses
        /// whatever proxy setting Execute left behind.
        /// </summary>
        private bool _useProxy = true;
        #endregion

        #region Methods
        //--------------------------------------------------------------
        //  METHODS
        //--------------------------------------------------------------
        public global::Microsoft.Dynamics.GP.eConnect.eConnectMethods Methods
        {
            get
            {
                if (_methods == null)
                    _methods = new global::Microsoft.Dynamics.GP.eConnect.eConnectMethods();
                // Reapplied on every access, not only at creation, so a flag changed by Execute
                // also reaches an instance that already exists.
                _methods.RequireProxyService = _useProxy;
                return _methods;
            }
        }

        //  eConnect is included in 2010, so we just return true
        public bool Validate()
        {
            #region Validate eConnect exists

            //  Test connection
            try
            {
                // A reply is taken as proof that the service exists; the document is empty and is
                // not meant to create anything.
                Methods.CreateEntity("data source=tester;initial catalog=DYNAMICS;Integrated Security=SSPI;packet size=4096",
                                        "<eConnect></eConnect>");
            }
            catch (Exception ex)
            {
                // An exception raised from the eConnect namespace still means the service
                // answered, so it counts as success; any other source counts as unreachable.
                if (ex.Source == DYNAMICS_NAMESPACE)
                    return true;
                return false;
            }

            //  It is included in 2010, so we just return true
            return true;

            #endregion
        }

        public bool Execute(string xml, string connectionString, bool useProxy)
        {
            #region Push entitie(s)

            // Set before the first Methods access below, so the new instance picks up this proxy
            // setting.
            _useProxy = useProxy;

            try
            {
                //  Attempt to push
                Methods.CreateEntity(connectionString, xml);
            }
            catch (Exception ex)
            {

                // created stays false unless a retry succeeds, and then the failure is rethrown.
                var created = false;
                
                //  Count
                var i = 0;

                //  New message
                var message = ex.Message;
                var lastException = ex;

                //  Special processing to retry locked records
                if (ex.Message.Contains("The transaction has aborted.") || ex.Message.Contains("There was an error writing to the pipe: The pipe is being closed") || ex.Message.Contains("The write operation failed"))
                {
                    //  Retry 20 times
                    while (i < 20)
                    {
                        //  Retry
                        try
                        {
                            //  Attempt to push
                            Methods.CreateEntity(connectionString, xml);
                            created = true;
                            break;
                        }
                        catch (Exception retryException)
                        {
                            // message keeps the latest failure, so after twenty failed retries the
                            // text of the last attempt is thrown.
                            message = retryException.Message;
                            lastException = retryException;
                        }

                        //  Increment
                        i++;
                    }
                }

                // Failures that match none of the three messages skip the loop and are rethrown
                // here straight away.
                if (!created)
                {
                    //  Push back the original message
                    throw new Exception(message, lastException);
                }
            }
            finally
            {
                // Runs on success and on failure; setting the field to null makes the next Methods
                // access build a new instance.
                _methods.Dispose();
                _methods = null;

            }

            #endregion

            // Failures leave as exceptions, so this method never returns false.
            return true;
        }

        //  Make sure that the connection to GP closes
        ~eConnect()
        {
            try
            {
                //  Kill the method reference
                _methods?.Dispose();
            }
            catch (Exception)
            {
                // Exceptions during disposal are swallowed because a finalizer must not throw.
                return;
            }
        }
        #endregion
    }
}
