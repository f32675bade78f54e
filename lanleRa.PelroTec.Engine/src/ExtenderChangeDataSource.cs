/*
 * Keeps a change feed for one map over extender data: SQL triggers on the extender tables write a
 * row into a per-table track table for every insert, update or delete that matches an enabled map,
 * and the map reads the pending rows back joined to the extender view. The per-map settings
 * (extender type, extender ID, physical table and query string) live in SC8016 and are read and
 * written by Load, SaveRecord, EntityExists and HandleDelete. Every BuildData or BuildSchema call
 * goes through GetData, which first makes sure the track table, the triggers and the DYNGRP grant
 * exist, then runs the query. UpdateSource marks track rows processed, and the default query only
 * picks rows still marked 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using lanleRa.PelroTec.QueryBuilder;


namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Change data source over extender tables; ExtenderType picks the table list, key columns and
    /// view used below, and only types 1, 2, 26 and 36 produce any tables or key columns.
    /// </summary>
    [Entity("Extender Change Data Source", true)]
    public class ExtenderChangeDataSource :  ChangeDataSource
    {
        #region Delcarations
        /// <summary>
        /// Rebuilt from _dataHelper each time ViewID runs.
        /// </summary>
        ExtenderHelper _extenderHelper;
        /// <summary>
        /// Only assigned by the constructor that takes a Map; ViewID hands it to ExtenderHelper.
        /// </summary>
        private DataHelper _dataHelper;
        
        /// <summary>
        /// -1 marks it unset after HandleDerivedSetup, which CheckRequired rejects; it also selects
        /// the tables in GetTables and the columns in GetTableID and GetFieldID.
        /// </summary>
        private int _extenderType;
        private string _extenderID;
        /// <summary>
        /// May carry a "DYNAMICS.dbo." prefix, which the track table name, trigger text and index
        /// lookup all strip before use.
        /// </summary>
        private string _tablePhysicalName;
        /// <summary>
        /// Filled by HandleDefaultQueryString from ExtenderHelper for the current type; it is the
        /// grouping and join column of the default query.
        /// </summary>
        private string _extenderFieldName;
        /// <summary>
        /// Also filled by HandleDefaultQueryString; matched against Index1 of the track rows.
        /// </summary>
        private string _extenderFormFieldName;
        #endregion

        #region Properties
        /// <summary>
        /// These public properties are what XmlSerializer writes in Serialise; the private fields
        /// behind the other settings are not written on their own.
        /// </summary>
        public int ExtenderType { get { return this._extenderType;} set {this._extenderType=value; } }
        public string ExtenderID { get { return this._extenderID;} set {this._extenderID=value; } }
        public string TablePhysicalName { get { return this._tablePhysicalName;} set {this._tablePhysicalName=value; } }
        #endregion

        #region Constructor

        /// <summary>
        /// Sets neither Parent nor _dataHelper, so both must be in place before the map-dependent
        /// methods run.
        /// </summary>
        public ExtenderChangeDataSource(DataHelper dataHelper, int languageID) : base(dataHelper, languageID)
        {
            
        }

        /// <summary>
        /// Parent and _dataHelper are assigned first so they are already set when
        /// DisplayExistingRecord runs.
        /// </summary>
        public ExtenderChangeDataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            this.Parent = map;
            _dataHelper = dataHelper;
            DisplayExistingRecord();
        }

        /// <summary>
        /// Parameterless constructor, which XmlSerializer needs to create the object when
        /// deserialising.
        /// </summary>
        public ExtenderChangeDataSource()
        {
        
        }
        #endregion
        #region Methods

        #region Commands

        /// <summary>
        /// Serialises the concrete type with XmlSerializer into a string; only public read/write
        /// members are written, so the extender settings travel through ExtenderType, ExtenderID
        /// and TablePhysicalName.
        /// </summary>
        public override string Serialise()
        {
            XmlSerializer xs = new XmlSerializer(typeof(ExtenderChangeDataSource));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, this);

            return sw.ToString();
        }

        /// <summary>
        /// Resets the three extender settings to the unset values that CheckRequired and
        /// HandleDefaultQueryString treat as missing, then runs the base setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _extenderID = string.Empty;
            _extenderType = -1;
            _tablePhysicalName = string.Empty;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Runs the stored QueryString through GetData, so it also prepares the track table and
        /// triggers; it returns true when the query ran and lets any SQL exception propagate.
        /// </summary>
        public override bool BuildData(out System.Data.DataTable table)
        {
            table = null;
            table = GetData(this.QueryString);
            return true;
        }
        
        public override bool BuildSchema(out System.Data.DataTable table, string queryString)
        {
            table = null;
            // A null or empty argument falls back to the map's own QueryString.
            if (queryString == null || queryString == string.Empty)
            {
                // The match ignores case and replaces every whole-word occurrence, so every
                // "select" keyword becomes "select top 0". That returns the columns with
                // no rows.
                table = GetData(Regex.Replace(this.QueryString, @"\bselect\b", "select top 0", RegexOptions.IgnoreCase));
                return true;
            }

            // Same rewrite on the caller's query, e.g. "select a from t" becomes "select top 0 a
            // from t".
            table = GetData(Regex.Replace(queryString, @"\bselect\b", "select top 0", RegexOptions.IgnoreCase));
            return true;
        }

        /// <summary>
        /// The setup steps run in this order on every call: the track table must exist before the
        /// grant on it and before the triggers insert into it. Then the query runs and only the
        /// first result table is returned, after RoutineHelper adjusts its column names.
        /// </summary>
        private DataTable GetData(string queryString)
        {
            CreateTrackTable();
            CreateTriggers();
            GrantPremission();

            Connection.Execute = queryString;
            DataTable table = Connection.FillDataSet().Tables[0];
            RoutineHelper.ReplaceInvalidColumnName(table);
            return table;
        }

        public override void QueryStringCustomLogic()
        {
        }
        /// <summary>
        /// Points the query builder at the live connection through an ODBC metadata provider with
        /// all identifiers quoted, and reloads its metadata so it lists current tables and views.
        /// </summary>
        public override void SetQueryBuilder(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder)
        {
            ODBCMetadataProvider oDBCMetadataProvider = new ODBCMetadataProvider();

            oDBCMetadataProvider.Connection = this.Connection.DexConnection;
            queryBuilder.MetadataProvider = oDBCMetadataProvider;
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.RefreshMetadata();
        }

        /// <summary>
        /// False when there is no parent map or any setting still holds its unset value from
        /// HandleDerivedSetup, e.g. an _extenderType of -1 or an empty table name.
        /// </summary>
        public override bool CheckRequired()
        {
            if(Parent == null 
                || _extenderID == string.Empty
                || _extenderType == -1
                || _tablePhysicalName == string.Empty
                || QueryString == string.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes only this map's SC8016 row; the track table and triggers stay, but the triggers
        /// look maps up in SC8016 and so stop writing rows for this map.
        /// </summary>
        public override void HandleDelete()
        {
            Connection.Execute = "DELETE FROM SC8016 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        #endregion
        /// <summary>
        /// Reads the first SC8016 row for the map; if none exists the fields keep their current
        /// values.
        /// </summary>
        public override void Load()
        {
            DataSet ds = new DataSet();
            Connection.Execute = @" SELECT  MapId,
                                                Extender_Type,
                                                Extender_ID,
                                                TablePhysicalName,
                                                ENABLED,
                                                ForCreate,
                                                ForDelete,
                                                ForUpdate,
                                                QueryString FROM SC8016 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            ds = Connection.FillDataSet();
            
            if (ds.Tables[0].Rows.Count > 0)
            {
                
                System.Data.DataRow dr = ds.Tables[0].Rows[0];
                _extenderType = System.Convert.ToInt32(dr["Extender_Type"]);
                _extenderID = dr["Extender_ID"].ToString().Trim();
                _tablePhysicalName = dr["TablePhysicalName"].ToString().Trim();
                this.ForCreate = System.Convert.ToBoolean(dr["ForCreate"]);
                this.ForDelete = System.Convert.ToBoolean(dr["ForDelete"]);
                this.ForUpdate = System.Convert.ToBoolean(dr["ForUpdate"]);
                this.Enabled = System.Convert.ToBoolean(dr["ENABLED"]);
                // » is turned back into the apostrophe that SaveRecord replaced, and the text is
                // trimmed as stored.
                this.QueryString = dr["QueryString"].ToString().Trim().Replace("»", "'");
            }

        }
        /// <summary>
        /// The flag is cleared first so a map with no SC8016 row reports false.
        /// </summary>
        public override void EntityExists()
        {
            DataSet ds = new DataSet();
            this.DisplayingExistingRecord = false;
            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8016 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                this.DisplayingExistingRecord = true;
            }
        }
        /// <summary>
        /// Saves through a stored procedure with the values built into the statement text; booleans
        /// go as 0 or 1, and apostrophes in QueryString are swapped for » rather than doubled,
        /// which Load reverses.
        /// </summary>
        public override void SaveRecord()
        {
            Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveExtenderChangeDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'" +
                                            ",@Extender_Type = " + _extenderType.ToString().Replace("'", "''") + 
                                            ",@Extender_ID = '" + _extenderID.ToString().Replace("'", "''") +
                                            "',@TablePhysicalName = '" + this._tablePhysicalName.Trim().Replace("'", "''") +
                                            "',@ENABLED  = " + System.Convert.ToInt32(this.Enabled).ToString().Replace("'", "''") +
                                            ",@ForCreate = " + System.Convert.ToInt32(this.ForCreate).ToString().Replace("'", "''") +
                                            ",@ForDelete = " + System.Convert.ToInt32(this.ForDelete).ToString().Replace("'", "''") +
                                            ",@ForUpdate = " + System.Convert.ToInt32(this.ForUpdate).ToString().Replace("'", "''") +
                                            ",@QueryString = '" + this.QueryString.Trim().Replace("'", "»") +
                                            "'";
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// get the default query string
        /// </summary>
        /// <returns>string</returns>
        public override string HandleDefaultQueryString()
        {
            // Without a table name and extender ID no query can be formed, so an empty string is
            // returned.
            if (string.IsNullOrEmpty(this._tablePhysicalName) || string.IsNullOrEmpty(this._extenderID))
            {
                return string.Empty;
            }
            _extenderFieldName = ExtenderHelper.GetExtenderFieldName(_extenderType);
            _extenderFormFieldName = ExtenderHelper.GetExtenderFormFieldName(_extenderType);

            // Selects this map's unprocessed track rows joined to the physical table on Index2 =
            // extender field and Index1 = extender form field, grouped per extender field value
            // keeping the highest Sequence and DEX_ROW_ID, so several changes to one record yield
            // one row. That row is joined to the extender view on its ID column, giving all view
            // columns plus Sequence and DEX_ROW_ID.
            string queryString = @"Select [" + ViewName() +
                                    @"].*, Sequence, DEX_ROW_ID from (Select [" + _extenderFieldName + "], " +
                                    "max(Sequence) as Sequence, " +
                                    "max(" + TrackTableName() +
                                    @".DEX_ROW_ID) as DEX_ROW_ID from [" + TrackTableName() +
                                    @"] inner join [" + _tablePhysicalName +
                                    @"] on Index2 = [" + _tablePhysicalName +
                                    @"].[" + _extenderFieldName +
                                    @"]  and Index1 = [" + _tablePhysicalName +
                                    @"].[" + _extenderFormFieldName +
                                    @"] where Processed = 0 and MapId = '" + Parent.MapID.Trim().Replace("'", "''") +
                                    @"'  group by [" + _extenderFieldName + "]) A inner join [" + ViewName() +
                                    @"] on A.[" + _extenderFieldName + "] = [" + ViewID() + "]";

            return queryString;
        }


        private string ViewName()
        {
            // The view name comes from ExtenderHelper using the type, cast to short, and the
            // extender ID.
            return ExtenderHelper.FormatViewName((short)_extenderType, this._extenderID);
        }

        private string ViewID()
        {
            // A fresh ExtenderHelper on _dataHelper looks up the view's ID column on each call.
            _extenderHelper = new ExtenderHelper(_dataHelper);
            return _extenderHelper.GetExtenderViewID(_extenderType, this._extenderID);
        }

        public override bool ValidateQueryString()
        {
            
            // A query that does not read the track table cannot see changes, so this is a
            // case-insensitive search for its name; on failure message 167 is shown with that name
            // and false is returned.
            if (!QueryString.ToLower().Contains(TrackTableName().ToLower()))
            {
                MessageHelper.Show(LanguageID, 167,
                        MessageBoxButtons.OK, MessageBoxIcon.Error, TrackTableName());
                return false;
            }

            return true;
        }

        #region User Defined

        public override string TrackTableName()
        {
            // Trimmed, then the prefix removed, e.g. "DYNAMICS.dbo.EXT00100" gives
            // "SC_EXT00100_Track".
            return "SC_" + this._tablePhysicalName.Trim().Replace("DYNAMICS.dbo.", string.Empty) + "_Track";
        }

        private bool CreateTrackTable()
        {
            // Returns early once the table exists, so repeated GetData calls create it only once.
            if (TrackTableExists()) return true;
            

            // The trigger's INSERT names no columns, so the order after the identity Sequence must
            // match the trigger's SELECT: MapId, DEX_ROW_ID, Processed, the two dates, Action,
            // then Index1 to Index10.
            string createTableString = @"    CREATE TABLE [DBNAME][TABLENAME](
                                            [Sequence] [bigint] IDENTITY(1,1) NOT NULL,
	                                        [MapId] [varchar](15) NOT NULL,
                                            [COMPANY_ID_COLUMN] 
	                                        [DEX_ROW_ID] [bigint] NOT NULL,
	                                        [Processed] [bit] NOT NULL,
	                                        [DateCreated] [datetime] NOT NULL,
	                                        [DateProcessed] [datetime] NOT NULL,
                                            [Action] [varchar](2) NOT NULL,
                                            [Index1] [varchar](255) NOT NULL,
                                            [Index2] [varchar](255) NOT NULL,
                                            [Index3] [varchar](255) NOT NULL,
                                            [Index4] [varchar](255) NOT NULL,
                                            [Index5] [varchar](255) NOT NULL,
                                            [Index6] [varchar](255) NOT NULL,
                                            [Index7] [varchar](255) NOT NULL,
                                            [Index8] [varchar](255) NOT NULL,
                                            [Index9] [varchar](255) NOT NULL,
                                            [Index10] [varchar](255) NOT NULL,
                                            CONSTRAINT [PK_[TABLENAME]] PRIMARY KEY CLUSTERED 
                                            (
                                                [Sequence] ASC
                                            )WITH (IGNORE_DUP_KEY = OFF)
                                            )
                                        
                                        CREATE NONCLUSTERED INDEX [IX_[TABLENAME]] ON [DBNAME][TABLENAME]
                                        (
	                                        [MapId] ASC,
                                            [COMPANY_ID_INDEX_COLUMN]
	                                        [Processed] ASC
                                        )";

            // The database and company-ID placeholders are replaced with these constants, while
            // [TABLENAME] gets the track table name, e.g. the key becomes [PK_SC_EXT00100_Track].
            const string dbName = "";
            const string companyIdColumn = "";
            const string companyIdIndexColumn = "";

            createTableString = createTableString.Replace("[DBNAME]", dbName);
            createTableString = createTableString.Replace("[COMPANY_ID_COLUMN]", companyIdColumn);

            createTableString = createTableString.Replace("[TABLENAME]", this.TrackTableName());
            createTableString = createTableString.Replace("[COMPANY_ID_INDEX_COLUMN]", companyIdIndexColumn);

            Connection.Execute = createTableString;
            Connection.ExecuteNonQuery();

            return true;
        }

        /// <summary>
        /// Creates insert, update and delete triggers on each table from GetTables, skipping any
        /// whose name already exists, so repeated calls add only missing triggers; a type with no
        /// tables creates none.
        /// </summary>
        private bool CreateTriggers()
        {
            string currentDatabase = string.Empty;
            // Saved so the connection can be switched back to this database afterwards.
            currentDatabase = this.Parent.InterCompanyID;
            try
            {
                List<String> LTables = GetTables();
                foreach (string tableName in LTables)
                {
                    if (!TriggerExists(TriggerName(TriggerEvent.Create, tableName)))
                    {
                        Connection.Execute = TriggerString(TriggerEvent.Create, tableName);
                        Connection.ExecuteNonQuery();
                    }
                    if (!TriggerExists(TriggerName(TriggerEvent.Update, tableName)))
                    {
                        Connection.Execute = TriggerString(TriggerEvent.Update, tableName);
                        Connection.ExecuteNonQuery();
                    }
                    if (!TriggerExists(TriggerName(TriggerEvent.Delete, tableName)))
                    {
                        Connection.Execute = TriggerString(TriggerEvent.Delete, tableName);
                        Connection.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On failure the database is switched back before the exception is rethrown.
                ChangeDB(currentDatabase);
                throw ex;
            }
            ChangeDB(currentDatabase);

            return true;
        }

        /// <summary>
        /// Runs the grant on the track table on every GetData call, then switches back to the saved
        /// database the same way CreateTriggers does.
        /// </summary>
        private bool GrantPremission()
        {
            string currentDatabase = string.Empty;
            currentDatabase = this.Parent.InterCompanyID;
            try
            {
                Connection.Execute = "GRANT ALL ON " + this.TrackTableName() + " TO DYNGRP";
                Connection.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                ChangeDB(currentDatabase);
                throw ex;
            }
            ChangeDB(currentDatabase);

            return true;
        }

        private void ChangeDB(string db)
        {
            // Runs a USE statement for the given name on the shared connection, so later
            // statements run in that database.
            Connection.Execute = "USE " + db;
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// e.g. "EXT00100" with Create gives "SC_EXT00100_Create"; these are the names
        /// TriggerExists checks. The default branch returns an empty string.
        /// </summary>
        private string TriggerName(TriggerEvent eventType, string tableName)
        {
            switch (eventType)
            {
                case TriggerEvent.Create:
                    return "SC_" + tableName.Replace("DYNAMICS.dbo.", string.Empty).Trim() + "_Create";
                case TriggerEvent.Update:
                    return "SC_" + tableName.Replace("DYNAMICS.dbo.", string.Empty).Trim() + "_Update";
                case TriggerEvent.Delete:
                    return "SC_" + tableName.Replace("DYNAMICS.dbo.", string.Empty).Trim() + "_Delete";
                default:
                    return string.Empty;
            }
        }

        private string TriggerString(TriggerEvent eventType, string tableName)
        {
            string triggerName = string.Empty;
            string actionKey = string.Empty;
            string triggerAction = string.Empty;
            string refTable = string.Empty;
            string columnCheck = string.Empty;

            triggerName = TriggerName(eventType, tableName);

            // Each event sets the SQL action, the two-letter code stored in the track row, the
            // pseudo-table to read (DELETED for deletes, INSERTED otherwise) and the SC8016 flag
            // column that must be 1.
            switch (eventType)
            {
                case TriggerEvent.Create:
                    triggerAction = "INSERT";
                    actionKey = "CR";
                    refTable = "INSERTED";
                    columnCheck = "ForCreate";
                    break;
                case TriggerEvent.Update:
                    triggerAction = "UPDATE";
                    actionKey = "UP";
                    refTable = "INSERTED";
                    columnCheck = "ForUpdate";
                    break;
                case TriggerEvent.Delete:
                    triggerAction = "DELETE";
                    actionKey = "DL";
                    refTable = "DELETED";
                    columnCheck = "ForDelete";
                    break;
            }

            // The trigger walks each affected row's key pair, finds the main table's DEX_ROW_ID,
            // and for each enabled SC8016 map on this table and extender ID with the event flag
            // set writes a track row with Processed 0 and a 1900-01-01 DateProcessed. @DEX_ROW_ID
            // is reset per row because a SELECT assignment that finds no row keeps the old value;
            // the IF then skips it.
            string triggerString = @"CREATE TRIGGER [TRIGGER_NAME]
                                   ON  [TABLENAME]
                                   FOR [TRIGGER_ACTION]
                                AS 
                                BEGIN
	                                SET NOCOUNT ON

	                                DECLARE @TableName char(50)
	                                DECLARE @MapId char(15)
	                                DECLARE @DEX_ROW_ID int
                                    DECLARE @[TABLEID] char(15)
									DECLARE @[FIELDID] char(255)

	                                SELECT @TableName = '[TABLEMAIN]'

	                                DECLARE TRIGGER_CURSOR CURSOR FOR 
	                                SELECT [TABLEID], [FIELDID] FROM [TRIGGER_TABLE_NAME]

	                                OPEN TRIGGER_CURSOR

	                                FETCH NEXT FROM TRIGGER_CURSOR 
	                                INTO @[TABLEID], @[FIELDID]

	                                WHILE @@FETCH_STATUS = 0
	                                BEGIN 
                                        
                                        select @DEX_ROW_ID = NULL
                                        select @DEX_ROW_ID = DEX_ROW_ID from [TABLEMAIN] where [TABLEID] = @[TABLEID] and [FIELDID] = @[FIELDID]
                                        
                                        DECLARE MAP_CURSOR CURSOR FOR 
		                                select MapId from SC8016
		                                where TablePhysicalName = @TableName and  Extender_ID = @[TABLEID] and [TRIGGER_COLUMN_CHECK] = 1 and ENABLED = 1

		                                OPEN MAP_CURSOR

		                                FETCH NEXT FROM MAP_CURSOR 
		                                INTO @MapId

		                                WHILE @@FETCH_STATUS = 0
		                                BEGIN
			                                IF @DEX_ROW_ID IS NOT NULL
			                                INSERT [TRACK_TABLE_NAME]
			                                SELECT @MapId,@DEX_ROW_ID,0,GetDate(),'1900-01-01 00:00:00.000','[TRIGGER_ACRONYM]' [INDEXFIELDS]
			                                FETCH NEXT FROM MAP_CURSOR 
			                                INTO @MapId
		                                END 
                                        
                            
		                                CLOSE MAP_CURSOR
		                                DEALLOCATE MAP_CURSOR

		                                FETCH NEXT FROM TRIGGER_CURSOR 
		                                INTO @[TABLEID], @[FIELDID]
	                                END 
	                                CLOSE TRIGGER_CURSOR
	                                DEALLOCATE TRIGGER_CURSOR
                                END";
            // Index fields go in first; then [TABLEMAIN] becomes the map's table and [TABLENAME]
            // the extender table the trigger sits on.
            triggerString = triggerString.Replace("[INDEXFIELDS]", GetIndexFields());

            triggerString = triggerString.Replace("[TABLEMAIN]", this._tablePhysicalName.Replace("DYNAMICS.dbo.", string.Empty));
            triggerString = triggerString.Replace("[TABLENAME]", tableName.Replace("DYNAMICS.dbo.", string.Empty));
            triggerString = triggerString.Replace("[TRACK_TABLE_NAME]", this.TrackTableName());
            triggerString = triggerString.Replace("[TRIGGER_NAME]", triggerName);
            triggerString = triggerString.Replace("[TRIGGER_ACRONYM]", actionKey);
            triggerString = triggerString.Replace("[TRIGGER_ACTION]", triggerAction);
            triggerString = triggerString.Replace("[TRIGGER_TABLE_NAME]", refTable);
            triggerString = triggerString.Replace("[TRIGGER_COLUMN_CHECK]", columnCheck);
            // [TABLEID] and [FIELDID] become column names for the extender type, and with an @ in
            // front they also name the declared variables.
            triggerString = triggerString.Replace("[TABLEID]", GetTableID());
            triggerString = triggerString.Replace("[FIELDID]", GetFieldID());
            return triggerString;
        }

        private string GetIndexFields()
        {
            string addToTrackIndexColumns = string.Empty;
            string indexTableQuery = @"    SELECT [name]
			                    FROM syscolumns 
			                    WHERE [id] IN (SELECT [id] 
						                      FROM sysobjects where xtype = 'U' AND [name] = '@TableName')
			                    AND colid IN (SELECT SIK.colid 
						                       FROM sysindexkeys SIK 
						                       JOIN sysobjects SO ON SIK.[id] = SO.[id]  
						                      WHERE SIK.indid in (1,2) AND SO.[name] = '@TableName')";

            // The table name has its prefix stripped and apostrophes doubled before it goes into
            // the quoted literals.
            indexTableQuery = indexTableQuery.Replace("@TableName", this._tablePhysicalName.Replace("DYNAMICS.dbo.", string.Empty).Replace("'", "''"));
            indexTableQuery = indexTableQuery.Replace("sysobjects", this.SysObjectsTableName());
            indexTableQuery = indexTableQuery.Replace("sysindexkeys", this.SysIndexTableName());

            Connection.Execute = indexTableQuery;
            DataSet indecies = Connection.FillDataSet();

            int index = 1;
            if (indecies != null && indecies.Tables.Count > 0 && indecies.Tables[0].Rows.Count > 0)
            {
                for (; index <= 10; index++)
                {
                    if (index > indecies.Tables[0].Rows.Count)
                    {
                        addToTrackIndexColumns += ",'' as Index" + index.ToString();
                    }
                    else
                    {
                        addToTrackIndexColumns += ",@" + indecies.Tables[0].Rows[index - 1]["name"].ToString() + " as Index" + index.ToString();
                    }
                }
            }
            else
            {
                for (; index <= 10; index++)
                {
                    addToTrackIndexColumns += ",'' as Index" + index.ToString();
                }
            }

            return addToTrackIndexColumns;
        }


        private string SysObjectsTableName()
        {
            // Catalog table used by the existence checks and the index lookup.
            string tableName = "sysobjects";
            return tableName;
        }

        private string SysIndexTableName()
        {
            string tableName = "sysindexkeys";
            return tableName;
        }

        public override bool TrackTableExists()
        {
            // True when a user table (xtype 'U') with the track table name is found.
            Connection.Execute = "select [name] from " + SysObjectsTableName() + " where xtype = 'U' and [name] = '" + this.TrackTableName().Replace("'", "''") + "'";

            DataSet TableExists = Connection.FillDataSet();

            if (TableExists == null || TableExists.Tables.Count == 0 || TableExists.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        public override bool TriggerExists(string triggerName)
        {
            // Same check for triggers (xtype 'TR'); a null name is searched as empty.
            Connection.Execute = "select [name] from " + SysObjectsTableName() + " where xtype = 'TR' and [name] = '" + (triggerName ?? string.Empty).Replace("'", "''") + "'";

            DataSet TriggerExists = Connection.FillDataSet();

            if (TriggerExists == null || TriggerExists.Tables.Count == 0 || TriggerExists.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        public override string KeyUpdateField()
        {
            // DEX_ROW_ID is the column the default query returns and UpdateSource matches on.
            return "DEX_ROW_ID";
        }

        public override void UpdateSource(bool isSuccessful, string value)
        {
            // Sets Processed to 1 on success or 0 on failure and stamps DateProcessed for every
            // track row of this map with that DEX_ROW_ID; rows left at 0 are picked up again by
            // the default query.
            Connection.Execute = " UPDATE " + this.TrackTableName() + " SET Processed = " +
                System.Convert.ToInt32(isSuccessful).ToString() + ",DateProcessed = GetDate() WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") +
                "' and DEX_ROW_ID = '" + (value ?? string.Empty).Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        public override bool BuildDataPreview(out System.Data.DataTable table, int previewCount)
        {
            // previewCount is not applied; the full data is built and true returned.
            BuildData(out table);
            return true;
        }
        #endregion
        #endregion
        /// <summary>
        /// Picks the trigger name suffix, SQL action, action code and pseudo-table in TriggerName
        /// and TriggerString.
        /// </summary>
        private enum TriggerEvent
        {
            Create,
            Update,
            Delete
        }
        
        public List<String> GetTables()
        {
            // Type 2 gives ten tables (EXT00200 to EXT00204 and EXT00301 to EXT00305), 1 gives
            // five, 26 fourteen and 36 six; any other type gives an empty list.
            List<String> LTables = new List<String>();
            
            if (_extenderType == 2)
            {
                LTables.Add("EXT00200");
                LTables.Add("EXT00201");
                LTables.Add("EXT00202");
                LTables.Add("EXT00203");
                LTables.Add("EXT00204");
            }
            if (_extenderType == 2)
            {
                LTables.Add("EXT00301");
                LTables.Add("EXT00302");
                LTables.Add("EXT00303");
                LTables.Add("EXT00304");
                LTables.Add("EXT00305");
            }
            if (_extenderType == 1)
            {
                LTables.Add("EXT00100");
                LTables.Add("EXT00101");
                LTables.Add("EXT00102");
                LTables.Add("EXT00103");
                LTables.Add("EXT00104");
            }
            if (_extenderType == 26)
            {
                LTables.Add("EXT00700");
                LTables.Add("EXT00701");
                LTables.Add("EXT00702");
                LTables.Add("EXT00703");
                LTables.Add("EXT00704");

                LTables.Add("EXT00711");
                LTables.Add("EXT00712");
                LTables.Add("EXT00713");
                LTables.Add("EXT00714");
                LTables.Add("EXT00715");

                LTables.Add("EXT00721");
                LTables.Add("EXT00722");
                LTables.Add("EXT00723");
                LTables.Add("EXT00724");

            }
            if (_extenderType == 36)
            {
                LTables.Add("EXT00185");
                LTables.Add("EXT00180");
                LTables.Add("EXT00181");
                LTables.Add("EXT00182");
                LTables.Add("EXT00183");
                LTables.Add("EXT00184");
            }
            return LTables;
        }
        public string GetTableID()
        {
            // Key column read from INSERTED or DELETED and matched both against SC8016.Extender_ID
            // and the main table; empty for types other than 1, 2, 26 and 36.
            string retVal = string.Empty;
            if (_extenderType == 2)
            {
                retVal = "Extender_Form_ID";
            }
            if (_extenderType == 26)
            {
                retVal = "Extender_Form_ID";
            }
            if (_extenderType == 1)
            {
                retVal = "PT_Window_ID";
            }
            if (_extenderType == 36)
            {
                retVal = "PT_Window_ID";
            }
            return retVal;
        }
        public string GetFieldID()
        {
          // Second key column the trigger reads and matches in the main table; empty for other
          // types.
          string retVal = string.Empty;
          if (_extenderType == 2 || _extenderType == 26)
            {
                retVal = "UD_Form_Field_ID";
            }
          if (_extenderType == 1 || _extenderType == 36)
            {
                retVal = "PT_UD_Key";
            }
          return retVal;
        }
    }

    #region FieldInfo
    /// <summary>
    /// Plain holder of four public string fields, each null until set.
    /// </summary>
    public class FieldInfo
    {
        public string RelationName;
        public string FieldName;
        public string FieldAlias;
        public string Aggregate;

        public FieldInfo()
        {
        }
    }
    #endregion
}
