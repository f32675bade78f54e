/*
 * Defines syntax-tree nodes for Oracle-specific SELECT parts: FOR UPDATE, START WITH/CONNECT BY,
 * the pieces of a MODEL clause, and PARTITION BY. Each node writes itself as SQL text by
 * overriding BuildSQLDirect, which emits keywords, symbols and spaces through an SQLBuilder and
 * hands child nodes to BuildSQL, BuildSQLCosmetic or BuildASTField. Child nodes held in fields are
 * registered in GetASTFields by looking up the field by its name string. If a field is renamed
 * without changing that string, GetField returns null and the node is not registered. Plain values
 * such as enums, ints and bools are copied by hand in Assign after base.Assign.
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
 /// <summary>
 /// Renders "For Update" and, when the list has items, an "Of" list of them, followed by an
 /// optional wait option.
 /// </summary>
 public class OracleSQLForUpdateClause: AstNodeWithList
 {
  /// <summary>
  /// Default adds nothing after the column list; NoWait and Wait each add their own keywords.
  /// </summary>
  public OracleSQLForUpdateWaitMode WaitMode;
  /// <summary>
  /// Written only when WaitMode is Wait; in every other mode the value is ignored.
  /// </summary>
  public int WaitTime;

  public OracleSQLForUpdateClause(BaseSQLContext sqlContext): base(sqlContext) 
  {
   // A new clause renders as a bare "For Update" until the list or the wait settings are changed.
   WaitMode=OracleSQLForUpdateWaitMode.Default; 
   WaitTime=0;
  }

  public override void Assign(object source)
  {
   // The base call runs first, and then the two value fields are copied only when the source is
   // the same clause type. For any other source, WaitMode and WaitTime keep their current values.
   base.Assign(source);
   if (source is OracleSQLForUpdateClause)
   {
    WaitMode=((OracleSQLForUpdateClause)source).WaitMode; 
    WaitTime=((OracleSQLForUpdateClause)source).WaitTime;
   } //if
  }

  /// <summary>
  /// For example, items a and b with WaitMode Wait and WaitTime 5 give "For Update Of a, b Wait 5".
  /// A space is written before each item and a comma straight after every item but the last.
  /// </summary>
  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   builder.WriteKeyword("For"); builder.Space();
   builder.WriteKeyword("Update"); 
   // With an empty list, "Of" is left out completely, so the output never holds a dangling "Of".
   if (Count>0)
   {
    builder.Space(); builder.WriteKeyword("Of");
    for (int i=0;i<Count;i++)
    {
     builder.Space();
     this[i].BuildSQL(builder,format);
     if (i<(Count-1))
      builder.WriteSymbol(",");
    } //for
   } //if
   // Default, and any other value not listed here, writes nothing, so the text ends after "Update"
   // or after the last column.
   switch (WaitMode)
   {
    case OracleSQLForUpdateWaitMode.NoWait: builder.Space(); builder.WriteKeyword("NoWait"); break;
    case OracleSQLForUpdateWaitMode.Wait: builder.Space(); builder.WriteKeyword("Wait"); builder.Space(); builder.WriteNumber(WaitTime.ToString()); break;
   }
  }
 } //class OracleSQLForUpdateClause


 /// <summary>
 /// Renders an optional "Start With" condition followed by "Connect By", an optional NoCycle, and
 /// the connect condition.
 /// </summary>
 public class OracleSQLHierarchicalQueryClause: AstNode
 {
  public SQLExpressionItem StartWith;
  public SQLExpressionItem ConnectBy;
  public bool NoCycle;

  /// <summary>
  /// NoCycle is a plain bool and is not listed in GetASTFields, which is why Assign copies it
  /// separately.
  /// </summary>
  public OracleSQLHierarchicalQueryClause(BaseSQLContext sqlContext): base(sqlContext) {}

  protected override void GetASTFields(AstFieldList l)
  {
   base.GetASTFields(l);
   l.Add(GetType().GetField("StartWith",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public)); 
   l.Add(GetType().GetField("ConnectBy",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
  }

  public override void Assign(object source)
  {
   base.Assign(source);
   if (source is OracleSQLHierarchicalQueryClause)
   {
    NoCycle=((OracleSQLHierarchicalQueryClause)source).NoCycle; 
   } //if
  }

  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   // For example, both conditions set with NoCycle true give "Start With x Connect By NoCycle y".
   // Without StartWith the text begins directly with "Connect".
   if (StartWith!=null)
   {
    builder.WriteKeyword("Start"); builder.Space(); builder.WriteKeyword("With"); builder.Space();   
    // Both conditions are formatted with the WHERE format at level 0.
    StartWith.BuildSQLCosmetic(builder,format,format.WhereFormat,0);
    builder.Space();
   } //if
   // "Connect By" is written even when ConnectBy is null, so in that case the output ends after
   // "By" or "NoCycle".
   builder.WriteKeyword("Connect"); builder.Space(); builder.WriteKeyword("By");
   if (NoCycle)
   {
    builder.Space(); builder.WriteKeyword("NoCycle");
   }
   if (ConnectBy!=null)
   {
    builder.Space();
    ConnectBy.BuildSQLCosmetic(builder,format,format.WhereFormat,0);
   } //if
  }
 } //class OracleSQLHierarchicalQueryClause

 /// <summary>
 /// Renders a measure column followed by the list items in square brackets, for example m[...].
 /// </summary>
 public class OracleSQLModelCellAssignment: AstNodeWithList
 {
  public SQLObjectColumn MeasureColumn;

  public OracleSQLModelCellAssignment(BaseSQLContext sqlContext): base(sqlContext) {}

  protected override void GetASTFields(AstFieldList l)
  {
   base.GetASTFields(l);
   l.Add(GetType().GetField("MeasureColumn",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public)); 
  }

  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   BuildASTField(MeasureColumn,builder,format);
   builder.WriteSymbol("["); 
   // The text between the brackets comes from the base list rendering, so separators between items
   // are decided there.
   base.BuildSQLDirect(builder,format);
   builder.WriteSymbol("]"); 
  }
 } //class OracleSQLModelCellAssignment

 /// <summary>
 /// One MODEL rule: an optional update-type prefix, the cell assignment, an optional ORDER BY, then
 /// "=" and the expression.
 /// </summary>
 public class OracleSQLModelRuleItem: AstNode
 {
  public OracleSQLModelUpdateType UpdateType;
  public OracleSQLModelCellAssignment CellAssignment;
  public SQLOrderByClause OrderByClause;
  public SQLExpressionItem Expression;

  public OracleSQLModelRuleItem(BaseSQLContext sqlContext): base(sqlContext) {}

  protected override void GetASTFields(AstFieldList l)
  {
   base.GetASTFields(l);
   l.Add(GetType().GetField("CellAssignment",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public)); 
   l.Add(GetType().GetField("OrderByClause",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public)); 
   l.Add(GetType().GetField("Expression",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public)); 
  }

  public override void Assign(object source)
  {
   base.Assign(source);
   if (source is OracleSQLModelRuleItem)
   {
    // UpdateType is the only value field here; the other three members are AST fields registered
    // above.
    UpdateType=((OracleSQLModelRuleItem)source).UpdateType; 
   } //if
  }

  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   // A value not listed here writes no prefix, and the rule starts directly with the cell
   // assignment.
   switch (UpdateType)
   {
    case OracleSQLModelUpdateType.Update: builder.WriteKeyword("Update"); builder.Space(); break;
    case OracleSQLModelUpdateType.Upsert: builder.WriteKeyword("Upsert"); builder.Space(); break;
    // UpsertAll is written as two keywords, "Upsert All", each followed by a space.
    case OracleSQLModelUpdateType.UpsertAll: builder.WriteKeyword("Upsert"); builder.Space(); builder.WriteKeyword("All"); builder.Space();break;
   }
   BuildASTField(CellAssignment,builder,format);
   if (OrderByClause!=null)
   {
    builder.Space();
    OrderByClause.BuildSQL(builder,format);
   }
   // The space before "=" is always written, whether or not an ORDER BY was written.
   builder.Space();
   builder.WriteSymbol("=");
   builder.Space(2);
   BuildASTField(Expression,builder,format);
  }
 } //class OracleSQLModelRuleItem

 /// <summary>
 /// The MODEL rules options and the parenthesised list of rule items.
 /// </summary>
 public class OracleSQLModelRulesClause: AstNodeWithList
 {
  public OracleSQLModelUpdateType UpdateType;
  public OracleSQLModelOrderType OrderType;
  public AstTokenNumber IterateCount;
  public SQLExpressionItem IterateUntil;

  public OracleSQLModelRulesClause(BaseSQLContext sqlContext): base(sqlContext) {}

  protected override void GetASTFields(AstFieldList l)
  {
   base.GetASTFields(l);
   l.Add(GetType().GetField("IterateCount",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("IterateUntil",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public)); 
  }

  /// <summary>
  /// IterateCount and IterateUntil are AST fields, so only the two enums are copied here.
  /// </summary>
  public override void Assign(object source)
  {
   base.Assign(source);
   if (source is OracleSQLModelRulesClause)
   {
    UpdateType=((OracleSQLModelRulesClause)source).UpdateType; 
    OrderType=((OracleSQLModelRulesClause)source).OrderType; 
   } //if
  }

  /// <summary>
  /// For example, Upsert with Automatic, IterateCount 3 and an Until condition c gives "Upsert
  /// Automatic Order Iterate(3) Until(c) (rules...)". Each optional part ends with its own trailing
  /// space.
  /// </summary>
  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   switch (UpdateType)
   {
    case OracleSQLModelUpdateType.Update: builder.WriteKeyword("Update"); builder.Space(); break;
    case OracleSQLModelUpdateType.Upsert: builder.WriteKeyword("Upsert"); builder.Space(); break;
    case OracleSQLModelUpdateType.UpsertAll: builder.WriteKeyword("Upsert"); builder.Space(); builder.WriteKeyword("All"); builder.Space();break;
   }
   switch (OrderType)
   {
    case OracleSQLModelOrderType.Automatic: builder.WriteKeyword("Automatic"); builder.Space(); builder.WriteKeyword("Order"); builder.Space(); break;
    // The enum member is spelled Sequental, but the keyword written is "Sequential".
    case OracleSQLModelOrderType.Sequental: builder.WriteKeyword("Sequential"); builder.Space(); builder.WriteKeyword("Order"); builder.Space(); break;
   }
   if (IterateCount!=null)
   {
    builder.WriteKeyword("Iterate");
    builder.WriteSymbol("(");
    IterateCount.BuildSQL(builder,format);
    builder.WriteSymbol(")");
    builder.Space();
    // Until is checked only inside the Iterate branch, so an IterateUntil with no IterateCount is
    // not written.
    if (IterateUntil!=null)
    {
     builder.WriteKeyword("Until");
     builder.WriteSymbol("(");
     // The Until condition uses the HAVING format, not the WHERE format.
     IterateUntil.BuildSQLCosmetic(builder,format,format.HavingFormat,0);
     builder.WriteSymbol(")");
     builder.Space();
    }
   }
   // The parentheses are always written, so an empty rule list renders as "()".
   builder.WriteSymbol("(");
   base.BuildSQLDirect(builder,format);
   builder.WriteSymbol(")");
  }
 } //class OracleSQLModelRulesClause

 /// <summary>
 /// Writes "Partition By " and then the list items through the base rendering.
 /// </summary>
 public class OracleSQLQueryPartitionClause: AstNodeWithList
 {
  public OracleSQLQueryPartitionClause(BaseSQLContext sqlContext): base(sqlContext) {}

  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   builder.WriteKeyword("Partition"); builder.Space();
   builder.WriteKeyword("By"); builder.Space();
   base.BuildSQLDirect(builder,format);
  }
 } //class OracleSQLQueryPartitionClause

 /// <summary>
 /// A plain list container; all output comes from AstNodeWithList.
 /// </summary>
 public class OracleSQLModelColumnsList: AstNodeWithList
 {
  public OracleSQLModelColumnsList(BaseSQLContext sqlContext): base(sqlContext) {}
 } //class OracleSQLModelColumnsList

 /// <summary>
 /// An expression with an optional alias, separated by one space when the alias is present.
 /// </summary>
 public class OracleSQLModelColumn: AstNode
 {
  public SQLExpressionItem Expression;
  public SQLAliasExpression Alias;

  public OracleSQLModelColumn(BaseSQLContext sqlContext): base(sqlContext) {}

  protected override void GetASTFields(AstFieldList l)
  {
   base.GetASTFields(l);
   l.Add(GetType().GetField("Expression",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("Alias",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public)); 
  }

  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   BuildASTField(Expression,builder,format);
   if (Alias!=null)
   {
    builder.Space();
    Alias.BuildSQL(builder,format);
   } //if
  }
 } //class OracleSQLModelColumn

 /// <summary>
 /// Renders the optional partition part, then "Dimension By (Columns1) Measures (Columns2)".
 /// </summary>
 public class OracleSQLModelColumnClauses: AstNode
 {
  public OracleSQLQueryPartitionClause Partition;
  public AstTokenIdentifier PartitionAlias;
  public OracleSQLModelColumnsList Columns1;
  public OracleSQLModelColumnsList Columns2;

  public OracleSQLModelColumnClauses(BaseSQLContext sqlContext): base(sqlContext) {}

  protected override void GetASTFields(AstFieldList l)
  {
   base.GetASTFields(l);
   l.Add(GetType().GetField("Partition",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("PartitionAlias",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("Columns1",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("Columns2",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
  }

  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   // Partition and PartitionAlias are passed with true and the column lists with false. No Space
   // call is made here between these parts and "Dimension".
   BuildASTField(Partition,builder,format,true); BuildASTField(PartitionAlias,builder,format,true);
   builder.WriteKeyword("Dimension"); builder.Space(); builder.WriteKeyword("By"); builder.Space();
   builder.WriteSymbol("(");
   BuildASTField(Columns1,builder,format,false);
   builder.WriteSymbol(")");
   builder.Space();
   builder.WriteKeyword("Measures"); builder.Space();
   builder.WriteSymbol("(");
   BuildASTField(Columns2,builder,format,false);
   builder.WriteSymbol(")");
  }
 } //class OracleSQLModelColumnClauses

 /// <summary>
 /// Holds the NAV and UNIQUE choices for cell references as two enums.
 /// </summary>
 public class OracleSQLModelCellReferenceOptions: AstNode
 {
  public OracleNavType NavType;
  public OracleUniqueType UniqueType;

  public OracleSQLModelCellReferenceOptions(BaseSQLContext sqlContext): base(sqlContext) {}

  public override void Assign(object source)
  {
   base.Assign(source);
   if (source is OracleSQLModelCellReferenceOptions)
   {
    NavType=((OracleSQLModelCellReferenceOptions)source).NavType;
    UniqueType=((OracleSQLModelCellReferenceOptions)source).UniqueType; 
   } //if
  }

  public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
  {
   // Records whether a Nav phrase was written, so that a Unique phrase gets a leading space only
   // in that case.
   bool SpaceNeeaded=false;
   switch (NavType)
   {
    case OracleNavType.Ignore: SpaceNeeaded=true; builder.WriteKeyword("Ignore"); builder.Space(); builder.WriteKeyword("Nav"); break;
    case OracleNavType.Keep: SpaceNeeaded=true; builder.WriteKeyword("Keep"); builder.Space(); builder.WriteKeyword("Nav"); break;
   }
   switch (UniqueType)
   {
    // For example, Keep plus SingleReference gives "Keep Nav Unique Single Reference", while
    // Dimension alone gives "Unique Dimension" with no leading space.
    case OracleUniqueType.Dimension: if (SpaceNeeaded) builder.Space(); builder.WriteKeyword("Unique"); builder.Space(); builder.WriteKeyword("Dimension"); break;
    case OracleUniqueType.SingleReference: if (SpaceNeeaded) builder.Space(); builder.WriteKeyword("Unique"); builder.Space(); builder.WriteKeyword("Single"); builder.Space(); builder.WriteKeyword("Reference"); break;
   }
  }
 } //class OracleSQLModelCellReferenceOptions

 /// <summary>
 /// A named reference model made of a subquery, its column clauses and its cell reference options.
 /// </summary>
 public class OracleSQLModelReference: AstNode
 {
  public AstTokenIdentifier Name;
  public SQLSubSelectStatement SubQuery;
  public OracleSQLModelColumnClauses ColumnClauses;
  public OracleSQLModelCellReferenceOptions CellReferenceOptions;
  /// <summary>
  /// This class overrides only GetASTFields, which registers all four fields as child nodes.
  /// </summary>
  public OracleSQLModelReference(BaseSQLContext sqlContext): base(sqlContext) {}

  protected override void GetASTFields(AstFieldList l)
  {
   base.GetASTFields(l);
   l.Add(GetType().GetField("Name",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("SubQuery",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("ColumnClauses",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
   l.Add(GetType().GetField("CellReferenceOptions",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public));
  }
 } //class OracleSQLModelReference
} //namespace lanleRa.PelroTec.QueryBuilder
