/*
 * Defines an attribute, usable on classes only, that carries a friendly name and a show-in-UI
 * flag. Both values are fixed by the constructor and exposed read-only.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    [AttributeUsage(AttributeTargets.Class)]
    public
        class EntityAttribute : Attribute
    {
        private String _friendlyName;
        private bool _showInUI;

        public String FriendlyName
		{
			get { return _friendlyName; }
		}

        public bool ShowInUI
		{
			get { return _showInUI; }
		}
        
        public EntityAttribute(String friendlyName, bool showInUI)
        {
            _friendlyName =friendlyName;
            _showInUI = showInUI;
        }
    }
}
