/*
 * Stands in for the CRM 4 plug-in's web reference "PelroTec" (its generated ASMX proxy, missing
 * from the tree): a SOAP 1.1 client of the program's ASMX service (namespace http://tempuri.org)
 * with the one operation the plug-in calls, RunMapCrmEntity. Compiled into Crm.Plugin.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace lanleRa.PelroTec.Crm.Plugin.PelroTec
{
    [WebServiceBinding(Name = "PelroTecSoap", Namespace = "http://tempuri.org")]
    public class PelroTec : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/RunMapCrmEntity", RequestNamespace = "http://tempuri.org", ResponseNamespace = "http://tempuri.org", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string RunMapCrmEntity(string crmEntityXml, string realTimeDataSourceId, string eventType)
        {
            object[] results = this.Invoke("RunMapCrmEntity", new object[] { crmEntityXml, realTimeDataSourceId, eventType });
            return (string)results[0];
        }
    }
}
