using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;
using System.Xml.Serialization;

/*
****************************************
Overview
    This class houses all the information to manage the "user defined" constants
the user is allowed to create.
    
Basic Instantiations
    You can choose either to instantiate this class and just change the "name"
field after instantiation or you can instantiate the class using a name, a
DataHelper and a MessageHelper in the constructor.
    e.g.
        MapConstant c = new MapConstant();
        c.Name = "NewConstant1";
    
Important functions
    "DisplayExistingRecord" - this function is called in the named constructor and
will automatically fill all the properties of this class with the current
values that are in the database.  Subtle but important.
    
    "Save" - This routine will save the current record or create a new record
if it does not exist already.  It's usage is straight forward.
    
    "Required" - This routine will test to make sure the name is not empty
before saving variables to the data table.  In general this routine will alert
the user as to why it did not save the current record.
    
    "Exists" - This routine checks to see if the Name of a constant already exists.
    
*/

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Persisted constant for a map. Only the name, value, scope and the fields that qualify the
    /// scope are serialized; the data and message helpers are skipped and must be reassigned after
    /// deserializing, before any database call.
    /// </summary>
    [Serializable]
    public class MapConstant
	{
        /// <summary>
        /// Marked with both NonSerialized and XmlIgnore so that binary and XML serialization leave
        /// the helpers out alike.
        /// </summary>
        [NonSerialized][XmlIgnore] private MessageHelper _messageHelper;
        [NonSerialized][XmlIgnore] private DataHelper _connection;
        [NonSerialized][XmlIgnore] private EventLogHelper _eventLogger = new EventLogHelper();
		//enumerations
		public enum Scopes : int 
		{
			/// <summary>
			/// These integer values are written to the SCOPE column and cast back on load, so
			/// renumbering members would change the meaning of stored rows.
			/// </summary>
			AllNodesAllUsers = 0,
			AllNodesCurrentUserOnly = 1,
			AllGroupNodes = 2,
			AllNodeTypeNodes = 3,
			CurrentNodeOnly = 4
		}
		//the two pieces of vital information for the constant
		//the name of the constant this has to be unique
		private string _name;
        //the value of this constant
        private string _value;

        //these variables are not particularly vital for the persistance of
        //the constant, but they make the system more stable, safe, and flexible
		private Scopes _scope;
		private int _group;
		private int _nodeType;
		private long _nodeNumber;
		private string _userName;
        private bool _displayExistingRecord;
        private PelroTec.Engine.Map _parent;

        public bool DisplayingExistingRecord
        {
            get { return _displayExistingRecord; }
            set { _displayExistingRecord = value; }
        }
        public string Name
        {
            get { return _name; }
            // Trim throws on null, so assigning a null name raises an exception instead of storing
            // an empty one.
            set { _name = value.Trim(); }
        }

        public string Value
        {
            get { return _value; }
            // Same null rule as Name: a null value throws rather than being stored.
            set { _value = value.Trim(); }
        }

        public Scopes Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        public int Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public int NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }

        public long NodeNumber
        {
            get { return _nodeNumber; }
            set { _nodeNumber = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public Map Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [XmlIgnore()]
        public DataHelper CurrentGPConnection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        [XmlIgnore()]
        public MessageHelper MessageHandler
        {
            get { return _messageHelper; }
            set { _messageHelper = value; }
        }

		/// <summary>
		/// Leaves both helpers null; CurrentGPConnection must be set before calling any method that
		/// queries or saves.
		/// </summary>
		public MapConstant()
		{
            _name = string.Empty;
            _value = string.Empty;
            // New constants default to the narrowest scope, the current node only.
            _scope = Scopes.CurrentNodeOnly;
			_group = 0;
			_nodeType = 0;
			_nodeNumber = 0;
			_userName = string.Empty;
            _displayExistingRecord = false;
		}

        public MapConstant(string name, DataHelper dataHelper, MessageHelper messageHandler)
		{
            // The name is stored untrimmed here, unlike through the Name setter, so surrounding
            // spaces reach the lookup query.
            _name = name;
            _value = string.Empty;
            _scope = Scopes.CurrentNodeOnly;
			_group = 0;
			_nodeType = 0;
			_nodeNumber = 0;
			_userName = string.Empty;
            _displayExistingRecord = false;

            this.CurrentGPConnection = dataHelper;
            this.MessageHandler = messageHandler;

            // Loads the stored fields for this name right away, so the helpers have to be assigned
            // before this call. If no row matches, the defaults set above stay.
            DisplayExistingRecord();
		}

        /// <summary>
        /// Static check that needs only a connection; true when at least one row in SC40600 has
        /// this exact name. A null name throws.
        /// </summary>
        public static bool Exists(string constantName, DataHelper _connection)
        {
            bool result = false;
            DataSet tmpDataSet = new DataSet();

            _connection.Execute =    "  select	CONNAME" +
                                    "\n      from SC40600" +
                                    "\n      where CONNAME = '" + constantName.Replace("'", "''") + "'";
            tmpDataSet = _connection.FillDataSet();

            if (tmpDataSet != null && tmpDataSet.Tables.Count > 0 && tmpDataSet.Tables[0].Rows.Count != 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Overwrites every field from the first matching row. The return value is always false, so
        /// callers should read DisplayingExistingRecord to learn whether a row was found.
        /// </summary>
        public bool DisplayExistingRecord()
		{
            bool result = false;
			DataSet tmpDataSet = new DataSet();
			
            _connection.Execute = "select	CONNAME, " +
                                                "SCOPE, " +
                                                "CONVALUE, " +
                                                "GRPNUMB, " +
                                                "Node_Type_Number, " +
                                                "Node_Number, " +
                                                "USERID\n" +
                                                "from SC40600\n" +
                                                "where CONNAME = '" + _name.Replace("'", "''") + "'";

            tmpDataSet = _connection.FillDataSet();
            
            if (tmpDataSet != null && tmpDataSet.Tables.Count > 0 && tmpDataSet.Tables[0].Rows.Count > 0)
            {
                _name = tmpDataSet.Tables[0].Rows[0]["CONNAME"].ToString();
                _value = tmpDataSet.Tables[0].Rows[0]["CONVALUE"].ToString();
                // The stored SCOPE number is cast straight to the enum; a number with no matching
                // member is kept as it is, without an error.
                _scope = (Scopes)Convert.ToInt16(tmpDataSet.Tables[0].Rows[0]["SCOPE"]);
                _group = (int)Convert.ToInt32(tmpDataSet.Tables[0].Rows[0]["GRPNUMB"]);
                _nodeType = (int)Convert.ToInt32(tmpDataSet.Tables[0].Rows[0]["Node_Type_Number"]);
                // Node_Number passes through Convert.ToInt64, matching the long field.
                _nodeNumber = Convert.ToInt64(tmpDataSet.Tables[0].Rows[0]["Node_Number"]);
                _userName = tmpDataSet.Tables[0].Rows[0]["USERID"].ToString();

                _displayExistingRecord = true;
            }

            return result;
		}

        /// <summary>
        /// The table must have the name in column 0 and a bool selection flag in column 2. Every
        /// checked row is deleted using this object's scope, not the scope of the row.
        /// </summary>
        public bool DeleteRecords(DataTable tblDelete)
        {
            foreach (DataRow tmpDataRow in tblDelete.Rows)
            {
                //3.3.999 - make sure this row is checked
                if ((bool)tmpDataRow[2] == true)
                {
                    try
                    {
                        _connection.Execute = "EXEC E1_SC_DeleteConstant '" + tmpDataRow[0].ToString().Replace("'", "''") + "'," + Convert.ToInt32(_scope).ToString().Replace("'", "''");
                        _connection.ExecuteNonQuery();
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show("Could not delete constant, " + tmpDataRow[0].ToString(), "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Stops at the first failure; rows deleted before it stay deleted, and
                        // later rows are not tried.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each List method clears the caller's table and refills it with name, value and a 'false'
        /// flag. The table needs at least three columns in that order.
        /// </summary>
        public void ListByAllNodesCurrentUserOnly(DataTable tblConstants)
        {
            DataSet tmpDataSet = new DataSet();
            
            tblConstants.Rows.Clear();

            _connection.Execute = " select CONNAME as Constant,CONVALUE as Value,'false' as Selected from SC40600 where		USERID = '" + _userName.Replace("'", "''") + "'";
            
            tmpDataSet = _connection.FillDataSet();

            // Unlike Exists, the List methods do not check for a null DataSet, so a failed fill
            // throws here.
            if (tmpDataSet.Tables.Count > 0)
            {
                foreach (DataRow tmpDataRow in tmpDataSet.Tables[0].Rows)
                {
                    DataRow tmpRow = tblConstants.NewRow();
                    tmpRow[0] = tmpDataRow[0].ToString().Trim();
                    tmpRow[1] = tmpDataRow[1].ToString().Trim();
                    // The flag is copied as the string 'false'; a bool-typed column converts it, a
                    // string column keeps the text.
                    tmpRow[2] = tmpDataRow[2];
                    tblConstants.Rows.Add(tmpRow);
                }
            }
        }

        public void ListByAllNodesAllUsers(DataTable tblConstants)
        {
            DataSet tmpDataSet = new DataSet();

            tblConstants.Rows.Clear();

            _connection.Execute = " select CONNAME as Constant,CONVALUE as Value,'false' as Selected from SC40600";
            tmpDataSet = _connection.FillDataSet();

            if (tmpDataSet.Tables.Count > 0)
            {
                foreach (DataRow tmpDataRow in tmpDataSet.Tables[0].Rows)
                {
                    DataRow tmpRow = tblConstants.NewRow();
                    tmpRow[0] = tmpDataRow[0].ToString().Trim();
                    tmpRow[1] = tmpDataRow[1].ToString().Trim();
                    tmpRow[2] = tmpDataRow[2];
                    tblConstants.Rows.Add(tmpRow);
                }
            }
        }
        public void ListByAllGroupNodes(DataTable tblConstants)
		{
			DataSet tmpDataSet = new DataSet();

            tblConstants.Rows.Clear();
			
			// The number goes into the SQL as text, so group 0 lists constants whose group is
			// still the default 0.
			_connection.Execute =	" select CONNAME as Constant,CONVALUE as Value,'false' as Selected from SC40600 where GRPNUMB = " + _group;
            tmpDataSet = _connection.FillDataSet();

			if (tmpDataSet.Tables.Count > 0)
			{
				foreach (DataRow tmpDataRow in tmpDataSet.Tables[0].Rows)
				{
                    DataRow tmpRow = tblConstants.NewRow();
                    tmpRow[0] = tmpDataRow[0].ToString().Trim();
                    tmpRow[1] = tmpDataRow[1].ToString().Trim();
                    tmpRow[2] = tmpDataRow[2];
                    tblConstants.Rows.Add(tmpRow);
                }
			}
		}

        public void ListByAllNodeTypeNodes(DataTable tblConstants)
		{
			DataSet tmpDataSet = new DataSet();

            tblConstants.Rows.Clear();

            _connection.Execute = " select CONNAME as Constant,CONVALUE as Value,'false' as Selected from SC40600 where Node_Type_Number = " + _nodeType;
            tmpDataSet = _connection.FillDataSet();

			if (tmpDataSet.Tables.Count > 0)
			{
				foreach (DataRow tmpDataRow in tmpDataSet.Tables[0].Rows)
				{
                    DataRow tmpRow = tblConstants.NewRow();
                    tmpRow[0] = tmpDataRow[0].ToString().Trim();
                    tmpRow[1] = tmpDataRow[1].ToString().Trim();
                    tmpRow[2] = tmpDataRow[2];
                    tblConstants.Rows.Add(tmpRow);
                }
            }
		}

        public void ListByNodeNumber(DataTable tblConstants)
		{
			DataSet tmpDataSet = new DataSet();
			
            tblConstants.Rows.Clear();

            _connection.Execute = " select CONNAME as Constant,CONVALUE as Value,'false' as Selected from SC40600 where		Node_Number = " + _nodeNumber;
            tmpDataSet = _connection.FillDataSet();

			if (tmpDataSet.Tables.Count > 0)
			{
				foreach (DataRow tmpDataRow in tmpDataSet.Tables[0].Rows)
				{
                    DataRow tmpRow = tblConstants.NewRow();
                    tmpRow[0] = tmpDataRow[0].ToString().Trim();
                    tmpRow[1] = tmpDataRow[1].ToString().Trim();
                    tmpRow[2] = tmpDataRow[2];
                    tblConstants.Rows.Add(tmpRow);
                }
			}
		}

        /// <summary>
        /// This routine will save the current record or create a new record if it does not exist already.  
        /// </summary>
        public bool Save()
		{
            // Nothing is sent to the database when the name is empty; Required has already told
            // the user.
            if (!Required()) { return false; }

            try
            {
                // The stored procedure either updates the row with this name or inserts a new one,
                // with all scope fields taken from this object.
                _connection.Execute = "EXECUTE E1_SC_UpdateSaveConstant @CONNAME = '" + _name.Replace("'", "''") + "', " +
                                                "@SCOPE = " + Convert.ToInt32(_scope).ToString().Replace("'", "''") + ", " +
                                                "@CONVALUE = '" + _value.Replace("'", "''") + "', " +
                                                "@GRPNUMB = " + _group.ToString().Replace("'", "''") + ", " +
                                                "@Node_Type_Number = " + _nodeType.ToString().Replace("'", "''") + ", " +
                                                "@Node_Number = " + _nodeNumber.ToString().Replace("'", "''") + ", " +
                                                "@USERID = '" + _userName.Replace("'", "''") + "'";
                _connection.ExecuteNonQuery();
            }
            catch (System.Exception)
            {
                // Every failure is reported as a duplicate name, even when the cause was something
                // else such as a lost connection.
                MessageBox.Show("Constant names must be unique.", "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            return true;
		}

        public bool HandleChanges()
		{
            bool result = false;
            
			return result;
		}

        /// <summary>
        /// Only the name is required. An empty value, group or user still saves.
        /// </summary>
        public bool Required()
        {
            if (_name == string.Empty)
            {
                MessageBox.Show("Please enter all required Fields.", "Microsoft Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
	}
}
