using System;

namespace lanleRa.PelroTec.GpAddin2010.SConnect
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(LogMapTaskDetail))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(LogDocumentTaskDetail))]
    public class LogTaskDetailBase: SConnect.EntityBase
    {
        private string errorMessageField;
        
        private string id1Field;
        
        private string logMessageField;
        
        private System.DateTime loggedAtField;
        
        private bool loggedAtFieldSpecified;
        
        private string processNameField;
        
        private long sequenceField;
        
        private bool sequenceFieldSpecified;
        
        private bool wasSuccessfulField;
        
        private bool wasSuccessfulFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ErrorMessage
		{
            get { return this.errorMessageField; }
            set { this.errorMessageField = value; this.RaisePropertyChanged("ErrorMessage"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Id", Order=1)]
        public string Id1
		{
            get { return this.id1Field; }
            set { this.id1Field = value; this.RaisePropertyChanged("Id1"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string LogMessage
		{
            get { return this.logMessageField; }
            set { this.logMessageField = value; this.RaisePropertyChanged("LogMessage"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime LoggedAt
		{
            get { return this.loggedAtField; }
            set { this.loggedAtField = value; this.RaisePropertyChanged("LoggedAt"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoggedAtSpecified
		{
            get { return this.loggedAtFieldSpecified; }
            set { this.loggedAtFieldSpecified = value; this.RaisePropertyChanged("LoggedAtSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string ProcessName
		{
            get { return this.processNameField; }
            set { this.processNameField = value; this.RaisePropertyChanged("ProcessName"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long Sequence
		{
            get { return this.sequenceField; }
            set { this.sequenceField = value; this.RaisePropertyChanged("Sequence"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SequenceSpecified
		{
            get { return this.sequenceFieldSpecified; }
            set { this.sequenceFieldSpecified = value; this.RaisePropertyChanged("SequenceSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool WasSuccessful
		{
            get { return this.wasSuccessfulField; }
            set { this.wasSuccessfulField = value; this.RaisePropertyChanged("WasSuccessful"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WasSuccessfulSpecified
		{
            get { return this.wasSuccessfulFieldSpecified; }
            set { this.wasSuccessfulFieldSpecified = value; this.RaisePropertyChanged("WasSuccessfulSpecified"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class LogMapTaskDetail: LogTaskDetailBase
    {
        private LogMapTask logMapTaskField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public LogMapTask LogMapTask
		{
            get { return this.logMapTaskField; }
            set { this.logMapTaskField = value; this.RaisePropertyChanged("LogMapTask"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class LogMapTask: LogTaskBase
    {
        private LogMapTaskDetail[] logMapTaskDetailsField;
        
        private LogMaster logMasterField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public LogMapTaskDetail[] LogMapTaskDetails
		{
            get { return this.logMapTaskDetailsField; }
            set { this.logMapTaskDetailsField = value; this.RaisePropertyChanged("LogMapTaskDetails"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public LogMaster LogMaster
		{
            get { return this.logMasterField; }
            set { this.logMasterField = value; this.RaisePropertyChanged("LogMaster"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(LogMapTask))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(LogDocumentTask))]
    public class LogTaskBase: SConnect.EntityBase
    {
        private string id1Field;
        
        private TaskBaseTaskTypes logTaskTypeField;
        
        private bool logTaskTypeFieldSpecified;
        
        private long sequenceField;
        
        private bool sequenceFieldSpecified;
        
        private string taskIdField;
        
        private string taskNameField;
        
        private string taskTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public string Id1
		{
            get { return this.id1Field; }
            set { this.id1Field = value; this.RaisePropertyChanged("Id1"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TaskBaseTaskTypes LogTaskType
		{
            get { return this.logTaskTypeField; }
            set { this.logTaskTypeField = value; this.RaisePropertyChanged("LogTaskType"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogTaskTypeSpecified
		{
            get { return this.logTaskTypeFieldSpecified; }
            set { this.logTaskTypeFieldSpecified = value; this.RaisePropertyChanged("LogTaskTypeSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long Sequence
		{
            get { return this.sequenceField; }
            set { this.sequenceField = value; this.RaisePropertyChanged("Sequence"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SequenceSpecified
		{
            get { return this.sequenceFieldSpecified; }
            set { this.sequenceFieldSpecified = value; this.RaisePropertyChanged("SequenceSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TaskId
		{
            get { return this.taskIdField; }
            set { this.taskIdField = value; this.RaisePropertyChanged("TaskId"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string TaskName
		{
            get { return this.taskNameField; }
            set { this.taskNameField = value; this.RaisePropertyChanged("TaskName"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string TaskType
		{
            get { return this.taskTypeField; }
            set { this.taskTypeField = value; this.RaisePropertyChanged("TaskType"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine.Entities")]
    public class MapLineParameter: SConnect.EntityBase
    {
        private ColumnSetting columnSettingField;
        
        private string id1Field;
        
        private bool isRequiredField;
        
        private bool isRequiredFieldSpecified;
        
        private MapLine mapLineField;
        
        private string nameField;
        
        private long numberField;
        
        private bool numberFieldSpecified;
        
        private string technicalNameField;
        
        private string technicalValueField;
        
        private string typeStringField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ColumnSetting ColumnSetting
		{
            get { return this.columnSettingField; }
            set { this.columnSettingField = value; this.RaisePropertyChanged("ColumnSetting"); }
        }

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=1)]
        public string Id1
		{
            get { return this.id1Field; }
            set { this.id1Field = value; this.RaisePropertyChanged("Id1"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsRequired
		{
            get { return this.isRequiredField; }
            set { this.isRequiredField = value; this.RaisePropertyChanged("IsRequired"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsRequiredSpecified
		{
            get { return this.isRequiredFieldSpecified; }
            set { this.isRequiredFieldSpecified = value; this.RaisePropertyChanged("IsRequiredSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public MapLine MapLine
		{
            get { return this.mapLineField; }
            set { this.mapLineField = value; this.RaisePropertyChanged("MapLine"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Name
		{
            get { return this.nameField; }
            set { this.nameField = value; this.RaisePropertyChanged("Name"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long Number
		{
            get { return this.numberField; }
            set { this.numberField = value; this.RaisePropertyChanged("Number"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberSpecified
		{
            get { return this.numberFieldSpecified; }
            set { this.numberFieldSpecified = value; this.RaisePropertyChanged("NumberSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string TechnicalName
		{
            get { return this.technicalNameField; }
            set { this.technicalNameField = value; this.RaisePropertyChanged("TechnicalName"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string TechnicalValue
		{
            get { return this.technicalValueField; }
            set { this.technicalValueField = value; this.RaisePropertyChanged("TechnicalValue"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string TypeString
		{
            get { return this.typeStringField; }
            set { this.typeStringField = value; this.RaisePropertyChanged("TypeString"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class ColumnSetting: SConnect.EntityBase
    {
        private ColumnSettingColumnFunction aggregateFunctionField;
        
        private bool aggregateFunctionFieldSpecified;
        
        private ColumnBase columnField;
        
        private bool groupedField;
        
        private bool groupedFieldSpecified;
        
        private string id1Field;
        
        private MapLine mapLineField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ColumnSettingColumnFunction AggregateFunction
		{
            get { return this.aggregateFunctionField; }
            set { this.aggregateFunctionField = value; this.RaisePropertyChanged("AggregateFunction"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AggregateFunctionSpecified
		{
            get { return this.aggregateFunctionFieldSpecified; }
            set { this.aggregateFunctionFieldSpecified = value; this.RaisePropertyChanged("AggregateFunctionSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public ColumnBase Column
		{
            get { return this.columnField; }
            set { this.columnField = value; this.RaisePropertyChanged("Column"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Grouped
		{
            get { return this.groupedField; }
            set { this.groupedField = value; this.RaisePropertyChanged("Grouped"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupedSpecified
		{
            get { return this.groupedFieldSpecified; }
            set { this.groupedFieldSpecified = value; this.RaisePropertyChanged("GroupedSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Id", Order=3)]
        public string Id1
		{
            get { return this.id1Field; }
            set { this.id1Field = value; this.RaisePropertyChanged("Id1"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public MapLine MapLine
		{
            get { return this.mapLineField; }
            set { this.mapLineField = value; this.RaisePropertyChanged("MapLine"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class MapLine: SConnect.EntityBase
    {
        private bool allowedField;
        
        private bool allowedFieldSpecified;
        
        private ColumnSetting[] columnSettingsField;
        
        private string descriptionField;
        
        private bool forDeleteField;
        
        private bool forDeleteFieldSpecified;
        
        private string functionClauseField;
        
        private string groupByClauseField;
        
        private bool groupedField;
        
        private bool groupedFieldSpecified;
        
        private string id1Field;
        
        private long lineNumberField;
        
        private bool lineNumberFieldSpecified;
        
        private Map mapField;
        
        private MapLineParameter[] parametersField;
        
        private string restrictionStringField;
        
        private int sequenceField;
        
        private bool sequenceFieldSpecified;
        
        private string technicalNameField;
        
        private string technicalValueField;
        
        private bool updateBlanksField;
        
        private bool updateBlanksFieldSpecified;
        
        private bool updateIfExistsField;
        
        private bool updateIfExistsFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Allowed
		{
            get { return this.allowedField; }
            set { this.allowedField = value; this.RaisePropertyChanged("Allowed"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowedSpecified
		{
            get { return this.allowedFieldSpecified; }
            set { this.allowedFieldSpecified = value; this.RaisePropertyChanged("AllowedSpecified"); }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
        public ColumnSetting[] ColumnSettings
		{
            get { return this.columnSettingsField; }
            set { this.columnSettingsField = value; this.RaisePropertyChanged("ColumnSettings"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Description
		{
            get { return this.descriptionField; }
            set { this.descriptionField = value; this.RaisePropertyChanged("Description"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ForDelete
		{
            get { return this.forDeleteField; }
            set { this.forDeleteField = value; this.RaisePropertyChanged("ForDelete"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForDeleteSpecified
		{
            get { return this.forDeleteFieldSpecified; }
            set { this.forDeleteFieldSpecified = value; this.RaisePropertyChanged("ForDeleteSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string FunctionClause
		{
            get { return this.functionClauseField; }
            set { this.functionClauseField = value; this.RaisePropertyChanged("FunctionClause"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string GroupByClause
		{
            get { return this.groupByClauseField; }
            set { this.groupByClauseField = value; this.RaisePropertyChanged("GroupByClause"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool Grouped
		{
            get { return this.groupedField; }
            set { this.groupedField = value; this.RaisePropertyChanged("Grouped"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupedSpecified
		{
            get { return this.groupedFieldSpecified; }
            set { this.groupedFieldSpecified = value; this.RaisePropertyChanged("GroupedSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Id", Order=7)]
        public string Id1
		{
            get { return this.id1Field; }
            set { this.id1Field = value; this.RaisePropertyChanged("Id1"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public long LineNumber
		{
            get { return this.lineNumberField; }
            set { this.lineNumberField = value; this.RaisePropertyChanged("LineNumber"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LineNumberSpecified
		{
            get { return this.lineNumberFieldSpecified; }
            set { this.lineNumberFieldSpecified = value; this.RaisePropertyChanged("LineNumberSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public Map Map
		{
            get { return this.mapField; }
            set { this.mapField = value; this.RaisePropertyChanged("Map"); }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=10)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine.Entities")]
        public MapLineParameter[] Parameters
		{
            get { return this.parametersField; }
            set { this.parametersField = value; this.RaisePropertyChanged("Parameters"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string RestrictionString
		{
            get { return this.restrictionStringField; }
            set { this.restrictionStringField = value; this.RaisePropertyChanged("RestrictionString"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int Sequence
		{
            get { return this.sequenceField; }
            set { this.sequenceField = value; this.RaisePropertyChanged("Sequence"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SequenceSpecified
		{
            get { return this.sequenceFieldSpecified; }
            set { this.sequenceFieldSpecified = value; this.RaisePropertyChanged("SequenceSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string TechnicalName
		{
            get { return this.technicalNameField; }
            set { this.technicalNameField = value; this.RaisePropertyChanged("TechnicalName"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string TechnicalValue
		{
            get { return this.technicalValueField; }
            set { this.technicalValueField = value; this.RaisePropertyChanged("TechnicalValue"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool UpdateBlanks
		{
            get { return this.updateBlanksField; }
            set { this.updateBlanksField = value; this.RaisePropertyChanged("UpdateBlanks"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateBlanksSpecified
		{
            get { return this.updateBlanksFieldSpecified; }
            set { this.updateBlanksFieldSpecified = value; this.RaisePropertyChanged("UpdateBlanksSpecified"); }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool UpdateIfExists
		{
            get { return this.updateIfExistsField; }
            set { this.updateIfExistsField = value; this.RaisePropertyChanged("UpdateIfExists"); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateIfExistsSpecified
		{
            get { return this.updateIfExistsFieldSpecified; }
            set { this.updateIfExistsFieldSpecified = value; this.RaisePropertyChanged("UpdateIfExistsSpecified"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class DestinationBase: SConnect.EntityBase
    {
        private TenantBase currentTenantBaseField;
        
        private string functionClauseField;
        
        private string groupByClauseField;
        
        private string id1Field;
        
        private Map mapField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TenantBase CurrentTenantBase
		{
            get { return this.currentTenantBaseField; }
            set { this.currentTenantBaseField = value; this.RaisePropertyChanged("CurrentTenantBase"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FunctionClause
		{
            get { return this.functionClauseField; }
            set { this.functionClauseField = value; this.RaisePropertyChanged("FunctionClause"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string GroupByClause
		{
            get { return this.groupByClauseField; }
            set { this.groupByClauseField = value; this.RaisePropertyChanged("GroupByClause"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Id", Order=3)]
        public string Id1
		{
            get { return this.id1Field; }
            set { this.id1Field = value; this.RaisePropertyChanged("Id1"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public Map Map
		{
            get { return this.mapField; }
            set { this.mapField = value; this.RaisePropertyChanged("Map"); }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class DataSourceBase: SConnect.EntityBase
    {
        private string id1Field;
        
        private int previewCountField;
        
        private bool previewCountFieldSpecified;
        
        private string queryTextField;

        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public string Id1
		{
            get { return this.id1Field; }
            set { this.id1Field = value; this.RaisePropertyChanged("Id1"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int PreviewCount
		{
            get { return this.previewCountField; }
            set { this.previewCountField = value; this.RaisePropertyChanged("PreviewCount"); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreviewCountSpecified
		{
            get { return this.previewCountFieldSpecified; }
            set { this.previewCountFieldSpecified = value; this.RaisePropertyChanged("PreviewCountSpecified"); }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string QueryText
		{
            get { return this.queryTextField; }
            set { this.queryTextField = value; this.RaisePropertyChanged("QueryText"); }
        }
    }
}
