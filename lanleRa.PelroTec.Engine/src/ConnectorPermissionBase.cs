/*
 * Base record linking one User to one Connector with an allow-use flag; connector-specific
 * permission types derive from it. Derived types supply lookup, synchronisation, bulk mark and
 * unmark, extra user security handling and copying. Equality and hashing are built from the
 * connector and user pair, and sorting goes by connector name. GetSetupFormAll finds a matching
 * Windows Forms editor in a UI assembly by a naming rule and reflection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A class to determine what permissions a user has for a given connector instance
    /// </summary>
    [DataContract]
    public abstract class ConnectorPermissionBase : EntityBase, IComparable<ConnectorPermissionBase>
    {
        private Guid _id;
        /// <summary>
        /// Connector and User are not marked DataMember, so a data-contract copy of this object
        /// carries only Id and AllowUse.
        /// </summary>
        private Connector _connector;
        private User _user;
        private bool _allowUse;

        /// <summary>
        /// Retrieves the current configuration for the specified user
        /// </summary>
        /// <param name="user">The user whom configuration is to be retrieved.</param>
        /// <param name="connector">The connector for which this user permission defines.</param>
        /// <returns>Returns the current configuration if one exists, otherwise it returns a blank configuration for that user.</returns>
        public abstract ConnectorPermissionBase Get(User user, Connector connector);

        /// <summary>
        /// Synchronizes all connectors configuration with this user
        /// </summary>
        public abstract void SyncConnectorPermissions();

        /// <summary>
        /// Marks or unmarks all connector configurations for this user
        /// </summary>
        /// <param name="mark">Bool value of wehther or not to mark or unmark this process for this user.</param>
        public abstract void MarkUnmarkConnectorPermissions(bool mark);

        /// <summary>
        /// Handles any other user security that should be synchronized
        /// </summary>
        public abstract void HandleCustomUserSecurity(User user);

        /// <summary>
        /// Creates a copy of this ConnectorPermissionBase object
        /// </summary>
        /// <returns>This creates a copy of the ConnectorPermissionBase object and returns it</returns>
        public abstract ConnectorPermissionBase CopyConnectorPermission();

        /// <summary>
        /// Creates a new instance of a ConnectorPermissionBase object
        /// </summary>
        public ConnectorPermissionBase()
        {

        }

        /// <summary>
        /// Identifier
        /// </summary>
        [DataMember]
        public virtual Guid Id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// The Connector for which the <see cref="User"/> has the listed permission
        /// </summary>
        public virtual Connector Connector { get { return _connector; } set { _connector = value; } }
        /// <summary>
        /// The User for whom the following permissions apply
        /// </summary>
        public virtual User User { get { return _user; } set { _user = value; } }
        /// <summary>
        /// Allow usage of the connector
        /// </summary>
        [DataMember]
        public virtual bool AllowUse { get { return _allowUse; } set { _allowUse = value; } }

        /// <summary>
        /// Checks for equality by comparing the class and Connector.Id and User.Id.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>A value indicating whether or not this object and <paramref name="obj"/> are equal.</returns>
        public override bool Equals(object obj)
        {
            // Returns false for null or for any object that is not a ConnectorPermissionBase. Only
            // Connector.Id and User.Id are compared, so two different derived types for the same
            // pair count as equal. A null Connector or User on either side throws
            // NullReferenceException.
            bool rv = false;

            if (null != obj)
            {
                ConnectorPermissionBase cpb = obj as ConnectorPermissionBase;
                if (null != cpb)
                {
                    rv = Connector.Id == cpb.Connector.Id &&
                         User.Id == cpb.User.Id;
                }
            }

            return rv;
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Joins Connector.Id and User.Id, separated by '|', and hashes that string, matching
            // Equals. A null Connector or User adds an empty segment rather than throwing.
            return string.Concat(null == this.Connector ? null : (object)this.Connector.Id, "|", null == this.User ? null : (object)this.User.Id).GetHashCode();
        }

        /// <summary>
        /// Generates the appropriate product form for this instance
        /// </summary>
        /// <param name="uiAssembly">The user interface assembly</param>
        /// <returns></returns>
        public virtual Form GetSetupFormAll(Assembly uiAssembly)
        {
            string namespaceName = GetType().Namespace;
            string assemblyName = uiAssembly.GetName().Name;
            // Example: for lanleRa.PelroTec.Engine.WidgetPermission and a UI assembly named
            // Sample.Ui, the first Replace gives
            // lanleRa.PelroTec.Engine.FormWidgetPermission. The second Replace gives
            // Sample.Ui.FormWidgetPermission.
            string fullProductTypeName = GetType().FullName.Replace(GetType().Name, "Form" + GetType().Name).Replace(namespaceName, assemblyName);
            // The form type must be in uiAssembly and have a public constructor that takes exactly
            // this runtime type. If the type or constructor is missing, the lookup returns null
            // and the chained call throws NullReferenceException. A result that is not a Form
            // becomes null through the as cast.
            return uiAssembly.GetType(fullProductTypeName).GetConstructor(new Type[] { GetType() }).Invoke(new object[] { this }) as Form;
        }

        #region IComparable<ConnectorPermissionBase> Members

        /// <summary>
        /// Compares the current connector name to another connector's name
        /// </summary>
        /// <param name="obj">Another ConnectorPermissionBase object</param>
        /// <returns>Returns the result of comparing the current connector's name to another connectors name, compares current to obj</returns>
        public virtual int CompareTo(ConnectorPermissionBase obj)
        {
            // Orders by connector name using string.CompareTo, which is culture-sensitive; a null
            // obj, Connector or Name throws.
            return Connector.Name.CompareTo(obj.Connector.Name);
        }

        #endregion IComparable<ConnectorPermissionBase> Members
    }
}
