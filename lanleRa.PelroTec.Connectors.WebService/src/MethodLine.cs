/*
 * Holds one entry of a web method's description: endpoint, method, property and header names,
 * their types, flags and node numbers. Each line may carry a list of MethodLineDerived entries
 * that point back to it, and it references a WebServiceDataSourceSetup. HandleDerivedSetup gives a
 * new line empty strings, false flags, zero node numbers and an empty derived list, and
 * CheckRequired accepts any state.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections;
using System.Collections.Generic;


namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// .NET Class for loading all of the Web Method for a particuler wsdl file.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MethodLine : EntityBase
    {
        #region Variable Declarations

        private Guid _id;
        private string _endPointName;
        private string _methodName;
        private string _propertyName;
        private string _headerType;
        private string _headerName;
        private string _propertyType;
        private string _baseClassType;
        private bool _alowAdd;
        private bool _addColumn;
        private int _nodeId;
        private int _parentNodeId;
        /// <summary>
        /// Derived classes for this line; each MethodLineDerived holds a MethodLine reference back
        /// to its owner.
        /// </summary>
        private IList<MethodLineDerived> _derivedClasses;
        private WebServiceDataSourceSetup _webServiceDataSourceSetup;

        #endregion

        #region Objects/Enums

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization leaves the id out while the
        /// other properties are written.
        /// </summary>
        public Guid Id { get { return _id; } set { _id = value; } }
        [System.Runtime.Serialization.DataMember]
        public string EnpointName { get { return _endPointName; } set { _endPointName = value; } }
        [System.Runtime.Serialization.DataMember]
        public string MethodName { get { return _methodName; } set { _methodName = value; } }
        [System.Runtime.Serialization.DataMember]
        public string PropertyName { get { return _propertyName; } set { _propertyName = value; } }
        [System.Runtime.Serialization.DataMember]
        public string HeaderType { get { return _headerType; } set { _headerType = value; } }
        [System.Runtime.Serialization.DataMember]
        public string HeaderName { get { return _headerName; } set { _headerName = value; } }
        [System.Runtime.Serialization.DataMember]
        public string PropertyType { get { return _propertyType; } set { _propertyType = value; } }
        [System.Runtime.Serialization.DataMember]
        public string BaseClassType { get { return _baseClassType; } set { _baseClassType = value; } }
        /// <summary>
        /// Backed by the field _alowAdd, which HandleDerivedSetup resets to false.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool AllowAdd { get { return _alowAdd; } set { _alowAdd = value; } }
        [System.Runtime.Serialization.DataMember]
        public bool AddColumn { get { return _addColumn; } set { _addColumn = value; } }
        [System.Runtime.Serialization.DataMember]
        public int NodeId { get { return _nodeId; } set { _nodeId = value; } }
        [System.Runtime.Serialization.DataMember]
        public int ParentNodeId { get { return _parentNodeId; } set { _parentNodeId = value; } }
        [System.Runtime.Serialization.DataMember]
        public IList<MethodLineDerived> DerivedClasses { get { return _derivedClasses; } set { _derivedClasses = value; } }
        /// <summary>
        /// Not reset by HandleDerivedSetup, so it stays null until assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public WebServiceDataSourceSetup WebServiceDataSourceSetup { get { return _webServiceDataSourceSetup; } set { _webServiceDataSourceSetup = value; } }        
        #endregion

        #region Constructors

        public MethodLine()
        {
        }

        #endregion

        public override void HandleDerivedSetup()
        {
            _endPointName = string.Empty; 
            _methodName = string.Empty;
            _propertyName = string.Empty;
            _headerType = string.Empty;
            _headerName = string.Empty;
            _propertyType = string.Empty;
            _baseClassType = string.Empty;
            _alowAdd = false;
            _addColumn = false;
            _nodeId = 0;
            _parentNodeId = 0;
            // A new empty list is assigned so callers can add derived classes without a null
            // check.
            _derivedClasses = new List<MethodLineDerived>();
        }

        /// <summary>
        /// Check if the required fields are setup to save the object.
        /// </summary>
        /// <returns>True or False if ready to save.</returns>
        public override bool CheckRequired()
        {
            // Always true; no field is required to save.
            return true;
        }
    }
}
