/*
 * Describes one CRM SDK message as a serializable entity: its id, its entity, display and request
 * names, and flags for visibility and for entity, metadata and activity requests. Setup resets the
 * names, CheckRequired validates them, and GetScriptName turns the request name into a script name
 * without dots.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract]
    public class eCrmSdkMessage : EntityBase
    {
        private Int32 _id;
        private string _entityName;
        private string _niceName;
        private string _requestType;
        private Boolean _visible;
        private Boolean _isEntityRequest;
        private Boolean _isMetaRequest;
        private Boolean _isActivity;
      
        [DataMember]
        public virtual Int32 Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual String EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        [DataMember]
        public virtual String DisplayName
        {
            get { return _niceName; }
            set { _niceName = value; }
        }

        [DataMember]
        public virtual String RequestName
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        [DataMember]
        public virtual Boolean Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        [DataMember]
        public virtual Boolean IsEntityRequest
        {
            get { return _isEntityRequest; }
            set { _isEntityRequest = value; }
        }

        [DataMember]
        public virtual Boolean IsMetaRequest
        {
            get { return _isMetaRequest; }
            set { _isMetaRequest = value; }
        }

        [DataMember]
        public virtual Boolean IsActivityRequest
        {
            get { return _isActivity; }
            set { _isActivity = value; }
        }

        #region Methods

        /// <summary>
        /// XmlIgnore keeps this out of XmlSerializer output, and because it has no DataMember the
        /// DataContract serializer skips it too.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public String GetScriptName
        {
            // Replaces every dot with two underscores, so "Crm.Sdk.Create" becomes
            // "Crm__Sdk__Create"; it throws NullReferenceException while RequestName is null.
            get { return _requestType.Replace(".", "__"); }
        }

        public eCrmSdkMessage()
            : base() { }

        public override void HandleDerivedSetup()
        {
            // Only the entity and display names are reset; the request name and the flags keep
            // their values.
            _entityName = string.Empty;
            _niceName = string.Empty;
        }

        public override bool CheckRequired()
        {
            // True only when DisplayName and RequestName are both non-empty; EntityName is not
            // checked, so a DisplayName of "Create" with a null RequestName fails.
            return ((!String.IsNullOrEmpty(_niceName)) && (!String.IsNullOrEmpty(_requestType)));
        }        
        #endregion
    }
}
