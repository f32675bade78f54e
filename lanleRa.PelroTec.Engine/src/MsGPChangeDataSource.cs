/*
 * Tracks inserts, updates and deletes on a Microsoft GP table by installing three triggers that
 * write one row per change into a companion "SC_<table>_Track" table, and serves the unprocessed
 * tracked rows as its data. The map's settings (product, series, physical table, event flags,
 * enabled state and query string) are kept per MapId in SC8003 through Load, EntityExists,
 * SaveRecord and HandleDelete. Each GetData call first makes sure the track table, the triggers
 * and a DYNGRP grant exist, then runs the query on the shared Connection. UpdateSource marks a
 * tracked row by its Sequence once it has been handled. When Series is 7 the track table, triggers
 * and system-table lookups use the DYNAMICS database and a CompanyId column, and the connection is
 * switched there with USE and then back to the parent's InterCompanyID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    [Entity("Microsoft GP Change Data Source", true)]
    public class MsGPChangeDataSource : ChangeDataSource, IMsGpDataSource
    {
       

        /// <summary>
        /// Holds -1 after HandleDerivedSetup until set or loaded; CheckRequired treats -1 as
        /// missing. Here it is only saved to and loaded from SC8003.
        /// </summary>
        private int _productId;
        public int ProductID
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// The value 7 switches the track table, trigger templates, index fields, system tables and
        /// update statements to their DYNAMICS database forms; -1 means unset.
        /// </summary>
        private int _series;
        public int Series
        {
            get { return _series; }
            set { _series = value; }
        }

        /// <summary>
        /// May carry a "DYNAMICS.dbo." prefix; the track table, trigger and index lookups strip it,
        /// while the series 7 trigger matches SC8003 rows on the prefixed form.
        /// </summary>
        private string _tablePhysicalName;
        public string TablePhysicalName
        {
            get { return _tablePhysicalName; }
            set { _tablePhysicalName = value; }
        }

        public MsGPChangeDataSource(DataHelper dataHelper, int languageID) : base(dataHelper, languageID) { }
        /// <summary>
        /// Parent is set before DisplayExistingRecord runs, because every SC8003 query here builds
        /// its WHERE clause from Parent.MapID.
        /// </summary>
        public MsGPChangeDataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            Parent = map;
            this.DisplayExistingRecord();
        }

        /// <summary>
        /// XmlSerializer in Serialise needs a public parameterless constructor to build this type.
        /// </summary>
        public MsGPChangeDataSource() {}

        #region Methods

        /// <summary>
        /// Writes the public read/write properties of this object, including ProductID, Series and
        /// TablePhysicalName, as one XML string.
        /// </summary>
        public override string Serialise()
        {
            XmlSerializer ser = new XmlSerializer(typeof(MsGPChangeDataSource));
            StringWriter sw = new StringWriter();
            ser.Serialize(sw, this);
            return sw.ToString();
        }

        /// <summary>
        /// Resets the three fields to the sentinel values that CheckRequired tests for, before the
        /// base setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _productId = -1;
            _series = -1;
            _tablePhysicalName = string.Empty;
            
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Runs the stored QueryString through GetData, so the track table and triggers are created
        /// on first use. Always returns true; a failing query surfaces as an exception.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = null;
            table = this.GetData(this.QueryString);
            return true; 
        }

        /// <summary>
        /// Returns the columns of the result with no rows. The replace is case-sensitive and hits
        /// every lowercase "select", so "select a from t" becomes "select top 0 a from t" and a
        /// subquery gets "top 0" too; an uppercase SELECT stays unchanged. A null or empty argument
        /// falls back to the stored QueryString.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;
            if (queryString == null || queryString == string.Empty)
            {
                table = this.GetData(this.QueryString.Replace("select", "select top 0"));
                return true; 
            }

            table = this.GetData(queryString.Replace("select", "select top 0"));
            return true; 
        }

        /// <summary>
        /// Order matters: the track table must exist before triggers that insert into it are
        /// created and before rights on it are granted. Each call repeats the existence checks, and
        /// the grant statement runs every time.
        /// </summary>
        private DataTable GetData(string queryString)
        {
            this.CreateTrackTable();
            this.CreateTriggers();
            this.GrantPremission();

            Connection.Execute = queryString;
            // Only the first result table is returned; further result sets from the query are
            // dropped.
            DataTable lookupTable = Connection.FillDataSet().Tables[0];

            RoutineHelper.ReplaceInvalidColumnName(lookupTable);

            return lookupTable;
        }

        public override void QueryStringCustomLogic()
        { 
        }

        /// <summary>
        /// Feeds table metadata to the query builder over the DexConnection. RefreshMetadata comes
        /// last so it reads through the provider and quoting setting just assigned.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
            ODBCMetadataProvider metaProvider = new ODBCMetadataProvider();
            metaProvider.Connection = this.Connection.DexConnection;
            queryBuilder.MetadataProvider = metaProvider;
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.RefreshMetadata();
        }

        /// <summary>
        /// False while Parent is missing, either sentinel is still -1, the table name is empty, or
        /// QueryString is empty.
        /// </summary>
        public override bool CheckRequired()
        {
            if (Parent == null || _productId == -1 || _series == -1 || _tablePhysicalName == string.Empty || QueryString == string.Empty)
            {
                return false;
            }

            return true; 
        }

        public override void HandleDelete()
        {
            // Removes this map's settings from SC8003. Tracked rows, the track table and the
            // triggers stay in place.
            Connection.Execute = "DELETE FROM SC8003 WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads only the first SC8003 row for the map; when there is none, every field keeps its
        /// current value.
        /// </summary>
        public override void Load()
        {
            DataSet ds = new DataSet();

            Connection.Execute =
            " SELECT  MapId,\r\n                                                ProductID,\r\n                                                SeriesNumber,\r\n                                                TablePhysicalName,\r\n                                                ENABLED,\r\n                                                ForCreate,\r\n                                                ForDelete,\r\n                                                ForUpdate,\r\n                                                QueryString FROM SC8003 WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                _productId = Convert.ToInt32(dr["ProductID"]);
                _series = Convert.ToInt32(dr["SeriesNumber"]);
                _tablePhysicalName = dr["TablePhysicalName"].ToString().Trim();
                ForCreate = Convert.ToBoolean(dr["ForCreate"]);
                ForDelete = Convert.ToBoolean(dr["ForDelete"]);
                ForUpdate = Convert.ToBoolean(dr["ForUpdate"]);
                Enabled = Convert.ToBoolean(dr["ENABLED"]);
                // Reverses SaveRecord, which stores each single quote of the query as "»", so
                // "MapId = »A»" loads back as "MapId = 'A'".
                QueryString = dr["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }

        /// <summary>
        /// The flag is cleared first so that a map with no SC8003 row ends up false rather than
        /// keeping an earlier true.
        /// </summary>
        public override void EntityExists()
        {
            DataSet ds = new DataSet();

            this.DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8003 WHERE MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                this.DisplayingExistingRecord = true; 
            }
        }

        public override void SaveRecord()
        {
            // Booleans go to the procedure as 0 or 1. In QueryString each single quote is swapped
            // for "»" rather than doubled, so the literal holds no quote; Load swaps it back.
            Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMsGPChangeDataSource] \r\n                                            @MapId = '" + this.Parent.MapID.Trim().Replace("'", "''") + "',@ProductID = " + _productId.ToString().Replace("'", "''") + ",@SeriesNumber = " + _series.ToString().Replace("'", "''") + ",@TablePhysicalName = '" + _tablePhysicalName.Trim().Replace("'", "''") + "',@ENABLED  = " + Convert.ToInt32(this.Enabled).ToString().Replace("'","''") + ",@ForCreate = " + Convert.ToInt32(this.ForCreate).ToString().Replace("'","''") + ",@ForDelete = " + Convert.ToInt32(this.ForDelete).ToString().Replace("'","''") + ",@ForUpdate = " + Convert.ToInt32(this.ForUpdate).ToString().Replace("'","''") + ",@QueryString = '" + QueryString.Trim().Replace("'","»") + "'";
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns an empty string until a physical table is known. Example for table T1 with
        /// Series not 7 and MapID "M1": "select SC_T1_Track.*,T1.* from SC_T1_Track left outer join
        /// T1 on SC_T1_Track.DEX_ROW_ID = T1.DEX_ROW_ID where Processed = 0 and MapId = 'M1' order
        /// by DateCreated asc". The outer join keeps tracked rows whose source row has been
        /// deleted, with the source columns null.
        /// </summary>
        public override string HandleDefaultQueryString() 
        {
            if ( String.IsNullOrEmpty(this._tablePhysicalName) )
                return String.Empty;

            // The series 7 track table sits in DYNAMICS and collects rows from every company, so
            // the query names it with DYNAMICS.dbo. and also filters on the parent's
            // InterCompanyID.
            if (this.Series == 7)
            {
                return "   select " + this.TrackTableName() + ".*," + this._tablePhysicalName.Trim() + ".* from DYNAMICS.dbo." + this.TrackTableName() + "   left outer join " + this._tablePhysicalName.Trim() + "   on DYNAMICS.dbo." + this.TrackTableName() + ".DEX_ROW_ID = " + this._tablePhysicalName.Trim() + ".DEX_ROW_ID   where Processed = 0 and MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "' and " + this.TrackTableName() + ".CompanyId = '" + Parent.InterCompanyID.Trim().Replace("'", "''") + "'   order by DateCreated asc";
            }

            return "   select " + this.TrackTableName() + ".*," + this._tablePhysicalName.Trim() + ".* from " + this.TrackTableName() + "   left outer join " + this._tablePhysicalName.Trim() + "   on " + this.TrackTableName() + ".DEX_ROW_ID = " + this._tablePhysicalName.Trim() + ".DEX_ROW_ID   where Processed = 0 and MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'   order by DateCreated asc";
        }

        /// <summary>
        /// A case-insensitive containment test: a query that never names the track table fails, and
        /// message 167 is shown with the track table name as its argument.
        /// </summary>
        public override bool ValidateQueryString()
        {
            if (!this.QueryString.ToLower().Contains(this.TrackTableName().ToLower()))
            {
                this.MessageHelper.Show(this.LanguageID, 167, MessageBoxButtons.OK, MessageBoxIcon.Error, this.TrackTableName());
                return false;
            }
            return true; 
        }
        
        /// <summary>
        /// Strips the prefix and trims, so "DYNAMICS.dbo.T1 " gives "SC_T1_Track".
        /// TrackTableExists, the triggers, the grant and UpdateSource all rely on this same name.
        /// </summary>
        public override string TrackTableName()
        { 
            return "SC_" + this._tablePhysicalName.Trim().Replace("DYNAMICS.dbo.", string.Empty) + "_Track"; 
        }

        /// <summary>
        /// Returns at once when the track table exists. Otherwise it fills the placeholders in the
        /// template below and runs it as one batch that creates the table and an index on MapId and
        /// Processed. Action receives CR, UP or DL from the triggers, and Index1 to Index10 receive
        /// the source row's index column values.
        /// </summary>
        private bool CreateTrackTable()
        {
            if (this.TrackTableExists())
                return true;

            string trackTable = @"    CREATE TABLE [DBNAME][TABLENAME](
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

            string dbName = string.Empty;
            string companyIdField = string.Empty;
            string companyIdIndexField = string.Empty;
            // Only series 7 gets the DYNAMICS.dbo. prefix and the CompanyId column plus its index
            // entry; otherwise these placeholders become empty and the table lands in the current
            // database.
            if (this._series == 7)
            {
                dbName = "DYNAMICS.dbo.";
                companyIdField = "[CompanyId] [varchar](5) NOT NULL,";
                companyIdIndexField = "[CompanyId] ASC,";
            }

            // The constraint and index markers must be replaced before the bare "[TABLENAME]";
            // otherwise its inner text would be replaced first and "[PK_[TABLENAME]]" would no
            // longer match. For T1 the key becomes "[PK_SC_T1_Track]".
            trackTable = trackTable.Replace("[DBNAME]", dbName);
            trackTable = trackTable.Replace("[COMPANY_ID_COLUMN]", companyIdField);
            trackTable = trackTable.Replace("[PK_[TABLENAME]]", QuoteIdentifier("PK_" + this.TrackTableName()));
            trackTable = trackTable.Replace("[IX_[TABLENAME]]", QuoteIdentifier("IX_" + this.TrackTableName()));
            trackTable = trackTable.Replace("[TABLENAME]", QuoteIdentifier(this.TrackTableName()));
            trackTable = trackTable.Replace("[COMPANY_ID_INDEX_COLUMN]", companyIdIndexField);

            Connection.Execute = trackTable;
            Connection.ExecuteNonQuery();

            return true;
        }

        /// <summary>
        /// Saves the parent's company database name so the connection can go back to it afterwards.
        /// Each of the three triggers is created only if TriggerExists does not already find one
        /// with that name.
        /// </summary>
        private bool CreateTriggers()
        {
            string currentCompanyId = string.Empty;

            currentCompanyId = Parent.InterCompanyID;

                try
                {
                    //In GP Dynamics is stored at Dynamics DB and their tables are aggregated on companies
                    if (this._series == 7)
                        this.ChangeDB("DYNAMICS");
                    
                    //Check if the trigger exists before creating it. 
                    if (!this.TriggerExists(this.TriggerName(TriggerEvent.Create)))
                    {
                        //Create Trigger
                        Connection.Execute = this.TriggerString(TriggerEvent.Create);
                        Connection.ExecuteNonQuery();
                    }

                    //Check if the trigger exists before creating it.
                    if (!this.TriggerExists(this.TriggerName(TriggerEvent.Update)))
                    {
                        //Update Trigger
                        Connection.Execute = this.TriggerString(TriggerEvent.Update);
                        Connection.ExecuteNonQuery();
                    }

                    //Check if the trigger exists before creating it.
                    if (!this.TriggerExists(this.TriggerName(TriggerEvent.Delete)))
                    {
                        //Delete Trigger
                        Connection.Execute = this.TriggerString(TriggerEvent.Delete);
                        Connection.ExecuteNonQuery();
                    }

                }
                catch (Exception err)
                {
                    // The connection is switched back to the company database before the exception
                    // is passed on, so later statements do not run in DYNAMICS.
                    this.ChangeDB(currentCompanyId);
                    throw err;
                }
                // USE with the company id runs even when Series is not 7 and no switch was made.
                this.ChangeDB(currentCompanyId);
            return true;
        }

        /// <summary>
        /// Grants DYNGRP every right on the track table, inside DYNAMICS for series 7, and restores
        /// the company database on both success and failure, in the same way as CreateTriggers.
        /// </summary>
        private bool GrantPremission()
        {
            string currentCompanyId = string.Empty;

            currentCompanyId = Parent.InterCompanyID;

            try
            {
                //In GP Dynamics is stored at Dynamics DB and their tables are aggregated on companies
                if (this._series == 7)
                    this.ChangeDB("DYNAMICS");

                this.Connection.Execute =
                    "GRANT ALL ON " + QuoteIdentifier(this.TrackTableName()) + " TO DYNGRP";
                this.Connection.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                this.ChangeDB(currentCompanyId);
                throw err;
            }
            this.ChangeDB(currentCompanyId);
            return true;
        }

        /// <summary>
        /// Changes the database for every later statement on the shared connection until another
        /// USE runs.
        /// </summary>
        private void ChangeDB(string db)
        {
            Connection.Execute = "USE " + db;
            Connection.ExecuteNonQuery();
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, so "a]b" becomes "[a]]b]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Gives "SC_T1_Create", "SC_T1_Update" or "SC_T1_Delete" for table T1. CreateTriggers uses
        /// it both for the existence check and, through TriggerString, for the created name.
        /// </summary>
        private string TriggerName(TriggerEvent eventType)
        {
            switch (eventType)
            { 
                case TriggerEvent.Create:
                    return "SC_" + this._tablePhysicalName.Replace("DYNAMICS.dbo.", string.Empty).Trim() + "_Create";
                case TriggerEvent.Update:
                    return "SC_" + this._tablePhysicalName.Replace("DYNAMICS.dbo.", string.Empty).Trim() + "_Update";
                case TriggerEvent.Delete:
                    return "SC_" + this._tablePhysicalName.Replace("DYNAMICS.dbo.", string.Empty).Trim() + "_Delete";
                default:
                    return string.Empty;
            }
        }

        private string TriggerString(TriggerEvent eventType)
        {
            string triggerName = string.Empty;
            string triggerAcronym = string.Empty;
            string triggerAction = string.Empty;
            string triggerTableName = string.Empty;
            string triggerColumnCheck = string.Empty;

            triggerName = this.TriggerName(eventType);

            // Insert and update triggers read the INSERTED pseudo-table, and the delete trigger
            // reads DELETED. The flag column picks which SC8003 setting (ForCreate, ForUpdate or
            // ForDelete) enables tracking for the event.
            switch (eventType)
            { 
                case TriggerEvent.Create:
                    triggerAction = "INSERT";
                    triggerAcronym = "CR";
                    triggerTableName = "INSERTED";
                    triggerColumnCheck = "ForCreate";
                    break;
                case TriggerEvent.Update:
                    triggerAction = "UPDATE";
                    triggerAcronym = "UP";
                    triggerTableName = "INSERTED";
                    triggerColumnCheck = "ForUpdate";
                    break;
                case TriggerEvent.Delete:
                    triggerAction = "DELETE";
                    triggerAcronym = "DL";
                    triggerTableName = "DELETED";
                    triggerColumnCheck = "ForDelete";
                    break;
            };

            string trigger = string.Empty;

            // For series 7 the trigger crosses every company in DYNAMICS.dbo.SY01500 with the
            // affected rows. For each pair it builds two dynamic statements: one checks that the
            // company database has SC8003, and the other selects that company's enabled maps for
            // this table with the event flag set. Matching maps are inserted into the track table
            // with INTERID as CompanyId.
            if (this._series == 7)
            {
                trigger =
                    @"CREATE TRIGGER [TRIGGER_NAME]
                                   ON  [TABLENAME]
                                   FOR [TRIGGER_ACTION]
                                AS 
                                BEGIN
	                                    DECLARE @INTERID char(5)
                                        DECLARE @MAPID char(15)
                                        DECLARE @COMP char(5)
                                        DECLARE @EXEC_INSERT CHAR(500)
                                        DECLARE @EXEC_CHECK CHAR(500)

                                        DECLARE MAP_CURSOR CURSOR FOR 
                                        SELECT	'SELECT [name] FROM ' + RTRIM(INTERID) + '.dbo.sysobjects where xtype = ''U'' and name = ''SC8003''',
		                                        'SELECT MapId,''' + RTRIM(INTERID) + ''',' + RTRIM([TRIGGER_TABLE_NAME].DEX_ROW_ID) + ',0,GetDate(),''1900-01-01 00:00:00.000'',''[TRIGGER_ACRONYM]''[INDEXFIELDS] FROM ' + RTRIM(INTERID) + '.dbo.SC8003 WHERE TablePhysicalName = ''DYNAMICS.dbo.[TABLENAME]'' and [TRIGGER_COLUMN_CHECK] = 1 and ENABLED = 1'
                                        FROM DYNAMICS.dbo.SY01500,[TRIGGER_TABLE_NAME]

                                        OPEN MAP_CURSOR

                                        FETCH NEXT FROM MAP_CURSOR 
                                        INTO @EXEC_CHECK,@EXEC_INSERT

                                        CREATE TABLE #NAME (TABLE_EXISTS CHAR(256))

                                        WHILE @@FETCH_STATUS = 0
                                        BEGIN 
	                                        SET NOCOUNT ON

	                                        DECLARE @EXISTS BIT
	                                        SET @EXISTS = 0
	                                        SET @EXEC_CHECK = RTRIM(@EXEC_CHECK)
	                                        SET @EXEC_INSERT = RTRIM(@EXEC_INSERT)

	                                        DELETE #NAME

	                                        INSERT #NAME
	                                        EXEC(@EXEC_CHECK)

	                                        SELECT @EXISTS = COUNT(*) from #NAME

	                                        IF @EXISTS = 1 
	                                        BEGIN
		                                        INSERT [TRACK_TABLE_NAME]
		                                        EXEC(@EXEC_INSERT)
	                                        END

	                                        FETCH NEXT FROM MAP_CURSOR 
	                                        INTO @EXEC_CHECK,@EXEC_INSERT
                                        END       

                                        CLOSE MAP_CURSOR
                                        DEALLOCATE MAP_CURSOR

                                        DROP TABLE #NAME
                                END";
            }
            else
            {
                // For other series an outer cursor walks the DEX_ROW_ID values of the affected
                // rows. An inner cursor then walks every enabled map in SC8003 for this table with
                // the event flag set, so one change tracked by two maps produces two track rows.
                trigger =
                    @"CREATE TRIGGER [TRIGGER_NAME]
                                   ON  [TABLENAME]
                                   FOR [TRIGGER_ACTION]
                                AS 
                                BEGIN
	                                SET NOCOUNT ON

	                                DECLARE @TableName char(50)
	                                DECLARE @MapId char(15)
	                                DECLARE @DEX_ROW_ID int

	                                SELECT @TableName = '[TABLENAME]'

	                                DECLARE TRIGGER_CURSOR CURSOR FOR 
	                                SELECT DEX_ROW_ID FROM [TRIGGER_TABLE_NAME]

	                                OPEN TRIGGER_CURSOR

	                                FETCH NEXT FROM TRIGGER_CURSOR 
	                                INTO @DEX_ROW_ID

	                                WHILE @@FETCH_STATUS = 0
	                                BEGIN                                       

		                                DECLARE MAP_CURSOR CURSOR FOR 
		                                select MapId from SC8003
		                                where TablePhysicalName = @TableName and [TRIGGER_COLUMN_CHECK] = 1 and ENABLED = 1

		                                OPEN MAP_CURSOR

		                                FETCH NEXT FROM MAP_CURSOR 
		                                INTO @MapId

		                                WHILE @@FETCH_STATUS = 0
		                                BEGIN
			                                INSERT [TRACK_TABLE_NAME]
			                                SELECT @MapId,@DEX_ROW_ID,0,GetDate(),'1900-01-01 00:00:00.000','[TRIGGER_ACRONYM]'[INDEXFIELDS] FROM [TRIGGER_TABLE_NAME] WHERE DEX_ROW_ID = @DEX_ROW_ID
			                                FETCH NEXT FROM MAP_CURSOR 
			                                INTO @MapId
		                                END 
                                        
                            
		                                CLOSE MAP_CURSOR
		                                DEALLOCATE MAP_CURSOR

		                                FETCH NEXT FROM TRIGGER_CURSOR 
		                                INTO @DEX_ROW_ID
	                                END 
	                                CLOSE TRIGGER_CURSOR
	                                DEALLOCATE TRIGGER_CURSOR
                                END";
            }

            // Index fields go in first, because for series 7 their text holds
            // "[TRIGGER_TABLE_NAME]", which is replaced further down.
            trigger = trigger.Replace("[INDEXFIELDS]", this.GetIndexFields());
            string tableName = this._tablePhysicalName.Replace("DYNAMICS.dbo.", string.Empty);
            // The quoted forms of the table placeholder are replaced before the bare form. Inside
            // the series 7 dynamic string the name sits two literals deep, so its quotes are
            // quadrupled there and doubled in the plain literal of the other template.
            trigger = trigger.Replace("''DYNAMICS.dbo.[TABLENAME]''", "''DYNAMICS.dbo." + tableName.Replace("'", "''''") + "''");
            trigger = trigger.Replace("'[TABLENAME]'", "'" + tableName.Replace("'", "''") + "'");
            // Every remaining "[TABLENAME]" becomes the bracket-quoted table name, without the
            // DYNAMICS.dbo. prefix.
            trigger = trigger.Replace("[TABLENAME]", QuoteIdentifier(tableName));
            trigger = trigger.Replace("[TRACK_TABLE_NAME]", QuoteIdentifier(this.TrackTableName()));
            trigger = trigger.Replace("[TRIGGER_NAME]", QuoteIdentifier(triggerName));
            trigger = trigger.Replace("[TRIGGER_ACRONYM]", triggerAcronym);
            trigger = trigger.Replace("[TRIGGER_ACTION]", triggerAction);
            trigger = trigger.Replace("[TRIGGER_TABLE_NAME]", triggerTableName);
            trigger = trigger.Replace("[TRIGGER_COLUMN_CHECK]", triggerColumnCheck);

            return trigger;
        }

        /// <summary>
        /// Returns exactly ten ", &lt;expr&gt; as IndexN" items, one per track table Index column.
        /// Columns of index ids 1 and 2 fill the slots in the order the query returns them; columns
        /// beyond the tenth are ignored and missing slots get empty strings. Example for other
        /// series with columns A and B: ",A as Index1,B as Index2,'' as Index3" and so on up to
        /// Index10.
        /// </summary>
        private string GetIndexFields()
        {
            string indexFields = string.Empty;

            string query = @"    SELECT [name]
			                    FROM syscolumns 
			                    WHERE [id] IN (SELECT [id] 
						                      FROM sysobjects where xtype = 'U' AND [name] = '@TableName')
			                    AND colid IN (SELECT SIK.colid 
						                       FROM sysindexkeys SIK 
						                       JOIN sysobjects SO ON SIK.[id] = SO.[id]  
						                      WHERE SIK.indid in (1,2) AND SO.[name] = '@TableName')";


            // The placeholder sits inside quoted literals, so the stripped table name has its
            // quotes doubled; for series 7 the system tables are then read from DYNAMICS.
            query = query.Replace("@TableName", _tablePhysicalName.Replace("DYNAMICS.dbo.", string.Empty).Replace("'", "''"));
            query = query.Replace("sysobjects", this.SysObjectsTableName());
            query = query.Replace("sysindexkeys", this.SysIndexTableName());

            Connection.Execute = query;
            DataSet indexSet  = Connection.FillDataSet();

            for (int i = 1; i <= 10; i++)
            {
                if (indexSet != null && indexSet.Tables.Count > 0 && indexSet.Tables[0].Rows.Count > 0)
                {
                    if (i > indexSet.Tables[0].Rows.Count)
                    {
                        // For series 7 the text ends up inside the trigger's dynamic string
                        // literal, so the empty value needs four quotes there.
                        if (this._series == 7)
                            indexFields = indexFields + ",'''' as Index" + i.ToString();
                        else
                            indexFields = indexFields + ",'' as Index" + i.ToString();
                    }
                    else
                    {
                        // For series 7 the column value is joined into the dynamic INSERT string
                        // as a quoted literal, with any quote in the value doubled by REPLACE.
                        if (this._series == 7)
                            indexFields = indexFields + ",''' + REPLACE([TRIGGER_TABLE_NAME]." + indexSet.Tables[0].Rows[i - 1]["name"].ToString().Trim() + ", '''', '''''') + ''' as Index" + i.ToString();
                        else
                            indexFields = indexFields + "," + indexSet.Tables[0].Rows[i - 1]["name"].ToString() + " as Index" + i.ToString();
                    }
                }
                else
                {
                    // When the index query returns nothing, all ten slots get the two-quote empty
                    // value, whatever the series.
                    indexFields = indexFields + ",'' as Index" + i.ToString();
                }
            }

            return indexFields;
        }

        /// <summary>
        /// Uses "DYNAMICS.dbo.sysobjects" for series 7 so that lookups see the objects created in
        /// DYNAMICS, and plain "sysobjects" in the current database otherwise.
        /// </summary>
        private string SysObjectsTableName()
        {
            string name = "sysobjects";
            //In GP Dynamics is stored at Dynamics DB and their tables are aggregated on companies
            if (this._series == 7)
                name = "DYNAMICS.dbo." + name; 

            return name; 
        }

        /// <summary>
        /// Same rule as SysObjectsTableName, applied to the index key catalog read by
        /// GetIndexFields.
        /// </summary>
        private string SysIndexTableName()
        {
            string name = "sysindexkeys";
            //In GP Dynamics is stored at Dynamics DB and their tables are aggregated on companies
            if (this._series == 7)
                name = "DYNAMICS.dbo." + name; 

            return name; 
        }

        /// <summary>
        /// True when sysobjects lists a user table ('U') with the track table's name. A null or
        /// empty DataSet counts as absent, and the table is created.
        /// </summary>
        public override bool TrackTableExists()
        {
            Connection.Execute = "select [name] from " + this.SysObjectsTableName() + " where xtype = 'U' and [name] = '" + this.TrackTableName().Replace("'", "''") + "'";
            DataSet nameCheck = Connection.FillDataSet();
            if (nameCheck == null || nameCheck.Tables.Count == 0 || nameCheck.Tables[0].Rows.Count == 0)
                return false;

            return true; 
        }

        public override bool TriggerExists(string triggerName)
        {
            // Trigger objects carry the 'TR' type. A null name joins into the query as an empty
            // string.
            Connection.Execute = "select [name] from " + this.SysObjectsTableName() + " where xtype = 'TR' and [name] = '" + (triggerName == null ? triggerName : triggerName.Replace("'", "''")) + "'";

            DataSet nameCheck = Connection.FillDataSet();
            if (nameCheck == null || nameCheck.Tables.Count == 0 || nameCheck.Tables[0].Rows.Count == 0)
                return false;

            return true;
        }

        public override string KeyUpdateField()
        {
            // Names the track table's identity column; UpdateSource matches the value it receives
            // against Sequence.
            return "Sequence";
        }

        /// <summary>
        /// Sets Processed to 1 on success and 0 on failure, and stamps DateProcessed in both cases.
        /// A row left at 0 still matches the default query's "Processed = 0" filter and is read
        /// again. Series 7 also limits the update to the parent's company.
        /// </summary>
        public override void UpdateSource(bool isSuccessful, string value)
        {
            if (this._series == 7)
            {
                this.Connection.Execute =
                   " UPDATE DYNAMICS.dbo." + QuoteIdentifier(this.TrackTableName()) + " SET Processed = " + Convert.ToInt32(isSuccessful).ToString() + ",DateProcessed = GetDate() WHERE Sequence = '" + value.Trim().Replace("'", "''") + "' and MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "' and CompanyId = '" + Parent.InterCompanyID.Trim().Replace("'", "''") + "'";
            }
            else
            {
                this.Connection.Execute =
                   " UPDATE " + QuoteIdentifier(this.TrackTableName()) + " SET Processed = " + Convert.ToInt32(isSuccessful).ToString() + ",DateProcessed = GetDate() WHERE Sequence = '" + value.Trim().Replace("'", "''") + "' and MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            }
            this.Connection.ExecuteNonQuery();
        }


        /// <summary>
        /// previewCount is not used here; the preview returns the full BuildData result.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            this.BuildData(out table);
            return true;
        }

        #endregion

        #region Enums
        /// <summary>
        /// Selects the trigger name suffix and the action, pseudo-table, Action code and SC8003
        /// flag column used in TriggerString.
        /// </summary>
        private enum TriggerEvent
        {
            Create,
            Update,
            Delete
        }


        #endregion
    }
}
