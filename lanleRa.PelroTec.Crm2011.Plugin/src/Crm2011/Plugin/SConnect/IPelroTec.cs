/*
 * The service contract and the types that PelroTecClient and the requests in PelroTec.cs name,
 * written from those callers: the IPelroTec operations, the response messages and the data
 * contracts of the engine's namespace. Nothing in this assembly reads their members, so they
 * carry none beyond the enum values.
 */
namespace lanleRa.PelroTec.Crm2011.Plugin.SConnect {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SConnect.IPelroTec")]
    public interface IPelroTec {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMap", ReplyAction="http://tempuri.org/IPelroTec/RunMapResponse")]
        RunMapResponse RunMap(RunMapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapDataTable", ReplyAction="http://tempuri.org/IPelroTec/RunMapDataTableResponse")]
        RunMapResponse RunMapDataTable(RunMapDataTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapXml", ReplyAction="http://tempuri.org/IPelroTec/RunMapXmlResponse")]
        RunMapResponse RunMapXml(RunMapXmlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapCrmRealTime", ReplyAction="http://tempuri.org/IPelroTec/RunMapCrmRealTimeResponse")]
        RealTimeRunMapResponse RunMapCrmRealTime(RunMapCrmRealTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapMsGpRealTime", ReplyAction="http://tempuri.org/IPelroTec/RunMapMsGpRealTimeResponse")]
        RealTimeRunMapResponse RunMapMsGpRealTime(RunMapMsGpRealTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapInfoPath", ReplyAction="http://tempuri.org/IPelroTec/RunMapInfoPathResponse")]
        RunMapResponse RunMapInfoPath(RunMapInfoPathRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapSalesForceRealTime", ReplyAction="http://tempuri.org/IPelroTec/RunMapSalesForceRealTimeResponse")]
        RealTimeRunMapResponse RunMapSalesForceRealTime(RunMapSalesForceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetMaps", ReplyAction="http://tempuri.org/IPelroTec/GetMapsResponse")]
        MapListResponse GetMaps(MapListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetMapColumns", ReplyAction="http://tempuri.org/IPelroTec/GetMapColumnsResponse")]
        MapColumnListResponse GetMapColumns(MapColumnListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/SaveProcessErrors", ReplyAction="http://tempuri.org/IPelroTec/SaveProcessErrorsResponse")]
        MessageResponse SaveProcessErrors(SaveProcessErrorsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetData", ReplyAction="http://tempuri.org/IPelroTec/GetDataResponse")]
        GetDataResponse GetData(GetDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/ValidateConnection", ReplyAction="http://tempuri.org/IPelroTec/ValidateConnectionResponse")]
        MessageResponse ValidateConnection(MessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetRunErrors", ReplyAction="http://tempuri.org/IPelroTec/GetRunErrorsResponse")]
        GetDataResponse GetRunErrors(GetErrorDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetMapOutputXml", ReplyAction="http://tempuri.org/IPelroTec/GetMapOutputXmlResponse")]
        GetMapOutputXmlResponse GetMapOutputXml(RunMapOutputXmlRequest request);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageResponse", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class MessageResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapResponse", Namespace="")]
    public class RunMapResponse : MessageResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMapOutputXmlResponse", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class GetMapOutputXmlResponse : RunMapResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RealTimeRunMapResponse", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RealTimeRunMapResponse : MessageResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MapListResponse", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class MapListResponse : MessageResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MapColumnListResponse", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class MapColumnListResponse : MessageResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GetDataResponse", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class GetDataResponse : MessageResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Map", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class Map {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DataReaderController", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class DataReaderController {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorDataReaderController", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class ErrorDataReaderController {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="RealTimeDataSourceEventType", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum RealTimeDataSourceEventType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Create = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="WebRequestMapListType", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum WebRequestMapListType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        all = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        extender = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        smartlist = 2,
    }
}
