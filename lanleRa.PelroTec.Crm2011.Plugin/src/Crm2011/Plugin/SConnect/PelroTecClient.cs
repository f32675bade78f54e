namespace lanleRa.PelroTec.Crm2011.Plugin.SConnect {
    #region 
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroTecClient : System.ServiceModel.ClientBase<IPelroTec>, IPelroTec {
        
        public PelroTecClient() {
        }
        
        public PelroTecClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PelroTecClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroTecClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroTecClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public RunMapResponse RunMap(RunMapRequest request) {
            return base.Channel.RunMap(request);
        }
        
        public RunMapResponse RunMapDataTable(RunMapDataTableRequest request) {
            return base.Channel.RunMapDataTable(request);
        }
        
        public RunMapResponse RunMapXml(RunMapXmlRequest request) {
            return base.Channel.RunMapXml(request);
        }
        
        public RealTimeRunMapResponse RunMapCrmRealTime(RunMapCrmRealTimeRequest request) {
            return base.Channel.RunMapCrmRealTime(request);
        }
        
        public RealTimeRunMapResponse RunMapMsGpRealTime(RunMapMsGpRealTimeRequest request) {
            return base.Channel.RunMapMsGpRealTime(request);
        }
        
        public RunMapResponse RunMapInfoPath(RunMapInfoPathRequest request) {
            return base.Channel.RunMapInfoPath(request);
        }
        
        public RealTimeRunMapResponse RunMapSalesForceRealTime(RunMapSalesForceRequest request) {
            return base.Channel.RunMapSalesForceRealTime(request);
        }
        
        public MapListResponse GetMaps(MapListRequest request) {
            return base.Channel.GetMaps(request);
        }
        
        public MapColumnListResponse GetMapColumns(MapColumnListRequest request) {
            return base.Channel.GetMapColumns(request);
        }
        
        public MessageResponse SaveProcessErrors(SaveProcessErrorsRequest request) {
            return base.Channel.SaveProcessErrors(request);
        }
        
        public GetDataResponse GetData(GetDataRequest request) {
            return base.Channel.GetData(request);
        }
        
        public MessageResponse ValidateConnection(MessageRequest request) {
            return base.Channel.ValidateConnection(request);
        }
        
        public GetDataResponse GetRunErrors(GetErrorDataRequest request) {
            return base.Channel.GetRunErrors(request);
        }
        
        public GetMapOutputXmlResponse GetMapOutputXml(RunMapOutputXmlRequest request) {
            return base.Channel.GetMapOutputXml(request);
        }
    }
    #endregion
}
