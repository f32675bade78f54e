/*
 * Holds one company that a map can return to, with its instance name and a selected flag, and
 * loads or saves these entries through the map's DataHelper. GetInterCompaniesByMapID replaces
 * map.InterCompanies with a new list built from a stored procedure keyed by map ID and user name.
 * Save writes one entry back with another stored procedure and reports failure with message 36
 * instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.Data;
using System.Collections.Generic;


namespace lanleRa.PelroTec.Engine
{
	public class InterCompany
	{
		private string _map;
		private string _companyID;
		private string _companyName;
		private bool _selected;
		private string _instanceName;

		private MessageHelper _messageHelper;


		public string Map
		{
			get { return _map; }
			set { _map = value; }
		}

		public string CompanyID
		{
			get { return _companyID; }
			set { _companyID = value; }
		}

		public string CompanyName
		{
			get { return _companyName; }
			set { _companyName = value; }
		}

		public string InstanceName
		{
			get { return _instanceName; }
			set { _instanceName = value; }
		}


		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}



		public InterCompany(){}




		/// <summary>
		/// Retrieves the companies that the map can return to and adds them to the map's InterCompanies collection.
		/// </summary>
		public static void GetInterCompaniesByMapID(Map map)
		{
            // The list is replaced, not merged, so entries added to it before this call are
            // discarded.
            map.InterCompanies = null;

            //establish collection
            map.InterCompanies = new List<InterCompany>();

            //build dataset
            DataSet ds = new DataSet();
            // Single quotes in map ID and user name are doubled so each stays one SQL string
            // literal; a failing call throws, since nothing here catches.
            map.Connection.Execute = "EXECUTE [E1_SC_CountReturnDestinations] @MAPID = '" + map.MapID.Replace("'", "''") + "',@USER = '" + map.User.UserName.Replace("'", "''") + "'";
            ds = map.Connection.FillDataSet();


            //re-populate the _companies
            InterCompany ic;
            string companyID;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ic = new InterCompany();
                companyID = dr["InterID"].ToString().Trim();
                ic.Map = map.MapID;
                ic.CompanyID = companyID;
                ic.CompanyName = dr["CompanyName"].ToString();
                ic.InstanceName = dr["InstanceName"].ToString();
                ic.Selected = Convert.ToBoolean(dr["Selected"]);

                // For a map not showing an existing record and running over the ODBC connection
                // type, the company matching map.InterCompanyID is selected whatever the stored
                // flag says.
                if (map.DisplayingExistingRecord == false && map.Connection.ConnectionType == DataHelper.ConnectionTypes.Dexterity && map.InterCompanyID == companyID)
                {
                    ic.Selected = true;
                }

                map.InterCompanies.Add(ic);
            }

		}

		public bool Save(Map map)
		{
			try
			{
				// Convert.ToInt16 turns the flag into 1 or 0 for @SELECTED; a null company ID,
				// instance name or company name throws on Replace and ends in the catch below.
				map.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveInterCompany]   @MAPID    = '" + map.MapID.Replace("'", "''") +
				"'  ,@INTERID  = '" + _companyID.Replace("'", "''") +
				"'  ,@SELECTED = " + Convert.ToInt16(_selected) +
				"  ,@INSTNAME = '" + _instanceName.Replace("'", "''") +
				"'  ,@CMPNYNAM = '" + _companyName.Replace("'", "''") + "'";

				map.Connection.ExecuteNonQuery();
			}
			catch (Exception)
			{
				// The MessageHelper is created on the first failure and reused for later ones on
				// the same object.
				if (_messageHelper == null)
				{
					_messageHelper = new MessageHelper(map.Connection);
				}
				_messageHelper.Show(map.LanguageID, 36, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
	}
}
