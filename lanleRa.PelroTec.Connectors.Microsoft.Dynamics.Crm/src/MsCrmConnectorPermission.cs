/*
 * Per-user, per-connector permission record for this connector. Get looks up a stored record using
 * a template instance that holds only the connector and the user. CheckRequired always passes, and
 * the setup, sync, mark and custom-security hooks do nothing. CopyConnectorPermission makes the
 * copy by round-tripping through XML. Before deserialising, it blanks every identifier it finds,
 * so the copy does not carry the source's Ids.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using System;
using System.Xml;
using System.Xml.Linq;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class MsCrmConnectorPermission : ConnectorPermissionBase
    {
        #region Overrides

        public MsCrmConnectorPermission()
        {
        }

        public MsCrmConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;
        }

        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            // The criteria object is a fresh instance with only Connector and User set.
            // EntityBase.Get decides what is returned when no row matches.
            var connectorPermission = EntityBase.Get<MsCrmConnectorPermission>(new MsCrmConnectorPermission()
            {
                Connector = connector,
                User = user
            });
            return connectorPermission;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override void HandleDerivedSetup()
        {
        }

        public override void SyncConnectorPermissions()
        {
        }

        public override void MarkUnmarkConnectorPermissions(bool mark)
        {
        }

        public override void HandleCustomUserSecurity(User user)
        {
        }

        //Should be overriden to return a new instance of a derived class
        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            // Every descendant node is visited, not just the root, so Id elements of nested
            // objects inside the serialised permission are blanked as well.
            var xml = XElement.Parse(Serialise());
            foreach (var node in xml.DescendantNodes())
            {
                try
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        var element = node as XElement;
                        // Only elements named exactly "Id" are touched. The Guid constructor acts
                        // as a parse test: a value that is not a Guid throws, and the empty catch
                        // leaves it unchanged. A valid Guid is replaced with Guid.Empty.
                        if (element != null && element.Name.LocalName == "Id")
                            try
                            {
                                new Guid(element.Value);
                                element.Value = Guid.Empty.ToString();
                            }
                            catch
                            {
                            }
                    }
                }
                catch
                {
                }
            }
            var subCopy = Deserialise<MsCrmConnectorPermission>(xml.ToString());
            // Connector is assigned back from the source after deserialising, so the copy refers
            // to the same connector object whatever the XML carried.
            subCopy.Connector = Connector;
            return subCopy;
        }

        #endregion
    }
}
