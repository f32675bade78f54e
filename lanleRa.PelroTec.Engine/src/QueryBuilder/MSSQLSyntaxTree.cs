/*
 * Defines syntax-tree nodes for MS SQL constructs: a COLLATE suffix, full-text functions used as
 * FROM sources, full-text predicates in conditions, and the COMPUTE clause with its aggregate
 * items. It also defines two extenders, which the syntax provider registers for expression items
 * and subquery selects, that add COLLATE after an expression and TOP and INTO to SELECT. Each
 * class lists its public fields by name via reflection in GetASTFields, so every name string must
 * match its field exactly, and each writes its SQL text through SQLBuilder.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  /// <summary>
  /// Use conversion to other collation
  /// </summary>
  public class MSSQLCollate : AstNode
  {
    /// <summary>
    /// Identifier written after the COLLATE keyword.
    /// </summary>
    public AstTokenIdentifier Collation;

    public MSSQLCollate(BaseSQLContext sqlContext)
      : base(sqlContext)
    { 
    }

    protected override void GetASTFields(AstFieldList l)
    {
      base.GetASTFields(l);

      // GetField looks the field up by this exact string, so renaming Collation without updating
      // it leaves the field unregistered.
      l.Add(GetType().GetField("Collation", Helpers.FieldFlags));
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      // Produces text shaped like "Collate <name>"; the extender below places it after an
      // expression.
      builder.WriteKeyword("Collate");
      builder.Space();
      BuildASTField(Collation, builder, format);
    }

  }

  /// <summary>
  /// FROM source written as a function call: FuncName(FromObj, column or *, What[, Count]), where
  /// FromObj is inherited from the base class.
  /// </summary>
  public class MSSQLFromFullTextQuery : SQLFromObject
  {
    public AstToken FuncName;
    public SQLObjectColumn FromCol;
    public AstToken What;
    public AstTokenNumber Count;

    public MSSQLFromFullTextQuery(BaseSQLContext sqlContext)
      : base(sqlContext)
    {
    }

    protected override void GetASTFields(AstFieldList l)
    {
      base.GetASTFields(l);

      l.Add(GetType().GetField("FuncName", Helpers.FieldFlags));
      l.Add(GetType().GetField("FromCol", Helpers.FieldFlags));
      l.Add(GetType().GetField("What", Helpers.FieldFlags));
      l.Add(GetType().GetField("Count", Helpers.FieldFlags));
    }

    public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      BuildASTField(FuncName, builder, format);
      builder.WriteSymbol("(");
      BuildASTField(FromObj, builder, format);
      builder.WriteSymbol(",");
      // A null column is written as *, so with table T, no column, What 'x' and Count 10 the
      // output is shaped like FuncName(T,*,'x',10).
      if (FromCol != null)
        FromCol.BuildSQL(builder, format);
      else
        builder.WriteSymbol("*");
      builder.WriteSymbol(",");
      BuildASTField(What, builder, format);
      // Count is optional; when it is null both it and its leading comma are omitted.
      if (Count != null)
      {
        builder.WriteSymbol(",");
        Count.BuildSQL(builder, format);
      }
      builder.WriteSymbol(")");
    }

  }

  /// <summary>
  /// One COMPUTE item: an aggregate name followed by its parenthesized expression.
  /// </summary>
  public class SQLComputeItem : AstNode
  {
    public SQLQualifiedName FuncName;
    public SQLExpressionItem Expression;

    public SQLComputeItem(BaseSQLContext sqlContext)
      : base(sqlContext)
    {
    }

    protected override void GetASTFields(AstFieldList l)
    {
      base.GetASTFields(l);

      l.Add(GetType().GetField("FuncName", Helpers.FieldFlags));
      l.Add(GetType().GetField("Expression", Helpers.FieldFlags));
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      if (FuncName != null)
      {
        // FuncName is passed to AggregateNormalize each time the node is built, before it is
        // written; a null FuncName writes only the parenthesized expression.
        SQLContext.AggregateNormalize(FuncName);
        FuncName.BuildSQL(builder, format);
      }
      builder.WriteSymbol("(");
      BuildASTField(Expression, builder, format);
      builder.WriteSymbol(")");
    }
  }


  /// <summary>
  /// The items come from the inherited list and are written by base.BuildSQLDirect between COMPUTE
  /// and an optional BY list.
  /// </summary>
  public class SQLComputeClause : AstNodeWithList
  {
    public SQLExpressionList ByPart;

    public SQLComputeClause(BaseSQLContext sqlContext)
      : base(sqlContext)
    {
    }

    protected override void GetASTFields(AstFieldList l)
    {
      base.GetASTFields(l);

      l.Add(GetType().GetField("ByPart", Helpers.FieldFlags));
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      builder.WriteKeyword("Compute");
      builder.Space();
      // The indent is opened before the items and closed after BY, so both the item list and the
      // BY list share it.
      builder.AddIndent(format.IndentInPart);
      base.BuildSQLDirect(builder, format);
      if (ByPart != null)
      {
        builder.Space();
        builder.WriteKeyword("By");
        builder.Space();
        ByPart.BuildSQL(builder, format);
      }
      builder.EndIndent();
    }

  }

  /// <summary>
  /// Full-text predicate written as FunctionName(column or *, What); a null column is written as *.
  /// </summary>
  public class SQLExpressionFulltextSearchItem : SQLExpressionItem
  {
    public AstToken FunctionName;
    public SQLObjectColumn Column;
    public AstToken What;

    public SQLExpressionFulltextSearchItem(BaseSQLContext sqlContext)
      : base(sqlContext)
    {
    }

    protected override void GetASTFields(AstFieldList l)
    {
      base.GetASTFields(l);

      l.Add(GetType().GetField("FunctionName", Helpers.FieldFlags));
      l.Add(GetType().GetField("Column", Helpers.FieldFlags));
      l.Add(GetType().GetField("What", Helpers.FieldFlags));
    }

    public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      BuildASTField(FunctionName, builder, format);
      builder.WriteSymbol("(");
      if (Column != null)
        Column.BuildSQL(builder, format);
      else
        builder.WriteSymbol("*");
      builder.WriteSymbol(",");
      BuildASTField(What, builder, format);
      builder.WriteSymbol(")");
    }

    public override bool IsLogical()
    {
      // Reports itself as logical, since this item is a condition rather than a value.
      return true;
    }

  }

  /// <summary>
  /// Replaces the SELECT output for subqueries so that TOP follows the select mode and INTO comes
  /// after the select list and before FROM.
  /// </summary>
  public class MSSQLSubQuerySelectExpressionExtender : AstExtender
  {
    public SQLSubQueryTopPart Top;
    public SQLQualifiedName Into;

    public MSSQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext)
      : base(sqlContext)
    {
    }

    protected override void GetASTFields(AstFieldList l)
    {
      base.GetASTFields(l);

      l.Add(GetType().GetField("Top", Helpers.FieldFlags));
      l.Add(GetType().GetField("Into", Helpers.FieldFlags));
    }

    public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      SQLSubQuerySelectExpression ast = (SQLSubQuerySelectExpression)n;
      builder.WriteKeyword("Select");
      builder.AddIndent(format.IndentInPart);
      // The select-mode output precedes TOP, giving SELECT <mode> TOP ... <items>.
      ast.BuildSelectMode(builder, format);
      BuildTopClause(builder, format);
      if (format.NewLineAfterPartKeywords)
        builder.NewLine();
      ast.BuildSelectListItems(builder, format);
      // The indent is closed before INTO, so INTO starts at the outer level like FROM and WHERE.
      builder.EndIndent();
      BuildIntoClause(builder, format);
      ast.BuildFromClause(builder, format);
      ast.BuildWhereClause(builder, format);
      ast.BuildGroupByClause(builder, format);
      ast.BuildHavingClause(builder, format);
      ast.BuildOrderByClause(builder, format);
    }

    private void BuildIntoClause(SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      if (Into != null)
      {
        // INTO is written only when Into is set, starting a new line or just a space according to
        // MainPartsFromNewLine.
        builder.NewLineOrSpace(format.MainPartsFromNewLine, 0);
        builder.WriteKeyword("Into");
        builder.AddIndent(format.IndentInPart);
        builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
        Into.BuildSQL(builder, format);
        builder.EndIndent();
      }
    }

    private void BuildTopClause(SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      if (Top != null)
      {
        // TOP is written only when Top is set, separated from the preceding text by a space.
        builder.Space();
        Top.BuildSQL(builder, format);
      }
    }


  }

  public class MSSQLExpressionItemExtender : AstExtender
  {
    public MSSQLCollate Collate;

    public MSSQLExpressionItemExtender(BaseSQLContext sqlContext)
      : base(sqlContext)
    {
    }

    protected override void GetASTFields(AstFieldList l)
    {
      base.GetASTFields(l);

      l.Add(GetType().GetField("Collate", Helpers.FieldFlags));
    }

    public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
    {
      // The base output comes first and COLLATE is appended after a space, giving text shaped like
      // "<expression> Collate <name>".
      base.BuildSQLForNode(n, builder, format);
      if (Collate != null)
      {
        builder.Space();
        Collate.BuildSQL(builder, format);
      }
    }
  }

}
