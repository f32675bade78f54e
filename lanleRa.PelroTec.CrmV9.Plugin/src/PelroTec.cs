namespace lanleRa.PelroTec.CrmV9.Plugin.PelroTec {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org", ConfigurationName="PelroTec.PelroTecSoap")]
    public interface PelroTecSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMap", ReplyAction="*")]
        RunMapResponse RunMap(RunMapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMap", ReplyAction="*")]
        System.Threading.Tasks.Task<RunMapResponse> RunMapAsync(RunMapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapWithDataTable", ReplyAction="*")]
        RunMapWithDataTableResponse RunMapWithDataTable(RunMapWithDataTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapWithDataTable", ReplyAction="*")]
        System.Threading.Tasks.Task<RunMapWithDataTableResponse> RunMapWithDataTableAsync(RunMapWithDataTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapDataTable", ReplyAction="*")]
        RunMapDataTableResponse RunMapDataTable(RunMapDataTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapDataTable", ReplyAction="*")]
        System.Threading.Tasks.Task<RunMapDataTableResponse> RunMapDataTableAsync(RunMapDataTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapWithInfoPath", ReplyAction="*")]
        RunMapWithInfoPathResponse RunMapWithInfoPath(RunMapWithInfoPathRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapWithInfoPath", ReplyAction="*")]
        System.Threading.Tasks.Task<RunMapWithInfoPathResponse> RunMapWithInfoPathAsync(RunMapWithInfoPathRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapInfoPath", ReplyAction="*")]
        RunMapInfoPathResponse RunMapInfoPath(RunMapInfoPathRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapInfoPath", ReplyAction="*")]
        System.Threading.Tasks.Task<RunMapInfoPathResponse> RunMapInfoPathAsync(RunMapInfoPathRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestCurrentUser", ReplyAction="*")]
        TestCurrentUserResponse TestCurrentUser(TestCurrentUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestCurrentUser", ReplyAction="*")]
        System.Threading.Tasks.Task<TestCurrentUserResponse> TestCurrentUserAsync(TestCurrentUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapCrmEntity", ReplyAction="*")]
        RunMapCrmEntityResponse RunMapCrmEntity(RunMapCrmEntityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapCrmEntity", ReplyAction="*")]
        System.Threading.Tasks.Task<RunMapCrmEntityResponse> RunMapCrmEntityAsync(RunMapCrmEntityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapMsGpRealTime", ReplyAction="*")]
        RunMapMsGpRealTimeResponse RunMapMsGpRealTime(RunMapMsGpRealTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RunMapMsGpRealTime", ReplyAction="*")]
        System.Threading.Tasks.Task<RunMapMsGpRealTimeResponse> RunMapMsGpRealTimeAsync(RunMapMsGpRealTimeRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroTecSoapClient : System.ServiceModel.ClientBase<PelroTecSoap>, PelroTecSoap {
        
        public PelroTecSoapClient() {
        }
        
        public PelroTecSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PelroTecSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroTecSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroTecSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RunMapResponse PelroTecSoap.RunMap(RunMapRequest request) {
            return base.Channel.RunMap(request);
        }
        
        public string RunMap(string mapId) {
            RunMapRequest inValue = new RunMapRequest();
            inValue.Body = new RunMapRequestBody();
            inValue.Body.mapId = mapId;
            RunMapResponse retVal = ((PelroTecSoap)(this)).RunMap(inValue);
            return retVal.Body.RunMapResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RunMapResponse> PelroTecSoap.RunMapAsync(RunMapRequest request) {
            return base.Channel.RunMapAsync(request);
        }
        
        public System.Threading.Tasks.Task<RunMapResponse> RunMapAsync(string mapId) {
            RunMapRequest inValue = new RunMapRequest();
            inValue.Body = new RunMapRequestBody();
            inValue.Body.mapId = mapId;
            return ((PelroTecSoap)(this)).RunMapAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RunMapWithDataTableResponse PelroTecSoap.RunMapWithDataTable(RunMapWithDataTableRequest request) {
            return base.Channel.RunMapWithDataTable(request);
        }
        
        public string RunMapWithDataTable(string mapId, string xml) {
            RunMapWithDataTableRequest inValue = new RunMapWithDataTableRequest();
            inValue.Body = new RunMapWithDataTableRequestBody();
            inValue.Body.mapId = mapId;
            inValue.Body.xml = xml;
            RunMapWithDataTableResponse retVal = ((PelroTecSoap)(this)).RunMapWithDataTable(inValue);
            return retVal.Body.RunMapWithDataTableResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RunMapWithDataTableResponse> PelroTecSoap.RunMapWithDataTableAsync(RunMapWithDataTableRequest request) {
            return base.Channel.RunMapWithDataTableAsync(request);
        }
        
        public System.Threading.Tasks.Task<RunMapWithDataTableResponse> RunMapWithDataTableAsync(string mapId, string xml) {
            RunMapWithDataTableRequest inValue = new RunMapWithDataTableRequest();
            inValue.Body = new RunMapWithDataTableRequestBody();
            inValue.Body.mapId = mapId;
            inValue.Body.xml = xml;
            return ((PelroTecSoap)(this)).RunMapWithDataTableAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RunMapDataTableResponse PelroTecSoap.RunMapDataTable(RunMapDataTableRequest request) {
            return base.Channel.RunMapDataTable(request);
        }
        
        public string RunMapDataTable(string mapID, string interID, string xml) {
            RunMapDataTableRequest inValue = new RunMapDataTableRequest();
            inValue.Body = new RunMapDataTableRequestBody();
            inValue.Body.mapID = mapID;
            inValue.Body.interID = interID;
            inValue.Body.xml = xml;
            RunMapDataTableResponse retVal = ((PelroTecSoap)(this)).RunMapDataTable(inValue);
            return retVal.Body.RunMapDataTableResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RunMapDataTableResponse> PelroTecSoap.RunMapDataTableAsync(RunMapDataTableRequest request) {
            return base.Channel.RunMapDataTableAsync(request);
        }
        
        public System.Threading.Tasks.Task<RunMapDataTableResponse> RunMapDataTableAsync(string mapID, string interID, string xml) {
            RunMapDataTableRequest inValue = new RunMapDataTableRequest();
            inValue.Body = new RunMapDataTableRequestBody();
            inValue.Body.mapID = mapID;
            inValue.Body.interID = interID;
            inValue.Body.xml = xml;
            return ((PelroTecSoap)(this)).RunMapDataTableAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RunMapWithInfoPathResponse PelroTecSoap.RunMapWithInfoPath(RunMapWithInfoPathRequest request) {
            return base.Channel.RunMapWithInfoPath(request);
        }
        
        public string RunMapWithInfoPath(string mapId, string xml) {
            RunMapWithInfoPathRequest inValue = new RunMapWithInfoPathRequest();
            inValue.Body = new RunMapWithInfoPathRequestBody();
            inValue.Body.mapId = mapId;
            inValue.Body.xml = xml;
            RunMapWithInfoPathResponse retVal = ((PelroTecSoap)(this)).RunMapWithInfoPath(inValue);
            return retVal.Body.RunMapWithInfoPathResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RunMapWithInfoPathResponse> PelroTecSoap.RunMapWithInfoPathAsync(RunMapWithInfoPathRequest request) {
            return base.Channel.RunMapWithInfoPathAsync(request);
        }
        
        public System.Threading.Tasks.Task<RunMapWithInfoPathResponse> RunMapWithInfoPathAsync(string mapId, string xml) {
            RunMapWithInfoPathRequest inValue = new RunMapWithInfoPathRequest();
            inValue.Body = new RunMapWithInfoPathRequestBody();
            inValue.Body.mapId = mapId;
            inValue.Body.xml = xml;
            return ((PelroTecSoap)(this)).RunMapWithInfoPathAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RunMapInfoPathResponse PelroTecSoap.RunMapInfoPath(RunMapInfoPathRequest request) {
            return base.Channel.RunMapInfoPath(request);
        }
        
        public string RunMapInfoPath(string mapID, string interID, string xml) {
            RunMapInfoPathRequest inValue = new RunMapInfoPathRequest();
            inValue.Body = new RunMapInfoPathRequestBody();
            inValue.Body.mapID = mapID;
            inValue.Body.interID = interID;
            inValue.Body.xml = xml;
            RunMapInfoPathResponse retVal = ((PelroTecSoap)(this)).RunMapInfoPath(inValue);
            return retVal.Body.RunMapInfoPathResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RunMapInfoPathResponse> PelroTecSoap.RunMapInfoPathAsync(RunMapInfoPathRequest request) {
            return base.Channel.RunMapInfoPathAsync(request);
        }
        
        public System.Threading.Tasks.Task<RunMapInfoPathResponse> RunMapInfoPathAsync(string mapID, string interID, string xml) {
            RunMapInfoPathRequest inValue = new RunMapInfoPathRequest();
            inValue.Body = new RunMapInfoPathRequestBody();
            inValue.Body.mapID = mapID;
            inValue.Body.interID = interID;
            inValue.Body.xml = xml;
            return ((PelroTecSoap)(this)).RunMapInfoPathAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestCurrentUserResponse PelroTecSoap.TestCurrentUser(TestCurrentUserRequest request) {
            return base.Channel.TestCurrentUser(request);
        }
        
        public string TestCurrentUser() {
            TestCurrentUserRequest inValue = new TestCurrentUserRequest();
            inValue.Body = new TestCurrentUserRequestBody();
            TestCurrentUserResponse retVal = ((PelroTecSoap)(this)).TestCurrentUser(inValue);
            return retVal.Body.TestCurrentUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TestCurrentUserResponse> PelroTecSoap.TestCurrentUserAsync(TestCurrentUserRequest request) {
            return base.Channel.TestCurrentUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<TestCurrentUserResponse> TestCurrentUserAsync() {
            TestCurrentUserRequest inValue = new TestCurrentUserRequest();
            inValue.Body = new TestCurrentUserRequestBody();
            return ((PelroTecSoap)(this)).TestCurrentUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RunMapCrmEntityResponse PelroTecSoap.RunMapCrmEntity(RunMapCrmEntityRequest request) {
            return base.Channel.RunMapCrmEntity(request);
        }
        
        public string RunMapCrmEntity(string crmEntityXml, string realTimeDataSourceId, string eventType) {
            RunMapCrmEntityRequest inValue = new RunMapCrmEntityRequest();
            inValue.Body = new RunMapCrmEntityRequestBody();
            inValue.Body.crmEntityXml = crmEntityXml;
            inValue.Body.realTimeDataSourceId = realTimeDataSourceId;
            inValue.Body.eventType = eventType;
            RunMapCrmEntityResponse retVal = ((PelroTecSoap)(this)).RunMapCrmEntity(inValue);
            return retVal.Body.RunMapCrmEntityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RunMapCrmEntityResponse> PelroTecSoap.RunMapCrmEntityAsync(RunMapCrmEntityRequest request) {
            return base.Channel.RunMapCrmEntityAsync(request);
        }
        
        public System.Threading.Tasks.Task<RunMapCrmEntityResponse> RunMapCrmEntityAsync(string crmEntityXml, string realTimeDataSourceId, string eventType) {
            RunMapCrmEntityRequest inValue = new RunMapCrmEntityRequest();
            inValue.Body = new RunMapCrmEntityRequestBody();
            inValue.Body.crmEntityXml = crmEntityXml;
            inValue.Body.realTimeDataSourceId = realTimeDataSourceId;
            inValue.Body.eventType = eventType;
            return ((PelroTecSoap)(this)).RunMapCrmEntityAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RunMapMsGpRealTimeResponse PelroTecSoap.RunMapMsGpRealTime(RunMapMsGpRealTimeRequest request) {
            return base.Channel.RunMapMsGpRealTime(request);
        }
        
        public string RunMapMsGpRealTime(string msGpRealTimeDataSourceId, string tableName, string xmlData, int eventType, string intercompanyid) {
            RunMapMsGpRealTimeRequest inValue = new RunMapMsGpRealTimeRequest();
            inValue.Body = new RunMapMsGpRealTimeRequestBody();
            inValue.Body.msGpRealTimeDataSourceId = msGpRealTimeDataSourceId;
            inValue.Body.tableName = tableName;
            inValue.Body.xmlData = xmlData;
            inValue.Body.eventType = eventType;
            inValue.Body.intercompanyid = intercompanyid;
            RunMapMsGpRealTimeResponse retVal = ((PelroTecSoap)(this)).RunMapMsGpRealTime(inValue);
            return retVal.Body.RunMapMsGpRealTimeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RunMapMsGpRealTimeResponse> PelroTecSoap.RunMapMsGpRealTimeAsync(RunMapMsGpRealTimeRequest request) {
            return base.Channel.RunMapMsGpRealTimeAsync(request);
        }
        
        public System.Threading.Tasks.Task<RunMapMsGpRealTimeResponse> RunMapMsGpRealTimeAsync(string msGpRealTimeDataSourceId, string tableName, string xmlData, int eventType, string intercompanyid) {
            RunMapMsGpRealTimeRequest inValue = new RunMapMsGpRealTimeRequest();
            inValue.Body = new RunMapMsGpRealTimeRequestBody();
            inValue.Body.msGpRealTimeDataSourceId = msGpRealTimeDataSourceId;
            inValue.Body.tableName = tableName;
            inValue.Body.xmlData = xmlData;
            inValue.Body.eventType = eventType;
            inValue.Body.intercompanyid = intercompanyid;
            return ((PelroTecSoap)(this)).RunMapMsGpRealTimeAsync(inValue);
        }
    }
}
