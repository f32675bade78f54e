/*
 * Holds the root configuration of a web service destination: name, URL, optional credentials, WSDL
 * error handling, timeout, endpoint, method and return type. It also carries its service lines,
 * return lines, child maps and the raw bytes of the generated proxy assembly. HandleDerivedSetup
 * fills the defaults and CheckRequired checks the minimum needed. Equality rests on WebServiceName
 * alone, so two instances with the same name count as the same service in sets and dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    public class WsService : EntityBase
    {
        public Guid Id { get; set; }

        private string _webServiceName;
        [DataMember]
        public string WebServiceName
        {
            get { return _webServiceName; }
            set { _webServiceName = value; }
        }

        private string _webServiceUrl;
        [DataMember]
        public string WebServiceUrl
        {
            get { return _webServiceUrl; }
            set { _webServiceUrl = value; }
        }

        private bool _useCredentials;
        [DataMember]
        public bool UseCredentials
        {
            get { return _useCredentials; }
            set { _useCredentials = value; }
        }

        private string _userName;
        [DataMember]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _password;
        [DataMember]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private bool _ignoreErrors;
        [DataMember]
        public bool IgnoreWsdlErrors
        {
            get { return _ignoreErrors; }
            set { _ignoreErrors = value; }
        }

        /// <summary>
        /// Each WsServiceLine also holds a WsService back reference; nothing in this class keeps
        /// the two sides in step when lines are added or removed.
        /// </summary>
        private IList<WsServiceLine> _serviceLines;
        [DataMember]
        public IList<WsServiceLine> ServiceLines
        {
            get { return _serviceLines; }
            set { _serviceLines = value; }
        }

        /// <summary>
        /// Backing field for DllFile, holding the proxy assembly bytes. Neither it nor DllFile
        /// carries [DataMember], so the bytes go through binary serialization but not data-contract
        /// serialization.
        /// </summary>
        public byte[] _dllFile;

        private string _proxyClientName;

        private int _maxTimeOutMins;
        /// <summary>
        /// Max Time out in mins
        /// </summary>
        [DataMember]
        public int MaxTimeOutMins
        {
            get { return _maxTimeOutMins; }
            set { _maxTimeOutMins = value; }
        }

        private string _serviceEndpoint;
        [DataMember]
        public string ServiceEndpoint
        {
            get { return _serviceEndpoint; }
            set { _serviceEndpoint = value; }
        }

        private string _methodName;
        [DataMember]
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        private string _methodReturnType;
        [DataMember]
        public string MethodReturnType
        {
            get { return _methodReturnType; }
            set { _methodReturnType = value; }
        }

        private DestinationReturnType _destinationReturnType;
        [DataMember]
        public DestinationReturnType DestinationReturnType
        {
            get { return _destinationReturnType; }
            set { _destinationReturnType = value; }
        }

        [DataMember]
        public IList<ReturnLine> ReturnLines { get; set; }

        [DataMember]
        public IList<WebDestinationDataSourceMapLink> ChildMaps { get; set; }
        public byte[] DllFile
        {
            get { return _dllFile; }
            set { _dllFile = value; }
        }

        #region Constructors
        public WsService()
        { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Defaults are empty strings, empty line lists and a one-minute timeout; UseCredentials,
        /// IgnoreWsdlErrors, DestinationReturnType, ChildMaps and DllFile keep whatever they held.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _webServiceName = string.Empty;
            _webServiceUrl = string.Empty;
            _serviceLines = new List<WsServiceLine>();
            _maxTimeOutMins = 1;
            _serviceEndpoint = string.Empty;
            _methodName = string.Empty;
            _methodReturnType = string.Empty;
            _userName = string.Empty;
            _password = string.Empty;
            this.ReturnLines = new List<ReturnLine>();
        }

        public override bool CheckRequired()
        {
            // Requires a non-empty name, a non-empty URL and at least one service line;
            // _serviceLines must not be null here, which HandleDerivedSetup ensures.
            if (string.IsNullOrEmpty(_webServiceName) || string.IsNullOrEmpty(_webServiceUrl) || _serviceLines.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Matches any object castable to WsService whose WebServiceName is equal by ordinal string
        /// comparison. Null, other types and differing names give false, while two null names
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var retVal = false;
            if (obj != null)
            {
                var ws = obj as WsService;
                if (ws != null)
                {
                    retVal = WebServiceName == ws.WebServiceName;
                }
            }
            return retVal;
        }

        public override int GetHashCode()
        {
            // Hashes the service name alone, matching Equals. A null name is hashed as empty.
            return (WebServiceName ?? string.Empty).GetHashCode();
        }

        #endregion
    }
}
