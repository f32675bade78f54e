/*
 * Describes one destination type found by Connector.LoadDestinations, builds instances of it, and
 * defines value equality for lookups such as List.Contains. Name, type, tenant flag and icon are
 * fixed at construction.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Class used to store key / value pair information of a connector destination
    /// </summary>
    public class ConnectorDestination
    {
        private string _name;
        private Type _type;
        private bool _allowTenantModify;
        private string _webUiIcon;

        /// <summary>
        /// Display name given to the destination
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Type associated to the destination display name
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Get web Icon
        /// </summary>
        public string WebUiIcon
        {
            get { return _webUiIcon; }
        }

        /// <summary>
        /// Whether to allow the destination to be modified when in setup with tenant info
        /// </summary>
        public bool AllowTenantModify
        {
            get { return _allowTenantModify; }
        }

        /// <summary>
        /// Constructor to set the display name and type to the connector destination
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="allowTenantModify"></param>
        /// <param name="icon"></param>
        public ConnectorDestination(string name, Type type, bool allowTenantModify, string icon)
        {
            _name = name;
            _type = type;
            _allowTenantModify = allowTenantModify;
            _webUiIcon = icon;
        }

        public DestinationBase CreateInstance()
        {
            // Needs a public parameterless constructor; otherwise GetConstructor returns null and
            // NullReferenceException follows. The result is null when the type does not derive
            // from DestinationBase.
            return _type.GetConstructor(Type.EmptyTypes).Invoke(null) as DestinationBase;
        }

        public DestinationBase CreateInstance(string map)
        {
            // Builds exactly the same object as the parameterless overload.
            return _type.GetConstructor(Type.EmptyTypes).Invoke(null) as DestinationBase;
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj == null) return false;
            ConnectorDestination item = obj as ConnectorDestination;
            if (item != null)
            {
                // Two entries are equal when their names match exactly (ordinal, case-sensitive,
                // untrimmed, unlike FindDestination) and they refer to the same Type. Null and
                // non-ConnectorDestination objects are unequal.
                result = (Name == item.Name && Type == item.Type);
            }
            return result;
        }
    }
}
