using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

namespace lanleRa.PelroTec.GpAddin2010.SConnect
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroTecClient : ClientBase<IPelroTec>, IPelroTec
    {
        public PelroTecClient()
        {
        }

        public PelroTecClient(String endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public PelroTecClient(String endpointConfigurationName, String remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public PelroTecClient(String endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public PelroTecClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RunMapResponse1 IPelroTec.RunMap(RunMapRequest1 request)
        {
            return base.Channel.RunMap(request);
        }

        public RunMapResponse RunMap(RunMapRequest request)
        {
            RunMapRequest1 inValue = new RunMapRequest1();
            inValue.request = request;
            RunMapResponse1 retVal = ((IPelroTec)(this)).RunMap(inValue);
            return retVal.RunMapResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RunMapDataTableResponse IPelroTec.RunMapDataTable(RunMapDataTableRequest1 request)
        {
            return base.Channel.RunMapDataTable(request);
        }

        public RunMapResponse RunMapDataTable(RunMapDataTableRequest request)
        {
            RunMapDataTableRequest1 inValue = new RunMapDataTableRequest1();
            inValue.request = request;
            RunMapDataTableResponse retVal = ((IPelroTec)(this)).RunMapDataTable(inValue);
            return retVal.RunMapDataTableResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RunMapXmlResponse IPelroTec.RunMapXml(RunMapXmlRequest1 request)
        {
            return base.Channel.RunMapXml(request);
        }

        public RunMapResponse RunMapXml(RunMapXmlRequest request)
        {
            RunMapXmlRequest1 inValue = new RunMapXmlRequest1();
            inValue.request = request;
            RunMapXmlResponse retVal = ((IPelroTec)(this)).RunMapXml(inValue);
            return retVal.RunMapXmlResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RunMapCrmRealTimeResponse IPelroTec.RunMapCrmRealTime(RunMapCrmRealTimeRequest1 request)
        {
            return base.Channel.RunMapCrmRealTime(request);
        }

        public RealTimeRunMapResponse RunMapCrmRealTime(RunMapCrmRealTimeRequest request)
        {
            RunMapCrmRealTimeRequest1 inValue = new RunMapCrmRealTimeRequest1();
            inValue.request = request;
            RunMapCrmRealTimeResponse retVal = ((IPelroTec)(this)).RunMapCrmRealTime(inValue);
            return retVal.RunMapCrmRealTimeResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RunMapMsGpRealTimeResponse IPelroTec.RunMapMsGpRealTime(RunMapMsGpRealTimeRequest1 request)
        {
            return base.Channel.RunMapMsGpRealTime(request);
        }

        public RealTimeRunMapResponse RunMapMsGpRealTime(RunMapMsGpRealTimeRequest request)
        {
            RunMapMsGpRealTimeRequest1 inValue = new RunMapMsGpRealTimeRequest1();
            inValue.request = request;
            RunMapMsGpRealTimeResponse retVal = ((IPelroTec)(this)).RunMapMsGpRealTime(inValue);
            return retVal.RunMapMsGpRealTimeResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RunMapInfoPathResponse IPelroTec.RunMapInfoPath(RunMapInfoPathRequest1 request)
        {
            return base.Channel.RunMapInfoPath(request);
        }

        public RunMapResponse RunMapInfoPath(RunMapInfoPathRequest request)
        {
            RunMapInfoPathRequest1 inValue = new RunMapInfoPathRequest1();
            inValue.request = request;
            RunMapInfoPathResponse retVal = ((IPelroTec)(this)).RunMapInfoPath(inValue);
            return retVal.RunMapInfoPathResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        RunMapSalesForceRealTimeResponse IPelroTec.RunMapSalesForceRealTime(RunMapSalesForceRealTimeRequest request)
        {
            return base.Channel.RunMapSalesForceRealTime(request);
        }

        public RealTimeRunMapResponse RunMapSalesForceRealTime(RunMapSalesForceRequest request)
        {
            RunMapSalesForceRealTimeRequest inValue = new RunMapSalesForceRealTimeRequest();
            inValue.request = request;
            RunMapSalesForceRealTimeResponse retVal = ((IPelroTec)(this)).RunMapSalesForceRealTime(inValue);
            return retVal.RunMapSalesForceRealTimeResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetMapsResponse IPelroTec.GetMaps(GetMapsRequest request)
        {
            return base.Channel.GetMaps(request);
        }

        public MapListResponse GetMaps(MapListRequest request)
        {
            GetMapsRequest inValue = new GetMapsRequest();
            inValue.request = request;
            GetMapsResponse retVal = ((IPelroTec)(this)).GetMaps(inValue);
            return retVal.GetMapsResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetMapColumnsResponse IPelroTec.GetMapColumns(GetMapColumnsRequest request)
        {
            return base.Channel.GetMapColumns(request);
        }

        public MapColumnListResponse GetMapColumns(MapColumnListRequest request)
        {
            GetMapColumnsRequest inValue = new GetMapColumnsRequest();
            inValue.request = request;
            GetMapColumnsResponse retVal = ((IPelroTec)(this)).GetMapColumns(inValue);
            return retVal.GetMapColumnsResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        SaveProcessErrorsResponse IPelroTec.SaveProcessErrors(SaveProcessErrorsRequest1 request)
        {
            return base.Channel.SaveProcessErrors(request);
        }

        public MessageResponse SaveProcessErrors(SaveProcessErrorsRequest request)
        {
            SaveProcessErrorsRequest1 inValue = new SaveProcessErrorsRequest1();
            inValue.request = request;
            SaveProcessErrorsResponse retVal = ((IPelroTec)(this)).SaveProcessErrors(inValue);
            return retVal.SaveProcessErrorsResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetDataResponse1 IPelroTec.GetData(GetDataRequest1 request)
        {
            return base.Channel.GetData(request);
        }

        public GetDataResponse GetData(GetDataRequest request)
        {
            GetDataRequest1 inValue = new GetDataRequest1();
            inValue.request = request;
            GetDataResponse1 retVal = ((IPelroTec)(this)).GetData(inValue);
            return retVal.GetDataResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ValidateConnectionResponse IPelroTec.ValidateConnection(ValidateConnectionRequest request)
        {
            return base.Channel.ValidateConnection(request);
        }

        public MessageResponse ValidateConnection(MessageRequest request)
        {
            ValidateConnectionRequest inValue = new ValidateConnectionRequest();
            inValue.request = request;
            ValidateConnectionResponse retVal = ((IPelroTec)(this)).ValidateConnection(inValue);
            return retVal.ValidateConnectionResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetRunErrorsResponse IPelroTec.GetRunErrors(GetRunErrorsRequest request)
        {
            return base.Channel.GetRunErrors(request);
        }

        public GetDataResponse GetRunErrors(GetErrorDataRequest request)
        {
            GetRunErrorsRequest inValue = new GetRunErrorsRequest();
            inValue.request = request;
            GetRunErrorsResponse retVal = ((IPelroTec)(this)).GetRunErrors(inValue);
            return retVal.GetRunErrorsResult;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        GetMapOutputXmlResponse1 IPelroTec.GetMapOutputXml(GetMapOutputXmlRequest request)
        {
            return base.Channel.GetMapOutputXml(request);
        }

        public GetMapOutputXmlResponse GetMapOutputXml(RunMapOutputXmlRequest request)
        {
            GetMapOutputXmlRequest inValue = new GetMapOutputXmlRequest();
            inValue.request = request;
            GetMapOutputXmlResponse1 retVal = ((IPelroTec)(this)).GetMapOutputXml(inValue);
            return retVal.GetMapOutputXmlResult;
        }
    }
}
