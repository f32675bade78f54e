/*
 * Gives a generic connector a permission entry tied to one user and one connector, with no setup,
 * syncing, marking or custom-security behaviour of its own. Copying goes through XML: the
 * permission is serialised, every Id element holding a GUID is reset, and the text is deserialised
 * into a new object.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Xml.Linq;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class GenericConnectorPermission : ConnectorPermissionBase
    {
        #region - Constructors -

        public GenericConnectorPermission() { }

        public GenericConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;
        }

        #endregion

        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            // Builds a fresh instance carrying the given connector and user and hands it to the
            // inherited generic Get, returning whatever that yields.
            return Get<GenericConnectorPermission>(new GenericConnectorPermission()
            {
                Connector = connector,
                User = user
            });
        }

        public override void HandleDerivedSetup() { }
        public override void SyncConnectorPermissions() { }
        public override void MarkUnmarkConnectorPermissions(bool mark) { }
        public override void HandleCustomUserSecurity(User user) { }

        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            XElement sessionXml = XElement.Parse(Serialise());

            // nullify ids
            foreach (XNode node in sessionXml.DescendantNodes())
            {
                try
                {
                    if (node.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        XElement nodeElement = node as XElement;
                        if (nodeElement != null && nodeElement.Name.LocalName == "Id")
                        {
                            try
                            {
                                // The Guid constructor throws for text that isn't a GUID, and the
                                // empty catch leaves such Id elements unchanged; only parseable
                                // ones get the default Guid value.
                                new Guid(nodeElement.Value);
                                nodeElement.Value = new Guid().ToString();
                            }
                            catch { }
                        }
                    }
                }
                catch { }
            }

            GenericConnectorPermission copy = EntityBase.Deserialise<GenericConnectorPermission>(sessionXml.ToString());
            // Reassigning makes the copy refer to this instance's Connector object rather than
            // whatever deserialising produced.
            copy.Connector = Connector;
            return copy;
        }

        public override bool CheckRequired()
        {
            return true;
        }
    }
}
