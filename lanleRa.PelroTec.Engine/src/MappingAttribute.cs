/*
 * Tags a mapping class with a friendly name and a UI visibility flag, both set only by the
 * constructor.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MappingAttribute : Attribute
    {
        private string _friendlyName;
        private bool _showInUI;

        public string FriendlyName
        {
            get { return _friendlyName; }
        }

        public bool ShowInUI
        {
            get { return _showInUI; }
        }

        public MappingAttribute(string friendlyName, bool show)
        {
            _friendlyName = friendlyName;
            _showInUI = show;
        }
    }
}
