/*
 * Records one column type found by Connector.LoadColumns: the type carrying ColumnAttribute, plus
 * the friendly name, image index, web image and new-item URL copied from that attribute. All
 * members are plain read-write properties with no checks.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Class used to store key / value pair information of a connector column
    /// </summary>
    public class ConnectorColumn
    {
        private string _displayName;
        private Type _columnType;
        private int _imageIndex;
        private string _imageIcon;
        private string _webUrl;

        /// <summary>
        /// Display name given to the data source
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Type associated to the data source display name
        /// </summary>
        public Type ColumnType
        {
            get { return _columnType; }
            set { _columnType = value; }
        }

        /// <summary>
        /// Image
        /// </summary>
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        /// <summary>
        /// Receives the attribute's WebImage value from LoadColumns.
        /// </summary>
        public string ImageIcon
        {
            get { return _imageIcon; }
            set { _imageIcon = value; }
        }

        /// <summary>
        /// url
        /// </summary>
        public string WebUrl
        {
            get { return _webUrl; }
            set { _webUrl = value; }
        }

        /// <summary>
        /// Constructor to set the display name and type to the connector data source
        /// </summary>
        /// <param name="type"></param>
        /// <param name="displayName"></param>
        /// <param name="imageIndex"></param>
        /// <param name="imageIcon"></param>
        /// <param name="webUrl"></param>
        public ConnectorColumn(Type type, string displayName, int imageIndex, string imageIcon, string webUrl)
        {
            // The argument order differs from the property order: the type comes first, then the
            // display name. LoadColumns passes FriendlyName, ImageIndex, WebImage and NewUrl in
            // that order.
            _columnType = type;
            _displayName = displayName;
            _imageIndex = imageIndex;
            _imageIcon = imageIcon;
            _webUrl = webUrl;
        }
    }
}
