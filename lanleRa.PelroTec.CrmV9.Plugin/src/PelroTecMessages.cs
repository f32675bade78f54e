/*
 * The message classes of the PelroTecSoapClient in PelroTec.cs, written from that client: for
 * each operation of the ASMX service a request and a response message whose unwrapped body is
 * the operation element (namespace http://tempuri.org) holding the parameters, or the Result.
 */
namespace lanleRa.PelroTec.CrmV9.Plugin.PelroTec {
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapRequest {
        
        /// <summary>
        /// The contract is unwrapped, so the element named here sits directly in the SOAP body with
        /// no extra wrapper around it. Changing Name or Namespace changes the element the service
        /// receives.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMap", Namespace="http://tempuri.org", Order=0)]
        public RunMapRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapRequestBody {
        
        /// <summary>
        /// No Name is set on the data member, so the field name becomes the child element name, and
        /// renaming mapId renames the XML element. EmitDefaultValue=false drops the element
        /// entirely when mapId is null, instead of sending an empty or nil element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mapId;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapResponse {
        
        /// <summary>
        /// Body is filled from the reply element with this name and namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapResponse", Namespace="http://tempuri.org", Order=0)]
        public RunMapResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapResponseBody {
        
        /// <summary>
        /// The member is not marked required, so when a reply omits RunMapResult the field stays
        /// null. Callers may get null as well as a string.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RunMapResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapWithDataTableRequest {
        
        /// <summary>
        /// RunMapWithDataTable takes two parameters. Order, not declaration order, fixes their
        /// sequence in the request as mapId then xml.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapWithDataTable", Namespace="http://tempuri.org", Order=0)]
        public RunMapWithDataTableRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapWithDataTableRequestBody {
        
        /// <summary>
        /// Order 0 puts mapId first. When mapId is null it is left out, and the body holds only the
        /// xml element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mapId;
        
        /// <summary>
        /// The payload is a string, so any markup in it is escaped as text inside the xml element
        /// rather than nested as child elements.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string xml;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapWithDataTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapWithDataTableResponse", Namespace="http://tempuri.org", Order=0)]
        public RunMapWithDataTableResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapWithDataTableResponseBody {
        
        /// <summary>
        /// RunMapWithDataTableResult stays null when the reply omits it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RunMapWithDataTableResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapDataTableRequest {
        
        /// <summary>
        /// This operation's body carries three members, one more than RunMapWithDataTable. Its
        /// element names are spelled mapID and interID, with a capital ID.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapDataTable", Namespace="http://tempuri.org", Order=0)]
        public RunMapDataTableRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapDataTableRequestBody {
        
        /// <summary>
        /// XML element names are case sensitive, so mapID here and mapId in the other requests are
        /// distinct elements. Each field's spelling has to match the operation it belongs to.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mapID;
        
        /// <summary>
        /// Order=1 places interID between mapID and xml. When interID is null it is omitted, and
        /// xml follows mapID directly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string interID;
        
        /// <summary>
        /// Like the other xml members, this string is escaped as text and left out when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string xml;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapDataTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapDataTableResponse", Namespace="http://tempuri.org", Order=0)]
        public RunMapDataTableResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapDataTableResponseBody {
        
        /// <summary>
        /// RunMapDataTableResult is null when the reply has no such element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RunMapDataTableResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapWithInfoPathRequest {
        
        /// <summary>
        /// RunMapWithInfoPath carries the same two members as RunMapWithDataTable, mapId then xml.
        /// Only its request and reply element names differ.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapWithInfoPath", Namespace="http://tempuri.org", Order=0)]
        public RunMapWithInfoPathRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapWithInfoPathRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mapId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string xml;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapWithInfoPathResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapWithInfoPathResponse", Namespace="http://tempuri.org", Order=0)]
        public RunMapWithInfoPathResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapWithInfoPathResponseBody {
        
        /// <summary>
        /// RunMapWithInfoPathResult is null when the reply omits it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RunMapWithInfoPathResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapInfoPathRequest {
        
        /// <summary>
        /// RunMapInfoPath matches RunMapDataTable's three members, mapID, interID and xml in that
        /// order, under its own element name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapInfoPath", Namespace="http://tempuri.org", Order=0)]
        public RunMapInfoPathRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapInfoPathRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mapID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string interID;
        
        /// <summary>
        /// The xml string is escaped as element text and omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string xml;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapInfoPathResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapInfoPathResponse", Namespace="http://tempuri.org", Order=0)]
        public RunMapInfoPathResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapInfoPathResponseBody {
        
        /// <summary>
        /// RunMapInfoPathResult stays null if the reply leaves it out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RunMapInfoPathResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestCurrentUserRequest {
        
        /// <summary>
        /// The body class declares no members, so the request carries an empty TestCurrentUser
        /// element and no parameters.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestCurrentUser", Namespace="http://tempuri.org", Order=0)]
        public TestCurrentUserRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class TestCurrentUserRequestBody {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestCurrentUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestCurrentUserResponse", Namespace="http://tempuri.org", Order=0)]
        public TestCurrentUserResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class TestCurrentUserResponseBody {
        
        /// <summary>
        /// TestCurrentUserResult is null when the reply omits it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TestCurrentUserResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapCrmEntityRequest {
        
        /// <summary>
        /// The element name RunMapCrmEntity, in the tempuri namespace, is what the service sees as
        /// the operation body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapCrmEntity", Namespace="http://tempuri.org", Order=0)]
        public RunMapCrmEntityRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapCrmEntityRequestBody {
        
        /// <summary>
        /// crmEntityXml goes first by Order=0 and, as a string, is escaped as element text. When it
        /// is null, realTimeDataSourceId becomes the first element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string crmEntityXml;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string realTimeDataSourceId;
        
        /// <summary>
        /// eventType is a string here, so the caller's text is sent as given and dropped when null.
        /// This differs from the int eventType in RunMapMsGpRealTimeRequestBody.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string eventType;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapCrmEntityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapCrmEntityResponse", Namespace="http://tempuri.org", Order=0)]
        public RunMapCrmEntityResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapCrmEntityResponseBody {
        
        /// <summary>
        /// RunMapCrmEntityResult remains null if the reply has no such element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RunMapCrmEntityResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapMsGpRealTimeRequest {
        
        /// <summary>
        /// This operation takes five members, sent in Order as msGpRealTimeDataSourceId, tableName,
        /// xmlData, eventType and intercompanyid.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapMsGpRealTime", Namespace="http://tempuri.org", Order=0)]
        public RunMapMsGpRealTimeRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapMsGpRealTimeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string msGpRealTimeDataSourceId;
        
        /// <summary>
        /// tableName is a string sent as element text and omitted when null, like the other string
        /// members of this body.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string tableName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string xmlData;
        
        /// <summary>
        /// eventType is an int without EmitDefaultValue=false, so it is always written, even as 0
        /// when the caller never sets it. The string members around it are omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int eventType;
        
        /// <summary>
        /// Order=4 places intercompanyid last, after eventType. A null value leaves eventType as
        /// the final element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string intercompanyid;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RunMapMsGpRealTimeResponse {
        
        /// <summary>
        /// Body is read from the RunMapMsGpRealTimeResponse element in the tempuri namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RunMapMsGpRealTimeResponse", Namespace="http://tempuri.org", Order=0)]
        public RunMapMsGpRealTimeResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org")]
    public partial class RunMapMsGpRealTimeResponseBody {
        
        /// <summary>
        /// RunMapMsGpRealTimeResult is null when the reply omits it, so callers should handle null
        /// as well as text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RunMapMsGpRealTimeResult;
    }
}
