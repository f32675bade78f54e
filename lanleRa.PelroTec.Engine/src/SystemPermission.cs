/*
 * Per-user permission records, with readable labels for each permission and a lookup by user and
 * permission through GetByQuery.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class SystemPermission : EntityBase
    {
        /// <summary>
        /// Values are set explicitly and 2 and 4 are skipped; EditMsgpQuery and EditMsCrmQuery
        /// follow on from ViewLogs as 10 and 11.
        /// </summary>
        public enum SecurityPermission
        {
            InterCompany = 1,
            RunMaps = 3,
            CreateMap = 5,
            Schedule = 6,
            Maintenance = 7,
            ImportExport = 8,
            ViewLogs = 9,
            EditMsgpQuery,
            EditMsCrmQuery,
            EditNodeMaintenace,
            ProcessErrors = 13,
            // the default permission FormSecurity gives a new user combines these
            CanDelete = 256,
            CanCreateCompanyMaps = 512,
            PerformDblClickPick = 1024
        }

        private Guid _id;
        private User _user;
        private SecurityPermission _securityPermission;
        private bool _enabled;

        #region Properties

        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public virtual SecurityPermission Permissions
        {
            get { return _securityPermission; }
            set { _securityPermission = value; }
        }

        /// <summary>
        /// Returns the label shown for the permission; any value without a case here, such as a
        /// cast of 2, gives an empty string.
        /// </summary>
        public string PermissionsDisplayName
        {
            get
            {
                switch (_securityPermission)
                {
                    case SecurityPermission.CreateMap:
                        return "Create or Change Mappings";
                    case SecurityPermission.RunMaps:
                        return "Run Maps";
                    case SecurityPermission.InterCompany:
                        return "Multi Tenant Access";
                    case SecurityPermission.Maintenance:
                        return "Maintenance";
                    case SecurityPermission.Schedule:
                        return "Scheduling";
                    case SecurityPermission.ImportExport:
                        return "Import and Export";
                    case SecurityPermission.ViewLogs:
                        return "View Logs";
                    case SecurityPermission.EditMsCrmQuery:
                        return "Edit MS Crm Query";
                    case SecurityPermission.EditMsgpQuery:
                        return "Edit MS GP Query";
                    case SecurityPermission.ProcessErrors:
                        return "Process Errors";
                    case SecurityPermission.CanDelete:
                        return "Delete";
                    case SecurityPermission.CanCreateCompanyMaps:
                        return "Create Company Maps";
                    case SecurityPermission.PerformDblClickPick:
                        return "Double Click Pick";
                }
                return string.Empty;
            }
        }

        public virtual bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// New permission records start disabled.
        /// </summary>
        public SystemPermission()
        {
            _enabled = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the query from the user's Id and the permission's enum name (for example RunMaps,
        /// not 3). Returns the first match, or null when there is none; user must not be null.
        /// </summary>
        public static SystemPermission GetByUserAndPermission(User user, SecurityPermission permission)
        {
            SystemPermission systemPermission = null;
            IList<SystemPermission> data = GetByQuery<SystemPermission>
                ("from SystemPermission where UserId = '" + user.Id + "' and Permissions = '" + permission + "'");
            if (data != null && data.Count != 0)
                systemPermission = data[0];
            return systemPermission;
        }

        #endregion

        #region private, protected, internal methods

        public override Boolean CheckRequired()
        {
            return true;
        }

        public override void HandleDerivedSetup()
        {
        }

        #endregion

        /// <summary>
        /// Two records are equal when their permissions match and their User values compare equal
        /// with ==; Id and Enabled are not part of the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            var value = false;
            if (obj != null)
            {
                SystemPermission perm = obj as SystemPermission;
                if (perm != null)
                {
                    value = Permissions == perm.Permissions &&
                            (User == perm.User);
                }
            }
            return value;
        }

        /// <summary>
        /// Hashes the type name, the permission name and the User's string form, so two records
        /// that match on those values share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return string.Concat(GetType().FullName, "|", Permissions, "|", User).GetHashCode();
        }
    }


}
