/*
 * Records whether one connector node is enabled for the owning GP connector permission. Equals and
 * a matching GetHashCode identify an entry by its node id together with the owner's Id. The static
 * Get finds a stored entry by the same pair.
 */
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using NHibernate.Mapping;
using NHibernate.Cfg;
using FluentNHibernate.Cfg;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp {
	[DataContract()]
	public class NodePermission : EntityBase {

		private bool _enabled;
		private string _nodeId;

		private GPConnectorPermission _gPConnectorPermission;

		[DataMember()]
		public virtual string NodeId {
			get { return _nodeId; }
			set { _nodeId = value; }
		}

		[DataMember()]
		public virtual GPConnectorPermission GPConnectorPermission {
			get { return _gPConnectorPermission; }
			set { _gPConnectorPermission = value; }
		}

		[DataMember()]
		public virtual bool Enabled {
			get { return _enabled; }
			set { _enabled = value; }
		}

		#region Constructors --------------------------------------------------------------------
		public NodePermission() {

		}

        public NodePermission(string nodeId, GPConnectorPermission gpConPermission)
        {
            _nodeId = nodeId;
            _gPConnectorPermission = gpConPermission;
        }

		#endregion

		#region Get current settings --------------------------------------------------------------------

        /// <summary>
        /// Builds a probe with the node id and the owner and hands it to the base lookup. A result
        /// of any other type comes back as null.
        /// </summary>
        public static NodePermission Get(string nodeId, GPConnectorPermission gpConnectorPermission)
        {
            return NodePermission.Get(typeof(NodePermission), new NodePermission() { NodeId = nodeId, GPConnectorPermission = gpConnectorPermission }) as NodePermission;
        }

		#endregion

        #region Overriden Methods ----------------------------------------------------
        /// <summary>
        /// Two entries are equal when both the node id and the owner's Id match, whatever their
        /// Enabled values. The owner must be set on both entries, because its Id is read without a
        /// null check.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj != null)
            {
                NodePermission node = obj as NodePermission;
                if (node != null)
                {
                    isEqual = this.NodeId == node.NodeId && this.GPConnectorPermission.Id == node.GPConnectorPermission.Id;
                }
            }
            return isEqual;
        }

        public override int GetHashCode()
        {
            // Combines the same two values as Equals into one string, such as
            // "…NodePermission|N1|" followed by the owner's Id. Entries that are equal therefore
            // always hash alike.
            return (this.GetType().FullName + "|" + this.NodeId + "|" + this.GPConnectorPermission.Id).GetHashCode();
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Setup clears the node id to an empty string rather than leaving it null.
            this._nodeId = string.Empty;
        }
        #endregion
    }
}
