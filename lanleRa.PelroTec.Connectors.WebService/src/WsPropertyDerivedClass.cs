/*
 * Holds a single class name (BaseClassName) tied to a WsProperty through a back reference; the
 * property's DerivedClasses list collects these entries.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    public class WsPropertyDerivedClass : EntityBase
    {
        public Guid Id { get; set; }

        private string _baseClassName;
        [DataMember]
        public string BaseClassName
        {
            get { return _baseClassName; }
            set { _baseClassName = value; }
        }

        private WsProperty _wsProperty;
        [DataMember]
        public WsProperty WsProperty
        {
            get { return _wsProperty; }
            set { _wsProperty = value; }
        }

        #region Constructors
        public WsPropertyDerivedClass()
        {
        }
        #endregion

        #region Public Methods
        public override void HandleDerivedSetup()
        {
            _baseClassName = string.Empty;
        }

        /// <summary>
        /// An entry is valid only when BaseClassName is non-empty, and null and the empty string
        /// both fail. Because the setup hook starts it as empty, a new entry fails until a name is
        /// set.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_baseClassName))
                return false;
            return true;
        }
        #endregion
    }
}
