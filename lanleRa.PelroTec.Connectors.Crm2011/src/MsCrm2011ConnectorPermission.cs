/*
 * Decides, for one user and one CRM connector, whether overriding defaults, advanced options and
 * metadata updates are permitted. Each getter checks the connector's switch, then the user's admin
 * flag, then a stored flag, while setters only write the stored flag. The full constructor seeds
 * the stored flags from the connector and HandleDerivedSetup clears them. A copy is made by
 * round-tripping the serialised XML and rewriting Id elements that hold Guids.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class MsCrm2011ConnectorPermission : ConnectorPermissionBase
    {
        /// <summary>
        /// Stored per-user choice. A getter returns it only when the connector allows the feature
        /// and the user is not an admin.
        /// </summary>
        private bool _allowOverride;
        private bool _allowAdvanced;
        private bool _allowMeta;

        public virtual bool AllowDefaultOverride
        {
            get
            {
                // The connector check comes first, so it wins even for admins. For example, if the
                // connector disallows overrides, an admin still gets false.
                if (!((MsCrm2011Connector)Connector).AllowDefaultOverride)
                {
                    return false;
                }
                if (User.IsAdmin)
                {
                    return true;
                }
                // Example: the connector allows it and the user is not an admin, so the result
                // equals _allowOverride.
                return _allowOverride;
            }
            set => _allowOverride = value;
        }

        public virtual bool AllowAdvanced
        {
            get
            {
                if (!((MsCrm2011Connector)Connector).AllowAdvanced)
                {
                    return false;
                }
                if (User.IsAdmin)
                {
                    return true;
                }
                return _allowAdvanced;
            }
            set => _allowAdvanced = value;
        }

        public virtual bool AllowMetadataUpdates
        {
            get
            {
                if (!((MsCrm2011Connector)Connector).AllowMetadataUpdate)
                {
                    return false;
                }
                if (User.IsAdmin)
                {
                    return true;
                }
                return _allowMeta;
            }
            set => _allowMeta = value;
        }

        public MsCrm2011ConnectorPermission()
        {
        }

        public MsCrm2011ConnectorPermission(User user, Connector connector)
        {
            User = user;
            Connector = connector;

            // The setters store the connector's values, so a new permission starts out matching
            // the connector's switches.
            AllowDefaultOverride = ((MsCrm2011Connector)connector).AllowDefaultOverride;
            AllowAdvanced = ((MsCrm2011Connector)connector).AllowAdvanced;
            AllowMetadataUpdates = ((MsCrm2011Connector)connector).AllowMetadataUpdate;
        }

        public override void HandleDerivedSetup()
        {
            // Resets every stored flag to false. After this, non-admins are denied these features
            // until the flags are set again.
            _allowOverride = false;
            _allowMeta = false;
            _allowAdvanced = false;
        }

        public override bool CheckRequired() => true;

        public override ConnectorPermissionBase Get(User user, Connector connector)
        {
            return Get<MsCrm2011ConnectorPermission>(new MsCrm2011ConnectorPermission
            {
                Connector = connector,
                User = user
            });
        }

        public override void SyncConnectorPermissions()
        {
        }

        public override void MarkUnmarkConnectorPermissions(bool mark) { }
        public override void HandleCustomUserSecurity(User user) { }

        public override ConnectorPermissionBase CopyConnectorPermission()
        {
            var xml = XElement.Parse(Serialise());
            foreach (var node in xml.DescendantNodes())
            {
                try
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        var el = node as XElement;
                        // Only elements named Id are considered, at any depth.
                        if ((el != null) && (el.Name.LocalName == "Id"))
                        {
                            try
                            {
                                // Parsing acts as a test. If the text is not a Guid, the exception
                                // skips the assignment and the value stays unchanged.
                                new Guid(el.Value);
                                el.Value = new Guid().ToString();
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

            var permission = Deserialise<MsCrm2011ConnectorPermission>(xml.ToString());
            // The copy is bound to this permission's connector.
            permission.Connector = Connector;

            return permission;
        }
    }
}
