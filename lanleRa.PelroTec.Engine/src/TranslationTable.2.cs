/*
 * Manages a named translation table made of a header row in DYNAMICS.dbo.SC8000 and a physical
 * table SC_TR_<NAME> of From/To pairs, edited through WinForms binding sources. Construction wraps
 * the ODBC connection in a DataHelper, records the current database name and, when a name is
 * given, loads the existing header and lines. Save runs a stored procedure for the header, creates
 * the lines table if needed, empties it, saves every in-memory line, then switches back to the
 * recorded database. Every query sets the shared _connection.Execute text and then runs it, so one
 * command must finish before the next is set. User prompts and errors come from MessageHelper by
 * numeric message id.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
    public class TranslationTable : IParent
    {
        private string _name;
        private string _description;
        private string _physicalName;
        /// <summary>
        /// In-memory lines; on save they fully replace the rows of the physical table.
        /// </summary>
        private List<TranslationTableLine> _lines;
        /// <summary>
        /// Only HandleChanges reads this; nothing in this class sets it to true, so callers must.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// True when the last DisplayExistingRecord found a SC8000 header with this name.
        /// </summary>
        private bool _displayExistingRecord;
        private int _languageID;
        private Setup _setup;
        /// <summary>
        /// Database that was current at construction; restored after the lines-table batch and
        /// after every save, because that batch switches to DYNAMICS.
        /// </summary>
        private string _dbName;

        [NonSerialized, XmlIgnore]
        private DataHelper _connection;
        [NonSerialized, XmlIgnore]
        private MessageHelper _messageHelper;
        [NonSerialized, XmlIgnore]
        private RoutineHelper _routineHelper = new RoutineHelper();

        public string Name
        {
            get { return _name; }
            // Normalizes before storing and derives the physical name, e.g. " sales " becomes
            // "SALES" with PhysicalName "SC_TR_SALES"; a null value throws on ToUpper.
            set { _name = value.ToUpper().Trim(); _physicalName = "SC_TR_" + _name; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string PhysicalName
        {
            get { return _physicalName; }
        }

        public List<TranslationTableLine> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        public int LanguageID
        {
            get { return _languageID; }
            set { _languageID = value; }
        }

        public Setup Setup
        {
            get { return _setup; }
            set { _setup = value; }
        }

        public bool DisplayingExistingRecord
        {
            get { return _displayExistingRecord; }
            set { _displayExistingRecord = value; }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        [XmlIgnore()]
        public DataHelper Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        [XmlIgnore()]
        public MessageHelper MessageHelper
        {
            get { return _messageHelper; }
            set { _messageHelper = value; }
        }

        /// <summary>
        /// Order matters: SetupGenericProperties needs _connection and runs a query, and
        /// DisplayExistingRecord needs the message helper and line list it creates.
        /// </summary>
        public TranslationTable(string name, string description, OdbcConnection cn, int languageID)
        {
            this._languageID = languageID;
            _connection = new DataHelper(cn);
            this.Name = name;
            this._description = description;
            SetupGenericProperties();
            DisplayExistingRecord();
        }

        /// <summary>
        /// With an empty name, PhysicalName is "SC_TR_" and no existing record is looked up.
        /// </summary>
        public TranslationTable(OdbcConnection cn, int languageID)
        {
            this._languageID = languageID;
            _connection = new DataHelper(cn);
            this.Name = string.Empty;
            this._description = string.Empty;
            SetupGenericProperties();
        }

        /// <summary>
        /// Starts with an empty line list and no pending changes, and asks the server for the
        /// current database name.
        /// </summary>
        private void SetupGenericProperties()
        {
            _lines = new List<TranslationTableLine>();
            _physicalName = "SC_TR_" + _name;
            _changed = false;
            _displayExistingRecord = false;
            _setup = new Setup(_connection);
            _messageHelper = new MessageHelper(_connection);
            _dbName = CurrentDBName();
        }

        /// <summary>
        /// Loads the header description and, only if the physical table exists, its lines; with no
        /// existing header, nothing is loaded.
        /// </summary>
        private void Create()
        {
            if (this._displayExistingRecord)
            {
                DataSet rs = new DataSet();
                // Three columns are read but only Long_Description is used; single quotes in the
                // name are doubled so it stays inside the literal.
                _connection.Execute = " SELECT          NAME,\r\n                                                         Long_Description,\r\n                                                         TBLPHYSNM \r\n                                                  FROM DYNAMICS.dbo.SC8000 WHERE NAME = '" + _name.Trim().Replace("'", "''") + "'";
                rs = _connection.FillDataSet();
                if (rs.Tables[0].Rows.Count > 0)
                {
                    DataRow row = rs.Tables[0].Rows[0];
                    this._description = row["Long_Description"].ToString().Trim();
                }
                if (this.LinesTableExists())
                {
                    TranslationTableLine.GetTranslationLines(this, ref this._lines);
                }
            }
        }

        /// <summary>
        /// The name setter never stores null, so comparing with empty is enough; message 26 tells
        /// the user the name is required.
        /// </summary>
        public bool Required()
        {
            if (_name == string.Empty)
            {
                _messageHelper.Show(_languageID, 26, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refuses with message 186 while a map still uses the table; otherwise asks with message
        /// 24 and deletes only on Yes, so any other answer returns false.
        /// </summary>
        public bool Delete()
        {
            bool result = false;

            if (IsOnMap())
            {
                _messageHelper.Show(_languageID, 186, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            DialogResult response = _messageHelper.Show(_languageID, 24, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            switch (response)
            {
                case DialogResult.Yes:
                    result = DeleteRecord();
                    break;
                case DialogResult.No:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Renames the columns to Name, Description and PhysicalName, and returns a copy of the
        /// first table, not the DataSet's own table.
        /// </summary>
        public static DataTable LookupResultSet(DataHelper connection)
        {
            connection.Execute = @"SELECT NAME as [Name],Long_Description as [Description],TBLPHYSNM as PhysicalName FROM DYNAMICS.dbo.SC8000";
            DataSet ds = connection.FillDataSet();
            return ds.Tables[0].Copy();
        }

        public bool IsOnMap()
        {
            // SC40930 has no database prefix, so it is looked up in the connection's current
            // database, unlike the DYNAMICS tables.
            _connection.Execute = @"select TOP 1 NAME from SC40930 where NAME = '" + _name.Trim().Replace("'", "''") + @"'";
            DataSet ds = _connection.FillDataSet();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return true;
            return false;
        }
        
        /// <summary>
        /// One batch runs the delete procedure and drops the physical table, with "]" doubled for
        /// bracket quoting; any exception shows message 155 and returns false.
        /// </summary>
        private bool DeleteRecord()
        {
            try
            {
                _connection.Execute = " EXEC E1_SC_DeleteTranslationTable '" + _name.Trim().Replace("'", "''").Trim() + "' DROP TABLE DYNAMICS.dbo.[" + _physicalName.Replace("]", "]]") + "]";
                _connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                _messageHelper.Show(_languageID, 155, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Header first, then lines; the database switch runs on both the success and failure paths
        /// so later unqualified queries hit the recorded database.
        /// </summary>
        public bool Save()
        {
            try
            {
                _connection.Execute = @"EXECUTE [E1_SC_UpdateSaveTranslationTable] @NAME = '" + _name.Trim().Replace("'", "''") + "',@Long_Description = '" + _description.Trim().Replace("'", "''") + "',@TBLPHYSNM	= '" + _physicalName.Trim().Replace("'", "''") + "'";
                _connection.ExecuteNonQuery();
                SaveLines();
                UseCurrentDb();
            }
            catch (Exception ex)
            {
                UseCurrentDb();
                // Message 156 is shown with the exception text appended.
                _messageHelper.Show(_languageID, 156, MessageBoxButtons.OK, MessageBoxIcon.Error, true, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// CreateLinesTable returns true whenever it returns, so existing rows are always deleted
        /// and every line re-saved; the table keys on From, so each From value can be stored once.
        /// </summary>
        private void SaveLines()
        {
            if (CreateLinesTable())
            {
                DeleteLines();
                foreach (TranslationTableLine line in _lines)
                {
                    line.Save();
                }
            }
        }

        /// <summary>
        /// Empties the physical table but keeps it.
        /// </summary>
        private void DeleteLines()
        {
            _connection.Execute = @"DELETE FROM DYNAMICS.dbo.[" + _physicalName.Replace("]", "]]") + "]";
            _connection.ExecuteNonQuery();
        }

        private void UseCurrentDb()
        {
            // The name recorded at construction is inserted without brackets.
            _connection.Execute = "USE " + _dbName;
            _connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns true whether or not a header was found; false only when a query fails, after
        /// showing message 154.
        /// </summary>
        public bool DisplayExistingRecord()
        {
            bool result = false;
            try
            {
                DataSet rs = new DataSet();
                // Reset first so a failed or empty lookup leaves the flag false.
                _displayExistingRecord = false;
                _connection.Execute = "SELECT DEX_ROW_ID FROM DYNAMICS.dbo.SC8000 WHERE NAME = '" + _name.Trim().Replace("'", "''") + "'";
                rs = _connection.FillDataSet();
                if (rs.Tables[0].Rows.Count > 0)
                {
                    _displayExistingRecord = true;
                }
                Create();

                result = true;
            }
            catch (Exception)
            {
                _messageHelper.Show(_languageID, 154, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }

        public void FillSource(BindingSource bindingSource)
        {
            // Replaces the binding source's contents with the current lines.
            bindingSource.Clear();
            foreach (TranslationTableLine line in _lines)
            {
                bindingSource.Add(line);
            }
        }

        /// <summary>
        /// Clears the lines before copying back; every item in the list must be a
        /// TranslationTableLine, or the foreach cast throws.
        /// </summary>
        public void FillLines(BindingSource bindingSource)
        {
            _lines.Clear();
            foreach (TranslationTableLine line in bindingSource.List)
            {
                _lines.Add(line);
            }
        }

        /// <summary>
        /// Returns true when the caller may continue. "No" discards the changes. "Yes" with an
        /// empty name shows the required-field message and returns false. A failed save returns
        /// false.
        /// </summary>
        public bool HandleChanges()
        {
            bool result = false;
            // With no pending changes the caller continues without a prompt.
            if (_changed)
            {
                DialogResult response = _messageHelper.Show(_languageID, 25, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (response)
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        if (!Required()) break;
                        result = Save();
                        break;
                    case DialogResult.No:
                        result = true;
                        break;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Builds a batch from a template table definition that switches to DYNAMICS, creates the
        /// table, grants DYNGRP all rights and switches back to the recorded database.
        /// </summary>
        private bool CreateLinesTable()
        {
            if (LinesTableExists()) return true;
            _connection.Execute = @"
                                    USE DYNAMICS 
                                    CREATE TABLE [DYNAMICS].[dbo].[Dummy_TranslationTable](
                                        [From] [char](255) NOT NULL,
                                        [To] [char](255) NOT NULL,
                                     CONSTRAINT [PK_Dummy_TranslationTable] PRIMARY KEY CLUSTERED 
                                    (
                                        [From] ASC
                                    )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                                    ) ON [PRIMARY]

                                    GRANT ALL ON [DYNAMICS].[dbo].[Dummy_TranslationTable] to DYNGRP
                                    USE " + _dbName;
            // Every Dummy_TranslationTable is replaced, including inside the constraint name: for
            // SALES the table is SC_TR_SALES with key PK_SC_TR_SALES.
            _connection.Execute = _connection.Execute.Replace("Dummy_TranslationTable", _physicalName.Replace("]", "]]"));
            _connection.ExecuteNonQuery();
            return true;
        }

        private string CurrentDBName()
        {
            // Reads db_name() from the first row of the result.
            _connection.Execute = @"select db_name() as DBNAME";
            return _connection.FillDataSet().Tables[0].Rows[0]["DBNAME"].ToString();
        }

        /// <summary>
        /// Looks for a user table (type 'U') with the physical name in DYNAMICS sysobjects; the
        /// batch returns 1 or 0, converted to a bool.
        /// </summary>
        private bool LinesTableExists()
        {
            DataSet ds = new DataSet();
            _connection.Execute = @"
                                    IF EXISTS  (
 							                    SELECT name 
 							                    FROM   DYNAMICS.dbo.sysobjects 
 							                    WHERE  name = '" + _physicalName.Replace("'", "''") + @"'  AND 	  type = 'U'
 							                    )
                                    BEGIN
                                        SELECT 1 as Created    
                                    END
                                    ELSE
                                    BEGIN
                                        SELECT 0 as Created    
                                    END";
            ds = _connection.FillDataSet();
            return Convert.ToBoolean(ds.Tables[0].Rows[0]["Created"]);
        }
        
        /// <summary>
        /// Reads Sheet1 of an Excel 2003 workbook through ODBC and appends one line per row to the
        /// existing lines without clearing them; each row needs From and To columns, or the indexer
        /// throws.
        /// </summary>
        public void ImportLines(string filePath)
        {
            DataTable imported = RoutineHelper.FillTableFromODBC(RoutineHelper.ReturnExcelString(typeof(Excel2003DataSource), filePath), "Select * from [Sheet1$]");
            foreach (DataRow row in imported.Rows)
            {
                _lines.Add(new TranslationTableLine(this, row["From"].ToString(), row["To"].ToString()));
            }
        }

        /// <summary>
        /// Passes the table name and value to a stored procedure and returns the first row's To,
        /// trimmed because char(255) pads it, or an empty string when no row comes back.
        /// </summary>
        public static string LookupValue(string tableName, string lookupValue, DataHelper connection)
        {
            string result = string.Empty;
            connection.Execute = @"EXEC E1_SC_GET_TRANS_VALUE '" + tableName.Trim().Replace("'", "''") + "','" + lookupValue.Trim().Replace("'", "''") + "'";
            DataSet ds = connection.FillDataSet();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) result = ds.Tables[0].Rows[0]["To"].ToString().Trim();
            return result;
        }
    }
}
