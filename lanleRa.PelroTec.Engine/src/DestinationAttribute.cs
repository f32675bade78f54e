/*
 * Tags a destination class with five settings fixed at compile time: friendly name, whether it
 * shows in the desktop UI and in the web UI, a web icon name, and whether its tenants can be
 * edited. The properties have getters only, so the constructor arguments are the only way to set
 * them. ConnectorFactory's HasDestinationAttribute looks for it only on the class itself, not on
 * base classes.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Connector Meta data class that allows for configuration to be stored against the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DestinationAttribute : Attribute
    {
        private string _friendlyName;
        private bool _showInUI;
        private bool _allowTenantModify;
        private bool _showInWebUI;
        private string _webUiIcon;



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

        /// <summary>
        /// should the destination allow the user to edit the tenants.
        /// </summary>
        public bool AllowTenantModify
        {
            get { return _allowTenantModify; }
        }

        public bool ShowInWebUI
        {
            get { return _showInWebUI; }
        }

        public string WebUiIcon
        {
            get { return _webUiIcon; }
        }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Positional order matters at each usage site: name, desktop flag, tenant-edit flag, web
        /// flag, icon.
        /// </summary>
        public DestinationAttribute(string friendlyName, bool showInUI, bool allowTenantModify, bool showInWebUI, string webUiIcon)
        {
            _friendlyName = friendlyName;
            _showInUI = showInUI;
            _allowTenantModify = allowTenantModify;
            _showInWebUI = showInWebUI;
            _webUiIcon = webUiIcon;
        }

        #endregion Constructors
    }
}
