/*
 * Stores one user's permission for the REST connector. The constructor ties the permission to a
 * user and a connector, and Get looks up the stored entry through the engine base by that pair.
 * CopyConnectorPermission clones a permission by serialising it to XML, resetting every
 * Guid-valued Id element and deserialising the result. The sync, mark and custom security hooks do
 * nothing.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Xml.Linq;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Description: Rest Connector Permission entity
    ///  
    /// Handles user permissions for the REST connector.
    /// </summary>
    internal class RestConnectorPermission : ConnectorPermissionBase
    {
        #region Constructors
        /// <summary>
        /// REST Connector Permission default constructor
        /// </summary>
        public RestConnectorPermission()
        {
        }

        /// <summary>
        /// REST Connector Permission constructor
        /// </summary>
        /// <param name="user">The user</param>
        /// <param name="connector">The connector</param>
        public RestConnectorPermission(User user, Connector connector)
        {
            // Sets both halves of the user and connector pair that identifies the permission.
            User = user;
            Connector = connector;
        }
        #endregion

        #region Entity Methods
        /// <summary>
        /// Handle any setup specific to the derived connector
        /// </summary>
        public override void HandleDerivedSetup()
        {
        }

        /// <summary>
        /// Validate on save
        /// </summary>
        /// <returns>True</returns>
        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Gets the user permission entity
        /// </summary>
        /// <param name="user">The user instance</param>
        /// <param name="connector">The connector instance</param>
        /// <returns>The user permission entity</returns>
        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            // Passes a probe that carries only the connector and the user to the engine base
            // Get<T>.
            return Get<RestConnectorPermission>(new RestConnectorPermission { Connector = connector, User = user });
        }

        /// <summary>
        /// Sync the REST connector with the permissions
        /// </summary>
        public override void SyncConnectorPermissions()
        {
        }

        /// <summary>
        /// Mark unmark the REST connector with the permissions
        /// </summary>
        /// <param name="mark">True to mark; false to unmark</param>
        public override void MarkUnmarkConnectorPermissions(bool mark)
        {
        }

        /// <summary>
        /// Handle custom user security
        /// </summary>
        /// <param name="user">The user</param>
        public override void HandleCustomUserSecurity(User user)
        {
        }

        /// <summary>
        /// Copy connector permission
        /// </summary>
        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            var child = XElement.Parse(Serialise());
            // Walks every descendant node, nested ones included, so each Id element is reset, both
            // the permission's own and any in child objects.
            foreach (XNode node in child.DescendantNodes())
            {
                // Any other exception for a node is swallowed, so one bad node never stops the
                // copy.
                try
                {
                    if (node.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        XElement element = node as XElement;
                        if (element != null && element.Name.LocalName == "Id")
                        {
                            try
                            {
                                // Only an Id whose text parses as a Guid is changed. Otherwise the
                                // constructor throws FormatException and the empty catch skips
                                // that element; a parsable value is overwritten with the default
                                // Guid value.
                                new Guid(element.Value);
                                element.Value = new Guid().ToString();
                            }
                            catch { }
                        }
                    }
                }
                catch { }
            }
            RestConnectorPermission newPermission = Deserialise<RestConnectorPermission>(child.ToString());
            // The copy is pointed at this permission's connector object after deserialising.
            newPermission.Connector = Connector;
            return newPermission;
        }
        #endregion
    }
}
