using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Xml.Schema;

namespace lanleRa.PelroTec.QueryBuilder
{
  /// <summary>
  /// This is the base for metadata providers. It tracks the connection state, raises the connect
  /// and disconnect events, and loads field details from schema-only queries. Overrides supply the
  /// actual database access.
  /// </summary>
  [ToolboxItem(false)]
  public class BaseMetadataProvider : Component
  {
    /// <summary>
    /// An event that is raised before the connection is established.
    /// </summary>
    public event EventHandler BeforeConnect;
    /// <summary>
    /// An event that is raised after the connection has been established.
    /// </summary>
    public event EventHandler AfterConnect;
    /// <summary>
    /// An event that is raised before the connection is closed.
    /// </summary>
    public event EventHandler BeforeDisconnect;
    /// <summary>
    /// An event that is raised after the connection has been closed.
    /// </summary>
    public event EventHandler AfterDisconnect;
    /// <summary>
    /// An event that is raised when the component is disposed.
    /// </summary>
    public event EventHandler Destroyed;

    private bool fConnected = false;
    private ArrayList fInternalConnectionObjects = new ArrayList();

    /// <summary>
    /// Raises the Destroyed event and disposes the component.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Destroyed is raised on every Dispose call, whatever the value of disposing, and before the
      // base class disposes.
      if (Destroyed != null)
        Destroyed(this, EventArgs.Empty);

      base.Dispose(disposing);
    }

    /// <summary>
    /// A property that returns whether SQL statements can be executed.
    /// </summary>
    [Browsable(false)]
    public bool CanExecSQL
    {
      get { return GetCanExecSQL(); }
    }

    /// <summary>
    /// This property returns whether objects of a connection have been created.
    /// </summary>
    [Browsable(false)]
    public bool ConnectionObjectsCreated
    {
      get { return GetConnectionObjectsCreated(); }
    }

    /// <summary>
    /// Hidden from designer serialization, so the connection state is never written into generated
    /// form code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool Connected
    {
      get { return IsConnected(); }
      set { SetConnected(value); }
    }

    private void SetConnected(bool value)
    {
      // Connect and Disconnect repeat this check, so setting the current value raises no events.
      if (value != Connected)
      {
        if (value)
          Connect();
        else
          Disconnect();
      }
    }

    /// <summary>
    /// When this returns false, LoadFieldsForQuery returns an empty list and the LoadMetadataFor
    /// methods do nothing.
    /// </summary>
    protected virtual bool GetCanExecSQL()
    {
      return true;
    }

    protected virtual bool IsConnected()
    {
      return fConnected;
    }

    protected virtual void DoConnect()
    {
      fConnected = true;
    }

    protected virtual void DoDisconnect()
    {
      fConnected = false;
    }

    /// <summary>
    /// This hook runs before every connect-and-execute path. The base does nothing, and an override
    /// can throw to stop execution before Connect.
    /// </summary>
    protected virtual void CheckConnectionSet()
    {
    }

    /// <summary>
    /// A protected method that adds an object to the internal connection objects. 
    /// </summary>
    /// <param name="obj">The object that will be added to the internal connection objects</param>
    protected void AddInternalConnectionObject(object obj)
    {
      fInternalConnectionObjects.Add(obj);
    }

    /// <summary>
    /// This method clears the internal connection objects.
    /// </summary>
    protected void ClearInternalConnectionObjects()
    {
      fInternalConnectionObjects.Clear();
    }

    /// <summary>
    /// This method returns whether there are created connection objects.
    /// </summary>
    /// <returns>True if there are connection objects created.</returns>
    protected bool GetConnectionObjectsCreated()
    {
      // True once at least one object has been added through AddInternalConnectionObject.
      return fInternalConnectionObjects.Count > 0;
    }

    public virtual IDataReader PrepareSQLDataset(string sql, bool schemaOnly)
    {
      CheckConnectionSet();

      if (!Connected)
        Connect();

      IDataReader dataSet = null;
      try
      {
        // The reader is returned open, and the caller must close it.
        dataSet = PrepareSQLDatasetInternal(sql, schemaOnly);
      }

      catch (Exception E)
      {
        throw E;
      }

      return dataSet;
    }

