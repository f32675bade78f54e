/*
 * One connector as a remote server reports it: its type name, display name, image and enabled
 * flag, linked back to the owning LocalServer. The server's connector merge creates and updates
 * these entries, matching them by ConnectorType.
 */
using System;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    [DataContract]
    public class LocalServerConnector : EntityBase
    {
        private Guid _id;
        private LocalServer _server;
        private string _connectorType;
        private string _connectorName;
        private string _imageUrl;
        private bool _enabled;

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual LocalServer LocalServer
        {
            get { return _server; }
            set { _server = value; }
        }

        [DataMember]
        public virtual string ConnectorType
        {
            get { return _connectorType; }
            set { _connectorType = value; }
        }

        [DataMember]
        public virtual string ConnectorName
        {
            get { return _connectorName; }
            set { _connectorName = value; }
        }

        [DataMember]
        public virtual string ImageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }

        [DataMember]
        public virtual bool IsEnabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public LocalServerConnector()
        {
        }

        /// <summary>
        /// Sets the back-reference, so the entry belongs to the server whose list it is added to.
        /// </summary>
        public LocalServerConnector(LocalServer server)
        {
            _server = server;
        }

        public override void HandleDerivedSetup()
        {
            _connectorType = string.Empty;
            _connectorName = string.Empty;
            _imageUrl = string.Empty;
            _enabled = false;
        }

        /// <summary>
        /// Both the type, which the merge uses as its key, and the display name must be non-empty.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_connectorType) && !string.IsNullOrEmpty(_connectorName);
        }
    }
}
