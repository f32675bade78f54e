/*
 * Marks a connector assembly with four read-only settings: friendly name, whether it shows in the
 * UI, an entity namespace and an image URL. Only the constructor sets them. Applying it to
 * anything other than an assembly is a compile error, because of the AttributeUsage setting.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ConnectorSettingsAttribute : Attribute
    {
        private string _friendlyName;
        private bool _showInUI;
        private string _entityNameSpace;
        private string _imageUrl;

        #region Public Properties

        /// <summary>
        /// gets or sets the friendly name that the connector will be known as
        /// </summary>
        public string FriendlyName
        {
            get { return _friendlyName; }
        }
        /// <summary>
        /// should the connector be shown in the user interface of the App
        /// </summary>
        public bool ShowInUI
        {
            get { return _showInUI; }
        }
        public string EntityNameSpace
        {
            get { return _entityNameSpace; }
        }
        public string ImageUrl
        {
            get { return _imageUrl; }
        }
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Values are stored as given; null strings are kept as null.
        /// </summary>
        public ConnectorSettingsAttribute(string friendlyName, bool showInUI, string entityNameSpace, string imageUrl)
        {
            _friendlyName = friendlyName;
            _showInUI = showInUI;
            _entityNameSpace = entityNameSpace;
            _imageUrl = imageUrl;
        }

        #endregion Constructors
    }
}