    protected virtual IDataReader PrepareSQLDatasetInternal(string sql, bool schemaOnly)
    {
      return null;
    }

    protected virtual void ExecSQLInternal(string sql)
    {
      IDataReader ds = null;

      try
      {
        // The base PrepareSQLDatasetInternal returns null, and calling Read on null throws.
        // ExecSQLNoResult reports that as an AstException, so subclasses must override it to
        // execute anything. Only the first row is read, and the reader is always closed.
        ds = PrepareSQLDatasetInternal(sql, false);
        ds.Read();
      }

      finally
      {
        if ((ds != null) && (!ds.IsClosed))
          ds.Close();
      }
    }

    /// <summary>
    /// This method executes the specified SQL statement, connecting first if needed.
    /// </summary>
    /// <param name="sq">It's the statement to be executed.</param>
    /// <returns>A reader over the query's result.</returns>
    public IDataReader ExecSQL(string sq, bool schemaOnly)
    {
      CheckConnectionSet();
      if (!Connected)
        Connect();

      IDataReader ds = null;
      try
      {
        // The reader is returned open, and the caller owns closing it.
        ds = PrepareSQLDatasetInternal(sq, schemaOnly);
      }
      catch (Exception E)
      {
        throw E;
      }

      return ds;
    }

    /// <summary>
    /// This method executes the specified SQL statement, connecting first if needed.
    /// </summary>
    /// <param name="sql">It's the statement to be executed.</param>
    public void ExecSQLNoResult(string sql)
    {
      CheckConnectionSet();
      if (!Connected)
        Connect();

      try
      {
        ExecSQLInternal(sql);
      }
      catch (Exception Ex)
      {
        // Every failure, including one from Connect being skipped here, is reported as an
        // AstException that carries the SQL text and the original message.
        throw new AstException(String.Format(Helpers.Localizer.GetString("strErrorExecQuery", Helpers.strErrorExecQuery), sql, Ex.Message));
      }
    }

    /// <summary>
    /// This method must build a database list with no children for each database.
    /// </summary>
    /// <param name="sqlContext">The sqlContext for which to build the database list.</param>
    /// <param name="databaseList">The database list to be updated.</param>
    public virtual void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
    {
      databaseList.Clear();
    }

    /// <summary>
    /// This method must add all metadata objects to the passed container for the specified database.
    /// </summary>
    /// <param name="metadataContainer">The container to load metadata objects into.</param>
    /// <param name="metadataFilter">The metadata filter for the load operation.</param>
    /// <param name="database">The database name to load metadata from. This can be a QualifiedName for ADO.NET Providers.</param>
    public virtual void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
    {
      // The base provider cannot load metadata and always throws. The message names the database
      // only when a non-empty name was passed.
      if ((database != null) && (database.Count > 0))
        throw new AstException(String.Format(Helpers.Localizer.GetString("strMetaProviderCantLoadMetadataForDatabase", Helpers.strMetaProviderCantLoadMetadataForDatabase), database.QualifiedName));
      else
        throw new AstException(Helpers.Localizer.GetString("strMetaProviderCantLoadMetadata", Helpers.strMetaProviderCantLoadMetadata));
    }

    /// <summary>
    /// The list is cleared before loading, so it is empty whenever the query is empty, the provider
    /// cannot execute SQL, or loading fails.
    /// </summary>
    public virtual void LoadFieldsForQuery(BaseSQLContext sqlContext, string query, MetadataFieldList fieldList)
    {
      fieldList.BeginUpdate();
      try
      {
        fieldList.Clear();
        if ((CanExecSQL) && (!String.IsNullOrEmpty(query)))
        {
          try
          {
            IDataReader reader = PrepareSQLDataset(query, true);

            try
            {
              DataTable schema = reader.GetSchemaTable();

              // This nested BeginUpdate is paired with its own EndUpdate. The outer pair still
              // ends the update that began before Clear.
              fieldList.BeginUpdate();
              try
              {
                for (int i = 0; i < schema.Rows.Count; i++)
                {
                  //check whether this is a hidden field
                  if ((schema.Columns.IndexOf("IsHidden") == -1) ||
                   (schema.Rows[i]["IsHidden"] == DBNull.Value) ||
                   (!Convert.ToBoolean(schema.Rows[i]["IsHidden"])))
                    fieldList.AddField(schema.Rows[i]);
                }
                fieldList.Loaded = true;
              }
              finally
              {
                fieldList.EndUpdate();
              }
            }
            finally
            {
              if ((reader != null) && (!reader.IsClosed))
                reader.Close();
            }
          }
          catch
          {
          }
        }
      }
      finally
      {
        fieldList.EndUpdate();
      }
    }

