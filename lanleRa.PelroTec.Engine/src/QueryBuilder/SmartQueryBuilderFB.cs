/*
 * Adds Firebird support to the query builder, with behaviour that depends on the chosen server
 * version. FirebirdSyntaxProvider keeps that version, passes it to the parser as a number, and
 * turns features such as derived tables and null ordering on or off by comparing it. Changing the
 * version through ServerVersion sends notifications only when the value actually differs. Metadata
 * work is handed to Firebird helpers with the base provider as fallback, and column details are
 * read directly from the RDB$ system tables. The file also defines a For Update clause node and
 * the Containing operator expression.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;



namespace lanleRa.PelroTec.Engine.QueryBuilder {
#region FirebirdSyntaxProvider 

  /// <summary>
  /// Provides SQL-syntax for the Firebird 1, 1.5, 2 and 2.5 database.
  /// </summary>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(FirebirdSyntaxProvider), "Syntax.FirebirdSyntaxProvider.bmp")]
  public class FirebirdSyntaxProvider: BaseSyntaxProvider
  {
    /// <summary>
    /// Drives the parser parameters and the feature switches; it starts as Firebird2, matching the
    /// DefaultValue attribute, so designers treat Firebird2 as the unchanged value.
    /// </summary>
    private FirebirdVersion fServerVersion;

    [DefaultValue(FirebirdVersion.Firebird2)]
    public FirebirdVersion ServerVersion {
      get { return fServerVersion; }
      // Goes through SetServerVersion so listeners are told only about real changes.
      set { SetServerVersion(value); }
    }

    public FirebirdSyntaxProvider(): base() {
      fServerVersion = FirebirdVersion.Firebird2;
      // Attaches Firebird extenders to the generic select statement and subquery nodes.
      RegisterExtender(typeof(SQLSelectStatement), typeof(FirebirdSQLSelectStatementExtender));
      RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(FirebirdSQLSubQuerySelectExpressionExtender));
    }

    public override BaseSyntaxProvider Clone() {
      FirebirdSyntaxProvider newprovider = (FirebirdSyntaxProvider) base.Clone();
      // Copies the version onto the clone so the clone parses and reports features the same way as
      // this provider.
      newprovider.fServerVersion = this.ServerVersion;
      return newprovider;
    }

    internal override Type GetScannerClass() {
      return typeof(FirebirdScanner);
    }

    internal override Type GetParserClass() {
      return typeof(FirebirdParser);
    }



    public override string GetSyntaxProviderDescription() {
      return "Firebird";
    }

    public override void Get1ParamAggregateNames(SQLQualifiedNameList names) {
      // Empty, so no aggregate is offered in the plain one-parameter form; they are listed by
      // GetPrefixed1ParamAggregateNames.
      names.Clear();
    }

    public override void GetComparisonOperators(System.Collections.IList sl) {
      // Replaces rather than extends the base list, so this is the complete operator set,
      // including the negated forms !< and !> and both <> and !=.
      sl.Clear();
      sl.Add("=");
      sl.Add("<");
      sl.Add(">");
      sl.Add("<=");
      sl.Add(">=");
      sl.Add("!<");
      sl.Add("!>");
      sl.Add("<>");
      sl.Add("!=");
    }

    public override Type GetEditPropsFormClass(object forObj) {
      if (forObj is Link) {
        return ControlFactory.GetLinkPropertiesFormType();
      } else if (forObj is DataSource) {
        return ControlFactory.GetDataSourcePropertiesFormType();
      } else if (forObj is UnionSubQuery) {
        // A UnionSubQuery gets the Firebird query-properties form; objects not matched here go to
        // the base provider.
        return ControlFactory.GetQueryPropertiesFBFormType();
      }
      return base.GetEditPropsFormClass(forObj);
    }

    public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names) {
      names.Clear();
      names.AddIdentifier("Avg", false);
      names.AddIdentifier("Count", false);
      names.AddIdentifier("Max", false);
      names.AddIdentifier("Min", false);
      names.AddIdentifier("Sum", false);
    }

    public override void GetStarAggregateNames(SQLQualifiedNameList names) {
      names.Clear();
      names.AddIdentifier("Count", false);
    }

    public override bool IsSupportBracketsInUnions() {
      return false;
    }

    public override bool IsSupportCrossJoin() {
      return false;
    }

    // Derived tables since FB 2.0
    public override bool IsSupportDerivedTables() {
      // Compares enum values, so FirebirdVersion members must stay in ascending version order:
      // Firebird1 and Firebird1_5 give false, while Firebird2 and Firebird2_5 give true.
      return fServerVersion >= FirebirdVersion.Firebird2;
    }

    public override bool IsSupportProcedures() {
      return true;
    }

    public override bool IsSupportSubQueryBracketsInUnions() {
      return false;
    }

    // Derived tables since FB 2.0
    public override bool IsSupportSubQueryDerivedTables() {
      // Same threshold as IsSupportDerivedTables.
      return fServerVersion >= FirebirdVersion.Firebird2;
    }

    // Multiple schemas are not supported.
    public override bool IsSupportSchemas() {
      return false;
    }

    // Not supported.
    public override bool IsSupportDatabases() {
      return false;
    }

    public override bool IsSupportEmptyBracketsInStoredProcs() {
      return false;
    }

    // В Firebird 1.0 Null Ordering не поддерживается
    public override bool IsSupportNullOrdering() {
      // Firebird1_5 and every later version give true, by the same ordered-enum comparison.
      return fServerVersion >= FirebirdVersion.Firebird1_5;
    }

    // есть CTE
    public override bool IsSupportCTE() {
      return true;
    }

    internal override void SetParserParams(BaseParser parser) {
      base.SetParserParams(parser);
      // Maps the version to the parser's number, ten times the release number, e.g. Firebird2_5
      // gives 25. Any value outside the four cases falls back to 20, the same as the default
      // version.
      switch (fServerVersion) {
      case FirebirdVersion.Firebird1:
        parser.ServerVersion = 10;
        break;
      case FirebirdVersion.Firebird1_5:
        parser.ServerVersion = 15;
        break;
      case FirebirdVersion.Firebird2:
        parser.ServerVersion = 20;
        break;
      case FirebirdVersion.Firebird2_5:
        parser.ServerVersion = 25;
        break;
      default:
        parser.ServerVersion = 20;
        break;
      }
    }

    public void SetServerVersion(FirebirdVersion value) {
      // Assigning the current value again changes nothing and sends no notification.
      if (fServerVersion != value) {
        fServerVersion = value;
        SendNotifications();
      }
    }

    public override void GetBuiltinFunctionNames(SQLQualifiedNameList names) {
      // Adds to the list without clearing it first, unlike the aggregate methods, so entries
      // already present stay.
      names.AddBuiltin("Abs");
      names.AddBuiltin("ACos");
      names.AddBuiltin("ASCII_Char");
      names.AddBuiltin("ASCII_Val");
      names.AddBuiltin("ASin");
      names.AddBuiltin("ATan");
      names.AddBuiltin("ATan2");
      names.AddBuiltin("Bin_And");
      names.AddBuiltin("Bin_Or");
      names.AddBuiltin("Bin_Shl");
      names.AddBuiltin("Bin_Shr");
      names.AddBuiltin("Bin_Xor");
      names.AddBuiltin("Bit_Length");
      names.AddBuiltin("Ceil");
      names.AddBuiltin("Ceiling");
      names.AddBuiltin("Char_Length");
      names.AddBuiltin("Cos");
      names.AddBuiltin("CosH");
      names.AddBuiltin("Cot");
      names.AddBuiltin("DateAdd");
      names.AddBuiltin("DateDiff");
      names.AddBuiltin("Decode");
      names.AddBuiltin("Exp");
      names.AddBuiltin("Floor");
      names.AddBuiltin("Gen_UUID");
      names.AddBuiltin("Hash");
      names.AddBuiltin("Left");
      names.AddBuiltin("Ln");
      names.AddBuiltin("Log");
      names.AddBuiltin("Log10");
      names.AddBuiltin("Lower");
      names.AddBuiltin("LPad");
      names.AddBuiltin("MaxValue");
      names.AddBuiltin("MinValue");
      names.AddBuiltin("Mod");
      names.AddBuiltin("Octet_Length");
      names.AddBuiltin("Overlay");
      names.AddBuiltin("Pi");
      names.AddBuiltin("Position");
      names.AddBuiltin("Power");
      names.AddBuiltin("Rand");
      names.AddBuiltin("Replace");
      names.AddBuiltin("Reverse");
      names.AddBuiltin("Right");
      names.AddBuiltin("Round");
      names.AddBuiltin("RPad");
      names.AddBuiltin("Sign");
      names.AddBuiltin("Sin");
      names.AddBuiltin("SinH");
      names.AddBuiltin("SqRt");
      names.AddBuiltin("Tan");
      names.AddBuiltin("TanH");
      names.AddBuiltin("Trim");
      names.AddBuiltin("Trunc");
    }

    public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression) {
      String fld;
      // A null or empty field name selects all columns. The condition 0<>0 is never true, so no
      // rows come back and only the column shape is read; first 1 caps the result at one row in
      // any case.
      if (String.IsNullOrEmpty(fieldName)) {
        fld = "*";
      } else {
        fld = fieldName;
      }
      // select first 1 * from MYTABLE a where 0<>0
      return "select first 1 " + fld + " from " + objectExpression + " a where 0<>0";
    }

    public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
      // The base loader runs only when the Firebird helper returns false.
      if (!LoadMetadataHelpers.LoadMetadataObjectsFirebird(sqlContext, metadataContainer, metadataFilter, database)) {
        base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
      }
    }

    public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
      // Relations use the same helper-then-base fallback.
      if (!LoadMetadataHelpers.LoadMetadataRelationsFirebird(sqlContext, metadataContainer, metadataFilter, database)) {
        base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
      }
    }


    public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject) {
      // Every system table the query joins must exist; if any is missing nothing is loaded and the
      // fields are left as they were.
      if (sqlContext.IsTableExists("RDB$RELATION_FIELDS") &&
        sqlContext.IsTableExists("RDB$FIELDS") &&
        sqlContext.IsTableExists("RDB$RELATION_CONSTRAINTS") &&
        sqlContext.IsTableExists("RDB$INDICES") &&
        sqlContext.IsTableExists("RDB$INDEX_SEGMENTS") &&
        sqlContext.IsTableExists("RDB$TYPES")) {

        // Only the table name is used, since this provider reports no schemas. It is rendered
        // unquoted with ' doubled for the string literal, and a null rendering becomes an empty
        // string.
        string table_name = (metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes) ?? "").Replace("'", "''");
        MetadataFieldsFetcherFromQuery fields_loader = new MetadataFieldsFetcherFromQuery(sqlContext);
        // The type name comes from RDB$TYPES rows whose RDB$FIELD_NAME is 'RDB$FIELD_TYPE',
        // matched on the field type of the column's source in RDB$FIELDS. That join is inner, so a
        // column with no matching row is left out. The primary-key joins are left joins, so
        // field_pk holds the segment position for key columns and null for the rest. Rows come
        // back in RDB$FIELD_POSITION order.
        fields_loader.Query =
          "Select " +
          "   r.RDB$FIELD_NAME As field_name, " +
          "   tn.RDB$TYPE_NAME As field_type, " +
          "   f.RDB$FIELD_LENGTH As field_length, " +
          "   f.RDB$FIELD_PRECISION As field_precision, " +
          "   f.RDB$FIELD_SCALE As field_scale, " +
          "   r.RDB$NULL_FLAG As field_not_null_constraint, " +
          "   r.RDB$DEFAULT_VALUE As field_default_value, " +
          "   iseg.RDB$FIELD_POSITION As field_pk, " +
          "   r.RDB$DESCRIPTION As field_description " +
          "From " +
          "   RDB$RELATION_FIELDS r " +
          "Left Join " +
          "   RDB$FIELDS f " +
          "On " +
          "   r.RDB$FIELD_SOURCE = f.RDB$FIELD_NAME " +
          "Left Join " +
          "   RDB$RELATION_CONSTRAINTS c " +
          "On " +
          "   r.RDB$RELATION_NAME = c.RDB$RELATION_NAME And " +
          "   c.RDB$CONSTRAINT_TYPE = 'PRIMARY KEY' " +
          "Left Join " +
          "   RDB$INDICES i " +
          "On " +
          "   i.RDB$INDEX_NAME = c.RDB$INDEX_NAME " +
          "Left Join " +
          "   RDB$INDEX_SEGMENTS iseg " +
          "On " +
          "   iseg.RDB$INDEX_NAME = i.RDB$INDEX_NAME And " +
          "   r.RDB$FIELD_NAME = iseg.RDB$FIELD_NAME " +
          "Inner Join " +
          "   RDB$TYPES tn " +
          "On " +
          "   tn.RDB$TYPE = f.RDB$FIELD_TYPE And " +
          "   tn.RDB$FIELD_NAME = 'RDB$FIELD_TYPE' " +
          "Where " +
          "	r.RDB$RELATION_NAME = '" + table_name + "' " +
          "   Order By r.RDB$FIELD_POSITION";
        fields_loader.NameFieldName = "field_name";
        fields_loader.ServerTypeFieldName = "field_type";
        fields_loader.SizeFieldName = "field_length";
        fields_loader.PrecisionFieldName = "field_precision";
        fields_loader.ScaleFieldName = "field_scale";
        fields_loader.DefaultValueFieldName = "field_default_value";
        fields_loader.NullableFieldName = "field_not_null_constraint";
        fields_loader.NonNullableValue = null;
        fields_loader.PrimaryFieldName = "field_pk";
        fields_loader.NonPrimaryValue = null;
        fields_loader.LongDescriptionFieldName = "field_description";
        // Trims the space padding that fixed-width values read from the system tables can carry,
        // such as field and type names.
        fields_loader.TrimSpaces = true;
        fields_loader.LoadFields(metadataObject.Fields);
      }
    }

    public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider) {
      // An Unknown answer from the Firebird helper defers to the base provider.
      SyntaxSupportsConectedServer suppoetedServer = LoadMetadataHelpers.IsConnectedServerIsFirebird(metadataProvider);
      if (suppoetedServer == SyntaxSupportsConectedServer.Unknown) {
        suppoetedServer = base.IsSupportConectedServer(metadataProvider);
      }
      return suppoetedServer;
    }

    public override Boolean IsFixedSizeType(String type) {
      // Returns false for the character types listed, compared case-insensitively, and true for
      // any other name; NCHAR gives false and INTEGER gives true.
      return string.Compare(type, "char", true) != 0 &&
        string.Compare(type, "character", true) != 0 &&
        string.Compare(type, "nchar", true) != 0 &&
        string.Compare(type, "national char", true) != 0 &&
        string.Compare(type, "national character", true) != 0 &&
        string.Compare(type, "varchar", true) != 0 &&
        string.Compare(type, "char varying", true) != 0 &&
        string.Compare(type, "character varying", true) != 0;
    }

    public override bool IsInnerKeywordInLinksMandatory() {
      // Reports that the Inner keyword is optional when writing links.
      return false;
    }
  }

#endregion


#region Firebird Extensions 

  //----------------------------------------------------------
  // AST Firebird Extensions
  //----------------------------------------------------------

  // For Update clause
  //------------------
  public class FirebirdSQLForUpdateClause: AstNodeWithList {
    public FirebirdSQLForUpdateClause(BaseSQLContext sqlContext): base(sqlContext) {
    }

    /// <summary>
    /// Same output as the DB2 For Update clause: For Update alone with no items, and For Update Of
    /// a, b with two.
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

#endregion


#region Firebird Expressions 

  // Containing expression
  //-----------------------
  public class SQLExpressionContaining: SQLExpressionOperationExpression {
    /// <summary>
    /// When true, Not is written before Containing.
    /// </summary>
    public Boolean HaveNot;

    public SQLExpressionContaining(BaseSQLContext sqlContext): base(sqlContext) {
    }

    public SQLExpressionContaining(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression) {
    }

    /// <summary>
    /// HaveNot is copied only when the source is itself a containing expression; other sources set
    /// just the base fields.
    /// </summary>
    public override void Assign(Object source) {
      base.Assign(source);
      if (source is SQLExpressionContaining) {
        HaveNot = ((SQLExpressionContaining) source).HaveNot;
      }
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
      // The base operation writes first, then an optional Not, the Containing keyword and the
      // right operand. For example, with HaveNot set and a right operand 'abc' the tail reads Not
      // Containing 'abc'. A null RExpression leaves the output ending in Containing followed by a
      // space.
      base.BuildSQLDirect(builder, format);
      if (HaveNot) {
        builder.Space();
        builder.WriteKeyword("Not");
      }
      builder.Space();
      builder.WriteKeyword("Containing");
      builder.Space();
      if (RExpression != null) {
        RExpression.BuildSQL(builder, format);
      }
    }
  }

#endregion
}
