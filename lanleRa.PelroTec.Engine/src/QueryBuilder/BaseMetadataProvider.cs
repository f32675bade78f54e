/*
 * Defines the base component that a database-specific provider extends to connect, run SQL and
 * fill the query builder's metadata objects. Connection state changes go through Connect and
 * Disconnect, which raise the before and after events around the virtual DoConnect and
 * DoDisconnect. Every SQL entry point first calls CheckConnectionSet and then opens the connection
 * on demand. All SQL runs through the virtual PrepareSQLDatasetInternal, which returns null here,
 * so a provider must override it for any query to work. Field loading reads a reader's schema
 * table, skips hidden columns and copies the column details onto metadata fields.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Keeps the component out of the designer toolbox; only subclasses are meant to be used.
	/// </summary>
	[ToolboxItem(false)]
  	public class BaseMetadataProvider : Component 
 	{
		#region Events 

        /// <summary>
        /// The connect and disconnect events fire only on a real state change, because Connect and
        /// Disconnect check Connected first; Destroyed fires from Dispose.
        /// </summary>
        public event EventHandler BeforeConnect;
        public event EventHandler AfterConnect;
        public event EventHandler BeforeDisconnect;
        public event EventHandler AfterDisconnect;
        public event EventHandler Destroyed;

		#endregion

        /// <summary>
        /// Connection flag used only by the default IsConnected, DoConnect and DoDisconnect; a
        /// provider that overrides IsConnected can ignore it.
        /// </summary>
        bool _connected;
        /// <summary>
        /// Objects a provider registers while building an internal connection; only their count is
        /// read, through ConnectionObjectsCreated.
        /// </summary>
        ArrayList fInternalConnectionObjects = new ArrayList();

        [Browsable(false)]
        public bool CanExecSQL { get { return GetCanExecSQL(); } }

        [Browsable(false)]
        public bool ConnectionObjectsCreated
        {
            get { return GetConnectionObjectsCreated(); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Connected
        {
            // Goes through the virtual IsConnected, so a provider can report the state of its real
            // connection.
            get { return IsConnected(); }
            // Opens or closes only when the new value differs from the current state.
            set { SetConnected(value); }
        }

        [Browsable(false)]
        public string Description { get { return GetMetadataProviderDescription(); } }

        [Browsable(false)]
        public virtual IDbConnection Connection
        {
            get { return null; }
            set { value = null; }
        }

        protected override void Dispose(bool disposing)
        {
            // Raised before base disposal, whether disposing is true or false.
            if (Destroyed != null) Destroyed(this, EventArgs.Empty);
            base.Dispose(disposing);
        }

        private void SetConnected(bool value)
        {
            // Compares against Connected rather than the field, so an override of IsConnected is
            // respected.
            if (value != Connected)
            {
                if (value) Connect();
                else Disconnect();
            }
        }

        protected virtual bool GetCanExecSQL()
        {
            return true;
        }

        protected virtual bool IsConnected()
        {
            return _connected;
        }

        protected virtual void DoConnect()
        {
            _connected = true;
        }

        protected virtual void DoDisconnect()
        {
            _connected = false;
        }

        /// <summary>
        /// Hook called before every SQL call; a provider can check here that its connection is
        /// configured and throw if it is not.
        /// </summary>
        protected virtual void CheckConnectionSet() { }

        protected void AddInternalConnectionObject(Object obj)
        {
            fInternalConnectionObjects.Add(obj);
        }

        protected void ClearInternalConnectionObjects()
        {
            fInternalConnectionObjects.Clear();
        }

        protected bool GetConnectionObjectsCreated()
        {
            return fInternalConnectionObjects.Count > 0;
        }

        /// <summary>
        /// Returns an open reader that the caller owns and must close; schemaOnly is passed
        /// straight to the provider.
        /// </summary>
        public virtual IDataReader PrepareSQLDataset(string sql, bool schemaOnly)
        {
            CheckConnectionSet();
            // Opens the connection on demand, so callers need not call Connect first.
            if (!Connected) Connect();
            IDataReader result = null;
            try
            {
                result = PrepareSQLDatasetInternal(sql, schemaOnly);
            }
            catch (Exception E)
            {
                throw E;
            }
            return result;
        }

        /// <summary>
        /// Returns null here; every SQL path in this class goes through this method, so providers
        /// must override it.
        /// </summary>
        protected virtual IDataReader PrepareSQLDatasetInternal(string sql, bool schemaOnly)
        {
            return null;
        }

        protected virtual void ExecSQLInternal(string sql)
        {
            IDataReader dr = null;
            try
            {
                dr = PrepareSQLDatasetInternal(sql, false);
                // Read is called once so that the statement runs through the reader; the rows are
                // ignored, and finally closes the reader even when Read throws.
                dr.Read();
            }
            finally
            {
                if (dr != null && !dr.IsClosed) dr.Close();
            }
        }

        /// <summary>
        /// Same steps as PrepareSQLDataset, but not virtual, so overriding PrepareSQLDataset does
        /// not change it; LoadFieldsForObjectFromDriver uses this one.
        /// </summary>
        public IDataReader ExecSQL(string sq, bool schemaOnly)
        {
            CheckConnectionSet();
            if (!Connected) Connect();
            IDataReader result = null;
            try
            {
                result = PrepareSQLDatasetInternal(sq, schemaOnly);
            }
            catch (Exception E)
            {
                throw E;
            }
            return result;
        }

        /// <exception cref="AstException">Thrown when executing the query fails.</exception>
        public void ExecSQLNoResult(string sql)
        {
            CheckConnectionSet();
            if (!Connected) Connect();
            try
            {
                ExecSQLInternal(sql);
            }
            catch (Exception E)
            {
                // Wraps only failures from running the statement, because Connect is called
                // outside the try; the message combines the localized text with the SQL and the
                // original error message.
                throw new AstException(String.Format(Helpers.Localizer.GetString("strErrorExecQuery", Helpers.strErrorExecQuery), sql, E.Message));
            }
        }

		/// <summary>
		/// The base provider reports no databases: it clears the list and never fills it.
		/// </summary>
		public virtual void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            databaseList.Clear();
        }

		/// <summary>
		/// Always throws, so a provider that can list tables, views and other objects must override
		/// this; the message names the database when a non-empty one is given.
		/// </summary>
		public virtual void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (database != null && database.Count > 0)
                throw new AstException(String.Format(Helpers.Localizer.GetString("strMetaProviderCantLoadMetadataForDatabase", Helpers.strMetaProviderCantLoadMetadataForDatabase), database.QualifiedName));
            else throw new AstException(Helpers.Localizer.GetString("strMetaProviderCantLoadMetadata", Helpers.strMetaProviderCantLoadMetadata));
        }

		/// <summary>
		/// Fills fieldList with the result columns of query by running it schema-only. The list is
		/// cleared first. If SQL can't run, the query is empty or anything throws, the list ends up
		/// empty and Loaded stays unset. Errors are swallowed, and the outer finally still ends the
		/// update.
		/// </summary>
		public virtual void LoadFieldsForQuery(BaseSQLContext sqlContext, String query, MetadataFieldList fieldList)
        {
            fieldList.BeginUpdate();
            try
            {
                fieldList.Clear();
                if (CanExecSQL && !String.IsNullOrEmpty(query))
                {
                    try
                    {
                        IDataReader dr = PrepareSQLDataset(query, true);
                        try
                        {
                            DataTable schemaTable = dr.GetSchemaTable();
                            // Nested inside the outer BeginUpdate; each call has its own
                            // EndUpdate, so the counts stay balanced.
                            fieldList.BeginUpdate();
                            try
                            {
                                // A row is added unless the schema table has an IsHidden column
                                // whose value is non-null and true: a missing column or DBNull
                                // adds the row, and true skips it.
                                for (int i = 0; i < schemaTable.Rows.Count; i++)
                                    if (schemaTable.Columns.IndexOf("IsHidden") == -1 || schemaTable.Rows[i]["IsHidden"] == DBNull.Value ||
                                      !Convert.ToBoolean(schemaTable.Rows[i]["IsHidden"])) fieldList.AddField(schemaTable.Rows[i]);
                                fieldList.Loaded = true;
                            }
                            finally { fieldList.EndUpdate(); }
                        }
                        finally
                        {
                            if (dr != null && !dr.IsClosed) dr.Close();
                        }
                    }
                    catch { return; }
                }
            }
            finally { fieldList.EndUpdate(); }
        }

        /// <summary>
        /// Defaults to the runtime class name, so each subclass shows its own type name unless it
        /// overrides this; ToString returns the same value.
        /// </summary>
        public virtual string GetMetadataProviderDescription()
        {
            return GetType().Name;
        }

        public virtual bool CanCreateInternalConnection()
        {
            return false;
        }

        /// <summary>
        /// The base version only drops the objects registered earlier; an override adds new ones
        /// with AddInternalConnectionObject.
        /// </summary>
        public virtual void CreateAndBindInternalConnectionObj()
        {
            ClearInternalConnectionObjects();
        }

		public virtual UserControl CreateConnectionEditFrame(Component owner)
        {
            return null;
        }

		/// <summary>
		/// Does nothing when already connected, so the events fire once per real connect.
		/// </summary>
		public void Connect()
        {
            if (!Connected)
            {
                if (BeforeConnect != null) BeforeConnect(this, EventArgs.Empty);
                DoConnect();
                if (AfterConnect != null) AfterConnect(this, EventArgs.Empty);
            }
        }

        public void Disconnect()
        {
            if (Connected)
            {
                if (BeforeDisconnect != null) BeforeDisconnect(this, EventArgs.Empty);
                DoDisconnect();
                if (AfterDisconnect != null) AfterDisconnect(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return GetMetadataProviderDescription();
        }

		public virtual SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            return null;
        }

		public virtual void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            defaultSchemaNames.Clear();
        }

		public virtual void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
        }

		/// <summary>
		/// Copies one schema-table row onto a field. The name is wrapped in the syntax provider's
		/// quote strings: ColumnName Price with QuoteBegin "[" and QuoteEnd "]" gives [Price].
		/// ColumnName, DataType and ColumnSize are read unconditionally. The other columns are
		/// applied only when they exist and are non-null, so missing ones leave the field's current
		/// values unchanged.
		/// </summary>
		private void CopyPropsFromFieldDefToMetadataField(DataRow fieldDef, MetadataField metadataField)
        {
            metadataField.NameStr = metadataField.SQLContext.SyntaxProvider.QuoteBegin +
                                    Convert.ToString(fieldDef["ColumnName"]) +
                                    metadataField.SQLContext.SyntaxProvider.QuoteEnd;
            // Type.GetType is called with throwOnError false, so an unknown type name gives null,
            // which is then passed to TypeToDbType.
            metadataField.FieldType = Helpers.TypeToDbType(Type.GetType(Convert.ToString(fieldDef["DataType"]), false, false));
            metadataField.Size = Convert.ToInt32(fieldDef["ColumnSize"]);
            if (fieldDef.Table.Columns.IndexOf("NumericPrecision") != -1 && fieldDef["NumericPrecision"] != DBNull.Value)
                metadataField.Precision = Convert.ToInt32(fieldDef["NumericPrecision"]);
            if (fieldDef.Table.Columns.IndexOf("NumericScale") != -1 && fieldDef["NumericScale"] != DBNull.Value)
                metadataField.Scale = Convert.ToInt32(fieldDef["NumericScale"]);
            // AllowDBNull and IsReadOnly are converted through an integer, so a boolean true
            // becomes 1 and sets the flag.
            if (fieldDef.Table.Columns.IndexOf("AllowDBNull") != -1 && fieldDef["AllowDBNull"] != DBNull.Value)
                metadataField.Nullable = Convert.ToInt32(fieldDef["AllowDBNull"]) > 0;
            if (fieldDef.Table.Columns.IndexOf("IsReadOnly") != -1 && fieldDef["IsReadOnly"] != DBNull.Value)
                metadataField.ReadOnly = Convert.ToInt32(fieldDef["IsReadOnly"]) > 0;
            if (fieldDef.Table.Columns.IndexOf("IsKey") != -1 && fieldDef["IsKey"] != DBNull.Value)
                metadataField.PrimaryKey = Convert.ToBoolean(fieldDef["IsKey"]);
        }

		/// <summary>
		/// Loads fields in two passes. The first pass runs the object's query for all fields
		/// schema-only and merges each visible column into the field list by quoted name: existing
		/// fields are updated and new ones are appended. If that query is empty or throws, and the
		/// list was already loaded with fields, each field is then queried on its own and its first
		/// schema row copied. Errors in that second pass are skipped field by field.
		/// </summary>
		public virtual void LoadFieldsForObjectFromDriver(BaseSQLContext sqlContext, MetadataObject metadataObject)
        {
            IDataReader dr = null;
            string sql = metadataObject.GetQueryToLoadFields("");
            MetadataField metadataField;
            bool failed;
            if (!String.IsNullOrEmpty(sql))
            {
                failed = false;
                try
                {
                    dr = sqlContext.MetadataProvider.ExecSQL(sql, true);
                    DataTable schemaTable = dr.GetSchemaTable();
                    for (int i = 0; i < schemaTable.Rows.Count; i++)

                        if (schemaTable.Columns.IndexOf("IsHidden") == -1 || schemaTable.Rows[i]["IsHidden"]==DBNull.Value ||
                            !Convert.ToBoolean(schemaTable.Rows[i]["IsHidden"]))
                        {
                            // Quoted the same way as in CopyPropsFromFieldDefToMetadataField, so
                            // the lookup compares names in the same form.
                            string fieldName = sqlContext.SyntaxProvider.QuoteBegin +
                                               Convert.ToString(schemaTable.Rows[i]["ColumnName"]) +
                                               sqlContext.SyntaxProvider.QuoteEnd;

                            int fieldIndex = metadataObject.Fields.FindFieldByName(fieldName);
                            if (fieldIndex != -1)
                            {
                                metadataField = metadataObject.Fields[fieldIndex];
                                CopyPropsFromFieldDefToMetadataField(schemaTable.Rows[i], metadataField);
                            }
                            else
                            {
                                metadataField = metadataObject.Fields.Add();
                                CopyPropsFromFieldDefToMetadataField(schemaTable.Rows[i], metadataField);
                            }
                        }

                    // Set only when the whole first pass finished without an exception.
                    metadataObject.Fields.Loaded = true;
                }
                catch
                {
                    failed = true;
                }
                finally
                {
                    if (dr != null && !dr.IsClosed) dr.Close();
                }
            }
            else failed = true;

            // The fallback runs only for an object whose fields were already known; for example, 3
            // loaded fields give 3 single-field queries, while an unloaded or empty list is left
            // as it is.
            if (failed && metadataObject.Fields.Loaded && metadataObject.Fields.Count > 0)
                for (int i = 0; i < metadataObject.Fields.Count; i++)
                {
                    metadataField = metadataObject.Fields[i];
                    // Passes the field's server-qualified name; if this returns an empty query,
                    // that field is skipped.
                    sql = metadataObject.GetQueryToLoadFields(metadataField.Name.QualifiedNameForServer);
                    if (!String.IsNullOrEmpty(sql))
                    {
                        try
                        {
                            dr = sqlContext.MetadataProvider.ExecSQL(sql, true);
                            DataTable schemaTable = dr.GetSchemaTable();
                            if (schemaTable.Rows.Count > 0)
                                CopyPropsFromFieldDefToMetadataField(schemaTable.Rows[0], metadataField);
                            metadataObject.Fields.Loaded = true;
                        }
                        catch { }
                        finally
                        {
                            if (dr != null && !dr.IsClosed) dr.Close();
                        }
                    }
                }
        }

		public virtual void LoadFieldsForTableFromDriver(BaseSQLContext sqlContext, MetadataTable metadataTable)
        {
            LoadFieldsForObjectFromDriver(sqlContext, metadataTable);
        }

		public virtual void LoadFieldsForViewFromDriver(BaseSQLContext sqlContext, MetadataView metadataView)
        {
            LoadFieldsForObjectFromDriver(sqlContext, metadataView);
        }

		public virtual void LoadFieldsForProcedureFromDriver(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
        {
            LoadFieldsForObjectFromDriver(sqlContext, metadataProcedure);
        }

		public virtual void LoadFieldsForSynonymFromDriver(BaseSQLContext sqlContext, MetadataSynonym metadataSynonym)
        {
            LoadFieldsForObjectFromDriver(sqlContext, metadataSynonym);
        }

		public virtual void LoadParamsForProcedureFromDriver(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
        {
        }

		public virtual void LoadMetadataForTable(BaseSQLContext sqlContext, MetadataTable metadataTable)
        {
            // Field loading is skipped entirely when the provider cannot run SQL.
            if (CanExecSQL)
                LoadFieldsForTableFromDriver(sqlContext, metadataTable);
        }

		public virtual void LoadMetadataForView(BaseSQLContext sqlContext, MetadataView metadataView)
        {
            if (CanExecSQL)
                LoadFieldsForViewFromDriver(sqlContext, metadataView);
        }

		public virtual void LoadMetadataForProcedure(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
        {
            if (CanExecSQL)
            {
                // Parameters load before fields inside one BeginUpdate/EndUpdate pair, and
                // EndUpdate runs even if loading throws.
                metadataProcedure.BeginUpdate();
                try
                {
                    LoadParamsForProcedureFromDriver(sqlContext, metadataProcedure);
                    LoadFieldsForProcedureFromDriver(sqlContext, metadataProcedure);
                }
                finally
                {
                    metadataProcedure.EndUpdate();
                }
            }
        }

		public virtual void LoadMetadataForSynonym(BaseSQLContext sqlContext, MetadataSynonym metadataSynonym)
        {
            if (CanExecSQL)
                LoadFieldsForSynonymFromDriver(sqlContext, metadataSynonym);
        }

		public virtual void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, string fromDatabase)
        {
            // Parses the name, quoting it if needed, and delegates to the overload that a provider
            // overrides; the base overload only clears the list.
            SQLQualifiedName fromDatabaseNameQualified = sqlContext.ParseQualifiedNameQuoteIfNeed(fromDatabase);
            GetSchemaList(sqlContext, schemaList, fromDatabaseNameQualified);
        }

		public virtual void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase)
        {
            schemaList.Clear();
        }
    }
}