  /// <summary>
  /// This method returns the description of the metadata provider.
  /// </summary>
  /// <returns>A string of the description of the metadata provider.</returns>
  public virtual string GetMetadataProviderDescription()
    {
      // The default description is the runtime type name, so a subclass shows its own class name
      // unless it overrides this method.
      return this.GetType().Name;
    }

    /// <summary>
    /// This method returns a flag indicating whether the object can create an internal connection object.
    /// </summary>
    public virtual bool CanCreateInternalConnection()
    {
      return false;
    }

    /// <summary>
    /// This method creates an internal connection object and binds all meta objects to it.
    /// </summary>
    public virtual void CreateAndBindInternalConnectionObj()
    {
      // The base only clears the list, so ConnectionObjectsCreated is false afterwards unless an
      // override adds objects.
      ClearInternalConnectionObjects();
    }

    /// <summary>
    /// This method creates an userControl to edit database connection info
    /// </summary>
    /// <param name="owner">The component that invokes this method, used to know the caller to initialize dialog with connection info</param>
    /// <returns>A User control, null if editing connection info is not supported</returns>
    public virtual UserControl CreateConnectionEditFrame(System.ComponentModel.Component owner)
    {
      return null;
    }

    public void Connect()
    {
      if (!Connected)
      {
        // The events fire only on an actual state change. If DoConnect throws, BeforeConnect has
        // already fired and AfterConnect does not.
        if (BeforeConnect != null)
          BeforeConnect(this, EventArgs.Empty);

        DoConnect();

        if (AfterConnect != null)
          AfterConnect(this, EventArgs.Empty);
      }
    }

