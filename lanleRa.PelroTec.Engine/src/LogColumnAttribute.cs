/*
 * Declares an attribute, allowed only on properties, that tags log entity properties with a
 * display name, a flag for showing the column in a grid and a flag for offering it as a group-by
 * column. The three values are fixed at construction and exposed read-only.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Manages attributes to define columns in log entities
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LogColumnAttribute : System.Attribute
    {
        /// <summary>
        /// Friendly name of the column
        /// </summary>
        private string _friendlyName;

        /// <summary>
        /// The friendly name of the column.
        /// </summary>
        public string FriendlyName
        {
            get { return _friendlyName; }
        }

        /// <summary>
        /// Backs ShowInGrid and is filled from the constructor's showInUI argument.
        /// </summary>
        private bool _showInUi;

        /// <summary>
        /// Determines if the column should be shown in the UI
        /// </summary>
        public bool ShowInGrid
        {
            get { return _showInUi; }
        }

        private bool _groupColumn;

        /// <summary>
        /// Determines if the column is also a group by column
        /// </summary>
        public bool GroupColumn
        {
            get { return _groupColumn; }
        }

        /// <summary>
        /// Constructor for this attribute
        /// </summary>
        /// <param name="friendlyName">The friendly name of the column</param>
        /// <param name="showInUI">Shows the column in the UI</param>
        /// <param name="groupColumn">Determines if the column should be in the group by list</param>
        public LogColumnAttribute(string friendlyName, bool showInUI, bool groupColumn)
        {
            // Arguments are stored as given, so a null friendly name is kept as null.
            _friendlyName = friendlyName;
            _showInUi = showInUI;
            _groupColumn = groupColumn;
        }
    }
}
