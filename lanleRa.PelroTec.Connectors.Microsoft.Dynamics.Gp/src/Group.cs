/*
 * Describes a group of node types, identified by a text Id and a group number, and finds groups
 * through HQL queries on the shared entity base. GetNodes walks each of the group's node types and
 * their node associations to collect the distinct nodes the group reaches. HandleDerivedSetup
 * blanks the Id and number, so CheckRequired rejects the group until a non-empty Id is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class Group : EntityBase
    {
        /// <summary>
        /// Values are stored as GroupNumber. Most run from 1 to 14, while EXTENDER and HR use 5015
        /// and 4001.
        /// </summary>
        public enum GroupId
        {
            BANK = 1,
            COMPANY = 2,
            FIXED_ASSETS = 3,
            FIELD_SERVICE = 4,
            GL = 5,
            INVENTORY = 6,
            LOCKBOX = 7,
            PROJECT = 8,
            PM = 9,
            POP = 10,
            RM = 11,
            SOP = 12,
            PAYROLL = 13,
            AA = 14,
            EXTENDER = 5015,
            HR = 4001
        }

        public Group()
        {
        }

        public Group(Int32 groupNumber, String technicalName)
        {
            _id = technicalName;
            _groupNumber = groupNumber;
        }

        /// <summary>
        /// The enum value is converted to its number, so GroupId.GL stores 5.
        /// </summary>
        public Group(GroupId groupNumber, String id)
        {
            _id = id;
            _groupNumber = Convert.ToInt32(groupNumber);
        }

        private Int32 _groupNumber;
        private String _id = null;

        [DataMember]
        public virtual String Id { get => _id; set => _id = value; }
        [DataMember]
        public virtual Int32 GroupNumber { get => _groupNumber; set => _groupNumber = value; }
        public virtual IList<NodeType> NodeTypes { get => _nodetypes; set => _nodetypes = value; }

        private IList<NodeType> _nodetypes = new List<NodeType>();

        public static Group GetById(String Id)
        {
            return Get<Group>(Id);
        }

        public static Group GetByGroupNumber(GroupId groupNumber)
        {
            // The enum is converted to its number first, so GroupId.SOP produces the query value
            // '12'. The first matching group is returned.
            return GetFirstByQuery<Group>("from Group where GroupNumber = '" + Convert.ToString(Convert.ToInt32(groupNumber)) + "'");
        }

        public static Group GetByGroupNumber(Int32 groupNumber)
        {
            return GetFirstByQuery<Group>("from Group where GroupNumber = '" + Convert.ToString(groupNumber) + "'");
        }

        public static Group GetByGroupName(String groupName)
        {
            // Single quotes in the name are doubled so it stays inside the HQL string literal. A
            // null name yields an empty literal.
            return GetFirstByQuery<Group>(string.Format("from Group where Id = '{0}'", groupName?.Replace("'", "''")));
        }

        public virtual IList<Node> GetNodes()
        {
            IList<Node> nodes = new List<Node>();

            foreach (NodeType nt in _nodetypes)
            {
                foreach (NodeToNodeTypeAssociation nta in nt.NodeTypeAssociations)
                {
                    // Contains skips a node that is already collected, so a node linked to several
                    // of the group's types appears only once, in the order it is first met.
                    if (!nodes.Contains(nta.Node)) { nodes.Add(nta.Node); }
                }
            }

            return nodes;
        }

        public override bool CheckRequired()
        {
            if (String.IsNullOrEmpty(_id))
            {
                return false;
            }

            return true;
        }

        public override void HandleDerivedSetup()
        {
            _id = String.Empty;
            _groupNumber = 0;
        }

    }
}
