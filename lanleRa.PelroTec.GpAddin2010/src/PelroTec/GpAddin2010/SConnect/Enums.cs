using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.GpAddin2010.SConnect
{
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(TypeName = "ColumnSetting.ColumnFunction", Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum ColumnSettingColumnFunction
    {
        Sum = 0,
        Min = 1,
        Max = 2,
        First = 3,
        Last = 4,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum ErrorDataType
    {
        RunErrors = 0,
        ValidationErrors = 1,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum ExtenderType
    {
        form = 0,
        detailform = 1,
        window = 2,
        detailwindow = 3,
        none = 4,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum LogDataTableType
    {
        Source = 0,
        SourceGrouped = 1,
        Mapped = 2,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum LogDocumentDetailType
    {
        setup = 0,
        map = 1,
        localconst = 2,
        globalconst = 3,
        translation = 4,
        dynamicfields = 5,
        restriction = 6,
        xmlcreate = 7,
        parameterprocessing = 8,
        pretasks = 9,
        posttasks = 10,
        send = 11,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum LogMapDetailType
    {
        start = 0,
        tasks = 1,
        pretasks = 2,
        globalvariables = 3,
        datasource = 4,
        documenttasks = 5,
        document = 6,
        mapsetup = 7,
        buildassembly = 8,
        validation = 9,
        maprun = 10,
        xmlcreate = 11,
        datasend = 12,
        none = 13,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(TypeName = "Map.ScriptOptions", Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum MapScriptOptions
    {
        CSharp = 0,
        VisualBasic = 1,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum RealTimeDataSourceEventType
    {
        Create = 0,
        Delete = 1,
        Update = 2,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum RunMapStatus
    {
        Successful = 0,
        Failed = 1,
        FailedWithValidationErrors = 2,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(TypeName = "TaskBase.TaskTypes", Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum TaskBaseTaskTypes
    {
        MapDataCheck = 0,
        MapPre = 1,
        DocumentPre = 2,
        DocumentPostSuccess = 3,
        DocumentPostFailure = 4,
        MapPostSuccess = 5,
        MapPostFailure = 6,
    }

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public enum WebRequestMapListType
    {
        all = 0,
        extender = 1,
        smartlist = 2,
    }
}
