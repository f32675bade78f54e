/*
 * Written for the build from its callers and WebServiceDataSourceSetupMap: a stored web service
 * data source setup, named by its Id, with the service URL, chosen endpoint and method, credentials,
 * timeout, the proxy assembly bytes and the method's lines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// Unlike the Guid keys of the other entities in this namespace, the key here is the string Id.
    /// It carries a DataMember, so it travels with the serialized setup.
    /// </summary>
    [DataContract, Serializable]
    public class WebServiceDataSourceSetup : EntityBase
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Url { get; set; }
        [DataMember]
        public bool IgnoreWsdlErrors { get; set; }
        [DataMember]
        public string ProxyClientName { get; set; }
        [DataMember]
        public string BindingType { get; set; }
        [DataMember]
        public string EndpointName { get; set; }
        [DataMember]
        public string MethodName { get; set; }
        [DataMember]
        public string MethodReturnType { get; set; }
        [DataMember]
        public bool UseCredentials { get; set; }
        [DataMember]
        public string DomainName { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public int MaxTimeOutMins { get; set; }
        /// <summary>
        /// DllFile has no DataMember attribute, so the proxy assembly bytes are not part of the
        /// data contract, unlike the other settings and the lines.
        /// </summary>
        public byte[] DllFile { get; set; }
        [DataMember]
        public IList<MethodLine> Lines { get; set; }

        /// <summary>
        /// All text fields start empty rather than null, and Lines starts as an empty list.
        /// MaxTimeOutMins starts at 1, not 0. IgnoreWsdlErrors and UseCredentials stay false, and
        /// DllFile stays null.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            Id = string.Empty;
            Url = string.Empty;
            ProxyClientName = string.Empty;
            BindingType = string.Empty;
            EndpointName = string.Empty;
            MethodName = string.Empty;
            MethodReturnType = string.Empty;
            DomainName = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            MaxTimeOutMins = 1;
            Lines = new List<MethodLine>();
        }

        public override bool CheckRequired()
        {
            // A setup passes once Id and Url are both non-null and non-empty. The endpoint,
            // method, credentials and DllFile are not checked, so Id "Orders" with an empty Url
            // fails, while any Url with an empty MethodName passes.
            return !string.IsNullOrEmpty(Id) && !string.IsNullOrEmpty(Url);
        }
    }
}
