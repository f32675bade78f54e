/*
 * Wraps the eConnect entry point to check that it can be called and to send XML documents over a
 * SqlClient connection string with schema validation off. Validate and Execute both call through
 * the Methods property. Validate answers with a boolean, while Execute returns true or throws a
 * rebuilt exception.
 */
using System;
using Microsoft.GreatPlains.eConnect;


namespace lanleRa.PelroTec.eConnect
{
    public class eConnect
    {
        const string DYNAMICS_NAMESPACE = "Microsoft.GreatPlains.eConnect";
        const string PELROTEC_SOURCE = "PelroTeceConnect";
        
        private eConnectMethods _methods;
        public eConnectMethods Methods
        {
            get
            {
                // While _methods is null, each access builds a new instance.
                if (_methods == null)
                {
                    return new eConnectMethods();
                }
                return _methods;
            }
        }

        public bool Validate()
        {
            try
            {
                Methods.eConnect_EntryPoint("data source=tester;initial catalog=DYNAMICS;Integrated Security=SSPI;packet size=4096", EnumTypes.ConnectionStringType.SqlClient, "<eConnect></eConnect>", EnumTypes.SchemaValidationType.None, "");
            }
            catch (Exception ex)
            {
                // An exception raised by the eConnect library itself still counts as reachable; an
                // exception from any other source means the call failed.
                if (ex.Source == DYNAMICS_NAMESPACE) return true;
                return false;
            }
            return true;
        }

        public bool Execute(string xml, string connectionString)
        {
            try
            {
                Methods.eConnect_EntryPoint(connectionString, EnumTypes.ConnectionStringType.SqlClient, xml, EnumTypes.SchemaValidationType.None, "");
            }
            catch (Exception ex)
            {
                string message = string.Empty;
                // The inner exception's message is preferred over the outer one.
                if (ex.InnerException != null) message = ex.InnerException.Message;
                else message = ex.Message;
                // All three nested levels carry the same message, so callers reading any
                // InnerException depth see it.
                Exception wrappedEx = new Exception(message, new Exception(message, new Exception(message)));
                wrappedEx.Source = "econnect";
                throw wrappedEx;
            }
            return true;
        }

        ~eConnect()
        {
            _methods = null;
        }
    }
}
