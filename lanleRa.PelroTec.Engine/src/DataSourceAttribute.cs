/*
 * Class-level attribute that marks a type as a data source. It carries the type's display name,
 * whether it is offered in the desktop UI and on the web, whether its tenant may be modified, and
 * the web icon to show. The constructor fixes all values, and they are exposed read-only.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Valid only on classes, and since AllowMultiple is not set, a class can carry it once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DataSourceAttribute : Attribute
    {
        private string _friendlyName;
        private bool _showInUI;
        private bool _allowModifyTenant;
        private bool _showInWeb;
        private string _webUIIcon;
        public string FriendlyName
        {
            get
            {
                return _friendlyName;
            }
        }
        public bool ShowInUI
        {
            get
            {
                return _showInUI;
            }
        }
        public bool AllowModifyTenant
        {
            get
            {
                return _allowModifyTenant;
            }
        }
        public bool ShowInWeb
        {
            get
            {
                return _showInWeb;
            }
        }

        public string WebUiIcon
        {
            get
            {
                return _webUIIcon;
            }
        }


        public DataSourceAttribute(string friendlyName, bool showInUI, bool allowModifyTenant, bool showInWeb, string webUiIcon)
        {
            _friendlyName = friendlyName;
            _showInUI = showInUI;
            _allowModifyTenant = allowModifyTenant;
            _showInWeb = showInWeb;
            _webUIIcon = webUiIcon;
        }
    }
}
