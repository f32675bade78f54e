/*
 * Stands in for the NAV connector's web reference "NavSystemService" (its generated proxy, missing
 * from the tree): a SOAP 1.1 client of the NAV system service (document/literal, namespace
 * urn:microsoft-dynamics-schemas/nav/system/) with the one operation SystemServiceHelper calls,
 * Companies. Compiled into Connectors.Nav; the NAV stand-in (NavServer.cs) answers it.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Nav.NavSystemService
{
    [WebServiceBinding(Name = "SystemService_Binding", Namespace = SystemService.Namespace)]
    public class SystemService : SoapHttpClientProtocol
    {
        public const string Namespace = "urn:microsoft-dynamics-schemas/nav/system/";

        [SoapDocumentMethod(Namespace + ":Companies", RequestNamespace = Namespace, ResponseElementName = "Companies_Result", ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return_value")]
        public string[] Companies()
        {
            object[] results = this.Invoke("Companies", new object[0]);
            return (string[])results[0];
        }
    }
}
