#pragma warning disable 1591

namespace lanleRa.PelroTec.GpAddin2013.SConnect {


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum RealTimeDataSourceEventType {

        Create,

        Delete,

        Update,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Map.ScriptOptions", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum MapScriptOptions {

        CSharp,

        VisualBasic,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum LogMapDetailType {

        start,

        tasks,

        pretasks,

        globalvariables,

        datasource,

        documenttasks,

        document,

        mapsetup,

        buildassembly,

        validation,

        maprun,

        xmlcreate,

        datasend,

        none,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum LogDataTableType {

        Source,

        SourceGrouped,

        Mapped,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum LogDocumentDetailType {

        setup,

        map,

        localconst,

        globalconst,

        translation,

        dynamicfields,

        restriction,

        xmlcreate,

        parameterprocessing,

        pretasks,

        posttasks,

        send,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TaskBase.TaskTypes", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum TaskBaseTaskTypes {

        MapDataCheck,

        MapPre,

        DocumentPre,

        DocumentPostSuccess,

        DocumentPostFailure,

        MapPostSuccess,

        MapPostFailure,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum WebRequestMapListType {

        all,

        extender,

        smartlist,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SConnect.IPelroTec")]
    public interface IPelroTec {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMap", ReplyAction="http://tempuri.org/IPelroTec/RunMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapResponse1 RunMap(RunMapRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapDataTable", ReplyAction="http://tempuri.org/IPelroTec/RunMapDataTableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapDataTableResponse RunMapDataTable(RunMapDataTableRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapXml", ReplyAction="http://tempuri.org/IPelroTec/RunMapXmlResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapXmlResponse RunMapXml(RunMapXmlRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapCrmRealTime", ReplyAction="http://tempuri.org/IPelroTec/RunMapCrmRealTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapCrmRealTimeResponse RunMapCrmRealTime(RunMapCrmRealTimeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapMsGpRealTime", ReplyAction="http://tempuri.org/IPelroTec/RunMapMsGpRealTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapMsGpRealTimeResponse RunMapMsGpRealTime(RunMapMsGpRealTimeRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapInfoPath", ReplyAction="http://tempuri.org/IPelroTec/RunMapInfoPathResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapInfoPathResponse RunMapInfoPath(RunMapInfoPathRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/RunMapSalesForceRealTime", ReplyAction="http://tempuri.org/IPelroTec/RunMapSalesForceRealTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        RunMapSalesForceRealTimeResponse RunMapSalesForceRealTime(RunMapSalesForceRealTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetMaps", ReplyAction="http://tempuri.org/IPelroTec/GetMapsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        GetMapsResponse GetMaps(GetMapsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetMapColumns", ReplyAction="http://tempuri.org/IPelroTec/GetMapColumnsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        GetMapColumnsResponse GetMapColumns(GetMapColumnsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/SaveProcessErrors", ReplyAction="http://tempuri.org/IPelroTec/SaveProcessErrorsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        SaveProcessErrorsResponse SaveProcessErrors(SaveProcessErrorsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetData", ReplyAction="http://tempuri.org/IPelroTec/GetDataResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        GetDataResponse1 GetData(GetDataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroTec/GetMapOutputXml", ReplyAction="http://tempuri.org/IPelroTec/GetMapOutputXmlResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MessageRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[][]))]
        GetMapOutputXmlResponse1 GetMapOutputXml(GetMapOutputXmlRequest request);
    }
}

#pragma warning restore 1591
