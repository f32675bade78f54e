/*
 * Declares the web contract for listing maps, reading their columns, and running maps with XML,
 * data-table or JSON-variable input. It also returns map output, saves process errors, and accepts
 * real-time event posts from several source systems. Each operation pairs an HTTP verb and URI
 * template with a method. Path and query variables bind by name to parameters, and any remaining
 * parameter takes the request body. Most operations also stack the request-validator,
 * dispatch-formatter and authentication attributes, but the paging, home and status endpoints
 * carry none of them.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Linq;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Description;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher;
using System.IO;
using System;

namespace lanleRa.PelroTec.Wcf.Contracts
{
    [ServiceContract(SessionMode = SessionMode.Allowed)]
    public interface IPelroTec
    {
        /// <summary>
        /// This is the base listing route. The filtered form below shares its path and adds a type
        /// query value.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/getmaplist")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        MapList GetMapList();

        /// <summary>
        /// extenderType is an int, so the type query value must parse as an integer; text such as
        /// type=abc fails conversion before the method runs.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebGet(UriTemplate = "/getmaplist?type={extenderType}")]
        [WebDispatchFormatter]
        [OperationAuthentication]
        MapList GetExtenderMapList(int extenderType);

        /// <summary>
        /// Both segments arrive as strings. For example, /getmaplist/extender/2/ABC gives
        /// extenderType "2" and extenderId "ABC", unlike the int query form above.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebGet(UriTemplate = "/getmaplist/extender/{extenderType}/{extenderId}")]
        [WebDispatchFormatter]
        [OperationAuthentication]
        MapList GetExtenderMaps(string extenderType, string extenderId);

        [OperationContract]
        [RequestValidator]
        [WebGet(UriTemplate = "/getmapsmartlist")]
        [WebDispatchFormatter]
        [OperationAuthentication]
        MapList GetSmartListMapList();

        /// <summary>
        /// Both segments are required to match the route, so a smart list name without a favorite
        /// name finds no operation here.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebGet(UriTemplate = "/getsmartlistmaps/{smartlistname}/{favoritename}")]
        [WebDispatchFormatter]
        [OperationAuthentication]
        MapList GetSmartListMapsList(string smartlistname, string favoritename);

        [OperationContract]
        [RequestValidator]
        [WebGet(UriTemplate = "/getmaplist/smartview/{smartViewId}")]
        [WebDispatchFormatter]
        [OperationAuthentication]
        SmartViewMapList GetSmartViewMapList(string smartViewId);

        /// <summary>
        /// map comes from the query string, so the route still matches when map is absent and the
        /// parameter is then null.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebGet(UriTemplate = "/getmapcolumns?map={map}")]
        [WebDispatchFormatter]
        [OperationAuthentication]
        MapColumnList GetMapColumns(string map);

        /// <summary>
        /// Here map is a path segment, so a request without it does not match this route.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebGet(UriTemplate = "/getmappedmapcolumns/{map}")]
        [WebDispatchFormatter]
        [OperationAuthentication]
        MapColumnList GetMappedMapColumns(string map);

        /// <summary>
        /// Name pins the operation name because RunMap is overloaded in C#, and WCF refuses
        /// duplicate operation names when it builds the contract. The template writes {mapid} while
        /// the parameter is mapId; template variables bind case-insensitively.
        /// </summary>
        [OperationContract(Name="RunMap")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebGet(UriTemplate = "/runmap/{mapid}")]
        RunMapResponse RunMap(string mapId);

        /// <summary>
        /// With a bare XML body, the request's root element becomes xml. No Name is set, so this
        /// takes the name RunMapDataTable and its overload must use another.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmapdatatable/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat=WebMessageFormat.Xml)]
        RunMapResponse RunMapDataTable(string mapId, XElement xml);

        [OperationContract(Name="RunMapXml")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmapxml/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        RunMapResponse RunMapXml(string mapId, XElement xml);

        [OperationContract(Name = "RunMapInfoPath")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmapinfopath/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        RunMapResponse RunMapInfoPath(string mapId, XElement xml);

        [OperationContract(Name = "GetMapOutputXml")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebGet(UriTemplate = "/getmapxml/{mapId}")]
        RunMapXmlResponse GetMapOutputXml(string mapId);

        [OperationContract(Name = "GetMapOutputXmlDataTable")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/getmapxml/datatable/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        RunMapXmlResponse GetMapOutputXmlDataTable(string mapId, XElement xml);

        [OperationContract(Name = "GetMapOutputXmlXml")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/getmapxml/xml/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        RunMapXmlResponse GetMapOutputXmlXml(string mapId, XElement xml);

        /// <summary>
        /// The Stream parameter receives the raw request body, such as a JSON object of map
        /// variables, which the implementation reads itself. The formatter attribute is limited to
        /// the Outgoing direction here, as on the other Stream variants.
        /// </summary>
        [OperationContract(Name = "RunMapWithVariables")]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmap/var/{mapId}", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json)]
        RunMapResponse RunMap(string mapId, Stream variables);

        [OperationContract(Name = "RunMapDataTableWithVariables")]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmapdatatable/var/{mapId}", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json)]
        RunMapResponse RunMapDataTable(string mapId, Stream data);

        [OperationContract(Name="RunMapXmlWithVariables")]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmapxml/var/{mapId}", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json)]
        RunMapResponse RunMapXml(string mapId, Stream data);

        /// <summary>
        /// Unlike the Stream variants, this variables overload takes a RequestData parameter from a
        /// bare XML body and uses the formatter's default direction.
        /// </summary>
        [OperationContract(Name = "RunMapInfoPathWithVariables")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmapinfopath/var/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        RunMapResponse RunMapInfoPath(string mapId, RequestData data);

        [OperationContract(Name = "GetMapOutputXmlWithVariables")]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/getmapxml/var/{mapId}", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json)]
        RunMapXmlResponse GetMapOutputXml(string mapId, Stream variables);

        /// <summary>
        /// Although the name says variables, this overload takes RequestData from a bare XML body
        /// rather than a JSON stream.
        /// </summary>
        [OperationContract(Name = "GetMapOutputXmlDataTableWithVariables")]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/getmapxml/datatable/var/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        RunMapXmlResponse GetMapOutputXmlDataTable(string mapId, RequestData data);

        [OperationContract(Name = "GetMapOutputXmlXmlWithVariables")]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/getmapxml/xml/var/{mapId}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        RunMapXmlResponse GetMapOutputXmlXml(string mapId, RequestData data);

        /// <summary>
        /// Wrapped style means the XML body must sit inside an element named after the operation,
        /// holding a child for xml. The response is wrapped the same way. infer arrives as a raw
        /// path string such as "true", not as a bool.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/runmapdatatable/all/{mapId}/{infer}", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Xml)]
        RunMapAllResponse RunMapDataTableWithErrors(string mapId, string infer, XElement xml);

        /// <summary>
        /// The query keys differ from the parameter names, and the braces name the parameter. For
        /// example, /saveerrors/12?server=S&amp;technicalName=T&amp;runNumber=3 yields mapId "12",
        /// tenantServer "S", tenantTechnicalName "T" and runNumber "3", all strings.
        /// </summary>
        [OperationContract(Name = "SaveProcessErrors")]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/saveerrors/{mapId}?server={tenantServer}&technicalName={tenantTechnicalName}&runNumber={runNumber}", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml)]
        bool SaveProcessErrors(string mapId, string tenantServer, string tenantTechnicalName, string runNumber, XElement xml);

        /// <summary>
        /// The bare XML response format is set explicitly on this route instead of being left to
        /// the endpoint default.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebGet(UriTemplate = "/getalldata/{mapid}", ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetDataComplete(string mapId);

        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(Method = "POST", UriTemplate = "/getalldata/var/{mapid}", ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetDataCompleteWithVariables(string mapId, Stream variables);

        /// <summary>
        /// This operation has no validator, formatter or authentication attribute. The query key
        /// session binds to sessionid, and pageSize and pageNumber must parse as integers, as in
        /// ?session=s1&amp;pageSize=50&amp;pageNumber=2.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/getdata/{mapid}?session={sessionId}&pageSize={pageSize}&pageNumber={pageNumber}")]
        DataReaderController GetData(string mapid, string sessionid, int pageSize, int pageNumber);

        /// <summary>
        /// The empty template matches the service base address itself, and the returned Stream is
        /// written out as the raw response body.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "")]
        Stream HomePage();
        
        /// <summary>
        /// Like the session check below, this carries no validator or authentication attribute, so
        /// it answers without the checks the map operations apply.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/validate")]
        DateTime Validate();
        
        [OperationContract]
        [WebGet(UriTemplate = "/validatesession")]
        string ValidateSession();

        /// <summary>
        /// WebInvoke without RequestFormat or BodyStyle defaults to XML and Bare, so the posted
        /// event document is the xml parameter itself. The same holds for the SQL and GP routes
        /// below.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(UriTemplate = "/crm/{dataSourceId}/{eventType}", Method = "POST")]
        RunMapResponses RunMapCrmRealTime(string dataSourceId, string eventType, XElement xml);

        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(UriTemplate = "/mssql/{dataSourceId}/{eventType}", Method = "POST")]
        RunMapResponses RunMapMssqlRealTime(string dataSourceId, string eventType, XElement xml);

        /// <summary>
        /// GP events add companyId as a third path segment; for example, /gp/ds1/update/C1 gives
        /// dataSourceId "ds1", eventType "update" and companyId "C1".
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter]
        [OperationAuthentication]
        [WebInvoke(UriTemplate = "/gp/{dataSourceId}/{eventType}/{companyId}", Method = "POST")]
        RunMapResponses RunMapGpRealtime(string dataSourceId, string eventType, string companyId, XElement xml);

        /// <summary>
        /// The JSON records arrive as a raw Stream for the implementation to parse.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(UriTemplate = "/sf/{dataSourceId}/{eventType}", Method = "POST", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RunMapResponses RunMapSalesForceRealTime(string dataSourceId, string eventType, Stream records);

        /// <summary>
        /// This is a fixed route with no path variables, so the raw JSON stream is the only input.
        /// </summary>
        [OperationContract]
        [RequestValidator]
        [WebDispatchFormatter(WebDispatchFormatter.FormatterDirection.Outgoing)]
        [OperationAuthentication]
        [WebInvoke(UriTemplate = "/nav/", Method = "POST", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RunMapResponses RunMapNavRealTime(Stream records);
    }
}
