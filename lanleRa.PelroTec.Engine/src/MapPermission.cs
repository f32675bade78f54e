/*
 * Records whether a user has access to a named map, with equality and hashing based on the map and
 * the user. CheckRequired needs both a non-empty map and a user. DeleteUserMapPermissions finds
 * every permission row for a map through a SQL query, loads each one and removes it.
 */
using System;



namespace lanleRa.PelroTec.Engine
{
    public class MapPermission : EntityBase
    {
        #region Fields (4)
        private Guid _id;
        private User _user;
        private string _map;
        private bool _access;
        #endregion Fields
        #region Properties (4)
        public virtual Guid Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public virtual string Map
        {
            get
            {
                return this._map;
            }
            set
            {
                this._map = value;
            }
        }

        public virtual User User
        {
            get
            {
                return this._user;
            }
            set
            {
                this._user = value;
            }
        }

        public virtual bool Access
        {
            get { return _access; }
            set { _access = value; }
        }

        #endregion Properties
        #region Constructors (2)
        // This constructor is exclusively for NHibernate use. Do not use for normal application use.
        public MapPermission() 
		{
			this._map = string.Empty;
		}
        public MapPermission(User user, string map)
        {
            _user = user;
            _map = map;
        }
        #endregion Constructors
        #region Public Methods (5)
        public override void HandleDerivedSetup()
        {
            _map = string.Empty;
        }
        /// <summary>
        /// Fails when the map is null or empty or no user is set; Access is not checked, so a
        /// permission with a false flag still passes.
        /// </summary>
        public override bool CheckRequired()
        {
            if (string.IsNullOrEmpty(_map) || _user == null)
                return false;

            return true;
        }
        /// <summary>
        /// Two permissions are equal when their map and user match through the == operator; Id and
        /// Access are ignored, so a granted and a denied permission for the same pair compare
        /// equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            bool equal = false;
            if (obj != null)
            {
                MapPermission toCompare = obj as MapPermission;

                if (toCompare != null)
                    equal = (_map == toCompare.Map &&
                             _user == toCompare.User);
            }

            return equal;
        }
        public override int GetHashCode()
        {
            // The hash combines the type name, the map and the user's string form, the same two
            // values that Equals compares.
            return (this.GetType().FullName + "|" + this.Map + this.User).GetHashCode();
        }
        public static void DeleteUserMapPermissions(string mapId)
        {
            // Single quotes in the id are doubled to fit inside the SQL string literal, and null
            // becomes an empty string; for example O'Brien is sent as O''Brien.
            Guid[] mapPermissionIds = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Guid>(EntityBase.ReturnSQLResults("Select MapPermissionId from MapPermission where Map = '" + (mapId ?? string.Empty).Replace("'", "''") + "'")));
			foreach (Guid permissionId in mapPermissionIds)
			{
				MapPermission mapPermission = EntityBase.Get(typeof(MapPermission), permissionId) as MapPermission;
				if (mapPermission != null)
				{
					// Permissions belonging to the current Setup.User are removed through its
					// RemoveMapPermission; all others are deleted directly. Ids that Get cannot
					// load are skipped.
					if (mapPermission.User.Id == Setup.User.Id)
						Setup.User.RemoveMapPermission(mapPermission);
					else 
						mapPermission.Delete();
				}
			}
        }
        #endregion
    }
}
