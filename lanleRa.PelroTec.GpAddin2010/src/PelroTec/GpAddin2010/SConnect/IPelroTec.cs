using System.CodeDom.Compiler;
using System.ServiceModel;

namespace lanleRa.PelroTec.GpAddin2010.SConnect
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "SConnect.IPelroTec")]
    public interface IPelroTec
    {
        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/RunMap", ReplyAction = "http://tempuri.org/IPelroTec/RunMapResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapResponse1 RunMap(RunMapRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/RunMapDataTable", ReplyAction = "http://tempuri.org/IPelroTec/RunMapDataTableResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapDataTableResponse RunMapDataTable(RunMapDataTableRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/RunMapXml", ReplyAction = "http://tempuri.org/IPelroTec/RunMapXmlResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapXmlResponse RunMapXml(RunMapXmlRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/RunMapCrmRealTime", ReplyAction = "http://tempuri.org/IPelroTec/RunMapCrmRealTimeResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapCrmRealTimeResponse RunMapCrmRealTime(RunMapCrmRealTimeRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/RunMapMsGpRealTime", ReplyAction = "http://tempuri.org/IPelroTec/RunMapMsGpRealTimeResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapMsGpRealTimeResponse RunMapMsGpRealTime(RunMapMsGpRealTimeRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/RunMapInfoPath", ReplyAction = "http://tempuri.org/IPelroTec/RunMapInfoPathResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapInfoPathResponse RunMapInfoPath(RunMapInfoPathRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/RunMapSalesForceRealTime", ReplyAction = "http://tempuri.org/IPelroTec/RunMapSalesForceRealTimeResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapSalesForceRealTimeResponse RunMapSalesForceRealTime(RunMapSalesForceRealTimeRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/GetMaps", ReplyAction = "http://tempuri.org/IPelroTec/GetMapsResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        GetMapsResponse GetMaps(GetMapsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/GetMapColumns", ReplyAction = "http://tempuri.org/IPelroTec/GetMapColumnsResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        GetMapColumnsResponse GetMapColumns(GetMapColumnsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/SaveProcessErrors", ReplyAction = "http://tempuri.org/IPelroTec/SaveProcessErrorsResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        SaveProcessErrorsResponse SaveProcessErrors(SaveProcessErrorsRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/GetData", ReplyAction = "http://tempuri.org/IPelroTec/GetDataResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        GetDataResponse1 GetData(GetDataRequest1 request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/ValidateConnection", ReplyAction = "http://tempuri.org/IPelroTec/ValidateConnectionResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        ValidateConnectionResponse ValidateConnection(ValidateConnectionRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/GetRunErrors", ReplyAction = "http://tempuri.org/IPelroTec/GetRunErrorsResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        GetRunErrorsResponse GetRunErrors(GetRunErrorsRequest request);

        [OperationContractAttribute(Action = "http://tempuri.org/IPelroTec/GetMapOutputXml", ReplyAction = "http://tempuri.org/IPelroTec/GetMapOutputXmlResponse")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(EntityBase))]
        [ServiceKnownTypeAttribute(typeof(object[][]))]
        GetMapOutputXmlResponse1 GetMapOutputXml(GetMapOutputXmlRequest request);
    }
}