    public void Disconnect()
    {
      // The events fire only on an actual state change. If DoDisconnect throws, AfterDisconnect is
      // not raised.
      if (Connected)
      {
        if (BeforeDisconnect != null)
          BeforeDisconnect(this, EventArgs.Empty);

        DoDisconnect();

        if (AfterDisconnect != null)
          AfterDisconnect(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// This property returns the description of the metadata provider.
    /// </summary>
    [Browsable(false)]
    public string Description
    {
      get { return GetMetadataProviderDescription(); }
    }

    public override string ToString()
    {
      return GetMetadataProviderDescription();
    }

    /// <summary>
    /// This function returns the default database for the connection.
    /// </summary>
    /// <returns>A SQLQualifiedName that contains the name of the default database.</returns>
    public virtual SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
    {
      return null;
    }

    /// <summary>
    /// This method fills the default schema names for the connection.
    /// </summary>
    public virtual void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
    {
      defaultSchemaNames.Clear();
    }

    public virtual void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
    {
    }

    #region Methods to Load MetadataObjects that are not supported by .NET Schema.
    private void CopyPropsFromFieldDefToMetadataField(DataRow fieldDef, MetadataField metadataField)
    {
      metadataField.NameStr = Convert.ToString(fieldDef["ColumnName"]);
      // DataType is read as a type name and resolved without throwing, so an unknown name gives a
      // null Type rather than an exception. ColumnName, DataType and ColumnSize must be present
      // and non-null, because the indexer and Convert.ToInt32 throw otherwise.
      metadataField.FieldType = Helpers.TypeToDbType(Type.GetType(Convert.ToString(fieldDef["DataType"]), false, false));
      metadataField.Size = Convert.ToInt32(fieldDef["ColumnSize"]);
      if ((fieldDef.Table.Columns.IndexOf("NumericPrecision") != -1) &&
        (fieldDef["NumericPrecision"] != System.DBNull.Value))
      { 
        metadataField.Precision = Convert.ToInt32(fieldDef["NumericPrecision"]);
      }
      if ((fieldDef.Table.Columns.IndexOf("AllowDBNull") != -1) &&
        (fieldDef["AllowDBNull"] != System.DBNull.Value))
      {
        // A boolean column converts to 1 or 0, so true gives 1 > 0 and Nullable becomes true. The
        // optional columns below are applied only when present and not DBNull, and otherwise keep
        // the field's current value.
        metadataField.Nullable = Convert.ToInt32(fieldDef["AllowDBNull"]) > 0;
      }
      if ((fieldDef.Table.Columns.IndexOf("IsReadOnly") != -1) &&
        (fieldDef["IsReadOnly"] != System.DBNull.Value))
      {
        metadataField.ReadOnly = Convert.ToInt32(fieldDef["IsReadOnly"]) > 0;
      }
      if ((fieldDef.Table.Columns.IndexOf("IsKey") != -1) &&
        (fieldDef["IsKey"] != System.DBNull.Value))
      {
        metadataField.PrimaryKey = Convert.ToBoolean(fieldDef["IsKey"]);
      }
    }

    public virtual void LoadFieldsForObjectFromDriver(BaseSQLContext sqlContext, MetadataObject metadataObject)
    {
      IDataReader ds = null;
      MetadataField metadataField;
      string sq;
      bool fisLoadFieldsOneByOne;

      // An empty argument asks for a query over all fields. A null or empty query, or any failure
      // while reading the schema, switches to loading fields one at a time.
      sq = metadataObject.GetQueryToLoadFields("");
      if (!string.IsNullOrEmpty(sq))
      {
        fisLoadFieldsOneByOne = false;
        try
        {
          int i;
          ds = sqlContext.MetadataProvider.ExecSQL(sq, true);
          DataTable schema = ds.GetSchemaTable();
          for (i = 0; i < schema.Rows.Count; i++)
          { //check whether this is a hidden field
            // A row counts as visible when the schema has no IsHidden column or its value is
            // DBNull. Existing fields are matched by name and updated, and unmatched columns are
            // added.
            if ((schema.Columns.IndexOf("IsHidden") == -1) ||
              (schema.Rows[i]["IsHidden"] == DBNull.Value) ||
              (!Convert.ToBoolean(schema.Rows[i]["IsHidden"])))
            {
              int fieldIndex = metadataObject.Fields.FindFieldByName(Convert.ToString(schema.Rows[i]["ColumnName"]));
              if (fieldIndex != -1)
              {
                metadataField = metadataObject.Fields[fieldIndex];
                CopyPropsFromFieldDefToMetadataField(schema.Rows[i], metadataField);
              }
              else
              {
                metadataField = metadataObject.Fields.Add();
                CopyPropsFromFieldDefToMetadataField(schema.Rows[i], metadataField);
              }
            }
          }
          // Loaded is set only when every schema row was copied. An exception partway through
          // leaves the earlier fields updated but Loaded unchanged.
          metadataObject.Fields.Loaded = true;
        }
        catch
        {
          fisLoadFieldsOneByOne = true;
        }
        finally
        {
          if ((ds != null) && (!ds.IsClosed))
            ds.Close();
        }
      }
      else
        fisLoadFieldsOneByOne = true;

      // This fallback runs only when the field list was already loaded and non-empty, because it
      // queries each known field by name. A field whose query fails is skipped, and Loaded is set
      // as soon as any one field query succeeds.
      if (fisLoadFieldsOneByOne && (metadataObject.Fields.Loaded) && (metadataObject.Fields.Count > 0))
      {
        for (int j = 0; j < metadataObject.Fields.Count; j++)
        {
          MetadataField field = metadataObject.Fields[j];
          sq = metadataObject.GetQueryToLoadFields(field.Name.QualifiedNameForServer);
          if (!string.IsNullOrEmpty(sq))
          {
            try
            {
              ds = sqlContext.MetadataProvider.ExecSQL(sq, true);
              DataTable schema = ds.GetSchemaTable();
              if (schema.Rows.Count > 0)
                CopyPropsFromFieldDefToMetadataField(schema.Rows[0], field);
              metadataObject.Fields.Loaded = true;            
            }
            catch
            {
            }
            finally
            {
              if ((ds != null) && (!ds.IsClosed))
                ds.Close();
            }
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
        // Parameters and fields load inside one update, with parameters first. EndUpdate runs even
        // if either load throws.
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

    #endregion //Methods to Load MetadataObjects that are not supported by .NET Schema.
  }

  /// <summary>
  /// This class provides the Syntax for Informix Databases.
  /// </summary>
  [ToolboxBitmap(typeof(InformixSyntaxProvider))]
  [ToolboxItem(true)]
  public class InformixSyntaxProvider : BaseSyntaxProvider
  {
    private InformixVersion fServerVersion;

    /// <summary>
    /// This property returns/sets the Informix server version.
    /// </summary>
    public InformixVersion ServerVersion
    {
      get { return fServerVersion; }
      set { SetServerVersion(value); }
    }

    /// <summary>
    /// Instance Constructor for <see cref="InformixSyntaxProvider"/> class.
    /// </summary>
    public InformixSyntaxProvider() :
      base()
    {
      // DS10 is the default version for a new provider.
      fServerVersion = InformixVersion.DS10;
      
      RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(InformixSQLSubQuerySelectExpressionExtender));
      RegisterExtender(typeof(SQLSelectStatement), typeof(InformixSQLSelectStatementExtender));
    }

    /// <summary>
    /// Clone the current object
    /// </summary>
    /// <returns>A new object that is a copy of the current instance.</returns>
    public override BaseSyntaxProvider Clone()
    {
      InformixSyntaxProvider result = (InformixSyntaxProvider)base.Clone();

      // The version is copied explicitly so the clone keeps the same server version.
      result.fServerVersion = ServerVersion;

      return result;
    }

    internal override Type GetScannerClass()
    {
      return typeof(InformixScanner);
    }

    internal override Type GetParserClass()
    {
      return typeof(InformixParser);
    }

    /// <summary>
    /// This method returns the description of the specified syntaxProvider.
    /// </summary>
    /// <returns>A string of the description of the syntax provider.</returns>
    public override string GetSyntaxProviderDescription()
    {
      return "IBM Informix";
    }

    private void SetServerVersion(InformixVersion value)
    {
      // Notifications are sent only when the version actually changes.
      if (fServerVersion != value)
      {
        fServerVersion = value;
        SendNotifications();
      }
    }

    internal override void SetParserParams(BaseParser parser)
    {
      base.SetParserParams(parser);
    }

    /// <summary>
    /// Count is the only aggregate accepted with a star argument.
    /// </summary>
    public override void GetStarAggregateNames(SQLQualifiedNameList names)
    {
      names.Clear();
      names.AddIdentifier("Count", false);
    }

    public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
    {
      // The list stays empty because every one-parameter aggregate is listed in
      // GetPrefixed1ParamAggregateNames, Count included.
      names.Clear();
    }

    public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
    {
      names.Clear();
      names.AddIdentifier("Avg", false);
      names.AddIdentifier("Count", false);
      names.AddIdentifier("Max", false);
      names.AddIdentifier("Min", false);
      names.AddIdentifier("Sum", false);

      names.AddIdentifier("Range", false);
      names.AddIdentifier("StdEv", false);
      names.AddIdentifier("Variance", false);
    }

    public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
    {
      // The base list is kept and these names are appended, with no Clear.
      base.GetBuiltinFunctionNames(names);

      //Mathematical functions
      names.AddBuiltin("Abs");
      names.AddBuiltin("Ceil");
      names.AddBuiltin("Floor");
      names.AddBuiltin("Mod");
      names.AddBuiltin("Pow");
      names.AddBuiltin("Power");
      names.AddBuiltin("Root");
      names.AddBuiltin("Round");
      names.AddBuiltin("Trunc");
      names.AddBuiltin("SqRt");
      names.AddBuiltin("Exp");
      names.AddBuiltin("LogN");
      names.AddBuiltin("Log10");
      names.AddBuiltin("Cos");
      names.AddBuiltin("Sin");
      names.AddBuiltin("Tan");
      names.AddBuiltin("ASin");
      names.AddBuiltin("ACos");
      names.AddBuiltin("ATan");
      names.AddBuiltin("ATan2");
      names.AddBuiltin("Cardinality");

      //Miscellaneous Functions
      names.AddBuiltin("DBInfo");
      names.AddBuiltin("Encrypt_AES");
      names.AddBuiltin("Encrypt_TDES");
      names.AddBuiltin("Decrypt_Char");
      names.AddBuiltin("Decrypt_Binary");
      names.AddBuiltin("GetHint");
      names.AddBuiltin("Hex");
      names.AddBuiltin("Length");
      names.AddBuiltin("Char_Length");
      names.AddBuiltin("Character_Length");
      names.AddBuiltin("Octet_Length");
      names.AddBuiltin("SecLabel_To_Char");
      names.AddBuiltin("SecLabel_By_Comp");
      names.AddBuiltin("SecLabel_By_Name");

      //Large Object external storage Functions
      names.AddBuiltin("FileToBlob");
      names.AddBuiltin("FileToClob");
      names.AddBuiltin("LoToFile");
      names.AddBuiltin("LoCopy");

      //Date and Time Functions
      names.AddBuiltin("Date");
      names.AddBuiltin("Day");
      names.AddBuiltin("Month");
      names.AddBuiltin("WeekDay");
      names.AddBuiltin("Year");
      names.AddBuiltin("Last_Day");
      names.AddBuiltin("Extend");
      names.AddBuiltin("MDY");
      names.AddBuiltin("Add_Months");
      names.AddBuiltin("Months_Between");
      names.AddBuiltin("Next_Day");
      
      //Character-string Functions
      names.AddBuiltin("To_Char");
      names.AddBuiltin("To_Date");
      names.AddBuiltin("To_Number");
      names.AddBuiltin("ASCII");
      names.AddBuiltin("Trim");
      names.AddBuiltin("LTrim");
      names.AddBuiltin("RTrim");
      names.AddBuiltin("SubString");
      names.AddBuiltin("SubStr");
      names.AddBuiltin("Replace");
      names.AddBuiltin("LPad");
      names.AddBuiltin("RPad");
      names.AddBuiltin("Upper");
      names.AddBuiltin("Lower");
      names.AddBuiltin("InitCap");
      names.AddBuiltin("Format_Units");
      names.AddBuiltin("Ifx_Allow_NewLine");
    }

    public override bool IsSupportSchemas()
    {
      return true;
    }

    /// <summary>
    /// Both kinds of derived table are reported as unsupported for this dialect.
    /// </summary>
    public override bool IsSupportDerivedTables()
    {
      return false;
    }

    public override bool IsSupportSubQueryDerivedTables()
    {
      return false;
    }

    public override Type GetEditPropsFormClass(object forObj)
    {
      // Link is tested before DataSource, and any other object gets the base form class.
      if (forObj is Link)
        return typeof(LinkPropertiesForm);
      else if (forObj is DataSource)
        return typeof(DataSourcePropertiesForm);
      return base.GetEditPropsFormClass(forObj);
    }

    public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
    {
      SyntaxSupportsConectedServer result = LoadMetadataHelpers.IsConnectedServerIsInformix(metadataProvider);
      // The base answer is used only when the Informix check cannot decide.
      if (result == SyntaxSupportsConectedServer.Unknown)
        result = base.IsSupportConectedServer(metadataProvider);
      return result;
    }

    public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
    {
      // When the Informix helper returns false, the base provider is used, and it always throws.
      if (!LoadMetadataHelpers.LoadMetadataObjectsInformix(sqlContext, metadataContainer, metadataFilter, database))
        base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
    }

    public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
    {
      // When the Informix helper returns false, the base provider is used, and it loads no
      // relations.
      if (!LoadMetadataHelpers.LoadMetadataRelationsInformix(sqlContext, metadataContainer, metadataFilter, database))
        base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
    }
  }
}
