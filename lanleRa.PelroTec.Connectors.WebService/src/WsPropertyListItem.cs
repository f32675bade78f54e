/*
 * Stores one allowed value for a WsProperty, with a flag marking it as the default; the property's
 * ListItem collection holds these entries.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.WebService
{
    [DataContract, Serializable]
    public class WsPropertyListItem : lanleRa.PelroTec.Engine.EntityBase
    {
        #region Public Properties
        /// <summary>
        /// Unlike the other entity classes in this folder, these members are virtual and can be
        /// overridden by a subclass.
        /// </summary>
        public virtual Guid Id { get; set; }

        [DataMember]
        public virtual WsProperty WsProperty { get; set; }

        private string _value;
        [DataMember]
        public virtual string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private bool _default;
        [DataMember]
        public virtual bool IsDefault
        {
            get { return _default; }
            set { _default = value; }
        }
        #endregion

        #region Constructors
        public WsPropertyListItem()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// New items start with an empty value and are not marked as the default; CheckRequired
        /// then always accepts them.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _value = string.Empty;
            _default = false;
        }

        public override bool CheckRequired()
        {
            return true;
        }
        #endregion
    }
}
