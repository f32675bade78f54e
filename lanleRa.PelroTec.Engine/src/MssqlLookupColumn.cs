/*
 * Produces a map column whose value is looked up in the result of a SQL Server query. The query
 * runs once per map, and its DataTable is cached in the map's lookup tables. Each source row is
 * then matched against that table with a RowFilter built from the relations. When a
 * DefaultConnection key is set, every connection property is read from that shared MssqlDefaults
 * record instead of the column's own fields. GetColumnValue hands off directly to ProcessLookup.
 * ProcessLookup may compute earlier columns on demand, records its result in the shared processing
 * values under the column name, and applies the no-match option when no row fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using System.Text;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    [Column("MSSQL Lookup", true, 11, "fa fa-calculator","../../Engine/MssqlLookupColumn")]
    public class MssqlLookupColumn : ColumnBase
    {
        #region Private Members

        private string _mssqlServer;
        private bool _useWindowsAuthentication;
        private string _login;
        private string _password;
        private string _mssqlDatabase;
        private string _mssqlTable;
        private string _queryText;
        private IList<MssqlLookupColumnRelation> _relations;
        private string _returnColumn;
        private string _defaultValue;
        private bool _continueOnFail;
        private bool _useRuntimeCompany;
        private string _mssqlVersion;
        /// <summary>
        /// Key of a shared MssqlDefaults record. An empty key means the column's own server, login
        /// and database fields are used.
        /// </summary>
        private string _defaultConnection;
        /// <summary>
        /// Cached shared connection, cleared whenever DefaultConnection is assigned so that the
        /// next read loads the record for the new key.
        /// </summary>
        [NonSerialized]
        private MssqlDefaults _mssqlDefault;
        private MsSqlLookupColumnOption _mssqlLookupColumnOption;
        /// <summary>
        /// Cached server version. It is fetched from the server only while it still holds Invalid.
        /// </summary>
        private MsSqlServerVersion _sqlVersion;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual String MssqlServer
        {
            get
            {
                // A resolved shared connection wins over the stored value. The setter still writes
                // the local field, which is read only when no shared connection resolves; the same
                // pattern applies to the other connection properties.
                if (MssqlConnection != null) { return MssqlConnection.MssqlServer; }
                return _mssqlServer;
            }
            set { _mssqlServer = value; }
        }

        #region MsSql lookup column options

        [DataMember]
        public virtual MsSqlLookupColumnOption MsSqlLookupColumnOption
        {
            get { return _mssqlLookupColumnOption; }
            set { _mssqlLookupColumnOption = value; }
        }

        #endregion

        [DataMember]
        public virtual bool UseWindowsAuthentication
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.UseWindowsAuthentication; }
                return _useWindowsAuthentication;
            }
            set { _useWindowsAuthentication = value; }
        }

        [DataMember]
        public virtual String Login
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.Login; }
                return _login;
            }
            set { _login = value; }
        }

        [DataMember]
        public virtual String Password
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.Password; }
                return _password;
            }
            set { _password = value; }
        }

        [DataMember]
        public virtual String MssqlDatabase
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.MssqlDatabase; }
                return _mssqlDatabase;
            }
            set { _mssqlDatabase = value; }
        }

        [DataMember]
        public virtual String MssqlTable
        {
            get { return _mssqlTable; }
            set { _mssqlTable = value; }
        }

        [DataMember]
        public virtual String QueryText
        {
            get { return _queryText; }
            set { _queryText = value; }
        }

        [DataMember]
        public virtual IList<MssqlLookupColumnRelation> MssqlLookupColumnRelations
        {
            get { return _relations; }
            set { _relations = value; }
        }

        [DataMember]
        public virtual String ReturnColumn
        {
            get { return _returnColumn; }
            set { _returnColumn = value; }
        }

        [DataMember]
        public virtual string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        [DataMember]
        public virtual bool ContinueOnFail
        {
            get { return _continueOnFail; }
            set { _continueOnFail = value; }
        }

        [DataMember]
        public virtual bool UseRuntimeCompany
        {
            get { return _useRuntimeCompany; }
            set { _useRuntimeCompany = value; }
        }

        [DataMember]
        public virtual string MssqlVersion
        {
            get { return _mssqlVersion; }
            set { _mssqlVersion = value; }
        }

        [DataMember]
        public virtual string DefaultConnection
        {
            get { return _defaultConnection; }
            // Dropping the cached record makes MssqlConnection load the record for the new key on
            // its next read.
            set { _defaultConnection = value; _mssqlDefault = null; }
        }

        /// <summary>
        /// Loads the shared connection lazily through EntityBase.Get and keeps it until
        /// DefaultConnection changes. It returns null when the key equals string.Empty. A null
        /// result from Get is not cached, so the next read tries the load again.
        /// </summary>
        public MssqlDefaults MssqlConnection
        {
            get
            {
                if (_mssqlDefault != null) { return _mssqlDefault; }
                if (_defaultConnection != string.Empty)
                {
                    _mssqlDefault = EntityBase.Get<MssqlDefaults>(_defaultConnection);
                    return _mssqlDefault;
                }
                return null;
            }
        }

        #endregion

        #region Read only

        /// <summary>
        /// Built from the resolved properties, so a shared connection's values are used when one is
        /// set. Example: server SQL01, database Sales and Windows authentication give
        /// Server=SQL01;initial catalog=Sales;Integrated Security=SSPI;packet size=4096.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (UseWindowsAuthentication)
                {
                    return string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", MssqlServer, MssqlDatabase);
                }

                return string.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096",
                    MssqlServer, MssqlDatabase, MssqlDefaults.QuoteValue(Login), MssqlDefaults.QuoteValue(Password));
            }
        }

        /// <summary>
        /// Same layout as ConnectionString, but it points at master instead of the configured
        /// database.
        /// </summary>
        public string ServerConnectionString
        {
            get
            {
                try
                {
                    if (UseWindowsAuthentication)
                    {
                        return string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", MssqlServer, "master");
                    }

                    return string.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096",
                        MssqlServer, "master", MssqlDefaults.QuoteValue(Login), MssqlDefaults.QuoteValue(Password));
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Asks the server for its version once, using ConnectionString, and caches the answer.
        /// Later changes to the server or the shared connection do not refresh it.
        /// </summary>
        public MsSqlServerVersion SqlServerVersion
        {
            get
            {
                if (_sqlVersion == MsSqlServerVersion.Invalid)
                {
                    _sqlVersion = MssqlHelper.GetSqlServerVersion(ConnectionString);
                }
                return _sqlVersion;
            }
        }

        #endregion

        #region Constructor

        public MssqlLookupColumn() { }

        public MssqlLookupColumn(Map map) : base(map) { }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Resets every setting to an empty default, with Windows authentication and ContinueOnFail
        /// on, no relations and no shared connection. The base setup runs after these fields are
        /// reset.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _mssqlServer = string.Empty;
            _useWindowsAuthentication = true;
            _login = string.Empty;
            _password = string.Empty;
            _mssqlDatabase = string.Empty;
            _mssqlTable = string.Empty;
            _queryText = string.Empty;
            _relations = new List<MssqlLookupColumnRelation>();
            _returnColumn = string.Empty;
            _defaultValue = string.Empty;
            _continueOnFail = true;
            _useRuntimeCompany = false;
            _mssqlVersion = string.Empty;
            _defaultConnection = string.Empty;
            base.HandleDerivedSetup();
        }

        public override bool AllowGroupBy
        {
            get { return false; }
        }

        public override int ImageIndex
        {
            get { return 11; }
        }

        /// <summary>
        /// Address of this column's editor page, keyed by the column Id.
        /// </summary>
        public override string GetColumnUrl()
        {
            return "../../Engine/MssqlLookupColumn/" + Id;
        }

        public override string GetColumnImageClass()
        {
            return "fa fa-calculator";
        }

        /// <summary>
        /// Connection properties are read through their getters, so a copy made while a shared
        /// connection is active also gets that connection's values in its own fields. Relations
        /// are copied into a new list, along with the no-match option and ContinueOnFail.
        /// </summary>
        public override ColumnBase CopyColumn()
        {
            return new MssqlLookupColumn()
            {
                Name = this.Name,
                MssqlServer = this.MssqlServer,
                UseWindowsAuthentication = this.UseWindowsAuthentication,
                Login = this.Login,
                Password = this.Password,
                MssqlDatabase = this.MssqlDatabase,
                MssqlTable = this.MssqlTable,
                QueryText = this.QueryText,
                ReturnColumn = this.ReturnColumn,
                DefaultValue = this.DefaultValue,
                UseRuntimeCompany = this.UseRuntimeCompany,
                MssqlVersion = this.MssqlVersion,
                MssqlLookupColumnRelations = this.MssqlLookupColumnRelations?.ToList(),
                MsSqlLookupColumnOption = this.MsSqlLookupColumnOption,
                ContinueOnFail = this.ContinueOnFail,
                DefaultConnection = this.DefaultConnection
            };
        }

        public override object GetColumnValue(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, object>> processingValues, string tenantName)
        {
            return ProcessLookup(parameter, parameterRow, executer, processingValues, tenantName);
        }

        public override void ValidateImportColumn() { }

        /// <summary>
        /// Collects, one per line, each relation source column that FindColumnByName cannot find in
        /// the map, under a heading. An empty string means every source column exists.
        /// </summary>
        public override string ValidateColumnOrder()
        {
            string result = String.Empty;
            foreach (MssqlLookupColumnRelation relation in this.MssqlLookupColumnRelations)
            {
                if (this.Map.FindColumnByName(relation.SourceColumn) == null)
                {
                    if (!String.IsNullOrEmpty(result)) { result += Environment.NewLine; }
                    result += relation.SourceColumn;
                }
            }

            if (!String.IsNullOrEmpty(result))
            {
                return String.Format("The following columns linked to the SQL Lookup Column are missing. {0}{1}", Environment.NewLine, result);
            }

            return result;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Finds or loads the cached lookup table, filters it by the relations and returns the
        /// ReturnColumn value of the first matching row. A relation's value is taken from the
        /// source row when its source is a data source column. Otherwise it comes from the
        /// processing values. Otherwise the source column is evaluated now, provided it sits no
        /// later in sequence.
        /// </summary>
        public string ProcessLookup(MapLineParameter parameter, DataRow parameterRow, IRemoteInterface executer, IList<KeyValuePair<string, Object>> processingValues, string tenantName)
        {
            object mssqlResult = null;
            MssqlLookupColumnTable lookupTable = null;

            // The cache key is the column name plus MssqlDatabase. Two lookups with the same name
            // share one table only when they target the same database.
            foreach (MssqlLookupColumnTable table in this.Map.LookupTables)
            {
                if (table.LookupName == this.Name && table.Tenant == this.MssqlDatabase)
                {
                    lookupTable = table; break;
                }
            }

            // Only the first use in this map runs QueryText. Later rows reuse the stored
            // DataTable, so database changes are not seen while that table stays in the map's
            // list.
            if (lookupTable == null)
            {
                DataSet objRecords = MssqlHelper.GetDataSet(this.ConnectionString, this.QueryText);
                lookupTable = new MssqlLookupColumnTable() { DataTable = objRecords.Tables[0], LookupName = this.Name, Tenant = this.MssqlDatabase };
                this.Map.LookupTables.Add(lookupTable);
            }

            // Builds a DataView RowFilter expression, with single quotes in values doubled for the
            // filter syntax. Example: TargetColumn CustNo, operator EqualTo and source value
            // O'Neil give [CustNo] = 'O''Neil'.
            StringBuilder queryParameter = new StringBuilder();
            foreach (MssqlLookupColumnRelation relation in this.MssqlLookupColumnRelations)
            {
                ColumnBase column = this.Map.FindColumnByName(relation.SourceColumn);
                // A data source column is read straight from the current source row by name.
                if (column != null && column is DataSourceColumn)
                {
                    if (queryParameter.Length > 0) { queryParameter.Append("and "); }
                    queryParameter.AppendFormat("[{0}] {1} '{2}' ", relation.TargetColumn, relation.Operator == MssqlLookupOperator.EqualTo ? "=" : "<>", parameterRow[relation.SourceColumn].ToString().Replace("'", "''"));
                }
                else if (processingValues.Any(t => t.Key == relation.SourceColumn))
                {
                    // A value already computed earlier in this pass, such as a calculated column,
                    // is read from the shared processing list.
                    if (queryParameter.Length > 0) { queryParameter.Append("and "); }
                    queryParameter.AppendFormat("[{0}] {1} '{2}' ", relation.TargetColumn, relation.Operator == MssqlLookupOperator.EqualTo ? "=" : "<>", processingValues.First(t => t.Key == relation.SourceColumn).Value.ToString().Replace("'", "''"));
                }
                else if (!parameter.MapLine.Parameters.Any(t => t.ColumnSetting != null && t.ColumnSetting.ColumnName == relation.SourceColumn))
                {
                    // First throws when no map column has this name, which is the case
                    // ValidateColumnOrder reports.
                    column = this.Map.Columns.First(t => t.Name == relation.SourceColumn);
                    // Only a column at or before this one in sequence is evaluated here.
                    // Evaluating it is expected to add its value to processingValues, which is
                    // then read back. A later column adds no condition.
                    if (column.Sequence <= this.Sequence)
                    {
                        column.GetColumnValue(parameter, parameterRow, executer, processingValues, tenantName);
                        if (processingValues.Any(t => t.Key == relation.SourceColumn))
                        {
                            if (queryParameter.Length > 0) { queryParameter.Append("and "); }
                            queryParameter.AppendFormat("[{0}] {1} '{2}' ", relation.TargetColumn, relation.Operator == MssqlLookupOperator.EqualTo ? "=" : "<>", processingValues.First(t => t.Key == relation.SourceColumn).Value.ToString().Replace("'", "''"));
                        }
                    }
                }
            }
            DataView record = lookupTable.DataTable.AsDataView();
            // An empty filter keeps every row, so with no conditions the first row of the query
            // result is returned.
            record.RowFilter = queryParameter.ToString();
            if (record.Count > 0)
            {
                // Only the first matching row counts. Its value is stored once under this column's
                // name so that later columns can read it.
                String sValue = record[0][this.ReturnColumn].ToString();
                if (processingValues.All(t => t.Key != this.Name)) { processingValues.Add(new KeyValuePair<string, object>(this.Name, sValue)); }
                return sValue;
            }
            else
            {
                // Picks the no-match result. Any option other than the three handled stops
                // processing with an exception.
                switch (this.MsSqlLookupColumnOption)
                {
                    case MsSqlLookupColumnOption.BlankIfNoMatch:
                        mssqlResult = string.Empty;
                        break;
                    case MsSqlLookupColumnOption.DefaultDataIfNoMatch:
                        mssqlResult = this.DefaultValue;
                        break;
                    // Falls back to the first relation's source value, taken from processing
                    // values when present and otherwise from the source row.
                    case MsSqlLookupColumnOption.ReturnSourceIfNoMatch:
                        if (processingValues.Any(t => t.Key == this.MssqlLookupColumnRelations.First().SourceColumn))
                        {
                            mssqlResult = processingValues.First(t => t.Key == this.MssqlLookupColumnRelations.First().SourceColumn).Value;
                        }
                        else
                        {
                            mssqlResult = parameterRow[this.MssqlLookupColumnRelations.First().SourceColumn].ToString();
                        }
                        break;
                    default:
                        throw new Exception("Stopped processing because no matching data was found.");
                }
            }

            // Records the fallback under the column name unless an entry already exists. A null
            // fallback, such as an unset DefaultValue, is neither recorded nor turned into text.
            if (mssqlResult != null && processingValues.All(t => t.Key != this.Name)) 
            { processingValues.Add(new KeyValuePair<string, object>(this.Name, mssqlResult)); }

            return mssqlResult?.ToString();
        }

        #endregion

    }
}
