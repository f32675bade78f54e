/*
 * The metadata providers the program creates: EventMetadataProvider hands every request to the
 * handlers of its events (the program fills fields from CRM, GP or XML data), and the ODBC,
 * OLE DB and MS SQL providers work on a connection the caller sets: they open it on demand, run
 * the builder's SQL through it (schema only when asked) and list tables and views from the
 * connection's schema.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class EventMetadataProvider : BaseMetadataProvider
    {
        public event ExecSQLEventHandler ExecSQL;
        public event GetFieldNamesEventHandler GetFields;
        public event GetObjectNamesEventHandler GetObjects;
        public event GetTableRelationsEventHandler GetRelations;

        protected override bool GetCanExecSQL()
        {
            return ExecSQL != null;
        }

        protected override bool IsConnected()
        {
            return true;
        }

        /// <summary>
        /// Returns whatever reader the ExecSQL handler put in its out parameter. It is null when no
        /// handler is attached, and also when a handler leaves the reader unset.
        /// </summary>
        protected override IDataReader PrepareSQLDatasetInternal(string sql, bool schemaOnly)
        {
            IDataReader reader = null;
            if (ExecSQL != null)
                ExecSQL(this, sql, schemaOnly, out reader);
            return reader;
        }

        /// <summary>
        /// Falls back to the base implementation when no GetObjects handler is attached. Otherwise
        /// the handler fills a name list, and every name is added as a table with the flag false,
        /// never as a view. EndUpdate runs even if AddTable throws. The list is disposed even if
        /// the handler itself throws.
        /// </summary>
        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (GetObjects == null)
            {
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
                return;
            }
            SQLQualifiedNameList names = new SQLQualifiedNameList(sqlContext);
            try
            {
                GetObjects(this, names);
                metadataContainer.BeginUpdate();
                try
                {
                    for (int i = 0; i < names.Count; i++)
                        metadataContainer.AddTable(names[i], false);
                }
                finally
                {
                    metadataContainer.EndUpdate();
                }
            }
            finally
            {
                names.Dispose();
            }
        }

        /// <summary>
        /// Returns false only when no GetFields handler is attached, so the caller falls back to
        /// the base loader. GetRelations is raised only after GetFields has run, and both run
        /// inside one BeginUpdate/EndUpdate pair on the object.
        /// </summary>
        private bool RaiseGetFields(MetadataObject metadataObject)
        {
            if (GetFields == null)
                return false;
            metadataObject.BeginUpdate();
            try
            {
                GetFields(this, metadataObject);
                if (GetRelations != null)
                    GetRelations(this, metadataObject);
            }
            finally
            {
                metadataObject.EndUpdate();
            }
            return true;
        }

        /// <summary>
        /// The table, view and synonym loaders all share this handler-first, base-fallback rule
        /// through RaiseGetFields.
        /// </summary>
        public override void LoadMetadataForTable(BaseSQLContext sqlContext, MetadataTable metadataTable)
        {
            if (!RaiseGetFields(metadataTable))
                base.LoadMetadataForTable(sqlContext, metadataTable);
        }

        public override void LoadMetadataForView(BaseSQLContext sqlContext, MetadataView metadataView)
        {
            if (!RaiseGetFields(metadataView))
                base.LoadMetadataForView(sqlContext, metadataView);
        }

        public override void LoadMetadataForSynonym(BaseSQLContext sqlContext, MetadataSynonym metadataSynonym)
        {
            if (!RaiseGetFields(metadataSynonym))
                base.LoadMetadataForSynonym(sqlContext, metadataSynonym);
        }
    }

    /// <summary>Work shared by the providers that run on an ADO.NET connection.</summary>
    public class DbConnectionMetadataProvider : BaseMetadataProvider
    {
        private DbConnection _connection;

        public override IDbConnection Connection
        {
            get { return _connection; }
            // The value is cast to DbConnection, so an IDbConnection of another kind throws
            // InvalidCastException here. A null value passes the cast and turns CanExecSQL off.
            set { _connection = (DbConnection)value; }
        }

        protected override bool GetCanExecSQL()
        {
            return _connection != null;
        }

        protected override void CheckConnectionSet()
        {
            if (_connection == null)
                throw new AstException("Connection is not set.");
        }

        protected override bool IsConnected()
        {
            // Only the Open state counts as connected; Closed, Connecting or Broken all report
            // false.
            return _connection != null && _connection.State == ConnectionState.Open;
        }

        protected override void DoConnect()
        {
            _connection.Open();
        }

        protected override void DoDisconnect()
        {
            if (_connection != null)
                _connection.Close();
        }

        protected override IDataReader PrepareSQLDatasetInternal(string sql, bool schemaOnly)
        {
            DbCommand command = _connection.CreateCommand();
            command.CommandText = sql;
            // With SchemaOnly the command returns column information without fetching rows.
            // ADO.NET requires the connection to be open before ExecuteReader runs.
            return command.ExecuteReader(schemaOnly ? CommandBehavior.SchemaOnly : CommandBehavior.Default);
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            CheckConnectionSet();
            // GetSchema needs an open connection, so it is opened here on demand after
            // CheckConnectionSet has ruled out a null connection.
            if (!Connected) Connect();
            DataTable tables = _connection.GetSchema("Tables");
            metadataContainer.BeginUpdate();
            try
            {
                foreach (DataRow row in tables.Rows)
                {
                    // Schema-collection column names differ by provider, so both spellings are
                    // tried in order. An ODBC table may carry TABLE_SCHEM rather than
                    // TABLE_SCHEMA.
                    string schema = ColumnText(row, "TABLE_SCHEMA", "TABLE_SCHEM");
                    string name = ColumnText(row, "TABLE_NAME");
                    // The type is upper-cased so that both tests below ignore case. For example,
                    // "SYSTEM VIEW" is added as a system view, "System Table" as a system table,
                    // and "BASE TABLE" as an ordinary table.
                    string type = ColumnText(row, "TABLE_TYPE").ToUpperInvariant();
                    // Rows with a missing or empty TABLE_NAME are skipped.
                    if (string.IsNullOrEmpty(name))
                        continue;
                    bool system = type.Contains("SYSTEM");
                    if (type.Contains("VIEW"))
                        metadataContainer.AddView(schema, name, system, null);
                    else
                        metadataContainer.AddTable(schema, name, system, null);
                }
            }
            finally
            {
                metadataContainer.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the text of the first listed column that exists in the row's table and is not
        /// DBNull. It returns "" when none match, so the ToUpperInvariant call above gets a string
        /// even when TABLE_TYPE is absent.
        /// </summary>
        private static string ColumnText(DataRow row, params string[] names)
        {
            foreach (string name in names)
                if (row.Table.Columns.Contains(name) && row[name] != DBNull.Value)
                    return Convert.ToString(row[name]);
            return "";
        }
    }

    public class ODBCMetadataProvider : DbConnectionMetadataProvider
    {
        /// <summary>
        /// This hides the base property with a typed one; storage still goes through the base
        /// setter. The getter casts, so reading it throws InvalidCastException if a connection of
        /// another type was set through the base property.
        /// </summary>
        public new OdbcConnection Connection
        {
            get { return (OdbcConnection)base.Connection; }
            set { base.Connection = value; }
        }
    }

    public class OLEDBMetadataProvider : DbConnectionMetadataProvider
    {
        public new OleDbConnection Connection
        {
            get { return (OleDbConnection)base.Connection; }
            set { base.Connection = value; }
        }
    }

    public class MSSQLMetadataProvider : DbConnectionMetadataProvider
    {
        public new SqlConnection Connection
        {
            get { return (SqlConnection)base.Connection; }
            set { base.Connection = value; }
        }
    }
}
