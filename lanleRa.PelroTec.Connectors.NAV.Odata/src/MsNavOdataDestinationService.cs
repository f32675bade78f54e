/*
 * Describes one service chosen as a destination: its id, name and entity type, its insert, update
 * and delete flags, and a link back to the destination that owns it. HandleDerivedSetup resets the
 * name and type to empty and clears every flag. CheckRequired then reports the entry incomplete
 * until both the name and the entity type are filled in.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class MsNavOdataDestinationService : EntityBase
    {
        private Guid _id;
        private string _name;
        private string _entityType;
        private MsNavOdataDestination _msNavOdataDestination;
        private bool _insertable;
        private bool _updatable;
        private bool _deletable;

        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string EntityType
        {
            get { return _entityType; }
            set { _entityType = value; }
        }

        [DataMember]
        public bool Insertable
        {
            get { return _insertable; }
            set { _insertable = value; }
        }

        [DataMember]
        public bool Updatable
        {
            get { return _updatable; }
            set { _updatable = value; }
        }

        [DataMember]
        public bool Deletable
        {
            get { return _deletable; }
            set { _deletable = value; }
        }

        /// <summary>
        /// Set by the destination form when it adds a service; it points at the destination whose
        /// Services list holds this entry.
        /// </summary>
        [DataMember]
        public MsNavOdataDestination MsNavOdataDestination
        {
            get { return _msNavOdataDestination; }
            set { _msNavOdataDestination = value; }
        }

        public override void HandleDerivedSetup()
        {
            // init values
           _name = string.Empty;
            _entityType = string.Empty;
            _insertable = false;
            _updatable = false;
            _deletable = false;
        }

        /// <summary>
        /// Returns false when either the name or the entity type is null or empty. The three flags
        /// are not checked, so a service with none of them set still passes.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_name) || string.IsNullOrEmpty(_entityType))
            {
                return false;
            }
            return true;
        }
    }
}
