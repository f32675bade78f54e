/*
 * Upgrades stored web service data source setups during maintenance by rebuilding each service's
 * proxy in a separate AppDomain. Upgrade takes services with no stored DLL, builds their proxy
 * assembly, saves its bytes and proxy client names, then unloads the domain and deletes the file.
 * Upgrade2014Sp1 fills in endpoint, method and return type, and AddSequenceToDataSourceParameters
 * copies parameter order from the proxy. All proxy access goes through DynAssembly, which reads
 * the shared static _wsService, so each service needs _wsService set and _dynAssembly cleared
 * before the proxy is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.WebService
{
    internal static class UpgradeWebService
    {
        #region Properties

        private static WsService _wsService;
        private static RemoteLoaderFactory _remoteFactory;
        private static AppDomain _scriptDomain;
        private static AppDomainSetup _scriptDomainSetup;

        /// <summary>
        /// Creates the scripting AppDomain and the RemoteLoaderFactory inside it on first use, or
        /// again after either field was cleared by an unload or a lost remoting connection.
        /// </summary>
        private static RemoteLoaderFactory RemoteFactory
        {
            get
            {
                if (_remoteFactory == null || _scriptDomain == null)
                {
                    _scriptDomainSetup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };

                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    _scriptDomain.InitializeLifetimeService();
                    _scriptDomain.DomainUnload += _scriptDomain_DomainUnload;

                    _remoteFactory = (RemoteLoaderFactory)_scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
                    _remoteFactory.InitializeLifetimeService();
                }
                return _remoteFactory;
            }
        }

        /// <summary>
        /// Clearing both fields on unload makes the next RemoteFactory access build a fresh domain
        /// and factory.
        /// </summary>
        private static void _scriptDomain_DomainUnload(object sender, EventArgs e)
        {
            _remoteFactory = null;
            _scriptDomain = null;
        }

        private static IRemoteInterface _dynAssembly;

        /// <summary>
        /// Builds the proxy for the current _wsService once and caches it, writing the assembly to
        /// DllFilePath\Id.dll (for example C:\Dlls\12.dll for Id 12). The cache is not keyed by
        /// service, so it must be nulled before moving to another one.
        /// </summary>
        private static IRemoteInterface DynAssembly
        {
            get
            {
                if (_dynAssembly == null)
                {
                    var dllFilePath = string.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _wsService.Id);

                    _dynAssembly = RemoteFactory.CreateWebProxy(new object[] { _wsService.WebServiceUrl, _wsService.IgnoreWsdlErrors, _wsService.UseCredentials, _wsService.UserName, _wsService.Password, dllFilePath });
                }
                return _dynAssembly;
            }
        }

        #endregion

        public static void Upgrade()
        {
            var hasErrors = false;
            var errorMessages = string.Empty;
            
            var wsServices = EntityBase.GetByQuery<WsService>(@"from WsService where DllFile is null");

            // Without a DLL path no proxy can be written, so nothing is touched. When no service
            // needs upgrading, an empty path is accepted.
            if (wsServices.Count != 0 && string.IsNullOrEmpty(WebServiceConnector.Instance.DllFilePath))
            {
                EventLogHelper.Entry("Please enter a DLL File path for the Web Service Connector and run system maintenance again.", EventLogEntryType.Warning);
                throw new Exception("Please enter a DLL File path for the Web Service Connector and run system maintenance again.");
            }
            foreach (var wsService in wsServices)
            {
                _wsService = wsService;
                _dynAssembly = null;
                IList<WsServiceLine> serviceLines = new List<WsServiceLine>(); 
                try
                {
                    // Building the proxy leaves its DLL on disk, and those bytes are then stored
                    // on the service.
                    serviceLines = DynAssembly.Invoke("BuildAvailableNodes", null) as IList<WsServiceLine>;

                    _wsService.DllFile = File.ReadAllBytes(string.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _wsService.Id));
                }
                catch (Exception exc)
                {
                    hasErrors = true;
                    // For a DynamicAssemblyException, its message and each nested inner message
                    // are joined line by line into the summary. Other errors only set hasErrors
                    // and add no text.
                    if (exc.InnerException != null && exc.InnerException is DynamicAssemblyException)
                    {
                        var innerExException = exc.InnerException;
                        var messages = innerExException.Message;

                        for (var innerException = innerExException.InnerException; innerException != null; innerException = innerException.InnerException)
                            messages += Environment.NewLine + innerException.Message;

                        errorMessages += string.Format("Failed to upgrade data source setup '{0}':", _wsService.WebServiceName) + Environment.NewLine + messages + Environment.NewLine;

                        EventLogHelper.Entry("Error building service lines." + Environment.NewLine + messages, EventLogEntryType.Error);
                    }
                    else if(exc.Message.Contains("has been disconnected or does not exist at the server."))
                    {
                        _remoteFactory = null;
                        _scriptDomain = null;
                    }
                    continue;
                }

                // Each stored line is matched to a proxy line by TechnicalName, trying every
                // top-level proxy line and then its descendants. Stored lines with no match keep
                // their old ProxyClientName.
                foreach (var serviceLine in _wsService.ServiceLines)
                {
                    WsServiceLine line = null;

                    foreach (var l in serviceLines)
                    {
                        if (l.TechnicalName == serviceLine.TechnicalName)
                        {
                            line = l;
                            break;
                        }

                        line = GetLineFromProxyLines(l.ChildLines, serviceLine.TechnicalName);

                        if (line != null)
                            break;
                    }

                    if (line != null)
                    {
                        serviceLine.ProxyClientName = line.ProxyClientName;
                    }
                }
                _wsService.Save();

                // Unloading the domain releases the loaded proxy assembly so its file can be
                // deleted. Clearing _dynAssembly forces the next service to get a proxy built for
                // its own Id.
                _scriptDomainSetup = null;

                if (_scriptDomain != null)
                {
                    try
                    {
                        AppDomain.Unload(_scriptDomain);
                    }
                    catch{}

                }

                _scriptDomain = null;

                _dynAssembly = null;

                try
                {
                    //Delete the generated WSDL dll file
                   File.Delete(string.Format("{0}\\{1}.dll", WebServiceConnector.Instance.DllFilePath, _wsService.Id));
                }
                catch(Exception exc)
                {
                        hasErrors = true;
                        EventLogHelper.Entry("Could not delete the dll file from the file system." + exc.Message, EventLogEntryType.Error);
                        errorMessages += string.Format("Could not delete the dll file from the file system for Web Service Data Source setup {0}",_wsService.WebServiceName);

                }
            }

            // Failures do not stop the loop, and services that succeeded are already saved. One
            // exception carrying all collected messages is raised at the end.
            if(hasErrors)
            {
                EventLogHelper.Entry(errorMessages , EventLogEntryType.Warning);
                throw new Exception(errorMessages);
            }
        
           
        }

        /// <summary>
        /// Endpoint and method come from the first stored service line, so each service needs at
        /// least one line. If the proxy cannot report the return type, an empty string is stored.
        /// </summary>
        public static void Upgrade2014Sp1()
        {
            var wsServices = EntityBase.GetByQuery<WsService>(@"from WsService where ServiceEndpoint is null");

            foreach (var wsService in wsServices)
            {
                _wsService = wsService;
                _dynAssembly = null;
                var serviceLine = wsService.ServiceLines[0];
                wsService.ServiceEndpoint = serviceLine.ServiceEndpointName;

                wsService.MethodName = serviceLine.MethodName;

                var returnType = string.Empty;

                try
                {
                    returnType = DynAssembly.Invoke("GetDestinationMethodReturnType", new object[] { wsService.ServiceEndpoint, wsService.MethodName }) as string;
                }
                catch{}

                wsService.MethodReturnType = returnType;
                wsService.Save();
            }
        }

        public static void AddSequenceToDataSourceParameters()
        {
            // Each data source with an unsequenced parameter is loaded once. Quotes in its id are
            // doubled before it goes into the query.
            var dataSourceIds = EntityBase.ReturnSQLResults("Select distinct WebServiceQueryDataSourceId from DataSourceParameter where SequenceNumber is null");

            foreach(var dataSourceId in dataSourceIds)
            {
                var wsQueryDs = EntityBase.GetFirstByQuery<WebServiceQueryDataSource>(string.Format(@"from WebServiceQueryDataSource where WebServiceQueryDataSourceId = '{0}'", Convert.ToString(dataSourceId).Replace("'", "''")));

                // A stored parameter takes the sequence number of the first proxy parameter with
                // the same name and type. Unmatched parameters keep a null number.
                var parameters = wsQueryDs.Helper.CallMethod("GetMethodParameters", wsQueryDs.DataSourceSetup.ProxyClientName, wsQueryDs.DataSourceSetup.MethodName) as IList<DataSourceParameter>;

                if(parameters != null)
                {
                    foreach(var parameter in wsQueryDs.Parameters)
                    {
                        if(parameters.Any(x=> x.ParameterName == parameter.ParameterName && x.ParameterType == parameter.ParameterType))
                        {
                            var param = parameters.First(x => x.ParameterName == parameter.ParameterName && x.ParameterType == parameter.ParameterType);
                            parameter.SequenceNumber = param.SequenceNumber;
                        }
                    }
                }

                wsQueryDs.Save();
            }
        }

        /// <summary>
        /// Searches depth-first: each line is tested, then its children, and the first match is
        /// returned. Returns null for an empty list or no match.
        /// </summary>
        public static WsServiceLine GetLineFromProxyLines(IList<WsServiceLine> lines, string technicalName)
        {
            WsServiceLine serviceLine = null;
            foreach (var l in lines)
            {
                if (l.TechnicalName == technicalName)
                {
                    serviceLine = l;
                    break;
                }

                serviceLine = GetLineFromProxyLines(l.ChildLines, technicalName);

                if (serviceLine != null)
                    break;
            }
            return serviceLine;
        }
    }
}
