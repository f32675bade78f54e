/*
 * Supplies the web service connector's per-user permission record. CopyConnectorPermission
 * duplicates it through an XML round trip that resets Guid ids, so the copy does not carry the
 * source's ids.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class WebServiceConnectorPermission : ConnectorPermissionBase
    {
        public WebServiceConnectorPermission() : base() { }

        public WebServiceConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;
        }

        /// <summary>
        /// Passes a prototype holding only the user and connector to the base generic Get, which
        /// performs the lookup.
        /// </summary>
        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            return Get<WebServiceConnectorPermission>(new WebServiceConnectorPermission { Connector = connector, User = user });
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

        /// <summary>
        /// Every descendant element named Id whose text parses as a Guid is set to a default Guid.
        /// Id values that are not Guids make the constructor throw and stay unchanged.
        /// </summary>
        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            var xNode = XElement.Parse(Serialise());

            foreach (var node in xNode.DescendantNodes())
            {
                try
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        var element = node as XElement;
                        if (element != null && element.Name.LocalName == "Id")
                        {
                            try
                            {
                                // The constructed Guid is discarded; it serves only to check that
                                // the text parses.
                                new Guid(element.Value);
                                element.Value = new Guid().ToString();
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                catch
                {
                }
            }

            var connectorPermission = Deserialise<WebServiceConnectorPermission>(xNode.ToString());
            // The copy gets this object's Connector reference rather than one rebuilt from the
            // XML.
            connectorPermission.Connector = Connector;

            return connectorPermission;
        }
    }
}
