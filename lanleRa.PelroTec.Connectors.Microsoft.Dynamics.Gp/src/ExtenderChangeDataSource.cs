/*
 * Keeps a per-map change log for extender tables in a company database and serves it as the map's
 * source rows. HandleFinalization drops the map's triggers in every company, ensures the
 * SC_<table>_Track table exists, recreates the insert, update and delete triggers that log each
 * changed record, and grants access. HandleDefaultQueryString builds a query that groups the map's
 * unprocessed track rows and joins them to the extender view. GetData ensures the track table and
 * runs that query, and UpdateSource then marks a record's rows processed by DEX_ROW_ID.
 * Maintenance methods purge aged rows and drop track tables and triggers that no data source still
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Registers the class as a change data source. The extender type codes it handles are 1
    /// (Window), 2 (Form), 26 (Detail Form) and 36 (Detail Window), as GetDataSourceDetails names
    /// them. GetDataSourceDetails shows every other code as a linked form.
    /// </summary>
    [DataSource("Extender Change Data Source", true, false, false, "extender_ch_source.png")]
    public class ExtenderChangeDataSource : ChangeDataSourceBase
    {
        #region Member variables

        /// <summary>
        /// Created anew on every ViewId call and used only to look up the view's key columns.
        /// </summary>
        private ExtenderHelper _extenderHelper;
        /// <summary>
        /// Company database id. Every SQL statement of this data source runs against this database,
        /// including the creation of the track table and triggers. HandleDerivedSetup resets it to
        /// empty.
        /// </summary>
        private string _interCompanyId;
        /// <summary>
        /// Extender type code. The value -1, set by HandleDerivedSetup, means no type is chosen,
        /// and CheckRequired rejects it.
        /// </summary>
        private int _extenderType;
        private string _extenderId;
        /// <summary>
        /// Extender table that the query joins to. It may carry a '&lt;Dynamics db&gt;.dbo.'
        /// prefix, which TrackTableName, TriggerName and the trigger SQL strip before using the
        /// name.
        /// </summary>
        private string _tablePhysicalName;
        /// <summary>
        /// Filled by HandleDefaultQueryString just before QueryStringValues iterates it, so
        /// QueryStringValues depends on that assignment having run first.
        /// </summary>
        private string[] _extenderFieldNames;
        /// <summary>
        /// Name of the system database. ValidateImportDataSource and HandleDerivedSetup fill it
        /// from the connector.
        /// </summary>
        private string _currentDynamicsDB;

        #endregion

        #region Properties

        /// <summary>
        /// InterCompanyId 
        /// </summary>
        public virtual string InterCompanyId
        {
            get { return _interCompanyId; }
            set { _interCompanyId = value; }
        }

        /// <summary>
        /// CurrentDynamicsDB
        /// </summary>
        public virtual string CurrentDynamicsDB
        {
            get { return _currentDynamicsDB; }
            set { _currentDynamicsDB = value; }
        }

        /// <summary>
        /// ExtenderType 
        /// </summary>
        public virtual int ExtenderType
        {
            get { return _extenderType; }
            set { _extenderType = value; }
        }

        /// <summary>
        /// ExtenderId
        /// </summary>
        public virtual string ExtenderId
        {
            get { return _extenderId; }
            set { _extenderId = value; }
        }

        /// <summary>
        /// TablePhysicalName 
        /// </summary>
        public virtual string TablePhysicalName
        {
            get { return _tablePhysicalName; }
            set { _tablePhysicalName = value; }
        }

        /// <summary>
        /// Whether the resource can be modified
        /// </summary>
        public override bool AllowModify
        {
            get { return true; }
        }

        /// <summary>
        /// Whether the connection can be closed
        /// </summary>
        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        #endregion

        #region Constructor

        public ExtenderChangeDataSource()
            : base()
        {
        }

        /// <summary>
        /// Only attaches the map. The map id and description used in query text, trigger names and
        /// track rows come from it, so Map has to be set before any query or trigger method runs.
        /// </summary>
        public ExtenderChangeDataSource(Map map)
            : base()
        {
            Map = map;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Validate Import DataSource
        /// </summary>
        /// <param name="isImport">IsImport True or False</param>
        public override void ValidateImportDataSource(bool isImport)
        {
            // Both null and empty trigger the fallback to the connector's system database name; a
            // value that is already set is kept.
            if (string.IsNullOrEmpty(_currentDynamicsDB))
            {
                _currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
            }
        }

        public override void ValidateExportDataSource()
        {
            //No functionality for ValidateExportDataSource 
        }

        /// <summary>
        /// Validate Datasource
        /// </summary>
        /// <returns></returns>
        public override List<InvalidTenant> ValidateDataSource()
        {
            // Returns an empty list when the company is the system database or when its name
            // lookup succeeds. Otherwise the catch records the company as one invalid tenant.
            var invalidTenants = new List<InvalidTenant>();

            try
            {
                // Compares the upper-cased id with the system database name. A null InterCompanyId
                // throws here and lands in the catch, so it is reported as an invalid tenant.
                if (InterCompanyId.ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                {
                    return invalidTenants;
                }

                // Used only for its exception. The returned name is discarded, and a throw means
                // the company could not be found.
                GPQueryHelper.GetCompanyName(InterCompanyId);

                return invalidTenants;
            }
            catch
            {
                //For some reason this company wasn't in the source, add it in.
                invalidTenants.Add(new InvalidTenant
                                       {
                                           Name = InterCompanyId,
                                           TechnicalName = InterCompanyId,
                                           TenantType = typeof(MsGpTenant).ToString(),
                                           Server = MsGpConnector.Instance.Server
                                       });
            }

            //Not found anywhere
            return invalidTenants;
        }

        /// <summary>
        /// Get DataSource Tenants
        /// </summary>
        /// <returns></returns>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            // Always exactly one tenant: the configured company on the connector's server.
            return new List<TenantBase>
                       {
                           new MsGpTenant
                               {
                                   Name = InterCompanyId,
                                   TechnicalName = InterCompanyId,
                                   ServerName = MsGpConnector.Instance.Server
                               }
                       };
        }

        /// <summary>
        /// Get DataSource Details
        /// </summary>
        /// <returns></returns>
        public override string GetDataSourceDetails()
        {
            var type = string.Empty;
            // Maps the type code to a label. Any unknown code, including the -1 set by
            // HandleDerivedSetup, falls through to Linked Form.
            switch (ExtenderType)
            {
                case 1:
                    type = "Window";
                    break;
                case 2:
                    type = "Form";
                    break;
                case 26:
                    type = "Detail Form";
                    break;
                case 36:
                    type = "Detail Window";
                    break;
                default:
                    type = "Linked Form";
                    break;
            }

            var updates = new StringBuilder();

            // Builds a comma-separated list of the enabled actions. For example, ForCreate and
            // ForDelete without ForUpdate give 'Create, Delete', and no flags give an empty
            // string.
            if (ForCreate)
            {
                updates.Append("Create");
            }
            if (ForUpdate)
            {
                if (updates.Length == 0)
                {
                    updates.Append("Update");
                }
                else
                {
                    updates.Append(", Update");
                }
            }
            if (ForDelete)
            {
                if (updates.Length == 0)
                {
                    updates.Append("Delete");
                }
                else
                {
                    updates.Append(", Delete");
                }
            }

            // The company line calls GPQueryHelper.GetCompanyName, so every call of this method
            // queries the database.
            return string.Concat(new string[]
                          {
                              "Company: ",
                              GPQueryHelper.GetCompanyName(_interCompanyId),
                              Environment.NewLine,
                              "Extender type: ",
                              type,
                              Environment.NewLine,
                              "Extender ID: ",
                              ExtenderId,
                              Environment.NewLine,
                              "Actions: ",
                              updates.ToString()
                          });
        }

        /// <summary>
        /// Update DataSource Tenants 
        /// </summary>
        /// <param name="tenants">Invalid Tenant</param>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            // Every entry overwrites the company id, so with several entries the last one wins; an
            // empty list leaves the id unchanged.
            foreach (InvalidTenant invalidCompany in tenants)
            {
                //Correct the companyId
                InterCompanyId = invalidCompany.NewTechnicalName;
            }
        }

        /// <summary>
        /// Update DataSource
        /// </summary>
        /// <param name="mapping"></param>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            //Update any mappings
            foreach (ImportMapping importMapping in mapping)
            {
                //Find any mappings
                if (importMapping.SourceTenant == InterCompanyId)
                {
                    // The first matching mapping applies and the loop stops, so mappings do not
                    // chain: with A to B followed by B to C, a data source on A ends on B.
                    InterCompanyId = importMapping.TargetTenant;
                    break;
                }
            }
        }

        /// <summary>
        ///  Update Data Source
        /// </summary>
        /// <param name="invalidImportObject"></param>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            foreach (InvalidTenant invalidTenant in invalidImportObject.InvalidTenants)
            {
                // Applies only an entry whose old technical name equals the current company id
                // exactly, with a case-sensitive comparison.
                if (InterCompanyId == invalidTenant.TechnicalName)
                {
                    InterCompanyId = invalidTenant.NewTechnicalName;
                    break;
                }
            }
        }

        /// <summary>
        /// Handle Derived Setup
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Resets to the sentinel values that CheckRequired treats as missing: empty strings
            // for the ids and the table, and -1 for the type.
            _interCompanyId = string.Empty;
            _extenderId = string.Empty;
            _extenderType = -1;
            _tablePhysicalName = string.Empty;
            _currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Build Data
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public override bool BuildData(out DataTable table)
        {
            table = null;

            // Runs the saved query text. GetData ensures the track table first and substitutes
            // runtime variables.
            table = GetData(QueryText);

            return true;
        }

        /// <summary>
        /// Builds the schema and returns true if successful
        /// </summary>
        /// <param name="table">DataTable</param>
        /// <param name="queryString">Query String</param>
        /// <returns>True or False</returns>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;
            // A null or empty argument falls back to the saved query text.
            if (queryString == null || queryString == string.Empty)
            {
                // Asks GPQueryHelper.ReplaceSelect to turn 'select ' into 'select top 0 ',
                // ignoring case. A TOP 0 query returns the column layout with no rows, which is
                // all a schema needs.
                table = GetData(GPQueryHelper.ReplaceSelect(QueryText, "select ", "select top 0 ", StringComparison.InvariantCultureIgnoreCase));
            }
            else
            {
                table = GetData(GPQueryHelper.ReplaceSelect(queryString, "select ", "select top 0 ", StringComparison.InvariantCultureIgnoreCase));
            }

            return true;
        }

        /// <summary>
        /// Set Query Builder
        /// </summary>
        /// <param name="queryBuilder"></param>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            queryBuilder.MapDetails =
                string.Format("Map: {0} - {1}", Map.Id,
                              Map.MapDescription);

            ODBCMetadataProvider odbcProvider;
            // With a Dexterity connection, the shared connection is switched to the company,
            // metadata is read, and the connection is switched back to the connector's own
            // company. The two ChangeDB calls have to stay paired, or later queries on the shared
            // connection run in the wrong database.
            if (MsGpConnector.Instance.Connection.ConnectionType == DataHelper.ConnectionTypes.Dexterity)
            {
                //MS-SQL
                GPQueryHelper.ChangeDB(_interCompanyId);

                odbcProvider = new ODBCMetadataProvider
                {
                    Connection = MsGpConnector.Instance.Connection.DexConnection
                };

                queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                queryBuilder.MetadataProvider = odbcProvider;
                queryBuilder.QuoteAllIdentifiers = true;
                // Metadata is refreshed only after the syntax and metadata providers are assigned,
                // so it is read from the company database just selected.
                queryBuilder.RefreshMetadata();

                GPQueryHelper.ChangeDB(MsGpConnector.Instance.InterCompanyId);
            }
            else
            {
                // Builds a separate SQL connection by swapping the system database catalog in the
                // connection string for the company id, which leaves the shared connection
                // untouched.
                var connectionToGp = MsGpConnector.Instance.Connection.ConnectionString.Replace(
                                    string.Format("initial catalog={0}",
                                                  MsGpConnector.Instance.DynamicsDbName),
                                    string.Format("initial catalog={0}", _interCompanyId));
                var mssqlProvider = new MSSQLMetadataProvider
                    {
                        Connection = new System.Data.SqlClient.SqlConnection(connectionToGp)
                    };

                queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                queryBuilder.MetadataProvider = mssqlProvider;
                queryBuilder.QuoteAllIdentifiers = true;
                queryBuilder.RefreshMetadata();
            }
        }

        /// <summary>
        /// Check Required
        /// </summary>
        /// <returns></returns>
        public override bool CheckRequired()
        {
            // A data source is complete only when the extender id, the type, the table, the query
            // text and the company are all set. The sentinels written by HandleDerivedSetup fail
            // this check.
            if (_extenderId == string.Empty ||
                _extenderType == -1 ||
                _tablePhysicalName == string.Empty ||
                QueryText == string.Empty ||
                _interCompanyId == string.Empty)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Required For Modify
        /// </summary>
        /// <returns>True or False</returns>
        public override bool RequiredForModify()
        {
            //Make sure all required info is specified before modifying
            return CheckRequired();
        }

        /// <summary>
        /// Handle Default QueryString
        /// </summary>
        /// <returns></returns>

        #region HandleDefaultQueryString

        public override string HandleDefaultQueryString()
        {
            // Without the table or the extender id there is nothing to build, so the caller gets
            // an empty query.
            if (string.IsNullOrEmpty(_tablePhysicalName) || string.IsNullOrEmpty(_extenderId))
            {
                return string.Empty;
            }

            // ViewName, ViewId and the ExtenderHelper lookups read the extender type, the extender
            // id and the company, so all three have to be set first.
            var viewName = ViewName();
            var viewId = ViewId();
            var trackTableName = TrackTableName();
            var extenderFieldName = ExtenderHelper.GetExtenderFieldName(_extenderType);
            var extenderFormFieldName = ExtenderHelper.GetExtenderFormFieldName(_extenderType);

            // Uses key field lists from ExtenderHelper for forms (2), detail forms (26), and every
            // extender type when GpVersion is 3 or more. Windows and detail windows below that
            // version use the view's key columns in the branch further down.
            if (_extenderType == 2 || _extenderType == 26 || (int)MsGpConnector.Instance.GpVersion >= 3)
            {
                // Has to be assigned before the three QueryStringValues calls, which iterate this
                // array.
                _extenderFieldNames = ExtenderHelper.GetExtenderFieldNames(_extenderType, _interCompanyId);
                var queryFields = QueryStringValues(QueryStringType.QueryFields);
                var querySelect = QueryStringValues(QueryStringType.QuerySelect);
                var queryJoin = QueryStringValues(QueryStringType.QueryJoin);

                // The inner query keeps only this map's unprocessed track rows and joins them to
                // the extender table on the Index columns. It groups by the key fields, so each
                // changed record appears once, with its highest Sequence and DEX_ROW_ID. The outer
                // join returns the full view row with those two columns. The map id goes into the
                // SQL as a literal, so it is escaped with SqlLiteral.
                return
                       "Select [" + viewName + "].*, Sequence, DEX_ROW_ID from " +
                       @"
                            (
                                Select " + queryFields + ",  max(Sequence) as Sequence, max(" + trackTableName + ".DEX_ROW_ID) as DEX_ROW_ID " +
                            @"
                                from [" + trackTableName + "] " +
                            @"
                                    inner join [" + _tablePhysicalName + "] " +
                            @"
                                    on " + querySelect +
                            @"
                                where Processed = 0 and MapId = '" + SqlLiteral(Map.Id.Trim()) + "'  " +
                            @"
                                group by " + queryFields + @"
                             ) A 
                            inner join [" + viewName + "] on " + queryJoin;
            }

            //UD Fields
            var keyUds = viewId.Split(new[] { ',' });
            // The view id is a comma-separated list of key column names, each matched by position
            // to a Key_Strings_N column of the grouped subquery. For example, 'A, B' gives
            // viewCondition "A.[Key_Strings_1] = [A] and A.[Key_Strings_2] = [B]" and selectString
            // "[Key_Strings_1], [Key_Strings_2]".
            var viewCondition = string.Empty;
            var selectString = string.Empty;
            for (int i = 0; i < keyUds.Count(); i++)
            {
                if (viewCondition != string.Empty)
                {
                    viewCondition += " and ";
                }
                if (selectString != string.Empty)
                {
                    selectString += ", ";
                }
                // Positions are 1-based, so the i-th key column of the view matches
                // Key_Strings_{i+1}. Each key is trimmed, because the list is split on commas only
                // and keeps the spaces.
                viewCondition += string.Format("A.[Key_Strings_{0}] = [{1}]", (i + 1), keyUds[i].Trim());
                selectString += string.Format("[Key_Strings_{0}]", (i + 1));
            }

            // Same shape as the branch above, with two differences. The track table joins the
            // extender table with Index2 on the extender field and Index1 on the form field that
            // ExtenderHelper names for this type. Grouping is over the Key_Strings columns.
            return
                   "Select [" + viewName + "].*, Sequence, DEX_ROW_ID from (Select " + selectString +
                   ", max(Sequence) as Sequence, max(" + trackTableName + ".DEX_ROW_ID) as DEX_ROW_ID from [" + trackTableName +
                   "] inner join [" + _tablePhysicalName + "] on Index2 = [" + _tablePhysicalName + "].[" + extenderFieldName +
                   "]  and Index1 = [" + _tablePhysicalName + "].[" + extenderFormFieldName +
                   "] where Processed = 0 and MapId = '" + SqlLiteral(Map.Id.Trim()) + "'  group by " + selectString +
                   ") A inner join [" + viewName + "] on " + viewCondition;
        }

        #endregion

        /// <summary>
        /// Validate QueryString
        /// </summary>
        /// <returns></returns>
        public override bool ValidateQueryString()
        {
            //Make sure that the tracktable is included in the querytext
            if (!QueryText.ToLower().Contains(TrackTableName().ToLower()))
            {
                // Shows message 167 with the expected track table name. The check is a
                // case-insensitive substring match on the query text.
                MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Stop, TrackTableName());
                return false;
            }
            return true;
        }

        public override string KeyUpdateField()
        {
            // The default query returns, as DEX_ROW_ID, the largest DEX_ROW_ID of each record's
            // track rows. UpdateSource receives that value per row and uses it as the record key.
            return "DEX_ROW_ID";
        }

        /// <summary>
        /// Whether the viewing of logs is applicable on this datasource
        /// </summary>
        public override bool AllowShowLog
        {
            get { return false; }
        }

        /// <summary>
        /// Whether to allow for maintenance
        /// </summary>
        public override bool EnableMaintenance
        {
            get { return true; }
        }

        /// <summary>
        /// Whether to allow removal of tables
        /// </summary>
        public override bool EnableRemoveChangeTableMaintenance
        {
            get { return true; }
        }

        public override bool HandleProcessedChangesMaintenance(int days)
        {
            // Deletes this map's processed rows whose age, counted from DateProcessed, is greater
            // than days. Other maps that share the track table keep their rows.
            GPQueryHelper.ExecuteSql(string.Format("delete from {0} where Processed = 1 and (DateProcessed < DATEADD(day, -{1}, GETDATE())) and MapId = '{2}'", TrackTableName(), days, SqlLiteral(Map.Id.Trim())), _interCompanyId);
            return true;
        }

        public override bool HandleUnProcessedChangesMaintenance(int days)
        {
            // Applies the same rule to unprocessed rows, aged by DateCreated, so changes that were
            // never picked up are deleted as well.
            GPQueryHelper.ExecuteSql(string.Format("delete from {0} where Processed = 0 and (DateCreated < DATEADD(day, -{1}, GETDATE())) and MapId = '{2}'", TrackTableName(), days, SqlLiteral(Map.Id.Trim())), _interCompanyId);
            return true;
        }

        public override bool HandleChangeTableMaintenance()
        {
            // Scans every company that GPQueryHelper.GetCompanies returns, looking for SC_*_Track
            // user tables.
            var companies = GPQueryHelper.GetCompanies();

            var newRow = companies.Tables[0].NewRow();
            newRow["CMPNYNAM"] = "Dynamics";
            newRow["INTERID"] = string.Format("{0}.dbo.", MsGpConnector.Instance.DynamicsDbName);
            newRow["INSTANCE"] = "Dynamics";

            foreach (DataRow row in companies.Tables[0].Rows)
            {
                // The '!' escape makes the underscores literal, so only user table names that
                // start with 'SC_' and end with '_Track' match.
                var trackTables =
                    GPQueryHelper.ExecuteSqlDataSet(
                        "select name from sysobjects where name like 'SC!_%!_Track' escape'!' and xtype='U'",
                        row["INTERID"].ToString());

                foreach (DataRow trackTableRow in trackTables.Tables[0].Rows)
                {
                    // Only the track tables of these four extender tables are candidates for
                    // removal; any other track table is left alone.
                    if (trackTableRow["name"].ToString().Trim() == "SC_EXT00100_Track" ||
                        trackTableRow["name"].ToString().Trim() == "SC_EXT00200_Track" ||
                        trackTableRow["name"].ToString().Trim() == "SC_EXT00700_Track" ||
                        trackTableRow["name"].ToString().Trim() == "SC_EXT00185_Track")
                    {
                        //Get the table name
                        var tableName =
                            trackTableRow["name"].ToString().Substring(3).Substring(0,
                                                                                    trackTableRow["name"].ToString().
                                                                                        Length - 9);

                        //Check if it has a datasource                
                        var dataSources =
                            EntityBase.GetByQuery<ExtenderChangeDataSource>(
                                string.Format(
                                    "from ExtenderChangeDataSource where IntercompanyId = '{0}' and TablePhysicalName = '{1}'",
                                    SqlLiteral(row["INTERID"].ToString()), SqlLiteral(tableName)));
                        // The name is cut back to the extender table. 'SC_EXT00100_Track' (17
                        // characters) loses 'SC_' and then keeps 17 - 9 = 8 characters, giving
                        // 'EXT00100', which is matched against TablePhysicalName for the same
                        // company. When no data source is left, the track table is dropped along
                        // with the matching triggers.
                        if (dataSources.Count == 0)
                        {
                            //We can delete it, so drop it
                            GPQueryHelper.ExecuteSql(string.Format("drop table {0}", trackTableRow["name"]),
                                                    row["INTERID"].ToString());

                            // Matches trigger names of the form SC_<table>_Create_ followed by
                            // anything, so the create triggers named for this table are dropped
                            // whatever the map id.
                            var createTriggers =
                                GPQueryHelper.ExecuteSqlDataSet(
                                    string.Format(
                                        "select name from sysobjects where name like 'SC!_{0}!_Create!_%' escape'!'and xtype='TR'",
                                        tableName), row["INTERID"].ToString());
                            foreach (DataRow triggerRow in createTriggers.Tables[0].Rows)
                            {
                                GPQueryHelper.ExecuteSql(string.Format("drop trigger {0}", triggerRow["name"]),
                                                        row["INTERID"].ToString());
                            }

                            // Runs the same sweep for update triggers named for this table.
                            var updateTriggers =
                                GPQueryHelper.ExecuteSqlDataSet(
                                    string.Format(
                                        "select name from sysobjects where name like 'SC!_{0}!_Update!_%' escape'!'and xtype='TR'",
                                        tableName), row["INTERID"].ToString());
                            foreach (DataRow triggerRow in updateTriggers.Tables[0].Rows)
                            {
                                GPQueryHelper.ExecuteSql(string.Format("drop trigger {0}", triggerRow["name"]),
                                                        row["INTERID"].ToString());
                            }

                            // Runs the same sweep for delete triggers named for this table.
                            var deleteTriggers =
                                GPQueryHelper.ExecuteSqlDataSet(
                                    string.Format(
                                        "select name from sysobjects where name like 'SC!_{0}!_Delete!_%' escape'!'and xtype='TR'",
                                        tableName), row["INTERID"].ToString());
                            foreach (DataRow triggerRow in deleteTriggers.Tables[0].Rows)
                            {
                                GPQueryHelper.ExecuteSql(string.Format("drop trigger {0}", triggerRow["name"]),
                                                        row["INTERID"].ToString());
                            }
                        }
                    }
                }
            }

            return true;
        }

        public override void UpdateSource(bool isSuccessful, string value)
        {
            // Marks every track row of this map that carries the record's DEX_ROW_ID. Success sets
            // Processed to 1; failure writes 0, so the rows are picked up again by the next run.
            // DateProcessed is stamped either way. The value is parsed as Int64 before it enters
            // the SQL, so a non-numeric value throws FormatException before any statement runs.
            GPQueryHelper.ExecuteSql(" UPDATE " + TrackTableName() +
                        " SET Processed = " + Convert.ToInt32(isSuccessful).ToString() +
                        ",DateProcessed = GetDate() WHERE MapId = '" + SqlLiteral(Map.Id.Trim()) +
                        "' and DEX_ROW_ID = " + Convert.ToInt64(value).ToString(), _interCompanyId);
        }

        private static string SqlLiteral(string value)
        {
            // Doubles single quotes so the value can sit inside a T-SQL string literal; for
            // example, it's becomes it''s. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Validate Copied DataSource
        /// </summary>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        public override void ValidateCopiedDataSource(string oldId, string newId)
        {
            // The default query embeds the map id as a quoted literal, so a copied map needs
            // 'oldId' swapped for 'newId'. Only quoted occurrences change.
            QueryText = QueryText.Replace("'" + oldId + "'", "'" + newId + "'");
        }

        /// <summary>
        /// Build Data Preview
        /// </summary>
        /// <param name="table">Data Table</param>
        /// <returns></returns>
        public override bool BuildDataPreview(out DataTable table)
        {
            // The preview is the full data set; the result of BuildData is ignored.
            BuildData(out table);

            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            //nothing to do for datasource atm
        }

        /// <summary>
        /// Handle Finalization
        /// </summary>
        /// <param name="finalizationEvent">FinalizationEvent</param>
        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
            // Deleting the map disables the source. CreateTriggers below then stops before
            // creating anything, so the map ends up with no triggers.
            if (finalizationEvent == FinalizationEvent.Delete)
            {
                Enabled = false;
            }

            // The order matters. Triggers are dropped in every company first, so changed action
            // flags take effect. The track table has to exist before triggers that insert into it.
            // Permission is granted last, on the table just ensured.
            DeleteTriggers();
            CreateTrackTable();
            CreateTriggers();
            GrantPremission();
        }

        /// <summary>
        /// Get Datasource Json
        /// </summary>
        /// <returns></returns>
        public override string GetDataSourceJson()
        {
            var serializer = new JavaScriptSerializer();
            // Serializes a view model built from this instance, not the entity itself.
            return serializer.Serialize(new ExtenderChangeDataSourceModel(this));
        }

        /// <summary>
        /// Retrieves the datasource detail page URL
        /// </summary>
        /// <returns></returns>
        public override string GetDataSourceDetailUrl()
        {
            return "../../MsGp/ExtenderChangeDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
            
        }

        /// <summary>
        /// Update Datasource used by global variable
        /// </summary>
        /// <returns></returns>
        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            //Work out the used variables
            IList<MapVariable> usedGlobalVariables = new List<MapVariable>();
            // A global variable counts as used when ScSystemHelper.IsValueInScript finds its name
            // in the query text. Each match is added with its current value.
            var globalVariables = SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables();

            foreach (var variable in globalVariables)
            {
                if (lanleRa.PelroTec.Engine.ScSystemHelper.IsValueInScript(variable.Name, QueryText))
                {
                    usedGlobalVariables.Add(new MapVariable(variable, Map) {Value = variable.Value});
                }
            }

            return usedGlobalVariables;
        }

        #endregion

        #region Private & Internal methods

        private DataTable GetData(string queryString)
        {
            // Every read first ensures that the track table exists, so the query it runs finds the
            // table in place.
            CreateTrackTable();

            // Substitutes runtime variables before the query runs against the company database.
            var table = GPQueryHelper.ExecuteSqlDataTable(
                   QueryStringCustomLogic(queryString),
                   _interCompanyId);

            RoutineHelper.ReplaceInvalidColumnName(table);

            return table;
        }

        public override string QueryStringCustomLogic(string query)
        {
            // Replaces runtime variables as plain text, one after another, longest name first. For
            // example, a variable named GBL_X holding 10 turns 'where a = GBL_X' into 'where a =
            // 10'.
            return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
        }

        /// <summary>
        /// Handles the creation of the query strint parts for fields, selecting correct records and joining the main table too
        /// </summary>
        /// <param name="type">Type of the string to be created</param>
        /// <returns></returns>
        private string QueryStringValues(QueryStringType type)
        {
            // Builds one of three fragments from _extenderFieldNames and ExtenderHelper's form
            // field names: the grouped field list, the track-to-table condition on the Index
            // columns, or the join of the grouped subquery to the view. The first field name is
            // never emitted as a field; for some types it only produces the Index1 condition.
            string returnString = string.Empty;
            var outerValue = 1;
            var formFieldNames = ExtenderHelper.GetExtenderFormFieldNames(_extenderType, _extenderId, _interCompanyId);

            foreach (var name in _extenderFieldNames)
            {
                if (outerValue == 1)
                {
                    //This is the first run, so don't do anything
                    //Unless we are using GP10 and are doing some window extenders
                    if ((int)MsGpConnector.Instance.GpVersion >= 3 && type == QueryStringType.QuerySelect && _extenderType == 1)
                    {
                        // When GpVersion is 3 or more, a window's first field name becomes the
                        // Index1 condition and the counter moves on, so later fields start at
                        // Index2.
                        returnString = string.Format("Index1 = [{0}].[{1}]", _tablePhysicalName, name);
                        outerValue++;
                    }
                    else
                    {
                        if (type == QueryStringType.QuerySelect)
                        {
                            //On GP10, there are several extenders that you don't have the window name
                            //Alternatively I could write a query here, to get the window names in question, but this works just fine.
                            if (_extenderType == 2 || _extenderType == 26)
                            {
                                // Forms and detail forms match Index1 against Extender_Form_ID;
                                // the first field name itself is skipped.
                                returnString = " Index1 = " + _tablePhysicalName + ".[Extender_Form_ID]";
                            }
                        }

                        // The counter advances whether or not a condition was written, so the next
                        // field is treated as Index2.
                        outerValue++;
                    }
                    continue;
                }

                // Pairs the second field name with the first form field name, the third with the
                // second, and so on.
                var innervalue = outerValue - 1; //the above fields count as indexes, but we are looping afterwards
                string formField;
                try
                {
                    // The lookup doubles as a bounds check. When there are fewer form field names
                    // than fields, the extra field is skipped without advancing the counter.
                    formField = formFieldNames[innervalue - 1];
                }
                catch (Exception)
                {
                    //Try catch to prevent an out of index exception, if the string name is empty
                    //This could happen if say on a form the fields are included in the primary key
                    continue;
                }

                // Example for a form (type 2) on table T, with field names F0, F1, F2 and form
                // field names X, Y. QueryFields gives 'F1, F2'. QuerySelect gives ' Index1 =
                // T.[Extender_Form_ID] and Index2 = T.[F1] and Index3 = T.[F2]'. QueryJoin gives '
                // A.[F1] = [X] and A.[F2] = [Y]'.
                if (type == QueryStringType.QueryFields && returnString != string.Empty)
                {
                    returnString = returnString + ", " + name;
                }
                if (type == QueryStringType.QueryFields && returnString == string.Empty)
                {
                    returnString = name;
                }
                if (type == QueryStringType.QuerySelect && returnString != string.Empty)
                {
                    returnString = returnString + " and Index" + outerValue + " = " + _tablePhysicalName + ".[" + name + "]";
                }
                if (type == QueryStringType.QuerySelect && returnString == string.Empty)
                {
                    // When no condition has been written yet, the first field gets
                    // Index(outerValue - 1), which is Index1 at this point.
                    returnString = " Index" + (outerValue - 1) + " = " + _tablePhysicalName + ".[" + name + "]";
                }
                if (type == QueryStringType.QueryJoin && returnString != string.Empty)
                {
                    // The join compares the grouped column with the view column named by the
                    // matching form field, trimmed.
                    returnString = returnString + " and A.[" + name + "] = [" + formFieldNames[innervalue - 1].Trim() + "]";
                }
                if (type == QueryStringType.QueryJoin && returnString == string.Empty)
                {
                    returnString = " A.[" + name + "] = [" + formFieldNames[innervalue - 1].Trim() + "]";
                }

                outerValue++;
            }

            return returnString;
        }

        /// <summary>
        /// Get the view name based on extender type and id
        /// </summary>
        /// <returns></returns>
        private string ViewName()
        {
            return (ExtenderHelper.FormatViewName((short)_extenderType, _extenderId));
        }

        /// <summary>
        /// Get the view field name based on the extender type and id
        /// </summary>
        /// <returns></returns>
        private string ViewId()
        {
            // Queries through a new ExtenderHelper on each call. The result is the comma-separated
            // key column list that the second branch of HandleDefaultQueryString splits.
            _extenderHelper = new ExtenderHelper();
            return _extenderHelper.GetExtenderViewId(_extenderType, _extenderId, _interCompanyId);
        }

        /// <summary>
        /// Track table name
        /// </summary>
        /// <returns></returns>
        public string TrackTableName()
        {
            // There is one track table per extender table, shared by all maps and told apart by
            // MapId. For example, 'EXT00100 ' gives 'SC_EXT00100_Track'. A '<Dynamics db>.dbo.'
            // prefix is removed first, so the name stays unqualified.
            return "SC_" + _tablePhysicalName.Trim().Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty) + "_Track";
        }

        /// <summary>
        /// Create Track Table
        /// </summary>
        /// <returns></returns>
        private bool CreateTrackTable()
        {
            //Return if we already have it
            if (TrackTableExists()) return true;

            //Create the Track table
            const string insertString =
                @"    CREATE TABLE [DBNAME][TABLENAME](
                                            [Sequence] [bigint] IDENTITY(1,1) NOT NULL,
	                                        [MapId] [varchar](255) NOT NULL,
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

            // The placeholders for a database prefix and a company column are filled with empty
            // strings. The table is therefore created unqualified in the company database, with
            // Sequence as the identity key, then MapId, DEX_ROW_ID, Processed, DateCreated,
            // DateProcessed, Action and Index1 to Index10, plus an index on MapId and Processed.
            var dbName =
                string.Empty;

            var companyColumn = string.Empty;

            var companyIndex = string.Empty;

            // The [TABLENAME] replacement also fills the nested constraint and index names; for
            // example, [PK_[TABLENAME]] becomes [PK_SC_EXT00100_Track].
            GPQueryHelper.ExecuteSql(insertString
                .Replace("[DBNAME]", dbName)
                .Replace("[COMPANY_ID_COLUMN]", companyColumn)
                .Replace("[TABLENAME]", TrackTableName())
                .Replace("[COMPANY_ID_INDEX_COLUMN]", companyIndex), _interCompanyId);

            return true;
        }

        /// <summary>
        /// Create Triggers
        /// </summary>
        /// <returns></returns>
        private bool CreateTriggers()
        {
            try
            {
                // Reads the table list before the Enabled check. A disabled source creates
                // nothing, which is how a deleted map keeps no triggers after HandleFinalization.
                var tables = GetTables();

                if (Enabled == false)
                {
                    return true;
                }

                // For each extender table, creates one trigger per selected action unless a
                // trigger with that name already exists in the company. The names carry the map
                // id, so triggers of different maps do not collide.
                foreach (var table in tables)
                {
                    if (ForCreate)
                    {
                        if (!TriggerExists(TriggerName(TriggerEvent.Create, table), _interCompanyId))
                        {
                           GPQueryHelper.ExecuteCreateTriggers(TriggerString(TriggerEvent.Create, table),
                                        _interCompanyId);
                        }
                    }

                    if (ForUpdate)
                    {
                        if (!TriggerExists(TriggerName(TriggerEvent.Update, table), _interCompanyId))
                        {
                            GPQueryHelper.ExecuteCreateTriggers(TriggerString(TriggerEvent.Update, table),
                                        _interCompanyId);
                        }
                    }

                    if (ForDelete)
                    {
                        if (!TriggerExists(TriggerName(TriggerEvent.Delete, table), _interCompanyId))
                        {
                            GPQueryHelper.ExecuteCreateTriggers(TriggerString(TriggerEvent.Delete, table),
                                        _interCompanyId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        private bool GrantPremission()
        {
            try
            {
                // Grants the DYNGRP role all rights on this company's track table; any error
                // propagates to HandleFinalization.
                GPQueryHelper.ExecuteSql("GRANT ALL ON " + TrackTableName() + " TO DYNGRP", _interCompanyId);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Get the trigger name based on the TriggerEvent enum value and the table name
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string TriggerName(TriggerEvent eventType, string tableName)
        {
            // Example: table 'EXT00101' on map 'M1' gives 'SC_EXT00101_Create_M1'. The table loses
            // any '<Dynamics db>.dbo.' prefix and is trimmed; the map id is appended as it is.
            switch (eventType)
            {
                case TriggerEvent.Create:
                    return "SC_" + tableName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty).Trim() + "_Create_" + Map.Id;
                case TriggerEvent.Update:
                    return "SC_" + tableName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty).Trim() + "_Update_" + Map.Id;
                case TriggerEvent.Delete:
                    return "SC_" + tableName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty).Trim() + "_Delete_" + Map.Id;

            }

            // Only an event value outside the three defined cases reaches this point.
            return string.Empty;
        }

        /// <summary>
        /// Trigger string. This trigger could be changed to insert only one track row and not 10 rows, but because we need to use the proc translator for SQL 2000 we can't
        /// Use the OUTPUT CLAUSE in update/insert/delete, hence called dex_row_id from the rows selected
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string TriggerString(TriggerEvent eventType, string tableName)
        {
            // Builds a row-by-row trigger. A cursor walks the key fields of the INSERTED or
            // DELETED rows, looks up each record's DEX_ROW_ID and fields in the extender table,
            // and inserts one track row. That row holds the map id, Processed 0, the creation
            // time, a 1900-01-01 processed date, the action code and ten Index values.
            var triggerName = string.Empty;
            var triggerAcronym = string.Empty; //SQL 2000 has a limit on trigger names >24 chars = straight exception
            string triggerAction;
            string triggerTableName;
            string triggerColumnCheck;

            triggerName = TriggerName(eventType, tableName);
            switch (eventType)
            {
                case TriggerEvent.Create:
                    // Each event sets the SQL action, the pseudo-table the cursor reads, and the
                    // two-letter code stored in the Action column: CR for inserts, UP for updates,
                    // DL for deletes.
                    triggerAction = "INSERT";
                    triggerAcronym = "CR";
                    // Updates read the new values from INSERTED.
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
                    // Deletes read the removed rows from DELETED.
                    triggerTableName = "DELETED";
                    triggerColumnCheck = "ForDelete";
                    break;
                default:
                    triggerAction = string.Empty;
                    triggerTableName = string.Empty;
                    triggerColumnCheck = string.Empty;
                    break;
            }
            var fields = GetFields();
            // The INSERT lists its values by position, with no column list. The order is MapId,
            // DEX_ROW_ID, Processed, DateCreated, DateProcessed, Action, then the values from
            // GetIndexFields. Sequence is an identity and the server fills it, so the Index values
            // have to number exactly ten.
            const string triggerString =
                        "CREATE TRIGGER [TRIGGER_NAME]" +
                        "\r\n" +
                        "                                   ON  [TABLENAME]" +
                        "\r\n" +
                        "                                   FOR [TRIGGER_ACTION]" +
                        "\r\n" +
                        "                                AS " +
                        "\r\n" +
                        "                                BEGIN" +
                        "\r\n\t" +
                        "                                SET NOCOUNT ON" +
                        "\r\n\r\n\t" +
                        "                                DECLARE @TableName char(50)" +
                        "\r\n\t" +
                        "                                DECLARE @MapId char(255)" +
                        "\r\n\t" +
                        "                                DECLARE @DEX_ROW_ID int" +
                        "\r\n                                    /*DECLARE @[TABLEID] char(15)*/" +
                        "\r\n\t\t\t\t\t\t\t\t\t[DECLAREFIELDS]" +
                        "\r\n\r\n\t" +
                        "                                SELECT @TableName = '[TABLEMAIN]'" +
                        "\r\n                                    SELECT @MapId = '[MAPID]'" +
                        "\r\n\r\n\t" +
                        "                                DECLARE TRIGGER_CURSOR CURSOR FOR " +
                        "\r\n\t" +
                        "                                SELECT [SELECTFIELDS] FROM [TRIGGER_TABLE_NAME]" +
                        "\r\n\r\n\t" +
                        "                                OPEN TRIGGER_CURSOR" +
                        "\r\n\r\n\t" +
                        "                                FETCH NEXT FROM TRIGGER_CURSOR " +
                        "\r\n\t" +
                        "                                INTO [CURSORTYPE]" +
                        "\r\n\r\n\t" +
                        "                                WHILE @@FETCH_STATUS = 0" +
                        "\r\n\t" +
                        "                                BEGIN " +
                        "\r\n                                        " +
                        "\r\n                                        select [FETCHSELECT] from [TABLEMAIN] where [WHEREFIELDS]" +
                        "\r\n                                        " +
                        "\r\n\t\t\t                            INSERT [TRACK_TABLE_NAME]" +
                        "\r\n\t\t                                SELECT @MapId,@DEX_ROW_ID,0,GetDate(),'1900-01-01 00:00:00.000','[TRIGGER_ACRONYM]' [INDEXFIELDS]" +
                        "\r\n\r\n\t\t                                FETCH NEXT FROM TRIGGER_CURSOR " +
                        "\r\n\t\t                                INTO [CURSORTYPE]" +
                        "\r\n\t                                END " +
                        "\r\n\t                                CLOSE TRIGGER_CURSOR" +
                        "\r\n\t                                DEALLOCATE TRIGGER_CURSOR" +
                        "\r\n                                END";

            // Swaps the placeholders in a fixed chain. [TABLEMAIN] is the configured extender
            // table, searched for each record; [TABLENAME] is the table the trigger is attached
            // to. The map id is escaped because it sits in a string literal.
            return triggerString.Replace("[DECLAREFIELDS]", GetTriggerFields(fields, TriggerStringType.DeclareType))
                                .Replace("[SELECTFIELDS]", GetTriggerFields(fields, TriggerStringType.SelectType))
                                .Replace("[CURSORTYPE]", GetTriggerFields(fields, TriggerStringType.CursorType))
                                .Replace("[FETCHSELECT]", GetTriggerFields(fields, TriggerStringType.FetchSelect))
                                .Replace("[WHEREFIELDS]", GetTriggerFields(fields, TriggerStringType.WhereType))
                                .Replace("[INDEXFIELDS]", GetIndexFields())
                                .Replace("[TABLEMAIN]", _tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty))
                                .Replace("[TABLENAME]", tableName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty))
                                .Replace("[TRACK_TABLE_NAME]", TrackTableName())
                                .Replace("[TRIGGER_NAME]", triggerName)
                                .Replace("[TRIGGER_ACRONYM]", triggerAcronym)
                                .Replace("[TRIGGER_ACTION]", triggerAction)
                                .Replace("[TRIGGER_TABLE_NAME]", triggerTableName)
                                .Replace("[TRIGGER_COLUMN_CHECK]", triggerColumnCheck)
                                .Replace("[TABLEID]", GetTableID())
                                .Replace("[MAPID]", SqlLiteral(Map.Id));
        }

        private string GetIndexFields()
        {
            var returnString = string.Empty;
            // Below GpVersion 3, the ten Index values are the extender table's key columns from
            // indexes 1 and 2, in column order, padded with empty strings. For example, keys A and
            // B give ',@A as Index1,@B as Index2,'' as Index3' and so on up to Index10. The
            // leading comma joins the list onto the Action value in the trigger's SELECT.
            if ((int)MsGpConnector.Instance.GpVersion < 3)
            {
                var indexFields =
                GPQueryHelper.ExecuteSqlDataSet(
                    @"    SELECT [name]
			                    FROM syscolumns 
			                    WHERE [id] IN (SELECT [id] 
						                      FROM sysobjects where xtype = 'U' AND [name] = '@TableName')
			                    AND colid IN (SELECT SIK.colid 
						                       FROM sysindexkeys SIK 
						                       JOIN sysobjects SO ON SIK.[id] = SO.[id]  
						                      WHERE SIK.indid in (1,2) AND SO.[name] = '@TableName') order by colorder"
                    .Replace("@TableName",
                             _tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty))
                    .Replace("sysobjects", SysObjectsTableName()).Replace("sysindexkeys", SysIndexTableName()),
                    _interCompanyId);

                // Index counts from 1 because the trigger columns are named Index1 to Index10.
                var index = 1;
                if (indexFields != null && indexFields.Tables.Count != 0 && indexFields.Tables[0].Rows.Count != 0)
                {
                    for (; index <= 10; index++)
                    {
                        // Once the key columns run out, the remaining slots up to ten are empty
                        // strings.
                        if (index > indexFields.Tables[0].Rows.Count)
                        {
                            returnString += ",'' as Index" + index;
                        }
                        else
                        {
                            returnString += ",@" + indexFields.Tables[0].Rows[index - 1]["name"] + " as Index" +
                                            index;
                        }
                    }
                }
                else
                {
                    // When the key query returns nothing, all ten Index values are empty strings.
                    for (; index <= 10; index++)
                    {
                        returnString += ",'' as Index" + index;
                    }
                }
            }
            else
            {
                // At GpVersion 3 or more the values are fixed trigger variables, each list padded
                // to ten. Windows use the window id and five key values; forms use the form id and
                // two field ids. Other types get an empty string.
                if (_extenderType == 1)
                {
                    returnString =
                        " , @Extender_Window_ID ,@Extender_Key_Values_1 , @Extender_Key_Values_2, @Extender_Key_Values_3, @Extender_Key_Values_4, @Extender_Key_Values_5, '' as Index7,'' as Index8,'' as Index9,'' as Index10";
                }
                if (_extenderType == 2)
                {
                    returnString = " , @Extender_Form_ID as Index1,@UD_Form_Field_ID as Index2,@UD_Form_Field_ID_2 as Index3,'' as Index4,'' as Index5,'' as Index6,'' as Index7,'' as Index8,'' as Index9,'' as Index10";
                }
            }
            return returnString;
        }

        private string[] GetFields()
        {
            // Ten slots, matching the trigger's ten Index columns. Unused slots stay null, and
            // GetTriggerFields skips them.
            var returnString = new string[10];

            if ((int)MsGpConnector.Instance.GpVersion < 3)
            {
                // Runs the same key-column query as GetIndexFields, so both lists come back in the
                // same order. That keeps the cursor variables in line with the Index values.
                var indexFields =
                GPQueryHelper.ExecuteSqlDataSet(
                    @"    SELECT [name]
			                    FROM syscolumns 
			                    WHERE [id] IN (SELECT [id] 
						                      FROM sysobjects where xtype = 'U' AND [name] = '@TableName')
			                    AND colid IN (SELECT SIK.colid 
						                       FROM sysindexkeys SIK 
						                       JOIN sysobjects SO ON SIK.[id] = SO.[id]  
						                      WHERE SIK.indid in (1,2) AND SO.[name] = '@TableName') order by colorder"
                    .Replace("@TableName",
                             _tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty))
                    .Replace("sysobjects", SysObjectsTableName()).Replace("sysindexkeys", SysIndexTableName()),
                    _interCompanyId);

                var index = 0;
                if (indexFields != null && indexFields.Tables.Count != 0 && indexFields.Tables[0].Rows.Count != 0)
                {
                    foreach (DataRow row in indexFields.Tables[0].Rows)
                    {
                        returnString[index] = row["name"].ToString();
                        index++;
                    }
                }
            }
            else
            {
                // At GpVersion 3 or more, forms use a fixed column list headed by
                // Extender_Record_ID, the column the trigger cursor reads. Any type other than a
                // form or window keeps ten null slots.
                if (_extenderType == 2)
                {
                    returnString = new[]
                                       {
                                           "Extender_Record_ID",
                                           "Extender_Form_ID",
                                           "UD_Form_Field_ID",
                                           "UD_Form_Field_ID_2",
                                       }
                    ;
                }
                if (_extenderType == 1)
                {
                    // Windows return their seven fixed names at once.
                    return new[]
                                       {
                                           "Extender_Record_ID",
                                           "Extender_Window_ID",
                                           "Extender_Key_Values_1",
                                           "Extender_Key_Values_2",
                                           "Extender_Key_Values_3",
                                           "Extender_Key_Values_4",
                                           "Extender_Key_Values_5"
                                       };
                }
            }

            return returnString;
        }

        private string SysObjectsTableName()
        {
            return ("sysobjects");
        }

        private string SysIndexTableName()
        {
            return ("sysindexkeys");
        }

        /// <summary>
        /// Tracks the existence of the track table
        /// </summary>
        /// <returns></returns>
        private bool TrackTableExists()
        {
            // Looks up the track table name, escaped as a literal, in the company's sysobjects.
            // When it is found, GPQueryHelper.TrackTableFormatCorrect is called on it before true
            // is returned, so every existence check passes through that call.
            var rows = GPQueryHelper.ExecuteSqlDataSet("select [name] from " + SysObjectsTableName() + " where xtype = 'U' and [name] = '" + SqlLiteral(TrackTableName()) + "'", _interCompanyId);
            if (rows == null || rows.Tables.Count == 0 || rows.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            GPQueryHelper.TrackTableFormatCorrect(TrackTableName(), _interCompanyId);
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether a trigger exists
        /// </summary>
        /// <param name="triggerName">Name of the trigger</param>
        /// <param name="companyId">Company against which to check</param>
        /// <returns>bool</returns>
        private bool TriggerExists(string triggerName, string companyId)
        {
            // Checks the given company, which differs from _interCompanyId while DeleteTriggers
            // sweeps all companies.
            var rows = GPQueryHelper.ExecuteSqlDataSet(string.Format("select [name] from {0} where xtype = 'TR' and [name] = '{1}'", SysObjectsTableName(), SqlLiteral(triggerName)), companyId);
            if (rows == null || rows.Tables.Count == 0 || rows.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the extender tables that carry triggers for the type. The set depends on whether
        /// GpVersion is 3 or more; at that level only windows and forms have tables, so other types
        /// get an empty list and no triggers.
        /// </summary>
        public virtual List<string> GetTables()
        {
            var returnList = new List<string>();
            if ((int)MsGpConnector.Instance.GpVersion >= 3)
            {
                if (_extenderType == 2)
                {
                    returnList.Add("EXT01200");
                    returnList.Add("EXT01201");
                    returnList.Add("EXT01202");
                    returnList.Add("EXT01203");
                    returnList.Add("EXT01204");
                    returnList.Add("EXT01211");
                    returnList.Add("EXT01212");
                    returnList.Add("EXT01213");
                    returnList.Add("EXT01214");
                }
                if (_extenderType == 1)
                {
                    returnList.Add("EXT01100");
                    returnList.Add("EXT01101");
                    returnList.Add("EXT01102");
                    returnList.Add("EXT01103");
                    returnList.Add("EXT01104");
                    returnList.Add("EXT01111");
                    returnList.Add("EXT01112");
                    returnList.Add("EXT01113");
                    returnList.Add("EXT01114");
                }
            }
            else
            {
                if (_extenderType == 2)
                {
                    returnList.Add("EXT00200");
                    returnList.Add("EXT00201");
                    returnList.Add("EXT00202");
                    returnList.Add("EXT00203");
                    returnList.Add("EXT00204");
                    returnList.Add("EXT00301");
                    returnList.Add("EXT00302");
                    returnList.Add("EXT00303");
                    returnList.Add("EXT00304");
                    returnList.Add("EXT00305");
                }
                if (_extenderType == 1)
                {
                    returnList.Add("EXT00100");
                    returnList.Add("EXT00101");
                    returnList.Add("EXT00102");
                    returnList.Add("EXT00103");
                    returnList.Add("EXT00104");
                }
                if (_extenderType == 26) //Detail Form
                {
                    returnList.Add("EXT00700");
                    returnList.Add("EXT00701");
                    returnList.Add("EXT00702");
                    returnList.Add("EXT00703");
                    returnList.Add("EXT00704");
                    returnList.Add("EXT00711");
                    returnList.Add("EXT00712");
                    returnList.Add("EXT00713");
                    returnList.Add("EXT00714");
                    returnList.Add("EXT00715");
                    returnList.Add("EXT00721");
                    returnList.Add("EXT00722");
                    returnList.Add("EXT00723");
                    returnList.Add("EXT00724");
                }
                if (_extenderType == 36) //Detail Window
                {
                    // Detail windows list EXT00185 first; it is also one of the four track tables
                    // that HandleChangeTableMaintenance may remove.
                    returnList.Add("EXT00185");
                    returnList.Add("EXT00180");
                    returnList.Add("EXT00181");
                    returnList.Add("EXT00182");
                    returnList.Add("EXT00183");
                    returnList.Add("EXT00184");
                }
            }

            return returnList;
        }

        /// <summary>
        /// Gives the key column name by type: Extender_Form_ID for forms and detail forms,
        /// PT_Window_ID for windows and detail windows, and an empty string for anything else.
        /// </summary>
        public virtual string GetTableID()
        {
            var returnString = string.Empty;

            if (_extenderType == 2 || _extenderType == 26)//Form
            {
                returnString = "Extender_Form_ID";
            }
            if (_extenderType == 1 || _extenderType == 36)//Window
            {
                returnString = "PT_Window_ID";
            }

            return returnString;
        }

        /// <summary>
        /// Gives the field column name by type: UD_Form_Field_ID for forms and detail forms,
        /// PT_UD_Key for windows and detail windows, and an empty string otherwise.
        /// </summary>
        public virtual string GetFieldID()
        {
            var returnString = string.Empty;

            if (_extenderType == 2 || _extenderType == 26)//Form
            {
                returnString = "UD_Form_Field_ID";
            }
            if (_extenderType == 1 || _extenderType == 36)//Window
            {
                returnString = "PT_UD_Key";
            }

            return returnString;
        }

        private string GetTriggerFields(string[] fields, TriggerStringType type)
        {
            var returnString = string.Empty;
            // At GpVersion 3 or more, the cursor reads only Extender_Record_ID and the per-row
            // lookup matches on it. Below that version, the key columns fill every part.
            if ((int)MsGpConnector.Instance.GpVersion >= 3 && type == TriggerStringType.SelectType)
            {
                return "Extender_Record_ID";
            }
            if ((int)MsGpConnector.Instance.GpVersion >= 3 && type == TriggerStringType.CursorType)
            {
                return "@Extender_Record_ID";
            }
            if ((int)MsGpConnector.Instance.GpVersion >= 3 && type == TriggerStringType.FetchSelect)
            {
                returnString = "@DEX_ROW_ID = DEX_ROW_ID";
            }
            if ((int)MsGpConnector.Instance.GpVersion < 3 && type == TriggerStringType.FetchSelect)
            {
                return "@DEX_ROW_ID = DEX_ROW_ID";
            }
            if ((int)MsGpConnector.Instance.GpVersion >= 3 && type == TriggerStringType.WhereType)
            {
                return "Extender_Record_ID = @Extender_Record_ID";
            }
            // Example below GpVersion 3 with fields A and B: DeclareType gives 'DECLARE @A
            // char(255), @B char(255)', CursorType '@A, @B', SelectType 'A, B' and WhereType '@A =
            // A and @B = B'. At GpVersion 3 or more, FetchSelect starts from '@DEX_ROW_ID =
            // DEX_ROW_ID' and appends ', @X = X' for each field.
            foreach (var item in fields)
            {
                // Skips the null slots of GetFields' ten-element array.
                if (item == null) continue;
                
                if (returnString != string.Empty && type != TriggerStringType.WhereType)
                {
                    returnString += ", ";
                }
                else if (returnString != string.Empty && type == TriggerStringType.WhereType)
                {
                    returnString += " and ";
                }
                else if (returnString != string.Empty && type == TriggerStringType.FetchSelect)
                {
                    returnString += " , ";
                }
                else if (returnString == string.Empty && type == TriggerStringType.DeclareType)
                {
                    // Only the first declared variable gets the DECLARE keyword; later ones follow
                    // after commas.
                    returnString = "DECLARE ";
                }
                if (type == TriggerStringType.DeclareType || type == TriggerStringType.CursorType)
                {
                    returnString += "@";
                }
                if (type == TriggerStringType.WhereType || type == TriggerStringType.FetchSelect)
                {
                    returnString = returnString + "@" + item + " = ";
                }
                returnString += item;
                if (type == TriggerStringType.DeclareType)
                {
                    returnString += " char(255)";
                }
            }

            return returnString;
        }

        public void DeleteTriggers()
        {
            try
            {
                // Drops this map's create, update and delete triggers on every extender table in
                // every company, checking that each exists first. A failure in one company is
                // swallowed, so the sweep moves on to the next company.
                var triggerList = GetTables();
                foreach (DataRow row in GPQueryHelper.GetCompanies().Tables[0].Rows)
                {
                    try
                    {
                        // Trims the company id before using it as the target database.
                        string companyId = row["INTERID"].ToString().Trim();

                        foreach (var table in triggerList)
                        {

                            // Trigger names depend only on the table, the event and the map, so
                            // the same three names are probed in each company.
                            if (TriggerExists(TriggerName(TriggerEvent.Create, table), companyId))
                            {
                                GPQueryHelper.ExecuteSql("Drop trigger " + TriggerName(TriggerEvent.Create, table), companyId);
                            }

                            if (TriggerExists(TriggerName(TriggerEvent.Update, table), companyId))
                            {
                                GPQueryHelper.ExecuteSql("Drop trigger " + TriggerName(TriggerEvent.Update, table), companyId);
                            }

                            if (TriggerExists(TriggerName(TriggerEvent.Delete, table), companyId))
                            {
                                GPQueryHelper.ExecuteSql("Drop trigger " + TriggerName(TriggerEvent.Delete, table), companyId);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //try catch block here, because not all of these triggers might exist
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region QueryStringType enum

        /// <summary>
        /// Selects which fragment QueryStringValues builds: the grouped field list, the
        /// track-to-table condition, or the subquery-to-view condition.
        /// </summary>
        private enum QueryStringType
        {
            QueryFields,
            QuerySelect,
            QueryJoin
        }

        #endregion

        #region TriggerEvent enum

        /// <summary>
        /// Trigger kind. It drives the trigger name, the SQL action, the pseudo-table and the
        /// Action code.
        /// </summary>
        private enum TriggerEvent
        {
            Create,
            Update,
            Delete
        }

        #endregion

        #region TriggerString enum

        /// <summary>
        /// Selects which piece of trigger SQL GetTriggerFields builds: variable declarations,
        /// cursor targets, the cursor select list, the per-row WHERE, or the per-row variable
        /// assignments.
        /// </summary>
        private enum TriggerStringType
        {
            DeclareType,
            CursorType,
            SelectType,
            WhereType,
            FetchSelect
        }

        #endregion
    }
}
