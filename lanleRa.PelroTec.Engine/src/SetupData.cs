/*
 * Holds an older permission model in which UserOld keeps one PremissionOld entry per
 * SecurityPermission value and exposes them through an indexer keyed by permission type.
 * LoadPermissions fills that list from five tables of a DataSet. The full constructors run it and
 * store its success in Initiliased, while the parameterless constructor leaves the list empty and
 * Initiliased false. SqlLookupOption adds a fixed SQL string to the lookup settings it hands to
 * LookupOption.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class PremissionOld
    {
        #region SecurityPermissions

        /// <summary>
        /// Values are numbered explicitly, so stored or compared numbers stay stable if the members
        /// are reordered.
        /// </summary>
        public enum SecurityPermission
        {
            InterCompany = 1,
            SendToDynamicsGP = 2,
            RunMaps = 3,
            SendToDynamicsCRM = 4,
            CreateMap = 5
        }
        #endregion

        private bool _enabled;
        private string _name;
        private SecurityPermission _premissionType;

		public string Name
		{
            get { return _name; }
            set { _name = value; }
        }
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        public SecurityPermission PremissionType
        {
            get { return _premissionType; }
            set { _premissionType = value; }
        }

        /// <summary>
        /// Starts disabled with an empty name; PremissionType is left at 0, which matches none of
        /// the enum members until it is set.
        /// </summary>
        public PremissionOld()
        {
            _name = string.Empty;
            _enabled = false;
        }
    }

    public class UserOld
    {
        private string _userName;
        private int _companyID;
        private List<PremissionOld> _permissions;
        private bool _initiliased;
        private string _adUserName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string AdUserName
        {
            get { return _adUserName; }
            set { _adUserName = value; }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        public List<PremissionOld> Permissions
        {
            get { return _permissions; }
            set { _permissions = value; }
        }

        public bool Initiliased
        {
            get { return _initiliased; }
            set { _initiliased = value; }
        }

        public PremissionOld this[PremissionOld.SecurityPermission premission]
        {
            get
            {
                // Linear search returning the first entry of the requested type, or null when none
                // exists; the list must not be null.
                foreach (PremissionOld premission1 in _permissions)
                {
                    if (premission1.PremissionType == premission)
                    {
                        return premission1;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// CompanyID comes from GetCompanyIDFromCompanyString, and Initiliased records whether
        /// LoadPermissions finished without an exception.
        /// </summary>
        public UserOld(string userName, string interID)
        {
            _userName = userName;
            _adUserName = string.Empty;
            _companyID = GetCompanyIDFromCompanyString(interID);
            _permissions = new List<PremissionOld>();
            _initiliased = LoadPermissions();
        }

        /// <summary>
        /// Loads nothing, so Initiliased stays false and the indexer returns null for every type.
        /// </summary>
        public UserOld()
        {
            _userName = string.Empty;
            _adUserName = string.Empty;
            _companyID = 0;
            _permissions = new List<PremissionOld>();
        }

        public UserOld(string adUser, string interID, string connectionString)
        {
            _userName = GetUserFromAD(adUser);
            _adUserName = adUser;
            _companyID = GetCompanyIDFromCompanyString(interID);
            _permissions = new List<PremissionOld>();
            _initiliased = LoadPermissions();
        }

        private string GetUserFromAD(string adUser)
        {
            return string.Empty;
        }

        private int GetCompanyIDFromCompanyString(string company)
        {
            return -2;
        }

        /// <summary>
        /// Each permission is enabled when its table has at least one row; the table indexes are
        /// not in enum order: 0 InterCompany, 1 SendToDynamicsGP, 2 RunMaps, 3 SendToDynamicsCRM, 4
        /// CreateMap.
        /// </summary>
        private bool LoadPermissions()
        {
            try
            {
                System.Data.DataSet data = new System.Data.DataSet();
                PremissionOld premission = new PremissionOld();
                premission.Name = PremissionOld.SecurityPermission.InterCompany.ToString();
                premission.PremissionType = PremissionOld.SecurityPermission.InterCompany;
                if (data.Tables[0].Rows.Count > 0)
                {
                    premission.Enabled = true;
                }
                _permissions.Add(premission);

                PremissionOld premission1 = new PremissionOld();
                premission1.Name = PremissionOld.SecurityPermission.SendToDynamicsCRM.ToString();
                premission1.PremissionType = PremissionOld.SecurityPermission.SendToDynamicsCRM;
                if (data.Tables[3].Rows.Count > 0)
                {
                    premission1.Enabled = true;
                }
                _permissions.Add(premission1);

                PremissionOld premission2 = new PremissionOld();
                premission2.Name = PremissionOld.SecurityPermission.RunMaps.ToString();
                premission2.PremissionType = PremissionOld.SecurityPermission.RunMaps;
                if (data.Tables[2].Rows.Count > 0)
                {
                    premission2.Enabled = true;
                }
                _permissions.Add(premission2);

                PremissionOld premission3 = new PremissionOld();
                premission3.Name = PremissionOld.SecurityPermission.SendToDynamicsGP.ToString();
                premission3.PremissionType = PremissionOld.SecurityPermission.SendToDynamicsGP;
                if (data.Tables[1].Rows.Count > 0)
                {
                    premission3.Enabled = true;
                }
                _permissions.Add(premission3);

                PremissionOld premission4 = new PremissionOld();
                premission4.Name = PremissionOld.SecurityPermission.CreateMap.ToString();
                premission4.PremissionType = PremissionOld.SecurityPermission.CreateMap;
                if (data.Tables[4].Rows.Count > 0)
                {
                    premission4.Enabled = true;
                }
                _permissions.Add(premission4);
            }
            catch (Exception)
            {
                // Any exception ends loading with false; entries added before the exception stay
                // in the list.
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Carries a SQL string alongside the window title, list title, return and column options
    /// passed to LookupOption, with null as the base constructor's fifth argument.
    /// </summary>
    public class SqlLookupOption : LookupOption
    {
        /// <summary>
        /// Set only in the constructor; SqlString has no setter.
        /// </summary>
        private string _sqlString;

        public string SqlString
        {
            get { return _sqlString; }
        }

        public SqlLookupOption(string sqlString, string windowTitle, string listTitle, List<ReturnToTextBoxOption> returnToOptions, List<ColumnOption> columnOptions)
            : base(windowTitle, listTitle, returnToOptions, columnOptions, null)
        {
            _sqlString = sqlString;
        }

        public override System.Data.DataTable GetData()
        {
            return null;
        }
    }

 
}
