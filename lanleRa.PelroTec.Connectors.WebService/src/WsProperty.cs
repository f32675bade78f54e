/*
 * Describes one property of a web service line as a data-contract entity: its names, type name,
 * header path, parameter name, array flag and an int pair NodeId/ParentNodeId. Below it sit lists
 * of derived class entries and list items, and it keeps a back reference to the owning
 * WsServiceLine. HandleDerivedSetup gives fresh instances empty strings and empty lists.
 * TechnicalDisplayName builds a column-style name from the header path, and Copy clones the scalar
 * fields so they can be reused under a line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// Only [DataMember] members take part in data-contract serialization, so Id and the computed
    /// TechnicalDisplayName are left out there. Binary serialization under [Serializable] writes
    /// every field, including the backing field of Id.
    /// </summary>
    [DataContract, Serializable]
    public class WsProperty : EntityBase
    {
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

        private string _name;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _propertyTypeName;
        [DataMember]
        public string PropertyType
        {
            get { return _propertyTypeName; }
            set { _propertyTypeName = value; }
        }        

        /// <summary>
        /// NodeId and ParentNodeId are stored as given; nothing in this class checks that a
        /// ParentNodeId matches the NodeId of another property.
        /// </summary>
        private int _nodeId;
        [DataMember]
        public int NodeId
        {
            get { return _nodeId; }
            set { _nodeId = value; }
        }

        private int _parentNodeId;
        [DataMember]
        public int ParentNodeId
        {
            get { return _parentNodeId; }
            set { _parentNodeId = value; }
        }

        private string _headerProperty;
        [DataMember]
        public string HeaderPropertyTypes
        {
            get { return _headerProperty; }
            set { _headerProperty = value; }
        }

        private string _headerPropertyName;
        [DataMember]
        public string HeaderPropertyName
        {
            get { return _headerPropertyName; }
            set { _headerPropertyName = value; }
        }

        private string _parameterName;
        [DataMember]
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        /// <summary>
        /// Backed by _sequence, which is declared further down in the Lazy Loaded region.
        /// </summary>
        [DataMember]
        public int SequenceNumber
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        private bool _isArrayMember;
        [DataMember]
        public bool IsArrayMember
        {
            get { return _isArrayMember; }
            set { _isArrayMember = value; }
        }


        [System.Xml.Serialization.XmlIgnore]
        public string TechnicalDisplayName
        {
            get 
            {
                // Semicolons in the header path become underscores and the technical name is
                // appended. For example, HeaderPropertyName "Order;Line" with TechnicalName "Qty"
                // gives "Order_Line_Qty", and an empty or null header path gives just "Qty".
                if (!string.IsNullOrEmpty(HeaderPropertyName))
                    return string.Format("{0}_{1}", HeaderPropertyName.Replace(";", "_"), TechnicalName);
                else
                    return TechnicalName;
            }
        }

        #region Lazy Loaded

        private int _sequence;

        private IList<WsPropertyDerivedClass> _derivedClasses;
        [DataMember]
        public IList<WsPropertyDerivedClass> DerivedClasses
        {
            get { return _derivedClasses; }
            set { _derivedClasses = value; }
        }

        private IList<WsPropertyListItem> _listItem;
        [DataMember]
        public IList<WsPropertyListItem> ListItem
        {
            get { return _listItem; }
            set { _listItem = value; }
        }

        private WsServiceLine _serviceLine;
        [DataMember]
        public WsServiceLine WsServiceLine
        {
            get { return _serviceLine; }
            set { _serviceLine = value; }
        }
        #endregion

        #region Constructors
        public WsProperty()
        {
            
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Resets the strings to empty, the sequence to 0 and both lists to new empty lists;
        /// NodeId, ParentNodeId, IsArrayMember and WsServiceLine keep their current values.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _technicalName = string.Empty;
            _displayName = string.Empty;
            _propertyTypeName = string.Empty;
            _sequence = 0;
            _derivedClasses = new List<WsPropertyDerivedClass>();
            _listItem = new List<WsPropertyListItem>();
            _headerProperty = string.Empty;
            _name = string.Empty;
            _parameterName = string.Empty;
            _headerPropertyName = string.Empty;
        }
            
        /// <summary>
        /// No field is required, so this always reports success.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }
            
        /// <summary>
        /// The copy shares the same WsServiceLine reference rather than cloning it. It leaves Id,
        /// SequenceNumber, IsArrayMember, DerivedClasses and ListItem at their defaults, so those
        /// lists stay null until HandleDerivedSetup or an assignment fills them.
        /// </summary>
        public WsProperty Copy()
        {
            return new WsProperty
            {
                DisplayName = this.DisplayName,                
                HeaderPropertyName = this.HeaderPropertyName,
                HeaderPropertyTypes = this.HeaderPropertyTypes,
                Name = this.Name,
                NodeId = this.NodeId,
                ParameterName = this.ParameterName,
                ParentNodeId = this.ParentNodeId,
                PropertyType = this.PropertyType,
                TechnicalName = this.TechnicalName,
                WsServiceLine = this.WsServiceLine
            };
        }
        #endregion
    }
}
