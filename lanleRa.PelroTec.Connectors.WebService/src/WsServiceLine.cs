/*
 * Represents one node of a web service's configuration tree, typed by ServiceLineTypes as an
 * endpoint, method, parameter or property. Each line carries its names, position numbers and proxy
 * client name, plus the endpoint, method and parameter it belongs to. A line links up to its
 * WsService, down to its WsProperty list and derived class entries, and across to other lines
 * through ChildLines. HandleDerivedSetup resets the text fields to empty and the collections to
 * new empty lists before use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using JetBrains.Annotations;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    public class WsServiceLine : EntityBase
    {
        /// <summary>
        /// Id has no [DataMember], so data-contract serialization leaves it out.
        /// </summary>
        public Guid Id { get; set; }

        private string _technicalName;
        [DataMember]
        public string TechnicalName
        {
            get { return _technicalName; }
            set { _technicalName = value; }
        }

        private string _displayName;
        [DataMember]
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// LineNumber and LineSequence are plain ints that start at 0 after setup; no code here
        /// orders or renumbers lines by them.
        /// </summary>
        private int _lineNumber;
        [DataMember]
        public int LineNumber
        {
            get { return _lineNumber; }
            set { _lineNumber = value; }
        }

        private int _lineSequence;
        [DataMember]
        public int LineSequence
        {
            get { return _lineSequence; }
            set { _lineSequence = value; }
        }

        private string _headerProperty;
        [DataMember]
        public string HeaderProperty
        {
            get { return _headerProperty; }
            set { _headerProperty = value; }
        }

        [DataMember]
        public bool AllowAdd { get; set; }

        /// <summary>
        /// Not reset by HandleDerivedSetup, so a new line takes the enum's first member, EndPoint,
        /// unless one is assigned.
        /// </summary>
        private ServiceLineTypes _serviceLineType;
        [DataMember]
        public ServiceLineTypes ServiceLineType
        {
            get { return _serviceLineType; }
            set { _serviceLineType = value; }
        }

        private string _proxyClientName;
        /// <summary>
        /// Data-contract serialized and allowed to hold null, though the setup hook sets it to an
        /// empty string.
        /// </summary>
        [DataMember, CanBeNull]
        public string ProxyClientName
        {
            get { return _proxyClientName; }
            set { _proxyClientName = value; }
        }

        /// <summary>
        /// Initialised inline and not a [DataMember], so it is absent from data-contract output.
        /// DataContractSerializer creates objects without running field initializers, so ChildLines
        /// is null after such deserialization.
        /// </summary>
        private IList<WsServiceLine> _childLines = new List<WsServiceLine>();
        public IList<WsServiceLine> ChildLines
        {
            get { return _childLines; }
            set { _childLines = value; }
        }

        #region Lazy Loaded        
        private string _name;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _typeName;
        [DataMember]
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }        

        private IList<WsServiceLineDerivedClass> _derivedClasses;
        [DataMember]
        public IList<WsServiceLineDerivedClass> DerivedClasses
        {
            get { return _derivedClasses; }
            set { _derivedClasses = value; }
        }

        private string _serviceEndpointName;
        [DataMember]
        public string ServiceEndpointName
        {
            get { return _serviceEndpointName; }
            set { _serviceEndpointName = value; }
        }

        private IList<WsProperty> _properties;
        [DataMember]
        public IList<WsProperty> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        private string _methodName;
        [DataMember]
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        private string _parameterName;
        [DataMember]
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        /// <summary>
        /// Back reference to the owning service, mirrored by WsService.ServiceLines.
        /// </summary>
        private WsService _wsService;
        [DataMember]
        public WsService WsService
        {
            get { return _wsService; }
            set { _wsService = value; }
        }

        /// <summary>
        /// Members take the values 0 to 3 in declaration order, which makes EndPoint the value of
        /// an unassigned field.
        /// </summary>
        public enum ServiceLineTypes
        {
            EndPoint,
            Method,
            Parameter,
            Property,
            // the line kinds AssemblyHelper (Connectors.WebService.RemoteFactory) tells apart on a send run
            WebServiceInput,
            WebServiceOutput,
            Custom
        }
        #endregion

        #region Constructors
        public WsServiceLine()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Handles the initialization of the default values
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // ChildLines, AllowAdd, ServiceLineType and WsService are left untouched, and
            // ProxyClientName becomes empty rather than null.
            _technicalName = string.Empty;
            _displayName = string.Empty;
            _lineNumber = 0;
            _lineSequence = 0;
            _serviceEndpointName = string.Empty;
            _properties = new List<WsProperty>();
            _methodName = string.Empty;
            _headerProperty = string.Empty;
            _name = string.Empty;
            _typeName = string.Empty;
            _parameterName = string.Empty;
            _derivedClasses = new List<WsServiceLineDerivedClass>();
            _proxyClientName = string.Empty;
        }

        /// <summary>
        /// Written for the build: EntityBase asks every entity; a line has no required field.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
        #endregion
    }
}
