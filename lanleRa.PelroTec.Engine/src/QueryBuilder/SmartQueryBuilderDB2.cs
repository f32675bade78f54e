/*
 * Adds IBM DB2 support to the query builder. DB2SyntaxProvider lists DB2's set operators and
 * aggregates and builds probe and catalog queries. It hands metadata loading to DB2 helpers and
 * falls back to the base provider whenever a helper reports it could not do the work. Its
 * constructor registers extenders that attach to generic AST nodes, so DB2-only clauses such as
 * Fetch First, For Update, Optimize For, isolation, Lateral and TABLE() can hang off the shared
 * tree. Each extender lists its extra fields by name in GetASTFields and writes them around, or in
 * place of, the base node's SQL in BuildSQLForNode. The default database name is loaded once and
 * cached until it is reset or disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace lanleRa.PelroTec.Engine.QueryBuilder {
#region DB2SyntaxProvider 

  /// <summary>
  /// Provides SQL Syntax for the IBM DB2 database.
  /// </summary>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(DB2SyntaxProvider), "Syntax.DB2SyntaxProvider.bmp")]
  public class DB2SyntaxProvider: BaseSyntaxProvider
  {
    /// <summary>
    /// Cache filled by GetDefaultDatabaseName on first use; this provider disposes it both in
    /// Dispose and in ResetCachedDefaultDatabaseName.
    /// </summary>
    private SQLQualifiedName _defaultDatabaseName;

    public DB2SyntaxProvider(): base() {
      // Each call ties a generic AST node type to the DB2 extender class that adds fields to it
      // and takes part in writing its SQL; without these registrations the extenders below are
      // never attached to any node.
      RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(DB2SubQuerySelectExpressionExtender));
      RegisterExtender(typeof(SQLSelectStatement), typeof(DB2SQLSelectStatementExtender));
      RegisterExtender(typeof(SQLFromObject), typeof(DB2SQLFromObjectExtender));
      RegisterExtender(typeof(SQLFromQuery), typeof(DB2SQLFromQueryExtender));
      RegisterExtender(typeof(SQLFromFunction), typeof(DB2SQLFromFunctionExtender));
    }

    protected override void Dispose(Boolean disposing) {
      // The cached name is released and set to null before the base disposal, so nothing later
      // sees a disposed object through the field.
      if (_defaultDatabaseName != null) {
        _defaultDatabaseName.Dispose();
        _defaultDatabaseName = null;
      }
      base.Dispose(disposing);
    }

    internal override Type GetScannerClass() {
      return typeof(DB2Scanner);
    }

    internal override Type GetParserClass() {
      return typeof(DB2Parser);
    }





    public override string GetSyntaxProviderDescription() {
      return "IBM DB2";
    }


    // полезные списки литералов и т.п.....................

    public override void GetUnionOperatorList(IList sl) {
      // Keeps whatever the base list adds and appends DB2's Except and Intersect forms, each with
      // and without All.
      base.GetUnionOperatorList(sl);
      sl.Add("Except");
      sl.Add("Except All");
      sl.Add("Intersect");
      sl.Add("Intersect All");
    }

    public override void GetStarAggregateNames(SQLQualifiedNameList names) {
      // Replaces the list: only Count and Count_Big accept a star argument, as in Count_Big(*).
      names.Clear();
      names.AddIdentifier("Count", false);
      names.AddIdentifier("Count_Big", false);
    }

    public override void Get1ParamAggregateNames(SQLQualifiedNameList names) {
      // Cleared so no aggregate is offered in the plain one-parameter form; DB2's aggregates are
      // listed by GetPrefixed1ParamAggregateNames.
      names.Clear();
    }

    public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names) {
      // The full set of one-parameter aggregates for DB2; Count and Count_Big appear here as well
      // as in the star list.
      names.Clear();
      names.AddIdentifier("Avg", false);
      names.AddIdentifier("Count", false);
      names.AddIdentifier("Count_Big", false);
      names.AddIdentifier("Grouping", false);
      names.AddIdentifier("Max", false);
      names.AddIdentifier("Min", false);
      names.AddIdentifier("StdDev", false);
      names.AddIdentifier("Sum", false);
      names.AddIdentifier("Var", false);
      names.AddIdentifier("Variance", false);
    }

    public override bool IsSupportNullOrdering() {
      return true;
    }

    // есть CTE
    public override bool IsSupportCTE() {
      return true;
    }


    public override String GetQueryToLoadFieldsForObject(String fieldName, String objectExpression) {
      String fld;
      // A null or empty field name selects all columns. Because 0<>0 is never true the query
      // returns no rows and only describes the result's columns, and fetch first row only caps it
      // at one row in any case.
      if (String.IsNullOrEmpty(fieldName)) {
        fld = "*";
      } else {
        fld = fieldName;
      }
      // select * from MYTABLE a where 0<>0 fetch first row only
      return "select " + fld + " from " + objectExpression + " a where 0<>0 fetch first row only";
    }

    /// <summary>
    /// Disposes and clears the cache so the next GetDefaultDatabaseName call asks the server again.
    /// </summary>
    internal override void ResetCachedDefaultDatabaseName() {
      if (_defaultDatabaseName != null) {
        _defaultDatabaseName.Dispose();
      }
      _defaultDatabaseName = null;
    }

    public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext  sqlContext) {
      // A cached value is returned without touching sqlContext, so a changed connection keeps the
      // old name until ResetCachedDefaultDatabaseName is called.
      if (_defaultDatabaseName != null) {
        return _defaultDatabaseName;
      }
      _defaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameDB2(sqlContext);
      // When the DB2 helper yields null, the base provider's answer is used. Whichever answer is
      // chosen is cached, and a null from the base leaves the cache empty, so the next call tries
      // again.
      if (_defaultDatabaseName == null) {
        _defaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
      }
      return _defaultDatabaseName;
    }

    public override void GetDefaultSchemaNames(BaseSQLContext  sqlContext, SQLIdentifiersCollection defaultSchemaNames) {
      // The helper returns false when it could not fill the collection, and only then does the
      // base provider's lookup run.
      if (!LoadMetadataHelpers.GetDefaultSchemaNamesDB2(sqlContext, defaultSchemaNames)) {
        base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
      }
    }

    public override Type GetEditPropsFormClass(Object forObj) {
      // Links and data sources get the shared property forms, a UnionSubQuery gets the DB2
      // query-properties form, and anything else goes to the base provider.
      if (forObj is Link) {
        return ControlFactory.GetLinkPropertiesFormType();
      } else if (forObj is DataSource) {
        return ControlFactory.GetDataSourcePropertiesFormType();
      } else if (forObj is UnionSubQuery) {
        return ControlFactory.GetQueryPropertiesDB2FormType();
      }
      return base.GetEditPropsFormClass(forObj);
    }

    public override String CreateWrapperForStoredProc(String storedProcCallExpression) {
      // Wraps a procedure call for use as a FROM source, e.g. MYPROC(1) becomes TABLE(MYPROC(1));
      // DB2SQLFromFunctionExtender writes the same TABLE( ) wrapper for function sources.
      return "TABLE(" + storedProcCallExpression + ")";
    }

    public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
      // Same rule as GetDefaultSchemaNames: the base loader runs only when the DB2 helper returns
      // false.
      if (!LoadMetadataHelpers.LoadMetadataObjectsDB2(sqlContext, metadataContainer, metadataFilter, database)) {
        base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
      }
    }

    public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
      // Relations follow the same helper-then-base fallback.
      if (!LoadMetadataHelpers.LoadMetadataRelationsDB2(sqlContext, metadataContainer, metadataFilter, database)) {
        base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
      }
    }


    public override void LoadFieldsForObjectFromServer(BaseSQLContext  sqlContext, MetadataObject metadataObject) {
      // Without the sysibm.syscolumns catalog nothing is loaded and metadataObject.Fields is left
      // as it was.
      if (sqlContext.IsTableExists("sysibm.syscolumns")) {

        // Names are rendered without quotes and every ' is doubled so they can sit inside the
        // string literals of the catalog query; a null rendering becomes an empty string.
        String table_name = (metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes) ?? "").Replace("'", "''");
        String schema_name = (metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes) ?? "").Replace("'", "''");

        MetadataFieldsFetcherFromQuery fields_loader = new MetadataFieldsFetcherFromQuery(sqlContext);
        // The two branches split columns by type schema, so each column comes from exactly one
        // branch. Columns of types outside SYSIBM get a quoted "schema"."type" name, while
        // built-in SYSIBM types get the bare type name. Both branches alias it coltype so the
        // loader reads one column, rows with HIDDEN='S' are excluded, and the result is ordered by
        // colno.
        fields_loader.Query =
          "select " +
          "  colno, name, '\"' || trim(typeschema) || '\"' || '.' || '\"' || typename || '\"' as coltype, " + 
          "  length, scale, default, nulls, keyseq, identity, " +
          "generated, remarks " +
          "from sysibm.syscolumns " +
          "where tbcreator='" + schema_name + "' and tbname='" + table_name + "' " +
          " and HIDDEN<>'S' and trim(typeschema)<>'SYSIBM' union " +
          "select " +
          "  colno, name, typename as coltype, length, scale, default, nulls, keyseq, identity, " +
          "  generated, remarks " +
          "from sysibm.syscolumns " +
          "where tbcreator='" + schema_name + "' and tbname='" + table_name + "' " +
          " and HIDDEN<>'S' and trim(typeschema)='SYSIBM' order by colno FOR FETCH ONLY";
        // These names must stay in step with the query's output column names and aliases; renaming
        // one side without the other breaks the mapping for that property.
        fields_loader.NameFieldName = "NAME";
        fields_loader.ServerTypeFieldName = "COLTYPE";
        fields_loader.SizeFieldName = "LENGTH";
        fields_loader.ScaleFieldName = "SCALE";
        fields_loader.DefaultValueFieldName = "DEFAULT";
        fields_loader.NullableFieldName = "NULLS";
        // Y is the NULLS value handed to the loader as the nullable marker.
        fields_loader.NullableValue = "Y";
        fields_loader.PrimaryFieldName = "KEYSEQ";
        fields_loader.NonPrimaryValue = null;
        //Always - A; Absent - B; Default - D; Missing - M; None - N
        fields_loader.ReadOnlyFieldName = "GENERATED";
        // Only A is passed as the read-only marker; D and the other GENERATED values are not.
        fields_loader.ReadOnlyValue = "A";
        fields_loader.LongDescriptionFieldName = "REMARKS";
        fields_loader.LoadFields(metadataObject.Fields);
      }
    }

    public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider) {
      // An Unknown answer from the DB2 helper defers to the base provider; any definite answer is
      // returned as is.
      SyntaxSupportsConectedServer suppoetedServer = LoadMetadataHelpers.IsConnectedServerIsDB2(metadataProvider);
      if (suppoetedServer == SyntaxSupportsConectedServer.Unknown) {
        suppoetedServer = base.IsSupportConectedServer(metadataProvider);
      }
      return suppoetedServer;
    }

    public override Boolean IsFixedSizeType(String type) {
      // Returns false only for the character types listed, compared case-insensitively, and true
      // for every other name, including a null type. For example, VARCHAR gives false and INTEGER
      // gives true.
      return string.Compare(type, "char", true) != 0 &&
        string.Compare(type, "character", true) != 0 &&
        string.Compare(type, "varchar", true) != 0 &&
        string.Compare(type, "graphic", true) != 0 &&
        string.Compare(type, "vargraphic", true) != 0;
    }

    public override void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase) {
      // Same helper-then-base fallback as the other metadata calls.
      if (!LoadMetadataHelpers.GetSchemaListDB2(sqlContext, schemaList, fromDatabase)) {
        base.GetSchemaList(sqlContext, schemaList, fromDatabase);
      }
    }
  }

#endregion

#region DB2 Extensions 

  //----------------------------------------------------------
  // AST DB2 Extensions
  //----------------------------------------------------------

  // Fetch First clause
  //-------------------
  public class SQLFetchFirst: AstNode {
    /// <summary>
    /// Row count written after Fetch First; null means the count is omitted.
    /// </summary>
    public AstTokenNumber Count;

    public SQLFetchFirst(BaseSQLContext sqlContext): base(sqlContext) {
    }

    protected override void GetASTFields(AstFieldList l) {
      base.GetASTFields(l);
      // The field is registered by name through reflection, so the string must match the field's
      // identifier; after a rename GetField would return null.
      l.Add(GetType().GetField("Count", Helpers.FieldFlags));
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
      builder.WriteKeyword("Fetch");
      builder.Space();
      builder.WriteKeyword("First");
      builder.Space();
      // With a count, the row keyword agrees with it: a token of exactly 1 gives Fetch First 1 Row
      // Only, and 10 gives Fetch First 10 Rows Only. Without a count it writes Fetch First Row
      // Only. The test is on the token text, so 01 would still give Rows.
      if (Count != null) {
        Count.BuildSQL(builder, format);
        builder.Space();
        if (Count.Token == "1") {
          builder.WriteKeyword("Row");
        } else {
          builder.WriteKeyword("Rows");
        }
      } else {
        builder.WriteKeyword("Row");
      }
      builder.Space();
      builder.WriteKeyword("Only");
    }
  }

  // For Update clause
  //------------------
  public class DB2SQLForUpdateClause: AstNodeWithList {
    public DB2SQLForUpdateClause(BaseSQLContext sqlContext): base(sqlContext) {
    }

    /// <summary>
    /// With no items it writes For Update; with items a and b it writes For Update Of a, b.
    /// </summary>
    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
      builder.WriteKeyword("For");
      builder.Space();
      builder.WriteKeyword("Update");
      if (Count > 0) {
        builder.Space();
        builder.WriteKeyword("Of");
        builder.Space();
        for (Int32 i = 0; i < Count; i++) {
          if (i > 0) {
            builder.WriteSymbol(",");
            builder.Space();
          }
          Items[i].BuildSQL(builder, format);
        }
      }
    }
  }

  // For Read Only clause
  //---------------------
  public class DB2SQLForReadOnlyClause: AstNode {
    public DB2SQLForReadOnlyClause(BaseSQLContext sqlContext): base(sqlContext) {
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
      builder.WriteKeyword("For");
      builder.Space();
      builder.WriteKeyword("Read");
      builder.Space();
      builder.WriteKeyword("Only");
    }
  }

  // For Fetch Only clause
  //----------------------
  public class DB2SQLForFetchOnlyClause: AstNode {
    public DB2SQLForFetchOnlyClause(BaseSQLContext sqlContext): base(sqlContext) {
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
      builder.WriteKeyword("For");
      builder.Space();
      builder.WriteKeyword("Fetch");
      builder.Space();
      builder.WriteKeyword("Only");
    }
  }

  // Optimize For clause
  //--------------------
  public class DB2SQLOptimizeForClause: AstNode {
    public AstTokenNumber Count;
    public DB2SQLOptimizeForClause(BaseSQLContext sqlContext): base(sqlContext) {
    }

    protected override void GetASTFields(AstFieldList l) {
      base.GetASTFields(l);
      l.Add(GetType().GetField("Count", Helpers.FieldFlags));
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
      builder.WriteKeyword("Optimize");
      builder.Space();
      builder.WriteKeyword("For");
      builder.Space();
      // Same singular/plural rule as SQLFetchFirst, but with no count the bare plural is written:
      // Optimize For Rows.
      if (Count != null) {
        Count.BuildSQL(builder, format);
        builder.Space();
        if (Count.Token == "1") {
          builder.WriteKeyword("Row");
        } else {
          builder.WriteKeyword("Rows");
        }
      } else {
        builder.WriteKeyword("Rows");
      }
    }
  }

  // Isolation clause
  //-----------------
  public class DB2SQLIsolationClause: AstNode {
    /// <summary>
    /// Both parts are optional; a null IsolationType leaves With followed only by whatever the lock
    /// part adds.
    /// </summary>
    public AstTokenKeyword IsolationType;
    public AstTokenKeyword LockType;

    public DB2SQLIsolationClause(BaseSQLContext sqlContext): base(sqlContext) {
    }

    protected override void GetASTFields(AstFieldList l) {
      base.GetASTFields(l);
      l.Add(GetType().GetField("IsolationType", Helpers.FieldFlags));
      l.Add(GetType().GetField("LockType", Helpers.FieldFlags));
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
      builder.WriteKeyword("With");
      builder.Space();
      if (IsolationType != null) {
        IsolationType.BuildSQL(builder, format);
      }
      // With IsolationType RS and LockType Update this produces With RS Use And Keep Update Locks.
      if (LockType != null) {
        builder.Space();
        builder.WriteKeyword("Use");
        builder.Space();
        builder.WriteKeyword("And");
        builder.Space();
        builder.WriteKeyword("Keep");
        builder.Space();
        LockType.BuildSQL(builder, format);
        builder.Space();
        builder.WriteKeyword("Locks");
      }
    }
  }

#endregion

#region DB2 Extenders 

  //----------------------------------------------------------
  // AST DB2 Extenders
  //----------------------------------------------------------

  // SQLFromObject Extender
  //-----------------------
  public class DB2SQLFromObjectExtender: AstExtender {
    /// <summary>
    /// Optional node written after the base table reference, separated by one space.
    /// </summary>
    public AstNodeWithList TableSample;

    public DB2SQLFromObjectExtender(BaseSQLContext sqlContext): base(sqlContext) {
    }

    protected override void GetASTFields(AstFieldList l) {
      base.GetASTFields(l);
      l.Add(GetType().GetField("TableSample", Helpers.FieldFlags));
    }

    public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
      base.BuildSQLForNode(n, builder, format);
      if (TableSample != null) {
        builder.Space();
        TableSample.BuildSQL(builder, format);
      }
    }
  }

  // SQLFromQuery Extender
  //----------------------
  public class DB2SQLFromQueryExtender: AstExtender {
    public AstTokenKeyword Lateral;
    public AstNodeWithList ContinueHandler;

    public DB2SQLFromQueryExtender(BaseSQLContext sqlContext): base(sqlContext) {
    }

    protected override void GetASTFields(AstFieldList l) {
      base.GetASTFields(l);
      l.Add(GetType().GetField("Lateral", Helpers.FieldFlags));
      l.Add(GetType().GetField("ContinueHandler", Helpers.FieldFlags));
    }

    /// <summary>
    /// Lateral and the continue handler are written before the base output, in that order, each
    /// followed by a space.
    /// </summary>
    public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
      if (Lateral != null) {
        Lateral.BuildSQL(builder, format);
        builder.Space();
      }
      if (ContinueHandler != null) {
        ContinueHandler.BuildSQL(builder, format);
        builder.Space();
      }
      base.BuildSQLForNode(n, builder, format);
    }
  }

  // SQLFromFunction Extender
  //-------------------------
  public class DB2SQLFromFunctionExtender: AstExtender {
    public DB2SQLFromFunctionExtender(BaseSQLContext sqlContext): base(sqlContext) {
    }

    public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
      // Replaces the base output entirely: the function expression is wrapped as TABLE(...) and
      // the alias follows the closing bracket. The cast relies on this extender being registered
      // only for SQLFromFunction.
      SQLFromFunction node = (SQLFromFunction) n;
      builder.WriteKeyword("TABLE");
      builder.WriteSymbol("(");
      node.BuildExpression(builder, format);
      builder.WriteSymbol(")");
      node.BuildAlias(builder, format);
    }
  }

  // SQL SelectExpression Extender
  //------------------------------
  public class DB2SubQuerySelectExpressionExtender: AstExtender {
    /// <summary>
    /// Set when the subquery carries its own Fetch First clause.
    /// </summary>
    public SQLFetchFirst FetchFirst;

    public DB2SubQuerySelectExpressionExtender(BaseSQLContext sqlContext): base(sqlContext) {
    }

    protected override void GetASTFields(AstFieldList l) {
      base.GetASTFields(l);
      l.Add(GetType().GetField("FetchFirst", Helpers.FieldFlags));
    }

    public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
      // Writes the whole subquery itself instead of calling the base, so a clause must be written
      // here to appear in DB2 subquery output.
      SQLSubQuerySelectExpression node = (SQLSubQuerySelectExpression) n;
      // Select
      builder.WriteKeyword("Select");
      // Indentation covers the select mode and select list and is ended before FROM, so the later
      // clauses start at the outer level.
      builder.AddIndent(format.IndentInPart);
      if (node.SelectMode != null) {
        builder.Space(3);
        node.SelectMode.BuildSQL(builder, format);
      }
      if (format.NewLineAfterPartKeywords) {
        builder.NewLine();
      }
      node.BuildSelectListItems(builder, format);
      builder.EndIndent();
      node.BuildFromClause(builder, format);
      node.BuildWhereClause(builder, format);
      node.BuildGroupByClause(builder, format);
      node.BuildHavingClause(builder, format);
      node.BuildOrderByClause(builder, format);
      // Fetch First always comes last, after Order By.
      this.BuildFetchFirst(builder, format);
    }

    public void BuildFetchFirst(SQLBuilder builder, SQLBuilderSelectFormat format) {
      if (FetchFirst != null) {
        // The format's MainPartsFromNewLine setting decides whether the clause is separated from
        // Order By by a line break or a space.
        builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
        FetchFirst.BuildSQL(builder, format);
      }
    }
  }

  // SQLSelectStatement Extender
  //----------------------------
  public class DB2SQLSelectStatementExtender: AstExtender {
    /// <summary>
    /// Typed as AstNode so it can hold a For Update, For Read Only or For Fetch Only node.
    /// </summary>
    public AstNode ForClause;
    public DB2SQLOptimizeForClause OptimizeForClause;
    public DB2SQLIsolationClause IsolationClause;

    public DB2SQLSelectStatementExtender(BaseSQLContext sqlContext): base(sqlContext) {
    }

    protected override void GetASTFields(AstFieldList l) {
      base.GetASTFields(l);
      l.Add(GetType().GetField("ForClause", Helpers.FieldFlags));
      l.Add(GetType().GetField("OptimizeForClause", Helpers.FieldFlags));
      l.Add(GetType().GetField("IsolationClause", Helpers.FieldFlags));
    }

    public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
      // The base statement is written first, then the For, Optimize For and isolation clauses in
      // that fixed order; each is skipped when null.
      base.BuildSQLForNode(n, builder, format);
      this.BuildForClause(builder, format);
      this.BuildOptimizeForClause(builder, format);
      this.BuildIsolationClause(builder, format);
    }

    public void BuildForClause(SQLBuilder builder, SQLBuilderSelectFormat format) {
      if (ForClause != null) {
        builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
        ForClause.BuildSQL(builder, format);
      }
    }

    public void BuildOptimizeForClause(SQLBuilder builder, SQLBuilderSelectFormat format) {
      if (OptimizeForClause != null) {
        builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
        OptimizeForClause.BuildSQL(builder, format);
      }
    }

    public void BuildIsolationClause(SQLBuilder builder, SQLBuilderSelectFormat format) {
      if (IsolationClause != null) {
        builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
        IsolationClause.BuildSQL(builder, format);
      }
    }
  }

#endregion
}
