/*
 * Describes a node type within a group. It owns a list of node associations and chooses whether
 * its procedures are looked up in the company database or the system database. The associations'
 * Sequence values give the node order: GetNodes and GetNodeNames sort by them, the move methods
 * swap neighbouring values in memory, and removal closes the gap and saves each shifted
 * association. Export hands the related entity types to the base serialiser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class NodeType : EntityBase
    {
        /// <summary>
        /// Company makes eConnectStoredProcedureExists query the DefaultInterCompanyId database,
        /// while Dynamics keeps the DynamicsDbName database. New and reset types default to
        /// Company.
        /// </summary>
        public enum DatabaseOptions
        {
            Company,
            Dynamics
        }

        public NodeType() : base()
        {
            _id = String.Empty;
            _displayname = String.Empty;
        }

        public NodeType(Int32 nodeTypeNumber, String Id, String displayname, Group group) : base()
        {
            _id = Id;
            _nodetypenumber = nodeTypeNumber;
            _displayname = displayname;
            _group = group;
        }

        private IList<NodeToNodeTypeAssociation> _nodeTypeAssociations = new List<NodeToNodeTypeAssociation>();
        private String _id;
        private String _displayname;
        private Int32 _nodetypenumber;
        private Group _group;
        private DatabaseOptions _databaseOption = DatabaseOptions.Company;

        [DataMember]
        public virtual Group Group { get => _group; set => _group = value; }
        [DataMember]
        public virtual String Id { get => _id; set => _id = value; }
        [DataMember, Encryption]
        public virtual String DisplayName { get => _displayname; set => _displayname = value; }
        [DataMember]
        public virtual Int32 NodeTypeNumber { get => _nodetypenumber; set => _nodetypenumber = value; }
        [DataMember]
        public virtual IList<NodeToNodeTypeAssociation> NodeTypeAssociations { get => _nodeTypeAssociations; set => _nodeTypeAssociations = value; }
        [DataMember]
        public virtual DatabaseOptions DatabaseOption { get => _databaseOption; set => _databaseOption = value; }

        public String Export()
        {
            try
            {
                List<Type> types = new List<Type>();
                types.Add(typeof(Microsoft.Dynamics.Gp.NodeType));
                types.Add(typeof(Microsoft.Dynamics.Gp.Node));
                types.Add(typeof(Microsoft.Dynamics.Gp.NodeToNodeTypeAssociation));
                types.Add(typeof(Microsoft.Dynamics.Gp.NodeToNodeTypeAssociationName));
                types.Add(typeof(Microsoft.Dynamics.Gp.Field));
                types.Add(typeof(Microsoft.Dynamics.Gp.FieldListItem));
                // Serialise comes from the entity base. Any exception becomes an empty string, so
                // a failed export and an empty result look the same to the caller.
                return Serialise(types);
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        public virtual void RemoveNodeTypeAssociation(Node node, NodeToNodeTypeAssociation type)
        {
            // The association is only dropped from this list. The associations after it then move
            // down to fill its place.
            _nodeTypeAssociations.Remove(type);
            ResequenceNodeTypeAssociation(type.Sequence);
        }

        public virtual void ResequenceNodeTypeAssociation(Int32 sequence)
        {
            // Each association after the removed position moves down by one and is saved. For
            // example, removing sequence 2 from 1, 2, 3, 4 turns 3 into 2 and 4 into 3.
            foreach (NodeToNodeTypeAssociation nta in _nodeTypeAssociations)
            {
                if (nta.Sequence > sequence)
                {
                    nta.Sequence = nta.Sequence - 1;
                    nta.Save();
                }
            }
        }

        public virtual void NodeTypeAssociationMoveUp(Int32 typeToMove)
        {
            // Swaps the association at typeToMove with the one just above it: for 3, the one at 3
            // becomes 2 and the one at 2 becomes 3. The changes are not saved here.
            foreach (NodeToNodeTypeAssociation nta in _nodeTypeAssociations)
            {
                if (nta.Sequence == typeToMove)
                {
                    nta.Sequence = nta.Sequence - 1;
                }
                else if (nta.Sequence == (typeToMove - 1))
                {
                    nta.Sequence = nta.Sequence + 1;
                }
            }
        }

        public virtual void NodeTypeAssociationMoveDown(Int32 typeToMove)
        {
            // Mirrors the move up: for 3, the one at 3 becomes 4 and the one at 4 becomes 3, again
            // without saving.
            foreach (NodeToNodeTypeAssociation nta in _nodeTypeAssociations)
            {
                if (nta.Sequence == typeToMove)
                {
                    nta.Sequence = nta.Sequence + 1;
                }
                else if (nta.Sequence == (typeToMove + 1))
                {
                    nta.Sequence = nta.Sequence - 1;
                }
            }
        }

        public static NodeType GetById(String technicalName)
        {
            NodeType nodeType = Get<NodeType>(technicalName);
            
            if (nodeType != null)
            {
                nodeType.DisplayingExistingRecord = true;
            }
            return nodeType;
        }

        public static NodeType GetByNodeTypeNumber(Int32 nodeTypeNumber)
        {
            // The number is wrapped in quotes like a string literal, and the first match is
            // returned.
            return GetFirstByQuery<NodeType>("from NodeType where NodeTypeNumber = '" + nodeTypeNumber.ToString() + "'");
        }

        public virtual IList<Node> GetNodes()
        {
            IList<Node> nodes = new List<Node>();

            foreach (NodeToNodeTypeAssociation nta in _nodeTypeAssociations.OrderBy(x => x.Sequence))
            {
                nodes.Add(nta.Node);
            }

            return nodes;
        }

        public virtual IList<NodeToNodeTypeAssociationName> GetNodeNames()
        {
            IList<NodeToNodeTypeAssociationName> nodeNames = new List<NodeToNodeTypeAssociationName>();

            // Names follow their association's Sequence and, within one association, keep their
            // list order. Each association's names list must exist.
            foreach (NodeToNodeTypeAssociation nta in _nodeTypeAssociations.OrderBy(x => x.Sequence))
            {
                foreach (NodeToNodeTypeAssociationName ntan in nta.NodeToNodeTypeAssociationNames)
                {
                    nodeNames.Add(ntan);
                }
            }

            return nodeNames;
        }

        public virtual Node NewNode()
        {
            Node node = new Node();
            // The new association goes only into the new node's own list, with the sequence from
            // GetNextNodeAssociationSequence; this type's list is not changed here.
            node.NodeTypeAssociations.Add(new NodeToNodeTypeAssociation(node, this, GetNextNodeAssociationSequence()));

            return node;
        }

        public virtual Int32 GetNextNodeAssociationSequence()
        {
            // The result is the highest Sequence among all associations and their names plus one, or
            // 1 when there are none.
            Int32 sequence = 0;
            foreach (NodeToNodeTypeAssociation nta in _nodeTypeAssociations)
            {
                if (sequence < nta.Sequence)
                {
                    sequence = nta.Sequence;
                }
                foreach (NodeToNodeTypeAssociationName ntan in nta.NodeToNodeTypeAssociationNames)
                {
                    if (sequence < ntan.Sequence)
                    {
                        sequence = ntan.Sequence;
                    }
                }
            }
            sequence++;

            return sequence;
        }

        public override bool CheckRequired()
        {
            // A missing group, or a null or empty Id or display name, fails the check. The default
            // constructor and HandleDerivedSetup both set these strings to empty.
            if ((_group == null) || String.IsNullOrEmpty(_id) || String.IsNullOrEmpty(_displayname))
            {
                return false;
            }

            return true;
        }

        public override void HandleDerivedSetup()
        {
            _id = String.Empty;
            _displayname = String.Empty;
            _nodetypenumber = 0;
            _databaseOption = DatabaseOptions.Company;
        }
    }

}
