/*
 * Written for the build: class-level attribute that marks a type as a map column type. Connector
 * and ConnectorFactory list the types that carry it (when ShowInUI is set) with its friendly name,
 * image index, web image and new-item url; ColumnBase reads FriendlyName from it.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ColumnAttribute : Attribute
    {
        private string _friendlyName;
        private bool _showInUI;
        private int _imageIndex;
        private string _webImage;
        private string _newUrl;

        public string FriendlyName
        {
            get { return _friendlyName; }
        }
        public bool ShowInUI
        {
            get { return _showInUI; }
        }
        public int ImageIndex
        {
            get { return _imageIndex; }
        }
        public string WebImage
        {
            get { return _webImage; }
        }
        public string NewUrl
        {
            get { return _newUrl; }
        }

        public ColumnAttribute(string friendlyName, bool showInUI, int imageIndex, string webImage, string newUrl)
        {
            _friendlyName = friendlyName;
            _showInUI = showInUI;
            _imageIndex = imageIndex;
            _webImage = webImage;
            _newUrl = newUrl;
        }
    }
}
