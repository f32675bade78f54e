/*
 * Defines the abstract base that destinations and data sources derive from, adding an id, a name,
 * a description and default/local flags to EntityBase. These five values are data-contract
 * members; LocalServer is left out of XML serialisation. HandleDerivedSetup resets the name and
 * description to empty and both flags to false, but leaves Id alone. CheckRequired always passes
 * and Dispose does nothing. Derived classes must supply JSON details, connection validation,
 * default tenants and a usage check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Destinations and Data sources will all inherit depending on connectoion makeup.
    /// </summary>
    [DataContract]
    public abstract class ConnectorInstance : EntityBase, IDisposable
    {
        #region Private Members

        private Guid _id;
        private string _name;
        private string _description;
        private bool _isDefault, _isLocal;

        #endregion Private Members

        #region Public Properties

        [XmlIgnore]
        public abstract LocalServer LocalServer { get; }

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string InstanceName
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        [DataMember]
        public bool IsLocal
        {
            get { return _isLocal; }
            set { _isLocal = value; }
        }

        #endregion Public Properties

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Id is not reset here, so a recycled instance keeps its identity while its text fields
        /// and flags return to defaults.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _name = String.Empty;
            _description = String.Empty;
            _isDefault = false;
            _isLocal = false;
        }

        #endregion Public Methods

        public override bool CheckRequired()
        {
            return true;
        }

        public abstract string GetJsonDetails();
        /// <summary>
        /// Reports the validation result as the return value and passes the reason back through
        /// message.
        /// </summary>
        public abstract bool ValidateConnection(out string message);

        public abstract IList<TenantBase> GetDefaultTenants();

        public abstract bool IsUsed();
    }
}
