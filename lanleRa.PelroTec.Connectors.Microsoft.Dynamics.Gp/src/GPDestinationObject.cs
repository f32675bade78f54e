/*
 * Describes one destination in the accounting system by a group and a node type, which the
 * constructor creates so that neither starts null; Node and ParrentObject stay null until they are
 * assigned.
 */
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class GPDestinationObject : DestinationObject
    {
        private NodeType _nodeType;
        private Group _group;

        public GPDestinationObject()
        {
            _nodeType = new NodeType();
            _group = new Group();
        }

        public Group Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public NodeType NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }

        public Node Node { get; set; }

        public string ParrentObject { get; set; }
    }
}
