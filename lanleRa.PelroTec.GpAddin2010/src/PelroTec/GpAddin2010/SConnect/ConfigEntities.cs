namespace lanleRa.PelroTec.GpAddin2010.SConnect {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class Map : EntityBase {
        
        private bool allowAnyRunField;
        
        private bool allowAnyRunFieldSpecified;
        
        private ColumnBase[] columnsField;
        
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
        
        private string integrationGroupIdField;
        
        private bool isProgressField;
        
        private bool isProgressFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
                this.RaisePropertyChanged("CreatedDate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string CreatedUser {
            get {
                return this.createdUserField;
            }
            set {
                this.createdUserField = value;
                this.RaisePropertyChanged("CreatedUser");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public DataSourceBase DataSource {
            get {
                return this.dataSourceField;
            }
            set {
                this.dataSourceField = value;
                this.RaisePropertyChanged("DataSource");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string DataSourceType {
            get {
                return this.dataSourceTypeField;
            }
            set {
                this.dataSourceTypeField = value;
                this.RaisePropertyChanged("DataSourceType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public DestinationBase Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
                this.RaisePropertyChanged("Destination");
            }
        }

        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string DestinationDefinition {
            get {
                return this.destinationDefinitionField;
            }
            set {
                this.destinationDefinitionField = value;
                this.RaisePropertyChanged("DestinationDefinition");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string DestinationType {
            get {
                return this.destinationTypeField;
            }
            set {
                this.destinationTypeField = value;
                this.RaisePropertyChanged("DestinationType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string ErrorPath {
            get {
                return this.errorPathField;
            }
            set {
                this.errorPathField = value;
                this.RaisePropertyChanged("ErrorPath");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=10)]
        public GlobalVariable[] GlobalVariables {
            get {
                return this.globalVariablesField;
            }
            set {
                this.globalVariablesField = value;
                this.RaisePropertyChanged("GlobalVariables");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Id", IsNullable=true, Order=11)]
        public string Id1 {
            get {
                return this.id1Field;
            }
            set {
                this.id1Field = value;
                this.RaisePropertyChanged("Id1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool Importing {
            get {
                return this.importingField;
            }
            set {
                this.importingField = value;
                this.RaisePropertyChanged("Importing");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string IntegrationGroupId {
            get {
                return this.integrationGroupIdField;
            }
            set {
                this.integrationGroupIdField = value;
                this.RaisePropertyChanged("IntegrationGroupId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool IsProgress {
            get {
                return this.isProgressField;
            }
            set {
                this.isProgressField = value;
                this.RaisePropertyChanged("IsProgress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsProgressSpecified {
            get {
                return this.isProgressFieldSpecified;
            }
            set {
                this.isProgressFieldSpecified = value;
                this.RaisePropertyChanged("IsProgressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool IsPublished {
            get {
                return this.isPublishedField;
            }
            set {
                this.isPublishedField = value;
                this.RaisePropertyChanged("IsPublished");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=16)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public System.DateTime LastRunDate {
            get {
                return this.lastRunDateField;
            }
            set {
                this.lastRunDateField = value;
                this.RaisePropertyChanged("LastRunDate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=18)]
        public MapLine[] Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
                this.RaisePropertyChanged("Lines");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public bool LoadForUI {
            get {
                return this.loadForUIField;
            }
            set {
                this.loadForUIField = value;
                this.RaisePropertyChanged("LoadForUI");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public LogMaster Log {
            get {
                return this.logField;
            }
            set {
                this.logField = value;
                this.RaisePropertyChanged("Log");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool LogDebugDocDetails {
            get {
                return this.logDebugDocDetailsField;
            }
            set {
                this.logDebugDocDetailsField = value;
                this.RaisePropertyChanged("LogDebugDocDetails");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public bool LogDebugDocItems {
            get {
                return this.logDebugDocItemsField;
            }
            set {
                this.logDebugDocItemsField = value;
                this.RaisePropertyChanged("LogDebugDocItems");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public bool LogDebugDocTasks {
            get {
                return this.logDebugDocTasksField;
            }
            set {
                this.logDebugDocTasksField = value;
                this.RaisePropertyChanged("LogDebugDocTasks");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public bool LogDebugMapDetails {
            get {
                return this.logDebugMapDetailsField;
            }
            set {
                this.logDebugMapDetailsField = value;
                this.RaisePropertyChanged("LogDebugMapDetails");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public bool LogDebugMapTasks {
            get {
                return this.logDebugMapTasksField;
            }
            set {
                this.logDebugMapTasksField = value;
                this.RaisePropertyChanged("LogDebugMapTasks");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public bool LogDebugSchedule {
            get {
                return this.logDebugScheduleField;
            }
            set {
                this.logDebugScheduleField = value;
                this.RaisePropertyChanged("LogDebugSchedule");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public bool LogDebugWebservice {
            get {
                return this.logDebugWebserviceField;
            }
            set {
                this.logDebugWebserviceField = value;
                this.RaisePropertyChanged("LogDebugWebservice");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public bool LogEnabled {
            get {
                return this.logEnabledField;
            }
            set {
                this.logEnabledField = value;
                this.RaisePropertyChanged("LogEnabled");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public bool LogErrors {
            get {
                return this.logErrorsField;
            }
            set {
                this.logErrorsField = value;
                this.RaisePropertyChanged("LogErrors");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public bool LogSourceData {
            get {
                return this.logSourceDataField;
            }
            set {
                this.logSourceDataField = value;
                this.RaisePropertyChanged("LogSourceData");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public bool LogSuccess {
            get {
                return this.logSuccessField;
            }
            set {
                this.logSuccessField = value;
                this.RaisePropertyChanged("LogSuccess");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public bool LogXml {
            get {
                return this.logXmlField;
            }
            set {
                this.logXmlField = value;
                this.RaisePropertyChanged("LogXml");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=33)]
        public MssqlLookupColumnTable[] LookupTables {
            get {
                return this.lookupTablesField;
            }
            set {
                this.lookupTablesField = value;
                this.RaisePropertyChanged("LookupTables");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=34)]
        public string MapDescription {
            get {
                return this.mapDescriptionField;
            }
            set {
                this.mapDescriptionField = value;
                this.RaisePropertyChanged("MapDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public System.DateTime ModifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                this.modifiedDateField = value;
                this.RaisePropertyChanged("ModifiedDate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=36)]
        public string ModifiedUser {
            get {
                return this.modifiedUserField;
            }
            set {
                this.modifiedUserField = value;
                this.RaisePropertyChanged("ModifiedUser");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=37)]
        public string Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
                this.RaisePropertyChanged("Owner");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public System.DateTime PublishedDate {
            get {
                return this.publishedDateField;
            }
            set {
                this.publishedDateField = value;
                this.RaisePropertyChanged("PublishedDate");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=39)]
        public string PublishedUser {
            get {
                return this.publishedUserField;
            }
            set {
                this.publishedUserField = value;
                this.RaisePropertyChanged("PublishedUser");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public bool ReturnFailIfNoData {
            get {
                return this.returnFailIfNoDataField;
            }
            set {
                this.returnFailIfNoDataField = value;
                this.RaisePropertyChanged("ReturnFailIfNoData");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public bool ReturnSuccessIfNoData {
            get {
                return this.returnSuccessIfNoDataField;
            }
            set {
                this.returnSuccessIfNoDataField = value;
                this.RaisePropertyChanged("ReturnSuccessIfNoData");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=42)]
        public string RunMapAsUser {
            get {
                return this.runMapAsUserField;
            }
            set {
                this.runMapAsUserField = value;
                this.RaisePropertyChanged("RunMapAsUser");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public long RunNumber {
            get {
                return this.runNumberField;
            }
            set {
                this.runNumberField = value;
                this.RaisePropertyChanged("RunNumber");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public MapScriptOptions ScriptLanguage {
            get {
                return this.scriptLanguageField;
            }
            set {
                this.scriptLanguageField = value;
                this.RaisePropertyChanged("ScriptLanguage");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=45)]
        public string ServerInstance {
            get {
                return this.serverInstanceField;
            }
            set {
                this.serverInstanceField = value;
                this.RaisePropertyChanged("ServerInstance");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=46)]
        public TaskBase[] Tasks {
            get {
                return this.tasksField;
            }
            set {
                this.tasksField = value;
                this.RaisePropertyChanged("Tasks");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=47)]
        public TenantBase[] Tenants {
            get {
                return this.tenantsField;
            }
            set {
                this.tenantsField = value;
                this.RaisePropertyChanged("Tenants");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public bool ValidateDataTypes {
            get {
                return this.validateDataTypesField;
            }
            set {
                this.validateDataTypesField = value;
                this.RaisePropertyChanged("ValidateDataTypes");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=49)]
        public TaskSqlValidationTable[] ValidationErrors {
            get {
                return this.validationErrorsField;
            }
            set {
                this.validationErrorsField = value;
                this.RaisePropertyChanged("ValidationErrors");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=50)]
        public bool ValidationFailed {
            get {
                return this.validationFailedField;
            }
            set {
                this.validationFailedField = value;
                this.RaisePropertyChanged("ValidationFailed");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=51)]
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



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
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
