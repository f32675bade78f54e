/*
 * Stands in for the older eConnect client (Microsoft.GreatPlains.eConnect.eConnectMethods) that the
 * first eConnect helper (eConnect) calls; it records the document as the newer stand-in does
 * (see eConnectMethods.cs), with errors sourced from this namespace.
 */
using System;

namespace Microsoft.GreatPlains.eConnect
{
    public class EnumTypes
    {
        public enum ConnectionStringType { SqlClient }
        public enum SchemaValidationType { None }
    }

    public class eConnectMethods
    {
        public bool eConnect_EntryPoint(string connectionString, EnumTypes.ConnectionStringType connectionType, string xml, EnumTypes.SchemaValidationType validationType, string schema)
        {
            Microsoft.Dynamics.GP.eConnect.eConnectDocument.Record(connectionString, xml, "Microsoft.GreatPlains.eConnect");
            return true;
        }
    }
}
