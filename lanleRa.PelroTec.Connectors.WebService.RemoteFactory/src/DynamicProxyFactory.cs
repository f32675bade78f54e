/*
 * Written for the build from its callers (DynamicProxyHelper, AssemblyHelper): builds a client
 * proxy assembly for a web service at run time. The factory reads the service description and
 * the documents it references over HTTP (with optional credentials), imports its contracts and
 * endpoints, generates the client code and compiles it (to assemblyFileName when one is given);
 * CreateProxy makes a client for one contract over the imported endpoint's binding and address,
 * which DynamicProxy then calls by name.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Web.Services.Discovery;

namespace lanleRa.PelroTec.Connectors.WebService.RemoteFactory
{
    public class DynamicProxyFactoryOptions
    {
        public enum FormatModeOptions
        {
            Auto,
            XmlSerializer,
            DataContractSerializer
        }

        public FormatModeOptions FormatMode { get; set; }
    }

    [Serializable]
    public class DynamicProxyException : ApplicationException
    {
        public DynamicProxyException(string message) : base(message)
        {
        }

        public IEnumerable<MetadataConversionError> MetadataImportErrors { get; set; }
        public IEnumerable<CompilerError> CompilationErrors { get; set; }
    }

    public class DynamicProxyFactory
    {
        private readonly ServiceEndpointCollection _endpoints;

        public DynamicProxyFactory(string wsdlUri, bool ignoreWsdlErrors, bool useCredentials, string userName, string password, string assemblyFileName)
        {
            // The description and the documents it references, read over HTTP GET.
            var discovery = new DiscoveryClientProtocol { AllowAutoRedirect = true, UseDefaultCredentials = !useCredentials };
            if (useCredentials)
                discovery.Credentials = new NetworkCredential(userName, password);
            discovery.DiscoverAny(wsdlUri);
            discovery.ResolveAll();
            var sections = new List<MetadataSection>();
            foreach (var document in discovery.Documents.Values)
            {
                if (document is System.Web.Services.Description.ServiceDescription)
                    sections.Add(MetadataSection.CreateFromServiceDescription((System.Web.Services.Description.ServiceDescription)document));
                else if (document is System.Xml.Schema.XmlSchema)
                    sections.Add(MetadataSection.CreateFromSchema((System.Xml.Schema.XmlSchema)document));
            }
            var importer = new WsdlImporter(new MetadataSet(sections));
            var contracts = importer.ImportAllContracts();
            _endpoints = importer.ImportAllEndpoints();
            if (!ignoreWsdlErrors && importer.Errors.Any(e => !e.IsWarning))
                throw new DynamicProxyException("There was an error in importing the metadata.") { MetadataImportErrors = importer.Errors };

            var unit = new CodeCompileUnit();
            var generator = new ServiceContractGenerator(unit);
            foreach (var contract in contracts)
                generator.GenerateServiceContractType(contract);
            // Mono's importer leaves a request's action at "*"; the binding's soapAction is what the
            // service routes on, so the generated contract (named after its port type) gets it.
            var actions = new Dictionary<string, string>();
            foreach (var binding in discovery.Documents.Values.OfType<System.Web.Services.Description.ServiceDescription>().SelectMany(d => d.Bindings.Cast<System.Web.Services.Description.Binding>()))
                foreach (System.Web.Services.Description.OperationBinding operation in binding.Operations)
                    foreach (var soap in operation.Extensions.OfType<System.Web.Services.Description.SoapOperationBinding>())
                        actions[binding.Type.Name + "/" + operation.Name] = soap.SoapAction;
            string action;
            foreach (CodeNamespace space in unit.Namespaces)
                foreach (CodeTypeDeclaration type in space.Types)
                    foreach (CodeTypeMember member in type.Members)
                        foreach (CodeAttributeDeclaration attribute in member.CustomAttributes)
                            foreach (CodeAttributeArgument argument in attribute.Arguments)
                                if (argument.Name == "Action" && "*".Equals((argument.Value as CodePrimitiveExpression)?.Value) && actions.TryGetValue(type.Name + "/" + member.Name, out action))
                                    argument.Value = new CodePrimitiveExpression(action);

            var parameters = new CompilerParameters(new[] { "System.dll", "System.Xml.dll", "System.Data.dll", "System.Runtime.Serialization.dll", "System.ServiceModel.dll" });
            if (string.IsNullOrEmpty(assemblyFileName))
                parameters.GenerateInMemory = true;
            else
                parameters.OutputAssembly = assemblyFileName;
            using (var provider = CodeDomProvider.CreateProvider("C#"))
            {
                var results = provider.CompileAssemblyFromDom(parameters, unit);
                if (results.Errors.HasErrors)
                    throw new DynamicProxyException("There was an error in compiling the proxy code.") { CompilationErrors = results.Errors.Cast<CompilerError>().ToList() };
                ProxyAssembly = results.CompiledAssembly;
            }
        }

        public IEnumerable<ServiceEndpoint> Endpoints
        {
            get { return _endpoints; }
        }

        public IEnumerable<System.ServiceModel.Channels.Binding> Bindings
        {
            get { return _endpoints.Select(e => e.Binding).Distinct(); }
        }

        public Assembly ProxyAssembly { get; set; }

        /// <summary>
        /// A client of the generated contract interface named contractName, over the binding and
        /// address of the endpoint imported for that contract.
        /// </summary>
        public DynamicProxy CreateProxy(string contractName)
        {
            var endpoint = _endpoints.FirstOrDefault(e => e.Contract.Name == contractName);
            if (endpoint == null)
                throw new DynamicProxyException(string.Format("No endpoint found for contract {0}.", contractName));
            var types = ProxyAssembly.GetTypes();
            var contractType = types.FirstOrDefault(t => t.IsInterface && t.Name == contractName)
                ?? types.First(t => t.IsInterface && t.GetCustomAttributes(typeof(ServiceContractAttribute), false).Cast<ServiceContractAttribute>().Any(a => a.Name == contractName));
            var clientType = types.First(t => t.IsClass && !t.IsAbstract && typeof(ClientBase<>).MakeGenericType(contractType).IsAssignableFrom(t));
            return new DynamicProxy(contractType, Activator.CreateInstance(clientType, endpoint.Binding, endpoint.Address));
        }
    }

    /// <summary>
    /// A generated client object: ProxyType is its contract interface, ObjectType its class.
    /// </summary>
    public class DynamicProxy
    {
        private readonly object _instance;

        public DynamicProxy(Type proxyType, object instance)
        {
            ProxyType = proxyType;
            _instance = instance;
        }

        public Type ProxyType { get; private set; }

        public Type ObjectType
        {
            get { return _instance.GetType(); }
        }

        public object CallMethod(string method, params object[] parameters)
        {
            return ObjectType.InvokeMember(method, BindingFlags.InvokeMethod, null, _instance, parameters);
        }

        public object GetProperty(string property)
        {
            return ObjectType.GetProperty(property).GetValue(_instance, null);
        }
    }
}
