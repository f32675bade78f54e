/*
 * Turns a token stream into SQL syntax-tree nodes by recursive descent. Each method consumes
 * tokens with Get(), reads the text of the token just consumed from t.val, and builds nodes bound
 * to the shared SQLContext. No method here picks an alternative by looking at tokens:
 * GetWayNode().Data chooses it, where 0..n selects a switch case and 1 marks that an optional or
 * repeated part is present. Rules call each other in grammar order, from select items to
 * expressions to CASE, CAST and CONVERT, and from table sources to joins to hints. Any decision
 * value no case matches throws an Exception with the message Inadmissible value.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
  internal partial class MSSQLParser : BaseParser {

    
    #pragma warning disable 219

    /// <summary>
    /// Builds one SQLExpressionConstant from a literal or a value keyword, and consumes exactly one
    /// token on every path, including the delegated stringLiteral and systemVariable ones. Cases 0,
    /// 1 and 4 keep the consumed text as a number, case 5 as a string and case 6 as a builtin.
    /// Cases 2 and 8 to 13 store a fixed spelling, so the stored keyword does not depend on how the
    /// source wrote it.
    /// </summary>
    public void constant( out SQLExpressionItem ei ) {
      switch(GetWayNode().Data) {
        case  0: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
          break;
        case  1: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
          break;
        case  2: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword("Null", false, Indent.Row);
          break;
        case  3: 
          AstTokenString tmpStringLiteral1;
          stringLiteral(out tmpStringLiteral1);
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).Add(tmpStringLiteral1);
          break;
        case  4: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
          break;
        case  5: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddString(t.val, false, Indent.Row);
          break;
        case  6: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddBuiltin(t.val, false, Indent.Row);
          break;
        case  7: 
          // systemVariable consumes one token in every case, so t.val on the next line is that
          // token's text and the keyword keeps its written form.
          systemVariable();
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword(t.val, false, Indent.Row);
          break;
        case  8: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword("Current_TimeStamp", false, Indent.Row);
          break;
        case  9: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword("Current_User", false, Indent.Row);
          break;
        case  10: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword("Session_User", false, Indent.Row);
          break;
        case  11: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword("System_User", false, Indent.Row);
          break;
        case  12: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword("IdentityCol", false, Indent.Row);
          break;
        case  13: 
          Get(); 
          ei = new SQLExpressionConstant(SQLContext);
          ((SQLExpressionConstant)ei).AddKeyword("User", false, Indent.Row);
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Parses a call whose name comes from builtInFunctionName or qualifiedName, then decides from
    /// the name alone whether the result is an aggregate or an ordinary function. Two Get() calls
    /// frame the argument part: one right after the name and one at the very end. prefix starts as
    /// All, so an aggregate with no written prefix still gets a defined value.
    /// </summary>
    public void SQLFunction(out SQLExpressionItem  ei) {
      SQLQualifiedName  tmpQualifiedName1;
      SQLExpressionList  tmpFunctionParametersList1;
      SQLAggregateParamPrefix  prefix = SQLAggregateParamPrefix.All;
      switch(GetWayNode().Data) {
        case  0: 
          builtInFunctionName(out tmpQualifiedName1);
          break;
        case  1: 
          qualifiedName(out tmpQualifiedName1);
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
      // Consumes the token between the name and the arguments; both cases below rely on it already
      // being gone.
      Get();
      switch(GetWayNode().Data) {
        // A single consumed token stands in for the whole argument list. Only Name is set on the
        // aggregate; Params and Prefix keep whatever SQLExpressionAggregate starts with.
        case  0: 
          Get(); 
          ei = new SQLExpressionAggregate(SQLContext);
          ((SQLExpressionAggregate)ei).Name = tmpQualifiedName1;
          break;
        case  1: 
          // Optional prefix word: case 0 consumes it and leaves prefix at All, case 1 consumes it
          // and switches to Distinct.
          if (GetWayNode().Data == 1) {
            switch(GetWayNode().Data) {
              case  0: 
                Get();
                break;
              case  1: 
                Get();
                prefix = SQLAggregateParamPrefix.Distinct;
                break;
              default: 
                throw new Exception("Inadmissible value.");
            }
          }
          // Leaves the list null when no argument follows, and that null is stored as Params in
          // either branch.
          functionParametersList(out tmpFunctionParametersList1);
          // The name counts as an aggregate if SQLContext lists it as a prefixed, plain or custom
          // aggregate. Only then is the name normalized and given the prefix, so a prefix read
          // before a non-aggregate name is not stored.
          if (SQLContext.IsNameOfPrefixedAggregate(tmpQualifiedName1) || SQLContext.IsNameOfAggregate(tmpQualifiedName1) || SQLContext.IsNameOfCustomAggregate(tmpQualifiedName1)) {
            ei = new SQLExpressionAggregate(SQLContext);
            ((SQLExpressionAggregate)ei).Name = tmpQualifiedName1;
            SQLContext.AggregateNormalize(((SQLExpressionAggregate)ei).Name);
            ((SQLExpressionAggregate)ei).Prefix = prefix;
            ((SQLExpressionAggregate)ei).Params = tmpFunctionParametersList1;
          } else {
            ei = new SQLExpressionFunction(SQLContext);
            ((SQLExpressionFunction)ei).Name = tmpQualifiedName1;
            ((SQLExpressionFunction)ei).Params = tmpFunctionParametersList1;
          }
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
      // Consumes the token that closes the argument part.
      Get();
    }
    
    /// <summary>
    /// Builds the whole window call as one flat SQLExpressionNodeList whose items stay in output
    /// order: the function, Over, an opening symbol, an optional Partition By list, an optional
    /// Order By clause and a closing symbol. Keywords and spaces are added here with fixed
    /// spellings. For example SUM(x) OVER (PARTITION BY a, b ORDER BY c) becomes function, space,
    /// Over, space, "(", Partition, space, By, space, a, ",", space, b, space, Order, By, space,
    /// clause, ")".
    /// </summary>
    public void analyticExpression( out SQLExpressionItem ei ) {
      SQLExpressionItem tmpSQLFunction1;
      SQLExpressionItem tmpexpression1;
      SQLOrderByClause tmporderByClause1;
      ei = new SQLExpressionNodeList(SQLContext);
      AstNodeWithList nl = new AstNodeWithList(SQLContext);
      ((SQLExpressionNodeList)ei).Items = nl;
      SQLFunction( out tmpSQLFunction1 );
      nl.Add(tmpSQLFunction1)
      ;
      nl.AddSpace(Indent.Row);
      // Each Get() in this method is paired with fixed text added after it, so the consumed
      // token's own spelling is never copied into the list.
      Get();
      nl.AddKeyword("Over", false, Indent.Row);
      nl.AddSpace(Indent.Row);
      Get();
      nl.AddSymbol("(", false, Indent.Row);
      bool isPartition = false;
      if (GetWayNode().Data == 1) {
        Get();
        isPartition = true;
        nl.AddKeyword("Partition", false, Indent.Row);
        nl.AddSpace(Indent.Row);
        Get();
        nl.AddKeyword("By", false, Indent.Row);
        nl.AddSpace(Indent.Row);
        expression( out tmpexpression1 );
        nl.Add(tmpexpression1);
        // Each further partition expression is parsed before its comma is appended. The comma is
        // still added to the list first, so the output reads a, b and not a b,.
        while(GetWayNode().Data == 1) {
          Get();
          expression( out tmpexpression1 );
          nl.AddSymbol(",", false, Indent.Row);
          nl.AddSpace(Indent.Row);
          nl.Add(tmpexpression1);
        }
      }
      if (GetWayNode().Data == 1) {
        // The separating space is needed only after a Partition By list; without one, Order
        // follows the opening symbol directly.
        if (isPartition) {
          nl.AddSpace(Indent.Row);
        }
        // orderByClause runs before Order and By are appended, but its node is added after them,
        // so the keywords come before the clause in the output.
        orderByClause( out tmporderByClause1 );
        nl.AddKeyword("Order", false, Indent.Row);
        nl.AddKeyword("By", true, Indent.Row);
        nl.AddSpace(Indent.Row);
        nl.Add(tmporderByClause1);
      }
      Get();
      nl.AddSymbol(")", false, Indent.Row);
    }

    /// <summary>
    /// Handles both CASE forms with one SQLExpressionCaseFunction. In the simple form (case 0),
    /// Value holds the operand and each Test is an ordinary expression. In the searched form (case
    /// 1), Value is never set and each Test is a logical expression. Either form yields at least
    /// one SQLCaseFunctionItem, and ElseExpression stays unset unless an else part is present. For
    /// example CASE s WHEN 1 THEN 'a' WHEN 2 THEN 'b' END gives Value s and two items.
    /// </summary>
    public void caseFunction( out SQLExpressionItem ei ) {
      ei = new SQLExpressionCaseFunction(SQLContext);
      var thisei = (SQLExpressionCaseFunction) ei;
      
      // Consumes the opening keyword before the form is chosen.
      Get();
      SQLCaseFunctionItem item;
      switch(GetWayNode().Data) {
        case  0: 
          expression( out thisei.Value );

          // The item is added to the list before its Test and Result are filled through out
          // parameters. This works because the list holds the same object reference.
          item = new SQLCaseFunctionItem(SQLContext);
          thisei.Add(item);
          // The Get() before Test and the Get() before Result consume the separating keywords, so
          // each expression starts at the right token.
          Get();
          expression( out item.Test );
          Get();
          expression( out item.Result );
          while(GetWayNode().Data == 1) {
            item = new SQLCaseFunctionItem(SQLContext);
            thisei.Add(item);
            Get();
            expression( out item.Test );
            Get();
            expression( out item.Result );
          }
          break;
        case  1: 
          item = new SQLCaseFunctionItem(SQLContext);
          thisei.Add(item);
          Get();
          expressionLogical( out item.Test );
          Get();
          expression( out item.Result );
          while(GetWayNode().Data == 1) {
            item = new SQLCaseFunctionItem(SQLContext);
            thisei.Add(item);
            Get();
            expressionLogical( out item.Test );
            Get();
            expression( out item.Result );
          }
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
      if (GetWayNode().Data == 1) {
        Get();
        expression( out thisei.ElseExpression );
      }
      // Consumes the closing keyword whether or not an else part was read.
      Get();
    }

    /// <summary>
    /// Reads a cast in this order: name token, opening token, the operand into LExpression, a
    /// separator token, the target type into CastToType, and a closing token. For example CAST(x AS
    /// int) sets LExpression to x and CastToType to int. The operand is read before the type, the
    /// reverse of convertFunction.
    /// </summary>
    public void castFunction( out SQLExpressionItem ei ) {
      ei = new SQLExpressionCast(SQLContext);
      var thisei = (SQLExpressionCast) ei;
      
      Get();
      Get();
      expression( out thisei.LExpression );
      Get();
      this.SQLType( out thisei.CastToType );
      Get();
    }

    /// <summary>
    /// Reads the target type first, the operand second, then an optional style number. For example
    /// CONVERT(varchar(10), d, 120) sets CastToType to varchar(10), LExpression to d and Style to
    /// 120. Without a third argument, Style stays unset.
    /// </summary>
    public void convertFunction( out SQLExpressionItem ei ) {
      ei = new SQLExpressionConvert(SQLContext);
      var thisei = (SQLExpressionConvert) ei;
      
      Get();
      Get();
      this.SQLType( out thisei.CastToType );
      Get();
      expression( out thisei.LExpression );
      // Consumes two tokens: the separator, then the number whose text t.val holds when Style is
      // built.
      if (GetWayNode().Data == 1) {
        Get();
        Get();
        thisei.Style = new AstTokenNumber(SQLContext, t.val);
      }
      Get();
    }

    /// <summary>
    /// Builds an ordinary SQLExpressionFunction with one of four fixed name spellings. Its first
    /// parameter is the raw date part token, not an expression. Each remaining argument is parsed
    /// as an expression after a consumed separator and appended in order. For example DATEADD(day,
    /// 1, d) gives Name DateAdd and Params day, 1, d. Params is always a new AstNodeWithList here,
    /// so it is never null, unlike the result of functionParametersList.
    /// </summary>
    public void dateFunctionWithDatePartParam( out SQLExpressionItem ei ) {
      ei = new SQLExpressionFunction(SQLContext);
      var thisei = (SQLExpressionFunction)ei;
      
      thisei.Name = new SQLQualifiedName(SQLContext);
      switch(GetWayNode().Data) {
        case  0: 
          Get(); 
          thisei.Name.AddName("DateName", false);
          break;
        case  1: 
          Get(); 
          thisei.Name.AddName("DatePart", false);
          break;
        case  2: 
          Get(); 
          thisei.Name.AddName("DateDiff", false);
          break;
        case  3: 
          Get(); 
          thisei.Name.AddName("DateAdd", false);
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
      // Consumes the token between the name and the date part.
      Get();
      AstTokenBuiltin tmpDatePart;
      datePart(out tmpDatePart);
      thisei.Params = new AstNodeWithList(SQLContext);
      thisei.Params.Add(tmpDatePart);
      while(GetWayNode().Data == 1) {
        Get();
        SQLExpressionItem tmpexpression1;
        expression( out tmpexpression1 );
        thisei.Params.Add(tmpexpression1);
      }
      // Consumes the closing token.
      Get();
    }

    /// <summary>
    /// Consumes the leading keyword, then reads the collation name as an identifier into Collation.
    /// </summary>
    public void collate( out MSSQLCollate c) {
      c = new MSSQLCollate(SQLContext);
      Get();
      identifier(out c.Collation);
    }

    /// <summary>
    /// Takes the next token's text as is and wraps it as a builtin; this method does not check
    /// which date parts are allowed.
    /// </summary>
    public void datePart( out AstTokenBuiltin dp ) {
      Get();
      dp = new AstTokenBuiltin(SQLContext, t.val);
    }

    /// <summary>
    /// Builds a SQLTypeStandard whose Tokens list spells the type, then appends an optional size.
    /// Case 0 takes any qualified name. Cases 1, 2 and 4 turn a two-token type into fixed words.
    /// Case 3 handles Char or Character with an optional National before it and an optional Varying
    /// after it. st is assigned before parsing, so it already refers to the object whose list is
    /// filled below.
    /// </summary>
    public void SQLType( out SQLType st ) {
      SQLQualifiedName  tmpQualifiedName1;
      
      var tcThis = new SQLTypeStandard(SQLContext);
      var nl = new AstNodeWithList(SQLContext);
      tcThis.Tokens = nl;
      
      st=tcThis;
      switch(GetWayNode().Data) {
        case  0: 
          qualifiedName(out tmpQualifiedName1);
          nl.Add(tmpQualifiedName1)
          ;
          break;
        case  1: 
          Get();
          Get();
          nl.AddIdentifier("National");
          nl.AddIdentifier("Text", true);
          break;
        case  2: 
          Get();
          Get();
          nl.AddIdentifier("Double");
          nl.AddIdentifier("Precision", true);
          break;
        case  3: 
          // For example, NATIONAL CHARACTER VARYING adds National, a space, Character and Varying,
          // while plain CHAR adds only Char.
          if (GetWayNode().Data == 1) {
            Get();
            nl.AddIdentifier("National");
            nl.AddSpace();
          }
          switch(GetWayNode().Data) {
            case  0: 
              Get(); 
              nl.AddIdentifier("Char");
              break;
            case  1: 
              Get(); 
              nl.AddIdentifier("Character");
              break;
            default: 
              throw new Exception("Inadmissible value.");
          }
          if (GetWayNode().Data == 1) {
            Get();
            nl.AddIdentifier("Varying", true);
          }
          break;
        case  4: 
          Get();
          Get();
          nl.AddIdentifier("Binary");
          nl.AddIdentifier("Varying", true);
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
      // Optional size: one token is consumed before the first number and one before the optional
      // second number, and the closing token is consumed last. For example decimal(10,2) appends
      // "(", 10, ",", 2 and ")" after the name, and varchar(50) appends "(", 50 and ")".
      if (GetWayNode().Data == 1) {
        Get();
        Get();
        nl.AddSymbol("(");
        nl.AddNumber(t.val);
        if (GetWayNode().Data == 1) {
          Get();
          Get();
          nl.AddSymbol(",");
          nl.AddNumber(t.val);
        }
        nl.AddSymbol(")");
        Get();
      }
    }

    /// <summary>
    /// Reads one select list entry in one of four shapes and returns a node of the matching class.
    /// Case 0 consumes a single token for all columns. Case 2 reads an object name followed by one
    /// consumed token for all columns of that object. Cases 1 and 3 give an expression item. si
    /// starts null, but every case either assigns it or throws.
    /// </summary>
    public void selectItem( out SQLSelectItem si ) {
      si = null;
      switch(GetWayNode().Data) {
        case  0: 
          Get(); 
          si = new SQLSelectItemAllColumns(SQLContext);
          break;
        // Alias-first form: aliasExpression fills the given SQLAliasEqualsExpression, and the
        // Get() consumes the token between alias and expression. The alias is attached only after
        // the expression is parsed.
        case  1: 
          SQLAliasExpression aenl = new SQLAliasEqualsExpression(SQLContext);
          aliasExpression( aenl );
          Get();
          si = new SQLSelectItemExpression(SQLContext);
          expression( out ((SQLSelectItemExpression)si).Expression );
          ((SQLSelectItemExpression)si).Alias = aenl;
          break;
        case  2: 
          si = new SQLSelectItemAllTableColumns(SQLContext);
          dbObject(out 
          ((SQLSelectItemAllTableColumns)si).DatabaseObject);
          Get();
          break;
        case  3: 
          si = new SQLSelectItemExpression(SQLContext);
          expression( out 
          ((SQLSelectItemExpression)si).Expression );
          // The outer decision says an alias follows. The inner test is a separate decision that
          // says the AS word is written, and it sets AsKeyword.
          if (GetWayNode().Data == 1) {
            SQLAliasExpression al = new SQLAliasExpressionAlias(SQLContext);
            if (GetWayNode().Data == 1) {
              Get();
              ((SQLAliasExpressionAlias)al).AsKeyword = true;
            }
            aliasExpression( al );
            ((SQLSelectItemExpression)si).Alias = al;
          }
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Reads a dotted name of one to four parts; each nested decision adds one more leading part.
    /// Every part is inserted at index 0, so the list ends up reversed: for a.b.c it holds a, then
    /// b a, then c b a, and index 0 holds the last written name. A part chosen by case 1 consumes
    /// no token and inserts an empty identifier, so a name with an omitted part keeps each
    /// remaining name at its position.
    /// </summary>
    public void dbObject( out SQLDatabaseObject o ) {
      o = new SQLDatabaseObject(SQLContext);
      AstTokenIdentifier  tmpidentifier1;
      
      
      if (GetWayNode().Data == 1) {
        if (GetWayNode().Data == 1) {
          if (GetWayNode().Data == 1) {
            switch(GetWayNode().Data) {
              case  0: 
                identifier(out tmpidentifier1)
                ;
                o.Insert(0, tmpidentifier1);
                break;
              case  1: 
                o.InsertIdentifier(0, "", false, Indent.Row);
                break;
              default: 
                throw new Exception("Inadmissible value.");
            }
            // Consumes the separator after the part just inserted.
            Get();
          }
          switch(GetWayNode().Data) {
            case  0: 
              identifier(out tmpidentifier1)
              ;
              o.Insert(0, tmpidentifier1);
              break;
            case  1: 
              o.InsertIdentifier(0, "", false, Indent.Row);
              break;
            default: 
              throw new Exception("Inadmissible value.");
          }
          Get();
        }
        switch(GetWayNode().Data) {
          case  0: 
            identifier(out tmpidentifier1)
            ;
            o.Insert(0, tmpidentifier1);
            break;
          case  1: 
            o.InsertIdentifier(0, "", false, Indent.Row);
            break;
          default: 
            throw new Exception("Inadmissible value.");
        }
        Get();
      }
      // The last written part is always required and always ends up at index 0.
      identifier(out tmpidentifier1)
      ;
      o.Insert(0, tmpidentifier1);
    }

    /// <summary>
    /// Appends to the given group the first source, then each joined source in order. A null result
    /// is skipped, so fi grows only by sources that were actually built.
    /// </summary>
    public void tableSource(SQLFromGroup fi) {
      var thisfi = fi;
      SQLFromSource tmpsubTableSource1;
      SQLFromSource tmpjoinedTable1;
      subTableSource(out tmpsubTableSource1);
      if (tmpsubTableSource1 != null) {
        thisfi.Add(tmpsubTableSource1);
      }
      while(GetWayNode().Data == 1) {
        joinedTable(out tmpjoinedTable1);
        if (tmpjoinedTable1 != null) {
          thisfi.Add(tmpjoinedTable1);
        }
      }
    }

    /// <summary>
    /// Reads one table source without the joins that follow it. Case 0 covers a nested group or
    /// derived query after an opening token, table-valued functions, plain objects with optional
    /// alias and hints, full-text table functions, and a builtin function form with a leading
    /// token. Case 1 covers OpenQuery. fs is assigned on every path or an Exception is thrown, so
    /// callers never get an unassigned value.
    /// </summary>
    public void subTableSource( out SQLFromSource fs ) {
      switch(GetWayNode().Data) {
        case  0: 
          switch(GetWayNode().Data) {
            case  0: 
              // The opening token consumed here is matched by the Get() after the nested group or
              // after the subquery.
              Get(); 
              switch(GetWayNode().Data) {
                case  0: 
                  fs = new SQLFromGroup(SQLContext);
                  tableSource(fs as SQLFromGroup);
                  Get();
                  break;
                case  1: 
                  // A derived query always gets an alias, because aliasObject is called
                  // unconditionally. Its column name list, when present, is read between two
                  // consumed tokens.
                  fs = new SQLFromQuery(SQLContext);
                  subSelectStatement(out 
                  ((SQLFromQuery)fs).SubQuery);
                  Get();
                  aliasObject(out 
                  fs.Alias);
                  if (GetWayNode().Data == 1) {
                    Get();
                    aliasExpressionList(out 
                    ((SQLFromQuery)fs).ColumnNamesList);
                    Get();
                  }
                  break;
                default: 
                  throw new Exception("Inadmissible value.");
              }
              break;
            case  1: 
              fs = new SQLFromFunction(SQLContext);
              dbObject(out 
              ((SQLFromFunction)fs).Name);
              Get();
              functionParametersList(out 
              ((SQLFromFunction)fs).Params);
              Get();
              if (GetWayNode().Data == 1) {
                aliasObject(out 
                fs.Alias);
              }
              break;
            case  2: 
              fs = new SQLFromObject(SQLContext);
              // The extender is taken before FromObj is filled, and the cast requires the Extender
              // of the new SQLFromObject to be an MSSQLFromSourceExtender. The hint list is stored
              // on the extender, not on fs.
              var thisfo = (MSSQLFromSourceExtender)fs.Extender;
              dbObject(out 
              ((SQLFromObject)fs).FromObj);
              // The alias, if any, is read before the hint list.
              if (GetWayNode().Data == 1) {
                aliasObject(out 
                fs.Alias);
              }
              if (GetWayNode().Data == 1) {
                joinObjectHint(out thisfo.ObjectJoinHint);
              }
              break;
            case  3: 
              // Reads the full-text function in this order: keyword, opening token, target object,
              // separator, a column or one consumed token in its place, separator, the search
              // string, an optional count, closing token and optional alias. FromObj is reached
              // through a SQLFromObject cast. When case 1 takes the one-token form, FromCol stays
              // unset.
              fs = new MSSQLFromFullTextQuery(SQLContext);
              switch(GetWayNode().Data) {
                case  0: 
                  Get(); 
                  ((MSSQLFromFullTextQuery)fs).FuncName = new AstTokenKeyword(SQLContext, "ContainsTable");
                  break;
                case  1: 
                  Get(); 
                  ((MSSQLFromFullTextQuery)fs).FuncName = new AstTokenKeyword(SQLContext, "FreeTextTable");
                  break;
                default: 
                  throw new Exception("Inadmissible value.");
              }
              Get();
              dbObject(out 
              ((SQLFromObject)fs).FromObj);
              Get();
              switch(GetWayNode().Data) {
                case  0: 
                  dbColumn(out 
                  ((MSSQLFromFullTextQuery)fs).FromCol);
                  break;
                case  1: 
                  Get();
                  break;
                default: 
                  throw new Exception("Inadmissible value.");
              }
              Get();
              AstTokenString tmpStringLiteral1;
              stringLiteral(out tmpStringLiteral1);
              ((MSSQLFromFullTextQuery)fs).What = tmpStringLiteral1;
              // Consumes the separator, then the number whose text becomes Count.
              if (GetWayNode().Data == 1) {
                Get();
                Get();
                ((MSSQLFromFullTextQuery)fs).Count = new AstTokenNumber(SQLContext, t.val);
              }
              Get();
              if (GetWayNode().Data == 1) {
                aliasObject(out 
                fs.Alias);
              }
              break;
            case  4: 
              // Consumes a leading token, then reads the function the same way as case 1 but
              // builds a SQLFromBuiltInFunction.
              Get();
              fs = new SQLFromBuiltInFunction(SQLContext);
              dbObject(out 
              ((SQLFromFunction)fs).Name);
              Get();
              functionParametersList(out 
              ((SQLFromFunction)fs).Params);
              Get();
              if (GetWayNode().Data == 1) {
                aliasObject(out 
                fs.Alias);
              }
              break;
            default: 
              throw new Exception("Inadmissible value.");
          }
          break;
        case  1: 
          // Name is built directly as a keyword instead of through dbObject, so it always reads
          // OpenQuery. Params may be null when the argument list is empty.
          fs = new SQLFromBuiltInFunction(SQLContext);
          ((SQLFromFunction)fs).Name = new SQLDatabaseObject(SQLContext);
          Get();
          ((SQLFromFunction)fs).Name.AddKeyword("OpenQuery");
          Get();
          functionParametersList(out 
          ((SQLFromFunction)fs).Params);
          Get();
          if (GetWayNode().Data == 1) {
            aliasObject(out 
            fs.Alias);
          }
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Reads one join step after the first source. Case 0 consumes one token and returns a source
    /// with a null JoinKind. Case 1 consumes two tokens and gives a cross join. Case 2 reads a join
    /// kind, a source and a condition. That condition goes on the joined source, or on a group when
    /// nested joins follow the source before its condition.
    /// </summary>
    public void joinedTable( out SQLFromSource js ) {
      SQLJoinKind  tmpjoinKind1 = null;
      switch(GetWayNode().Data) {
        case  0: 
          Get(); 
          subTableSource(out js);
          js.JoinKind = null;
          break;
        case  1: 
          Get();
          Get();
          subTableSource(out js);
          js.JoinKind = new SQLJoinKindCross(SQLContext);
          break;
        case  2: 
          switch(GetWayNode().Data) {
            case  0: 
              switch(GetWayNode().Data) {
                case  0: 
                  Get(); 
                  tmpjoinKind1 = new SQLJoinKindInner(SQLContext);
                  break;
                case  1: 
                  // When the outer word follows, Left, Right and Full are cast to
                  // SQLJoinKindOuter, so these kinds must derive from that class.
                  switch(GetWayNode().Data) {
                    case  0: 
                      Get(); 
                      tmpjoinKind1 = new SQLJoinKindLeft(SQLContext);
                      break;
                    case  1: 
                      Get(); 
                      tmpjoinKind1 = new SQLJoinKindRight(SQLContext);
                      break;
                    case  2: 
                      Get(); 
                      tmpjoinKind1 = new SQLJoinKindFull(SQLContext);
                      break;
                    default: 
                      throw new Exception("Inadmissible value.");
                  }
                  if (GetWayNode().Data == 1) {
                    Get();
                    ((SQLJoinKindOuter)tmpjoinKind1).Outer = true;
                  }
                  break;
                default: 
                  throw new Exception("Inadmissible value.");
              }
              if (GetWayNode().Data == 1) {
                // joinTypeHint only consumes the hint token; nothing from it is stored in the
                // tree.
                joinTypeHint();
              }
              break;
            // No kind word is written here, so the join becomes an inner join with Inner set to
            // false.
            case  1: 
              tmpjoinKind1 = new SQLJoinKindInner(SQLContext);
              ((SQLJoinKindInner)tmpjoinKind1).Inner = false;
              break;
            default: 
              throw new Exception("Inadmissible value.");
          }
          // Consumes the join keyword itself.
          Get();
          subTableSource(out js);
          // Nested joins before the condition: the source is wrapped in a new group together with
          // the joins that follow, and the kind and condition read below go on that group. For
          // example JOIN b JOIN c ON x ON y yields a group of b and c, with c joined on x, and the
          // group itself joined on y.
          if (GetWayNode().Data == 1) {
            var fg = new SQLFromGroup(SQLContext);
            fg.Add(js);
            js = fg;
            SQLFromSource tmpjoinedTable1;
            joinedTable(out tmpjoinedTable1);
            fg.Add(tmpjoinedTable1);
            while(GetWayNode().Data == 1) {
              joinedTable(out tmpjoinedTable1);
              fg.Add(tmpjoinedTable1);
            }
          }
          // Set after any wrapping, so a group receives the kind instead of its first member.
          js.JoinKind = tmpjoinKind1;
          Get();
          // Consumes the condition keyword, then reads the condition as a logical expression into
          // JoinOn.
          expressionLogical(out js.JoinOn);
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Always returns a new alias. AsKeyword records whether the AS word was written, and the alias
    /// name itself is required.
    /// </summary>
    public void aliasObject(out SQLAliasObjectAlias tmpSQLAliasObjectAlias1) {
      tmpSQLAliasObjectAlias1 = new SQLAliasObjectAlias(SQLContext);
      if (GetWayNode().Data == 1) {
        Get();
        tmpSQLAliasObjectAlias1.AsKeyword = true;
      }
      identifier(out 
      tmpSQLAliasObjectAlias1.Alias);
    }

    /// <summary>
    /// Returns null, not an empty list, when no argument is present. Otherwise it adds the first
    /// argument and then each one that follows a consumed separator, in order.
    /// </summary>
    public void functionParametersList( out SQLExpressionList parameters ) {
      parameters = null;
      if (GetWayNode().Data == 1) {
        SQLExpressionItem tmpexpression1;
        expression( out tmpexpression1 );
        parameters = new SQLExpressionList(SQLContext);
        parameters.Add(tmpexpression1);
        while(GetWayNode().Data == 1) {
          Get();
          expression( out tmpexpression1 );
          parameters.Add(tmpexpression1);
        }
      }
    }

    /// <summary>
    /// Builds a list that renders With, an opening symbol, the hints separated by a comma and a
    /// space, and a closing symbol. The first two Get() calls consume the keyword and the opening
    /// token; the last one consumes the closing token. For example WITH (NOLOCK, ROWLOCK) yields
    /// With, "(", NoLock, ",", space, RowLock, ")".
    /// </summary>
    public void joinObjectHint( out AstNodeWithList nl ) {
      nl = new AstNodeWithList(SQLContext);
      Get();
      Get();
      nl.AddKeyword("With", false, Indent.Row);
      nl.AddSymbol("(", false, Indent.Row);
      AstNode tmptableHint1;
      tableHint( out tmptableHint1 );
      nl.Add(tmptableHint1);
      while(GetWayNode().Data == 1) {
        Get();
        tableHint( out tmptableHint1 );
        // The comma is added before the hint node even though the hint is parsed first, which
        // keeps the written order.
        nl.AddSymbol(",", false, Indent.Row);
        nl.AddSpace(Indent.Row);
        nl.Add(tmptableHint1);
      }
      Get();
      nl.AddSymbol(")", false, Indent.Row);
    }

    public void joinTypeHint() {
      switch(GetWayNode().Data) {
        case  0: 
          Get(); 
          break;
        case  1: 
          Get(); 
          break;
        case  2: 
          Get(); 
          break;
        case  3: 
          Get(); 
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Returns either a list for a hint with arguments (case 0) or a single keyword node with a
    /// fixed spelling (cases 1 to 14). In case 0 the first consumed token is written back as the
    /// Index keyword, followed by a bracketed pair of one or two arguments, each an identifier or
    /// a number, or an equals symbol with an identifier. For example INDEX(ix, 5) gives Index,
    /// "(", ix, ",", space, 5, ")".
    /// </summary>
    public void tableHint( out AstNode th ) {
      switch(GetWayNode().Data) {
        case  0: 
          Get();
          var nl = new AstNodeWithList(SQLContext);
          th = nl;
          nl.AddKeyword("Index", false, Indent.Row);
          switch(GetWayNode().Data) {
            case  0: 
              Get();
              nl.AddSymbol("(", false, Indent.Row);
              switch(GetWayNode().Data) {
                case  0: 
                  AstTokenIdentifier tmpidentifier1;
                  identifier(out tmpidentifier1);
                  nl.Add(tmpidentifier1);
                  break;
                case  1: 
                  Get();
                  nl.AddNumber(t.val, false, Indent.Row);
                  break;
                default: 
                  throw new Exception("Inadmissible value.");
              }
              if (GetWayNode().Data == 1) {
                Get();
                nl.AddSymbol(",", false, Indent.Row);
                nl.AddSpace(Indent.Row);
                switch(GetWayNode().Data) {
                  case  0: 
                    AstTokenIdentifier tmpidentifier2;
                    identifier(out tmpidentifier2)
                    ;
                    nl.Add(tmpidentifier2);
                    break;
                  case  1: 
                    Get();
                    nl.AddNumber(t.val, false, Indent.Row);
                    break;
                  default: 
                    throw new Exception("Inadmissible value.");
                }
              }
              Get();
              nl.AddSymbol(")", false, Indent.Row);
              break;
            case  1: 
              Get();
              AstTokenIdentifier tmpidentifier3;
              identifier(out tmpidentifier3);
              nl.AddSymbol("=", false, Indent.Row);
              nl.Add(tmpidentifier3);
              break;
            default: 
              throw new Exception("Inadmissible value.");
          }
          break;
        case  1: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "FastFirstRow");
          break;
        case  2: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "HoldLock");
          break;
        case  3: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "NoLock");
          break;
        case  4: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "PagLock");
          break;
        case  5: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "ReadCommitted");
          break;
        case  6: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "ReadPast");
          break;
        case  7: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "ReadUncommitted");
          break;
        case  8: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "RepeatableRead");
          break;
        case  9: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "RowLock");
          break;
        case  10: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "Serializable");
          break;
        case  11: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "TabLock");
          break;
        case  12: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "TabLockX");
          break;
        case  13: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "UpdLock");
          break;
        case  14: 
          Get(); 
          th = new AstTokenKeyword(SQLContext, "XLock");
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Builds a one-part name from a fixed spelling for words read here instead of through
    /// qualifiedName. All and Distinct are stored as keywords, the rest as builtins.
    /// </summary>
    public void builtInFunctionName( out SQLQualifiedName qn ) {
      qn = new SQLQualifiedName(SQLContext);
      switch(GetWayNode().Data) {
        case  0: 
          Get(); 
          qn.AddKeyword("All", false, Indent.Row);
          break;
        case  1: 
          Get(); 
          qn.AddKeyword("Distinct", false, Indent.Row);
          break;
        case  2: 
          Get(); 
          qn.AddBuiltin("Left");
          break;
        case  3: 
          Get(); 
          qn.AddBuiltin("Right");
          break;
        case  4: 
          Get(); 
          qn.AddBuiltin("Char");
          break;
        case  5: 
          Get(); 
          qn.AddBuiltin("NChar");
          break;
        case  6: 
          Get(); 
          qn.AddBuiltin("Coalesce");
          break;
        case  7: 
          Get(); 
          qn.AddBuiltin("NullIf");
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Every alternative consumes exactly one token and builds nothing; constant reads the consumed
    /// text from t.val afterwards.
    /// </summary>
    public void systemVariable() {
      switch(GetWayNode().Data) {
        case  0: 
          Get();
          break;
        case  1: 
          Get();
          break;
        case  2: 
          Get();
          break;
        case  3: 
          Get();
          break;
        case  4: 
          Get();
          break;
        case  5: 
          Get();
          break;
        case  6: 
          Get();
          break;
        case  7: 
          Get();
          break;
        case  8: 
          Get();
          break;
        case  9: 
          Get();
          break;
        case  10: 
          Get();
          break;
        case  11: 
          Get();
          break;
        case  12: 
          Get();
          break;
        case  13: 
          Get();
          break;
        case  14: 
          Get();
          break;
        case  15: 
          Get();
          break;
        case  16: 
          Get();
          break;
        case  17: 
          Get();
          break;
        case  18: 
          Get();
          break;
        case  19: 
          Get();
          break;
        case  20: 
          Get();
          break;
        case  21: 
          Get();
          break;
        case  22: 
          Get();
          break;
        case  23: 
          Get();
          break;
        case  24: 
          Get();
          break;
        case  25: 
          Get();
          break;
        case  26: 
          Get();
          break;
        case  27: 
          Get();
          break;
        case  28: 
          Get();
          break;
        case  29: 
          Get();
          break;
        case  30: 
          Get();
          break;
        case  31: 
          Get();
          break;
        case  32: 
          Get();
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Every alternative consumes exactly one token and builds nothing. The decision value only has
    /// to name a valid case; any other value throws.
    /// </summary>
    public void keywordAsIdentifier() {
      switch(GetWayNode().Data) {
        case  0: 
          Get();
          break;
        case  1: 
          Get();
          break;
        case  2: 
          Get();
          break;
        case  3: 
          Get();
          break;
        case  4: 
          Get();
          break;
        case  5: 
          Get();
          break;
        case  6: 
          Get();
          break;
        case  7: 
          Get();
          break;
        case  8: 
          Get();
          break;
        case  9: 
          Get();
          break;
        case  10: 
          Get();
          break;
        case  11: 
          Get();
          break;
        case  12: 
          Get();
          break;
        case  13: 
          Get();
          break;
        case  14: 
          Get();
          break;
        case  15: 
          Get();
          break;
        case  16: 
          Get();
          break;
        case  17: 
          Get();
          break;
        case  18: 
          Get();
          break;
        case  19: 
          Get();
          break;
        case  20: 
          Get();
          break;
        case  21: 
          Get();
          break;
        case  22: 
          Get();
          break;
        case  23: 
          Get();
          break;
        case  24: 
          Get();
          break;
        case  25: 
          Get();
          break;
        case  26: 
          Get();
          break;
        case  27: 
          Get();
          break;
        case  28: 
          Get();
          break;
        case  29: 
          Get();
          break;
        case  30: 
          Get();
          break;
        case  31: 
          Get();
          break;
        case  32: 
          Get();
          break;
        case  33: 
          Get();
          break;
        case  34: 
          Get();
          break;
        case  35: 
          Get();
          break;
        case  36: 
          Get();
          break;
        case  37: 
          Get();
          break;
        case  38: 
          Get();
          break;
        case  39: 
          Get();
          break;
        case  40: 
          Get();
          break;
        case  41: 
          Get();
          break;
        case  42: 
          Get();
          break;
        case  43: 
          Get();
          break;
        case  44: 
          Get();
          break;
        case  45: 
          Get();
          break;
        case  46: 
          Get();
          break;
        case  47: 
          Get();
          break;
        case  48: 
          Get();
          break;
        case  49: 
          Get();
          break;
        case  50: 
          Get();
          break;
        case  51: 
          Get();
          break;
        case  52: 
          Get();
          break;
        case  53: 
          Get();
          break;
        case  54: 
          Get();
          break;
        case  55: 
          Get();
          break;
        case  56: 
          Get();
          break;
        case  57: 
          Get();
          break;
        case  58: 
          Get();
          break;
        case  59: 
          Get();
          break;
        case  60: 
          Get();
          break;
        case  61: 
          Get();
          break;
        case  62: 
          Get();
          break;
        case  63: 
          Get();
          break;
        case  64: 
          Get();
          break;
        case  65: 
          Get();
          break;
        case  66: 
          Get();
          break;
        case  67: 
          Get();
          break;
        case  68: 
          Get();
          break;
        case  69: 
          Get();
          break;
        case  70: 
          Get();
          break;
        case  71: 
          Get();
          break;
        case  72: 
          Get();
          break;
        case  73: 
          Get();
          break;
        case  74: 
          Get();
          break;
        case  75: 
          Get();
          break;
        case  76: 
          Get();
          break;
        case  77: 
          Get();
          break;
        case  78: 
          Get();
          break;
        case  79: 
          Get();
          break;
        case  80: 
          Get();
          break;
        case  81: 
          Get();
          break;
        case  82: 
          Get();
          break;
        case  83: 
          Get();
          break;
        default: 
          throw new Exception("Inadmissible value.");
      }
    }



    /// <summary>
    /// The public entry points come in pairs. The WayCalc override passes a WayPointList to the
    /// WayCalc routine of one rule, and the parse override runs that rule and returns its out
    /// value. The rules are selectStatement, subSelectStatement, dbObject, expression, selectItem,
    /// expressionLogical, subTableSource and identifier.
    /// </summary>
    public override void ParseSelectWayCalc(WayPointList ways) {
      selectStatementWayCalc(ways);
    }

    public override SQLSelectStatement ParseSelect() {
      SQLSelectStatement se;
      selectStatement(out se);
      return se;
    }

    public override void ParseSubQueryWayCalc(WayPointList ways) {
      subSelectStatementWayCalc(ways);
    }

    public override SQLSubSelectStatement ParseSubQuery() {
      SQLSubSelectStatement se;
      subSelectStatement(out se);
      return se;
    }

    public override void ParseObjectNameWayCalc(WayPointList ways) {
      dbObjectWayCalc(ways);
    }

    /// <summary>
    /// The returned name keeps dbObject's reversed order, with the last written part at index 0.
    /// </summary>
    public override SQLDatabaseObject ParseObjectName() {
      SQLDatabaseObject od;
      dbObject(out od);
      return od;
    }

    public override void ParseExpressionWayCalc(WayPointList ways) {
      expressionWayCalc(ways);
    }

    public override SQLExpressionItem ParseExpression() {
      SQLExpressionItem ei;
      expression(out ei);
      return ei;
    }

    public override void ParseSelectItemWayCalc(WayPointList ways) {
      selectItemWayCalc(ways);
    }

    public override SQLSelectItem ParseSelectItem() {
      SQLSelectItem si;
      selectItem(out si);
      return si;
    }

    public override void ParseLogicalExpressionWayCalc(WayPointList ways) {
      expressionLogicalWayCalc(ways);
    }

    public override SQLExpressionItem ParseLogicalExpression() {
      SQLExpressionItem ei;
      expressionLogical(out ei);
      return ei;
    }

    public override void ParseFromSourceWayCalc(WayPointList ways) {
      subTableSourceWayCalc(ways);
    }
    
    /// <summary>
    /// Parses a single source through subTableSource, so joins after it are not read here;
    /// tableSource is the rule that collects them.
    /// </summary>
    public override SQLFromSource ParseFromSource() {
      SQLFromSource fs;
      subTableSource(out fs);
      return fs;
    }

    public override void ParseIdentifierWayCalc(WayPointList ways) {
      identifierWayCalc(ways);
    }

    public override AstTokenIdentifier ParseIdentifier() {
      AstTokenIdentifier ti;
      identifier(out ti);
      return ti;
    }

    #pragma warning restore 219
    
  }

}
