/*
 * Holds one IP address entry in the filter list of a WebServiceRequestSecurity record, with its
 * address type and address text. The parameterless constructor serves NHibernate, and the other
 * one links the entry to its parent record.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This represents a list of IP address to filter by when using the web services
    /// </summary>
    public class WebServiceIpFilter : EntityBase
    {
        private Guid _id;
        private WebServiceRequestSecurity _security;
        private IPAddressType _addressType;
        private string _iPAddress;

        /// <summary>
        /// The Id of the filter
        /// </summary>
        public virtual Guid Id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// The parent managment security
        /// </summary>
        public virtual WebServiceRequestSecurity WebServiceRequestSecurity { get { return _security; } set { _security = value; } }
        /// <summary>
        /// The IP address type
        /// </summary>
        public virtual IPAddressType IPAddressType { get { return _addressType; } set { _addressType = value; } }
        /// <summary>
        /// The IP address
        /// </summary>
        public virtual string IPAddressString { get { return _iPAddress; } set { _iPAddress = value; } }

        /// <summary>
        /// Default constructor for NHibernate
        /// </summary>
        public WebServiceIpFilter() { }

        /// <summary>
        /// Creates a new instance of a WebServiceIpFilter object
        /// </summary>
        public WebServiceIpFilter(WebServiceRequestSecurity security)
        {
            _security = security;
        }

        /// <summary>
        /// Runs derived setup code
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Setup clears the parent link, so CheckRequired returns false until a
            // WebServiceRequestSecurity is assigned again. New entries default to IPv4 with an
            // empty address.
            _security = null;
            _addressType = IPAddressType.IPv4;
            _iPAddress = string.Empty;
        }

        /// <summary>
        /// Checks to ensure that the type contains every required propety
        /// </summary>
        /// <returns>A bool that indicates whether or not all of the required properties are set</returns>
        public override bool CheckRequired()
        {
            // The address is only checked for being non-empty and is not parsed as an IP address;
            // any IPAddressType value is accepted.
            return _security != null && !string.IsNullOrEmpty(_iPAddress);
        }
    }
}
