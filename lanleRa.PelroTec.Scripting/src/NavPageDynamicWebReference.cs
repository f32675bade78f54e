/*
 * Fetches a SOAP service description over HTTP, turns it into client proxy code and compiles that
 * code into an assembly at run time. NavPageServiceHelper then works with one page proxy from that
 * assembly only through reflection. It finds the ReadMultiple, Read, Create, Update, Delete and
 * IsUpdated methods, the record type and the filter type. For each call it rewrites the proxy URL
 * and credentials to point at the given company. The field info classes read and write record
 * properties and their matching "Specified" flags, and they serialize with XmlSerializer. Static
 * helpers parse view text such as WHERE(...=FILTER(...)) into filter objects that can be passed to
 * ReadMultiple.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Scripting
{
    /// <summary>
    /// Static entry point for building the proxy assembly; BuildAssemblyFromWSDL is the only public
    /// member and chains the two private helpers.
    /// </summary>
    public static class NavPageDynamicWebReference
    {

        /// <summary>
        /// Returns a Service Description.
        /// </summary>
        /// <param name="xmlreader"></param>
        /// <returns></returns>
        private static ServiceDescriptionImporter BuildServiceDescriptionImporter(XmlTextReader xmlreader)
        {
            // Validate the wsdl
            if (!ServiceDescription.CanRead(xmlreader))
            {
                // CanRead only checks that the reader is positioned on a service description root,
                // so other XML fails here before any import is tried.
                throw new Exception("Invalid Web Service Description");
            }

            // Read the WSDL XML document from the memory stream
            var description = ServiceDescription.Read(xmlreader);

            // Initialize a service description importer
            var serviceDescriptionImporter = new ServiceDescriptionImporter { ProtocolName = "Soap" };
            // No application name or base URL is passed, so only the one description that was read
            // takes part in the import.
            serviceDescriptionImporter.AddServiceDescription(description, null, null);
            serviceDescriptionImporter.Style = ServiceDescriptionImportStyle.Client;
            // GenerateProperties makes the proxy emit data members as properties, which is what
            // NavFields and CreateNavFieldInfo look up with GetProperty.
            serviceDescriptionImporter.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;
            return serviceDescriptionImporter;
        }

        /// <summary>
        /// Complies an assembly with WSDL file.
        /// </summary>
        /// <param name="descriptionImporter">Service descriptor importer we are using to construct the code.</param>
        private static Assembly CompileAssembly(ServiceDescriptionImporter descriptionImporter)
        {
            // Create the service code
            var codeNamespace = new CodeNamespace();
            // The importer fills this one empty namespace, so the generated types end up in the
            // global namespace of the compiled assembly.
            var codeCompileUnit = new CodeCompileUnit();
            codeCompileUnit.Namespaces.Add(codeNamespace);

            var import = descriptionImporter.Import(codeNamespace, codeCompileUnit);
            // Import returns a set of warning flags, and compilation goes ahead only when none are
            // raised; any warning ends in the "Invalid WSDL" exception below.
            if (import == 0)
            {
                var provider = CodeDomProvider.CreateProvider("CSharp");

                // Only these two references are given, which is enough for
                // SoapHttpClientProtocol-based proxies and their XML serialization attributes.
                var compilerParameters = new CompilerParameters(new[] { "System.Web.Services.dll", "System.Xml.dll" });

                CompilerResults results = provider.CompileAssemblyFromDom(compilerParameters, codeCompileUnit);

                // CompilerErrorCollection also holds warnings, so the first entry of any kind
                // throws and no assembly is returned.
                foreach (var error in results.Errors)
                {
                    throw new Exception("Compilation Error Creating Assembly");
                }
                return results.CompiledAssembly;
            }
            throw new Exception("Invalid WSDL");
        }

        /// <summary>
        /// Downloads the description with a GET request, then imports and compiles it. authtype 0
        /// means Windows authentication, and any other value means a plain user name and password
        /// without a domain. timeout is in milliseconds, as WebRequest.Timeout expects.
        /// </summary>
        public static Assembly BuildAssemblyFromWSDL(Uri webServiceUri, int authtype, bool useCredenstials
            , bool useNtlm, string domain, string username, string password, int timeout)
        {
            // A Uri's text is never empty, so this check only stops a call on an empty address; a
            // null webServiceUri throws NullReferenceException first.
            if (string.IsNullOrEmpty(webServiceUri.ToString()))
                throw new Exception("Web Service Not Found");

            var webRequest = WebRequest.Create(webServiceUri.ToString());

            webRequest.Method = "GET";
            webRequest.ContentType = "text/xml";
            webRequest.Timeout = timeout;
            // With authtype 0 and useCredenstials false, the process identity is sent; otherwise
            // the explicit domain account is used.
            if (authtype == 0)
            {
                if (!useCredenstials)
                {
                    webRequest.UseDefaultCredentials = true;
                }
                else
                {
                    webRequest.Credentials = new NetworkCredential(username, password, domain);
                }
            }
            else
            {
                // Every non-zero authtype uses credentials without a domain, matching the Basic
                // scheme the helper class sets up for later calls.
                webRequest.Credentials = new NetworkCredential(username, password);
            }


            var webResponse = webRequest.GetResponse();
            // XmlResolver is set to null so that the reader resolves no external entities or DTDs
            // named in the downloaded document.
            var xmlReader = new XmlTextReader(webResponse.GetResponseStream()) { XmlResolver = null };
            ServiceDescriptionImporter serviceDescriptionImporter;
            try
            {
                serviceDescriptionImporter = BuildServiceDescriptionImporter(xmlReader);
            }
            finally
            {
                // The response can be closed here because ServiceDescription.Read has already consumed
                // the whole stream.
                xmlReader.Close();
                webResponse.Close();
                webResponse.Dispose();
            }

            return CompileAssembly(serviceDescriptionImporter);
        }


    }


    /// <summary>
    /// XmlInclude lets XmlSerializer write and read every concrete field info through a
    /// NavPageFieldInfo-typed member; a new subclass must be added here to serialize.
    /// </summary>
    [XmlInclude(typeof(StringFieldInfo))]
    [XmlInclude(typeof(KeyFieldInfo))]
    [XmlInclude(typeof(DecimalFieldInfo))]
    [XmlInclude(typeof(DateTimeFieldInfo))]
    [XmlInclude(typeof(IntFieldInfo))]
    [XmlInclude(typeof(OptionFieldInfo))]
    [XmlInclude(typeof(BooleanFieldInfo))]
    [XmlType]
    public abstract class NavPageFieldInfo
    {
        [XmlElement]
        public String Field { get; set; }

        /// <summary>
        /// FieldType is not serialized, so after deserialization it stays null until the object is
        /// rebuilt from a proxy type.
        /// </summary>
        [XmlIgnore]
        public Type FieldType { get; set; }

        /// <summary>
        /// GetValue reads the field from a proxy record; SetValue writes value and decides the
        /// Specified flag by comparing value with oldvalue.
        /// </summary>
        public abstract Object GetValue(Object obj);
        public abstract void SetValue(Object obj, Object value, Object oldvalue);

        public NavPageFieldInfo(string field, Type fieldType)
        {
            Field = field;
            FieldType = fieldType;
        }

        /// <summary>
        /// Parameterless constructors exist for XmlSerializer; such instances carry only Field,
        /// plus Restrictions for options, and have no property handles.
        /// </summary>
        public NavPageFieldInfo()
        { }
        /// <summary>
        /// Picks a field info class from the property's CLR type. Strings get no Specified handle,
        /// and every other supported type gets the "&lt;field&gt;Specified" property if the proxy
        /// has one. Arrays and unsupported types return null, and NavFields then drops them.
        /// </summary>
        public static NavPageFieldInfo CreateNavFieldInfo(Type objType, string field, PropertyInfo pi, String ns)
        {
            if (pi.PropertyType == typeof(string))
            {
                // A string property named exactly "Key" becomes a KeyFieldInfo rather than a
                // StringFieldInfo.
                if (field == "Key")
                    return new KeyFieldInfo(field, pi, null);

                return new StringFieldInfo(field, pi, null);
            }

            var piSpecified = objType.GetProperty(field + "Specified", BindingFlags.Instance | BindingFlags.Public);
            if (pi.PropertyType == typeof(decimal))
            {
                return new DecimalFieldInfo(field, pi, piSpecified);
            }
            if (pi.PropertyType == typeof(int))
            {
                return new IntFieldInfo(field, pi, piSpecified);
            }
            if (pi.PropertyType == typeof(bool))
            {
                return new BooleanFieldInfo(field, pi, piSpecified);
            }
            if (pi.PropertyType == typeof(DateTime))
            {
                return new DateTimeFieldInfo(field, pi, piSpecified);
            }
            if (pi.PropertyType.IsArray)
            {
                return null; // right now we simply ignore arrays
            }
            // A non-array type from the record's own namespace is taken to be a proxy-generated
            // enum, so its member names become the option list.
            if (pi.PropertyType.Namespace == ns)
            {
                return new OptionFieldInfo(field, pi, piSpecified, Enum.GetNames(pi.PropertyType));
            }
            return null;
        }
    }

    /// <summary>
    /// Generic base that does the reflection work; T is used only to pick the default written when
    /// the source value is DBNull.
    /// </summary>
    public abstract class NAVPageFieldInfo<T> : NavPageFieldInfo
    {
        [XmlIgnore]
        public PropertyInfo pi;

        [XmlIgnore]
        public PropertyInfo piSpecified;

        /// <summary>
        /// pi must be non-null, because its PropertyType is read while calling the base
        /// constructor.
        /// </summary>
        public NAVPageFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified) : base(field, pi.PropertyType)
        {
            this.pi = pi;
            this.piSpecified = piSpecified;
        }

        public NAVPageFieldInfo()
        {
            pi = null;
            piSpecified = null;
        }

        public override Object GetValue(Object obj)
        {
            return pi.GetValue(obj, null);
        }
        /// <summary>
        /// Sets the property and, when a Specified handle exists, flags the field as sent only if
        /// the value changed. Example: value 5m with oldvalue 5m writes 5m but sets Specified to
        /// false.
        /// </summary>
        public override void SetValue(Object obj, Object value, Object oldvalue)
        {

            // The comparison uses the incoming value before DBNull is replaced, so DBNull against
            // a non-DBNull old value counts as a change.
            var specified = !value.Equals(oldvalue);
            // DBNull becomes default(T): 0 for numbers, DateTime.MinValue for dates and null for
            // strings.
            if (value == DBNull.Value)
                value = default(T);
            pi.SetValue(obj, value, null);
            if (piSpecified != null)
                piSpecified.SetValue(obj, specified, null);
        }
    }
    /// <summary>
    /// This is just a default for class 
    /// </summary>
    class NavPageFieldInfo<T> : NAVPageFieldInfo<T>
    {
        public NavPageFieldInfo()

        { }

    }
    
    [XmlType]
    public class StringFieldInfo : NAVPageFieldInfo<string>
    {
        public StringFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified)
            : base(field, pi, piSpecified)
        { }
        public StringFieldInfo()
        { }

        /// <summary>
        /// Strings have no Specified flag, so emptiness is expressed through the value itself and
        /// piSpecified is never touched here.
        /// </summary>
        public override void SetValue(Object obj, Object value, Object oldvalue)
        {
            var specified = !value.Equals(oldvalue);
            // When a field becomes DBNull and the old value was not DBNull, it is set to "" so the
            // empty value is sent; when both are DBNull, it stays null.
            if (value == DBNull.Value)
            {
                if (specified)
                    value = "";
                else
                    value = null;
            }

            pi.SetValue(obj, value, null);
        }
    }

    /// <summary>
    /// Uses the base SetValue; it is created with no Specified handle, so DBNull simply writes null
    /// into the key.
    /// </summary>
    [XmlType]
    public class KeyFieldInfo : NAVPageFieldInfo<string>
    {
        public KeyFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified)
            : base(field, pi, piSpecified)
        { }

        public KeyFieldInfo()
        { }
    }

    /// <summary>
    /// DBNull is written as 0m through default(T).
    /// </summary>
    [XmlType]
    public class DecimalFieldInfo : NAVPageFieldInfo<decimal>
    {
        public DecimalFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified)
            : base(field, pi, piSpecified)
        { }

        public DecimalFieldInfo()
        { }
    }

    /// <summary>
    /// DBNull is written as DateTime.MinValue through default(T).
    /// </summary>
    [XmlType]
    public class DateTimeFieldInfo : NAVPageFieldInfo<DateTime>
    {
        public DateTimeFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified)
            : base(field, pi, piSpecified)
        { }

        public DateTimeFieldInfo()
        { }
    }

    /// <summary>
    /// DBNull is written as 0 through default(T).
    /// </summary>
    [XmlType]
    public class IntFieldInfo : NAVPageFieldInfo<int>
    {

        public IntFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified)
            : base(field, pi, piSpecified)
        { }

        public IntFieldInfo()
        { }
    }

    [XmlType]
    public class OptionFieldInfo : NAVPageFieldInfo<string>
    {
        /// <summary>
        /// The enum member names in declaration order; it is serialized so that option choices
        /// survive a round trip through XML.
        /// </summary>
        public string[] Restrictions { get; set; }

        public OptionFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified, string[] restrictions)
            : base(field, pi, piSpecified)
        {
            // The property is an enum, but FieldType is reported as string because callers pass
            // and receive option values as text.
            FieldType = typeof(string);
            Restrictions = restrictions;
        }

        public OptionFieldInfo()
        { }

        /// <summary>
        /// Converts text to the enum before writing. piSpecified is used without a null check, so
        /// this class relies on the proxy having a "&lt;field&gt;Specified" property.
        /// </summary>
        public override void SetValue(Object obj, Object value, Object oldvalue)
        {
            // DBNull falls back to the first enum name, so an empty source value becomes the
            // enum's first member.
            if (value == DBNull.Value)
                value = Restrictions[0];
            // Parsing ignores case, so "open" and "Open" both map to the same member; an unknown
            // name throws ArgumentException.
            if (value is string)
                value = Enum.Parse(pi.PropertyType, (string)value, true);

            // Unlike the base class, the change test runs after conversion, so it compares the
            // enum value with oldvalue.
            var specified = !value.Equals(oldvalue);
            pi.SetValue(obj, value, null);
            piSpecified.SetValue(obj, specified, null);
        }
    }

    /// <summary>
    /// A bool is treated as a two-item option list so that it is shown and entered as text.
    /// </summary>
    [XmlType]
    public class BooleanFieldInfo : OptionFieldInfo
    {
        public BooleanFieldInfo(string field, PropertyInfo pi, PropertyInfo piSpecified)
            : base(field, pi, piSpecified, new[] { "True", "False" })
        { }

        public BooleanFieldInfo()
        { }

        /// <summary>
        /// Returns "Yes" or "No" text instead of the bool, matching what SetValue accepts.
        /// </summary>
        public override Object GetValue(Object obj)
        {
            return ((bool)base.GetValue(obj)) ? "Yes" : "No";
        }
        public override void SetValue(Object obj, Object value, Object oldvalue)
        {
            bool booval;
            // The change test uses the raw incoming value, before DBNull or text is turned into a
            // bool.
            var specified = !value.Equals(oldvalue);
            // DBNull takes Restrictions[1], "False", which then falls through the text branch
            // below as false.
            if (value == DBNull.Value)
                value = Restrictions[1];

            // Only text that upper-cases to "YES" or "TRUE" gives true; any other text gives false. A
            // non-string value must be a boxed bool, or the cast throws.
            if (value is string)
                booval = ((string)value).ToUpper() == "YES" || ((string)value).ToUpper() == "TRUE";
            else
                booval = (bool)value;

            pi.SetValue(obj, booval, null);
            piSpecified.SetValue(obj, specified, null);
        }
    }

    public class NavFields : List<NavPageFieldInfo>
    {
        // Class to organize a collection of all of the fields in the NAV dataset class and to store
        // a corresponding Reflection field object. This makes it easier to get and set properties.
        // This class passes Type objects instead of accessing read only assembly data.

        public NavFields(Type objType, Type fieldsType)
        {
            PopulateFieldsCollection(objType, fieldsType);
        }

        /// <summary>
        /// Lookup by exact, case-sensitive field name; a missing name throws instead of returning
        /// null, so callers get an error for unmapped fields.
        /// </summary>
        public NavPageFieldInfo this[string name]
        {
            get
            {
                NavPageFieldInfo fi = Find(f => f.Field == name);
                if (fi == null)
                    throw new Exception(string.Format("Field '{0}' not found", name));
                return fi;
            }
        }


        private void PopulateFieldsCollection(Type objType, Type fieldsType)
        {
            // Each public property name of fieldsType names a candidate field, which is then
            // looked up on objType.
            foreach (PropertyInfo fiField in fieldsType.GetProperties())
            {
                AddField(fiField.Name, objType);
            }

        }
        private void AddField(string field, Type objType)
        {
            // Names are cleaned first, so that an encoded name in fieldsType matches the plain
            // property name on the record.
            field = VSName(field);
            var pi = objType.GetProperty(field, BindingFlags.Instance | BindingFlags.Public);
            // Names with no matching public instance property on the record are skipped silently.
            if (pi == null)
                return;
            var fi = NavPageFieldInfo.CreateNavFieldInfo(objType, field, pi, objType.Namespace);
            if (fi != null)
                Add(fi);
        }

        /// <summary>
        /// Removes every 7-character escape of the form "_x00??_". Example: "No_x0020_Name" has
        /// "_x00" at index 2 and '_' at index 8, so "_x0020_" is cut and "NoName" remains. A "_x00"
        /// without '_' six places later stops the loop and is kept.
        /// </summary>
        public static string VSName(string field)
        {
            // Convert NAV name to C# name

            while (true)
            {
                var i = field.IndexOf("_x00");
                if (i < 0 || field.Length <= i + 6 || field[i + 6] != '_')
                    break;
                field = field.Remove(i, 7);
            }

            return field;
        }
    }

    /// <summary>
    /// Wraps one page proxy instance. Callers pass a company to each CRUD call, and the proxy's Url
    /// and Credentials are rewritten before each call, so one instance must not be used by calls
    /// for different companies at once.
    /// </summary>
    public class NavPageServiceHelper : IDisposable
    {
        #region Priate Membres
        private int _authtype;
        private string _url;
        private bool _useCredentials;
        private string _domain;
        private string _username;
        private string _password;
        private Assembly _assembly;
        /// <summary>
        /// The proxy object that all reflected methods are invoked on; it is fixed for the life of
        /// the helper.
        /// </summary>
        private readonly object _service;
        private NavFields _fields;
        /// <summary>
        /// Cached on first use of PrimaryKeyFields and never refreshed.
        /// </summary>
        private NavPageFieldInfo[] _primaryKeyFields;
        private MethodInfo _readMultipleMethod;
        private MethodInfo _readMethod;
        private MethodInfo _createMethod;
        private MethodInfo _updateMethod;
        private MethodInfo _deleteMethod;
        /// <summary>
        /// Every proxy method whose name contains "Delete" except "Delete" itself, found by name at
        /// set-up time.
        /// </summary>
        private IList<MethodInfo> _additionalDeleteList;
        private MethodInfo _isUpdatedMethod;
        private IList<Type> _allServiceTypes;
        private Type _objectType;
        private Type _fieldsType;
        private Type _filterType;
        private PropertyInfo _filterFieldProperty;
        private PropertyInfo _filterCriteriaProperty;
        /// <summary>
        /// The leading ReadMultiple parameters that come before the filter array; callers supply
        /// values for these.
        /// </summary>
        private IList<ParameterInfo> _readParameters = new List<ParameterInfo>();
        /// <summary>
        /// The leading Create parameters with primitive, value or string types that come before the
        /// record argument.
        /// </summary>
        private IList<ParameterInfo> _createUpdateParameters = new List<ParameterInfo>();
        /// <summary>
        /// 1 requires a readable source page, 2 requires full CRUD plus IsUpdated, and other values
        /// skip validation.
        /// </summary>
        private int _proxyType;
        private bool _useNtlm;

        public MethodInfo ReadMultipleMethod
        {
            get
            {
                return _readMultipleMethod;
            }
        }
        public MethodInfo ReadMethod
        {
            get
            {
                return _readMethod;
            }
        }
        public MethodInfo CreateMethod
        {
            get
            {
                return _createMethod;
            }
        }
        public MethodInfo UpdateMethod
        {
            get
            {
                return _updateMethod;
            }
        }
        public MethodInfo DeleteMethod
        {
            get
            {
                return _deleteMethod;
            }
        }
        public IList<MethodInfo> AdditionalDeleteList
        {
            get
            {
                return _additionalDeleteList;
            }
        }
        public MethodInfo IsUpdatedMethod
        {
            get
            {
                return _isUpdatedMethod;
            }
        }
        public IList<Type> AllServiceTypes
        {
            get
            {
                return _allServiceTypes;
            }
        }
        public Type ObjectType
        {
            get
            {
                return _objectType;
            }
        }
        public Type FieldsType
        {
            get
            {
                return _fieldsType;
            }
        }
        public Type FilterType
        {
            get
            {
                return _filterType;
            }
        }
        public PropertyInfo FilterFieldProperty
        {
            get
            {
                return _filterFieldProperty;
            }
        }
        public PropertyInfo FilterCriteriaProperty
        {
            get
            {
                return _filterCriteriaProperty;
            }
        }
        public IList<ParameterInfo> ReadParamater
        {
            get
            {
                return _readParameters;
            }
        }
        public IList<ParameterInfo> CreateUpdateParamater
        {
            get
            {
                return _createUpdateParameters;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Wraps an existing proxy with no URL, credentials or assembly, so SetUrlCredentials and
        /// GetFields cannot be used on this instance.
        /// </summary>
        public NavPageServiceHelper(object service)
        {
            _service = service;
            Initialize();
        }

        public NavPageServiceHelper(Assembly assembly, int authtype, string typename, string url, bool useCredentials
            , bool useNtlm, string domain, string username, string password, int proxyType)
        {
            _authtype = authtype;
            _assembly = assembly;
            _useCredentials = useCredentials;
            _useNtlm = useNtlm;
            _domain = domain;
            _username = username;
            _password = password;
            _url = url;
            _proxyType = proxyType;

            // The generated proxy class is looked up as "<typename>_Service"; a missing type makes
            // Activator.CreateInstance throw.
            var serviceType = assembly.GetType(typename + "_Service");
            _service = Activator.CreateInstance(serviceType);
            // Credentials are set through reflection, because the proxy type is only known at run
            // time.
            if (authtype == 0)
            {
                if (_useCredentials)
                {
                    // The CredentialCache entry is keyed on the URL prefix and scheme, so it is
                    // only offered to requests under this URL; Negotiate is used unless NTLM is
                    // asked for.
                    string authenticationType = "Negotiate";
                    if (_useNtlm)
                    {
                        authenticationType = "NTLM";
                    }
                    var networkCred = new CredentialCache();
                    networkCred.Add(new Uri(url), authenticationType, new NetworkCredential(username, password, domain));
                    _service.GetType().GetProperty("Credentials").SetValue(_service, networkCred, null);
                }
                else
                {
                    _service.GetType().GetProperty("UseDefaultCredentials").SetValue(_service, true, null);
                }
            }
            else
            {
                // Any non-zero authtype sends Basic credentials without a domain.
                var basicCredentials = new CredentialCache();
                basicCredentials.Add(new Uri(url), "Basic", new NetworkCredential(username, password));
                _service.GetType().GetProperty("Credentials").SetValue(_service, basicCredentials, null);
            }

            _allServiceTypes = assembly.GetTypes();

            Initialize();
        }


        /// <summary>
        /// Finds the proxy methods by name and derives the record, filter and field enum types from
        /// ReadMultiple's signature. GetMethod throws AmbiguousMatchException if the proxy has two
        /// overloads with one of these names.
        /// </summary>
        private void Initialize()
        {
            // Identify the primary methods
            _readMultipleMethod = _service.GetType().GetMethod("ReadMultiple");
            _createMethod = _service.GetType().GetMethod("Create");
            _readMethod = _service.GetType().GetMethod("Read");
            _updateMethod = _service.GetType().GetMethod("Update");
            _deleteMethod = _service.GetType().GetMethod("Delete");
            _additionalDeleteList = new List<MethodInfo>();
            foreach (var method in _service.GetType().GetMethods().Where(x => x.Name.Contains("Delete") && x.Name != "Delete"))
                _additionalDeleteList.Add(method);

            _isUpdatedMethod = _service.GetType().GetMethod("IsUpdated");

            // Source pages only need ReadMultiple; destination pages also need Create, Update,
            // Delete and IsUpdated.
            if (_proxyType == 1)
                if (_readMultipleMethod == null)
                    throw new Exception("Not a valid data NAV Page Service");

            if (_proxyType == 2)
            {
                if (_readMultipleMethod == null || _createMethod == null || _updateMethod == null || _deleteMethod == null || _isUpdatedMethod == null)
                    throw new Exception("Not a valid destination NAV Page Service");
            }


            // ReadMultiple returns an array of records, so its element type is the record type.
            _objectType = _readMultipleMethod.ReturnParameter.ParameterType.GetElementType();
            foreach (var param in (_readMultipleMethod.GetParameters()))
            {
                // Collection stops at the first parameter whose type name contains "Filter";
                // parameters after it are filled by ReadMultiple itself.
                if (param.ParameterType.Name.Contains("Filter"))
                    break;


                _readParameters.Add(param);

            }
            if (_createMethod != null)
            {
                foreach (var param in _createMethod.GetParameters())
                {
                    // Collection stops at the first reference type other than string, which is the
                    // record argument itself.
                    if (!IsTypePrimitive(param.ParameterType))
                        break;

                    _createUpdateParameters.Add(param);


                }

            }
            // The filter parameter is an array, so its element type is the filter class whose
            // Field and Criteria properties are cached below.
            var filterMethod = _readMultipleMethod.GetParameters().FirstOrDefault(x => x.ParameterType.Name.Contains("Filter"));
            if (filterMethod != null)
                _filterType = filterMethod.ParameterType.GetElementType();

            // The type of the filter's Field property is the field enum, which CreateFilter parses
            // names into.
            _filterFieldProperty = _filterType.GetProperty("Field");
            _filterCriteriaProperty = _filterType.GetProperty("Criteria");
            _fieldsType = _filterFieldProperty.PropertyType;
        }

        #endregion

        #region NavFields
        /// <summary>
        /// IsValueType already covers primitives, enums and structs, so in effect this tests for a
        /// value type or string.
        /// </summary>
        private bool IsTypePrimitive(Type t)
        {

            return t.IsPrimitive || t.IsValueType || (t == typeof(string));
        }
        /// <summary>
        /// Builds field infos from a record type named in the compiled assembly, using that same
        /// type for both the name source and the property lookup.
        /// </summary>
        public NavFields GetFields(string type)
        {
            var objType = _assembly.GetType(type);
            return new NavFields(objType, objType);
        }

        public NavFields Fields
        {
            get { return _fields ?? (_fields = new NavFields(_objectType, _objectType)); }
        }

        public NavPageFieldInfo[] PrimaryKeyFields
        {
            get
            {
                // The key fields are the parameters of Read, matched to field infos by parameter
                // name; the Fields indexer throws if a name has no field.
                if (_primaryKeyFields == null)
                {
                    ParameterInfo[] parameters = _readMethod.GetParameters();
                    _primaryKeyFields = new NavPageFieldInfo[parameters.Length];
                    int n = 0;
                    foreach (ParameterInfo pi in parameters)
                    {
                        _primaryKeyFields[n++] = Fields[pi.Name];
                    }
                }
                return _primaryKeyFields;
            }
        }
        #endregion

        #region CRUD Operations
        public Object Read(params string[] values)
        {
            return null;
        }

        /// <summary>
        /// Reads the record again by passing its key field values, in Read's parameter order, to
        /// the proxy's Read method.
        /// </summary>
        public Object ReRead(Object obj)
        {
            var values = new object[PrimaryKeyFields.Length];
            var n = 0;
            foreach (var pi in PrimaryKeyFields)
            {
                values[n++] = pi.GetValue(obj);
            }
            return _readMethod.Invoke(_service, values);
        }

        /// <summary>
        /// Passes a record key to the proxy's IsUpdated and unboxes its bool result.
        /// </summary>
        public bool IsUpdated(string key)
        {
            return (bool)_isUpdatedMethod.Invoke(_service, new object[] { key });
        }

        /// <summary>
        /// Builds the argument list as the caller's leading parameters, then the filter array, then
        /// null and 0 for the last two parameters. parameters must match ReadParamater in count and
        /// order.
        /// </summary>
        public Object[] ReadMultiple(ArrayList filterArrayList, string company, Object[] parameters)
        {
            SetUrlCredentials(company);

            var parameterList = parameters.ToList();
            // ToArray(FilterType) creates an array typed as the filter class, which reflection
            // needs to match the parameter; no filters are sent as null.
            parameterList.Add(filterArrayList.Count == 0 ? null : filterArrayList.ToArray(FilterType));
            parameterList.Add(null);
            parameterList.Add(0);
            var invokeParameters = parameterList.ToArray();
            return (Object[])_readMultipleMethod.Invoke(_service, invokeParameters);

        }
        /// <summary>
        /// Appends the record after the caller's leading parameters and invokes Update.
        /// </summary>
        public Object Update(Object obj, string company, object[] parameters)
        {

            SetUrlCredentials(company);
            var parameterList = parameters.ToList();
            parameterList.Add(obj);


            var invokeParameters = parameterList.ToArray();

            _updateMethod.Invoke(_service, invokeParameters);

            // If the record parameter is passed by reference, Invoke writes the updated record
            // back into the array, so the last slot is returned.
            return invokeParameters.Last();
        }

        /// <summary>
        /// Points the proxy at the company's endpoint and rebuilds the credential cache, because a
        /// cache entry keyed on the old URL would not match the new one.
        /// </summary>
        private void SetUrlCredentials(string company)
        {
            PropertyInfo serviceUrl = _service.GetType().GetProperty("Url");
            int n = (_url).IndexOf("Page/");
            // Inserts the company before the "Page/" segment. Example: "…/WS/Page/Customer" keeps
            // "…/WS/", adds "Main", then adds the text from the slash before "Page/", giving
            // "…/WS/Main/Page/Customer".
            string widenedBackToBaseUrl = (_url).Substring(0, n) + company + (_url).Substring(n - 1, (_url).Length - n + 1);
            serviceUrl.SetValue(_service, widenedBackToBaseUrl, null);
            //Update security
            if (_authtype == 0)
            {
                // With Windows authentication and default credentials, nothing is changed, and the
                // setting made in the constructor stays in force.
                if (_useCredentials)
                {
                    string authenticationType = "Negotiate";
                    if (_useNtlm)
                    {
                        authenticationType = "NTLM";
                    }
                    var networkCred = new CredentialCache();
                    networkCred.Add(new Uri(widenedBackToBaseUrl), authenticationType, new NetworkCredential(_username, _password, _domain));
                    _service.GetType().GetProperty("Credentials").SetValue(_service, networkCred, null);
                }
            }
            else
            {
                var basicCredentials = new CredentialCache();
                basicCredentials.Add(new Uri(widenedBackToBaseUrl), "Basic", new NetworkCredential(_username, _password));
                _service.GetType().GetProperty("Credentials").SetValue(_service, basicCredentials, null);
            }

        }

        /// <summary>
        /// Same argument layout as Update; the last array slot is returned, so a record written
        /// back by Create reaches the caller.
        /// </summary>
        public Object Create(Object obj, string company, object[] parameters)
        {
            SetUrlCredentials(company);
            var parameterList = parameters.ToList();
            parameterList.Add(obj);


            var invokeParameters = parameterList.ToArray();

            _createMethod.Invoke(_service, invokeParameters);
            return invokeParameters.Last();

        }

        /// <summary>
        /// paramaters are passed to Delete unchanged and must match its signature.
        /// </summary>
        public bool Delete(object[] paramaters, string company)
        {
            SetUrlCredentials(company);
            var test = (bool)_deleteMethod.Invoke(_service, paramaters);

            return test;
        }

        public bool AdditionalDelete(string deleteMethodName, string key, string company)
        {
            SetUrlCredentials(company);
            // First throws InvalidOperationException when no extra delete method has exactly this
            // name.
            var test = (bool)_additionalDeleteList.First(x => x.Name == deleteMethodName).Invoke(_service, new object[] { key });

            return test;
        }
        #endregion

        #region FILTERS

        public Type GetFieldsType()
        {
            return _fieldsType;
        }
        public Type GetObjectType()
        {
            return _objectType;
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive, so fieldname must be the exact member name in the
        /// field enum, or ArgumentException is thrown.
        /// </summary>
        public Object CreateFilter(string fieldname, string criteria)
        {
            var filter = Activator.CreateInstance(_filterType);

            var x = Enum.Parse(_fieldsType, fieldname);
            _filterFieldProperty.SetValue(filter, x, null);
            _filterCriteriaProperty.SetValue(filter, criteria, null);
            return filter;
        }

        /// <summary>
        /// Parses view text of the form "SORTING(...) WHERE(Field=FILTER(criteria),...)" into
        /// filter objects. It returns null instead of an empty list when no filter is found, so
        /// callers must check for null.
        /// </summary>
        public ArrayList GetFiltersFromView(string view)
        {

            ArrayList filtersFromReport = new ArrayList();
            if (!string.IsNullOrEmpty(view))
            {
                // The SORTING block, when there is one, is read only to move view past it.
                if (view.Contains("SORTING("))
                    GetBlock("SORTING", ref view);
                var _whereClauseAndFilters = GetBlock("WHERE", ref view);
                while (true)
                {
                    // Each pass takes the text before "=FILTER" as the field name and the balanced
                    // parentheses after it as the criteria. Example:
                    // "No.=FILTER(1000..2000),Blocked=FILTER(No)" yields ("No", "1000..2000"),
                    // then ("Blocked", "No").
                    var n = _whereClauseAndFilters.IndexOf("=FILTER");
                    if (n < 0)
                        break;
                    // WSName turns the view's caption-style name into the enum member name used by
                    // CreateFilter.
                    var field = WSName(_whereClauseAndFilters.Substring(0, n));
                    var filter = GetBlock("FILTER", ref _whereClauseAndFilters);
                    filtersFromReport.Add(CreateFilter(field, filter));
                    // Strips the comma that separates one filter from the next, so the next pass
                    // starts at a field name.
                    if (_whereClauseAndFilters.StartsWith(","))
                        _whereClauseAndFilters = _whereClauseAndFilters.Remove(0, 1);
                }
            }
            if (filtersFromReport.Count == 0)
                return null;
            return filtersFromReport;

        }
        /// <summary>
        /// Returns the text inside "p(" up to its matching ')' and leaves view holding the rest
        /// after that ')'. Nested parentheses are counted, so "FILTER((A|B))" returns "(A|B)". When
        /// "p(" is absent, view is cleared and "" returned.
        /// </summary>
        public static string GetBlock(string p, ref string view)
        {
            int i = view.IndexOf(p + "(");
            if (i < 0)
            {
                view = "";
                return "";
            }

            view = view.Remove(0, i + p.Length + 1);
            var n = 0;
            var a = 0;
            // a counts open nested parentheses; only a ')' at depth 0 ends the block.
            while (n < view.Length)
            {
                if (view[n] == ')')
                {
                    if (a == 0)
                    {

                        break;
                    }
                    a--;

                }
                else if (view[n] == '(')
                {
                    a++;
                }
                n++;
            }
            var res = view.Substring(0, n);
            view = view.Substring(n + 1);
            return res;

        }

        /// <summary>
        /// Maps a field caption to an identifier. Runs of punctuation and spaces collapse into one
        /// '_', '%' becomes "Percent" and trailing '_' are trimmed. Example: "Unit Price (LCY)"
        /// becomes "Unit_Price_LCY".
        /// </summary>
        public static string WSName(string navName)
        // Convert NAV name to C# name
        {
            // A quoted name loses its first and last characters, so "\"No.\"" becomes "No.".
            if (navName.StartsWith("\""))
                navName = navName.Remove(navName.Length - 1).Remove(0, 1);
            var sb = new StringBuilder(navName.Length);
            int i;
            char chLast = (char)0;
            for (i = 0; i < navName.Length; i++)
            {
                char ch = navName[i];
                switch (ch)
                {
                    case '%':
                        sb.Append("Percent");
                        // Setting chLast to a letter after "Percent" means a following space still
                        // adds a separator.
                        chLast = 't';
                        break;
                    case ' ':
                    case '"':
                    case '(':
                    case ')':
                    case '-':
                    case '.':
                    case '/':
                    case '@':
                    case '\\':
                        // Only one '_' is added per run of separators, so "A - B" becomes "A_B".
                        if (chLast != '_')
                        {
                            sb.Append('_');
                            chLast = '_';
                        }
                        break;
                    default:
                        sb.Append(ch);
                        chLast = ch;
                        break;
                }
            }
            String VSName = sb.ToString();
            VSName = VSName.TrimEnd('_');
            // A name made only of separators would vanish, so every character is spelled out
            // instead. Example: "..." gives "_dot__dot__dot_".
            if (String.IsNullOrEmpty(VSName))
            {
                sb.Length = 0;
                for (int n = 0; n < navName.Length; n++)
                {
                    char c = navName[n];
                    switch (c)
                    {
                        case '@':
                            sb.Append("_at_");
                            break;
                        case '"':
                            sb.Append("_quote_");
                            break;
                        case '.':
                            sb.Append("_dot_");
                            break;
                        case '/':
                            sb.Append("_slash_");
                            break;
                        case '(':
                            sb.Append("_leftparenthesis_");
                            break;
                        case ')':
                            sb.Append("_rightparenthesis_");
                            break;
                        case '\\':
                            sb.Append("_backslash_");
                            break;
                        case '-':
                            sb.Append("_minus_");
                            break;
                        case ' ':
                            sb.Append("_blank_");
                            break;
                        case '_':
                            sb.Append("_underscore_");
                            break;
                        default:
                            sb.Append(XmlConvert.EncodeName(c.ToString(CultureInfo.InvariantCulture)));
                            break;
                    }
                }
                VSName = sb.ToString();
            }
            else
                VSName = VSName.TrimEnd('_');

            // A name ending in "Subform" has every "Subform" replaced with "MsNavDestLine".
            if (VSName.EndsWith("Subform", StringComparison.Ordinal))
                VSName = VSName.Replace("Subform", "MsNavDestLine");
            // Any character not allowed in an XML name is escaped, so the result can match names
            // in the generated proxy.
            VSName = XmlConvert.EncodeName(VSName);


            return VSName;



        }

        #endregion

        /// <summary>
        /// Only drops the assembly reference; the proxy object and the cached reflection data stay
        /// in place.
        /// </summary>
        public void Dispose()
        {
            _assembly = null;
        }
    }

}
