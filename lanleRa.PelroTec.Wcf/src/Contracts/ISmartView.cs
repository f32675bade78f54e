/*
 * Declares three POST query endpoints that return data as a string from CRM organizations, GP
 * companies and Salesforce base objects. Each takes its target from the path and its query as XML.
 * WrappedRequest means the body must nest the query element inside an element named after the
 * operation, while the string result goes out unwrapped.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Linq;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Description;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [ServiceContract(SessionMode = SessionMode.Allowed)]
    public interface ISmartView
    {
        [WebInvoke(UriTemplate = "/getdata/crm/{organization}", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Xml, Method = "POST")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationContract]
        [OperationAuthentication]
        string GetCrmDataByQuery(string organization, XElement query);

        [WebInvoke(UriTemplate = "/getdata/gp/{company}", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Xml, Method = "POST")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationContract]
        [OperationAuthentication]
        string GetGpDataByQuery(string company, XElement query);

        [WebInvoke(UriTemplate = "/getdata/sf/{baseObject}", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Xml, Method = "POST")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationContract]
        [OperationAuthentication]
        string GetSfDataByQuery(string baseObject, XElement query);
    }
}
