/*
 * Per-user permission record for this connector, stored and fetched through EntityBase. It needs
 * no extra setup or synchronisation, and CheckRequired always reports true.
 * CopyConnectorPermission produces a copy by serialising the record, blanking its identifiers and
 * deserialising the result.
 */
using System.Xml;
using System.Xml.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public class MsNavOdataConnectorPermission : ConnectorPermissionBase
    {
        public MsNavOdataConnectorPermission()
        {
            
        }

        public MsNavOdataConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;
        }


        public override void HandleDerivedSetup()
        {
            
        }

        public override bool CheckRequired()
        {
            return true;
        }

        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            // A probe instance carrying only the user and connector is handed to EntityBase.Get.
            // The as cast gives null if the result is not of this type.
            return EntityBase.Get(typeof(MsNavOdataConnectorPermission), new MsNavOdataConnectorPermission { Connector = connector, User = user }) as MsNavOdataConnectorPermission;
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

        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            // Round-trips through the serialised XML so the copy is a separate object rather than
            // a reference to this one.
            XElement descendant = XElement.Parse(Serialise());
            foreach (XNode currentXNode in descendant.DescendantNodes()) 
            {
                try
                {
                    if (currentXNode.NodeType == XmlNodeType.Element)
                    {
                       
                           var temp = currentXNode as XElement;
                        // Any element named Id anywhere in the tree whose text parses as a Guid is
                        // set to Guid.Empty. For <Id>42</Id>, the Guid constructor throws, the
                        // exception is swallowed and the value stays 42.
                        if (temp != null && temp.Name.LocalName == "Id")
                        {  try
                            {
                                new System.Guid(temp.Value);
                                temp.Value = System.Guid.Empty.ToString();
                            }
                            catch{}   
                        }

                    }
                }
                catch
                {
                }
            }
            var instance = EntityBase.Deserialise<MsNavOdataConnectorPermission>(descendant.ToString());
            // Ties the copy to this record's Connector.
            instance.Connector = Connector;
            return instance;
        }
    }
}
