/*
 * Tags a task class with a friendly name and a UI flag. Unlike the other attributes, both can also
 * be set after construction. ConnectorFactory.AllTasks lists engine classes carrying it and names
 * them from FriendlyName.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TaskAttribute : Attribute
    {
        private string _friendlyName;
        private bool _showInUI;

        #region Public Properties

        /// <summary>
        /// gets or sets the friendly name that the connector will be known as
        /// </summary>
        public string FriendlyName
        {
            get { return _friendlyName; }
            set { _friendlyName = value; }
        }
        /// <summary>
        /// should the connector be shown in the user interface of the App
        /// </summary>
        public bool ShowInUI
        {
            get { return _showInUI; }
            set { _showInUI = value; }
        }

        #endregion Public Properties

        #region Constructors

        public TaskAttribute(string friendlyName, bool showInUI)
        {
            _friendlyName = friendlyName;
            _showInUI = showInUI;
        }

        #endregion Constructors
    }
}
