/*
 * Defines the persisted user record together with its favourites and saved form settings, all
 * deriving from EntityBase and overriding its HandleDerivedSetup, CheckRequired and Save. User
 * holds a login identity plus three permission lists (maps, connectors and system features). It
 * answers access questions either from its own lists or, in the overloads that take a name, by
 * first loading another user through GetByAdUser. Data sources and destinations are built lazily
 * from the registered connectors that the session's current user may use, and are cached on the
 * instance. UserFormOption groups UserFormOptionDetail values for one form and belongs to a User,
 * whose Save discards options that hold no details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Engine.Encryption;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// End User View/Data object for end user
    /// </summary>
    public class User : EntityBase
    {
        /// <summary>
        /// Length of the lockout window used by LoginLocked: a lock stamp counts only while it is
        /// less than this many minutes old.
        /// </summary>
        private const int lockedMinutes = 10;

        #region Fields
        private Guid _id;
        private string _adUser;
        private string _adUserName;
        private bool _isAdmin;
        private IList<MapPermission> _userMapPermissions;
        private IList<SystemPermission> _systemPermissions;
        private IList<ConnectorPermissionBase> _connectorPermissions;
        private IList<UserFavorites> _favorites;
        /// <summary>
        /// Caches for UserDestinations and UserDataSources; HandleDerivedSetup does not initialise
        /// them, so they stay null until first requested.
        /// </summary>
        private IList<ConnectorDestination> _userDestinations;
        private IList<ConnectorDataSource> _userDatasources;
        private string _loginName;
        private string _loginPass;
        private bool _loginLocked;
        /// <summary>
        /// Time the login was locked; LoginLocked is derived from this value, so the lock state has
        /// no setter of its own.
        /// </summary>
        private DateTime? _loginLockedDateTime;
        private string _email;
        private bool _changePasswordAtLogon;
        private bool _isActive;
        private string _password;
        private IList<UserFormOption> _userFormOptions;
        private IList<UserWebFormOption> _userWebFormOptions;
        private string _firstName;
        private string _lastName;

        
        #endregion

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string AdUser
        {
            get { return _adUser; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _adUser = value.ToLower(); 
                }
                    
            }
        }
        public virtual string AdUserName
        {
            get { return _adUserName; }
            set { _adUserName = value; }
        }

        public virtual string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }
        /// <summary>
        /// Use encrypted password property
        /// </summary>
        public virtual string LoginPassword
        {
            get { return _loginPass; }
            set { _loginPass = value; }
        }
        public virtual string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        public virtual bool ChangePassAtLogon
        {
            get { return _changePasswordAtLogon; }
            set { _changePasswordAtLogon = value; }
        }
        public virtual bool LoginLocked
        {
            // Locked only while the stamp plus lockedMinutes is still in the future. Example:
            // stamped at 09:00, a check at 09:05 compares against 09:10, which is later than now,
            // so it returns true; at 09:11 it returns false. A null stamp, or the 1900-01-01
            // default set by HandleDerivedSetup, reads as unlocked.
            get
            {
                if (!_loginLockedDateTime.HasValue)
                    return false;
                else
                    return (_loginLockedDateTime.Value.AddMinutes(lockedMinutes) < DateTime.Now) ? false : true;
            }
        }
        public virtual DateTime? LoginLockedDateTime
        {
            get { return _loginLockedDateTime; }
            set { _loginLockedDateTime = value; }
        }
        public virtual bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }
        public virtual bool IsAdmin
        {
            get { return _isAdmin; }
            set { _isAdmin = value; }
        }


        /// <summary>
        /// ValidUser compares against LoginPassword, not against this property.
        /// </summary>
        [Encryption()]
        public virtual string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        [DataMember()]
        public virtual string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        [DataMember()]
        public virtual string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        /// <summary>
        /// Not virtual and not backed by a field; CheckIsAdmin treats it as equivalent to IsAdmin.
        /// </summary>
        public bool IsGpSaUser { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList<MapPermission> UserMapPermissions
        {
            get { return _userMapPermissions; }
            set { _userMapPermissions = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList<SystemPermission> SystemPermission
        {
            get { return _systemPermissions; }
            set { _systemPermissions = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList<ConnectorPermissionBase> ConnectorPermissions
        {
            get { return _connectorPermissions; }
            set { _connectorPermissions = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList<UserFavorites> UserFavorites
        {
            get { return _favorites; }
            set { _favorites = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList<UserFormOption> UserFormOptions
        {
            get { return _userFormOptions; }
            set { _userFormOptions = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IList<UserWebFormOption> UserWebFormOptions
        {
            get { return _userWebFormOptions; }
            set { _userWebFormOptions = value; }
        }
        


        /// <summary>
        /// Default Constructor
        /// </summary>
        public User()
        {
        }

        /// <summary>
        /// Identity is the Guid alone, so two instances with the same Id are equal whatever their
        /// other fields hold; null or any non-User object is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj != null)
            {
                User other = obj as User;
                if (other != null)
                {
                    isEqual = (_id == other.Id);
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Hashes the type's full name joined to the Id with "|", so users that are equal under
        /// Equals share a hash code.
        /// </summary>
        public override int  GetHashCode()
        {
            return (this.GetType().FullName + "|" + _id).GetHashCode();
        }

        public static User GetByAdUser(string adUser)
        {
            User user = null; 
            // Single quotes in the name are doubled so the value stays inside the quoted literal;
            // adUser must not be null. When several rows match, the first returned is used.
            IList<User> users = User.GetByQuery<User>("from User where AdUser = '" + adUser.ToLower().Replace("'", "''") + "'");
            if (users != null && users.Count != 0)
            {
                user = users[0];
            }

            return user;
        }

        /// <summary>
        /// Lower-cases the address and doubles its quotes before querying; returns the first match,
        /// or null when none is found.
        /// </summary>
        public static User GetByEmail(string email)
        {
            User user = null;
            IList<User> users = User.GetByQuery<User>("from User where Email = '" + email.ToLower().Replace("'", "''") + "'");
            if (users != null && users.Count != 0)
            {
                user = users[0];
            }

            return user;
        }

        public static User ValidUser(string email, string hashedPassword)
        {
            // Matches the lower-cased address together with LoginPassword equal to the value
            // exactly as given, with no hashing done here; a null password is compared as an empty
            // string.
            var r = User.GetByQuery<User>("from User where Email = '" + email.ToLower().Replace("'", "''") + "' and LoginPassword='" + (hashedPassword ?? string.Empty).Replace("'", "''") + "'");
            if (r.Count > 0)
                return r[0];
            else
                return null;
        }


        /// <summary>
        /// Only AdUserName is required; login name, email and password may all be empty.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_adUserName))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Defaults for a new user: empty strings, empty permission and option lists, active,
        /// forced to change password at next logon, and a 1900-01-01 lock stamp that LoginLocked
        /// reads as unlocked.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _adUser = string.Empty;
            _adUserName = string.Empty;
            _userMapPermissions = new List<MapPermission>();
            _systemPermissions = new List<SystemPermission>();
            _connectorPermissions = new List<ConnectorPermissionBase>();
            _favorites = new List<UserFavorites>();
            _userFormOptions = new List<UserFormOption>();
            _loginName = string.Empty;
            _loginPass = string.Empty;
            _email = string.Empty;
            _password = string.Empty;
            _changePasswordAtLogon = true;
            _isActive = true;
            _loginLockedDateTime = new DateTime(1900, 1, 1);
            _firstName = string.Empty;
            _lastName = string.Empty;
            _userWebFormOptions = new List<UserWebFormOption>();
        }

        /// <summary>
        /// Removes the map permissions that do not grant access
        /// </summary>
        public virtual void ReOrderMapPermissions()
        {
            // Matches are gathered first and removed afterwards, because removing from a list
            // inside its own foreach would invalidate the enumerator. Example: A(true), B(false),
            // C(false) leaves only A.
            IList<MapPermission> deleted = new List<MapPermission>();
            if (_userMapPermissions.Count > 0)
            {
                foreach (MapPermission permission in _userMapPermissions)
                {
                    if (!permission.Access)
                        deleted.Add(permission);
                }

                foreach (MapPermission permission in deleted)
                    _userMapPermissions.Remove(permission);
            }
        }

        public override bool Save()
        {


            // Form options with no saved details are dropped before persisting; ToList takes a
            // snapshot of the matches so removing them does not disturb the enumeration.
            foreach(UserFormOption option in UserFormOptions.Where(option=>option.FormOptionDetails.Count==0).ToList())
                UserFormOptions.Remove(option);

            // When this is the session's current user (same AdUser), the session setup's UserId is
            // refreshed to this Id before the record is written.
            if (SessionFactory.GetSetup() != null
                && SessionFactory.GetSetup().User != null
                && AdUser == SessionFactory.GetSetup().User.AdUser)
            {
                SessionFactory.GetSetup().UserId = Id;
            }

            return base.Save();
        }

        /// <summary>
        /// Decides from this instance's own data: the IsAdmin flag grants everything, otherwise any
        /// enabled entry of the requested type does. IsGpSaUser is not consulted here, unlike the
        /// overload that takes an AD name.
        /// </summary>
        public bool AccessSystem(SystemPermission.SecurityPermission type)
        {
            if (_isAdmin == true)
            {
                return true;
            }

            foreach (var p in _systemPermissions)
            {
                if (p.Permissions == type && p.Enabled)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ignores this instance and decides for the user loaded by AD name: no such user gives
        /// false, CheckIsAdmin gives true, otherwise an enabled SystemPermission of the requested
        /// type is needed.
        /// </summary>
        public bool AccessSystem(SystemPermission.SecurityPermission type, string adUser)
        {
            User user = User.GetByAdUser(adUser);

            if (user == null)
            {
                return false;
            }

            if (user.CheckIsAdmin())
            {
                return true;
            }

            foreach (SystemPermission permission in user.SystemPermission)
            {
                if (permission.Permissions == type && permission.Enabled)
                {
                    return true;
                }
            }

            return false;
        }

        public bool AccessMap(string mapId)
        {
            if (_isAdmin == true)
            {
                return true;
            }

            
            // Only the first permission whose Map equals mapId is consulted, so a later duplicate
            // cannot change the answer. Example: entries (m1,false) then (m1,true) give false for
            // m1; no entry at all also gives false.
            IList<MapPermission> permissions = _userMapPermissions.Where(w => w.Map == mapId).ToList();
            if (permissions.Count > 0)
            {
                if (permissions[0].Access)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same rule as the other AccessMap, applied to the user loaded by AD name, with
        /// CheckIsAdmin granting access.
        /// </summary>
        public bool AccessMap(string mapId, string adUser)
        {
            User user = User.GetByAdUser(adUser);

            if (user == null)
            {
                return false;
            }

            if (user.CheckIsAdmin())
            {
                return true;
            }


            IList<MapPermission> permissions = user.UserMapPermissions.Where(w => w.Map == mapId).ToList();

            if (permissions.Count > 0)
            {
                if (permissions[0].Access)
                {
                    return true;
                }
            }
            return false;
        }

        public bool AccessConnector(Guid connectorId)
        {
            if (_isAdmin == true)
            {
                return true;
            }

            // Only the first permission for the connector Id counts, and only its AllowUse flag;
            // every permission in the list needs a non-null Connector for this lookup.
            IList<ConnectorPermissionBase> permissions = _connectorPermissions.Where(w => w.Connector.Id == connectorId).ToList();
            if (permissions.Count > 0)
            {
                if (permissions[0].AllowUse)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// userId is passed to GetByAdUser, so it is matched as an AD user name; otherwise this
        /// follows AccessConnector(Guid), with CheckIsAdmin granting access.
        /// </summary>
        public bool AccessConnector(Guid connectorId, string userId)
        {
            User user = User.GetByAdUser(userId);

            if (user == null)
            {
                return false;
            }

            if (user.CheckIsAdmin())
            {
                return true;
            }

            IList<ConnectorPermissionBase> permissions = user.ConnectorPermissions.Where(w => w.Connector.Id == connectorId).ToList();
            if (permissions.Count > 0)
            {
                if (permissions[0].AllowUse)
                {
                    return true;
                }
            }

            return false;

        }
        /// <summary>
        /// When a new map is created this method grants access to it
        /// to the administrators and to the current user
        /// </summary>
        /// <param name="mapId">The map id of the newly created map</param>
        public void SetDefaultMapAccess(string mapId)
        {
 
            // Loads every user and grants the new map to those flagged IsAdmin and to the
            // session's current user matched by AdUser; users for whom only IsGpSaUser holds are
            // not included.
            IList<User> users = User.GetList<User>();
           

                foreach (User user in users)
                {
                    if (user.IsAdmin || SessionFactory.GetSetup().User.AdUser == user.AdUser)
                    {
                        MapPermission permission = new MapPermission(user, mapId);
                        permission.Access = true;
                    
                        // Whether an existing grant is detected depends on MapPermission's
                        // equality; each matching user is saved whether or not a permission was
                        // added.
                        if (!user.UserMapPermissions.Contains(permission))
                    {
                            user.UserMapPermissions.Add(permission);
                        }
                        //save the user to db, save the permissions
                        user.Save();
                    }

                }
            
        }
        /// <summary>
        /// Removes the specified permission from the user
        /// </summary>
        /// <param name="permission">Permission to remove</param>
        public void RemoveMapPermission(MapPermission permission)
        {
            MapPermission p = null;
            for(int i = 0; i< this._userMapPermissions.Count;i++)
            {
                p = this._userMapPermissions[i];
                // Matches on Map only, so any permission for the same map is removed, not just the
                // exact instance passed in.
                if(p.Map == permission.Map)
                {
                    this._userMapPermissions.Remove(p);
                    // Stops after the first match; the user is saved even when nothing was
                    // removed.
                    break;
                }
            }

            this.Save();
        }

        /// <summary>
        /// Copies this user's admin flag and all connector, map and system permissions onto
        /// newUser, appending to its lists without clearing them; newUser's lists must already
        /// exist, for example after HandleDerivedSetup. IsGpSaUser, favourites and form options are
        /// not copied.
        /// </summary>
        public void CopyUserSecurity(User newUser)
        {
            //Admin role
            newUser.IsAdmin = this.IsAdmin;

            //connector permissions
            foreach (ConnectorPermissionBase connectorPermission in this.ConnectorPermissions)
            {
                // Each copy is re-pointed at newUser so the new permission belongs to that user
                // rather than to this one.
                ConnectorPermissionBase newConnectorPermission = connectorPermission.CopyConnectorPermission();
                newConnectorPermission.User = newUser;
                newUser.ConnectorPermissions.Add(newConnectorPermission);

            }

            //map permissions
            foreach (MapPermission mapPermission in this.UserMapPermissions)
            {
                MapPermission newMapPermission = new MapPermission();
                newMapPermission.Map = mapPermission.Map;
                newMapPermission.Access = mapPermission.Access;
                newMapPermission.User = newUser;
                newUser.UserMapPermissions.Add(newMapPermission);
            }

            //system permissions
            foreach (SystemPermission systemPermission in this.SystemPermission)
            {
                SystemPermission newSystemPermission = new SystemPermission();
                newSystemPermission.Permissions = systemPermission.Permissions;
                newSystemPermission.Enabled = systemPermission.Enabled;
                newSystemPermission.User = newUser;
                newUser.SystemPermission.Add(newSystemPermission);
            }
        }

        public IList<ConnectorDestination> UserDestinations()
        {
            // The cache is rebuilt whenever it is null or empty, so a user with no reachable
            // destinations triggers a rebuild on every call.
            if ((this._userDestinations == null) || (this._userDestinations.Count == 0))
            {
                this._userDestinations = new List<ConnectorDestination>();
                IList<Connector> connectors = SessionFactory.GetConnectors().RegisteredConnectors;
                foreach (Connector connector in connectors)
                {
                    if (connector.IsConnectorSetUp())
                    {
                        // Access is checked for the session's current user, not for this instance,
                        // so the list reflects whoever is logged on.
                        if (SessionFactory.GetSetup().User.AccessConnector(connector.Id))
                        {
                            foreach (ConnectorDestination destination in connector.Destinations)
                            {
                                _userDestinations.Add(destination);
                            }
                        }
                    }
                }
            }

            return this._userDestinations;
        }

        public IList<ConnectorDataSource> UserDataSources()
        {
            if ((this._userDatasources == null) || (this._userDatasources.Count == 0))
            {
                this._userDatasources = new List<ConnectorDataSource>();
                IList<Connector> connectors = SessionFactory.GetConnectors().RegisteredConnectors;
                foreach (Connector connector in connectors)
                {
                    if (connector.IsConnectorSetUp())
                    {
                        if (SessionFactory.GetSetup().User.AccessConnector(connector.Id))
                        {
                            foreach (ConnectorDataSource source in connector.DataSources)
                            {
                                _userDatasources.Add(source);
                            }
                        }
                    }
                }

                // Always appended, so after the first build the list is never empty and later
                // calls return the cached list unchanged.
                _userDatasources.Add(new ConnectorDataSource("Multi Data Source", typeof(MultiDataSource), false, "multi_source.gif"));
            }

            return this._userDatasources;
        }

        public bool CheckIsAdmin()
        {

            // Either flag makes the user an administrator; the overloads that take an AD name use
            // this check, the others read IsAdmin alone.
            return IsGpSaUser || IsAdmin;

        }
    }

    public class UserFavorites : EntityBase
    {
        #region Fields
        private Guid _id;
        private string _assemblyStr;
        private string _formTechName;
        private string _formDispName;
        private User _user;
        private string _fullName;
        #endregion

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public string AssemblyString
        {
            get { return _assemblyStr; }
            set { _assemblyStr = value; }
        }

        public string FormTechnicalName
        {
            get { return _formTechName; }
            set { _formTechName = value; }
        }

        public string FormDisplayName
        {
            get { return _formDispName; }
            set { _formDispName = value; }
        }

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public UserFavorites()
        { }

        #region Initial Setup

        public override void HandleDerivedSetup()
        {
            _assemblyStr = string.Empty;
            _formTechName = string.Empty;
            _formDispName = string.Empty;
            _fullName = string.Empty;
        }

        /// <summary>
        /// A favourite needs assembly, technical and display names; FullName and User are not
        /// checked.
        /// </summary>
        public override bool CheckRequired()
        {
            if (
                    (string.IsNullOrEmpty(_assemblyStr)) ||
                    (string.IsNullOrEmpty(_formDispName)) ||
                    (string.IsNullOrEmpty(_formTechName))
                )
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Both FullName and Id must match, so two favourites with the same Id but different
        /// FullName values are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj != null)
            {
                UserFavorites other = obj as UserFavorites;
                if (other != null) { isEqual = (this.FullName == other.FullName) && (this.Id == other.Id); }
            }

            return isEqual;
        }
        #endregion
    }

    /// <summary>
    /// One named value stored for a form under its parent UserFormOption.
    /// </summary>
    [Serializable]
    public class UserFormOptionDetail : EntityBase
    {
        #region Fields
        private string _identifier;
        private string _detailValue;
        private string _defaultDetailValue;
        private UserFormOption _userFormOption;
        #endregion

        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
        public string DetailValue
        {
            get { return _detailValue; }
            set { _detailValue = value; }
        }
        public string DefaultDetailValue
        {
            get { return _defaultDetailValue; }
            set { _defaultDetailValue = value; }
        }
        public UserFormOption UserFormOption 
        { 
            get { return _userFormOption; } 
            set { _userFormOption = value; } 
        }

        public UserFormOptionDetail()
        { }
        
        #region Initial Setup

        public override void HandleDerivedSetup()
        {
            _identifier = string.Empty; 
            _detailValue = string.Empty;
            _defaultDetailValue = string.Empty; 
        }

        public override bool CheckRequired()
        {
            // Identifier and DetailValue must both be non-empty; DefaultDetailValue may stay
            // empty.
            if((string.IsNullOrEmpty(_identifier)) || (string.IsNullOrEmpty(_detailValue)))
            {
                return false;
            }

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Settings container for one user and one form, keyed by FormNameSpace, which
    /// PelroTecXtraForm fills with the form type's full name.
    /// </summary>
    [Serializable]
    public class UserFormOption : EntityBase
    {
        #region Fields
        private string _formNameSpace;
        private User _user;
        private IList<UserFormOptionDetail> _userFormOptionDetails;
        #endregion

        public string FormNameSpace 
        { 
            get { return _formNameSpace; } 
            set { _formNameSpace = value; } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<UserFormOptionDetail> FormOptionDetails
        {
            get { return _userFormOptionDetails; }
            set { _userFormOptionDetails = value; }
        }

        public User User 
        { 
            get { return _user; } 
            set { _user = value; } 
        }

        public UserFormOption()
        { }

        #region Initial Setup

        /// <summary>
        /// Only the name gets a default; FormOptionDetails stays null here, so callers create the
        /// list, as the form's Load handler does.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _formNameSpace = string.Empty;
        }

        public override bool CheckRequired()
        {
            if ((string.IsNullOrEmpty(_formNameSpace)))
            {
                return false;
            }

            return true;
        }

        #endregion

    }
}
