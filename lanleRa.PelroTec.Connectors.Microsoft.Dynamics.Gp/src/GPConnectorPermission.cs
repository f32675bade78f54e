/*
 * Holds one user's access rights for the GP connector as a list of per-node permissions, each
 * switched on or off. SyncConnectorPermissions fills the list from the Node table,
 * MarkUnmarkConnectorPermissions switches every node at once, and AccessNode answers whether one
 * node is allowed. CopyConnectorPermission clones the whole set through serialisation and clears
 * Guid ids, so the clone is stored as new rows. Sync depends on node equality as NodePermission
 * defines it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using NHibernate.Mapping;
using NHibernate.Cfg;
using FluentNHibernate.Cfg;
using System.Xml.Linq;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp {
	[DataContract()]
	public class GPConnectorPermission : lanleRa.PelroTec.Engine.ConnectorPermissionBase {
        /// <summary>
        /// Both constructors start this as an empty list, so the methods here only meet a null list
        /// if Nodes is set to null.
        /// </summary>
        private IList<NodePermission> _nodes;

		#region Constructors --------------------------------------------------------------------
        public GPConnectorPermission() {
            _nodes = new List<NodePermission>();
        }

        public GPConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;
            _nodes = new List<NodePermission>();
        }
		#endregion

		#region Setup and Mapping --------------------------------------------------------------------

        [DataMember()]
        public virtual IList<NodePermission> Nodes
        {
            get { return _nodes; }
            set { _nodes = value; }
        }

		#endregion
        
        #region Overiden methods ----------------------------------------------------------
        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            
            // Looks up the stored permission by passing a probe entity that carries this user and
            // connector to the base lookup. The result is cast, so a result of any other type
            // comes back as null.
            return Get(typeof(GPConnectorPermission), new GPConnectorPermission() { Connector = connector, User = user }) as GPConnectorPermission;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override void HandleDerivedSetup()
        {

        }

        /// <summary>
        /// Access is denied by default: an unknown node id, or a node that is present but disabled,
        /// returns false.
        /// </summary>
        public bool AccessNode(string nodeId)
        {
            foreach (NodePermission node in _nodes)
            {
                if (node.NodeId == nodeId && node.Enabled)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds one entry for each NodeId in the Node table that is not yet in the list. Contains
        /// relies on NodePermission.Equals, which matches on node id and this permission's Id, so
        /// repeated syncs add no duplicates. New entries start disabled, and nodes already in the
        /// list are never removed.
        /// </summary>
        public override void SyncConnectorPermissions()
        {
            foreach(object o in GPConnectorPermission.ReturnSQLResults("select [NodeId] from Node"))
            {
                NodePermission newNode = new NodePermission((string)o, this);
                if (!_nodes.Contains(newNode))
                {
                    _nodes.Add(newNode);
                }
            }
        }

        public override void MarkUnmarkConnectorPermissions(bool mark)
        {
            foreach (NodePermission node in _nodes)
            {
                node.Enabled = mark;
            }
        }

        public override void HandleCustomUserSecurity(User user)
        {

        }

        #endregion

        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            // Ids are reset in the serialised XML, at any depth, so the node permissions lose
            // their ids too. Any element named Id whose text parses as a Guid gets the empty Guid.
            // An Id that is not a Guid makes the Guid constructor throw, which is caught, and the
            // value is left as it was.
            XElement x = XElement.Parse(this.Serialise());
            foreach (XNode xn in x.DescendantNodes())
            {
                try
                {
                    if (xn.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        XElement xe = xn as XElement;
                        if (xe != null)
                        {
                            if (xe.Name.LocalName == "Id")
                            {
                                try
                                {
                                    // Check if the elemnt has a guid value, if it does then reset it to an empty guid so that a new Id is created.
                                    Guid currValue = new Guid(xe.Value);
                                    xe.Value = new Guid().ToString();
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
                catch { }
            }

            GPConnectorPermission copy = Deserialise<GPConnectorPermission>(x.ToString());
            // After deserialising, the copy is pointed back at this permission's connector.
            copy.Connector = this.Connector;
            return copy;
        }

        public override bool Save()
        {
            return base.Save();
        }
	}
}
