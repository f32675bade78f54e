namespace lanleRa.PelroTec.GpAddin2013.SConnect {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class Map : EntityBase {
        
        private bool allowAnyRunField;
        
        private bool allowAnyRunFieldSpecified;
        
        private ColumnBase[] columnsField;
        
        private KeyValuePairOfstringstring[] connectionsField;
        
        private System.DateTime createdDateField;
        
        private bool createdDateFieldSpecified;
        
        private string createdUserField;
        
        private DataSourceBase dataSourceField;
        
        private string dataSourceTypeField;
        
        private DestinationBase destinationField;
        
        private string destinationDefinitionField;
        
        private string destinationTypeField;
        
        private string errorPathField;
        
        private GlobalVariable[] globalVariablesField;
        
        private string id1Field;
        
        private bool importingField;
        
        private bool importingFieldSpecified;
        
        private bool isPublishedField;
        
        private bool isPublishedFieldSpecified;
        
        private KeyColumn[] keyColumnsField;
        
        private System.DateTime lastRunDateField;
        
        private bool lastRunDateFieldSpecified;
        
        private MapLine[] linesField;
        
        private bool loadForUIField;
        
        private bool loadForUIFieldSpecified;
        
        private LogMaster logField;
        
        private bool logDebugDocDetailsField;
        
        private bool logDebugDocDetailsFieldSpecified;
        
        private bool logDebugDocItemsField;
        
        private bool logDebugDocItemsFieldSpecified;
        
        private bool logDebugDocTasksField;
        
        private bool logDebugDocTasksFieldSpecified;
        
        private bool logDebugMapDetailsField;
        
        private bool logDebugMapDetailsFieldSpecified;
        
        private bool logDebugMapTasksField;
        
        private bool logDebugMapTasksFieldSpecified;
        
        private bool logDebugScheduleField;
        
        private bool logDebugScheduleFieldSpecified;
        
        private bool logDebugWebserviceField;
        
        private bool logDebugWebserviceFieldSpecified;
        
        private bool logEnabledField;
        
        private bool logEnabledFieldSpecified;
        
        private bool logErrorsField;
        
        private bool logErrorsFieldSpecified;
        
        private bool logSourceDataField;
        
        private bool logSourceDataFieldSpecified;
        
        private bool logSuccessField;
        
        private bool logSuccessFieldSpecified;
        
        private bool logXmlField;
        
        private bool logXmlFieldSpecified;
        
        private MssqlLookupColumnTable[] lookupTablesField;
        
        private string mapDescriptionField;
        
        private System.DateTime modifiedDateField;
        
        private bool modifiedDateFieldSpecified;
        
        private string modifiedUserField;
        
        private string ownerField;
        
        private System.DateTime publishedDateField;
        
        private bool publishedDateFieldSpecified;
        
        private string publishedUserField;
        
        private bool returnFailIfNoDataField;
        
        private bool returnFailIfNoDataFieldSpecified;
        
        private bool returnSuccessIfNoDataField;
        
        private bool returnSuccessIfNoDataFieldSpecified;
        
        private string runMapAsUserField;
        
        private long runNumberField;
        
        private bool runNumberFieldSpecified;
        
        private MapScriptOptions scriptLanguageField;
        
        private bool scriptLanguageFieldSpecified;
        
        private string serverInstanceField;
        
        private TaskBase[] tasksField;
        
        private TenantBase[] tenantsField;
        
        private bool validateDataTypesField;
        
        private bool validateDataTypesFieldSpecified;
        
        private TaskSqlValidationTable[] validationErrorsField;
        
        private bool validationFailedField;
        
        private bool validationFailedFieldSpecified;
        
        private MapVariable[] variablesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool AllowAnyRun {
            get {
                return this.allowAnyRunField;
            }
            set {
                this.allowAnyRunField = value;
                this.RaisePropertyChanged("AllowAnyRun");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowAnyRunSpecified {
            get {
                return this.allowAnyRunFieldSpecified;
            }
            set {
                this.allowAnyRunFieldSpecified = value;
                this.RaisePropertyChanged("AllowAnyRunSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
        public ColumnBase[] Columns {
            get {
                return this.columnsField;
            }
            set {
                this.columnsField = value;
                this.RaisePropertyChanged("Columns");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/System.Collections.Generic", IsNullable=false)]
        public KeyValuePairOfstringstring[] Connections {
            get {
                return this.connectionsField;
            }
            set {
                this.connectionsField = value;
                this.RaisePropertyChanged("Connections");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
                this.RaisePropertyChanged("CreatedDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
                this.RaisePropertyChanged("CreatedDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string CreatedUser {
            get {
                return this.createdUserField;
            }
            set {
                this.createdUserField = value;
                this.RaisePropertyChanged("CreatedUser");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public DataSourceBase DataSource {
            get {
                return this.dataSourceField;
            }
            set {
                this.dataSourceField = value;
                this.RaisePropertyChanged("DataSource");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string DataSourceType {
            get {
                return this.dataSourceTypeField;
            }
            set {
                this.dataSourceTypeField = value;
                this.RaisePropertyChanged("DataSourceType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public DestinationBase Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
                this.RaisePropertyChanged("Destination");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string DestinationDefinition {
            get {
                return this.destinationDefinitionField;
            }
            set {
                this.destinationDefinitionField = value;
                this.RaisePropertyChanged("DestinationDefinition");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string DestinationType {
            get {
                return this.destinationTypeField;
            }
            set {
                this.destinationTypeField = value;
                this.RaisePropertyChanged("DestinationType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string ErrorPath {
            get {
                return this.errorPathField;
            }
            set {
                this.errorPathField = value;
                this.RaisePropertyChanged("ErrorPath");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=11)]
        public GlobalVariable[] GlobalVariables {
            get {
                return this.globalVariablesField;
            }
            set {
                this.globalVariablesField = value;
                this.RaisePropertyChanged("GlobalVariables");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Id", IsNullable=true, Order=12)]
        public string Id1 {
            get {
                return this.id1Field;
            }
            set {
                this.id1Field = value;
                this.RaisePropertyChanged("Id1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool Importing {
            get {
                return this.importingField;
            }
            set {
                this.importingField = value;
                this.RaisePropertyChanged("Importing");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImportingSpecified {
            get {
                return this.importingFieldSpecified;
            }
            set {
                this.importingFieldSpecified = value;
                this.RaisePropertyChanged("ImportingSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool IsPublished {
            get {
                return this.isPublishedField;
            }
            set {
                this.isPublishedField = value;
                this.RaisePropertyChanged("IsPublished");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPublishedSpecified {
            get {
                return this.isPublishedFieldSpecified;
            }
            set {
                this.isPublishedFieldSpecified = value;
                this.RaisePropertyChanged("IsPublishedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=15)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine.Entities")]
        public KeyColumn[] KeyColumns {
            get {
                return this.keyColumnsField;
            }
            set {
                this.keyColumnsField = value;
                this.RaisePropertyChanged("KeyColumns");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public System.DateTime LastRunDate {
            get {
                return this.lastRunDateField;
            }
            set {
                this.lastRunDateField = value;
                this.RaisePropertyChanged("LastRunDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastRunDateSpecified {
            get {
                return this.lastRunDateFieldSpecified;
            }
            set {
                this.lastRunDateFieldSpecified = value;
                this.RaisePropertyChanged("LastRunDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=17)]
        public MapLine[] Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
                this.RaisePropertyChanged("Lines");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool LoadForUI {
            get {
                return this.loadForUIField;
            }
            set {
                this.loadForUIField = value;
                this.RaisePropertyChanged("LoadForUI");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoadForUISpecified {
            get {
                return this.loadForUIFieldSpecified;
            }
            set {
                this.loadForUIFieldSpecified = value;
                this.RaisePropertyChanged("LoadForUISpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public LogMaster Log {
            get {
                return this.logField;
            }
            set {
                this.logField = value;
                this.RaisePropertyChanged("Log");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public bool LogDebugDocDetails {
            get {
                return this.logDebugDocDetailsField;
            }
            set {
                this.logDebugDocDetailsField = value;
                this.RaisePropertyChanged("LogDebugDocDetails");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDebugDocDetailsSpecified {
            get {
                return this.logDebugDocDetailsFieldSpecified;
            }
            set {
                this.logDebugDocDetailsFieldSpecified = value;
                this.RaisePropertyChanged("LogDebugDocDetailsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool LogDebugDocItems {
            get {
                return this.logDebugDocItemsField;
            }
            set {
                this.logDebugDocItemsField = value;
                this.RaisePropertyChanged("LogDebugDocItems");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDebugDocItemsSpecified {
            get {
                return this.logDebugDocItemsFieldSpecified;
            }
            set {
                this.logDebugDocItemsFieldSpecified = value;
                this.RaisePropertyChanged("LogDebugDocItemsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public bool LogDebugDocTasks {
            get {
                return this.logDebugDocTasksField;
            }
            set {
                this.logDebugDocTasksField = value;
                this.RaisePropertyChanged("LogDebugDocTasks");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDebugDocTasksSpecified {
            get {
                return this.logDebugDocTasksFieldSpecified;
            }
            set {
                this.logDebugDocTasksFieldSpecified = value;
                this.RaisePropertyChanged("LogDebugDocTasksSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public bool LogDebugMapDetails {
            get {
                return this.logDebugMapDetailsField;
            }
            set {
                this.logDebugMapDetailsField = value;
                this.RaisePropertyChanged("LogDebugMapDetails");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDebugMapDetailsSpecified {
            get {
                return this.logDebugMapDetailsFieldSpecified;
            }
            set {
                this.logDebugMapDetailsFieldSpecified = value;
                this.RaisePropertyChanged("LogDebugMapDetailsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public bool LogDebugMapTasks {
            get {
                return this.logDebugMapTasksField;
            }
            set {
                this.logDebugMapTasksField = value;
                this.RaisePropertyChanged("LogDebugMapTasks");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDebugMapTasksSpecified {
            get {
                return this.logDebugMapTasksFieldSpecified;
            }
            set {
                this.logDebugMapTasksFieldSpecified = value;
                this.RaisePropertyChanged("LogDebugMapTasksSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public bool LogDebugSchedule {
            get {
                return this.logDebugScheduleField;
            }
            set {
                this.logDebugScheduleField = value;
                this.RaisePropertyChanged("LogDebugSchedule");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDebugScheduleSpecified {
            get {
                return this.logDebugScheduleFieldSpecified;
            }
            set {
                this.logDebugScheduleFieldSpecified = value;
                this.RaisePropertyChanged("LogDebugScheduleSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public bool LogDebugWebservice {
            get {
                return this.logDebugWebserviceField;
            }
            set {
                this.logDebugWebserviceField = value;
                this.RaisePropertyChanged("LogDebugWebservice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogDebugWebserviceSpecified {
            get {
                return this.logDebugWebserviceFieldSpecified;
            }
            set {
                this.logDebugWebserviceFieldSpecified = value;
                this.RaisePropertyChanged("LogDebugWebserviceSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public bool LogEnabled {
            get {
                return this.logEnabledField;
            }
            set {
                this.logEnabledField = value;
                this.RaisePropertyChanged("LogEnabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogEnabledSpecified {
            get {
                return this.logEnabledFieldSpecified;
            }
            set {
                this.logEnabledFieldSpecified = value;
                this.RaisePropertyChanged("LogEnabledSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public bool LogErrors {
            get {
                return this.logErrorsField;
            }
            set {
                this.logErrorsField = value;
                this.RaisePropertyChanged("LogErrors");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogErrorsSpecified {
            get {
                return this.logErrorsFieldSpecified;
            }
            set {
                this.logErrorsFieldSpecified = value;
                this.RaisePropertyChanged("LogErrorsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public bool LogSourceData {
            get {
                return this.logSourceDataField;
            }
            set {
                this.logSourceDataField = value;
                this.RaisePropertyChanged("LogSourceData");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogSourceDataSpecified {
            get {
                return this.logSourceDataFieldSpecified;
            }
            set {
                this.logSourceDataFieldSpecified = value;
                this.RaisePropertyChanged("LogSourceDataSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public bool LogSuccess {
            get {
                return this.logSuccessField;
            }
            set {
                this.logSuccessField = value;
                this.RaisePropertyChanged("LogSuccess");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogSuccessSpecified {
            get {
                return this.logSuccessFieldSpecified;
            }
            set {
                this.logSuccessFieldSpecified = value;
                this.RaisePropertyChanged("LogSuccessSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public bool LogXml {
            get {
                return this.logXmlField;
            }
            set {
                this.logXmlField = value;
                this.RaisePropertyChanged("LogXml");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogXmlSpecified {
            get {
                return this.logXmlFieldSpecified;
            }
            set {
                this.logXmlFieldSpecified = value;
                this.RaisePropertyChanged("LogXmlSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=32)]
        public MssqlLookupColumnTable[] LookupTables {
            get {
                return this.lookupTablesField;
            }
            set {
                this.lookupTablesField = value;
                this.RaisePropertyChanged("LookupTables");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=33)]
        public string MapDescription {
            get {
                return this.mapDescriptionField;
            }
            set {
                this.mapDescriptionField = value;
                this.RaisePropertyChanged("MapDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public System.DateTime ModifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                this.modifiedDateField = value;
                this.RaisePropertyChanged("ModifiedDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ModifiedDateSpecified {
            get {
                return this.modifiedDateFieldSpecified;
            }
            set {
                this.modifiedDateFieldSpecified = value;
                this.RaisePropertyChanged("ModifiedDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=35)]
        public string ModifiedUser {
            get {
                return this.modifiedUserField;
            }
            set {
                this.modifiedUserField = value;
                this.RaisePropertyChanged("ModifiedUser");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=36)]
        public string Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
                this.RaisePropertyChanged("Owner");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public System.DateTime PublishedDate {
            get {
                return this.publishedDateField;
            }
            set {
                this.publishedDateField = value;
                this.RaisePropertyChanged("PublishedDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PublishedDateSpecified {
            get {
                return this.publishedDateFieldSpecified;
            }
            set {
                this.publishedDateFieldSpecified = value;
                this.RaisePropertyChanged("PublishedDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=38)]
        public string PublishedUser {
            get {
                return this.publishedUserField;
            }
            set {
                this.publishedUserField = value;
                this.RaisePropertyChanged("PublishedUser");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public bool ReturnFailIfNoData {
            get {
                return this.returnFailIfNoDataField;
            }
            set {
                this.returnFailIfNoDataField = value;
                this.RaisePropertyChanged("ReturnFailIfNoData");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnFailIfNoDataSpecified {
            get {
                return this.returnFailIfNoDataFieldSpecified;
            }
            set {
                this.returnFailIfNoDataFieldSpecified = value;
                this.RaisePropertyChanged("ReturnFailIfNoDataSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public bool ReturnSuccessIfNoData {
            get {
                return this.returnSuccessIfNoDataField;
            }
            set {
                this.returnSuccessIfNoDataField = value;
                this.RaisePropertyChanged("ReturnSuccessIfNoData");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnSuccessIfNoDataSpecified {
            get {
                return this.returnSuccessIfNoDataFieldSpecified;
            }
            set {
                this.returnSuccessIfNoDataFieldSpecified = value;
                this.RaisePropertyChanged("ReturnSuccessIfNoDataSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=41)]
        public string RunMapAsUser {
            get {
                return this.runMapAsUserField;
            }
            set {
                this.runMapAsUserField = value;
                this.RaisePropertyChanged("RunMapAsUser");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public long RunNumber {
            get {
                return this.runNumberField;
            }
            set {
                this.runNumberField = value;
                this.RaisePropertyChanged("RunNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RunNumberSpecified {
            get {
                return this.runNumberFieldSpecified;
            }
            set {
                this.runNumberFieldSpecified = value;
                this.RaisePropertyChanged("RunNumberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public MapScriptOptions ScriptLanguage {
            get {
                return this.scriptLanguageField;
            }
            set {
                this.scriptLanguageField = value;
                this.RaisePropertyChanged("ScriptLanguage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScriptLanguageSpecified {
            get {
                return this.scriptLanguageFieldSpecified;
            }
            set {
                this.scriptLanguageFieldSpecified = value;
                this.RaisePropertyChanged("ScriptLanguageSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=44)]
        public string ServerInstance {
            get {
                return this.serverInstanceField;
            }
            set {
                this.serverInstanceField = value;
                this.RaisePropertyChanged("ServerInstance");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=45)]
        public TaskBase[] Tasks {
            get {
                return this.tasksField;
            }
            set {
                this.tasksField = value;
                this.RaisePropertyChanged("Tasks");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=46)]
        public TenantBase[] Tenants {
            get {
                return this.tenantsField;
            }
            set {
                this.tenantsField = value;
                this.RaisePropertyChanged("Tenants");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public bool ValidateDataTypes {
            get {
                return this.validateDataTypesField;
            }
            set {
                this.validateDataTypesField = value;
                this.RaisePropertyChanged("ValidateDataTypes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidateDataTypesSpecified {
            get {
                return this.validateDataTypesFieldSpecified;
            }
            set {
                this.validateDataTypesFieldSpecified = value;
                this.RaisePropertyChanged("ValidateDataTypesSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=48)]
        public TaskSqlValidationTable[] ValidationErrors {
            get {
                return this.validationErrorsField;
            }
            set {
                this.validationErrorsField = value;
                this.RaisePropertyChanged("ValidationErrors");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public bool ValidationFailed {
            get {
                return this.validationFailedField;
            }
            set {
                this.validationFailedField = value;
                this.RaisePropertyChanged("ValidationFailed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidationFailedSpecified {
            get {
                return this.validationFailedFieldSpecified;
            }
            set {
                this.validationFailedFieldSpecified = value;
                this.RaisePropertyChanged("ValidationFailedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=50)]
        public MapVariable[] Variables {
            get {
                return this.variablesField;
            }
            set {
                this.variablesField = value;
                this.RaisePropertyChanged("Variables");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class ColumnBase : EntityBase {
        
        private string id1Field;
        
        private Map mapField;
        
        private string nameField;
        
        private int sequenceField;
        
        private bool sequenceFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Id", Order=0)]
        public string Id1 {
            get {
                return this.id1Field;
            }
            set {
                this.id1Field = value;
                this.RaisePropertyChanged("Id1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Map Map {
            get {
                return this.mapField;
            }
            set {
                this.mapField = value;
                this.RaisePropertyChanged("Map");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int Sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
                this.RaisePropertyChanged("Sequence");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SequenceSpecified {
            get {
                return this.sequenceFieldSpecified;
            }
            set {
                this.sequenceFieldSpecified = value;
                this.RaisePropertyChanged("SequenceSpecified");
            }
        }
    }
}
