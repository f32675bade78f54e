/*
 * Describes one extender linked to a destination: its type, id, display name, node references and
 * which companies it covers. HandleDerivedSetup puts defaults in place, including a fresh
 * Identifier and AllCompanies set to true. CheckRequired reports whether the record is complete
 * enough to use. Only the properties marked DataMember are flagged for data-contract
 * serialization; Id, AllCompanies and SelectedCompanies are not.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class MsGpExtenderObject : EntityBase
    {
        #region fields
        private Guid _id;
        /// <summary>
        /// This is distinct from _id. HandleDerivedSetup gives it a new GUID, while _id is only set
        /// through the Id property.
        /// </summary>
        private Guid _identifier;
        private MsGpDestinationBase _destination;
        private ExtenderType _extenderType;
        private Guid _nodeNameId;
        private string _nodeId;
        private string _extenderId;
        private string _extenderDisplayName;
        private bool _allCompanies;
        private string _selectedCompanies;
        #endregion

        #region properties
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember]
        public virtual MsGpDestinationBase MsGpDestinationBase
        {
            get { return _destination; }
            set { _destination = value; }
        }
        [DataMember]
        public virtual ExtenderType ExtenderType
        {
            get { return _extenderType; }
            set { _extenderType = value; }
        }
        [DataMember]
        public virtual string ExtenderId
        {
            get { return _extenderId; }
            set { _extenderId = value; }
        }
        [DataMember]
        public virtual string ExtenderDisplayName
        {
            get { return _extenderDisplayName; }
            set { _extenderDisplayName = value; }
        }
        [DataMember]
        public virtual string NodeId
        {
            get { return _nodeId; }
            set { _nodeId = value; }
        }
        [DataMember]
        public virtual Guid NodeNameId
        {
            get { return _nodeNameId; }
            set { _nodeNameId = value; }
        }
        [DataMember]
        public virtual Guid Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
        public virtual bool AllCompanies
        {
            get { return _allCompanies; }
            set { _allCompanies = value; }
        }
        public virtual string SelectedCompanies
        {
            get { return _selectedCompanies; }
            set { _selectedCompanies = value; }
        }
        #endregion

        #region construct
        /// <summary>
        /// Leaves the destination null, so CheckRequired returns false until MsGpDestinationBase is
        /// assigned.
        /// </summary>
        public MsGpExtenderObject()
        {

        }

        public MsGpExtenderObject(MsGpDestinationBase destination)
        {
            _destination = destination;
        }
        #endregion

        /// <summary>
        /// Each call draws a new Identifier, so running it on a record that already has one
        /// replaces it. The destination, Id and node fields are left as they are.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _extenderType = ExtenderType.NotSet;
            _extenderId = string.Empty;
            _extenderDisplayName = string.Empty;
            _allCompanies = true;
            _selectedCompanies = string.Empty;
            _identifier = Guid.NewGuid();
        }

        /// <summary>
        /// All four conditions must hold. For example, an ExtenderType of NotSet or an empty
        /// display name makes the result false, while a display name of only spaces still passes
        /// because only null and empty are tested.
        /// </summary>
        public override bool CheckRequired()
        {
            return ((_destination != null) &&
                    (_extenderType != ExtenderType.NotSet) &&
                    !string.IsNullOrEmpty(_extenderId) &&
                    !string.IsNullOrEmpty(_extenderDisplayName)
                );
        }
    }

}
