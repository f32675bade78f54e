namespace lanleRa.PelroTec.GpAddin2013.SConnect {
    
    
    



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/lanleRa.PelroTec.Engine")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RunMapOutputXmlRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RunMapXmlRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetDataRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MapColumnListRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SaveProcessErrorsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RunMapInfoPathRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RunMapDataTableRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RunMapRequest))]
    public class MapMessageRequest : MessageRequest {
        
        private string mapIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string MapId {
            get {
                return this.mapIdField;
            }
            set {
                this.mapIdField = value;
                this.RaisePropertyChanged("MapId");
            }
        }
    }
}
