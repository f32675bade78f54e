namespace lanleRa.PelroTec.Crm2011.Plugin.SConnect {
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RealTimeMessageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapCrmRealTimeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapMsGpRealTimeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapSalesForceRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.MapListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RuaansRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.GetErrorDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.MapMessageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapDataTableRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapInfoPathRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.SaveProcessErrorsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.MapColumnListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.GetDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapXmlRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapOutputXmlRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapRequest))]
    public class MessageRequest : object, System.Runtime.Serialization.IExtensibleDataObject, 
        System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RealTimeMessageRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapCrmRealTimeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapMsGpRealTimeRequest))]
    public class RealTimeMessageRequest : MessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid RealTimeDataSourceIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid RealTimeDataSourceId {
            get {
                return this.RealTimeDataSourceIdField;
            }
            set {
                if ((this.RealTimeDataSourceIdField.Equals(value) != true)) {
                    this.RealTimeDataSourceIdField = value;
                    this.RaisePropertyChanged("RealTimeDataSourceId");
                }
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapCrmRealTimeRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapCrmRealTimeRequest : RealTimeMessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CrmXmlDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private lanleRa.PelroTec.Crm2011.Plugin.SConnect.RealTimeDataSourceEventType EventTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CrmXmlData {
            get {
                return this.CrmXmlDataField;
            }
            set {
                if ((object.ReferenceEquals(this.CrmXmlDataField, value) != true)) {
                    this.CrmXmlDataField = value;
                    this.RaisePropertyChanged("CrmXmlData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public lanleRa.PelroTec.Crm2011.Plugin.SConnect.RealTimeDataSourceEventType EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapMsGpRealTimeRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapMsGpRealTimeRequest : RealTimeMessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private lanleRa.PelroTec.Crm2011.Plugin.SConnect.RealTimeDataSourceEventType EventTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IntercompanyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MsGpXmlDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public lanleRa.PelroTec.Crm2011.Plugin.SConnect.RealTimeDataSourceEventType EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IntercompanyId {
            get {
                return this.IntercompanyIdField;
            }
            set {
                if ((object.ReferenceEquals(this.IntercompanyIdField, value) != true)) {
                    this.IntercompanyIdField = value;
                    this.RaisePropertyChanged("IntercompanyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MsGpXmlData {
            get {
                return this.MsGpXmlDataField;
            }
            set {
                if ((object.ReferenceEquals(this.MsGpXmlDataField, value) != true)) {
                    this.MsGpXmlDataField = value;
                    this.RaisePropertyChanged("MsGpXmlData");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapSalesForceRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapSalesForceRequest : MessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private lanleRa.PelroTec.Crm2011.Plugin.SConnect.RealTimeDataSourceEventType EventTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> MapIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> RecordIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public lanleRa.PelroTec.Crm2011.Plugin.SConnect.RealTimeDataSourceEventType EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> MapIds {
            get {
                return this.MapIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.MapIdsField, value) != true)) {
                    this.MapIdsField = value;
                    this.RaisePropertyChanged("MapIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> RecordIds {
            get {
                return this.RecordIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.RecordIdsField, value) != true)) {
                    this.RecordIdsField = value;
                    this.RaisePropertyChanged("RecordIds");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MapListRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class MapListRequest : MessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private lanleRa.PelroTec.Crm2011.Plugin.SConnect.ExtenderType ExtenderTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectId2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private lanleRa.PelroTec.Crm2011.Plugin.SConnect.WebRequestMapListType RequestTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public lanleRa.PelroTec.Crm2011.Plugin.SConnect.ExtenderType ExtenderType {
            get {
                return this.ExtenderTypeField;
            }
            set {
                if ((this.ExtenderTypeField.Equals(value) != true)) {
                    this.ExtenderTypeField = value;
                    this.RaisePropertyChanged("ExtenderType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectId {
            get {
                return this.ObjectIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectIdField, value) != true)) {
                    this.ObjectIdField = value;
                    this.RaisePropertyChanged("ObjectId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectId2 {
            get {
                return this.ObjectId2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectId2Field, value) != true)) {
                    this.ObjectId2Field = value;
                    this.RaisePropertyChanged("ObjectId2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public lanleRa.PelroTec.Crm2011.Plugin.SConnect.WebRequestMapListType RequestType {
            get {
                return this.RequestTypeField;
            }
            set {
                if ((this.RequestTypeField.Equals(value) != true)) {
                    this.RequestTypeField = value;
                    this.RaisePropertyChanged("RequestType");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RuaansRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RuaansRequest : MessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<lanleRa.PelroTec.Crm2011.Plugin.SConnect.Map
            > MapsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> StringsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<lanleRa.PelroTec.Crm2011.Plugin.SConnect.Map> Maps {
            get {
                return this.MapsField;
            }
            set {
                if ((object.ReferenceEquals(this.MapsField, value) != true)) {
                    this.MapsField = value;
                    this.RaisePropertyChanged("Maps");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> Strings {
            get {
                return this.StringsField;
            }
            set {
                if ((object.ReferenceEquals(this.StringsField, value) != true)) {
                    this.StringsField = value;
                    this.RaisePropertyChanged("Strings");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetErrorDataRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class GetErrorDataRequest : MessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private lanleRa.PelroTec.Crm2011.Plugin.SConnect.ErrorDataReaderController ControllerField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public lanleRa.PelroTec.Crm2011.Plugin.SConnect.ErrorDataReaderController Controller {
            get {
                return this.ControllerField;
            }
            set {
                if ((object.ReferenceEquals(this.ControllerField, value) != true)) {
                    this.ControllerField = value;
                    this.RaisePropertyChanged("Controller");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MapMessageRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapDataTableRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapInfoPathRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.SaveProcessErrorsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.MapColumnListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.GetDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapXmlRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapOutputXmlRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(lanleRa.PelroTec.Crm2011.Plugin.
        SConnect.RunMapRequest))]
    public class MapMessageRequest : MessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapId {
            get {
                return this.MapIdField;
            }
            set {
                if ((object.ReferenceEquals(this.MapIdField, value) != true)) {
                    this.MapIdField = value;
                    this.RaisePropertyChanged("MapId");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapDataTableRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapDataTableRequest : MapMessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XmlDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XmlData {
            get {
                return this.XmlDataField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlDataField, value) != true)) {
                    this.XmlDataField = value;
                    this.RaisePropertyChanged("XmlData");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapInfoPathRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapInfoPathRequest : MapMessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InfoPathXmlField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InfoPathXml {
            get {
                return this.InfoPathXmlField;
            }
            set {
                if ((object.ReferenceEquals(this.InfoPathXmlField, value) != true)) {
                    this.InfoPathXmlField = value;
                    this.RaisePropertyChanged("InfoPathXml");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveProcessErrorsRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class SaveProcessErrorsRequest : MapMessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataTableXmlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RunNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TenantServerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TenantTechnicalNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataTableXml {
            get {
                return this.DataTableXmlField;
            }
            set {
                if ((object.ReferenceEquals(this.DataTableXmlField, value) != true)) {
                    this.DataTableXmlField = value;
                    this.RaisePropertyChanged("DataTableXml");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RunNumber {
            get {
                return this.RunNumberField;
            }
            set {
                if ((this.RunNumberField.Equals(value) != true)) {
                    this.RunNumberField = value;
                    this.RaisePropertyChanged("RunNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TenantServerName {
            get {
                return this.TenantServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TenantServerNameField, value) != true)) {
                    this.TenantServerNameField = value;
                    this.RaisePropertyChanged("TenantServerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TenantTechnicalName {
            get {
                return this.TenantTechnicalNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TenantTechnicalNameField, value) != true)) {
                    this.TenantTechnicalNameField = value;
                    this.RaisePropertyChanged("TenantTechnicalName");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MapColumnListRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class MapColumnListRequest : MapMessageRequest {
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetDataRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class GetDataRequest : MapMessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private lanleRa.PelroTec.Crm2011.Plugin.SConnect.DataReaderController ControllerField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public lanleRa.PelroTec.Crm2011.Plugin.SConnect.DataReaderController Controller {
            get {
                return this.ControllerField;
            }
            set {
                if ((object.ReferenceEquals(this.ControllerField, value) != true)) {
                    this.ControllerField = value;
                    this.RaisePropertyChanged("Controller");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapXmlRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapXmlRequest : MapMessageRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XmlDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XmlData {
            get {
                return this.XmlDataField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlDataField, value) != true)) {
                    this.XmlDataField = value;
                    this.RaisePropertyChanged("XmlData");
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapOutputXmlRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapOutputXmlRequest : MapMessageRequest {
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunMapRequest", Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    public class RunMapRequest : MapMessageRequest {
    }
}
