/*
 * Holds one display name with a Sequence for a node-to-node-type link, keyed by a Guid.
 * NodeTechnicalName and NodeType read the Ids of the linked node and node type through the
 * association. Both therefore need the association, its node and its type to be set before they
 * are read.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class NodeToNodeTypeAssociationName : EntityBase
    {
        public NodeToNodeTypeAssociationName()
        {
        }

        public NodeToNodeTypeAssociationName(NodeToNodeTypeAssociation association, String displayName, Int32 sequence)
        {
            _association = association;
            _displayName = displayName;
            _sequence = sequence;
        }

        private Guid _id;
        private NodeToNodeTypeAssociation _association;
        private Int32 _sequence;
        private String _displayName;

        [DataMember]
        public virtual Guid Id { get => _id; set => _id = value; }
        [DataMember]
        public virtual NodeToNodeTypeAssociation NodeToNodeTypeAssociation { get => _association; set => _association = value; }
        [DataMember]
        public virtual String DisplayName { get => _displayName; set => _displayName = value; }
        [DataMember]
        public virtual int Sequence { get => _sequence; set => _sequence = value; }

        public virtual String NodeTechnicalName
        {
            get
            {
                return NodeToNodeTypeAssociation.Node.Id;
            }
        }

        /// <summary>
        /// Returns the node type's Id string, not the NodeType entity.
        /// </summary>
        public virtual String NodeType
        {
            get
            {
                return NodeToNodeTypeAssociation.NodeType.Id;
            }
        }

        public override void HandleDerivedSetup()
        {
            // Only the display name is reset; the association, Sequence and Id keep their values.
            _displayName = String.Empty;
        }

        public override bool CheckRequired()
        {
            return true;
        }
    }
}
