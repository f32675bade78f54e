/*
 * Links one node to one node type with a Sequence that orders the nodes within that type, and
 * holds the display names attached to the link. Equality and hashing depend only on the node and
 * node type. As a result, two link objects for the same pair compare equal in lists and sets
 * whatever their Sequence or names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class NodeToNodeTypeAssociation : EntityBase
    {
        public NodeToNodeTypeAssociation()
        {
        }

        public NodeToNodeTypeAssociation(Node node, NodeType nodeType, Int32 sequence)
        {
            _node = node;
            _nodeType = nodeType;
            _sequence = sequence;
        }

        private Node _node;
        private NodeType _nodeType;
        private Int32 _sequence;
        /// <summary>
        /// Neither constructor creates this list; only HandleDerivedSetup does.
        /// </summary>
        private IList<NodeToNodeTypeAssociationName> _associationNames;

        public virtual Node Node { get => _node; set => _node = value; }
        [DataMember]
        public virtual NodeType NodeType { get => _nodeType; set => _nodeType = value; }
        [DataMember]
        public virtual Int32 Sequence { get => _sequence; set => _sequence = value; }
        public virtual IList<NodeToNodeTypeAssociationName> NodeToNodeTypeAssociationNames { get => _associationNames; set => _associationNames = value; }

        public override bool Equals(object obj)
        {
            Boolean returnvalue = false;
            if (obj != null)
            {
                NodeToNodeTypeAssociation nta = obj as NodeToNodeTypeAssociation;
                if (nta != null)
                {
                    returnvalue = ((this.Node == nta.Node) && (this.NodeType == nta.NodeType));
                }
            }
            return returnvalue;
        }
        
        public override int GetHashCode()
        {
            // The hash is built from the full type name and the string forms of Node and NodeType,
            // joined by '|'. It uses the same two members that Equals compares.
            return (this.GetType().FullName + "|" + this.Node + "|" + this.NodeType).GetHashCode();
        }

        public static NodeToNodeTypeAssociation GetById(Node node, NodeType nodeType)
        {
            // Matches on both Ids, doubling single quotes so each Id stays inside its HQL literal,
            // and returns the first match.
            return GetFirstByQuery<NodeToNodeTypeAssociation>("from NodeToNodeTypeAssociation where Node = '" + node.Id?.Replace("'", "''") + "' and NodeType = '" + nodeType.Id?.Replace("'", "''") + "'");
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override void HandleDerivedSetup()
        {
            _associationNames = new List<NodeToNodeTypeAssociationName>();
        }
    }
}
