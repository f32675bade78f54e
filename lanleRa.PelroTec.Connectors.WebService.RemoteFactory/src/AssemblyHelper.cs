/*
 * Drives calls to a web service through the client proxy types of an assembly loaded from bytes,
 * using reflection throughout because none of those types are known at compile time. Setup screens
 * read the proxy's methods, parameters, property trees and enum names as flat lists of lines
 * linked by NodeId and ParentNodeId. A test call downloads and imports the service metadata,
 * builds parameter objects from those lines, invokes the method and flattens the result into
 * DataTable XML. A send run keeps state across calls: BuildMessage first, then
 * CreateCurrentMessage, CreateMessageLine, SetCurrentProperty and SetProperty collect values per
 * mapped line, and HandleSend turns them into parameter objects, calls the service and flattens
 * any return lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.Design;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Web.Services.Description;
using System.Web.Services.Discovery;
using System.Xml;
using System.Xml.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Connectors.WebService;
using lanleRa.PelroTec.RemoteLoader;
using Binding = System.ServiceModel.Channels.Binding;

namespace lanleRa.PelroTec.Connectors.WebService.RemoteFactory
{
    /// <summary>
    /// One instance holds a single proxy assembly plus the state of both the setup flow and the
    /// send flow, so its public methods depend on each other's fields and must be called in order
    /// on the same instance. Because it derives from MarshalByRefObject, a caller in another
    /// application domain reaches it through a remoting proxy, and InitializeLifetimeService below
    /// keeps that proxy from expiring.
    /// </summary>
    public class AssemblyHelper : MarshalByRefObject, IRemoteInterface, IDisposable
    {
        /// <summary>
        /// Minutes applied by GetBinding to the open, close, send and receive timeouts; starts at 1
        /// and is overwritten from the setup or the service in BuildDataTableFromClass and
        /// BuildMessage before any call is made.
        /// </summary>
        private int _maxTimeOutMins = 1;
        private Assembly _assembly;

        /// <summary>
        /// Running NodeId counter shared by every recursive BuildParameterProperties call, so node
        /// ids are unique across one returned list; GetParameterProperties resets it to 0 and
        /// GetParameterDerivedProperties seeds it with the caller's sequence.
        /// </summary>
        private int _sequenceNumber;

        /// <summary>
        /// Cache behind AssemblyTypes, filled on first use and read by IsDerivedFromType; Dispose
        /// clears it.
        /// </summary>
        private IList<Type> _assemblyTypes;

        /// <summary>
        /// Setup of the current test call, stored by BuildDataTableFromClass and read by
        /// GetLineFromProperty and ChildrenChecked while the result is flattened.
        /// </summary>
        private WebServiceDataSourceSetup _setup;
        private string _wsdlUri;
        /// <summary>
        /// Downloaded and imported metadata: the list-based CallWebServiceMethod always replaces
        /// it, while the array-based overload reuses it once set, so later send calls skip the
        /// download.
        /// </summary>
        private Collection<MetadataSection> _metadataCollection;
        private CodeCompileUnit _codeCompileUnit;
        private CodeDomProvider _codeDomProvider;
        private DynamicProxyFactoryOptions _options;
        private ServiceEndpointCollection _endpoints;
        private IEnumerable<MetadataConversionError> _importWarnings;
        /// <summary>
        /// When true, ImportMetadata accepts import errors that are not warnings instead of
        /// throwing.
        /// </summary>
        private bool _ignoreWsdlErrors;

        /// <summary>
        /// Send-flow state: BuildMessage fills these, the message methods append to them and
        /// HandleSend consumes them.
        /// </summary>
        private WsService _currentService;
        private IList<WebServiceMessage> _messages = new List<WebServiceMessage>();

        /// <summary>
        /// Types of the proxy assembly, read lazily; the getter reloads whenever the cache is null
        /// or empty.
        /// </summary>
        private IList<Type> AssemblyTypes
        {
            get
            {
                if (_assemblyTypes == null || _assemblyTypes.Count == 0)
                {
                    _assemblyTypes = _assembly.GetTypes();
                }
                return _assemblyTypes;
            }
            set
            {
                _assemblyTypes = value;
            }
        }


        /// <summary>
        /// Cursor of the send flow: _count counts CreateMessageLine calls since the last
        /// CreateCurrentMessage, the current fields point at the service line, message and message
        /// line receiving values, _currentLineNo holds the last line number passed to
        /// CreateMessageLine and _currentProperty the property chosen by SetCurrentProperty.
        /// </summary>
        private int _count;
        private WsServiceLine _currentServiceLine;
        private WebServiceMessage _currentMessage;
        private WebServiceMessageLine _messageLine;
        private decimal _currentLineNo = 0;
        private WsProperty _currentProperty;

        private bool _useCredentials;
        private string _username;
        private string _password;

        /// <summary>
        /// Set only by HandleSend and kept for later calls on this instance; when true, GetBinding
        /// switches a BasicHttpBinding to Windows transport credentials.
        /// </summary>
        private bool _isNav;

        /// <summary>
        /// Loads the proxy assembly from its raw image into the current application domain; every
        /// CreateInstance and GetType call in this class resolves types against this assembly.
        /// </summary>
        public AssemblyHelper(byte[] assembly)
        {
            _assembly = Assembly.Load(assembly);
        }

        private DynamicProxyException LastException { get; set; }

        public DynamicProxyException GetLastException()
        {
            return LastException;
        }

        #region internal methods

        /// <summary>
        /// Order matters: ImportMetadata reads the _metadataCollection that DownloadMetadata
        /// stores, and both need _wsdlUri, _options, _ignoreWsdlErrors and the credential fields
        /// set first.
        /// </summary>
        private void GetEnpointAndBindings()
        {
            DownloadMetadata();
            ImportMetadata();
        }

        /// <summary>
        /// Fetches the service description at _wsdlUri and every document it references, then wraps
        /// each one as a MetadataSection for the WCF importer.
        /// </summary>
        private void DownloadMetadata()
        {
            EndpointAddress address = new EndpointAddress(_wsdlUri);

            DiscoveryClientProtocol discoveryClient = new DiscoveryClientProtocol();

            discoveryClient.AllowAutoRedirect = true; //Enabling HttpRedirect allows the redirection responses from server
            // Without stored credentials the request uses the process identity's default
            // credentials; otherwise a NetworkCredential is built from the stored user name, which
            // already carries any domain prefix.
            if (!_useCredentials)
            {
                discoveryClient.UseDefaultCredentials = true;
            }
            else
            {
                discoveryClient.UseDefaultCredentials = false;
                discoveryClient.Credentials = new NetworkCredential(_username, _password);
            }

            // DiscoverAny reads the first document and ResolveAll then follows its references,
            // such as imported schemas, so Documents holds the full set before conversion.
            discoveryClient.DiscoverAny(_wsdlUri);
            discoveryClient.ResolveAll();

            // The new collection is assigned only after every document converts, so an exception
            // during discovery leaves the previous metadata in the field.
            Collection<MetadataSection> metadataCollection = new Collection<MetadataSection>();
            foreach (object document in discoveryClient.Documents.Values)
            {
                AddDocumentToResults(document, metadataCollection);
            }

            _metadataCollection = metadataCollection;
        }

        /// <summary>
        /// Classifies one discovered document by runtime type: a WSDL description, an XML schema,
        /// or an XmlElement whose local name is Policy each get their typed section; anything else,
        /// including an XmlElement with another name, is stored as raw metadata.
        /// </summary>
        private static void AddDocumentToResults(object document, Collection<MetadataSection> results)
        {
            System.Web.Services.Description.ServiceDescription wsdl = document as System.Web.Services.Description.ServiceDescription;
            System.Xml.Schema.XmlSchema schema = document as System.Xml.Schema.XmlSchema;
            XmlElement policy = document as XmlElement;

            if (wsdl != null)
            {
                results.Add(MetadataSection.CreateFromServiceDescription(wsdl));
            }
            else if (schema != null)
            {
                results.Add(MetadataSection.CreateFromSchema(schema));
            }
            else if (policy != null && policy.LocalName == "Policy")
            {
                // what CreateFromPolicy builds; Mono's System.ServiceModel lacks that factory
                results.Add(new MetadataSection(MetadataSection.PolicyDialect, null, policy));
            }
            else
            {
                MetadataSection section = new MetadataSection();
                section.Metadata = document;
                results.Add(section);
            }
        }

        /// <summary>
        /// Imports every endpoint from the downloaded metadata, generating contract and data types
        /// into a fresh code unit with one C# provider shared by both serializer importers. The
        /// serializer state is added before ImportAllEndpoints because the importer reads its State
        /// during the import.
        /// </summary>
        private void ImportMetadata()
        {
            _codeCompileUnit = new CodeCompileUnit();
            _codeDomProvider = CodeDomProvider.CreateProvider("CS");

            WsdlImporter importer = new WsdlImporter(new MetadataSet(_metadataCollection));

            AddStateForDataContractSerializerImport(importer);
            try
            {
                AddStateForXmlSerializerImport(importer);
            }
            catch (MissingMethodException)
            {
                // Mono's XmlSerializerImportOptions has none of these members; the endpoints, all
                // that is read here, import without them.
            }
            // ImportAllEndpoints returns every endpoint described in the metadata;
            // CallWebServiceMethod later picks one by contract name, and Errors keeps the warnings
            // and errors gathered while importing.
            _endpoints = importer.ImportAllEndpoints();
            _importWarnings = importer.Errors;

            // checkErrors stays true unless a non-warning error is found, and the loop stops at
            // the first one. Example: two warnings and one error with _ignoreWsdlErrors false make
            // it false and throw; the same list with the flag true is accepted.
            bool checkErrors = true;

            if (_importWarnings != null && !_ignoreWsdlErrors)
            {
                foreach (var error in _importWarnings)
                {
                    if (!error.IsWarning)
                    {
                        checkErrors = false;
                        break;
                    }
                }
            }


            if (!checkErrors)
            {
                // The exception carries the whole Errors list, warnings included, which
                // CallWebServiceMethod joins into its message text.
                throw new DynamicProxyException("There was an error in importing the metadata.")
                { MetadataImportErrors = _importWarnings };
            }
        }

        /// <summary>
        /// Configures data contract import. ImportXmlType is set only in DataContractSerializer
        /// mode, and the data contract message importer is disabled only in XmlSerializer mode, so
        /// any other mode leaves it enabled with ImportXmlType off.
        /// </summary>
        private void AddStateForDataContractSerializerImport(WsdlImporter importer)
        {
            XsdDataContractImporter dataContractImporter = new XsdDataContractImporter(_codeCompileUnit);
            dataContractImporter.Options = new ImportOptions();
            dataContractImporter.Options.ImportXmlType =
                _options.FormatMode == DynamicProxyFactoryOptions.FormatModeOptions.DataContractSerializer;
            dataContractImporter.Options.CodeProvider = _codeDomProvider;
            importer.State.Add(typeof(XsdDataContractImporter), dataContractImporter);

            foreach (IWsdlImportExtension importExtension in importer.WsdlImportExtensions)
            {
                DataContractSerializerMessageContractImporter dataContractImportExtension =
                    importExtension as DataContractSerializerMessageContractImporter;
                if (dataContractImportExtension != null)
                {
                    if (_options.FormatMode == DynamicProxyFactoryOptions.FormatModeOptions.XmlSerializer)
                    {
                        dataContractImportExtension.Enabled = false;
                    }
                    else
                    {
                        dataContractImportExtension.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Configures XmlSerializer import to generate properties with explicit member order, and
        /// registers the DataSet schema importer extensions so DataSet-shaped schema elements
        /// import as DataSet types.
        /// </summary>
        private void AddStateForXmlSerializerImport(WsdlImporter importer)
        {
            XmlSerializerImportOptions options = new XmlSerializerImportOptions(_codeCompileUnit);
            options.CodeProvider = _codeDomProvider;
            options.WebReferenceOptions = new WebReferenceOptions { CodeGenerationOptions = CodeGenerationOptions.GenerateProperties | CodeGenerationOptions.GenerateOrder };
            options.WebReferenceOptions.SchemaImporterExtensions.Add(typeof(TypedDataSetSchemaImporterExtension).AssemblyQualifiedName);
            options.WebReferenceOptions.SchemaImporterExtensions.Add(typeof(DataSetSchemaImporterExtension).AssemblyQualifiedName);
            importer.State.Add(typeof(XmlSerializerImportOptions), options);
        }

        /// <summary>
        /// Calls a public method of this class by name with an object array, for callers that hold
        /// only the remoting proxy. An exception thrown inside the called method comes back wrapped
        /// in a TargetInvocationException.
        /// </summary>
        public object Invoke(string lcMethod, object[] parameters)
        {
            return GetType().InvokeMember(lcMethod, BindingFlags.InvokeMethod, null, this, parameters);
        }

        /// <summary>
        /// Test-call path. Always downloads and imports the metadata again, picks the endpoint
        /// whose contract name matches, turns each setup parameter into a value, builds the proxy
        /// client over a widened binding and invokes the method by name. Every failure is rethrown
        /// as a DynamicAssemblyException whose inner exception holds the collected detail text.
        /// </summary>
        private object CallWebServiceMethod(IList<DataSourceParameter> parameters, string methodName, string url,
            string endpointContractName, string proxyClientName, bool ignoreErrors, bool useCredentials,
            string domain, string username, string password)
        {
            Binding binding;
            EndpointAddress address;
            try
            {
                _wsdlUri = url;
                _ignoreWsdlErrors = ignoreErrors;
                _options = new DynamicProxyFactoryOptions();


                GetEnpointAndBindings();

            }
            catch (Exception ex)
            {
                // Detail text: each metadata import error is prefixed with a new line and each
                // compiler error is followed by two; any other exception contributes the messages
                // of its whole inner chain, each preceded by two new lines.
                string errMessages = string.Empty;
                if (ex is DynamicProxyException)
                {
                    var proxyException = ex as DynamicProxyException;
                    if (proxyException.MetadataImportErrors != null)
                        foreach (MetadataConversionError error in proxyException.MetadataImportErrors)
                        {
                            errMessages += Environment.NewLine + error.Message;
                        }
                    if (proxyException.CompilationErrors != null)
                        foreach (CompilerError error in proxyException.CompilationErrors)
                        {
                            errMessages += error.ErrorText + Environment.NewLine + Environment.NewLine;
                        }

                    throw new DynamicAssemblyException(ex.Message, new Exception(errMessages)) { PelroTecMessage = ex.Message };
                }
                else
                {
                    for (var baseEx = ex.InnerException; baseEx != null; baseEx = baseEx.InnerException)
                    {
                        errMessages += Environment.NewLine + Environment.NewLine + baseEx.Message;
                    }

                    throw new DynamicAssemblyException(ex.Message, new Exception(errMessages)) { PelroTecMessage = ex.Message };

                }
            }

            // First throws InvalidOperationException when no endpoint has this contract name; the
            // call sits outside both try blocks, so that exception reaches the caller unwrapped.
            ServiceEndpoint targetEndpoint = _endpoints.First(x => x.Contract.Name == endpointContractName);

            binding = targetEndpoint.Binding;
            address = targetEndpoint.Address;

            Object proxy = null;
            List<object> lcParamsConverted = new List<object>();
            // Parameters are converted in SequenceNumber order, which GetMethodParameters numbers
            // from 1 in declared order, so the array lines up with the proxy method's signature.
            foreach (var param in parameters.OrderBy(x => x.SequenceNumber))
            {

                // Type.GetType with a name that is not assembly-qualified finds only types of this
                // assembly and mscorlib, so framework types such as System.Int32 or
                // System.String[] take the conversion branch, while generated proxy types return
                // null and are built by BuildParameter.
                Type objtypeinfo = Type.GetType(param.ParameterType);
                if (objtypeinfo != null)
                {
                    if (objtypeinfo.IsArray)
                    {
                        Object arrayObject = null;
                        foreach (DataSourceParameterLine arrayLine in param.ParameterLines)
                        {
                            if (arrayLine.PropertyType != objtypeinfo.ToString())
                            {
                                arrayObject = AddToArray(Type.GetType(param.ParameterType.Replace("[]", string.Empty)), ChangeType(Type.GetType(arrayLine.PropertyType), arrayLine.PropertyValue), (Array)arrayObject);
                            }
                        }
                        lcParamsConverted.Add(arrayObject);
                    }
                    else
                    {
                        // Scalar framework values go through ChangeType, so the string 42 for a
                        // System.Int32 parameter becomes the integer 42.
                        lcParamsConverted.Add(ChangeType(objtypeinfo, param.ParameterValue));
                    }
                }
                else
                {
                    Object obj = BuildParameter(param);
                    lcParamsConverted.Add(obj);
                }
            }


            try
            {
                // The proxy is created through its constructor taking a Binding and an
                // EndpointAddress, using the imported endpoint's address and the binding widened
                // by GetBinding.
                binding = GetBinding(binding);
                proxy = _assembly.CreateInstance(proxyClientName, false, BindingFlags.CreateInstance, null, new Object[] { binding, address }, null, null);
                if (useCredentials)
                {
                    Object cred = proxy.GetType().GetProperty("ClientCredentials").GetValue(proxy, null);
                    Object userName = cred.GetType().GetProperty("UserName").GetValue(cred, null);
                    userName.GetType().GetProperty("UserName").SetValue(userName, string.IsNullOrEmpty(domain) ? username : string.Format("{0}\\{1}", domain, username), null);
                    userName.GetType().GetProperty("Password").SetValue(userName, password, null);
                }
                // An exception thrown by the service call arrives wrapped in a
                // TargetInvocationException, so the catch below keeps the message of its inner
                // exception, which is the service failure itself.
                var result = proxy.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod, null, proxy, lcParamsConverted.ToArray());
                proxy.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, proxy, null);
                return result;
            }
            catch (Exception ex)
            {
                AbortProxy(proxy);
                if (ex is DynamicProxyException)
                {
                    var proxyException = ex as DynamicProxyException;
                    string errMessages = string.Empty;
                    if (proxyException.MetadataImportErrors != null)
                        foreach (MetadataConversionError error in proxyException.MetadataImportErrors)
                        {
                            errMessages += Environment.NewLine + error.Message;
                        }
                    if (proxyException.CompilationErrors != null)
                        foreach (CompilerError error in proxyException.CompilationErrors)
                        {
                            errMessages += error.ErrorText + Environment.NewLine + Environment.NewLine;
                        }

                    throw new DynamicAssemblyException(ex.Message, new Exception(errMessages)) { PelroTecMessage = ex.Message };
                }
                else
                {
                    // Only the first inner exception's message is kept, copied into a plain
                    // Exception, so the inner exception's type and stack trace are not passed on.
                    Exception innerException = null;
                    if (ex.InnerException != null)
                    {
                        innerException = new Exception(ex.InnerException.Message);
                    }

                    throw new DynamicAssemblyException(ex.Message, innerException) { PelroTecMessage = ex.Message };
                }
            }
        }

        /// <summary>
        /// Send path. Takes parameter values already built by HandleSend and downloads metadata
        /// only when none is cached, so the url and ignoreErrors of later calls are not used once
        /// metadata is held. It sets either user name or Windows credentials, invokes the method
        /// and then closes the proxy.
        /// </summary>
        private object CallWebServiceMethod(object[] parameters, string methodName, string url, string endpointContractName,
            string proxyClientName, bool ignoreErrors, bool useCredentials, string domain, string username, string password)
        {
            Binding binding;
            EndpointAddress address;
            try
            {
                if (_metadataCollection == null || _endpoints == null)
                {
                    _wsdlUri = url;
                    _ignoreWsdlErrors = ignoreErrors;
                    _options = new DynamicProxyFactoryOptions();
                    GetEnpointAndBindings();
                }
            }
            catch (Exception ex)
            {
                String errMessages = string.Empty;
                if (ex is DynamicProxyException)
                {
                    var proxyException = ex as DynamicProxyException;
                    if (proxyException.MetadataImportErrors != null)
                        foreach (MetadataConversionError error in proxyException.MetadataImportErrors)
                        {
                            errMessages += Environment.NewLine + error.Message;
                        }
                    if (proxyException.CompilationErrors != null)
                        foreach (CompilerError error in proxyException.CompilationErrors)
                        {
                            errMessages += error.ErrorText + Environment.NewLine + Environment.NewLine;
                        }

                    throw new DynamicAssemblyException(ex.Message, new Exception(errMessages)) { PelroTecMessage = ex.Message };
                }
                else
                {
                    for (var baseEx = ex.InnerException; baseEx != null; baseEx = baseEx.InnerException)
                    {
                        errMessages += Environment.NewLine + Environment.NewLine + baseEx.Message;
                    }

                    throw new DynamicAssemblyException(ex.Message, new Exception(errMessages)) { PelroTecMessage = ex.Message };

                }
            }

            ServiceEndpoint targetEndpoint = _endpoints.First(x => x.Contract.Name == endpointContractName);

            binding = targetEndpoint.Binding;
            address = targetEndpoint.Address;

            Object proxy = null;
            try
            {
                binding = GetBinding(binding);
                proxy = _assembly.CreateInstance(proxyClientName, false, BindingFlags.CreateInstance, null, new Object[] { binding, address }, null, null);
                if (useCredentials)
                {
                    // With no domain the user name and password go to ClientCredentials.UserName;
                    // with a domain they go to the NetworkCredential under
                    // ClientCredentials.Windows, with Domain set separately.
                    if (string.IsNullOrEmpty(domain))
                    {
                        Object cred = proxy.GetType().GetProperty("ClientCredentials").GetValue(proxy, null);
                        Object userName = cred.GetType().GetProperty("UserName").GetValue(cred, null);
                        userName.GetType().GetProperty("UserName").SetValue(userName, username, null);
                        userName.GetType().GetProperty("Password").SetValue(userName, password, null);
                    }
                    else
                    {
                        Object cred = proxy.GetType().GetProperty("ClientCredentials").GetValue(proxy, null);
                        Object window = cred.GetType().GetProperty("Windows").GetValue(cred, null);
                        Object userName = window.GetType().GetProperty("ClientCredential").GetValue(window, null);
                        userName.GetType().GetProperty("Domain").SetValue(userName, domain, null);
                        userName.GetType().GetProperty("UserName").SetValue(userName, username, null);
                        userName.GetType().GetProperty("Password").SetValue(userName, password, null);
                    }

                }
                var result = proxy.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod, null, proxy, parameters);
                // Close is invoked by name because the proxy type is known only at runtime; the
                // result taken before it is what this method returns.
                proxy.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, proxy, null);
                return result;
            }
            catch (Exception ex)
            {
                AbortProxy(proxy);
                if (ex is DynamicProxyException)
                {
                    var proxyException = ex as DynamicProxyException;
                    string errMessages = string.Empty;
                    if (proxyException.MetadataImportErrors != null)
                        foreach (MetadataConversionError error in proxyException.MetadataImportErrors)
                        {
                            errMessages += Environment.NewLine + error.Message;
                        }
                    if (proxyException.CompilationErrors != null)
                        foreach (CompilerError error in proxyException.CompilationErrors)
                        {
                            errMessages += error.ErrorText + Environment.NewLine + Environment.NewLine;
                        }

                    throw new DynamicAssemblyException(ex.Message, new Exception(errMessages)) { PelroTecMessage = ex.Message };
                }
                else
                {
                    Exception innerException = null;
                    if (ex.InnerException != null)
                    {
                        innerException = new Exception(ex.InnerException.Message);
                    }

                    throw new DynamicAssemblyException(ex.Message, innerException) { PelroTecMessage = ex.Message };
                }
            }

        }

        private static void AbortProxy(object proxy)
        {
            var channel = proxy as ICommunicationObject;
            if (channel != null)
            {
                channel.Abort();
            }
        }

        private void WriteToXml(object o)
        {
            if (o == null) return;
            System.IO.StringWriter memStream = new System.IO.StringWriter();
            XmlSerializer xmlSerializer = new XmlSerializer(o.GetType());

            xmlSerializer.Serialize(memStream, o);

            memStream.ToString();
        }

        /// <summary>
        /// Widens the imported binding in place and returns the same instance; bindings other than
        /// BasicHttpBinding and NetTcpBinding come back unchanged. Timeouts use new TimeSpan(0,
        /// _maxTimeOutMins, 0), that is hours, minutes and seconds, so a value of 5 gives five
        /// minutes for all four timeouts.
        /// </summary>
        private Binding GetBinding(Binding binding)
        {
            if (binding is BasicHttpBinding)
            {
                var basic = binding as BasicHttpBinding;
                // MaxBufferSize and MaxReceivedMessageSize are raised together because a buffered
                // HTTP transport in WCF requires the two to be equal.
                basic.MaxBufferSize = int.MaxValue;
                basic.MaxReceivedMessageSize = int.MaxValue;
                basic.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                basic.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                basic.CloseTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
                basic.ReceiveTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
                basic.OpenTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
                basic.SendTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
                // With _isNav the binding sends credentials over the HTTP transport without
                // message security and authenticates with Windows credentials, which pairs with
                // the Windows credential branch of the send overload.
                if (_isNav)
                {
                    basic.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                    basic.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;

                }
            }

            if (binding is NetTcpBinding)
            {
                (binding as NetTcpBinding).MaxBufferSize = int.MaxValue;
                (binding as NetTcpBinding).MaxReceivedMessageSize = int.MaxValue;
                var tcp = binding as NetTcpBinding;
                tcp.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                tcp.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                tcp.CloseTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
                tcp.ReceiveTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
                tcp.OpenTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
                tcp.SendTimeout = new TimeSpan(0, _maxTimeOutMins, 0);
            }

            return binding;
        }

        #endregion

        #region Create DataTable

        /// <summary>
        /// Test call for the setup screen: calls the method with the setup parameters and returns
        /// the result as DataTable XML with its schema, or the bare string when the result is a
        /// string and returnObject is false. Framework-typed results fill one column, an enum fills
        /// one cell, and proxy objects are flattened by AddMainObjectTable following the setup
        /// lines.
        /// </summary>
        public String BuildDataTableFromClass(WebServiceDataSourceSetup setup, IList<DataSourceParameter> parameters,
            bool returnObject, bool useCredentials, string domain, string username, string password)
        {
            // These fields feed only the metadata download; the service call itself receives
            // domain and username separately.
            _useCredentials = useCredentials;
            if (string.IsNullOrEmpty(domain))
            {
                _username = username;
            }
            else
            {
                _username = string.Format("{0}\\{1}", domain, username);
            }
            _password = password;

            DataTable dataTable = new DataTable();
            _setup = setup;
            //METHOD 2
            //OUTPUT TO THE GRID 1 PROPERTY ROW PER LINE
            _maxTimeOutMins = setup.MaxTimeOutMins;
            // The table is named after the method because DataTable.WriteXml refuses a table with
            // no name.
            dataTable = new DataTable(setup.MethodName);

            object o = CallWebServiceMethod(parameters, setup.MethodName, setup.Url, setup.EndpointName, setup.ProxyClientName,
                setup.IgnoreWsdlErrors, useCredentials, domain, username, password);
            if (o == null)
            {
                StringWriter emptyWriter = new StringWriter();
                dataTable.WriteXml(emptyWriter, XmlWriteMode.WriteSchema);
                return emptyWriter.ToString();
            }
            // Round-tripping the full name through Type.GetType separates framework types, which
            // resolve, from proxy types, which return null. Example: a System.Int32[] result takes
            // the array branch with one column named Int32, while a generated Ns.Order result
            // takes the flattening branch.
            Type objType = Type.GetType(o.GetType().FullName);

            if (objType != null)
            {
                //this is a basic type
                if (objType.IsArray)
                {
                    // The Name of an array type ends in [], for example Int32[] for int[], which
                    // is stripped for the column name; each element then becomes its own row in
                    // that one column.
                    dataTable.Columns.Add(objType.Name.Replace("[]", string.Empty));
                    foreach (var row in (Array)o)
                    {
                        dataTable.Rows.Add(row);
                    }
                }
                else
                {
                    //we need to get the value not the type for the test runner.
                    if (returnObject == false && objType == typeof(string))
                    {
                        //only precheck return type
                        return o.ToString();
                    }
                    dataTable.Columns.Add(objType.Name);
                    dataTable.Rows.Add(o);
                }
            }
            else
            {

                // Enum results are a single cell whose column is named after the enum type.
                if (o.GetType().IsEnum)
                {
                    dataTable.Columns.Add(o.GetType().Name);
                    dataTable.Rows.Add(o);
                }
                else
                {
                    string error;

                    // AddMainObjectTable builds its rows with NewRow, which leaves them detached;
                    // adding them here puts them into the table in order.
                    var results = AddMainObjectTable(dataTable, o, out error);
                    foreach (var r in results)
                    {
                        dataTable.Rows.Add(r);
                    }
                }
            }

            StringWriter strWriter = new StringWriter();

            // WriteSchema embeds column names and types so the reader can rebuild the table,
            // including suffixed columns and enums stored as strings.
            dataTable.WriteXml(strWriter, XmlWriteMode.WriteSchema);

            return strWriter.ToString();
        }

        /// <summary>
        /// Flattens a proxy result into rows. It starts from one empty row; each simple property
        /// picked in the setup becomes a column set on every current row, and each complex property
        /// goes to AddSubClassToDataTable, which clones the rows per array element. Example: an
        /// order with Number 7 and two Lines gives two rows; a property handled before the split is
        /// copied into both clones, one handled after it is written into both.
        /// </summary>
        private IList<DataRow> AddMainObjectTable(DataTable table, object o, out string error)
        {
            IList<DataRow> rows = new List<DataRow>();
            var newRow = table.NewRow();
            rows.Add(newRow);
            // For an array root each element gets its own copy of the starting row, is flattened
            // separately and its rows are appended, so each element contributes its own rows.
            if (o.GetType().IsArray)
            {
                IList<DataRow> arrayRows = new List<DataRow>();
                foreach (var arrayObject in (Array)o)
                {
                    IList<DataRow> newArrayRow = new List<DataRow>();
                    foreach (var oldRow in rows)
                    {
                        var histRow = table.NewRow();
                        foreach (DataColumn column in oldRow.Table.Columns)
                        {
                            // Values are copied column by column because the same DataRow cannot
                            // be added to the table twice; the clone carries everything set so
                            // far.
                            histRow[column.ColumnName] = oldRow[column.ColumnName];
                        }
                        newArrayRow.Add(histRow);
                    }

                    foreach (var mainArrayInfos in arrayObject.GetType().GetProperties())
                    {


                        // For elements of an array root the setup line is found by element type,
                        // property name, property type and, as header name, the array's full type
                        // name such as Ns.Order[].
                        var mainLine = GetLineFromProperty(arrayObject.GetType().FullName, mainArrayInfos.Name,
                                mainArrayInfos.PropertyType.FullName.ToString(), o.GetType().FullName);
                        if (mainLine == null) continue;


                        // A property is walked only if its own line has AddColumn set or some
                        // descendant line does, so unselected branches never create columns or
                        // split rows.
                        if (!ChildrenChecked(mainLine.NodeId) && !mainLine.AddColumn)
                            continue;

                        // IsValueType also covers enums, DateTime, decimal and Nullable types, so
                        // all of them are stored as single values; a leaf reaching this point has
                        // passed the check above, which for a line with no child lines means
                        // AddColumn is set.
                        if ((mainArrayInfos.PropertyType.IsPrimitive || (mainArrayInfos.PropertyType.IsValueType ||
                            mainArrayInfos.PropertyType == typeof(string))))
                        {
                            AddFieldValue(table, o, "", mainArrayInfos.Name, mainArrayInfos.PropertyType,
                                          mainArrayInfos.GetValue(arrayObject, null), newArrayRow, out error, false, mainLine);
                        }
                        else
                        {
                            var value = mainArrayInfos.GetValue(arrayObject, null);
                            if (value != null)
                            {
                                // The header name repeats the property name when the value is an
                                // array of complex elements, for example Ns.Order[];Lines;Lines,
                                // matching the doubled path BuildParameterProperties writes below
                                // array member lines.
                                string headerName = o.GetType().FullName + ";" + mainArrayInfos.Name;

                                if (value.GetType().IsArray)
                                {
                                    var elementType = value.GetType().GetElementType();
                                    if (!(elementType.IsPrimitive || (elementType.IsValueType ||
                                                                      elementType == typeof(string))))
                                    {
                                        headerName += ";" + mainArrayInfos.Name;
                                    }
                                }

                                newArrayRow = AddSubClassToDataTable(table,
                                                                  headerName,
                                                                  value, arrayObject.GetType().FullName, newArrayRow, out error);
                            }
                        }
                    }

                    foreach (var row in newArrayRow)
                    {
                        arrayRows.Add(row);
                    }
                }


                error = string.Empty;
                return arrayRows;
            }
            else
            {
                foreach (var mainInfos in o.GetType().GetProperties())
                {
                    // Top-level properties of a single object are looked up with an empty header
                    // name.
                    var mainLine = GetLineFromProperty(o.GetType().FullName, mainInfos.Name,
                                                     mainInfos.PropertyType.ToString(),
                                                     "");



                    // When the declared property type has no line, the line may have been recorded
                    // under a subtype, so each subtype from the proxy assembly is tried.
                    // CreateInstance throws for an abstract declared type and returns null for
                    // names outside the assembly; the exception is swallowed and in either case
                    // the property is skipped.
                    if (mainLine == null)
                    {

                        //try to check if the property type is an inherited class
                        //and if so if it was checked on the setup.
                        try
                        {
                            var workingInstance = _assembly.CreateInstance(mainInfos.PropertyType.ToString());
                            if (workingInstance != null)
                            {
                                foreach (var type in FindAllDerivedTypes(workingInstance.GetType()))
                                {
                                    mainLine = GetLineFromProperty(o.GetType().FullName, mainInfos.Name, type.FullName, "");
                                    if (mainLine != null) break;
                                }
                            }
                        }
                        catch
                        {
                            //something happened - doesn't create
                            //completely ignore error
                        }
                        if (mainLine == null) continue;
                    }

                    if (!ChildrenChecked(mainLine.NodeId) && !mainLine.AddColumn)
                        continue;


                    if (mainInfos.PropertyType.IsPrimitive || mainInfos.PropertyType.IsValueType ||
                        mainInfos.PropertyType == typeof(string))
                    {
                        // Unlike the array branch, AddColumn is tested again here, so a leaf line
                        // reached only through selected children adds no column.
                        if (mainLine.AddColumn)
                            AddFieldValue(table, o, "", mainInfos.Name, mainInfos.PropertyType, mainInfos.GetValue(o, null),
                                      rows, out error, false, mainLine);
                    }
                    else
                    {
                        var value = mainInfos.GetValue(o, null);
                        if (value != null)
                        {
                            string headerName = mainInfos.Name;

                            if (value.GetType().IsArray)
                            {
                                var elementType = value.GetType().GetElementType();
                                if (!(elementType.IsPrimitive || (elementType.IsValueType ||
                                                                  elementType == typeof(string))))
                                {
                                    headerName = string.Format("{0};{1}",
                                                               mainInfos.Name,
                                                               mainInfos.Name);
                                }
                            }

                            // The returned rows replace the current list, so every property
                            // handled afterwards is written into all the clones.
                            rows = AddSubClassToDataTable(table,
                                                              headerName,
                                                              mainInfos.GetValue(o, null), o.GetType().FullName, rows, out error);
                        }
                    }
                }

                error = string.Empty;
                return rows;
            }
        }


        /// <summary>
        /// Recursive step of the flattening. headerType accumulates the chain of type names and
        /// headerName the chain of property names, and both must match a line exactly. Each array
        /// element, or the single object, works on a fresh copy of the incoming rows, sets its
        /// leaves, recurses into complex properties, and all copies are returned together. An empty
        /// array returns no rows, which empties the caller's list.
        /// </summary>
        private IList<DataRow> AddSubClassToDataTable(DataTable table, string headerName, object o, string headerType,
            IList<DataRow> rows, out string error)
        {
            IList<DataRow> newRows;
            IList<DataRow> subRows = new List<DataRow>();

            int index = 0;

            if (o.GetType().IsArray)
            {
                foreach (var arrayObject in (Array)o)
                {

                    newRows = new List<DataRow>();
                    foreach (var oldRow in rows)
                    {
                        var histRow = table.NewRow();
                        foreach (DataColumn column in oldRow.Table.Columns)
                        {
                            histRow[column.ColumnName] = oldRow[column.ColumnName];
                        }
                        newRows.Add(histRow);
                    }

                    //check for basic array class or primitive
                    if (arrayObject.GetType().IsPrimitive || arrayObject.GetType().IsValueType ||
                        arrayObject is string)
                    {
                        // For an array of simple values the element name is the last header
                        // segment: Contact;Phones gives Phones, and a header with no semicolon is
                        // used whole because LastIndexOf returns -1.
                        string elementName = headerName.Substring(headerName.LastIndexOf(";") + 1);
                        var mainLineRow = GetLineFromProperty(headerType,
                        elementName,
                        arrayObject.GetType().ToString(), headerName);

                        // Continuing here also skips adding the cloned rows below, so an element
                        // without a matching line contributes no rows.
                        if (mainLineRow == null) continue;
                        if (mainLineRow.AddColumn)
                        {
                            AddFieldValue(table, headerName, headerName, elementName, arrayObject.GetType(), arrayObject, newRows, out error, true, mainLineRow);

                        }
                    }
                    else
                    {
                        foreach (var mainArrayInfos in arrayObject.GetType().GetProperties())
                        {
                            // Complex elements are matched with the element type appended to the
                            // type chain, for example Ns.Order;Ns.Line.
                            var mainLineRow = GetLineFromProperty(headerType + ";" + arrayObject.GetType().FullName,
                                mainArrayInfos.Name,
                                mainArrayInfos.PropertyType.ToString(), headerName);
                            if (mainLineRow == null) continue;


                            if ((mainArrayInfos.PropertyType.IsPrimitive ||
                                    (mainArrayInfos.PropertyType.IsValueType ||
                                     mainArrayInfos.PropertyType == typeof(string))))
                            {
                                if (mainLineRow.AddColumn)
                                    AddFieldValue(table, arrayObject, headerName, mainArrayInfos.Name,
                                                  mainArrayInfos.PropertyType,
                                                  mainArrayInfos.GetValue(arrayObject, null), newRows, out error, true, mainLineRow);
                            }
                            else
                            {
                                var value = mainArrayInfos.GetValue(arrayObject, null);
                                if (value != null)
                                {
                                    string valueName = mainArrayInfos.Name;
                                    // Nested names extend the header chain with semicolons, and an
                                    // array value repeats the property name, so Lines under header
                                    // Orders;Orders becomes Orders;Orders;Lines;Lines.
                                    if (!string.IsNullOrEmpty(headerName))
                                    {
                                        valueName = headerName + ";" + mainArrayInfos.Name;
                                    }

                                    if (value.GetType().IsArray)
                                    {
                                        valueName = string.Format("{0};{1}",
                                                                        mainArrayInfos.Name,
                                                                        mainArrayInfos.Name);

                                        if (!string.IsNullOrEmpty(headerName))
                                        {

                                            valueName = headerName + ";" + string.Format("{0};{1}",
                                                                        mainArrayInfos.Name,
                                                                        mainArrayInfos.Name);
                                        }
                                    }

                                    newRows = AddSubClassToDataTable(table,
                                             valueName,
                                                                      value, headerType + ";" + arrayObject.GetType().FullName, newRows, out error);
                                }
                            }
                        }
                    }

                    foreach (var row in newRows)
                    {
                        subRows.Add(row);
                    }
                    index++;
                }
            }
            else
            {

                // A single object still works on copies of the incoming rows, so the caller always
                // receives new row instances.
                newRows = new List<DataRow>();
                foreach (var oldRow in rows)
                {
                    var histRow = table.NewRow();
                    foreach (DataColumn column in oldRow.Table.Columns)
                    {
                        histRow[column.ColumnName] = oldRow[column.ColumnName];
                    }
                    newRows.Add(histRow);
                }

                foreach (var mainInfos in o.GetType().GetProperties())
                {
                    var mainLineRow = GetLineFromProperty(headerType + ";" + o.GetType().FullName,
                                                                mainInfos.Name,
                                                                mainInfos.PropertyType.ToString(), headerName);
                    if (mainLineRow == null) continue;


                    if ((mainInfos.PropertyType.IsPrimitive ||
                            (mainInfos.PropertyType.IsValueType ||
                             mainInfos.PropertyType == typeof(string))))
                    {
                        if (mainLineRow.AddColumn)
                            AddFieldValue(table, o, headerName, mainInfos.Name, mainInfos.PropertyType,
                                          mainInfos.GetValue(o, null), newRows, out error, true, mainLineRow);
                    }
                    else
                    {
                        var value = mainInfos.GetValue(o, null);
                        if (value != null)
                        {
                            var nextHeader = mainInfos.Name;
                            // Same naming as in the array branch, except that the name is doubled
                            // only when the array's elements are complex; an array of strings
                            // keeps the single name.
                            if (!string.IsNullOrEmpty(headerName))
                            {
                                nextHeader = headerName + ";" + mainInfos.Name;
                            }

                            if (value.GetType().IsArray)
                            {

                                var elementType = value.GetType().GetElementType();
                                if (!(elementType.IsPrimitive || (elementType.IsValueType ||
                                                                  elementType == typeof(string))))
                                {
                                    if (!string.IsNullOrEmpty(headerName))
                                    {
                                        nextHeader = string.Format("{0};{1};{2}", headerName, mainInfos.Name, mainInfos.Name);
                                    }
                                    else
                                    {
                                        nextHeader = string.Format("{0};{1}",
                                                               mainInfos.Name,
                                                               mainInfos.Name);
                                    }
                                }
                            }


                            newRows = AddSubClassToDataTable(table,
                                                              nextHeader,
                                                              value, headerType + ";" + o.GetType().FullName, newRows, out error);

                        }
                    }
                }

                foreach (var row in newRows)
                {
                    subRows.Add(row);
                }

                index++;
            }

            error = string.Empty;
            return subRows;

        }

        private bool LineHasChildren(int parentNode)
        {
            return _setup.Lines.Any(x => x.ParentNodeId == parentNode);
        }

        /// <summary>
        /// Depth-first search for any descendant line with AddColumn set. Example: node 1 has child
        /// 2 unchecked, whose child 3 is checked, so ChildrenChecked(1) is true; a node with no
        /// child lines gives false.
        /// </summary>
        private bool ChildrenChecked(int parentNodeId)
        {
            bool toReturn = false;
            var childLines = _setup.Lines.Where(x => x.ParentNodeId == parentNodeId);
            foreach (var childLine in childLines)
            {
                if (childLine.AddColumn)
                {
                    toReturn = true;
                    break;
                }

                toReturn = ChildrenChecked(childLine.NodeId);
                if (toReturn) break;
            }

            return toReturn;
        }

        /// <summary>
        /// Writes one value into all given rows and picks its column. With a setup line the name is
        /// built from the line's header segments, each stripped of [] and of its namespace, joined
        /// by underscores before the element name. Example: header Ns.Order[];Lines;Lines and
        /// element Qty give Order_Lines_Lines_Qty; an empty header gives just Qty. Failures are
        /// reported through error rather than thrown.
        /// </summary>
        private void AddFieldValue(DataTable table, object objectName, string headerName, string elementName, Type elementType, object elementValue, IList<DataRow> rows, out string error, bool isSub, MethodLine line)
        {
            string newColumnName;
            string name;
            if (line != null)
            {
                string[] headers = line.HeaderName.Split(new char[] { ';' });
                var lcFormat = string.Empty;
                foreach (string header in headers)
                {
                    if (!string.IsNullOrEmpty(header))
                    {
                        string hdr = header.Replace("[]", string.Empty);
                        int indexNum = hdr.LastIndexOf('.');
                        if (indexNum != -1)
                        {
                            hdr = hdr.Substring(indexNum + 1);
                        }
                        lcFormat += hdr + "_";
                    }

                }

                name = lcFormat + elementName;
            }
            else
            {
                name = isSub ? string.Format("{0}_{1}", headerName, elementName) : elementName;
            }



            // A new name creates a column tagged with the owning object's ToString as parent,
            // which for a type that does not override ToString is its full type name; null values
            // are stored as DBNull.
            if (!table.Columns.Contains(name))
            {
                try
                {
                    // CreateDataColumn returns null on failure, and adding null throws, which the
                    // catch turns into the error text.
                    table.Columns.Add(CreateDataColumn(name, objectName.ToString(), elementType, out error));
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }

                try
                {
                    foreach (var row in rows)
                    {
                        if (elementValue == null)
                        {
                            row[name] = DBNull.Value;
                        }
                        else
                        {
                            row[name] = elementValue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }
                error = string.Empty;
            }
            else
            {
                //check to confirm if the column is for the same header
                List<DataColumn> sameColumns = new List<DataColumn>();
                var isSubType = false;
                // When the name already exists, the column is reused only if it was created for
                // the same parent; every column from CreateDataColumn carries the parent extended
                // property read here.
                foreach (DataColumn column in table.Columns)
                {
                    if (column.ExtendedProperties["parent"].ToString() == objectName.ToString())
                    {
                        sameColumns.Add(column);
                        if (column.ColumnName == name)
                        {
                            isSubType = true;
                            break;
                        }
                    }
                }

                if (isSubType)
                {
                    try
                    {
                        foreach (var row in rows)
                        {
                            if (elementValue == null)
                            {
                                row[name] = DBNull.Value;
                            }
                            else
                            {
                                row[name] = elementValue;
                            }
                        }
                        error = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                }
                else
                {
                    // Otherwise a suffixed column is used: the candidates are name__1, then
                    // elementName__2 and upward; a candidate already owned by this parent is
                    // written and the search ends, else the first free suffix becomes a new column
                    // tagged with this parent. Example: Qty taken by another parent and
                    // Qty__1 free gives a new column Qty__1.
                    int index = 1;
                    newColumnName = string.Format("{0}__{1}", name, index);
                    while (table.Columns.Contains(newColumnName))
                    {
                        if (sameColumns.Where(c => c.ColumnName == newColumnName).Count() > 0)
                        {
                            foreach (var row in rows)
                            {
                                row[newColumnName] = elementValue;
                            }
                            error = string.Empty;
                            return;
                        }
                        index++;
                        newColumnName = string.Format("{0}__{1}", elementName, index);
                    }

                    table.Columns.Add(CreateDataColumn(newColumnName, objectName.ToString(), elementType, out error));
                    foreach (var row in rows)
                    {
                        row[newColumnName] = elementValue;
                    }
                    error = string.Empty;
                }
            }
        }

        /// <summary>
        /// Builds a nullable column typed by GetFieldType and tags it with the parent and
        /// systemField extended properties; on failure it returns null plus the message.
        /// </summary>
        private DataColumn CreateDataColumn(string name, string objectName, Type propertyType, out string error)
        {
            try
            {
                var col = new DataColumn(name);
                col.ExtendedProperties.Add("parent", objectName);
                col.DataType = GetFieldType(propertyType);
                col.AllowDBNull = true;
                col.ExtendedProperties.Add("systemField", false);
                error = string.Empty;
                return col;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Maps a property type to a DataColumn type: enums and nullable enums become string, other
        /// Nullable types their underlying type because DataColumn does not accept Nullable types,
        /// and everything else is kept. Example: int? gives Int32.
        /// </summary>
        private Type GetFieldType(Type propertyType)
        {
            if (propertyType.IsEnum)
            {
                return typeof(string);
            }
            if (propertyType.FullName.StartsWith("System.Nullable"))
            {
                if (Nullable.GetUnderlyingType(propertyType).IsEnum)
                {
                    return typeof(string);
                }
                return Nullable.GetUnderlyingType(propertyType);
            }
            return propertyType;
        }

        /// <summary>
        /// First setup line matching type chain, property name, property type and header name
        /// exactly; null when none, which callers treat as not selected.
        /// </summary>
        private MethodLine GetLineFromProperty(string header, string infoName, string type, string headerPropertyName)
        {
            return _setup.Lines.FirstOrDefault(x => x.HeaderType == header &&
                                                   x.PropertyName == infoName &&
                                                   x.PropertyType == type &&
                                                   x.HeaderName == headerPropertyName);

        }

        #endregion

        #region Send To Webservices
        /// <summary>
        /// Builds a proxy-typed parameter from its line tree, whose root lines have ParentNodeId 0.
        /// For an array, each child of a root line is one element, created from the child's
        /// PropertyType and filled from that child's own children; enums are parsed from
        /// ParameterValue; other classes get a default instance filled from the root lines. An
        /// array with no element lines gives null.
        /// </summary>
        public object BuildParameter(DataSourceParameter parameter)
        {
            object fld = null;
            if (parameter.IsArray)
            {
                foreach (DataSourceParameterLine mainline in parameter.ParameterLines.Where(x => x.ParentNodeId == 0).ToList())
                {
                    foreach (DataSourceParameterLine arrayLine in parameter.ParameterLines.Where(x => x.ParentNodeId == mainline.NodeId))
                    {
                        var arrayClass = _assembly.CreateInstance(arrayLine.PropertyType);
                        foreach (var line in parameter.ParameterLines.Where(x => x.ParentNodeId == arrayLine.NodeId))
                        {
                            AddValueToObject(parameter, line, arrayClass);
                        }
                        fld = AddToArray(arrayClass.GetType(), arrayClass, (Array)fld);
                    }
                }
            }
            else
            {
                if (parameter.IsEnum)
                {
                    if (!string.IsNullOrEmpty(parameter.UnderlyingType))
                    {
                        // A nullable enum's underlying type is preferred when recorded; the
                        // created default value only supplies the enum Type for Enum.Parse.
                        fld = _assembly.CreateInstance(parameter.UnderlyingType);
                    }
                    else
                    {
                        fld = _assembly.CreateInstance(parameter.ParameterType);
                    }
                    // Enum.Parse accepts a member name or a numeric string, so Red and 1 both
                    // work; an unknown name throws ArgumentException.
                    return Enum.Parse(fld.GetType(), parameter.ParameterValue);
                }

                fld = _assembly.CreateInstance(parameter.ParameterType);
                //only used for non array objects
                foreach (DataSourceParameterLine line in parameter.ParameterLines.Where(x => x.ParentNodeId == 0).ToList())
                {
                    AddValueToObject(parameter, line, fld);
                }
            }

            return fld;
        }

        /// <summary>
        /// Sets one property of mainObject from a line. Lines with children are descended only if
        /// some descendant holds a value, so untouched branches stay null. Simple-element arrays
        /// append each child value, complex-element arrays append one new object per child line,
        /// and nested objects are created, filled and then added to a collection owner or assigned.
        /// Leaf lines with an empty value are skipped.
        /// </summary>
        private void AddValueToObject(DataSourceParameter parameter, DataSourceParameterLine line, object mainObject)
        {
            if (ParameterLineHasChild(parameter, line))
            { //cant just add the values in and let the property type figure it out - need to go in smaller class by smaller class until reach "bottom "   
                if (ParameterLineHasChildWithValue(parameter, line)) //only get used information
                {
                    PropertyInfo mainInfo = mainObject.GetType().GetProperty(line.PropertyName);

                    //check if its an array - value types are sent in as just values
                    if (mainInfo.PropertyType.IsArray)
                    {
                        var lcElementType = mainInfo.PropertyType.GetElementType();
                        if (lcElementType.IsPrimitive || (lcElementType.IsValueType || lcElementType == typeof(string)))
                        {
                            // Each child value is appended through AddToArray, which rebuilds the
                            // array every time: values 3 and 4 for an int[] property give {3} and
                            // then {3, 4}.
                            foreach (DataSourceParameterLine valueLine in
                                parameter.ParameterLines.Where(x => x.ParentNodeId == line.NodeId))
                            {
                                //the element type = the webclassname.field
                                //this is the objType
                                //this is the type name
                                mainInfo.SetValue(mainObject,
                                                  AddToArray(lcElementType,
                                                             ChangeType(lcElementType, valueLine.PropertyValue),
                                                             (Array)mainInfo.GetValue(mainObject, null)), null);
                            }

                        }
                        else
                        {
                            // Each child line of a complex-element array is one element: a new
                            // instance typed by that child's PropertyType, filled from the child's
                            // own lines and appended.
                            foreach (DataSourceParameterLine arrayLine in parameter.ParameterLines.Where(x => x.ParentNodeId == line.NodeId))
                            {
                                var arrayClass = _assembly.CreateInstance(arrayLine.PropertyType);
                                foreach (DataSourceParameterLine valueLine in parameter.ParameterLines.Where(x => x.ParentNodeId == arrayLine.NodeId))
                                {
                                    AddValueToObject(parameter, valueLine, arrayClass);
                                }

                                mainInfo.SetValue(mainObject, AddToArray(lcElementType, arrayClass, (Array)mainInfo.GetValue(mainObject, null)), null);
                            }
                        }
                    }
                    else
                    {
                        // A nested single object is created from the line's PropertyType, which
                        // may name a subtype of the declared type, and filled from its child lines
                        // before being attached.
                        var mainClass = _assembly.CreateInstance(line.PropertyType);
                        foreach (DataSourceParameterLine valueLine in parameter.ParameterLines.Where(x => x.ParentNodeId == line.NodeId))
                        {
                            AddValueToObject(parameter, valueLine, mainClass);
                        }
                        // When the owner is itself a collection, the new object is added through
                        // its Add method instead of being assigned to the property.
                        if (mainObject is ICollection)
                        {
                            mainObject.GetType().GetMethod("Add").Invoke(mainObject, new object[] { mainClass });
                        }
                        else
                        {
                            mainInfo.SetValue(mainObject, mainClass, null);
                        }
                    }
                }
            }
            else
            {
                //not child method - simple types
                if (string.IsNullOrEmpty(line.PropertyValue)) return;
                PropertyInfo info = mainObject.GetType().GetProperty(line.PropertyName);
                // GetUnderlyingType returns null for non-Nullable types, so t is set only for
                // Nullable properties and a nullable enum is parsed against its underlying enum.
                Type t = Nullable.GetUnderlyingType(info.PropertyType);
                if (info.PropertyType.IsEnum || (t != null && t.IsEnum))
                {
                    object enm;
                    if (t != null)
                    {
                        enm = Enum.Parse(t, line.PropertyValue);
                        info.SetValue(mainObject, Enum.ToObject(t, enm), null);
                    }
                    else
                    {
                        enm = Enum.Parse(info.PropertyType, line.PropertyValue);
                        info.SetValue(mainObject, Enum.ToObject(info.PropertyType, enm), null);
                    }

                }
                else
                {

                    // Other leaves convert through ChangeType using the type named by the line,
                    // which Type.GetType resolves for framework types such as System.Int32 or a
                    // Nullable of DateTime.
                    info.SetValue(mainObject, ChangeType(Type.GetType(line.PropertyType), line.PropertyValue), null);
                }
            }
        }

        private bool ParameterLineHasChild(DataSourceParameter parameter, DataSourceParameterLine line)
        {
            return parameter.ParameterLines.Any(x => x.ParentNodeId == line.NodeId);
        }
        /// <summary>
        /// Depth-first: true as soon as any descendant line has a non-empty PropertyValue.
        /// </summary>
        private bool ParameterLineHasChildWithValue(DataSourceParameter parameter, DataSourceParameterLine line)
        {
            bool toReturn = false;
            var childLines = parameter.ParameterLines.Where(x => x.ParentNodeId == line.NodeId);
            foreach (var childLine in childLines)
            {
                if (!string.IsNullOrEmpty(childLine.PropertyValue))
                {
                    toReturn = true;
                    break;
                }

                toReturn = ParameterLineHasChildWithValue(parameter, childLine);
                if (toReturn) break;
            }

            return toReturn;
        }

        /// <summary>
        /// Returns a new array of element type t holding the old elements followed by newObj, built
        /// through a List of t because arrays cannot grow; a null array starts empty. Example: {5}
        /// plus 7 gives {5, 7}. newObj must fit t or the reflective Add throws.
        /// </summary>
        private static Array AddToArray(Type t, object newObj, Array o)
        {
            Object arrayList = Activator.CreateInstance(typeof(List<>).MakeGenericType(new[] { t }));
            MethodInfo method = arrayList.GetType().GetMethod("Add");
            if (o != null)
            {
                foreach (Object item in o)
                {
                    method.Invoke(arrayList, new[] { item });
                }
            }
            method.Invoke(arrayList, new[] { newObj });
            return (Array)arrayList.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, arrayList, null);
        }


        #endregion

        #region Build Setup

        /// <summary>
        /// Lists a proxy method's parameters for the setup, numbered from 1 in declared order. For
        /// a Nullable parameter, IsEnum and UnderlyingType come from the wrapped type, so int?
        /// gives IsEnum false with UnderlyingType System.Int32. GetMethod throws
        /// AmbiguousMatchException if the method is overloaded.
        /// </summary>
        public IList<DataSourceParameter> GetMethodParameters(string proxyClientName, string methodName)
        {
            IList<DataSourceParameter> toReturn = new List<DataSourceParameter>();

            var seqNumber = 1;
            foreach (ParameterInfo parameter in _assembly.GetType(proxyClientName).
                GetMethod(methodName).GetParameters())
            {
                bool isEnum = parameter.ParameterType.IsEnum;
                Type underlyingType = Nullable.GetUnderlyingType(parameter.ParameterType);
                string underlyingName = string.Empty;
                if (underlyingType != null)
                {
                    isEnum = underlyingType.IsEnum;
                    underlyingName = underlyingType.ToString();
                }

                toReturn.Add(new DataSourceParameter()
                {
                    ParameterName = parameter.Name,
                    ParameterType = parameter.ParameterType.FullName,
                    IsEnum = isEnum,
                    IsArray = parameter.ParameterType.IsArray,
                    UnderlyingType = underlyingName,
                    SequenceNumber = seqNumber
                });
                seqNumber++;
            }

            return toReturn;
        }



        /// <summary>
        /// Produces the flat line tree a setup screen shows for one parameter. An array parameter
        /// gets an array line with NodeId 1 and ParentNodeId 0 and an element line with NodeId 2
        /// and ParentNodeId 1; for a framework element type such as System.String[] those two lines
        /// are returned alone. Otherwise the element line becomes the parent of the type's property
        /// lines, numbered on from 3.
        /// </summary>
        public IList<DataSourceParameterLine> GetParameterProperties(string parameterType, string parameterName, bool isArray)
        {
            IList<DataSourceParameterLine> lines = new List<DataSourceParameterLine>();
            // The counter restarts for each parameter, so NodeIds are unique only within one
            // returned list.
            _sequenceNumber = 0;
            int nodeId = 0;
            DataSourceParameterLine mainLine = null;

            if (isArray)
            {
                _sequenceNumber++;
                var arrayLine = new DataSourceParameterLine
                {
                    PropertyName = parameterType,
                    HeaderPropertyType = parameterType,
                    HeaderPropertyName = parameterName,
                    PropertyType = parameterType,
                    BaseClassType = parameterType,
                    AllowAdd = false,
                    NodeId = _sequenceNumber,
                    ParentNodeId = nodeId,
                    IsEnum = false,
                    IsArray = true
                };
                lines.Add(arrayLine);
                mainLine = arrayLine;

                nodeId++;

                //Next property is the type within the array
                Type baseEnum = Type.GetType(parameterType.Replace("[]", string.Empty));
                // Type.GetType resolves only framework types here, so a non-null result means the
                // elements are simple values with no properties to list.
                if (baseEnum != null)
                {
                    bool isEnum = baseEnum.IsEnum;
                    var underlyingType = Nullable.GetUnderlyingType(baseEnum);
                    var underlyingName = string.Empty;
                    if (underlyingType != null)
                    {
                        underlyingName = underlyingType.ToString();
                        isEnum = underlyingType.IsEnum;
                    }

                    _sequenceNumber++;
                    DataSourceParameterLine enumInfo = new DataSourceParameterLine
                    {
                        PropertyName = parameterType.Replace("[]", string.Empty),
                        HeaderPropertyType = parameterType,
                        HeaderPropertyName = parameterName,
                        PropertyType = parameterType.Replace("[]", string.Empty),
                        BaseClassType = parameterType.Replace("[]", string.Empty),
                        AllowAdd = true,
                        NodeId = _sequenceNumber,
                        ParentNodeId = nodeId,
                        IsEnum = isEnum,
                        IsArray = false,
                        IsBasicArrayMember = true,
                        UnderlyingType = underlyingName
                    };
                    lines.Add(enumInfo);


                    return lines;
                }

                _sequenceNumber++;
                DataSourceParameterLine lc = new DataSourceParameterLine
                {
                    PropertyName = parameterType.Replace("[]", string.Empty),
                    HeaderPropertyType = parameterType,
                    HeaderPropertyName = parameterName,
                    PropertyType = parameterType.Replace("[]", string.Empty),
                    BaseClassType = parameterType.Replace("[]", string.Empty),
                    AllowAdd = true,
                    NodeId = _sequenceNumber,
                    ParentNodeId = nodeId,
                    IsEnum = false,
                    IsArray = false,
                    IsBasicArrayMember = true
                };
                lines.Add(lc);
                mainLine = lc;

                nodeId++;

            }

            // For a non-array parameter mainLine stays null, so the properties become root lines
            // with ParentNodeId 0.
            var obj = _assembly.CreateInstance(parameterType.Replace("[]", string.Empty));
            BuildParameterProperties(lines, mainLine, parameterName, obj);
            return lines;
        }

        /// <summary>
        /// Adds one line per property of obj, numbering from the shared _sequenceNumber in
        /// depth-first order, then recurses into arrays and classes. HeaderPropertyType and
        /// HeaderPropertyName record the type chain and property chain from the parameter down,
        /// joined by semicolons. Example: parameter order of type Ns.Order with property Customer
        /// gives Customer the headers Ns.Order and order; Customer's own properties get
        /// Ns.Order;Ns.Customer and order;Customer.
        /// </summary>
        private void BuildParameterProperties(IList<DataSourceParameterLine> lines, DataSourceParameterLine mainLine,
            string parameterName, object obj)
        {

            foreach (PropertyInfo info in obj.GetType().GetProperties())
            {
                if (IsValisProperty(info))
                {
                    _sequenceNumber++;
                    var allowsAdd = PropertyAllowsAdd(info);

                    string typeName;
                    string field;
                    int nodeId = 0;

                    //check what the original parent type was - 
                    //this is a field at the first level of the web service method
                    if (mainLine == null)
                    {
                        // At the first level the header is the parameter object's own type and the
                        // parameter name.
                        typeName = obj.GetType().FullName;
                        field = parameterName;
                    }
                    else
                    {
                        //this is an object
                        nodeId = mainLine.NodeId;
                        // Below the first level the chains extend the parent line's chains with
                        // the parent's type and property name.
                        if (!string.IsNullOrEmpty(mainLine.HeaderPropertyType))
                        {
                            typeName = mainLine.HeaderPropertyType + ";" + mainLine.PropertyType;
                            field = mainLine.HeaderPropertyName + ";" + mainLine.PropertyName;
                        }
                        else
                        {
                            typeName = mainLine.PropertyType;
                            field = mainLine.PropertyName;
                        }
                    }

                    bool isEnum = false;
                    bool isBasicArrayof = false;
                    var propType = info.PropertyType;

                    isEnum = propType.IsEnum;


                    // For a Nullable property, IsEnum and UnderlyingType describe the wrapped
                    // type, so a nullable enum can still list its names.
                    var nullableType = Nullable.GetUnderlyingType(propType);
                    var nullableName = string.Empty;
                    if (nullableType != null)
                    {
                        nullableName = nullableType.ToString();
                        isEnum = nullableType.IsEnum;
                    }

                    DataSourceParameterLine mainLineToAdd = new DataSourceParameterLine
                        {
                            PropertyName = info.Name,
                            PropertyType = info.PropertyType.FullName,
                            BaseClassType = info.PropertyType.FullName,
                            AllowAdd = allowsAdd,
                            NodeId = _sequenceNumber,
                            ParentNodeId = nodeId,
                            HeaderPropertyType = typeName,
                            HeaderPropertyName = field,
                            IsEnum = isEnum,
                            IsArray = propType.IsArray,
                            IsBasicArrayMember = isBasicArrayof,
                            UnderlyingType = nullableName
                        };
                    lines.Add(mainLineToAdd);

                    // Recursion stops at a property whose type equals the header chain, such as a
                    // top-level type holding its own type, or whose type name contains xml in any
                    // case, such as XmlElement; that line is marked IsCyclic and gets no children.
                    if (mainLineToAdd.HeaderPropertyType == info.PropertyType.FullName ||
                        info.PropertyType.FullName.ToLower().Contains("xml"))
                    {
                        mainLineToAdd.IsCyclic = true;
                    }
                    else if (info.PropertyType.IsArray)
                    {

                        // An array property gets a second line for its element type under the
                        // array line, with the property name appended to the property chain; that
                        // line's children therefore carry the name twice, for example
                        // order;Lines;Lines.
                        _sequenceNumber++;

                        var arrayType = info.PropertyType.GetElementType();

                        isEnum = arrayType.IsEnum;
                        nullableType = Nullable.GetUnderlyingType(arrayType);
                        nullableName = string.Empty;
                        if (nullableType != null)
                        {
                            nullableName = nullableType.ToString();
                            isEnum = nullableType.IsEnum;
                        }

                        DataSourceParameterLine arrayMember = new DataSourceParameterLine
                            {
                                PropertyName = info.Name,
                                PropertyType = arrayType.FullName,
                                BaseClassType = arrayType.FullName,
                                AllowAdd = true,
                                NodeId = _sequenceNumber,
                                ParentNodeId = mainLineToAdd.NodeId,
                                HeaderPropertyType = typeName,
                                HeaderPropertyName = field + ";" + mainLineToAdd.PropertyName,
                                IsEnum = isEnum,
                                IsArray = arrayType.IsArray,
                                IsBasicArrayMember = true,
                                UnderlyingType = nullableName
                            };
                        lines.Add(arrayMember);

                        // CreateInstance returns null for element types outside the proxy
                        // assembly, such as System.String, so simple arrays get no child lines.
                        var childClass = _assembly.CreateInstance(info.PropertyType.FullName.Replace("[]", string.Empty));
                        if (childClass != null)
                        {
                            BuildParameterProperties(lines, arrayMember, parameterName, childClass);
                        }

                    }
                    else if (info.PropertyType.IsClass && info.PropertyType != typeof(string))
                    {
                        // A class that has subtypes is not expanded; its subtypes are listed on
                        // the line instead, and GetParameterDerivedProperties can expand a line on
                        // request.
                        if (!AddMethodLineDerivedClasses(info.PropertyType, mainLineToAdd))
                        {
                            var childClass = _assembly.CreateInstance(info.PropertyType.FullName);
                            if (childClass != null)
                            {
                                BuildParameterProperties(lines, mainLineToAdd, parameterName, childClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands one line's type on request, continuing NodeIds from the sequence passed in so
        /// the new lines do not collide with those already listed. The parameter name is empty
        /// because it is read only for root lines, and here mainLine is always set.
        /// </summary>
        public IList<DataSourceParameterLine> GetParameterDerivedProperties(DataSourceParameterLine mainLine, int sequence)
        {
            IList<DataSourceParameterLine> lines = new List<DataSourceParameterLine>();

            var childClass = _assembly.CreateInstance(mainLine.PropertyType);
            _sequenceNumber = sequence;
            BuildParameterProperties(lines, mainLine, "", childClass);
            return lines;
        }

        /// <summary>
        /// Records every subtype of the property type, or of its element type for arrays, on the
        /// line's DerivedClasses; returns true if there was at least one.
        /// </summary>
        private bool AddMethodLineDerivedClasses(Type info, DataSourceParameterLine line)
        {
            bool toReturn = false;
            var lcType = info;
            if (info.IsArray && info.HasElementType)
            {
                lcType = info.GetElementType();
            }

            foreach (var type in FindAllDerivedTypes(lcType))
            {
                toReturn = true;
                DataSourceParameterLineDerived derivedClass = new DataSourceParameterLineDerived
                {
                    BaseClassName = type.FullName,
                    DataSourceParameterLine = line
                };
                line.DerivedClasses.Add(derivedClass);
            }

            return toReturn;
        }

        /// <summary>
        /// All proxy types assignable to myType except itself, which includes indirect subclasses
        /// and, for an interface, its implementers; GetTypes is read fresh on each call.
        /// </summary>
        private List<Type> FindAllDerivedTypes(Type myType)
        {
            return _assembly.GetTypes().Where(t => t != myType && myType.IsAssignableFrom(t)).ToList();
        }

        /// <summary>
        /// Excludes the ExtensionDataObject property that data contract types carry, so it never
        /// appears as a setup line.
        /// </summary>
        private static Boolean IsValisProperty(PropertyInfo info)
        {
            if (info.PropertyType == typeof(ExtensionDataObject))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// AllowAdd is true only for value types and strings; arrays and other classes give false.
        /// </summary>
        private static bool PropertyAllowsAdd(PropertyInfo info)
        {
            if (info.PropertyType.IsArray)
            {
                return false;
            }
            if (info.PropertyType.IsClass && info.PropertyType != typeof(string))
            {
                return false;
            }
            return true;
        }

        //controls converting to different Simple Types
        public static object ChangeType(Type t, object value)
        {
            // Converts through the type's TypeDescriptor converter using the current culture, so
            // 1.5 parses as a decimal only where the culture's separator is a point; a type with
            // no converter from the value's type throws NotSupportedException.
            return TypeDescriptor.GetConverter(t).ConvertFrom(value);
        }

        /// <summary>
        /// Attaches converter TC to type T through TypeDescriptor for the whole application domain,
        /// after which ChangeType uses it for T.
        /// </summary>
        public static void RegisterTypeConverter<T, TC>() where TC : TypeConverter
        {
            TypeDescriptor.AddAttributes(typeof(T), new TypeConverterAttribute(typeof(TC)));
        }

        #endregion

        /// <summary>
        /// Names of an enum in the proxy assembly, preferring the nullable's underlying type when
        /// given; GetEnumNames orders them by the constants' values.
        /// </summary>
        public IList<string> GetEnums(string enumTypeString, string underlyingType)
        {
            IList<string> enums = new List<string>();
            //there is no value for underlyingType
            if (!string.IsNullOrEmpty(underlyingType))
            {

                foreach (string enumName in _assembly.GetType(underlyingType).GetEnumNames())
                {
                    enums.Add(enumName);
                }
            }
            else
            {
                foreach (string enumName in _assembly.GetType(enumTypeString).GetEnumNames())
                {
                    enums.Add(enumName);
                }
            }

            return enums;
        }

        #region Build Return Data
        /// <summary>
        /// Prepares the send run. On the first call it creates one message per distinct endpoint
        /// and method pair among the mapped lines; later calls reuse them. Every call then empties
        /// all message lines and parameters, so CreateCurrentMessage rebuilds fresh parameter
        /// objects the first time each message is used in the run. Always returns true.
        /// </summary>
        public bool BuildMessage(WsService service, IList<WsServiceLine> mappedLines)
        {
            _currentService = service;
            _maxTimeOutMins = service.MaxTimeOutMins;
            if (_messages.Count == 0)
            {
                foreach (var line in mappedLines)
                {
                    var lcLine = line;
                    if (!_messages.Any(x => x.ServiceEndPoint == lcLine.ServiceEndpointName && x.MethodName == lcLine.MethodName))
                    {
                        WebServiceMessage newMessage = new WebServiceMessage()
                        {
                            ProxyClientName = line.ProxyClientName,
                            ServiceEndPoint = line.ServiceEndpointName,
                            MethodName = line.MethodName,
                            Parameters = new List<WebServiceMessageParameters>(),
                        };
                        AddParameters(newMessage, line);
                        newMessage.MessageLines = new List<WebServiceMessageLine>();
                        _messages.Add(newMessage);
                    }
                }
            }
            foreach (var message in _messages)
            {
                // Clearing the lines here keeps values from an earlier run out of the next
                // HandleSend.
                message.MessageLines.Clear();
                message.Parameters.Clear();
            }

            return true;

        }

        public bool CreateCurrentMessage(string mapLineTechnicalName)
        {
            _count = 0;
            // Service lines are matched by technical name with colons turned into underscores, so
            // Orders:Create matches Orders_Create; if several match, the last becomes current. The
            // message is found by endpoint and method, so BuildMessage must have run, else First
            // throws.
            foreach (WsServiceLine line in _currentService.ServiceLines.Where(line => mapLineTechnicalName == string.Format("{0}", line.TechnicalName.Replace(":", "_"))))
            {
                //message can have multiple service lines
                //lines with the same message cant have different parameter
                _currentServiceLine = line;
                var lineWeb = line;
                _currentMessage = _messages.First(x => x.ServiceEndPoint == lineWeb.ServiceEndpointName && x.MethodName == lineWeb.MethodName);

                if (_currentMessage.Parameters.Count == 0)
                {
                    AddParameters(_currentMessage, _currentServiceLine);
                }

            }

            // Every call opens a new message line numbered after the highest existing one,
            // starting at 0, and resets _count so the following CreateMessageLine writes into it
            // instead of opening another.
            _messageLine = new WebServiceMessageLine() { LineNumber = GetNextLineNumber(), Properties = new List<WebServiceMessageValue>() };
            _currentMessage.MessageLines.Add(_messageLine);
            return true;
        }

        /// <summary>
        /// A new line opens only when the same line number arrives again after at least one call.
        /// Example: after CreateCurrentMessage, CreateMessageLine(1) uses the open line, a second
        /// CreateMessageLine(1) opens a line flagged CreateNew, and CreateMessageLine(2) keeps
        /// writing into that line. Each call also clears the chosen property.
        /// </summary>
        public bool CreateMessageLine(long lineNo)
        {
            //stay on the same lines until the lineno = currentlineNo - basically if 2 lines 1 would insert the data - 2 would create a new line
            if ((_currentLineNo == lineNo) && _count > 0)
            {
                _messageLine = new WebServiceMessageLine() { LineNumber = GetNextLineNumber(), Properties = new List<WebServiceMessageValue>() };
                _messageLine.CreateNew = true;
                _currentMessage.MessageLines.Add(_messageLine);
            }
            _currentLineNo = lineNo;
            _currentProperty = null;

            _count++;
            return true;
        }

        /// <summary>
        /// Picks the service line property addressed by a type path and a name path. For output and
        /// custom lines the path is prefixed with the service line's TypeName, so with TypeName
        /// Ns.Order and HeaderPropertyTypes Ns.Customer it must be requested as
        /// Ns.Order;Ns.Customer. The name must equal HeaderPropertyName;TechnicalName. Returns
        /// false and leaves _currentProperty unchanged when nothing matches.
        /// </summary>
        public bool SetCurrentProperty(string parameterTechnicalName, string parameterTechnicalValue)
        {
            foreach (var property in _currentServiceLine.Properties)
            {
                if (_currentServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.WebServiceOutput ||
                    _currentServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Custom)
                {
                    string headerType = string.Empty;
                    if (!string.IsNullOrEmpty(property.HeaderPropertyTypes))
                    {
                        headerType = _currentServiceLine.TypeName + ";" + property.HeaderPropertyTypes;
                    }
                    else
                    {
                        headerType = _currentServiceLine.TypeName;
                    }


                    if (headerType != parameterTechnicalName) continue;
                    if (property.HeaderPropertyName + ";" + property.TechnicalName != parameterTechnicalValue) continue;
                    _currentProperty = property;
                    return true;
                }
                else
                {
                    if (property.HeaderPropertyTypes != parameterTechnicalName) continue;
                    if (property.HeaderPropertyName + ";" + property.TechnicalName != parameterTechnicalValue) continue;
                    _currentProperty = property;
                    return true;
                }


            }
            return false;
        }

        public bool ClearCurrentProperty()
        {
            _currentProperty = null;
            return true;
        }

        /// <summary>
        /// Appends a value to the current message line; SetCurrentProperty must have succeeded
        /// since the last CreateMessageLine or ClearCurrentProperty, because the property's Name is
        /// read here.
        /// </summary>
        public bool SetProperty(string parameterTechnicalName, object value)
        {
            WebServiceMessageValue prop = new WebServiceMessageValue()
            {
                TechnicalName = parameterTechnicalName,
                PropertyName = _currentProperty.Name,
                Property = _currentProperty,
                ServiceLine = _currentServiceLine,
                PropertyValue = value
            };

            _messageLine.Properties.Add(prop);
            return true;
        }

        /// <summary>
        /// Creates one parameter entry per method parameter in declared order. Arrays start empty;
        /// the parameter named like the line gets the line's TypeName; input lines take the first
        /// type of the matching property's path, or null when none names the parameter; other
        /// parameters get a default instance. CreateInstance returns null for framework types, and
        /// HandleSend fills such parameters by converting the value directly.
        /// </summary>
        private void AddParameters(WebServiceMessage message, WsServiceLine line)
        {
            foreach (var parameter in _assembly.GetType(line.ProxyClientName).GetMethod(message.MethodName).GetParameters())
            {
                object p = null;
                if (parameter.ParameterType.IsArray)
                {
                    p = _assembly.CreateInstance(parameter.ParameterType.GetElementType().FullName);
                    p = p != null ? ReturnBlankArray(p) : Array.CreateInstance(parameter.ParameterType.GetElementType(), 0);
                }
                else if (line.Name == parameter.Name)
                {
                    p = _assembly.CreateInstance(line.TypeName);
                }
                else if (line.ServiceLineType == WsServiceLine.ServiceLineTypes.WebServiceInput)
                {
                    //gets called with a getcountry - method name needs a country and line get country needs to be tied Country -but calls from custom also
                    string pType = GetPropertyFromParameter(line, parameter.Name);
                    if (pType != string.Empty)
                    {
                        p = _assembly.CreateInstance(pType);

                    }
                }
                else
                {
                    p = _assembly.CreateInstance(parameter.ParameterType.FullName);
                }
                message.Parameters.Add(new WebServiceMessageParameters() { ParameterName = parameter.Name, ParameterObject = p });
            }
        }

        /// <summary>
        /// Highest LineNumber plus one; on an empty list Last throws and the catch yields 0, so the
        /// first line of a message is numbered 0.
        /// </summary>
        private int GetNextLineNumber()
        {
            try
            {
                var lineMaxNode = _currentMessage.MessageLines.OrderBy(x => x.LineNumber).ToList().Last();
                return lineMaxNode.LineNumber + 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Zero-length array whose element type is the runtime type of o; o itself is not stored.
        /// </summary>
        private static Array ReturnBlankArray(object o)
        {
            Object arrayList = Activator.CreateInstance(typeof(List<>).MakeGenericType(new[] { o.GetType() }));
            MethodInfo method = arrayList.GetType().GetMethod("Add");
            return (Array)arrayList.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, arrayList, null);
        }

        /// <summary>
        /// First type segment of the path of the first property bound to this parameter, for
        /// example Ns.Country from Ns.Country;Ns.Region; empty when no property names the
        /// parameter.
        /// </summary>
        private string GetPropertyFromParameter(WsServiceLine line, string parameterName)
        {
            foreach (var prop in line.Properties)
            {
                if (prop.ParameterName != parameterName) continue;
                if (prop.HeaderPropertyTypes.Split(new char[] { ';' }).Length == 0) continue;
                return prop.HeaderPropertyTypes.Split(new char[] { ';' })[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Walks from a parameter object down to the object that owns the target property, one path
        /// segment per recursion, with i as the segment index; HandleSend starts it at 1. Missing
        /// objects on the way are created and assigned, and missing arrays get a one-element array.
        /// Input, output and custom lines read the paths with different offsets; other line types
        /// return null.
        /// </summary>
        private object GetPropertyFromParameter(bool createnew, object field, WsProperty property, int i, string technicalName)
        {
            if (property.WsServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.WebServiceInput)
            {
                string[] headerTypes = property.HeaderPropertyTypes.Split(new char[] { ';' });   //Country  //August
                string[] headerNames = property.HeaderPropertyName.Split(new char[] { ';' });    //country //BillingAccountPeriod
                // Input lines pair headerTypes[i] with headerNames[i + 1], since the name path
                // carries one more leading segment, and throw when that name index is past the
                // end. Example: types A;B and names p;x;y at i 1 look for the property of type B
                // named y.
                if (headerNames.Length - 1 < i + 1)
                {
                    throw new DynamicAssemblyException(string.Format("Property : ({0}) on line: ({1}) could not be found.",
                        property.DisplayName, property.WsServiceLine.TechnicalName.Replace(":", " - ")));
                }
                var name = GetPropertyNameForRun(field, headerTypes[i], headerNames[i + 1]);
                // The last step is reached when i + 1 equals the number of type segments; a null
                // value there is created, as a one-element array when the property is an array,
                // and returned as the owner.
                var currentField = field.GetType().GetProperty(name).GetValue(field, null);

                //only reason most be here is if the last field; 
                if (headerTypes.Length == i + 1)
                {
                    if (currentField == null)
                    {
                        if (field.GetType().GetProperty(name).PropertyType.IsArray)
                        {
                            currentField = _assembly.CreateInstance(headerTypes[i].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { ReturnArray(currentField) });
                            return currentField;
                        }
                        else
                        {
                            currentField = _assembly.CreateInstance(headerTypes[i]);
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { currentField });
                            return currentField;
                        }
                    }

                    if (currentField.GetType().IsArray)
                    {
                        return ((Array)currentField).GetValue(((Array)currentField).Length - 1);
                    }
                    return currentField;
                }
                else
                {
                    // Before the last step a missing object is created and assigned, and the walk
                    // continues into it with i + 1.
                    var workingField = field.GetType().GetProperty(name).GetValue(field, null);
                    if (workingField == null)
                    {
                        if (field.GetType().GetProperty(name).PropertyType.IsArray)
                        {
                            workingField = _assembly.CreateInstance(headerTypes[i].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { ReturnArray(workingField) });
                            return GetPropertyFromParameter(createnew, workingField, property, i + 1, technicalName);
                        }
                        else
                        {
                            workingField = _assembly.CreateInstance(headerTypes[i].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { workingField });
                            return GetPropertyFromParameter(false, workingField, property, i + 1, technicalName);
                        }
                    }
                    if (workingField != null && workingField.GetType().IsArray)
                    {
                        var lcField = ((Array)currentField).GetValue(((Array)currentField).Length - 1);
                        return GetPropertyFromParameter(false, lcField, property, i + 1, technicalName);
                    }
                    return GetPropertyFromParameter(false, workingField, property, i + 1, technicalName);
                }
            }
            if (property.WsServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.WebServiceOutput)
            {
                string[] headerTypes = property.HeaderPropertyTypes.Split(new char[] { ';' });
                string[] headerNames = property.HeaderPropertyName.Split(new char[] { ';' });
                // Output lines pair headerTypes[i - 1] with headerNames[i - 1], so the first step
                // uses segment 0 and the walk ends when i equals the number of type segments. An
                // empty property name means nothing matched, and the null returned tells
                // HandleSend to skip the value.
                if (headerNames.Length - 1 < i - 1)
                {
                    throw new DynamicAssemblyException(string.Format("Property : ({0}) on line: ({1}) could not be found.",
                        property.DisplayName, property.WsServiceLine.TechnicalName.Replace(":", " - ")));
                }
                var name = GetPropertyNameForRun(field, headerTypes[i - 1], headerNames[i - 1]);

                //if name is null - return went it was loaded
                if (string.IsNullOrEmpty(name))
                {
                    //it caused invalid field - 
                    return null;
                }

                var currentField = field.GetType().GetProperty(name).GetValue(field, null);

                //only reason most be here is if the last field; 
                if (headerTypes.Length == i)
                {
                    if (currentField == null)
                    {
                        //in cases like country[]
                        //address[] - prepopulate it because it is prefilled when exported from web service
                        if (field.GetType().GetProperty(name).PropertyType.IsArray)
                        {
                            var arrayType = field.GetType().GetProperty(name).PropertyType;
                            // A missing array of simple values is set to an empty array and the
                            // current object is returned as the owner; a missing array of objects
                            // gets one new element, which is returned.
                            if (IsTypePrimitive(arrayType.GetElementType()))
                            {
                                currentField = Array.CreateInstance(arrayType.GetElementType(), 0);
                                field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { currentField });
                            }
                            else
                            {
                                currentField = _assembly.CreateInstance(headerTypes[i - 1].Replace("[]", string.Empty));
                                field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { ReturnArray(currentField) });
                                return currentField;
                            }

                            return field;
                        }
                        else
                        {
                            currentField = _assembly.CreateInstance(headerTypes[i - 1]);
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { currentField });
                            return currentField;
                        }
                    }

                    if (currentField.GetType().IsArray)
                    {
                        return ((Array)currentField).GetValue(((Array)currentField).Length - 1);
                    }
                    return currentField;
                }
                else
                {
                    var workingField = field.GetType().GetProperty(name).GetValue(field, null);
                    if (workingField == null)
                    {
                        if (field.GetType().GetProperty(name).PropertyType.IsArray)
                        {
                            workingField = _assembly.CreateInstance(headerTypes[i - 1].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { ReturnArray(workingField) });
                            return GetPropertyFromParameter(createnew, workingField, property, i + 1, technicalName);
                        }
                        else
                        {
                            workingField = _assembly.CreateInstance(headerTypes[i - 1].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { workingField });
                            return GetPropertyFromParameter(createnew, workingField, property, i + 1, technicalName);
                        }
                    }

                    if (workingField.GetType().IsArray)
                    {
                        var lcField = ((Array)currentField).GetValue(((Array)currentField).Length - 1);
                        return GetPropertyFromParameter(createnew, lcField, property, i + 1, technicalName);
                    }

                    return GetPropertyFromParameter(createnew, workingField, property, i + 1, technicalName);
                }
            }
            if (property.WsServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Custom)
            {

                //create custom lines of default classes based on 3 things
                //the original web service class AND ALL CHILD parameters
                //the original web service parameter
                //AND THE PARENT OBJECT OF THE PARAMETER

                string[] webServiceClass = property.WsServiceLine.HeaderProperty.Split(new char[] { ';' }); //= default:wsCountry
                // Custom lines build their own type path: the service line's HeaderProperty
                // segments, then its TypeName, then the property's HeaderPropertyTypes, with an
                // empty first segment dropping that part. Example: HeaderProperty Ns.Order,
                // TypeName Ns.Line and no property types give Ns.Order;Ns.Line, two steps matched
                // by type alone.
                if (string.IsNullOrEmpty(webServiceClass[0]))
                {
                    webServiceClass = new string[0];
                }
                string[] headerTypes = property.HeaderPropertyTypes.Split(new char[] { ';' });// = default:wsBillingCenter
                if (string.IsNullOrEmpty(headerTypes[0]))
                {
                    headerTypes = new string[0];
                }
                // The length is both lists plus one slot for TypeName, so with no property types
                // every slot is filled.
                string[] headerNames = new string[webServiceClass.Length + headerTypes.Length + 1];

                int nodeLimiter = 0;
                for (var j = 0; j < webServiceClass.Length; j++)
                {
                    headerNames[j] = webServiceClass[j];
                    nodeLimiter++;
                }
                headerNames[nodeLimiter] = property.WsServiceLine.TypeName;

                for (var j = 0; j < headerTypes.Length; j++)
                {
                    if (!string.IsNullOrEmpty(headerTypes[0]))
                    {
                        headerNames[j + webServiceClass.Length + 1] = headerTypes[j];
                    }
                }



                if (headerNames.Length - 1 < i - 1)
                {
                    throw new DynamicAssemblyException(string.Format("Property : ({0}) on line: ({1}) could not be found.",
                        property.DisplayName, property.WsServiceLine.TechnicalName.Replace(":", " - ")));
                }
                // Custom steps match a property by type or subtype only, taking the first property
                // that fits.
                var name = GetPropertyNameForRun(field, headerNames[i - 1]);
                var currentField = field.GetType().GetProperty(name).GetValue(field, null);
                //only reason most be here is if the last field; 
                if (headerNames.Length == i)
                {
                    // At the last step an array property that is empty, or any array property when
                    // createnew is set, gets a new element appended, and that element is returned;
                    // otherwise an existing array yields its last element, so values keep going
                    // into the newest element.
                    if (currentField == null || createnew)
                    {
                        //in cases like country[]
                        //address[] - it does not pre-populate - so the first time we have to create it and set it
                        //the second time it was created as there is a current field
                        if (field.GetType().GetProperty(name).PropertyType.IsArray)
                        {
                            currentField = _assembly.CreateInstance(headerNames[i - 1].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { AddToArray(currentField.GetType(), currentField, (Array)field.GetType().GetProperty(name).GetValue(field, null)) });
                            return currentField;
                        }
                    }
                    else if (currentField.GetType().IsArray)
                    {
                        return ((Array)currentField).GetValue(((Array)currentField).Length - 1);

                    }
                    // A non-array property that is still null is created and assigned; otherwise
                    // its current value is returned.
                    if (field.GetType().GetProperty(name).GetValue(field, null) == null &&
                        field.GetType().GetProperty(name).PropertyType.IsArray == false)
                    {
                        currentField = _assembly.CreateInstance(headerNames[i - 1]);
                        field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { currentField });
                        return currentField;
                    }

                    return field.GetType().GetProperty(name).GetValue(field, null);
                }
                else
                {
                    var workingField = field.GetType().GetProperty(name).GetValue(field, null);
                    if (workingField == null)
                    {
                        if (field.GetType().GetProperty(name).PropertyType.IsArray)
                        {
                            workingField = _assembly.CreateInstance(headerNames[i - 1].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { AddToArray(workingField.GetType(), workingField, (Array)field.GetType().GetProperty(name).GetValue(field, null)) });
                            return GetPropertyFromParameter(createnew, workingField, property, i + 1, technicalName);
                        }
                        else
                        {
                            workingField = _assembly.CreateInstance(headerNames[i - 1].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { workingField });
                            return GetPropertyFromParameter(false, workingField, property, i + 1, technicalName);
                        }
                    }
                    //if an array type - returns the last value entered in the array
                    if (workingField.GetType().IsArray)
                    {
                        //This is for the Create New Line Check
                        //if the item is an array and its a new line 
                        //and the item type = technical name (which is unique to each item)
                        //create a new line
                        if (createnew && headerNames[i - 1] == technicalName)
                        {
                            // A middle array gets a new element only on a new line and only at the
                            // step whose type equals technicalName, which HandleSend passes as the
                            // service line's TypeName; other steps continue into the last element.
                            var obj = _assembly.CreateInstance(headerNames[i - 1].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(name, BindingFlags.SetProperty, null, field, new[] { AddToArray(obj.GetType(), obj, (Array)field.GetType().GetProperty(name).GetValue(field, null)) });
                            return GetPropertyFromParameter(createnew, obj, property, i + 1, technicalName);
                        }
                        var lcField = ((Array)currentField).GetValue(((Array)currentField).Length - 1);
                        return GetPropertyFromParameter(createnew, lcField, property, i + 1, technicalName);
                    }

                    return GetPropertyFromParameter(createnew, workingField, property, i + 1, technicalName);
                }
            }

            return null;
        }

        #endregion

        #region Send Information to Webservice
        /// <summary>
        /// Sends every collected message. Lines are processed in LineNumber order, and createnew
        /// marks the first property of each new line number so that an element is started for it.
        /// Each value is written into the parameter object it addresses, unused parameters are sent
        /// as null, and the result is returned as return-line DataTable XML, as a string, bool or
        /// int, or as true.
        /// </summary>
        public object HandleSend(bool useCredentials, string domain, string userName, string password, bool isNav)
        {
            _useCredentials = useCredentials;

            if (!string.IsNullOrEmpty(domain))
            {
                _username = string.Format("{0}\\{1}", domain, userName);
            }
            else
            {
                _username = userName;
            }
            _password = password;

            _isNav = isNav;

            //for each line in transfer
            foreach (var messageclass in _messages)
            {
                // lineNo starts at 0 and the first message line is numbered 0, so the first line
                // does not raise createnew; every later line does.
                decimal lineNo = 0;
                bool createnew = false;

                try
                {
                    foreach (var messageline in GetLinesFromMessage(messageclass))
                    {
                        if (messageline.LineNumber != lineNo)
                        {
                            lineNo = messageline.LineNumber;
                            createnew = true;
                        }
                        foreach (var item in messageline.Properties)
                        {
                            // GetParameter also marks the parameter as used, which decides below
                            // whether it is sent or replaced by null.
                            WebServiceMessageParameters wsParam = GetParameter(messageclass, item.Property.ParameterName);
                            var wsParamType = _assembly.GetType(messageclass.ProxyClientName).GetMethod(messageclass.MethodName).
                               GetParameters().First(x => x.Name == wsParam.ParameterName);






                            //parameter does not exist
                            if (wsParam.ParameterObject == null)
                            {
                                // A null parameter object means a framework-typed parameter, so
                                // the value itself becomes the parameter: enums and nullable enums
                                // are parsed, anything else goes through CheckColumnType.
                                var underlyingType = Nullable.GetUnderlyingType(wsParamType.ParameterType);
                                if (wsParamType.ParameterType.IsEnum)
                                {
                                    underlyingType = wsParamType.ParameterType;
                                }
                                if (underlyingType != null && underlyingType.IsEnum)
                                {
                                    var enm = Enum.Parse(underlyingType, item.PropertyValue.ToString());
                                    wsParam.ParameterObject = enm;
                                }
                                else
                                {
                                    try
                                    {
                                        wsParam.ParameterObject = CheckColumnType(wsParamType.ParameterType, item.PropertyValue);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new DynamicAssemblyException(string.Format("Failed to convert ({0}) to ({1}) for value {2} : ", item.PropertyValue, wsParamType.ParameterType.Name, wsParamType.Name) + ex.Message);
                                    }
                                }
                            }
                            else if (wsParamType.ParameterType.IsEnum)
                            {
                                var enm = Enum.Parse(wsParamType.ParameterType, item.PropertyValue.ToString());
                                wsParam.ParameterObject = enm;
                            }
                            else if (wsParam.ParameterObject.GetType().FullName == item.TechnicalName)
                            {
                                // When the parameter's own type name equals the value's technical
                                // name, the value sets a property directly on the parameter, or on
                                // the last element of an array parameter, with a new element
                                // appended on a new line or when the array is empty.
                                if (wsParam.ParameterObject.GetType().IsArray)
                                {
                                    int length = ((Array)wsParam.ParameterObject).Length;
                                    if (createnew || length == 0)
                                    {
                                        var obj = _assembly.CreateInstance(wsParam.ParameterObject.GetType().GetElementType().FullName);
                                        wsParam.ParameterObject = AddToArray(wsParam.ParameterObject.GetType().GetElementType(), obj, (Array)wsParam.ParameterObject);
                                    }
                                    var fld = ((Array)wsParam.ParameterObject).GetValue(((Array)wsParam.ParameterObject).Length - 1);
                                    fld.GetType().InvokeMember(item.PropertyName, BindingFlags.SetProperty, null, fld, new[] { CheckColumnType(fld.GetType().GetProperty(item.PropertyName).PropertyType, item.PropertyValue) });
                                }
                                else
                                {
                                    // The property type decides conversion: enums and nullable
                                    // enums are parsed, other nullable types convert to their
                                    // underlying type, and the rest go through CheckColumnType,
                                    // with a conversion error naming value, type and property.
                                    var fld = wsParam.ParameterObject.GetType().GetProperty(item.PropertyName);
                                    //has to check the child if it is an enum
                                    if (fld.PropertyType.IsEnum)
                                    {
                                        var enm = Enum.Parse(fld.PropertyType, item.PropertyValue.ToString());
                                        fld.SetValue(wsParam.ParameterObject, Enum.ToObject(fld.PropertyType, enm), null);
                                    }
                                    else
                                    {
                                        var enmType = Nullable.GetUnderlyingType(fld.PropertyType);
                                        if (enmType != null)
                                        {
                                            if (enmType.IsEnum)
                                            {
                                                var enm = Enum.Parse(enmType, item.PropertyValue.ToString());
                                                fld.SetValue(wsParam.ParameterObject, Enum.ToObject(enmType, enm), null);
                                            }
                                            else
                                            {
                                                fld.SetValue(wsParam.ParameterObject, CheckColumnType(enmType, item.PropertyValue), null);
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                fld.SetValue(wsParam.ParameterObject, CheckColumnType(fld.PropertyType, item.PropertyValue), null);
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new DynamicAssemblyException(string.Format("Failed to convert ({0}) to ({1}) for value {2} : ", item.PropertyValue, fld.PropertyType.Name, fld.Name) + ex.Message);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                object fld;
                                // Otherwise the value belongs deeper in the object: an empty array
                                // parameter first gets one element, the walk starts from its last
                                // element or from the parameter object, and a null result skips
                                // the value.
                                if (wsParam.ParameterObject.GetType().IsArray)
                                {
                                    if (((Array)wsParam.ParameterObject).Length == 0)
                                    {
                                        var obj = _assembly.CreateInstance(wsParam.ParameterObject.GetType().GetElementType().FullName);

                                        wsParam.ParameterObject = AddToArray(wsParam.ParameterObject.GetType().GetElementType(), obj, (Array)wsParam.ParameterObject);
                                    }
                                    var lastElement = ((Array)wsParam.ParameterObject).GetValue(((Array)wsParam.ParameterObject).Length - 1);
                                    fld = GetPropertyFromParameter(createnew, lastElement, item.Property, 1, item.ServiceLine.TypeName);
                                }
                                else
                                {
                                    fld = GetPropertyFromParameter(createnew, wsParam.ParameterObject, item.Property, 1, item.ServiceLine.TypeName);
                                }

                                if (fld != null)
                                {
                                    var lcInfo = fld.GetType().GetProperty(item.PropertyName);
                                    try
                                    {
                                        // Conversion follows the target property: enums and
                                        // nullable enums are parsed, an array-typed target
                                        // receives the value wrapped in a one-element array of the
                                        // value's runtime type, and the rest go through
                                        // CheckColumnType.
                                        if (lcInfo.PropertyType.IsEnum)
                                        {
                                            var enm = Enum.Parse(lcInfo.PropertyType, item.PropertyValue.ToString());
                                            lcInfo.SetValue(fld, Enum.ToObject(lcInfo.PropertyType, enm), null);
                                        }
                                        else if (lcInfo.PropertyType.IsArray)
                                        {
                                            //if type is array change value sent - change value being loaded into field
                                            lcInfo.SetValue(fld, ReturnArray(item.PropertyValue), null);

                                        }
                                        else
                                        {
                                            var enmType = Nullable.GetUnderlyingType(lcInfo.PropertyType);
                                            if (enmType != null)
                                            {
                                                if (enmType.IsEnum)
                                                {
                                                    var enm = Enum.Parse(enmType, item.PropertyValue.ToString());
                                                    lcInfo.SetValue(fld, Enum.ToObject(enmType, enm), null);
                                                }
                                                else
                                                {
                                                    lcInfo.SetValue(fld, CheckColumnType(lcInfo.PropertyType, item.PropertyValue), null);
                                                }
                                            }
                                            else
                                            {
                                                lcInfo.SetValue(fld, CheckColumnType(lcInfo.PropertyType, item.PropertyValue), null);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new DynamicAssemblyException(string.Format("Failed to convert ({0}) to ({1}) for value {2} : ", item.PropertyValue, lcInfo.PropertyType.Name, lcInfo.Name) + ex.Message);
                                    }
                                }
                            }
                            // Only the first property of a new line sees createnew, so the rest of
                            // the line's values land in the element it created.
                            createnew = false;
                        }
                        createnew = false;
                    }

                }
                catch (Exception ex)
                {
                    // Any failure while building parameters is rethrown as
                    // DynamicAssemblyException with the inner message appended after a space.
                    string errorMessage = ex.Message;
                    if (ex.InnerException != null)
                    {
                        errorMessage += (" " + ex.InnerException.Message);
                    }
                    throw new DynamicAssemblyException(errorMessage);
                }
                // Parameters go in declared order; those no value touched are sent as null rather
                // than as their default instances.
                List<Object> lcParamsConverted = new List<object>();
                foreach (var param in messageclass.Parameters)
                {
                    //the type of parameter is nullable.  convert into correct type before sending it to webservice
                    if (param.IsUsed)
                    {
                        lcParamsConverted.Add(param.ParameterObject);
                    }
                    else
                    {
                        lcParamsConverted.Add(null);
                    }
                }
                try
                {
                    // Send calls pass true for ignoreErrors, so metadata errors that are not
                    // warnings do not stop the first download.
                    var obj = CallWebServiceMethod(lcParamsConverted.ToArray(), messageclass.MethodName, _currentService.WebServiceUrl, messageclass.ServiceEndPoint, messageclass.ProxyClientName, true, useCredentials, domain, userName, password);
                    // With return lines configured, a result is flattened into a table named
                    // after its type with dots as underscores, so Ns.OrderResult gives
                    // Ns_OrderResult. Any return here ends HandleSend, so messages after this one
                    // are not sent in the same call; a result of another type moves on to the next
                    // message.
                    if (obj != null && _currentService.ReturnLines.Any())
                    {
                        DataTable dataTable = new DataTable(obj.GetType().FullName.Replace(".", "_"));

                        string error;
                        var results = AddObjectTable(dataTable, obj, out error);
                        foreach (var r in results)
                        {
                            dataTable.Rows.Add(r);
                        }

                        StringWriter strWriter = new StringWriter();

                        dataTable.WriteXml(strWriter, XmlWriteMode.WriteSchema);

                        return strWriter.ToString();
                    }
                    // A null result (also a void method's) counts as success; without return lines
                    // string, bool and int results are returned unchanged.
                    if (obj == null)
                    {
                        return true;
                    }
                    if (obj.GetType() == typeof(string) || obj.GetType() == typeof(bool) || obj.GetType() == typeof(int))
                    {
                        return obj;
                    }

                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    if (ex.InnerException != null)
                    {
                        errorMessage += Environment.NewLine + ex.InnerException.Message;
                    }
                    throw new DynamicAssemblyException(errorMessage);
                }
            }
            return true;
        }

        /// <summary>
        /// Same flattening as AddMainObjectTable, but selected by the service's ReturnLines and
        /// ReturnChildrenChecked instead of the setup lines, with columns written by
        /// AddFieldValueToTable.
        /// </summary>
        private IList<DataRow> AddObjectTable(DataTable table, object o, out string error)
        {
            IList<DataRow> rows = new List<DataRow>();
            var newRow = table.NewRow();
            rows.Add(newRow);
            if (o.GetType().IsArray)
            {
                IList<DataRow> arrayRows = new List<DataRow>();
                foreach (var arrayObject in (Array)o)
                {
                    IList<DataRow> newArrayRow = new List<DataRow>();
                    foreach (var oldRow in rows)
                    {
                        var histRow = table.NewRow();
                        foreach (DataColumn column in oldRow.Table.Columns)
                        {
                            histRow[column.ColumnName] = oldRow[column.ColumnName];
                        }
                        newArrayRow.Add(histRow);
                    }

                    foreach (var mainArrayInfos in arrayObject.GetType().GetProperties())
                    {
                        var mainLine = GetReturnLineFromProperty(arrayObject.GetType().FullName, mainArrayInfos.Name,
                                mainArrayInfos.PropertyType.FullName.ToString(), o.GetType().FullName);
                        if (mainLine == null) continue;


                        if (!ReturnChildrenChecked(mainLine.NodeId) && !mainLine.AddColumn)
                            continue;

                        if ((mainArrayInfos.PropertyType.IsPrimitive || (mainArrayInfos.PropertyType.IsValueType ||
                            mainArrayInfos.PropertyType == typeof(string))))
                        {
                            AddFieldValueToTable(table, o, "", mainArrayInfos.Name, mainArrayInfos.PropertyType,
                                          mainArrayInfos.GetValue(arrayObject, null), newArrayRow, out error, false, mainLine);
                        }
                        else
                        {
                            var value = mainArrayInfos.GetValue(arrayObject, null);
                            if (value != null)
                            {
                                // Header chains mirror AddMainObjectTable, so return lines must be
                                // recorded with the same doubled names for arrays of objects.
                                string headerName = o.GetType().FullName + ";" + mainArrayInfos.Name;

                                if (value.GetType().IsArray)
                                {
                                    var elementType = value.GetType().GetElementType();
                                    if (!(elementType.IsPrimitive || (elementType.IsValueType ||
                                                                      elementType == typeof(string))))
                                    {
                                        headerName += ";" + mainArrayInfos.Name;
                                    }
                                }

                                newArrayRow = AddSubObjectToDataTable(table,
                                                                  headerName,
                                                                  value, arrayObject.GetType().FullName, newArrayRow, out error);
                            }
                        }
                    }

                    foreach (var row in newArrayRow)
                    {
                        arrayRows.Add(row);
                    }
                }


                error = string.Empty;
                return arrayRows;
            }
            else
            {
                foreach (var mainInfos in o.GetType().GetProperties())
                {
                    // Top-level properties use an empty header name, with the same fallback to
                    // subtypes of the declared type when no line matches.
                    var mainLine = GetReturnLineFromProperty(o.GetType().FullName, mainInfos.Name,
                                                     mainInfos.PropertyType.ToString(),
                                                     "");
                    if (mainLine == null)
                    {

                        //try to check if the property type is an inherited class
                        //and if so if it was checked on the setup.
                        try
                        {
                            var workingInstance = _assembly.CreateInstance(mainInfos.PropertyType.ToString());
                            if (workingInstance != null)
                            {
                                foreach (var type in FindAllDerivedTypes(workingInstance.GetType()))
                                {
                                    mainLine = GetReturnLineFromProperty(o.GetType().FullName, mainInfos.Name, type.FullName, "");
                                    if (mainLine != null) break;
                                }
                            }
                        }
                        catch
                        {
                            //something happened - doesn't create
                            //completely ignore error
                        }
                        if (mainLine == null) continue;
                    }

                    if (!ReturnChildrenChecked(mainLine.NodeId) && !mainLine.AddColumn)
                        continue;


                    if (mainInfos.PropertyType.IsPrimitive || mainInfos.PropertyType.IsValueType ||
                        mainInfos.PropertyType == typeof(string))
                    {
                        if (mainLine.AddColumn)
                            AddFieldValueToTable(table, o, "", mainInfos.Name, mainInfos.PropertyType, mainInfos.GetValue(o, null),
                                      rows, out error, false, mainLine);
                    }
                    else
                    {
                        var value = mainInfos.GetValue(o, null);
                        if (value != null)
                        {
                            string headerName = mainInfos.Name;

                            if (value.GetType().IsArray)
                            {
                                var elementType = value.GetType().GetElementType();
                                if (!(elementType.IsPrimitive || (elementType.IsValueType ||
                                                                  elementType == typeof(string))))
                                {
                                    headerName = string.Format("{0};{1}",
                                                               mainInfos.Name,
                                                               mainInfos.Name);
                                }
                            }

                            rows = AddSubObjectToDataTable(table,
                                                              headerName,
                                                              mainInfos.GetValue(o, null), o.GetType().FullName, rows, out error);
                        }
                    }
                }

                error = string.Empty;
                return rows;
            }
        }


        /// <summary>
        /// Recursive step matching AddSubClassToDataTable but reading ReturnLines: type and name
        /// chains must match a return line exactly, each array element works on its own copy of the
        /// rows, and an empty array returns no rows.
        /// </summary>
        private IList<DataRow> AddSubObjectToDataTable(DataTable table, string headerName, object o, string headerType,
            IList<DataRow> rows, out string error)
        {
            IList<DataRow> newRows;
            IList<DataRow> subRows = new List<DataRow>();

            int index = 0;

            if (o.GetType().IsArray)
            {
                foreach (var arrayObject in (Array)o)
                {

                    newRows = new List<DataRow>();
                    foreach (var oldRow in rows)
                    {
                        var histRow = table.NewRow();
                        foreach (DataColumn column in oldRow.Table.Columns)
                        {
                            histRow[column.ColumnName] = oldRow[column.ColumnName];
                        }
                        newRows.Add(histRow);
                    }

                    //check for basic array class or primitive
                    if (arrayObject.GetType().IsPrimitive || arrayObject.GetType().IsValueType ||
                        arrayObject is string)
                    {
                        // The element name is the last header segment, or the whole header when
                        // there is no semicolon.
                        string elementName = headerName.Substring(headerName.LastIndexOf(";") + 1);
                        var mainLineRow = GetReturnLineFromProperty(headerType,
                        elementName,
                        arrayObject.GetType().ToString(), headerName);

                        // Skipping an element also skips adding its cloned rows, so it contributes
                        // no rows.
                        if (mainLineRow == null) continue;
                        if (mainLineRow.AddColumn)
                        {
                            AddFieldValueToTable(table, headerName, headerName, elementName, arrayObject.GetType(), arrayObject, newRows, out error, true, mainLineRow);

                        }
                    }
                    else
                    {
                        foreach (var mainArrayInfos in arrayObject.GetType().GetProperties())
                        {
                            var mainLineRow = GetReturnLineFromProperty(headerType + ";" + arrayObject.GetType().FullName,
                                mainArrayInfos.Name,
                                mainArrayInfos.PropertyType.ToString(), headerName);
                            if (mainLineRow == null) continue;


                            if ((mainArrayInfos.PropertyType.IsPrimitive ||
                                    (mainArrayInfos.PropertyType.IsValueType ||
                                     mainArrayInfos.PropertyType == typeof(string))))
                            {
                                if (mainLineRow.AddColumn)
                                    AddFieldValueToTable(table, arrayObject, headerName, mainArrayInfos.Name,
                                                  mainArrayInfos.PropertyType,
                                                  mainArrayInfos.GetValue(arrayObject, null), newRows, out error, true, mainLineRow);
                            }
                            else
                            {
                                var value = mainArrayInfos.GetValue(arrayObject, null);
                                if (value != null)
                                {
                                    string valueName = mainArrayInfos.Name;
                                    if (!string.IsNullOrEmpty(headerName))
                                    {
                                        valueName = headerName + ";" + mainArrayInfos.Name;
                                    }

                                    if (value.GetType().IsArray)
                                    {
                                        valueName = string.Format("{0};{1}",
                                                                        mainArrayInfos.Name,
                                                                        mainArrayInfos.Name);

                                        if (!string.IsNullOrEmpty(headerName))
                                        {

                                            valueName = headerName + ";" + string.Format("{0};{1}",
                                                                        mainArrayInfos.Name,
                                                                        mainArrayInfos.Name);
                                        }
                                    }

                                    newRows = AddSubObjectToDataTable(table,
                                             valueName,
                                                                      value, headerType + ";" + arrayObject.GetType().FullName, newRows, out error);
                                }
                            }
                        }
                    }

                    foreach (var row in newRows)
                    {
                        subRows.Add(row);
                    }
                    index++;
                }
            }
            else
            {

                newRows = new List<DataRow>();
                foreach (var oldRow in rows)
                {
                    var histRow = table.NewRow();
                    foreach (DataColumn column in oldRow.Table.Columns)
                    {
                        histRow[column.ColumnName] = oldRow[column.ColumnName];
                    }
                    newRows.Add(histRow);
                }

                foreach (var mainInfos in o.GetType().GetProperties())
                {
                    var mainLineRow = GetReturnLineFromProperty(headerType + ";" + o.GetType().FullName,
                                                                mainInfos.Name,
                                                                mainInfos.PropertyType.ToString(), headerName);
                    if (mainLineRow == null) continue;


                    if ((mainInfos.PropertyType.IsPrimitive ||
                            (mainInfos.PropertyType.IsValueType ||
                             mainInfos.PropertyType == typeof(string))))
                    {
                        if (mainLineRow.AddColumn)
                            AddFieldValueToTable(table, o, headerName, mainInfos.Name, mainInfos.PropertyType,
                                          mainInfos.GetValue(o, null), newRows, out error, true, mainLineRow);
                    }
                    else
                    {
                        var value = mainInfos.GetValue(o, null);
                        if (value != null)
                        {
                            var nextHeader = mainInfos.Name;
                            if (!string.IsNullOrEmpty(headerName))
                            {
                                nextHeader = headerName + ";" + mainInfos.Name;
                            }

                            if (value.GetType().IsArray)
                            {

                                var elementType = value.GetType().GetElementType();
                                if (!(elementType.IsPrimitive || (elementType.IsValueType ||
                                                                  elementType == typeof(string))))
                                {
                                    if (!string.IsNullOrEmpty(headerName))
                                    {
                                        nextHeader = string.Format("{0};{1};{2}", headerName, mainInfos.Name, mainInfos.Name);
                                    }
                                    else
                                    {
                                        nextHeader = string.Format("{0};{1}",
                                                               mainInfos.Name,
                                                               mainInfos.Name);
                                    }
                                }
                            }


                            newRows = AddSubObjectToDataTable(table,
                                                              nextHeader,
                                                              value, headerType + ";" + o.GetType().FullName, newRows, out error);

                        }
                    }
                }

                foreach (var row in newRows)
                {
                    subRows.Add(row);
                }

                index++;
            }

            error = string.Empty;
            return subRows;

        }

        /// <summary>
        /// First return line matching type chain, property name, property type and header name
        /// exactly; null means the property is not returned.
        /// </summary>
        private ReturnLine GetReturnLineFromProperty(string header, string infoName, string type, string headerPropertyName)
        {
            return _currentService.ReturnLines.FirstOrDefault(x => x.HeaderType == header &&
                                                   x.PropertyName == infoName &&
                                                   x.PropertyType == type &&
                                                   x.HeaderName == headerPropertyName);

        }

        /// <summary>
        /// Same column naming and reuse rules as AddFieldValue: header segments without [] and
        /// namespace joined by underscores, a reused column only when it belongs to the same
        /// parent, otherwise a double-underscore suffix. Example: header Ns.Order;Lines;Lines and
        /// element Qty give Order_Lines_Lines_Qty.
        /// </summary>
        private void AddFieldValueToTable(DataTable table, object objectName, string headerName, string elementName, Type elementType, object elementValue, IList<DataRow> rows, out string error, bool isSub, ReturnLine line)
        {
            string newColumnName;
            string name;

            if (line != null)
            {
                string[] headers = line.HeaderName.Split(new char[] { ';' });
                //split in the header of identification of the property
                var lcFormat = string.Empty;
                foreach (string header in headers)
                {
                    if (!string.IsNullOrEmpty(header))
                    {
                        string hdr = header.Replace("[]", string.Empty);
                        int indexNum = hdr.LastIndexOf('.');
                        if (indexNum != -1)
                        {
                            hdr = hdr.Substring(indexNum + 1);
                        }
                        lcFormat += hdr + "_";
                    }

                }

                name = lcFormat + elementName;
            }
            else
            {
                name = isSub ? string.Format("{0}_{1}", headerName, elementName) : elementName;
            }








            // Null becomes DBNull when a column is created or reused for the same parent.
            if (!table.Columns.Contains(name))
            {
                try
                {
                    table.Columns.Add(CreateDataColumn(name, objectName.ToString(), elementType, out error));
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }

                try
                {
                    foreach (var row in rows)
                    {
                        if (elementValue == null)
                        {
                            row[name] = DBNull.Value;
                        }
                        else
                        {
                            row[name] = elementValue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }
                error = string.Empty;
            }
            else
            {
                //check to confirm if the column is for the same header
                List<DataColumn> sameColumns = new List<DataColumn>();
                var isSubType = false;
                foreach (DataColumn column in table.Columns)
                {
                    if (column.ExtendedProperties["parent"].ToString() == objectName.ToString())
                    {
                        sameColumns.Add(column);
                        if (column.ColumnName == name)
                        {
                            isSubType = true;
                            break;
                        }
                    }
                }

                if (isSubType)
                {
                    try
                    {
                        foreach (var row in rows)
                        {
                            if (elementValue == null)
                            {
                                row[name] = DBNull.Value;
                            }
                            else
                            {
                                row[name] = elementValue;
                            }
                        }
                        error = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                }
                else
                {
                    int index = 1;
                    newColumnName = string.Format("{0}__{1}", name, index);
                    while (table.Columns.Contains(newColumnName))
                    {
                        if (sameColumns.Where(c => c.ColumnName == newColumnName).Count() > 0)
                        {
                            foreach (var row in rows)
                            {
                                row[newColumnName] = elementValue;
                            }
                            error = string.Empty;
                            return;
                        }
                        index++;
                        newColumnName = string.Format("{0}__{1}", elementName, index);
                    }

                    table.Columns.Add(CreateDataColumn(newColumnName, objectName.ToString(), elementType, out error));
                    foreach (var row in rows)
                    {
                        row[newColumnName] = elementValue;
                    }
                    error = string.Empty;
                }
            }
        }

        /// <summary>
        /// Depth-first over return lines: true when any descendant line has AddColumn set.
        /// </summary>
        private bool ReturnChildrenChecked(int parentNodeId)
        {
            bool toReturn = false;
            var childLines = _currentService.ReturnLines.Where(x => x.ParentNodeId == parentNodeId);
            foreach (var childLine in childLines)
            {
                if (childLine.AddColumn)
                {
                    toReturn = true;
                    break;
                }

                toReturn = ReturnChildrenChecked(childLine.NodeId);
                if (toReturn) break;
            }

            return toReturn;
        }

        /// <summary>
        /// Lines in LineNumber order, which HandleSend relies on to detect each new line.
        /// </summary>
        private IList<WebServiceMessageLine> GetLinesFromMessage(WebServiceMessage message)
        {
            return message.MessageLines.OrderBy(x => x.LineNumber).ToList();
        }

        /// <summary>
        /// Returns the first parameter with this name and marks it used; null when none matches.
        /// </summary>
        private WebServiceMessageParameters GetParameter(WebServiceMessage message, string name)
        {
            foreach (var parameter in message.Parameters)
            {
                if (parameter.ParameterName != name) continue;
                parameter.IsUsed = true;
                return parameter;
            }
            return null;
        }

        /// <summary>
        /// Converts a mapped value to a member type chosen by the type's simple Name, with string
        /// conversions using the current culture. Nullable types recurse on the underlying type.
        /// Booleans try Convert.ToBoolean, then a number, so 1 gives true; a value failing both,
        /// such as yes, falls through to the final ToString and stays a string. Unlisted types such
        /// as Guid also come back as strings. A null value gives 0 for Decimal and throws
        /// elsewhere.
        /// </summary>
        private object CheckColumnType(Type memberType, object objectValue)
        {
            if (memberType.Name == "Decimal")
            {
                return Convert.ToDecimal(objectValue);
            }
            if (memberType.Name == "String")
            {
                return objectValue.ToString();
            }
            if (memberType.Name == "Nullable`1")
            {
                var type = Nullable.GetUnderlyingType(memberType);
                return CheckColumnType(type, objectValue);
            }
            if (memberType.Name == "DateTime")
            {
                return Convert.ToDateTime(objectValue.ToString());
            }
            if (memberType.Name == "Boolean")
            {
                try { return Convert.ToBoolean((objectValue)); }
                catch
                {
                    //try the following block
                }
                try
                {
                    return Convert.ToBoolean(Convert.ToInt32(objectValue));
                }
                catch
                {
                    //can't convert it - just return whatever it is
                }

            }
            if (memberType.Name == "UInt16")
            {
                return Convert.ToUInt16(objectValue.ToString());
            }
            if (memberType.Name == "Int16")
            {
                return Convert.ToInt16(objectValue.ToString());
            }
            if (memberType.Name == "UInt32")
            {
                return Convert.ToUInt32(objectValue.ToString());
            }
            if (memberType.Name == "Int32")
            {
                return Convert.ToInt32(objectValue.ToString());
            }
            if (memberType.Name == "Int64")
            {
                return Convert.ToInt64(objectValue.ToString());
            }
            if (memberType.Name == "UInt64")
            {
                return Convert.ToUInt64(objectValue.ToString());
            }
            if (memberType.Name == "SByte")
            {
                return Convert.ToSByte(objectValue.ToString());
            }
            if (memberType.Name == "Byte")
            {
                return Convert.ToByte(objectValue.ToString());
            }
            if (memberType.Name == "Char")
            {
                return Convert.ToChar(objectValue.ToString());
            }
            if (memberType.Name == "Single")
            {
                return Convert.ToSingle(objectValue.ToString());
            }
            if (memberType.Name == "Double")
            {
                return Convert.ToDouble(objectValue.ToString());
            }
            return objectValue.ToString();
        }

        /// <summary>
        /// One-element array whose element type is the value's runtime type; for reference types,
        /// an array of a subtype can be assigned to a base-typed array property through array
        /// covariance.
        /// </summary>
        private static Array ReturnArray(object o)
        {
            Object arrayList = Activator.CreateInstance(typeof(List<>).MakeGenericType(new[] { o.GetType() }));
            MethodInfo method = arrayList.GetType().GetMethod("Add");
            method.Invoke(arrayList, new[] { o });
            return (Array)arrayList.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, arrayList, null);
        }

        /// <summary>
        /// Name of the first property whose type is exactly the named type or a base of it; empty
        /// when none.
        /// </summary>
        private string GetPropertyNameForRun(object field, string propertyType)
        {
            foreach (PropertyInfo info in field.GetType().GetProperties())
            {
                if (info.PropertyType.FullName == propertyType || IsDerivedFromType(info.PropertyType, propertyType))
                {
                    return info.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Matches by exact type and name, or by base type alone without checking the name, so
        /// among several properties of one base type the first one GetProperties returns wins;
        /// empty when none.
        /// </summary>
        private string GetPropertyNameForRun(object field, string propertyType, string propertyName)
        {
            foreach (PropertyInfo info in field.GetType().GetProperties())
            {
                if ((info.PropertyType.FullName == propertyType && info.Name == propertyName) || IsDerivedFromType(info.PropertyType, propertyType))
                {
                    return info.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// True when the named proxy type is a strict subtype of the property type, or of its
        /// element type for array properties; an array property needs a name containing [], which
        /// is stripped before lookup. Example: property type Ns.Party and name Ns.Customer, with
        /// Customer deriving from Party, gives true; the same type gives false.
        /// </summary>
        private bool IsDerivedFromType(Type propertyType, string typeToCheckFor)
        {
            var lcType = propertyType;
            string typeToCheck = string.Empty;
            if (propertyType.IsArray)
            {
                if (typeToCheckFor.Contains("[]"))
                {
                    typeToCheck = typeToCheckFor.Replace("[]", string.Empty);
                }
                else
                {
                    return false;
                }

                if (propertyType.HasElementType)
                {
                    lcType = propertyType.GetElementType();
                }
            }

            if (string.IsNullOrEmpty(typeToCheck))
            {
                typeToCheck = typeToCheckFor;
            }

            // Looks the name up among the cached AssemblyTypes, so only proxy assembly types can
            // match and framework names give false.
            foreach (Type type in AssemblyTypes.Where(x => x.FullName == typeToCheck))
            {
                if (type != lcType && lcType.IsAssignableFrom(type))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Value types, including enums and Nullable types, and strings count as simple.
        /// </summary>
        private bool IsTypePrimitive(Type t)
        {
            return (t.IsPrimitive || t.IsValueType || t == typeof(string));
        }
        #endregion

        #region Common Methods
        /// <summary>
        /// Drops the references held here; an assembly loaded into an application domain stays
        /// loaded until that domain is unloaded.
        /// </summary>
        public void Dispose()
        {
            _assembly = null;
            _assemblyTypes = null;
        }

        public override object InitializeLifetimeService()
        {
            // An initial lease time of zero gives the remoting lease an infinite lifetime, so the
            // object is not collected between calls from another domain; the lease can be changed
            // only while it is in its Initial state.
            var lease = base.InitializeLifetimeService() as ILease;
            if (lease.CurrentState == LeaseState.Initial)
                lease.InitialLeaseTime = TimeSpan.Zero;
            return lease;
        }
        #endregion
    }
}
