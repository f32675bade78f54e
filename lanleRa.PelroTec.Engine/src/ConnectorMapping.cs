/*
 * Holds a transform's UI details: the type, its display name and a menu image, all set by the
 * constructor and all writable afterwards.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Holds the details and definitions for transforms/mapping for use in UI.
    /// This is required to avoid the instansiate of the actual transform class to get this data.
    /// </summary>
    public class ConnectorMapping
    {
        private string _displayName;
        private Type _columnType;
        private System.Drawing.Image _menuImage;

        #region Public Propeties

        public string DisplayName { get { return _displayName; } set { _displayName = value; } }

        public Type ColumnType { get { return _columnType; } set { _columnType = value; } }
        public System.Drawing.Image MenuImage { get { return _menuImage; } set { _menuImage = value; } }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Stores the arguments as given, with no null checks. Note the order: type first, then
        /// name, then image.
        /// </summary>
        public ConnectorMapping(Type type, string displayName, System.Drawing.Image menuImage)
        {
            _columnType = type;
            _displayName = displayName;
            _menuImage = menuImage;
        }
        #endregion Constructors
    }

}
