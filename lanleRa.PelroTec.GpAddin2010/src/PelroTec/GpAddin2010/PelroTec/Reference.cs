/*
 * The add-in's web reference "PelroTec" (its generated ASMX proxy, missing from the tree; only its
 * delegates are in Delegates.cs): a SOAP 1.1 client of the program's ASMX service (namespace
 * http://tempuri.org) with the operations the add-in calls, and the completed-event arguments its
 * delegates name.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace lanleRa.PelroTec.GpAddin2010.PelroTec
{
    /// <summary>
    /// The binding name and namespace tie every SOAP method below to one binding, so each request
    /// and SOAPAction uses the same namespace.
    /// </summary>
    [WebServiceBinding(Name = "PelroTecSoap", Namespace = "http://tempuri.org")]
    public class PelroTec : SoapHttpClientProtocol
    {
        /// <summary>
        /// Wrapped literal style sends the parameters as child elements of one element named after
        /// the operation, and the first argument sets the SOAPAction header the server dispatches
        /// on.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/RunMap", RequestNamespace = "http://tempuri.org", ResponseNamespace = "http://tempuri.org", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string RunMap(string mapId)
        {
            // Invoke serializes the array positionally against this method's own parameters and
            // returns the deserialized outputs, where element 0 is the return value, so the array
            // must keep the signature's order.
            return (string)Invoke("RunMap", new object[] { mapId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/RunMapWithDataTable", RequestNamespace = "http://tempuri.org", ResponseNamespace = "http://tempuri.org", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string RunMapWithDataTable(string mapId, string xml)
        {
            // The xml travels as an ordinary string element, so it is escaped inside the SOAP body
            // rather than embedded as markup.
            return (string)Invoke("RunMapWithDataTable", new object[] { mapId, xml })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/RunMapMsGpRealTime", RequestNamespace = "http://tempuri.org", ResponseNamespace = "http://tempuri.org", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string RunMapMsGpRealTime(string msGpRealTimeDataSourceId, string tableName, string xmlData, int eventType, string intercompanyid)
        {
            // Five values go in signature order, with eventType serialized as an integer element;
            // swapping any two here would send mismatched fields without a compile error.
            return (string)Invoke("RunMapMsGpRealTime", new object[] { msGpRealTimeDataSourceId, tableName, xmlData, eventType, intercompanyid })[0];
        }
    }

    /// <summary>The result of an asynchronous call: the string the operation returned.</summary>
    public class PelroTecCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds the deserialized outputs of the finished call; index 0 is the operation's return
        /// value.
        /// </summary>
        private readonly object[] results;

        internal PelroTecCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                // If the call failed or was cancelled, this throws instead of returning, so
                // handlers must check Error or Cancelled first or catch the exception.
                RaiseExceptionIfNecessary();
                return (string)results[0];
            }
        }
    }

    /// <summary>
    /// These subclasses add nothing; each gives one operation's completed delegate its own argument
    /// type while Result behaves identically for all of them.
    /// </summary>
    public class RunMapCompletedEventArgs : PelroTecCompletedEventArgs { internal RunMapCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RunMapCrmEntityCompletedEventArgs : PelroTecCompletedEventArgs { internal RunMapCrmEntityCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RunMapDataTableCompletedEventArgs : PelroTecCompletedEventArgs { internal RunMapDataTableCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RunMapInfoPathCompletedEventArgs : PelroTecCompletedEventArgs { internal RunMapInfoPathCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RunMapMsGpRealTimeCompletedEventArgs : PelroTecCompletedEventArgs { internal RunMapMsGpRealTimeCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RunMapWithDataTableCompletedEventArgs : PelroTecCompletedEventArgs { internal RunMapWithDataTableCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RunMapWithInfoPathCompletedEventArgs : PelroTecCompletedEventArgs { internal RunMapWithInfoPathCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class TestCurrentUserCompletedEventArgs : PelroTecCompletedEventArgs { internal TestCurrentUserCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
}
