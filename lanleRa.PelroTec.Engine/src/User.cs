/*
 * Represents a user for one company, resolving the company's numeric ID and loading five
 * permission flags from DYNAMICS.dbo tables when it is built. Both loading constructors keep the
 * same order: set up the DataHelper, get the user name and company ID, create the empty permission
 * list, then run LoadPermissions, whose result becomes Initiliased. The indexer then finds a
 * permission by its SecurityPermission type. The parameterless constructor does no database work,
 * leaving no DataHelper and an empty permission list.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    #region Classes

    /// <summary>
    /// Class to represent the User
    /// </summary>
    public class User
    {
        #region Privates
        string _userName;
        int _companyID;
        List<Premission> _permissions;
        DataHelper _dataHelper;
        bool _initiliased;
        string _adUserName;
        #endregion

        #region Getters/Setters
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
        public List<Premission> Permissions
        {
            get { return _permissions; }
            set { _permissions = value; }
        }
        public bool Initiliased
        {
            get { return _initiliased; }
            set { _initiliased = value; }
        }
        #endregion

        #region Indexers

        /// <summary>
        /// Scans the list in order and returns the first entry of that type. It returns null when
        /// none is held, as with the parameterless constructor or after LoadPermissions failed
        /// before adding that entry.
        /// </summary>
        public Premission this[Premission.SecurityPermission premission]
        {
            get
            {
                foreach (Premission obj in _permissions)
                {
                    if (obj.PremissionType == premission)
                    {
                        return obj;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// This should only be used when connecting with Dynamics user
        /// </summary>
        /// <param name="userName">Users UserID</param>
        /// <param name="interID">InterID</param>
        /// <param name="dataHelper">A properly initialized DataHelper</param>
        public User(string userName, string interID, DataHelper dataHelper)
        {
            // Fields are set in this order because GetCompanyIDFromCompanyString needs
            // _dataHelper, and LoadPermissions needs _userName, _companyID and a non-null
            // _permissions list.
            _userName = userName;
            _dataHelper = dataHelper;
            _adUserName = string.Empty;
            _companyID = GetCompanyIDFromCompanyString(interID);
            _permissions = new List<Premission>();
            _initiliased = LoadPermissions();
        }

        /// <summary>
        /// Initiliased stays false and _dataHelper stays null, so no queries run through this
        /// object, and the indexer returns null for every type.
        /// </summary>
        public User()
        {
            _userName = string.Empty;
            _adUserName = string.Empty;
            _companyID = 0;
            _permissions = new List<Premission>();
        }

        /// <summary>
        /// This should only be used when using Active Directory user
        /// </summary>
        /// <param name="adUser">Active directoy user</param>
        /// <param name="interID">interid</param>
        /// <param name="connectionString">Connection string</param>
        public User(string adUser, string interID, string connectionString)
        {
            // Swaps the catalog in the connection string for the company database. The match is
            // exact and case-sensitive, so a string without the text initial catalog=DYNAMICS; is
            // used unchanged. The queries name DYNAMICS.dbo explicitly, so they still reach that
            // database.
            _dataHelper = new DataHelper(connectionString.Replace("initial catalog=DYNAMICS;", "initial catalog=" + interID + ";"));
            _userName = GetUserFromAD(adUser);
            _adUserName = adUser;
            _companyID = GetCompanyIDFromCompanyString(interID);
            _permissions = new List<Premission>();
            _initiliased = LoadPermissions();
        }

        private string GetUserFromAD(string adUser)
        {
            // LOWER on both sides makes the match ignore case, so an entry stored in upper case
            // still matches a lower-case login.
            _dataHelper.Execute = " SELECT USERID FROM DYNAMICS.dbo.SC50700 WHERE LOWER(ADUSER) = LOWER('" + adUser.Replace("'", "''") + "')";
            DataSet data = _dataHelper.FillDataSet();
            if (data.Tables[0].Rows.Count > 0)
            {
                return data.Tables[0].Rows[0]["USERID"].ToString();
            }
            // With no match the user name is empty, so the permission queries later look for an
            // empty USERID.
            return string.Empty;
        }

        private int GetCompanyIDFromCompanyString(string company)
        {
            _dataHelper.Execute = " SELECT CMPANYID FROM DYNAMICS.dbo.SY01500 WHERE INTERID = '" + company.Replace("'", "''") + "'";
            DataSet data = _dataHelper.FillDataSet();
            if (data.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is used; Convert.ToInt32 throws if CMPANYID is null
                // in that row.
                return Convert.ToInt32(data.Tables[0].Rows[0]["CMPANYID"]);
            }
            else
            {
                // -2 is returned when no company row matches, and it is then used as CMPANYID in
                // the permission queries.
                return -2;
            }
        }

        #endregion

        #region Populate From Data Methods

        private bool LoadPermissions()
        {
            try
            {
                DataSet data = new DataSet();

                // Cleared first because the five statements are appended with +=; any earlier
                // query text would otherwise run again in the same batch.
                _dataHelper.Execute = string.Empty;

                //because datahelper is a bit of a hack we need to run each command in the dataset
                _dataHelper.Execute += " select USERID from DYNAMICS.dbo.SC60200 where USERID = '" + _userName.Replace("'", "''") + "' and CMPANYID = " + _companyID.ToString().Replace("'", "''") + " and Permission_Type = " + 1.ToString().Replace("'", "''");
                //Second table : 
                _dataHelper.Execute += " select USERID from DYNAMICS.dbo.SC60200 where USERID = '" + _userName.Replace("'", "''") + "' and CMPANYID = " + _companyID.ToString().Replace("'", "''") + " and Permission_Type = " + 2.ToString().Replace("'", "''");
                //Third table : 
                _dataHelper.Execute += " select USERID from DYNAMICS.dbo.SC60200 where USERID = '" + _userName.Replace("'", "''") + "' and CMPANYID = " + _companyID.ToString().Replace("'", "''") + " and Permission_Type = " + 3.ToString().Replace("'", "''");
                //Fourth Table
                _dataHelper.Execute += " select USERID from DYNAMICS.dbo.SC60200 where USERID = '" + _userName.Replace("'", "''") + "' and CMPANYID = " + _companyID.ToString().Replace("'", "''") + " and Permission_Type = " + 4.ToString().Replace("'", "''");
                //Fith Table
                _dataHelper.Execute += " select USERID from DYNAMICS.dbo.SC60200 where USERID = '" + _userName.Replace("'", "''") + "' and CMPANYID = " + _companyID.ToString().Replace("'", "''") + " and Permission_Type = " + 5.ToString().Replace("'", "''");

                //Execute the query and fetch the dataset
                data = _dataHelper.FillDataSet();
                ////------------------------------------
                //// INTERCOMPANY
                ////------------------------------------
                Premission intercompany = new Premission();
                // The result tables line up with the statements: table 0 holds Permission_Type 1,
                // table 1 holds type 2, and so on up to table 4 for type 5, matching the enum
                // values.
                intercompany.Name = Premission.SecurityPermission.InterCompany.ToString();
                intercompany.PremissionType = Premission.SecurityPermission.InterCompany;
                // A permission is enabled when its query returns at least one row; otherwise
                // Enabled keeps the false set by the Premission constructor.
                if (data.Tables[0].Rows.Count > 0)
                {
                    intercompany.Enabled = true;
                }
                _permissions.Add(intercompany);
                //------------------------------------
                // Send to CRM
                //------------------------------------
                Premission sendToCRM = new Premission();
                sendToCRM.Name = Premission.SecurityPermission.SendToDynamicsCRM.ToString();
                sendToCRM.PremissionType = Premission.SecurityPermission.SendToDynamicsCRM;
                // Table 3 is the fourth statement, Permission_Type 4, which is SendToDynamicsCRM.
                // Entries are added in a different order from the enum, and the indexer finds them
                // by type whatever their position.
                if (data.Tables[3].Rows.Count > 0)
                {
                    sendToCRM.Enabled = true;
                }
                _permissions.Add(sendToCRM);
                //------------------------------------
                // Run Map
                //------------------------------------
                Premission runMaps = new Premission();
                runMaps.Name = Premission.SecurityPermission.RunMaps.ToString();
                runMaps.PremissionType = Premission.SecurityPermission.RunMaps;
                // Table 2 is Permission_Type 3, RunMaps.
                if (data.Tables[2].Rows.Count > 0)
                {
                    runMaps.Enabled = true;
                }
                _permissions.Add(runMaps);
                //------------------------------------
                // Send to GP
                //------------------------------------
                Premission sendToDynamicsGP = new Premission();
                sendToDynamicsGP.Name = Premission.SecurityPermission.SendToDynamicsGP.ToString();
                sendToDynamicsGP.PremissionType = Premission.SecurityPermission.SendToDynamicsGP;
                // Table 1 is Permission_Type 2, SendToDynamicsGP.
                if (data.Tables[1].Rows.Count > 0)
                {
                    sendToDynamicsGP.Enabled = true;
                }
                _permissions.Add(sendToDynamicsGP);
                //------------------------------------
                // Create Map
                //------------------------------------
                Premission createMap = new Premission();
                createMap.Name = Premission.SecurityPermission.CreateMap.ToString();
                createMap.PremissionType = Premission.SecurityPermission.CreateMap;
                // Table 4 is Permission_Type 5, CreateMap.
                if (data.Tables[4].Rows.Count > 0)
                {
                    createMap.Enabled = true;
                }
                _permissions.Add(createMap);
            }
            catch (Exception)
            {
                // Any failure, such as fewer than five result tables, returns false. Permissions
                // already added stay in the list, so the indexer can find some types and not
                // others.
                return false;
            }
            // True only after all five entries were added.
            return true;
        }

        #endregion

    }
    #endregion

}
