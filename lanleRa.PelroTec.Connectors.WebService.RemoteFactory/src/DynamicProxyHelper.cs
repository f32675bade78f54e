/*
 * Reads a web service description through a DynamicProxyFactory, builds one DynamicProxy per
 * contract on demand, and uses reflection over the generated proxy assembly for three jobs. For
 * discovery it lists endpoints and methods and builds WsServiceLine trees, flat WsProperty lists,
 * and ReturnLine or MethodLine trees whose NodeId and ParentNodeId values come from the shared
 * _sequenceNumber counter. For sending, the caller runs BuildMessage, then for each mapped row
 * CreateCurrentMessage, CreateMessageLine, SetCurrentProperty and SetProperty; HandleSend then
 * fills typed parameter objects from the recorded values and calls each method. For data sources
 * it calls a method and flattens the result into DataTable XML. All of these calls share instance
 * fields, so the call order matters and one instance serves one sequence at a time.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Connectors.WebService.RemoteFactory
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain use this one
    /// instance through a remoting reference. Every field below is state that lasts between those
    /// remote calls, such as the current message, current property and node counter.
    /// </summary>
    public class DynamicProxyHelper : MarshalByRefObject, IRemoteInterface
    {
        #region Fields

        /// <summary>
        /// Cache of one proxy per contract, filled by GetProxy on first request and searched
        /// linearly. Entries are only ever added, so a proxy lasts as long as this helper does.
        /// </summary>
        private IList<DynamicProxy> _proxies = new List<DynamicProxy>();

        /// <summary>
        /// Stores the wsdl url.
        /// </summary>
        private string _wsdlUrl;

        /// <summary>
        /// Stores whether to use credentials.
        /// </summary>
        private bool _useCredentials;

        /// <summary>
        /// Stores the UserName.
        /// </summary>
        private string _userName;

        /// <summary>
        /// Stores the Password.
        /// </summary>
        private string _password;

        /// <summary>
        /// Stores the proxy factory object.
        /// </summary>
        private DynamicProxyFactory _proxyFactory;

        /// <summary>
        /// Stores all the assembly types.
        /// </summary>
        private IList<Type> _assemblyTypes = new List<Type>();

        /// <summary>
        /// Stores the current node sequence number.
        /// </summary>
        private int _sequenceNumber;

        /// <summary>
        /// The current web service.
        /// </summary>
        private WsService _currentService;

        /// <summary>
        /// The current web service line.
        /// </summary>
        private WsServiceLine _currentServiceLine;

        /// <summary>
        /// The current web service message.
        /// </summary>
        private WebServiceMessage _currentMessage;

        /// <summary>
        /// The message lines we are currently working on.
        /// </summary>
        private WebServiceMessageLine _messageLine;

        /// <summary>
        /// Keep track of the current line number, so we can loop through each entry.
        /// </summary>
        private long _currentLineNo;

        /// <summary>
        /// Keep track of the current count, so we can loop through each entry.
        /// </summary>
        private int _count;

        /// <summary>
        /// Keeps track of the current web service property.
        /// </summary>
        private WsProperty _currentProperty;

        /// <summary>
        /// Indicates whether wsdl errors should be ignored or not.
        /// </summary>
        private bool _ignoreWsdlErrors;

        /// <summary>
        /// The web service assembly name.
        /// </summary>
        private string _assemblyFileName;

        /// <summary>
        /// Contains all the current web service messages.
        /// </summary>
        private IList<WebServiceMessage> _messages = new List<WebServiceMessage>();

        /// <summary>
        /// Stores whether a table contains data.
        /// </summary>
        private bool _withData;

        /// <summary>
        /// Contains a web service data source setup.
        /// </summary>
        private WebServiceDataSourceSetup _currentDataSourceSetup;

        /// <summary>
        /// Last exception - provided for diagnostics.
        /// </summary>
        private DynamicProxyException LastException { get; set; }
        #endregion

        /// <summary>
        /// Gets teh last exception that was thrown.
        /// </summary>
        /// <returns></returns>
        public DynamicProxyException GetLastException()
        {
            return LastException;
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DynamicProxyHelper class.
        /// </summary>
        public DynamicProxyHelper(string wsdlUrl, bool ignoreWsdlErrors, bool useCredentials, string userName, string password, string assemblyFileName = "")
        {
            // The settings are kept in fields so the ProxyFactory getter can rebuild the factory
            // later with the same arguments.
            _wsdlUrl = wsdlUrl;
            _useCredentials = useCredentials;
            _userName = userName;
            _password = password;
            _ignoreWsdlErrors = ignoreWsdlErrors;
            _assemblyFileName = assemblyFileName;

            try
            {
                // On a new instance the field is always null at this point, so the factory, and
                // with it the proxy assembly, is built here. Import or compile failures therefore
                // surface from the constructor, not from the first method call.
                if (_proxyFactory == null)
                {
                    _proxyFactory = new DynamicProxyFactory(_wsdlUrl, _ignoreWsdlErrors, _useCredentials, _userName, _password, _assemblyFileName);
                }
            }
            catch (Exception exception)
            {
                // A DynamicProxyException carries lists of metadata import errors and compiler
                // errors. They are folded into one text so the caller gets every detail without
                // needing those types.
                if (exception is DynamicProxyException)
                {
                    DynamicProxyException e = exception as DynamicProxyException;

                    string innerMessage = string.Empty;
                    if (e.MetadataImportErrors != null)
                    {
                        // Each import error is preceded by a newline, while each compiler error is
                        // followed by two. For example, compiler errors "A" and "B" produce "A", a
                        // blank line, "B" and a blank line.
                        foreach (var error in e.MetadataImportErrors)
                        {
                            innerMessage += Environment.NewLine + error.Message;
                        }
                    }

                    if (e.CompilationErrors != null)
                    {
                        foreach (CompilerError error in e.CompilationErrors)
                        {
                            innerMessage += error.ErrorText + Environment.NewLine + Environment.NewLine;
                        }
                    }

                    // The folded text becomes the inner exception, and the outer message is copied
                    // into the PelroTecMessage property as well.
                    throw new DynamicAssemblyException(exception.Message, new Exception(innerMessage))
                    {
                        PelroTecMessage = exception.Message
                    };
                }

                // Any other failure is rewrapped with the same message and the original's inner
                // exception, so the original exception object itself is not passed on.
                throw new DynamicAssemblyException(exception.Message, exception.InnerException)
                {
                    PelroTecMessage = exception.Message
                }; ;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the proxy factory object.
        /// </summary>
        private DynamicProxyFactory ProxyFactory
        {
            // A null factory is rebuilt from the stored constructor settings on access. Some
            // methods below read _proxyFactory directly instead, and those never trigger this
            // rebuild.
            get { return _proxyFactory ?? (_proxyFactory = new DynamicProxyFactory(_wsdlUrl, _ignoreWsdlErrors, _useCredentials, _userName, _password, _assemblyFileName)); }
            set { _proxyFactory = value; }
        }

        /// <summary>
        /// Gets or sets all the assembly types.
        /// </summary>
        private IList<Type> AssemblyTypes
        {
            get
            {
                // A count of zero is treated as "not loaded yet", so the type array of the proxy
                // assembly is fetched once and reused by FindAllDerivedTypes and
                // IsDerivedFromType. It reads _proxyFactory directly, so the factory must already
                // exist.
                if (_assemblyTypes.Count == 0)
                {
                    _assemblyTypes = _proxyFactory.ProxyAssembly.GetTypes();
                }

                return _assemblyTypes;
            }
            set { _assemblyTypes = value; }
        }

        #endregion

        #region Destination Methods

        /// <summary>
        /// Gets the methods of the web service client that can be used as a destination.
        /// </summary>
        /// <returns></returns>
        public IList<WebServiceMethod> GetWebServiceDestinationMethods()
        {
            // Builds the list of methods that can receive mapped data. It walks every endpoint,
            // reflects on the proxy's ObjectType, and records binding, client type, contract,
            // method and return type for each method that survives the filters below.
            IList<WebServiceMethod> methods = new List<WebServiceMethod>();
            foreach (ServiceEndpoint endpoint in ProxyFactory.Endpoints)
            {
                // Proxies are looked up and cached by contract name, so each contract's proxy is
                // created once per helper.
                DynamicProxy proxy = GetProxy(endpoint.Contract.Name);

                foreach (MethodInfo local in proxy.ObjectType.GetMethods())
                {
                    // IsSpecialName drops property getters and setters and event accessors, which
                    // GetMethods would otherwise return as ordinary methods.
                    if (local.IsSpecialName)
                    {
                        continue;
                    }

                    // These names are the public methods inherited from object, plus one
                    // initialization method. They are skipped so only service operations remain.
                    if (local.Name == "GetType" || local.Name == "DisplayInitializationUI" || local.Name == "ToString" || local.Name == "Equals" || local.Name == "GetHashCode")
                    {
                        continue;
                    }

                    // A method that is not final is listed right away, with no parameter check and
                    // with its raw return type. So a parameterless non-final method still appears,
                    // and a nullable return stays wrapped.
                    if (!local.IsFinal)
                    {
                        methods.Add(new WebServiceMethod
                        {
                            Binding = endpoint.Binding.GetType().FullName,
                            ProxyClientName = proxy.ObjectType.FullName,
                            EndpointName = endpoint.Contract.Name,
                            MethodName = local.Name,
                            MethodReturnType = local.ReturnType.FullName,
                            IsEnum = local.ReturnType.IsEnum,
                            IsArray = local.ReturnType.IsArray
                        });
                        continue;
                    }

                    // Only methods that take parameters can receive data.
                    if (local.GetParameters().Length == 0)
                    {
                        continue;
                    }

                    // For final methods a Nullable return is unwrapped so the enum and array flags
                    // describe the inner type. For example, a return of int? is reported as
                    // System.Int32.
                    Type underlyingType = Nullable.GetUnderlyingType(local.ReturnType) ?? local.ReturnType;

                    methods.Add(new WebServiceMethod
                    {
                        Binding = endpoint.Binding.GetType().FullName,
                        ProxyClientName = proxy.ObjectType.FullName,
                        EndpointName = endpoint.Contract.Name,
                        MethodName = local.Name,
                        MethodReturnType = underlyingType.FullName,
                        IsEnum = underlyingType.IsEnum,
                        IsArray = underlyingType.IsArray
                    });
                }
            }

            return methods;
        }

        /// <summary>
        /// Gets the full name of the return type of a destination method.
        /// </summary>
        /// <param name="endpointName">The end point name.</param>
        /// <param name="methodName">The method name.</param>
        /// <returns></returns>
        public string GetDestinationMethodReturnType(string endpointName, string methodName)
        {
            // An unknown contract name gives an empty string. GetMethod by name alone throws when
            // the method is overloaded, so the method name must be unique on the client type.
            ServiceEndpoint endpoint = ProxyFactory.Endpoints.FirstOrDefault(x => x.Contract.Name == endpointName);
            if (endpoint == null)
            {
                return string.Empty;
            }

            return GetProxy(endpoint.Contract.Name).ObjectType.GetMethod(methodName).ReturnType.FullName;
        }

        #endregion

        #region Lines

        /// <summary>
        /// Retrieves the available nodes for the specific data shape.
        /// </summary>
        /// <param name="endpointName">The end point name.</param>
        /// <param name="methodName">The method name.</param>
        /// <returns></returns>
        public IList<WsServiceLine> BuildAvailableNodes(string endpointName, string methodName)
        {
            // Produces one root Method line for the chosen operation, with the parameter tree
            // below it. An unknown endpoint gives an empty list.
            IList<WsServiceLine> serviceLines = new List<WsServiceLine>();
            if (ProxyFactory.Endpoints.Any(x => x.Contract.Name == endpointName))
            {
                ServiceEndpoint endpoint = ProxyFactory.Endpoints.First(x => x.Contract.Name == endpointName);
                DynamicProxy proxy = GetProxy(endpoint.Contract.Name);
                MethodInfo method = proxy.ObjectType.GetMethod(methodName);

                // TechnicalName joins endpoint and method with ':'. CreateCurrentMessage later
                // matches a mapping name against it with ':' replaced by '_'. For example,
                // "IOrders:Add" is matched by "IOrders_Add".
                WsServiceLine mainLine = new WsServiceLine()
                {
                    TechnicalName = string.Format("{0}:{1}", endpointName, method.Name),
                    DisplayName = string.Format("{0} - {1}", endpointName, method.Name),
                    Name = method.Name,
                    TypeName = method.MemberType.ToString(),
                    ServiceEndpointName = endpointName,
                    MethodName = method.Name,
                    ServiceLineType = WsServiceLine.ServiceLineTypes.Method,
                    AllowAdd = true,
                    ProxyClientName = proxy.ObjectType.FullName
                };

                serviceLines.Add(mainLine);
                // The children hang off mainLine.ChildLines, so the returned list holds just the
                // root, and the whole tree is reached through it.
                BuildParamaters(mainLine, method.GetParameters(), proxy.ObjectType.FullName);
            }

            return serviceLines;
        }

        /// <summary>
        /// Builds the available methods.
        /// </summary>
        /// <param name="mainLine">The main line.</param>
        /// <param name="endpointName">The service endpoint name.</param>
        /// <param name="proxy">The proxy.</param>
        private void BuildMethods(WsServiceLine mainLine, string endpointName, DynamicProxy proxy)
        {
            foreach (MethodInfo local in proxy.ObjectType.GetMethods())
            {
                if (local.IsSpecialName)
                {
                    continue;
                }

                if (!local.IsFinal)
                {
                    // Not Final, Then its an object
                    if (local.Name == "GetType" || local.Name == "DisplayInitializationUI" || local.Name == "ToString" || local.Name == "Equals" || local.Name == "GetHashCode")
                    {
                        continue;
                    }

                    // Setup the new servie line for this method
                    WsServiceLine newLine = new WsServiceLine()
                    {
                        TechnicalName = string.Format("{0}:{1}", endpointName, local.Name),
                        DisplayName = string.Format("{0} - {1}", endpointName, local.Name),
                        Name = local.Name,
                        TypeName = local.MemberType.ToString(),
                        ServiceEndpointName = endpointName,
                        MethodName = local.Name,
                        ServiceLineType = WsServiceLine.ServiceLineTypes.Method,
                        AllowAdd = true,
                        ProxyClientName = proxy.ObjectType.FullName
                    };
                    mainLine.ChildLines.Add(newLine);
                    BuildParamaters(newLine, local.GetParameters(), proxy.ObjectType.FullName);
                    continue;
                }

                if (local.Name == "GetType" || local.Name == "DisplayInitializationUI" || local.Name == "ToString" || local.Name == "Equals" || local.Name == "GetHashCode" || local.GetParameters().Count() <= 0)
                {
                    continue;
                }

                WsServiceLine methodLine = new WsServiceLine()
                {
                    TechnicalName = string.Format("{0}:{1}", endpointName, local.Name),
                    DisplayName = string.Format("{0} - {1}", endpointName, local.Name),
                    Name = local.Name,
                    TypeName = local.MemberType.ToString(),
                    ServiceEndpointName = endpointName,
                    MethodName = local.Name,
                    ServiceLineType = WsServiceLine.ServiceLineTypes.Method,
                    AllowAdd = true,
                    ProxyClientName = proxy.ObjectType.FullName
                };
                mainLine.ChildLines.Add(methodLine);
                BuildParamaters(methodLine, local.GetParameters(), proxy.ObjectType.FullName);
            }
        }

        /// <summary>
        /// Builds the method parameters.
        /// </summary>
        /// <param name="mainLine">The main line.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="clientProxyName"></param>
        private void BuildParamaters(WsServiceLine mainLine, ParameterInfo[] parameters, string clientProxyName)
        {
            // Only parameters of complex types get a Parameter line. Scalars, strings, dates,
            // enums, XML elements and extension data are left out, as AllowLineAdd decides. Each
            // added line gets its derived-type choices and then its property subtree.
            foreach (ParameterInfo local in parameters)
            {
                if (AllowLineAdd(local.ParameterType))
                {
                    // The three-part TechnicalName "endpoint:method:parameter" is unique per
                    // parameter, so its '_' form can name one mapping target.
                    WsServiceLine newLine = new WsServiceLine()
                    {
                        TechnicalName = string.Format("{0}:{1}:{2}", mainLine.ServiceEndpointName, mainLine.MethodName, local.Name),
                        DisplayName = string.Format("{0} - {1} - {2}", mainLine.ServiceEndpointName, mainLine.MethodName, local.Name),
                        Name = local.Name,
                        TypeName = local.ParameterType.FullName,
                        ServiceEndpointName = mainLine.ServiceEndpointName,
                        MethodName = mainLine.MethodName,
                        ParameterName = local.Name,
                        ServiceLineType = WsServiceLine.ServiceLineTypes.Parameter,
                        AllowAdd = AllowLineAdd(local.ParameterType),
                        ProxyClientName = clientProxyName
                    };

                    mainLine.ChildLines.Add(newLine);
                    // Subtypes found in the proxy assembly are attached as choices. The array's
                    // element type is used when the parameter is an array.
                    AddLineDerivedClasses(local.ParameterType, newLine);

                    // For an array parameter the element type's properties are walked. The array
                    // type itself would only offer members such as Length.
                    if (local.ParameterType.IsArray && local.ParameterType.HasElementType)
                    {
                        Type t = local.ParameterType.GetElementType();
                        BuildProperties(newLine, t.GetProperties(), clientProxyName);
                    }
                    else
                    {
                        BuildProperties(newLine, local.ParameterType.GetProperties(), clientProxyName);
                    }
                }
            }
        }

        private bool AllowLineAdd(Type type)
        {
            // Returns false for the listed primitives, string, DateTime and any enum; everything
            // else counts as complex. A Nullable<T> or an array of primitives, such as int[], is
            // not in the list and so returns true.
            if (type == typeof(ushort) || type == typeof(sbyte) || type == typeof(byte) || type == typeof(short) ||
                type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong) ||
                type == typeof(char) || type == typeof(float) || type == typeof(double) || type == typeof(decimal) ||
                type == typeof(bool) || type == typeof(string) || type == typeof(DateTime) || type.IsEnum)
            {
                return false;
            }
            // XmlElement and ExtensionDataObject are matched by simple name, so a type with either
            // name from any namespace is excluded.
            if (type.Name == "XmlElement")
            {
                return false;
            }
            if (type.Name == "ExtensionDataObject")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the method return properties.
        /// </summary>
        /// <param name="mainLine">The main line.</param>
        /// <param name="properties">The properties.</param>
        private void BuildProperties(WsServiceLine mainLine, PropertyInfo[] properties, string clientProxyName)
        {
            // Recursively adds Property lines for array-typed and class-typed properties; scalar
            // properties get no line here. HeaderProperty records the ';'-joined TypeName chain of
            // the Property-line ancestors. GetPropertyFromParameter later uses that chain to walk
            // from the parameter object down to the target.
            foreach (PropertyInfo local in properties)
            {
                // XmlAttribute[] properties hold loose serializer attributes and are not offered
                // as nodes.
                if (local.PropertyType == typeof(XmlAttribute[]))
                {
                    continue;
                }
                // Every array property gets a line, whatever its element type, string[] and int[]
                // included.
                if (local.PropertyType.IsArray)
                {
                    WsServiceLine newLine = new WsServiceLine
                    {
                        TechnicalName = string.Format("{0}:{1}", mainLine.ServiceEndpointName, local.Name),
                        DisplayName = string.Format("{0} - {1} - {2}", mainLine.ServiceEndpointName, mainLine.MethodName, local.Name),
                        Name = local.Name,
                        TypeName = local.PropertyType.FullName,
                        ServiceEndpointName = mainLine.ServiceEndpointName,
                        MethodName = mainLine.MethodName,
                        ParameterName = mainLine.ParameterName,
                        AllowAdd = true,
                        ProxyClientName = clientProxyName
                    };

                    // The chain only grows under Property parents. A Property line directly under
                    // a Parameter or Method line keeps an empty HeaderProperty. For example, a
                    // child of the Property line "Ns.Order", whose HeaderProperty is
                    // "Ns.Customer", gets "Ns.Customer;Ns.Order".
                    if (mainLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Property)
                    {
                        if (string.IsNullOrEmpty(mainLine.HeaderProperty))
                        {
                            newLine.HeaderProperty = mainLine.TypeName;
                        }
                        else
                        {
                            newLine.HeaderProperty = string.Format("{0};{1}", mainLine.HeaderProperty, mainLine.TypeName);
                        }
                    }

                    newLine.ServiceLineType = WsServiceLine.ServiceLineTypes.Property;

                    AddLineDerivedClasses(local.PropertyType, newLine);
                    mainLine.ChildLines.Add(newLine);

                    // The walk continues into the element type's properties, so an Order[]
                    // property shows Order's members as its children.
                    if (local.PropertyType.HasElementType)
                    {
                        Type t = local.PropertyType.GetElementType();
                        BuildProperties(newLine, t.GetProperties(), clientProxyName);
                    }
                    else
                    {
                        BuildProperties(newLine, local.PropertyType.GetProperties(), clientProxyName);
                    }

                    continue;
                }

                // Value types (structs and nullable values), string, and anything AllowLineAdd
                // rejects are leaves here. Only other classes get a line and a subtree.
                if (!local.PropertyType.IsClass || local.PropertyType == typeof(string) || !AllowLineAdd(local.PropertyType))
                {
                    continue;
                }

                // The TechnicalName for a property line is only "endpoint:property", unlike the
                // three-part parameter name. Two properties with the same name under different
                // parents therefore share a TechnicalName.
                WsServiceLine newLine2 = new WsServiceLine
                {
                    TechnicalName = string.Format("{0}:{1}", mainLine.ServiceEndpointName, local.Name),
                    DisplayName = string.Format("{0} - {1} - {2}", mainLine.ServiceEndpointName, mainLine.MethodName, local.Name),
                    Name = local.Name,
                    TypeName = local.PropertyType.FullName,
                    ServiceEndpointName = mainLine.ServiceEndpointName,
                    MethodName = mainLine.MethodName,
                    ParameterName = mainLine.ParameterName,
                    AllowAdd = true,
                    ProxyClientName = clientProxyName
                };

                if (mainLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Property)
                {
                    if (string.IsNullOrEmpty(mainLine.HeaderProperty))
                    {
                        newLine2.HeaderProperty = mainLine.TypeName;
                    }
                    else
                    {
                        newLine2.HeaderProperty = string.Format("{0};{1}", mainLine.HeaderProperty, mainLine.TypeName);
                    }
                }

                newLine2.ServiceLineType = WsServiceLine.ServiceLineTypes.Property;

                mainLine.ChildLines.Add(newLine2);

                AddLineDerivedClasses(local.PropertyType, newLine2);
                // Derived choices are attached before the walk into the declared type's own
                // properties; a chosen subtype's extra members are not walked here.
                BuildProperties(newLine2, local.PropertyType.GetProperties(), clientProxyName);
            }
        }

        /// <summary>
        /// Gets the current lines properties.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <returns></returns>
        public IList<WsProperty> GetLineProperties(WsServiceLine line)
        {
            // Create new list.
            IList<WsProperty> propertyLines = new List<WsProperty>();

            // Get then proxy type
            Type proxyType = GetProxy(line.ServiceEndpointName).ProxyType;

            // Get the current service methods
            MethodInfo method = proxyType.GetMethod(line.MethodName);
            // Set initial sequence
            _sequenceNumber = 1;

            // Method lines list every parameter as a top-level node with the current counter as
            // its NodeId. Complex parameters get child nodes through AddProperties, which links
            // them with ParentNodeId.
            if (line.ServiceLineType == WsServiceLine.ServiceLineTypes.Method)
            {
                foreach (ParameterInfo prop in method.GetParameters())
                {
                    // HeaderPropertyName starts as the parameter name. Children then carry
                    // "param;param" as their name chain, because AddProperties appends the
                    // parent's TechnicalName, which is the same text.
                    WsProperty propertyLine = new WsProperty
                    {
                        TechnicalName = prop.Name,
                        DisplayName = prop.Name,
                        Name = prop.Name,
                        PropertyType = prop.ParameterType.ToString(),
                        NodeId = _sequenceNumber,
                        ParameterName = prop.Name,
                        HeaderPropertyName = prop.Name
                    };

                    propertyLines.Add(propertyLine);

                    // Derived types of the parameter, or of its array element, are attached as
                    // choices on the node.
                    AddPropertyDerivedClasses(prop.ParameterType, propertyLine);

                    // For an array parameter the element type's properties become children. The
                    // array type itself gets no list items.
                    if (prop.ParameterType.IsArray)
                    {
                        if (prop.ParameterType.HasElementType)
                        {
                            Type p = prop.ParameterType.GetElementType();

                            AddProperties(propertyLines, _sequenceNumber, prop.Name, propertyLine, p.GetProperties());
                        }
                    }
                    else if (prop.ParameterType.TypeInitializer == null)
                    {
                        // Nullable enums are unwrapped so their values can be listed. For a plain
                        // enum, Nullable.GetUnderlyingType gives null, and the type itself is
                        // taken instead.
                        Type t = Nullable.GetUnderlyingType(prop.ParameterType);

                        if (prop.ParameterType.IsEnum)
                        {
                            t = prop.ParameterType;
                        }

                        // Each named enum value becomes a list item. For example, enum Color {
                        // Red, Blue } gives the items "Red" and "Blue" for the mapping UI.
                        if (t != null && t.BaseType == typeof(Enum))
                        {
                            foreach (object x in t.GetEnumValues())
                            {
                                WsPropertyListItem item = new WsPropertyListItem
                                {
                                    WsProperty = propertyLine,
                                    Value = x.ToString()
                                };
                                propertyLine.ListItem.Add(item);
                            }
                        }
                        else if (prop.ParameterType != typeof(string))
                        {
                            AddProperties(propertyLines, _sequenceNumber, prop.Name, propertyLine, prop.ParameterType.GetProperties());
                        }
                    }

                    // The counter moves on after each parameter. AddProperties has already
                    // advanced it past any children, so the next parameter's id is never reused.
                    _sequenceNumber++;
                }
            }
            else if (line.ServiceLineType == WsServiceLine.ServiceLineTypes.Parameter)
            {
                // For a Parameter line the matching parameter is found by type. Either its full
                // type name equals line.TypeName, or the line names a proxy subtype of it, which
                // the user may have picked as a derived class.
                bool isDerived = false;
                ParameterInfo currentInfo = null;

                foreach (ParameterInfo prop in method.GetParameters())
                {
                    if (prop.ParameterType.FullName == line.TypeName)
                    {
                        currentInfo = prop;
                        break;
                    }

                    // The exact-name test runs first because IsDerivedFromType returns false when
                    // both names give the same type.
                    if (IsDerivedFromType(prop.ParameterType, line.TypeName))
                    {
                        currentInfo = prop;
                        isDerived = true;
                        break;
                    }
                }

                // When no parameter matches, the result stays empty. Matched properties are added
                // with parent id 0 and no header property, which makes them top-level nodes.
                if (currentInfo != null)
                {
                    if (currentInfo.ParameterType.IsArray)
                    {
                        if (isDerived)
                        {
                            // Activator.CreateInstance
                            object objectArray = ProxyFactory.ProxyAssembly.CreateInstance(line.TypeName.Replace("[]", string.Empty));
                            AddProperties(propertyLines, 0, currentInfo.Name, null, objectArray.GetType().GetProperties());
                        }
                        else
                        {
                            AddProperties(propertyLines, 0, currentInfo.Name, null, currentInfo.ParameterType.GetElementType().GetProperties());
                        }
                    }
                    else
                    {
                        if (isDerived)
                        {
                            // Activator.CreateInstance
                            object objectType = ProxyFactory.ProxyAssembly.CreateInstance(line.TypeName);
                            AddProperties(propertyLines, 0, currentInfo.Name, null, objectType.GetType().GetProperties());
                        }
                        else
                        {
                            AddProperties(propertyLines, 0, currentInfo.Name, null, currentInfo.ParameterType.GetProperties());
                        }
                    }
                }
            }
            else if (line.ServiceLineType == WsServiceLine.ServiceLineTypes.Property)
            {
                // For a Property line the line's own type, with any "[]" removed, is created and
                // its properties listed. They are tagged with the line's ParameterName so values
                // can be routed to the right argument.
                object o = ProxyFactory.ProxyAssembly.CreateInstance(line.TypeName.Replace("[]", string.Empty));
                AddProperties(propertyLines, 0, line.ParameterName, null, o.GetType().GetProperties());
            }

            return propertyLines;
        }

        /// <summary>
        /// Adds the properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="parentNodeId">The parent node id.</param>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="propertyInfos">The property infos.</param>
        private void AddProperties(IList<WsProperty> properties, int parentNodeId, string parameterName, WsProperty headerProperty, IEnumerable<PropertyInfo> propertyInfos)
        {
            // Advances the counter before the first child. When a caller passes the current
            // counter as parentNodeId, the child's NodeId therefore never equals its parent's.
            _sequenceNumber++;

            foreach (PropertyInfo prop in propertyInfos)
            {
                // Primitive types that have a static constructor are skipped, except bool, double
                // and char, which are always kept.
                if (prop.PropertyType.IsPrimitive && prop.PropertyType.TypeInitializer != null && prop.PropertyType != typeof(bool) && prop.PropertyType != typeof(double) && prop.PropertyType != typeof(char))
                {
                    continue;
                }

                // Any type whose full name contains "XmlAttribute", single or array, is left out.
                if (prop.PropertyType.FullName.Contains("XmlAttribute"))
                {
                    continue;
                }

                WsProperty propertyLine = new WsProperty
                {
                    TechnicalName = prop.Name,
                    DisplayName = prop.Name,
                    Name = prop.Name,
                    PropertyType = prop.PropertyType.ToString(),
                    NodeId = _sequenceNumber,
                    ParentNodeId = parentNodeId,
                    ParameterName = parameterName
                };

                // The child inherits the parent's chains with one more step added. For example,
                // under parameter "order" of type Ns.Order, the child "Address" gets
                // HeaderPropertyTypes "Ns.Order" and HeaderPropertyName "order;order", and
                // Address's child "Street" gets "Ns.Order;Ns.Address" and "order;order;Address".
                if (headerProperty != null)
                {
                    if (!string.IsNullOrEmpty(headerProperty.HeaderPropertyTypes))
                    {
                        propertyLine.HeaderPropertyTypes = headerProperty.HeaderPropertyTypes + ";" + headerProperty.PropertyType;
                    }
                    else
                    {
                        propertyLine.HeaderPropertyTypes = headerProperty.PropertyType;
                    }

                    if (!string.IsNullOrEmpty(headerProperty.HeaderPropertyName))
                    {
                        propertyLine.HeaderPropertyName = headerProperty.HeaderPropertyName + ";" + headerProperty.TechnicalName;
                    }
                    else
                    {
                        propertyLine.HeaderPropertyName = headerProperty.TechnicalName;
                    }
                }

                // The node is stored before recursion, so a parent always comes before its
                // descendants in the flat list.
                properties.Add(propertyLine);

                // Expansion stops when the property's type name already occurs in the ancestor
                // type chain, which keeps self-referencing types from recursing without end. It
                // also stops for types whose names contain "xml". The test is a substring match,
                // so the chain "Ns.OrderLine" also stops a property of type "Ns.Order".
                if (propertyLine.HeaderPropertyTypes.Contains(prop.PropertyType.FullName) || prop.PropertyType.FullName.ToLower().Contains("xml"))
                {
                    continue;
                }

                if (prop.PropertyType.IsArray)
                {
                    if (prop.PropertyType.HasElementType)
                    {
                        Type t = prop.PropertyType.GetElementType();

                        // An array of value types or strings gets one extra leaf for its element,
                        // typed with the element type and parented to the array node. For example,
                        // string[] Tags at id 5 gives a "Tags" leaf of System.String at id 6.
                        if (IsTypePrimitive(t))
                        {
                            // The leaf takes the next id, and the sibling increment at the end of
                            // the loop moves past it again.
                            _sequenceNumber++;
                            WsProperty newpropertyLine = new WsProperty
                            {
                                TechnicalName = prop.Name,
                                DisplayName = prop.Name,
                                Name = prop.Name,
                                PropertyType = t.ToString(),
                                NodeId = _sequenceNumber,
                                ParentNodeId = propertyLine.NodeId,
                                ParameterName = parameterName,

                            };

                            if (!string.IsNullOrEmpty(propertyLine.HeaderPropertyTypes))
                            {
                                newpropertyLine.HeaderPropertyTypes = propertyLine.HeaderPropertyTypes + ";" + propertyLine.PropertyType;
                            }
                            else
                            {
                                newpropertyLine.HeaderPropertyTypes = propertyLine.PropertyType;
                            }

                            if (!string.IsNullOrEmpty(propertyLine.HeaderPropertyName))
                            {
                                newpropertyLine.HeaderPropertyName = propertyLine.HeaderPropertyName + ";" + propertyLine.TechnicalName;
                            }
                            else
                            {
                                newpropertyLine.HeaderPropertyName = propertyLine.TechnicalName;
                            }

                            properties.Add(newpropertyLine);
                        }
                        else
                        {
                            // For an array of complex elements, the derived choices and children
                            // come from the element type, and the children are parented to this
                            // node's id, which equals the current counter here.
                            AddPropertyDerivedClasses(prop.PropertyType.GetElementType(), propertyLine);
                            AddProperties(properties, _sequenceNumber, parameterName, propertyLine, prop.PropertyType.GetElementType().GetProperties());
                        }
                    }
                }
                else
                {
                    // Non-array properties are expanded only when their type has no static
                    // constructor and is not int. Enums then list their values, and other types,
                    // except Nullable and String, are walked recursively.
                    if (prop.PropertyType.TypeInitializer == null && !(prop.PropertyType == typeof(int)))
                    {
                        Type t = Nullable.GetUnderlyingType(prop.PropertyType);

                        if (prop.PropertyType.IsEnum)
                        {
                            t = prop.PropertyType;
                        }

                        if (t != null
                                 && t.BaseType == typeof(Enum))
                        {
                            foreach (object x in t.GetEnumValues())
                            {
                                WsPropertyListItem item = new WsPropertyListItem
                                {
                                    WsProperty = propertyLine,
                                    Value = x.ToString()
                                };
                                propertyLine.ListItem.Add(item);
                            }
                        }
                        else if (!prop.PropertyType.FullName.StartsWith("System.Nullable")
                            && !prop.PropertyType.FullName.StartsWith("System.String"))
                        {
                            // When this call is reached, the counter still equals
                            // propertyLine.NodeId, so passing it as parentNodeId links the
                            // children to this node.
                            AddPropertyDerivedClasses(prop.PropertyType, propertyLine);
                            AddProperties(properties, _sequenceNumber, parameterName, propertyLine, prop.PropertyType.GetProperties());
                        }
                    }
                }

                // Moves the counter past this node and any descendants before the next sibling.
                _sequenceNumber++;
            }
        }

        /// <summary>
        /// Adds the properties.
        /// </summary>
        /// <param name="parentNodeId">The parent node id.</param>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="headerProperty">The header property.</param>
        /// <param name="line">The service line.</param>
        /// <param name="propertyName">The full name of the property type</param>
        /// <returns></returns>
        public IList<WsProperty> ReAddProperties(int parentNodeId, string parameterName, WsServiceLine line, WsProperty headerProperty, string propertyName)
        {
            // Expands the chosen type under an existing node, for example after a derived class
            // was picked. Numbering continues from _sequenceNumber as the last call on this
            // instance left it, so new ids follow the ones the caller already holds.
            IList<WsProperty> properties = new List<WsProperty>();
            _sequenceNumber++;

            // The type is resolved by creating an instance from the proxy assembly. The name must
            // therefore exist there and have a parameterless constructor.
            Type type = ProxyFactory.ProxyAssembly.CreateInstance(propertyName).GetType();

            foreach (PropertyInfo prop in type.GetProperties())
            {
                // Unlike AddProperties, every primitive with a static constructor is skipped here,
                // and XmlAttribute properties and the ancestor-chain stop are not applied at this
                // level.
                if (prop.PropertyType.IsPrimitive && prop.PropertyType.TypeInitializer != null)
                {
                    continue;
                }

                WsProperty propertyLine = new WsProperty
                {
                    TechnicalName = prop.Name,
                    DisplayName = prop.Name,
                    Name = prop.Name,
                    PropertyType = prop.PropertyType.ToString(),
                    NodeId = _sequenceNumber,
                    ParentNodeId = parentNodeId,
                    ParameterName = parameterName
                };

                if (headerProperty != null)
                {
                    if (!string.IsNullOrEmpty(headerProperty.HeaderPropertyTypes))
                    {
                        propertyLine.HeaderPropertyTypes = headerProperty.HeaderPropertyTypes + ";" + headerProperty.PropertyType;
                    }
                    else
                    {
                        propertyLine.HeaderPropertyTypes = headerProperty.PropertyType;
                    }

                    if (!string.IsNullOrEmpty(headerProperty.HeaderPropertyName))
                    {
                        propertyLine.HeaderPropertyName = headerProperty.HeaderPropertyName + ";" + headerProperty.TechnicalName;
                    }
                    else
                    {
                        propertyLine.HeaderPropertyName = headerProperty.TechnicalName;
                    }
                }

                properties.Add(propertyLine);

                // Array properties always recurse into their element type through AddProperties,
                // even when the element type is a value type or string. So no single element leaf
                // is made, as AddProperties does for such arrays.
                if (prop.PropertyType.IsArray)
                {
                    if (prop.PropertyType.HasElementType)
                    {
                        AddPropertyDerivedClasses(prop.PropertyType.GetElementType(), propertyLine);
                        AddProperties(properties, _sequenceNumber, parameterName, propertyLine, prop.PropertyType.GetElementType().GetProperties());
                    }
                }
                else
                {
                    // Apart from the int exclusion, which is absent here, this follows
                    // AddProperties: enums list their values, and other non-nullable, non-string
                    // types are expanded beneath this node.
                    if (prop.PropertyType.TypeInitializer == null)
                    {
                        Type t = Nullable.GetUnderlyingType(prop.PropertyType);

                        if (prop.PropertyType.IsEnum)
                        {
                            t = prop.PropertyType;
                        }

                        if (t != null
                                 && t.BaseType == typeof(Enum))
                        {
                            foreach (object x in t.GetEnumValues())
                            {
                                WsPropertyListItem item = new WsPropertyListItem
                                {
                                    WsProperty = propertyLine,
                                    Value = x.ToString()
                                };
                                propertyLine.ListItem.Add(item);
                            }
                        }
                        else if (!prop.PropertyType.FullName.StartsWith("System.Nullable")
                            && !prop.PropertyType.FullName.StartsWith("System.String"))
                        {
                            AddPropertyDerivedClasses(prop.PropertyType, propertyLine);
                            AddProperties(properties, _sequenceNumber, parameterName, propertyLine, prop.PropertyType.GetProperties());
                        }
                    }
                }

                _sequenceNumber++;
            }

            return properties;
        }

        /// <summary>
        /// Finds any derived classes for the current property. 
        /// Used when you need the abatility to select what kind of data type will be used.
        /// </summary>
        /// <param name="info">The Info.</param>
        /// <param name="property">The property.</param>
        private void AddPropertyDerivedClasses(Type info, WsProperty property)
        {
            // Collects every proxy-assembly type assignable to the property's type (or to its
            // array element). When any exist, the first entry is the declared type, written as the
            // property's PropertyType text, followed by each subtype's full name. With no
            // subtypes, nothing is added.
            Type fieldInfo = info;
            if (info.IsArray && info.HasElementType)
            {
                fieldInfo = info.GetElementType();
            }

            // Get any derived classes available to be used instead.
            List<Type> derivedTypes = FindAllDerivedTypes(fieldInfo);
            // For example, with base Animal and subclasses Dog and Cat, the list becomes Animal,
            // Dog, Cat. The order of the subtypes follows the assembly's type array.
            if (derivedTypes.Count > 0)
            {
                WsPropertyDerivedClass listItem = new WsPropertyDerivedClass()
                {
                    BaseClassName = property.PropertyType,
                    WsProperty = property
                };

                property.DerivedClasses.Add(listItem);
            }

            // Interface implementers and subclasses at any depth are included, because
            // FindAllDerivedTypes relies on IsAssignableFrom.
            foreach (Type di in derivedTypes)
            {
                WsPropertyDerivedClass listItem = new WsPropertyDerivedClass()
                {
                    BaseClassName = di.FullName,
                    WsProperty = property
                };

                property.DerivedClasses.Add(listItem);
            }
        }

        /// <summary>
        /// Adds the line derived classes.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="serviceLine">The service line.</param>
        private void AddLineDerivedClasses(Type info, WsServiceLine serviceLine)
        {
            // This is the same rule as for properties, applied to a service line. The base entry
            // uses the line's TypeName, so for an array line it keeps the "[]" while the subtype
            // entries are element names.
            Type fieldInfo = info;
            if (info.IsArray && info.HasElementType)
            {
                fieldInfo = info.GetElementType();
            }

            // Get any derived classes available to be used instead.
            List<Type> derivedTypes = FindAllDerivedTypes(fieldInfo);
            if (derivedTypes.Count > 0)
            {
                WsServiceLineDerivedClass listItem = new WsServiceLineDerivedClass()
                {
                    BaseClassName = serviceLine.TypeName,
                    WsServiceLine = serviceLine
                };

                serviceLine.DerivedClasses.Add(listItem);
            }

            foreach (Type di in derivedTypes)
            {
                WsServiceLineDerivedClass listItem = new WsServiceLineDerivedClass()
                {
                    BaseClassName = di.FullName,
                    WsServiceLine = serviceLine
                };

                serviceLine.DerivedClasses.Add(listItem);
            }
        }

        /// <summary>
        /// Checks to see if the type is primitive. if not false.
        /// </summary>
        /// <param name="t">The PropertyInfo.</param>
        /// <returns>Boolean.</returns>
        private bool IsTypePrimitive(Type t)
        {
            // Any value type counts, including structs, enums, DateTime and Nullable<T>. String is
            // the only reference type that counts.
            if (t.IsPrimitive || t.IsValueType || (t == typeof(string)))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Gets teh return lines of the method.
        /// </summary>
        /// <param name="setup">The web service method setup.</param>
        /// <param name="returnType">The type of object that is returned.</param>
        /// <param name="isEnum">Indicates whether the type is an Enumerator.</param>
        /// <param name="isArray">Indicates whether the type is an array.</param>
        /// <returns></returns>
        public IList<ReturnLine> GetReturnLines(WsService setup, string returnType, bool isEnum, bool isArray)
        {
            // The service is stored so BuildReturnLines can stamp endpoint and method names on
            // every line it makes.
            _currentService = setup;

            object returnObject = null;

            IList<ReturnLine> returnList = new List<ReturnLine>();

            ReturnLine line = null;

            // The counter restarts, so a plain object's first property gets id 1. An array's root
            // line takes id 1, and its first child gets 2.
            _sequenceNumber = 0;

            // An array return gets a root line named after the array type, with AllowAdd and
            // AddColumn false. Its element type is then walked beneath it.
            if (isArray)
            {
                line = new ReturnLine()
                {
                    EnpointName = setup.ServiceEndpoint,
                    MethodName = setup.MethodName,
                    PropertyName = returnType,
                    HeaderType = "",
                    HeaderName = "",
                    PropertyType = returnType,
                    BaseClassType = returnType,
                    AllowAdd = false,
                    AddColumn = false,
                    NodeId = 1,
                    ParentNodeId = 0
                };

                returnList.Add(line);

                _sequenceNumber++;

                // The element type is created from the proxy assembly through the field directly,
                // so the factory must still exist. A disposed helper is not rebuilt by this path.
                returnObject = _proxyFactory.ProxyAssembly.CreateInstance(returnType.Replace("[]", string.Empty));
            }
            else
            {
                if (isEnum)
                {
                    // Was an Enum
                    returnObject = _proxyFactory.ProxyAssembly.CreateInstance(returnType);

                    // An enum return is a single selectable column. The instance created above is
                    // the enum's default value and is used only for its type names.
                    return new List<ReturnLine>
                               {
                                  new ReturnLine
                                      {
                                          EnpointName = setup.ServiceEndpoint,
                                          MethodName = setup.MethodName,
                                          PropertyName = returnObject.GetType().Name,
                                          HeaderType = "",
                                          HeaderName = "",
                                          PropertyType = returnObject.GetType().FullName,
                                          BaseClassType = returnObject.GetType().FullName,
                                          AllowAdd = true,
                                          AddColumn = true,
                                          NodeId = 1,
                                          ParentNodeId = 0
                                      }
                               };
                }

                // Type.GetType with a bare full name resolves framework types such as
                // "System.String" or "System.Int32", but not proxy-assembly types. So scalar
                // framework returns become one column and proxy classes fall through.
                if (Type.GetType(returnType) != null)
                {
                    return new List<ReturnLine>
                               {
                                  new ReturnLine
                                      {
                                          EnpointName = setup.ServiceEndpoint,
                                          MethodName = setup.MethodName,
                                          PropertyName = returnType,
                                          HeaderType = "",
                                          HeaderName = "",
                                          PropertyType = returnType,
                                          BaseClassType = returnType,
                                          AllowAdd = true,
                                          AddColumn = true,
                                          NodeId = 1,
                                          ParentNodeId = 0
                                      }
                               };
                }

                // We know that its a object that we can instantite
                returnObject = _proxyFactory.ProxyAssembly.CreateInstance(returnType);
            }
            // Start the recursive call
            BuildReturnLines(returnList, line, returnObject);

            // The list is flat and in creation order. The tree shape comes only from NodeId and
            // ParentNodeId.
            return returnList;
        }

        /// <summary>
        /// Builds the method return lines.
        /// </summary>
        /// <param name="list">The return lines list.</param>
        /// <param name="parentLine">The return line that is the parent.</param>
        /// <param name="obj">The return line that we are working with.</param>
        public void BuildReturnLines(IList<ReturnLine> list, ReturnLine parentLine, object obj)
        {
            // Properties are sorted by name so node numbering does not depend on reflection order
            // and comes out the same on every run.
            foreach (PropertyInfo prop in obj.GetType().GetProperties().OrderBy(x => x.Name))
            {
                // Only ExtensionDataObject properties are rejected, so every other property gets a
                // line before any recursion checks.
                if (!IsValidProperty(prop))
                {
                    continue;
                }
                _sequenceNumber++;
                // Only scalars (value types and string) may be chosen as output columns. Arrays
                // and classes become structural nodes.
                bool addAllowed = PropertyAllowsAdd(prop);

                int parentId = 0;
                string parentType = string.Empty;
                string headerName = string.Empty;
                // HeaderName chains the ancestor property names, and HeaderType chains the owning
                // object types. With no parent line both start empty, so the root object's
                // properties get HeaderType equal to the root type's full name and an empty
                // HeaderName.
                if (parentLine != null)
                {
                    parentId = parentLine.NodeId;
                    parentType = parentLine.HeaderType;

                    if (!string.IsNullOrEmpty(parentLine.HeaderName))
                    {
                        headerName = string.Format("{0};{1}", parentLine.HeaderName, parentLine.PropertyName);
                    }
                    else
                    {
                        headerName = parentLine.PropertyName;
                    }
                }

                // For example, root Ns.Order's property "Customer" gets HeaderType "Ns.Order".
                // Customer's property "Name" then gets HeaderType "Ns.Order;Ns.Customer" and
                // HeaderName "Customer".
                if (parentType != string.Empty)
                {
                    parentType = string.Format("{0};{1}", parentType, obj.GetType().FullName);
                }
                else
                {
                    parentType = string.Format("{0}", obj.GetType().FullName);
                }

                ReturnLine returnLine = new ReturnLine
                {
                    EnpointName = _currentService.ServiceEndpoint,
                    MethodName = _currentService.MethodName,
                    PropertyName = prop.Name,
                    HeaderType = parentType,
                    HeaderName = headerName,
                    PropertyType = prop.PropertyType.FullName,
                    BaseClassType = prop.PropertyType.FullName,
                    AllowAdd = addAllowed,
                    AddColumn = addAllowed,
                    NodeId = _sequenceNumber,
                    ParentNodeId = parentId
                };

                list.Add(returnLine);

                // The walk stops when the property's type name already appears in the HeaderType
                // chain, a substring test that stops self-referencing types. It also stops for
                // types whose names contain "xml". The line itself has already been added.
                if (returnLine.HeaderType.Contains(prop.PropertyType.FullName) || prop.PropertyType.FullName.ToLower().Contains("xml"))
                {
                    continue;
                }

                // An array property gets a second line for its element, with the next id, the
                // array line as parent, and the element type name without "[]". The element's
                // members are then walked under that second line.
                if (prop.PropertyType.IsArray)
                {
                    try
                    {
                        _sequenceNumber++;
                        string headerNameArray;
                        if (!string.IsNullOrEmpty(returnLine.HeaderName))
                        {
                            headerNameArray = string.Format("{0};{1}", returnLine.HeaderName, returnLine.PropertyName);
                        }
                        else
                        {
                            headerNameArray = returnLine.PropertyName;
                        }

                        ReturnLine returnLineArray = new ReturnLine
                        {
                            EnpointName = _currentService.ServiceEndpoint,
                            MethodName = _currentService.MethodName,
                            PropertyName = prop.Name,
                            HeaderType = returnLine.HeaderType,
                            HeaderName = headerNameArray,
                            PropertyType = prop.PropertyType.FullName.Replace("[]", string.Empty),
                            BaseClassType = prop.PropertyType.FullName.Replace("[]", string.Empty),
                            NodeId = _sequenceNumber,
                            ParentNodeId = returnLine.NodeId
                        };

                        // CreateInstance searches only the proxy assembly. For string[] or int[],
                        // the element name is not found and null comes back, so the element line
                        // becomes a selectable column instead of being walked.
                        object arrayObject = _proxyFactory.ProxyAssembly.CreateInstance(prop.PropertyType.FullName.Replace("[]", string.Empty));

                        if (arrayObject != null)
                        {
                            BuildReturnLines(list, returnLineArray, arrayObject);
                        }
                        else
                        {
                            returnLineArray.AllowAdd = true;
                            returnLineArray.AddColumn = true;
                        }
                        // The element line is added after its descendants, so the list order here
                        // differs from the id order; consumers must link nodes by id.
                        list.Add(returnLineArray);
                    }
                    catch
                    {
                    }

                    continue;
                }

                // Value types and strings stop here as leaves; only classes are walked further.
                if (!prop.PropertyType.IsClass || prop.PropertyType == typeof(string))
                {
                    continue;
                }

                // When the proxy assembly has subtypes of this class, they are recorded as choices
                // and the declared type is not walked. Its children are built later for whichever
                // type is chosen.
                if (AddReturnLineDerivedClasses(prop.PropertyType, returnLine))
                {
                    continue;
                }

                // A class without subtypes is created from the proxy assembly, which needs a
                // parameterless constructor, and its members are walked with this line as parent.
                object newFieldObject = _proxyFactory.ProxyAssembly.CreateInstance(prop.PropertyType.FullName);
                BuildReturnLines(list, returnLine, newFieldObject);
            }
        }

        /// <summary>
        /// Adds the return line derived classes.
        /// </summary>
        /// <param name="info">The field info.</param>
        /// <param name="methodLine">The method line.</param>
        /// <returns></returns>
        private bool AddReturnLineDerivedClasses(Type info, ReturnLine methodLine)
        {
            // Unlike AddLineDerivedClasses, no entry for the base type is added, only the
            // subtypes. The return value tells BuildReturnLines whether to defer the walk.
            bool isDerived = false;

            Type fieldInfo = info;
            if (info.IsArray && info.HasElementType)
            {
                fieldInfo = info.GetElementType();
            }

            // Get any derived classes available to be used instead.
            List<Type> derivedTypes = FindAllDerivedTypes(fieldInfo);

            foreach (Type di in derivedTypes)
            {
                isDerived = true;
                ReturnLineDerived methodLineDerived = new ReturnLineDerived()
                {
                    BaseClassName = di.FullName,
                    ReturnLine = methodLine
                };
                methodLine.DerivedClasses.Add(methodLineDerived);
            }

            // True exactly when at least one proper subtype was found in the proxy assembly.
            return isDerived;
        }

        #endregion

        #region Build Message

        /// <summary>
        /// Builds a web service message.
        /// </summary>
        /// <param name="service">The web service setup record to use.</param>
        /// <returns></returns>
        public bool BuildMessage(WsService service)
        {
            // Set the current Web service.
            _currentService = service;

            // Check and see whether the list of messages to send are empty.
            // If so, start building the list.
            if (_messages.Count == 0)
            {
                // Loop through the current service lines so we can try and find
                // the service that we need.
                foreach (WsServiceLine line in _currentService.ServiceLines)
                {
                    // This ensures that the current ServiceEndpointName/MethodName combo does not exists already.
                    if (!_messages.Any(x => x.ServiceEndPoint == line.ServiceEndpointName && x.MethodName == line.MethodName))
                    {
                        // Create a new message to use.
                        WebServiceMessage currentMessage = new WebServiceMessage();

                        // Set the service End Point.
                        currentMessage.ServiceEndPoint = line.ServiceEndpointName;

                        // Set the method name for this message.
                        currentMessage.MethodName = line.MethodName;

                        // Create new parameters for this message.
                        currentMessage.Parameters = new List<WebServiceMessageParameters>();

                        // Add the message paramters.
                        AddParameters(currentMessage, line);

                        // Create new message lines for this message.
                        currentMessage.MessageLines = new List<WebServiceMessageLine>();

                        // Add the new message to the collection.
                        _messages.Add(currentMessage);
                    }
                }
            }

            // Remove lines that might already exist for this message.
            foreach (WebServiceMessage message in _messages)
            {
                // Lines and parameters are cleared every time, including those made by
                // AddParameters a moment ago on the first pass. CreateCurrentMessage therefore
                // rebuilds a message's parameter objects when it finds the list empty. The set of
                // endpoint and method pairs is fixed by the first call on this instance.
                message.MessageLines.Clear();
                message.Parameters.Clear();
            }

            return true;
        }

        /// <summary>
        /// Creates the current message.
        /// </summary>
        /// <param name="mapLineTechnicalName">The map line technical name.</param>
        /// <returns></returns>
        public bool CreateCurrentMessage(string mapLineTechnicalName)
        {
            // Resetting the count makes the first CreateMessageLine after this call reuse the line
            // opened below instead of opening another.
            _count = 0;

            // Get the current line from the line name we are busy with.
            foreach (WsServiceLine currentLine in _currentService.ServiceLines.Where(line => mapLineTechnicalName == string.Format("{0}", line.TechnicalName.Replace(":", "_"))))
            {
                // A mapping name matches when it equals the line's TechnicalName with every ':'
                // turned into '_'. If several lines match, the last one wins. If none match, the
                // current line and message keep their values from the previous call.
                _currentServiceLine = currentLine;

                // Get the current web service message from the line.
                _currentMessage = _messages.First(x => x.ServiceEndPoint == currentLine.ServiceEndpointName && x.MethodName == currentLine.MethodName);

                // First throws when BuildMessage did not create a message for this endpoint and
                // method pair, so BuildMessage must run first. An empty parameter list means this
                // is the message's first use since BuildMessage cleared it.
                if (_currentMessage.Parameters.Count == 0)
                {
                    // The parameter objects are rebuilt from this service line, so a derived type
                    // chosen on the line decides the object that is created.
                    AddParameters(_currentMessage, _currentServiceLine);
                }
            }

            // Create a new message line.
            _messageLine = new WebServiceMessageLine()
            {
                LineNumber = GetNextLineNumber(),
                Properties = new List<WebServiceMessageValue>()
            };

            // Add the new message line to our existing message.
            _currentMessage.MessageLines.Add(_messageLine);

            // A new message line is always opened and becomes the target of SetProperty. Its
            // number is one above the current highest, or 0 for an empty message.
            return true;
        }

        /// <summary>
        /// Creates a new message line.
        /// </summary>
        /// <param name="lineNo">The line number.</param>
        /// <returns></returns>
        public bool CreateMessageLine(long lineNo)
        {
            if (_currentLineNo == lineNo && _count > 0)
            {
                // Create a new message line.
                _messageLine = new WebServiceMessageLine()
                {
                    LineNumber = GetNextLineNumber(),
                    Properties = new List<WebServiceMessageValue>()
                };

                // Add the new message line to our existing message.
                _currentMessage.MessageLines.Add(_messageLine);
            }

            _currentLineNo = lineNo;
            // Each new source line drops the selected property, so SetCurrentProperty must run
            // again before SetProperty.
            _currentProperty = null;
            _count++;

            return true;
        }

        /// <summary>
        /// Sets the current property to work with.
        /// </summary>
        /// <param name="parameterTechnicalName">Name of the parameter technical.</param>
        /// <param name="parameterTechnicalValue">The parameter technical value.</param>
        /// <returns></returns>
        public bool SetCurrentProperty(string parameterTechnicalName, string parameterTechnicalValue)
        {
            // Searches the current line's stored WsProperty list, which the caller attaches, for
            // the node that a mapped value addresses. The first node whose type key and name key
            // both match becomes current.
            foreach (WsProperty property in _currentServiceLine.Properties)
            {
                // For Property and Parameter lines the type key is the line's TypeName, followed
                // by ';' and the node's HeaderPropertyTypes when there are any.
                if (_currentServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Property
                    || _currentServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Parameter)
                {
                    string typeKey = string.Empty;
                    if (!string.IsNullOrEmpty(property.HeaderPropertyTypes))
                    {
                        typeKey = _currentServiceLine.TypeName + ";" + property.HeaderPropertyTypes;
                    }
                    else
                    {
                        typeKey = _currentServiceLine.TypeName;
                    }

                    // The name key is HeaderPropertyName, ';' and TechnicalName. For a top-level
                    // node on Parameter line "Ns.Order", with an empty or missing header name,
                    // this gives type key "Ns.Order" and name key ";Id" for property Id.
                    if (!(typeKey == parameterTechnicalName && (property.HeaderPropertyName + ";" + property.TechnicalName) == parameterTechnicalValue))
                    {
                        continue;
                    }

                    _currentProperty = property;
                    return true;
                }
                else
                {
                    // For Method lines the type key must equal the node's own HeaderPropertyTypes,
                    // since the root parameter type is already the first entry of that chain.
                    if (property.HeaderPropertyTypes == parameterTechnicalName && (property.HeaderPropertyName + ";" + property.TechnicalName) == parameterTechnicalValue)
                    {
                        _currentProperty = property;
                        return true;
                    }
                }
            }

            // On false the previously selected property, if any, stays selected.
            return false;
        }

        /// <summary>
        /// Clears the current property.
        /// </summary>
        /// <returns></returns>
        public bool ClearCurrentProperty()
        {
            // Clears the selection so that SetProperty cannot write to the node chosen for a
            // previous value.
            _currentProperty = null;
            return true;
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="parameterTechnicalName">Name of the parameter technical.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool SetProperty(string parameterTechnicalName, object value)
        {
            // Values are only recorded here; conversion and assignment happen in HandleSend. A
            // current property must be selected, or reading its Name fails.
            var messageValue = new WebServiceMessageValue
            {
                TechnicalName = parameterTechnicalName,
                PropertyName = _currentProperty.Name,
                Property = _currentProperty,
                ServiceLine = _currentServiceLine,
                PropertyValue = value
            };
            // Values are stored in call order, and HandleSend applies them in that order within
            // each line.
            _messageLine.Properties.Add(messageValue);
            return true;
        }

        /// <summary>
        /// Gets the next line number.
        /// </summary>
        /// <returns></returns>
        private int GetNextLineNumber()
        {
            try
            {
                return _currentMessage.MessageLines.OrderBy(x => x.LineNumber).ToList().Last().LineNumber + 1;
            }
            catch (Exception)
            {
                // An empty line list makes Last throw, and that is caught, so the first line of a
                // message is numbered 0. A null current message also ends up here.
                return 0;
            }
        }


        /// <summary>
        /// Gets the lines from the message.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private IList<WebServiceMessageLine> GetLinesFromMessage(WebServiceMessage message)
        {
            // HandleSend relies on ascending line numbers to tell when a new line starts.
            return message.MessageLines.OrderBy(x => x.LineNumber).ToList();
        }

        /// <summary>
        /// Adds the parameters.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="line">The line.</param>
        private void AddParameters(WebServiceMessage message, WsServiceLine line)
        {
            // Adds one entry per declared method parameter, in declaration order. HandleSend later
            // passes the arguments by position in that order.
            DynamicProxy proxy = GetProxy(line.ServiceEndpointName);

            foreach (ParameterInfo parameter in proxy.ProxyType.GetMethod(message.MethodName).GetParameters())
            {
                object parameterObject = null;
                // An array parameter starts as a zero-length array of its element type, and
                // elements are appended as lines arrive. An element type the proxy assembly cannot
                // create, such as string, gives a zero-length array of the declared element type.
                if (parameter.ParameterType.IsArray)
                {
                    parameterObject = ProxyFactory.ProxyAssembly.CreateInstance(parameter.ParameterType.GetElementType().FullName);
                    parameterObject = parameterObject != null ? ReturnBlankArray(parameterObject) : Array.CreateInstance(parameter.ParameterType.GetElementType(), 0);
                }
                else
                {
                    // The parameter that this service line represents is created with the line's
                    // TypeName, which may be a chosen subtype, instead of the declared type.
                    if (line.Name == parameter.Name)
                    {
                        parameterObject = ProxyFactory.ProxyAssembly.CreateInstance(line.TypeName);
                    }
                    else if (line.ServiceLineType == WsServiceLine.ServiceLineTypes.Method)
                    {
                        // For a Method line the object type is taken from the first entry of the
                        // type chain of the first node that belongs to this parameter. When no
                        // node does, the object stays null.
                        string fieldType = GetPropertyFromParameter(line, parameter.Name);
                        if (fieldType != string.Empty)
                        {
                            parameterObject = ProxyFactory.ProxyAssembly.CreateInstance(fieldType);
                        }
                    }
                    else
                    {
                        // For other parameters the declared type is created. Types outside the
                        // proxy assembly, such as string or int, give null, which HandleSend takes
                        // to mean a scalar argument set straight from the value.
                        parameterObject = ProxyFactory.ProxyAssembly.CreateInstance(parameter.ParameterType.FullName);
                    }
                }
                message.Parameters.Add(new WebServiceMessageParameters
                {
                    ParameterName = parameter.Name,
                    ParameterObject = parameterObject
                });
            }
        }

        /// <summary>
        /// Handles web service message sending.
        /// </summary>
        /// <returns></returns>
        public bool HandleSend(bool useCredentials, string domain, string userName, string password)
        {
            // Let us send all the stored messages.
            foreach (WebServiceMessage message in _messages)
            {
                // Line number 0 counts as already seen, so the first line, numbered 0, is not
                // flagged as new. Each later line raises isNewField for its first value only.
                int lineNo = 0;
                bool isNewField = false;

                // Handle message lines.
                try
                {
                    // Lets loop through all the message lines.
                    foreach (WebServiceMessageLine messageLine in GetLinesFromMessage(message))
                    {
                        // The new-line flag tells the array branches to append a fresh element
                        // before setting that line's values.
                        if (messageLine.LineNumber != lineNo)
                        {
                            lineNo = messageLine.LineNumber;
                            isNewField = true;
                        }
                        // Handel message values
                        foreach (WebServiceMessageValue messageValue in messageLine.Properties)
                        {
                            // See if we already have an instance of the object. If not create a new one.
                            WebServiceMessageParameters wsParam = GetParameter(message, messageValue.Property.ParameterName);

                            // Get the curernt web service method to use.
                            ParameterInfo wsMethodParameter = GetProxy(message.ServiceEndPoint).ProxyType.GetMethod(message.MethodName).GetParameters().First(x => x.Name == wsParam.ParameterName);

                            // Check to see whether this is a new object, or an existing object that we need to append to.
                            if (wsParam.ParameterObject == null)
                            {
                                // A null parameter object means the argument is a scalar. The
                                // value is converted and becomes the whole argument. Nullable
                                // enums are unwrapped so their text can be parsed.
                                Type isEnum = Nullable.GetUnderlyingType(wsMethodParameter.ParameterType);
                                if (wsMethodParameter.ParameterType.IsEnum)
                                {
                                    isEnum = wsMethodParameter.ParameterType;
                                }


                                // If data Type is a Not an Enum, just add it.
                                // Otherwise, we need to do some conversion because they do not like strings values of there Enums
                                if (isEnum != null && isEnum.IsEnum)
                                {
                                    // Enum.Parse accepts either a member name or a numeric string,
                                    // such as "Red" or "0".
                                    object newVal = Enum.Parse(isEnum, messageValue.PropertyValue.ToString());
                                    wsParam.ParameterObject = newVal;
                                }
                                else
                                {
                                    try
                                    {
                                        // The conversion is chosen by the declared type's simple
                                        // name; see CheckColumnType.
                                        wsParam.ParameterObject = CheckColumnType(wsMethodParameter.ParameterType.Name, messageValue.PropertyValue);
                                    }
                                    catch (Exception innerException)
                                    {
                                        // A conversion failure is reported with the value, target
                                        // type and parameter name, and that stops HandleSend.
                                        throw new DynamicAssemblyException(string.Format("Failed to convert ({0}) to ({1}) for value {2} : ", messageValue.PropertyValue, wsMethodParameter.ParameterType.Name, wsMethodParameter.Name) + innerException.Message);
                                    }
                                }
                            }

                            else
                            {
                                // If data Type is a Not an Enum, just add it.
                                // Otherwise, we need to do some conversion because they do not like strings values of there Enums
                                if (wsMethodParameter.ParameterType.IsEnum)
                                {
                                    // A scalar enum argument that already has a value is replaced
                                    // by the newly parsed one.
                                    object newVal = Enum.Parse(wsMethodParameter.ParameterType, messageValue.PropertyValue.ToString());
                                    wsParam.ParameterObject = newVal;
                                }
                                else if (wsParam.ParameterObject.GetType().FullName == messageValue.TechnicalName)
                                {
                                    // A TechnicalName equal to the parameter object's type name
                                    // means the value addresses a direct property of the argument
                                    // itself, for example "Ns.Order[]" for an Order[] argument.
                                    // For an array argument the value goes to the last element.
                                    if (wsParam.ParameterObject.GetType().IsArray)
                                    {
                                        // At the first value of each new line, a new element is
                                        // created and the array is replaced by a copy one longer,
                                        // so each source line fills its own element.
                                        if (isNewField)
                                        {
                                            // Create a new element object
                                            object newObj = _proxyFactory.ProxyAssembly.CreateInstance(wsParam.ParameterObject.GetType().GetElementType().FullName);

                                            // Add the new object to the current paramater list.
                                            wsParam.ParameterObject = AddToArray(wsParam.ParameterObject.GetType().GetElementType(), newObj, (object[]) wsParam.ParameterObject);
                                        }

                                        // Now that we are sure that the entry exists, we can start adding values.
                                        object newObject = ((Array) wsParam.ParameterObject).GetValue(((Array)wsParam.ParameterObject).Length - 1);
                                        // This assignment goes through InvokeMember without
                                        // CheckColumnType, so the value must already suit the
                                        // property type.
                                        newObject.GetType().InvokeMember(messageValue.PropertyName, BindingFlags.SetProperty, null, newObject, new[] {messageValue.PropertyValue});
                                    }
                                    else
                                    {
                                        // For a single object, enums and nullable enums are
                                        // parsed, nullable values are converted to the inner type,
                                        // and everything else goes through CheckColumnType on the
                                        // property's simple type name.
                                        PropertyInfo prop = wsParam.ParameterObject.GetType().GetProperty(messageValue.PropertyName);

                                        if (prop.PropertyType.IsEnum)
                                        {
                                            object newVal = Enum.Parse(prop.PropertyType, messageValue.PropertyValue.ToString());
                                            prop.SetValue(wsParam.ParameterObject, Enum.ToObject(prop.PropertyType, newVal), null);
                                        }
                                        else
                                        {
                                            Type t = Nullable.GetUnderlyingType(prop.PropertyType);
                                            if (t != null)
                                            {
                                                if (t.IsEnum)
                                                {
                                                    object newVal = Enum.Parse(t, messageValue.PropertyValue.ToString());
                                                    prop.SetValue(wsParam.ParameterObject, Enum.ToObject(t, newVal), null);
                                                }
                                                else
                                                {
                                                    prop.SetValue(wsParam.ParameterObject, CheckColumnType(t.Name, messageValue.PropertyValue), null);
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    prop.SetValue(wsParam.ParameterObject, CheckColumnType(prop.PropertyType.Name, messageValue.PropertyValue), null);
                                                }
                                                catch (Exception innerException)
                                                {
                                                    throw new DynamicAssemblyException(string.Format("Failed to convert ({0}) to ({1}) for value {2} : ", messageValue.PropertyValue, prop.PropertyType.Name, prop.Name) + innerException.Message);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise the value belongs to a nested object. The path to
                                    // it is walked, or built, by GetPropertyFromParameter,
                                    // starting at chain index 1.
                                    object objectField;
                                    if (wsParam.ParameterObject.GetType().IsArray)
                                    {
                                        if (((Array) wsParam.ParameterObject).Length == 0)
                                        {
                                            // Create a new element object
                                            object newObj = _proxyFactory.ProxyAssembly.CreateInstance(wsParam.ParameterObject.GetType().GetElementType().FullName);

                                            // Add the new object to the current paramater list.
                                            wsParam.ParameterObject = AddToArray(wsParam.ParameterObject.GetType().GetElementType(), newObj, (object[])wsParam.ParameterObject);
                                        }

                                        // Get the array value.
                                        objectField = ((Array)wsParam.ParameterObject).GetValue(((Array)wsParam.ParameterObject).Length - 1);

                                        // See if this field needs to be added..
                                        objectField = GetPropertyFromParameter(isNewField, objectField, messageValue.Property, 1);
                                    }
                                    else
                                    {
                                        // Must tell whether to crate a new field. 
                                        // Only create the field once.
                                        objectField = GetPropertyFromParameter(isNewField, wsParam.ParameterObject, messageValue.Property, 1);
                                    }
                                    // A null target means the path could not be resolved, and the
                                    // value is skipped without an error.
                                    if (objectField != null)
                                    {
                                        // The target property is looked up by the mapped property
                                        // name on the resolved object; the conversion rules match
                                        // the direct-property branch above.
                                        PropertyInfo prop = objectField.GetType().GetProperty(messageValue.PropertyName);
                                        try
                                        {
                                            if (prop.PropertyType.IsEnum)
                                            {
                                                object newVal = Enum.Parse(prop.PropertyType, messageValue.PropertyValue.ToString());
                                                prop.SetValue(objectField, Enum.ToObject(prop.PropertyType, newVal), null);
                                            }
                                            else
                                            {
                                                Type t = Nullable.GetUnderlyingType(prop.PropertyType);
                                                if (t != null)
                                                {
                                                    if (t.IsEnum)
                                                    {
                                                        object newVal = Enum.Parse(t, messageValue.PropertyValue.ToString());
                                                        prop.SetValue(objectField, Enum.ToObject(t, newVal), null);
                                                    }
                                                    else
                                                    {
                                                        prop.SetValue(objectField, CheckColumnType(t.Name, messageValue.PropertyValue), null);
                                                    }
                                                }
                                                else
                                                {
                                                    prop.SetValue(objectField, CheckColumnType(prop.PropertyType.Name, messageValue.PropertyValue), null);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any conversion or assignment failure is reported
                                            // with the value, type and property name.
                                            throw new DynamicAssemblyException(string.Format("Failed to convert ({0}) to ({1}) for value {2} : ", messageValue.PropertyValue, prop.PropertyType.Name, prop.Name) + ex.Message);
                                        }
                                    }
                                }
                            }
                            // Only the first value of a line may create array elements. Later
                            // values on the same line fill the same element.
                            isNewField = false;
                        }
                        // After we have looped through the field, we can reset the newFild bool. 
                        // it will be reset again, once we are done with the line.
                        isNewField = false;
                    }
                }
                catch (Exception ex)
                {
                    // The first failure while filling a message stops HandleSend; messages already
                    // sent stay sent, and later ones are not sent. The inner message is added to
                    // the error text.
                    string message2 = ex.Message;

                    if (ex.InnerException != null)
                    {
                        message2 = message2 + " " + ex.InnerException.Message;
                    }

                    throw new DynamicAssemblyException(message2);
                }

                // Send the message
                var parameters = new List<object>();

                // Parameters that no value touched are passed as null, so only mapped arguments
                // carry objects.
                foreach (WebServiceMessageParameters param in message.Parameters)
                {
                    if (param.IsUsed)
                    {
                        parameters.Add(param.ParameterObject);
                    }
                    else
                    {
                        parameters.Add(null);
                    }
                }

                DynamicProxy proxy = GetProxy(message.ServiceEndPoint);
                // When requested, the Windows domain, user name and password given to this call
                // are set on the proxy's ClientCredentials before the call.
                if (useCredentials)
                {
                    // Setup the credentials.
                    var credentials = (ClientCredentials)proxy.GetProperty("ClientCredentials");
                    credentials.Windows.ClientCredential.Domain = domain;
                    credentials.Windows.ClientCredential.UserName = userName;
                    credentials.Windows.ClientCredential.Password = password;
                }

                // Before each call the factory's bindings get large buffer, message-size and
                // reader-quota limits. NetTcp bindings also get one-hour open, close, send and
                // receive timeouts.
                try
                {
                    // Loop through the bindings and set some important properties
                    foreach (Binding binding in _proxyFactory.Bindings)
                    {
                        // Only do something if the binding is a basic http binding.
                        if (binding is BasicHttpBinding)
                        {
                            // Set the buffers to their max value.
                            (binding as BasicHttpBinding).MaxBufferSize = int.MaxValue;
                            (binding as BasicHttpBinding).MaxReceivedMessageSize = 2147483647;
                            BasicHttpBinding basicBinding = binding as BasicHttpBinding;
                            basicBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                            basicBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                        }
                        if (binding is NetTcpBinding)
                        {
                            // Set the buffers to their max value.
                            (binding as NetTcpBinding).MaxBufferSize = int.MaxValue;
                            (binding as NetTcpBinding).MaxReceivedMessageSize = 2147483647;

                            NetTcpBinding tcpBinding = binding as NetTcpBinding;
                            tcpBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                            tcpBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                            tcpBinding.CloseTimeout = new TimeSpan(1, 0, 0);
                            tcpBinding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                            tcpBinding.OpenTimeout = new TimeSpan(1, 0, 0);
                            tcpBinding.SendTimeout = new TimeSpan(1, 0, 0);
                        }
                    }

                    // Use the object to invoke the method dynamically.
                    proxy.CallMethod(message.MethodName, parameters.ToArray());
                }
                catch (Exception ex)
                {
                    // A call failure is rewrapped with its inner message on a new line. Only text
                    // is carried, not the original exception object.
                    string message3 = ex.Message;
                    if (ex.InnerException != null)
                    {
                        message3 = message3 + Environment.NewLine + ex.InnerException.Message;
                    }

                    throw new DynamicAssemblyException(message3);
                }
            }

            // True means every message was filled and sent. The messages stay in _messages for the
            // next BuildMessage to clear.
            return true;
        }

        /// <summary>
        /// Checks the col type.
        /// </summary>
        /// <param name="memberType">Type of the member.</param>
        /// <param name="objectValue">The object value.</param>
        /// <returns></returns>
        private object CheckColumnType(string memberType, object objectValue)
        {
            // Converts a value by the target's simple CLR type name. Decimal converts the object
            // directly; most other numeric types parse its ToString text with the current culture.
            // A null value makes ToString fail, though Convert.ToDecimal(null) gives 0.
            if (memberType == "Decimal")
            {
                return Convert.ToDecimal(objectValue);
            }

            if (memberType == "String")
            {
                return objectValue.ToString();
            }

            // A Nullable`1 name gives the value's text. Callers unwrap nullable types first and
            // pass the inner name.
            if (memberType == "Nullable`1")
            {
                return objectValue.ToString();
            }

            if (memberType == "DateTime")
            {
                return Convert.ToDateTime(objectValue.ToString());
            }
            // Boolean first tries Convert.ToBoolean, which takes "True"/"false" or numeric values,
            // then an integer parse, so "1" gives true. If both fail, the branch falls through,
            // and the value comes back as its text.
            if (memberType == "Boolean")
            {
                try
                {
                    return Convert.ToBoolean(objectValue);
                }
                catch
                {
                    // ignored
                }

                try
                {
                    return Convert.ToBoolean(Convert.ToInt32(objectValue));
                }
                catch
                {
                }
            }
            if (memberType == "UInt16")
            {
                return Convert.ToUInt16(objectValue.ToString());
            }

            if (memberType == "Int16")
            {
                return Convert.ToInt16(objectValue.ToString());
            }

            if (memberType == "UInt32")
            {
                return Convert.ToUInt32(objectValue.ToString());
            }

            if (memberType == "Int32")
            {
                return Convert.ToInt32(objectValue.ToString());
            }

            if (memberType == "Int64")
            {
                return Convert.ToInt64(objectValue.ToString());
            }

            if (memberType == "UInt64")
            {
                return Convert.ToUInt64(objectValue.ToString());
            }

            if (memberType == "SByte")
            {
                return Convert.ToSByte(objectValue.ToString());
            }

            if (memberType == "Byte")
            {
                return Convert.ToByte(objectValue.ToString());
            }

            if (memberType == "Char")
            {
                return Convert.ToChar(objectValue.ToString());
            }

            if (memberType == "Single")
            {
                return Convert.ToSingle(objectValue.ToString());
            }

            if (memberType == "Double")
            {
                return Convert.ToDouble(objectValue.ToString());
            }

            // Any unlisted type name, such as Guid, gives the value's text. The later SetValue
            // then succeeds only for string targets.
            return objectValue.ToString();
        }

        /// <summary>
        /// Gets the type of the property from parameter.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        private string GetPropertyFromParameter(WsServiceLine line, string parameterName)
        {
            // Returns the first chain entry of the first node that belongs to the named parameter,
            // which is the parameter's own type for Method-line chains. An empty string comes back
            // when no node belongs to it.
            foreach (WsProperty p in line.Properties)
            {
                // String.Split always returns at least one element, so the length test always
                // passes, and only the parameter name decides the match. For example,
                // "Ns.Order;Ns.Address" gives "Ns.Order".
                if (p.ParameterName == parameterName && p.HeaderPropertyTypes.Split(';').Length > 0)
                {
                    return p.HeaderPropertyTypes.Split(';')[0];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the type of the property from parameter.
        /// </summary>
        /// <param name="createnew">if set to <c>true</c> [createnew].</param>
        /// <param name="field">The field.</param>
        /// <param name="property">The property.</param>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        private object GetPropertyFromParameter(bool createnew, object field, WsProperty property, int i)
        {
            // Walks down from an argument object along the node's header chains, creating missing
            // objects or arrays on the way, and returns the object that owns the target property.
            // Each line type indexes its chains in its own way, as the three branches below show.
            if (property.WsServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Method)
            {
                // In Method chains, types[i] pairs with names[i + 1], because the name chain
                // repeats the parameter name at its start. For "Street" with types
                // "Ns.Order;Ns.Address", names "order;order;Address" and i = 1, the step is the
                // Address property of type Ns.Address.
                string[] fields = property.HeaderPropertyTypes.Split(';');
                string[] names = property.HeaderPropertyName.Split(';');

                // The name chain must reach index i + 1. Otherwise the node cannot be placed, and
                // the error names the node and the line.
                if (names.Length - 1 < i + 1)
                {
                    throw new DynamicAssemblyException(string.Format("Property : ({0}) on line: ({1}) could not be found.", property.DisplayName, property.WsServiceLine.TechnicalName.Replace(":", " - ")));
                }

                // The property on the current object is picked by type and name, or by a
                // derived-type match; see GetPropertyName.
                string currentName = GetPropertyName(field, fields[i], names[i + 1]);
                object fieldValue = field.GetType().GetProperty(currentName).GetValue(field, null);

                // This is the last element on the list
                if (fields.Length == i + 1)
                {
                    // At the last chain step a missing value is created. An array property gets a
                    // one-element array holding the new object, and that new object is returned as
                    // the target.
                    if (fieldValue == null)
                    {
                        if (field.GetType().GetProperty(currentName).PropertyType.IsArray)
                        {
                            object newObj = ProxyFactory.ProxyAssembly.CreateInstance(fields[i].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { ReturnArray(newObj) });
                            return newObj;
                        }

                        object newObj2 = ProxyFactory.ProxyAssembly.CreateInstance(fields[i]);
                        field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { newObj2 });
                        return newObj2;
                    }

                    if (fieldValue.GetType().IsArray)
                    {
                        return ((Array)fieldValue).GetValue(((Array)fieldValue).Length - 1);
                    }

                    return fieldValue;
                }
                // Before the last step, a missing intermediate object is created and assigned, and
                // the walk goes on one level deeper with i + 1.
                object fieldValueNew = field.GetType().GetProperty(currentName).GetValue(field, null);

                if (fieldValueNew == null)
                {
                    if (field.GetType().GetProperty(currentName).PropertyType.IsArray)
                    {
                        fieldValueNew = ProxyFactory.ProxyAssembly.CreateInstance(fields[i].Replace("[]", string.Empty));
                        field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { ReturnArray(fieldValueNew) });
                        return GetPropertyFromParameter(createnew, fieldValueNew, property, i + 1);
                    }

                    fieldValueNew = ProxyFactory.ProxyAssembly.CreateInstance(fields[i].Replace("[]", string.Empty));
                    field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { fieldValueNew });
                    return GetPropertyFromParameter(false, fieldValueNew, property, i + 1);
                }

                if (fieldValueNew.GetType().IsArray)
                {
                    object arrayFieldValueNew = ((Array)fieldValue).GetValue(((Array)fieldValue).Length - 1);

                    return GetPropertyFromParameter(false, arrayFieldValueNew, property, i + 1);
                }

                return GetPropertyFromParameter(false, fieldValueNew, property, i + 1);

            }
            // In Parameter chains the root is the line's type, so types[i - 1] pairs with names[i
            // - 1]. For "Street" with types "Ns.Address", names "Address" and i = 1, the step is
            // Address, which is also the last.
            if (property.WsServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Parameter)
            {
                string[] fields = property.HeaderPropertyTypes.Split(';');
                string[] names = property.HeaderPropertyName.Split(';');

                // The name chain must reach index i - 1; otherwise the node cannot be placed.
                if (names.Length - 1 < i - 1)
                {
                    throw new DynamicAssemblyException(string.Format("Property : ({0}) on line: ({1}) could not be found.", property.DisplayName, property.WsServiceLine.TechnicalName.Replace(":", " - ")));
                }

                string currentName = GetPropertyName(field, fields[i - 1], names[i - 1]);

                // When no property on the current object fits the step, null is returned, and
                // HandleSend skips the value.
                if (string.IsNullOrEmpty(currentName))
                {
                    return null;
                }

                object fieldValue = field.GetType().GetProperty(currentName).GetValue(field, null);

                // This is the last element on the list
                if (fields.Length == i)
                {
                    // At the last step a missing value is created, the same way as in the Method
                    // branch.
                    if (fieldValue == null)
                    {
                        if (field.GetType().GetProperty(currentName).PropertyType.IsArray)
                        {
                            object newObj = ProxyFactory.ProxyAssembly.CreateInstance(fields[i - 1].Replace("[]", string.Empty));
                            field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { ReturnArray(newObj) });
                            return newObj;
                        }

                        object newObj2 = ProxyFactory.ProxyAssembly.CreateInstance(fields[i - 1]);
                        field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { newObj2 });
                        return newObj2;
                    }

                    if (fieldValue.GetType().IsArray)
                    {
                        return ((Array)fieldValue).GetValue(((Array)fieldValue).Length - 1);
                    }

                    return fieldValue;
                }
                // Before the last step, missing objects or arrays are created and the walk
                // continues with i + 1.
                object fieldValueNew = field.GetType().GetProperty(currentName).GetValue(field, null);

                if (fieldValueNew == null)
                {
                    if (field.GetType().GetProperty(currentName).PropertyType.IsArray)
                    {
                        fieldValueNew = ProxyFactory.ProxyAssembly.CreateInstance(fields[i - 1].Replace("[]", string.Empty));
                        field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { ReturnArray(fieldValueNew) });
                        return GetPropertyFromParameter(createnew, fieldValueNew, property, i + 1);
                    }

                    fieldValueNew = ProxyFactory.ProxyAssembly.CreateInstance(fields[i - 1].Replace("[]", string.Empty));
                    field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { fieldValueNew });
                    return GetPropertyFromParameter(createnew, fieldValueNew, property, i + 1);
                }

                if (fieldValueNew.GetType().IsArray)
                {
                    object arrayFieldValueNew = ((Array)fieldValue).GetValue(((Array)fieldValue).Length - 1);

                    return GetPropertyFromParameter(createnew, arrayFieldValueNew, property, i + 1);
                }

                return GetPropertyFromParameter(createnew, fieldValueNew, property, i + 1);
            }
            // In Property chains the full path is the line's HeaderProperty chain, then the line's
            // TypeName, then the node's own HeaderPropertyTypes. Only types are matched, through
            // GetPropertyName, and not names.
            if (property.WsServiceLine.ServiceLineType == WsServiceLine.ServiceLineTypes.Property)
            {
                // An empty HeaderProperty splits into one empty entry, and that case is treated as
                // no entries.
                string[] fields = property.WsServiceLine.HeaderProperty.Split(';');

                if (string.IsNullOrEmpty(fields[0]))
                {
                    fields = new string[0];
                }

                string[] propertyFields = property.HeaderPropertyTypes.Split(';');

                if (string.IsNullOrEmpty(propertyFields[0]))
                {
                    propertyFields = new string[0];
                }

                // For example, Property line "Ns.OrderLine[]" with no header chain and a node with
                // no own chain gives the path ["Ns.OrderLine[]"]. With i = 1 the argument's
                // OrderLine[] property is the last step.
                string[] propertyFieldsArray = new string[fields.Length + propertyFields.Length + 1];
                int j = 0;
                for (int x = 0; x < fields.Length; x++)
                {
                    propertyFieldsArray[x] = fields[x];
                    j++;
                }

                // The line's own type always sits between the inherited chain and the node's
                // chain.
                propertyFieldsArray[j] = property.WsServiceLine.TypeName;

                for (int x = 0; x < propertyFields.Length; x++)
                {
                    if (!string.IsNullOrEmpty(propertyFields[0]))
                    {
                        propertyFieldsArray[x + fields.Length + 1] = propertyFields[x];
                    }
                }

                // The combined path must reach index i - 1; otherwise the node cannot be placed.
                if (propertyFieldsArray.Length - 1 < i - 1)
                {
                    throw new DynamicAssemblyException(string.Format("Property : ({0}) on line: ({1}) could not be found.", property.DisplayName, property.WsServiceLine.TechnicalName.Replace(":", " - ")));
                }

                string currentName = GetPropertyName(field, propertyFieldsArray[i - 1]);
                object fieldValue = field.GetType().GetProperty(currentName).GetValue(field, null);

                // This is the last element on the list
                if (propertyFieldsArray.Length == i)
                {
                    // At the last step, when the array is missing or a new field is requested for
                    // a new line, a new element is appended and returned. Each source line of a
                    // Property mapping therefore fills its own element.
                    if (fieldValue == null || createnew)
                    {
                        if (field.GetType().GetProperty(currentName).PropertyType.IsArray)
                        {
                            object newObj = ProxyFactory.ProxyAssembly.CreateInstance(propertyFieldsArray[i - 1].Replace("[]", string.Empty));
                            // AddToArray copies the current elements, or none when the property is
                            // null, and appends the new one. The result is assigned back because
                            // arrays cannot grow in place.
                            field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { AddToArray(newObj.GetType(), newObj, (object[])field.GetType().GetProperty(currentName).GetValue(field, null)) });
                            return newObj;
                        }
                    }
                    else
                    {
                        // Otherwise values land in the last existing element, so one source line's
                        // values all fill the same element.
                        if (fieldValue.GetType().IsArray)
                        {
                            return ((Array)fieldValue).GetValue(((Array)fieldValue).Length - 1);
                        }
                    }

                    // A missing non-array object at the last step is created and returned. An
                    // existing one is returned as it is.
                    if (field.GetType().GetProperty(currentName).GetValue(field, null) == null)
                    {
                        object newObj = ProxyFactory.ProxyAssembly.CreateInstance(propertyFieldsArray[i - 1]);
                        field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { newObj });
                        return newObj;
                    }

                    return field.GetType().GetProperty(currentName).GetValue(field, null);
                }
                // Before the last step, a missing intermediate is created; for arrays it is
                // appended as a new element.
                object fieldValueNew = field.GetType().GetProperty(currentName).GetValue(field, null);

                if (fieldValueNew == null)
                {
                    if (field.GetType().GetProperty(currentName).PropertyType.IsArray)
                    {
                        fieldValueNew = ProxyFactory.ProxyAssembly.CreateInstance(propertyFieldsArray[i - 1].Replace("[]", string.Empty));
                        field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { AddToArray(fieldValueNew.GetType(), fieldValueNew, (object[])field.GetType().GetProperty(currentName).GetValue(field, null)) });
                        return GetPropertyFromParameter(createnew, fieldValueNew, property, i + 1);
                    }

                    fieldValueNew = ProxyFactory.ProxyAssembly.CreateInstance(propertyFieldsArray[i - 1].Replace("[]", string.Empty));
                    field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { fieldValueNew });
                    return GetPropertyFromParameter(false, fieldValueNew, property, i + 1);
                }

                if (fieldValueNew.GetType().IsArray)
                {
                    // When a new field is requested, an intermediate array also gets a fresh
                    // element, and the walk continues inside it.
                    if (createnew)
                    {
                        fieldValueNew = ProxyFactory.ProxyAssembly.CreateInstance(propertyFieldsArray[i - 1].Replace("[]", string.Empty));
                        field.GetType().InvokeMember(currentName, BindingFlags.SetProperty, null, field, new object[] { AddToArray(fieldValueNew.GetType(), fieldValueNew, (object[])field.GetType().GetProperty(currentName).GetValue(field, null)) });
                        return GetPropertyFromParameter(createnew, fieldValueNew, property, i + 1);
                    }

                    object obj = ((Array)fieldValue).GetValue(((Array)fieldValue).Length - 1);

                    return GetPropertyFromParameter(createnew, obj, property, i + 1);
                }

                return GetPropertyFromParameter(createnew, fieldValueNew, property, i + 1);
            }

            // A line type outside the three handled kinds gives null, and the value is skipped.
            return null;
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private WebServiceMessageParameters GetParameter(WebServiceMessage message, string name)
        {
            // Matches by parameter name. Every lookup marks the parameter used, which is what
            // makes HandleSend pass its object instead of null.
            foreach (WebServiceMessageParameters param in message.Parameters)
            {
                if (param.ParameterName == name)
                {
                    param.IsUsed = true;
                    return param;
                }
            }

            // Null when the method has no parameter of that name.
            return null;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="propertyType">Type of the property.</param>
        /// <returns></returns>
        private string GetPropertyName(object field, string propertyType)
        {
            // Returns the first property whose type has the given full name or is a base of the
            // named proxy type. An empty string means no property fits.
            foreach (PropertyInfo prop in field.GetType().GetProperties())
            {
                if (prop.PropertyType.FullName == propertyType || IsDerivedFromType(prop.PropertyType, propertyType))
                {
                    return prop.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="propertyType">Type of the property.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        private string GetPropertyName(object field, string propertyType, string propertyName)
        {
            foreach (PropertyInfo prop in field.GetType().GetProperties())
            {
                // A property with the exact type must also have the exact name. A derived-type
                // match ignores the name, so the first property whose type is a base of the named
                // type wins.
                if ((prop.PropertyType.FullName == propertyType && prop.Name == propertyName) || IsDerivedFromType(prop.PropertyType, propertyType))
                {
                    return prop.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the specified proxy.
        /// </summary>
        /// <param name="serviceEnpointName">Name of the service Enpoint.</param>
        /// <returns></returns>
        private DynamicProxy GetProxy(string serviceEnpointName)
        {
            // The search compares the proxy type's simple name with the given name, and the first
            // match is used.
            DynamicProxy proxyObject = null;
            foreach (DynamicProxy proxy in _proxies)
            {
                if (proxy.ProxyType.Name == serviceEnpointName)
                {
                    proxyObject = proxy;
                    break;
                }
            }

            // On a miss, the factory creates a proxy for the name and it is cached for later
            // calls.
            if (proxyObject == null)
            {
                // create a new proxy object.
                proxyObject = ProxyFactory.CreateProxy(serviceEnpointName);
                _proxies.Add(proxyObject);
            }

            return proxyObject;
        }

        /// <summary>
        /// Adds to array.
        /// </summary>
        /// <param name="t">The t.</param>
        /// <param name="newObj">The new object.</param>
        /// <param name="o">The object array to add to.</param>
        /// <returns></returns>
        private static Array AddToArray(Type t, object newObj, object[] o)
        {
            // Builds a List<t> by reflection, copies the existing elements, appends the new object
            // and returns ToArray, which gives a new array typed t[]. For example, [a, b] plus c
            // gives a new three-element array. A null array acts as empty.
            object list = Activator.CreateInstance(typeof(List<>).MakeGenericType(t));
            MethodInfo mi = list.GetType().GetMethod("Add");

            // Callers cast arrays to object[], which works only for arrays of reference types,
            // through array covariance.
            if (o != null)
            {
                foreach (object x in o)
                {
                    mi.Invoke(list, new object[] { x });
                }
            }

            mi.Invoke(list, new[] { newObj });

            // The caller must store the returned array, because the array passed in is not
            // changed.
            return (Array)list.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, list, null);
        }

        /// <summary>
        /// Returns the array.
        /// </summary>
        /// <param name="t">The t.</param>
        /// <param name="o">The object array to add to..</param>
        /// <returns></returns>
        private static Array ReturnArray(Type t, object[] o)
        {
            object list = Activator.CreateInstance(typeof(List<>).MakeGenericType(t));
            MethodInfo mi = list.GetType().GetMethod("Add");

            foreach (object x in o)
            {
                mi.Invoke(list, new object[] { x });
            }

            return (Array)list.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, list, null);
        }

        /// <summary>
        /// Returns the array.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        private static Array ReturnArray(object o)
        {
            // Gives a one-element array typed with the object's runtime type. For a Ns.Address
            // instance that is Ns.Address[] holding it, and it can be assigned to an Address[]
            // property or, through covariance, a base-type array property.
            object list = Activator.CreateInstance(typeof(List<>).MakeGenericType(o.GetType()));
            MethodInfo mi = list.GetType().GetMethod("Add");

            mi.Invoke(list, new object[] { o });

            return (Array)list.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, list, null);
        }

        /// <summary>
        /// Returns the array.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        private static Array ReturnBlankArray(object o)
        {
            // Gives a zero-length array typed with the object's runtime type. AddParameters uses
            // it as the empty start of an array argument.
            object list = Activator.CreateInstance(typeof(List<>).MakeGenericType(o.GetType()));
            list.GetType().GetMethod("Add");
            return (Array)list.GetType().InvokeMember("ToArray", BindingFlags.InvokeMethod, null, list, null);
        }

        /// <summary>
        /// Finds all derived types.
        /// </summary>
        /// <param name="myType">My type.</param>
        /// <returns></returns>
        private List<Type> FindAllDerivedTypes(Type myType)
        {
            // Every proxy-assembly type assignable to myType, except myType itself, counts. That
            // includes subclasses at any depth and, for an interface, its implementers.
            return AssemblyTypes.Where(t => t != myType && myType.IsAssignableFrom(t)).ToList();
        }

        /// <summary>
        /// Determines whether [is derived from type] [the specified property type].
        /// </summary>
        /// <param name="propertyType">Type of the property.</param>
        /// <param name="typeToCheckFor">The type to check for.</param>
        private bool IsDerivedFromType(Type propertyType, string typeToCheckFor)
        {
            // Decides whether a type name from the proxy assembly is a proper subtype of the
            // property's type, comparing element types for arrays.
            Type fieldInfo = propertyType;
            string typeToCheck = string.Empty;

            if (propertyType.IsArray)
            {
                // An array property only matches a name that carries "[]". For example, property
                // Ns.Animal[] with "Ns.Dog[]" compares Ns.Dog against Ns.Animal.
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
                    fieldInfo = propertyType.GetElementType();
                }
            }

            if (string.IsNullOrEmpty(typeToCheck))
            {
                typeToCheck = typeToCheckFor;
            }

            // The lookup uses the assembly's type list, which holds no array types. So a non-array
            // property compared with an array name never matches.
            List<Type> derivedTypes = AssemblyTypes.Where(x => x.FullName == typeToCheck).ToList();

            foreach (Type di in derivedTypes)
            {
                // The type itself is excluded, so identical types give false; callers test exact
                // equality separately.
                if (di != fieldInfo)
                {
                    if (fieldInfo.IsAssignableFrom(di))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Executes a method by name
        /// </summary>
        /// <param name="lcMethod">Name of the method</param>
        /// <param name="parameters">object array of parameters</param>
        public Object Invoke(string lcMethod, object[] parameters)
        {
            // Calls a method of this helper by name through reflection, so a remote caller can
            // reach it with a name and an argument array. Overloads are resolved from the runtime
            // types of the arguments.
            return GetType().InvokeMember(lcMethod, BindingFlags.InvokeMethod, null, this, parameters);
        }

        #region New Datasource functions

        /// <summary>
        /// Lists methods that can act as a data source. It reflects on ProxyType, not ObjectType,
        /// and skips special names, void returns, XmlElement returns and object's inherited
        /// methods. Methods with parameters are kept, and callers can list those with
        /// GetMethodParameters.
        /// </summary>
        public IList<WebServiceMethod> GetWebServiceMethods()
        {
            IList<WebServiceMethod> _methods = new List<WebServiceMethod>();
            foreach (ServiceEndpoint endpoint in ProxyFactory.Endpoints)
            {
                DynamicProxy proxy = GetProxy(endpoint.Contract.Name);

                // get the proxy and loop through the methods
                // create lines for each of these.
                foreach (MethodInfo local in proxy.ProxyType.GetMethods())
                {
                    // Void and XmlElement returns are dropped before any other test, because they
                    // give no result to turn into a table.
                    if (local.IsSpecialName || local.ReturnType == typeof(void) || local.ReturnType == typeof(XmlElement))
                    {
                        continue;
                    }

                    // As in the destination list, non-final methods keep their raw return type,
                    // while final methods have Nullable returns unwrapped below.
                    if (!local.IsFinal)
                    {
                        // Not Final, Then its an object
                        if (local.Name == "GetType" || local.Name == "DisplayInitializationUI" || local.Name == "ToString" || local.Name == "Equals" || local.Name == "GetHashCode")
                        {
                            continue;
                        }

                        // Setup the new service line for this method
                        _methods.Add(new WebServiceMethod
                        {
                            Binding = endpoint.Binding.GetType().FullName,
                            ProxyClientName = proxy.ObjectType.FullName,
                            EndpointName = endpoint.Contract.Name,
                            MethodName = local.Name,
                            MethodReturnType = local.ReturnType.FullName,
                            IsEnum = local.ReturnType.IsEnum,
                            IsArray = local.ReturnType.IsArray
                        });
                    }
                    else
                    {
                        if (local.Name == "GetType" ||
                            local.Name == "DisplayInitializationUI" ||
                            local.Name == "ToString" ||
                            local.Name == "Equals" ||
                            local.Name == "GetHashCode")
                        {
                            continue;
                        }

                        // A nullable return is described by its inner type. For example, a Color?
                        // return gives the enum flag true and the type name of Color.
                        Type isEnum = Nullable.GetUnderlyingType(local.ReturnType);
                        bool enums = false, arrays = false;
                        string type;

                        if (isEnum != null)
                        {
                            arrays = isEnum.IsArray;
                            enums = isEnum.IsEnum;
                            type = isEnum.FullName;
                        }
                        else
                        {
                            arrays = local.ReturnType.IsArray;
                            enums = local.ReturnType.IsEnum;
                            type = local.ReturnType.FullName;
                        }

                        // Setup the new service line for this method
                        _methods.Add(new WebServiceMethod
                        {
                            Binding = endpoint.Binding.GetType().FullName,
                            ProxyClientName = proxy.ObjectType.FullName,
                            EndpointName = endpoint.Contract.Name,
                            MethodName = local.Name,
                            MethodReturnType = type,
                            IsEnum = enums,
                            IsArray = arrays
                        });
                    }
                }
            }

            return _methods;
        }

        #region Data Table Creation

        /// <summary>
        /// Creates the data table from class.
        /// </summary>
        /// <param name="endPointName">The name of the endpoint</param>
        /// <param name="methodName">The name of the method.</param>
        /// <param name="withData">Indicates whether or not to include data with the table.</param>
        /// <param name="error">The error that occurred.</param>
        /// <returns></returns>
        public string CreateDataTableFromClass(IList<MethodLine> lines, string endPointName, string methodName, bool withData, out string error)
        {
            // Calls the method with a null argument array, flattens the returned object into rows
            // and serializes the table as XML without a schema. The table is named after the
            // method, which names its row elements in the XML.
            _withData = withData;

            DynamicProxy proxy = GetProxy(endPointName);

            // The call result must be a non-null object, because its properties are read to build
            // the columns.
            object result = proxy.CallMethod(methodName, null);

            // Rows are collected first and added to the table only after the flattening is done.
            DataTable dataTable = new DataTable(methodName);
            IList<DataRow> mainRows = AddMainObjectTable(dataTable, result, out error);
            if (mainRows == null)
            {
                return string.Empty;
            }

            foreach (DataRow row in mainRows)
            {
                dataTable.Rows.Add(row);
            }

            error = string.Empty;
            System.IO.StringWriter writer = new System.IO.StringWriter();

            // IgnoreSchema writes only the data; readers must infer column types themselves.
            dataTable.WriteXml(writer, XmlWriteMode.IgnoreSchema);


            return writer.ToString();
        }



        /// <summary>
        /// Adds the main object table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="o">The o.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        private IList<DataRow> AddMainObjectTable(DataTable table, object o, out string error)
        {
            // Starts with one row for the root object. Scalar properties become columns filled on
            // every current row, and array properties are handled afterwards, so their rows copy
            // the parent values already filled.
            IList<DataRow> rows = new List<DataRow>();

            DataRow row = table.NewRow();
            rows.Add(row);

            IList<PropertyInfo> arrayElements = new List<PropertyInfo>();

            // Check for each element in the property list, and build the table.
            foreach (PropertyInfo element in o.GetType().GetProperties())
            {
                // Only two kinds are handled: arrays are saved for later, and all other properties
                // except ExtensionDataObject become columns. A nested object becomes a single
                // column holding the object.
                switch (GetTypeOfElement(element))
                {
                    case "fieldValue":
                        AddFieldValue(table, o, element, rows, out error, false);
                        if (error != string.Empty)
                        {
                            return null;
                        }
                        break;
                    case "arrayValue":
                        arrayElements.Add(element);
                        break;
                }
            }

            // Each array multiplies the rows: every current row is copied once per element. For
            // example, Order{Id=5, Lines=[L1, L2]} gives two rows, both with Id 5.
            foreach (PropertyInfo element in arrayElements)
            {
                object arrayElement = element.GetValue(o, null);

                // A null array is skipped and the rows stay as they were. A zero-length array
                // gives an empty row list, so no rows remain.
                if (arrayElement != null)
                {
                    // The rows are replaced by the expanded set, so a second array expands the
                    // rows from the first. For example, arrays of 2 and 3 elements give 6 rows.
                    rows = AddSubClassToDataTable(table, arrayElement, rows, out error);
                    if (rows == null)
                    {
                        return null;
                    }
                }
            }

            error = string.Empty;

            return rows;
        }

        /// <summary>
        /// Adds the sub class to data table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="o">The info.</param>
        /// <param name="rows">The row.</param>
        /// <param name="error">The error.</param>
        private IList<DataRow> AddSubClassToDataTable(DataTable table, object o, IList<DataRow> rows, out string error)
        {
            // For each array element, every incoming row is copied, and the element's scalar
            // values are written onto the copies. The copies from all elements are returned
            // together.
            IList<DataRow> localRows;
            IList<DataRow> newRows = new List<DataRow>();

            int i = 0;
            // Loop through each element in the array.
            foreach (object arrayItem in (Array)o)
            {
                // Each element starts from fresh copies, so values from one element never reach
                // another element's rows.
                localRows = new List<DataRow>();

                foreach (DataRow localRow in rows)
                {
                    DataRow newRow = table.NewRow();
                    // Go through each table, and add the rows to the new table, with the updated rows.
                    foreach (DataColumn col in localRow.Table.Columns)
                    {
                        // Columns are copied by name from the source row's table, which is the
                        // same table, so every column that exists so far is carried over.
                        newRow[col.ColumnName] = localRow[col.ColumnName];
                    }

                    localRows.Add(newRow);
                }

                IList<PropertyInfo> arrayElements = new List<PropertyInfo>();

                // Check each element in the class.
                foreach (PropertyInfo element in arrayItem.GetType().GetProperties())
                {
                    switch (GetTypeOfElement(element))
                    {
                        case "fieldValue":
                            // Element columns are prefixed with the element's type name, for
                            // example "OrderLine__Qty", which keeps them apart from the root's
                            // columns.
                            AddFieldValue(table, arrayItem, element, localRows, out error, true);
                            if (error != string.Empty)
                            {
                                return null;
                            }
                            break;
                        case "arrayValue":
                            arrayElements.Add(element);
                            break;
                    }
                }

                foreach (PropertyInfo arrayProperty in arrayElements)
                {
                    object arrayElement = arrayProperty.GetValue(arrayItem, null);

                    if (arrayElement != null)
                    {
                        localRows = AddSubClassToDataTable(table, arrayElement, localRows, out error);
                        if (localRows == null)
                        {
                            return null;
                        }
                    }
                }

                // The copies from this element are added to the result after its fields are
                // filled.
                foreach (DataRow x in localRows)
                {
                    newRows.Add(x);
                }

                i++;
            }

            error = string.Empty;

            return newRows;
        }

        /// <summary>
        /// Gets the type of the element.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns></returns>
        public string GetTypeOfElement(PropertyInfo info)
        {
            // Gives "arrayValue" for arrays and an empty string for ExtensionDataObject, which
            // both callers ignore. Everything else gives "fieldValue".
            if (info.PropertyType.IsArray)
            {
                return "arrayValue";
            }

            // ExtensionDataObject holds unknown serializer data and is never turned into a column.
            if (info.PropertyType == typeof(ExtensionDataObject))
            {
                return string.Empty;
            }

            return "fieldValue";
        }

        /// <summary>
        /// Adds the field value.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="element">The element.</param>
        /// <param name="rows">The rows.</param>
        /// <param name="error">The error.</param>
        /// <param name="isSub">if set to <c>true</c> [is sub].</param>
        private void AddFieldValue(DataTable table, object objectName, PropertyInfo element, IList<DataRow> rows, out string error, bool isSub)
        {
            // Sub-object columns are named "{TypeName}__{Property}"; root columns use the plain
            // property name.
            string colName = isSub ? string.Format("{0}__{1}", objectName.GetType().Name, element.Name) : element.Name;

            // A new column is tagged with its owner's ToString text as "parent" and filled on
            // every row, with DBNull where the value is null. Any failure is returned as error
            // text.
            if (!table.Columns.Contains(colName))
            {
                // Column creation problems are caught here, including the null column that
                // CreateDataColumn returns on failure.
                try
                {
                    // Handle the Enumerators
                    table.Columns.Add(CreateDataColumn(colName, objectName.ToString(), element, out error));
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return;
                }

                // All current rows get the same value, because they all descend from the same
                // object.
                foreach (DataRow dataRow in rows)
                {
                    try
                    {
                        if (element.GetValue(objectName, null) == null)
                        {
                            dataRow[colName] = DBNull.Value;
                        }
                        else
                        {
                            dataRow[colName] = element.GetValue(objectName, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                        return;
                    }
                }

                error = string.Empty;

                return;
            }

            // When the column already exists, only columns tagged with the same parent are looked
            // at. A column with this exact name and parent is reused, and its rows are filled.
            IList<DataColumn> cols = new List<DataColumn>();
            bool isCounter = false;
            // Find all the columns that have the same name as the main object.
            foreach (DataColumn column in table.Columns)
            {
                // Every column made by CreateDataColumn carries a "parent" tag, so the lookup
                // finds it.
                if (column.ExtendedProperties["parent"].ToString() != objectName.ToString()) continue;

                cols.Add(column);
                // Check to see if the counter is already counted for in this object.
                if (column.ColumnName == colName)
                {
                    isCounter = true;
                    break;
                }
            }

            if (isCounter)
            {
                try
                {
                    foreach (DataRow dataRow in rows)
                    {
                        if (element.GetValue(objectName, null) == null)
                        {
                            dataRow[colName] = DBNull.Value;
                        }
                        else
                        {
                            dataRow[colName] = element.GetValue(objectName, null);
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
                // Get the correct column to work with.
                int counter = 1;
                // If the name belongs to another parent, numbered names are tried. For example, if
                // "Qty" and "Qty__1" belong to others, the value goes to "Qty__2", or to an
                // earlier numbered column already owned by this parent.
                string newColName = colName + "__" + counter;
                while (table.Columns.Contains(newColName))
                {
                    // A numbered column already owned by this parent is reused, its rows are
                    // filled, and the search ends.
                    int i = cols.Where(c => c.ColumnName == newColName).Count();

                    if (i > 0)
                    {
                        foreach (DataRow dataRow in rows)
                        {
                            dataRow[newColName] = element.GetValue(objectName, null);
                        }
                        error = string.Empty;
                        return;
                    }
                    counter++;
                    newColName = element.Name + "__" + counter;
                }

                // The first free numbered name becomes a new column tagged with this parent.
                table.Columns.Add(CreateDataColumn(newColName, objectName.ToString(), element, out error));
                foreach (DataRow dataRow in rows)
                {
                    dataRow[newColName] = element.GetValue(objectName, null);
                }
                error = string.Empty;
            }
        }

        /// <summary>
        /// Creates the data column.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="objectName">Name of the Object.</param>
        /// <param name="o">The o.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        private DataColumn CreateDataColumn(string name, string objectName, PropertyInfo o, out string error)
        {
            // Builds a nullable column whose "parent" tag records the owner, as used by
            // AddFieldValue, with "systemField" set to false. Any failure gives null and the error
            // text.
            try
            {
                DataColumn newField = new DataColumn(name);
                newField.ExtendedProperties.Add("parent", objectName);
                // DataColumn does not accept Nullable<T> as its type, so GetFieldType supplies the
                // inner type, and enums are stored as strings.
                newField.DataType = GetFieldType(o);
                newField.AllowDBNull = true;
                newField.ExtendedProperties.Add("systemField", false);
                error = string.Empty;
                return newField;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Gets the type of the field.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        public Type GetFieldType(PropertyInfo o)
        {
            // Enums map to string and Nullable<T> to T. Every other type, including classes, is
            // used as the column type unchanged.
            if (o.PropertyType.IsEnum)
            {
                return typeof(string);
            }

            if (o.PropertyType.FullName.StartsWith("System.Nullable"))
            {
                return Nullable.GetUnderlyingType(o.PropertyType);
            }

            return o.PropertyType;
        }

        #endregion

        /// <summary>
        /// Builds the method lines.
        /// </summary>
        /// <param name="setup">The web service method setup.</param>
        /// <param name="returnType">The type of object that is returned.</param>
        /// <param name="isEnum">Indicates whether the type is an Enumerator.</param>
        /// <param name="isArray">Indicates whether the type is an array.</param>
        /// <returns></returns>
        public IList<MethodLine> GetMethodLines(WebServiceDataSourceSetup setup, string returnType, bool isEnum, bool isArray)
        {
            // Mirrors GetReturnLines for data-source setups. The setup is kept so
            // BuildMethodLinesNew and GetMethodDerivedLines can stamp endpoint and method names on
            // the lines.
            _currentDataSourceSetup = setup;

            object returnObject = null;

            IList<MethodLine> returnList = new List<MethodLine>();

            MethodLine line = null;

            // The counter restarts, giving the same numbering as GetReturnLines: 1 for an array
            // root, then its children.
            _sequenceNumber = 0;

            if (isArray)
            {
                line = new MethodLine()
                {
                    EnpointName = setup.EndpointName,
                    MethodName = setup.MethodName,
                    PropertyName = returnType,
                    HeaderType = "",
                    HeaderName = "",
                    PropertyType = returnType,
                    BaseClassType = returnType,
                    AllowAdd = false,
                    AddColumn = false,
                    NodeId = 1,
                    ParentNodeId = 0
                };

                returnList.Add(line);

                _sequenceNumber++;

                // The array element type is created from the proxy assembly through the field
                // directly, so the factory must exist.
                returnObject = _proxyFactory.ProxyAssembly.CreateInstance(returnType.Replace("[]", string.Empty));
            }
            else
            {
                if (isEnum)
                {
                    // Was an Enum
                    returnObject = _proxyFactory.ProxyAssembly.CreateInstance(returnType);

                    return new List<MethodLine>
                               {
                                  new MethodLine
                                      {
                                          EnpointName = setup.EndpointName,
                                          MethodName = setup.MethodName,
                                          PropertyName = returnObject.GetType().Name,
                                          HeaderType = "",
                                          HeaderName = "",
                                          PropertyType = returnObject.GetType().FullName,
                                          BaseClassType = returnObject.GetType().FullName,
                                          AllowAdd = true,
                                          AddColumn = true,
                                          NodeId = 1,
                                          ParentNodeId = 0
                                      }
                               };
                }

                // Framework types that Type.GetType can resolve from a bare name become a single
                // selectable line; proxy classes fall through.
                if (Type.GetType(returnType) != null)
                {
                    return new List<MethodLine>
                               {
                                  new MethodLine
                                      {
                                          EnpointName = setup.EndpointName,
                                          MethodName = setup.MethodName,
                                          PropertyName = returnType,
                                          HeaderType = "",
                                          HeaderName = "",
                                          PropertyType = returnType,
                                          BaseClassType = returnType,
                                          AllowAdd = true,
                                          AddColumn = true,
                                          NodeId = 1,
                                          ParentNodeId = 0
                                      }
                               };
                }

                // We know that its a object that we can instantite
                returnObject = _proxyFactory.ProxyAssembly.CreateInstance(returnType);
                // Unlike GetReturnLines, a return type missing from the proxy assembly raises an
                // error naming the type.
                if (returnObject == null)
                {
                    throw new Exception(string.Format("Type '{0}' is not a valid return type.", returnType));
                }
            }

            // Start the recursive call
            BuildMethodLinesNew(returnList, line, returnObject);

            return returnList;
        }


        /// <summary>
        /// Builds the method lines.
        /// </summary>
        /// <param name="list">The lines list.</param>
        /// <param name="parentLine">The line that is the parent.</param>
        /// <param name="obj">The line that we are working with.</param>
        public void BuildMethodLinesNew(IList<MethodLine> list, MethodLine parentLine, object obj)
        {
            // Follows the same rules as BuildReturnLines. Properties are sorted by name, only
            // scalars are selectable, and HeaderType and HeaderName chains are built the same way.
            // The lines made are MethodLine records stamped from the data source setup.
            foreach (PropertyInfo prop in obj.GetType().GetProperties().OrderBy(x => x.Name))
            {
                if (!IsValidProperty(prop))
                {
                    continue;
                }
                _sequenceNumber++;
                bool addAllowed = PropertyAllowsAdd(prop);

                int parentId = 0;
                string parentType = string.Empty;
                string headerName = string.Empty;
                if (parentLine != null)
                {
                    parentId = parentLine.NodeId;
                    parentType = parentLine.HeaderType;

                    if (!string.IsNullOrEmpty(parentLine.HeaderName))
                    {
                        headerName = string.Format("{0};{1}", parentLine.HeaderName, parentLine.PropertyName);
                    }
                    else
                    {
                        headerName = parentLine.PropertyName;
                    }
                }

                if (parentType != string.Empty)
                {
                    parentType = string.Format("{0};{1}", parentType, obj.GetType().FullName);
                }
                else
                {
                    parentType = string.Format("{0}", obj.GetType().FullName);
                }

                MethodLine returnLine = new MethodLine
                {
                    EnpointName = _currentDataSourceSetup.EndpointName,
                    MethodName = _currentDataSourceSetup.MethodName,
                    PropertyName = prop.Name,
                    HeaderType = parentType,
                    HeaderName = headerName,
                    PropertyType = prop.PropertyType.FullName,
                    BaseClassType = prop.PropertyType.FullName,
                    AllowAdd = addAllowed,
                    AddColumn = addAllowed,
                    NodeId = _sequenceNumber,
                    ParentNodeId = parentId
                };

                list.Add(returnLine);

                // Self-referencing types, found by substring in the HeaderType chain, and types
                // with "xml" in the name get a line but no children.
                if (returnLine.HeaderType.Contains(prop.PropertyType.FullName) || prop.PropertyType.FullName.ToLower().Contains("xml"))
                {
                    continue;
                }

                if (prop.PropertyType.IsArray)
                {
                    try
                    {
                        _sequenceNumber++;
                        string headerNameArray;
                        if (!string.IsNullOrEmpty(returnLine.HeaderName))
                        {
                            headerNameArray = string.Format("{0};{1}", returnLine.HeaderName, returnLine.PropertyName);
                        }
                        else
                        {
                            headerNameArray = returnLine.PropertyName;
                        }

                        MethodLine returnLineArray = new MethodLine
                        {
                            EnpointName = _currentDataSourceSetup.EndpointName,
                            MethodName = _currentDataSourceSetup.MethodName,
                            PropertyName = prop.Name,
                            HeaderType = returnLine.HeaderType,
                            HeaderName = headerNameArray,
                            PropertyType = prop.PropertyType.FullName.Replace("[]", string.Empty),
                            BaseClassType = prop.PropertyType.FullName.Replace("[]", string.Empty),
                            NodeId = _sequenceNumber,
                            ParentNodeId = returnLine.NodeId
                        };

                        // An element type that cannot be created from the proxy assembly, such as
                        // string or int, makes the element line a selectable column. Exceptions in
                        // this block are swallowed, and the counter has already moved on.
                        object arrayObject = _proxyFactory.ProxyAssembly.CreateInstance(prop.PropertyType.FullName.Replace("[]", string.Empty));

                        if (arrayObject != null)
                        {
                            BuildMethodLinesNew(list, returnLineArray, arrayObject);
                        }
                        else
                        {
                            returnLineArray.AllowAdd = true;
                            returnLineArray.AddColumn = true;
                        }
                        list.Add(returnLineArray);
                    }
                    catch
                    {
                        // ignored
                    }

                    continue;
                }

                if (!prop.PropertyType.IsClass || prop.PropertyType == typeof(string))
                {
                    continue;
                }

                // A class with proxy subtypes is not walked; GetMethodDerivedLines expands it
                // later for the chosen type.
                if (AddMethodLineDerivedClasses(prop.PropertyType, returnLine))
                {
                    continue;
                }

                object newFieldObject = _proxyFactory.ProxyAssembly.CreateInstance(prop.PropertyType.FullName);
                BuildMethodLinesNew(list, returnLine, newFieldObject);
            }
        }

        /// <summary>
        /// Adds the Method line derived classes.
        /// </summary>
        /// <param name="info">The field info.</param>
        /// <param name="methodLine">The Method line.</param>
        /// <returns></returns>
        private bool AddMethodLineDerivedClasses(Type info, MethodLine methodLine)
        {
            // Only subtypes are recorded, with no entry for the base type, and the return value
            // tells the caller whether to defer the walk.
            bool isDerived = false;

            Type fieldInfo = info;
            if (info.IsArray && info.HasElementType)
            {
                fieldInfo = info.GetElementType();
            }

            // Get any derived classes available to be used instead.
            List<Type> derivedTypes = FindAllDerivedTypes(fieldInfo);

            foreach (Type di in derivedTypes)
            {
                isDerived = true;
                MethodLineDerived methodLineDerived = new MethodLineDerived()
                {
                    BaseClassName = di.FullName,
                    MethodLine = methodLine
                };
                methodLine.DerivedClasses.Add(methodLineDerived);
            }

            return isDerived;
        }

        /// <summary>
        /// Gets the method derived lines.
        /// </summary>
        /// <param name="setup">The setup.</param>
        /// <param name="mainLine"></param>
        /// <param name="maxSequence">The max sequence.</param>
        /// <returns></returns>
        public IList<MethodLine> GetMethodDerivedLines(WebServiceDataSourceSetup setup, MethodLine mainLine, int maxSequence)
        {
            // Numbering continues from maxSequence, so the new lines get ids above every id the
            // caller already holds. BuildMethodLinesNew reads the setup stored by GetMethodLines,
            // so that call must come first on this instance.
            _sequenceNumber = maxSequence;
            IList<MethodLine> returnList = new List<MethodLine>();

            // The type in mainLine.PropertyType is created, and its members are walked as children
            // of mainLine, extending mainLine's header chains.
            object objectTest = _proxyFactory.ProxyAssembly.CreateInstance(mainLine.PropertyType);

            // Start the recursive call
            BuildMethodLinesNew(returnList, mainLine, objectTest);

            return returnList;
        }

        /// <summary>
        /// Checks to see if we can add this.
        /// </summary>
        /// <param name="info">The Info</param>
        private static bool IsValidProperty(PropertyInfo info)
        {
            // Only ExtensionDataObject properties are rejected; everything else gets a line.
            if (info.PropertyType == typeof(ExtensionDataObject))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks to see if we can add thissize.
        /// </summary>
        /// <param name="info">The Info.</param>
        /// <returns>Boolean.</returns>
        private static bool PropertyAllowsAdd(PropertyInfo info)
        {
            // Arrays are never selectable themselves; their element line decides instead.
            if (info.PropertyType.IsArray)
            {
                return false;
            }

            // Only value types and string are selectable. Other classes are structural nodes.
            if (info.PropertyType.IsClass && info.PropertyType != typeof(string))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the web service, and gets the results.
        /// </summary>
        /// <param name="endpointName">The end point name.</param>
        /// <param name="methodName">The method name.</param>
        /// <param name="param">The param</param>
        /// <returns>Object</returns>
        public object RunWebServiceMethod(string endpointName, string methodName, object[] param)
        {
            // Calls a method through the cached proxy for the endpoint and returns its result.
            DynamicProxy proxy = GetProxy(endpointName);

            try
            {
                return proxy.CallMethod(methodName, param);
            }
            catch
            {
                // Any failure gives null, so a null result can mean either an error or a method
                // that returned null.
                return null;
            }
        }

        #endregion

        /// <summary>
        /// The client type is looked up by full name in the proxy assembly, and GetMethod by name
        /// alone must find exactly one method. A nullable enum parameter reports IsEnum false,
        /// because the flag reads the declared type.
        /// </summary>
        public IList<DataSourceParameter> GetMethodParameters(string proxyClientName, string methodName)
        {
            IList<DataSourceParameter> dataSourceParameters = new List<DataSourceParameter>();
            // get the proxy and loop through the methods
            // create lines for each of these.
            foreach (
                ParameterInfo local in
                    _proxyFactory.ProxyAssembly.GetType(proxyClientName).GetMethod(methodName).GetParameters())
            {
                // Parameters are listed in declaration order, which is the order callers must use
                // for the argument array.
                dataSourceParameters.Add(new DataSourceParameter
                {
                    ParameterName = local.Name,
                    ParameterType = local.ParameterType.FullName,
                    IsEnum = local.ParameterType.IsEnum
                });
            }
            return dataSourceParameters;
        }



        /// <summary>
        /// Obtains a lifetime service object to control the lifetime policy for this instance.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // A lease can only be changed while it is in its initial state, which is why the state
            // is checked first.
            System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            // For .NET Remoting, a zero initial lease time means the lease never runs out. The
            // helper stays reachable until it is disconnected or its application domain is
            // unloaded.
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                // configure the lease here
                lease.InitialLeaseTime = TimeSpan.Zero; // never say die
            }
            return lease;
        }

        /// <summary>
        /// Disposes the Assembly
        /// </summary>
        public void DisposeInstance()
        {
            // Drops the factory's assembly reference and the factory itself. The proxy cache and
            // the cached type list are left as they are.
            if (ProxyFactory != null)
            {
                ProxyFactory.ProxyAssembly = null;
                ProxyFactory = null;
            }
        }
    }
}
