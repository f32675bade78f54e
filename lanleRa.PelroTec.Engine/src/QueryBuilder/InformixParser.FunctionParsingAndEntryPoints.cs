/*
 * Turns the token stream for one SQL dialect into syntax-tree nodes for constants, function and
 * aggregate calls, date-time qualifiers, user types, local variables, string literals and
 * qualified names. Each rule asks GetWayNode().Data which grammar alternative applies, consumes
 * tokens with Get(), and reads the text of the last consumed token from t.val. Many tokens are
 * consumed but not copied; the node receives a fixed spelling instead, so output text does not
 * keep the source casing. Every created node shares SQLContext. The public overrides at the end
 * are the entry points: each WayCalc method fills a WayPointList and each Parse method runs the
 * matching rule and returns its node.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
  using System;
  
  internal partial class InformixParser : BaseParser {
    /// <summary>
    /// Obtain a constant
    /// </summary>
    public void constant(out SQLExpressionItem ei) {
      // ei and node are the same object, so everything the switch below appends to node is what
      // the caller receives.
      SQLExpressionConstant node;
      ei = node= new SQLExpressionConstant(SQLContext);
      AstNode x;
      AstTokenIdentifier id;
      AstTokenString sl;

      // Fourteen alternatives, numbered 0 to 13, are accepted; any other index throws.
      switch(this.GetWayNode().Data) {
      // CURRENT, optionally followed by a FROM-TO qualifier range and an optional precision in
      // parentheses.
      case 0:
        this.Get();
        node.AddKeyword("Current", false, Indent.Row);
        
        if (this.GetWayNode().Data == 1) {
          this.SQLDateTimeQualifier(out x);
          node.AddNode(x, true, Indent.Row);
          // Consumes the separator between the two qualifiers; it is written back as the fixed
          // keyword "To".
          this.Get();
          this.SQLDateTimeQualifier(out x);
          node.AddKeyword("To", true, Indent.Row);
          node.AddNode(x, true, Indent.Row);
          if (this.GetWayNode().Data == 1) {
            this.Get();
            this.Get();
            node.AddSymbol("(", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            node.AddSymbol(")", false, Indent.Row);
            this.Get();
            break;
          }
        }
        break;
      // Cases 1 to 6 each consume one keyword token and add a fixed spelling in place of the
      // source text.
      case 1:
        this.Get();
        node.AddKeyword("Current_Role", false, Indent.Row);
        break;
      case 2:
        this.Get();
        node.AddKeyword("Default_Role", false, Indent.Row);
        break;
      case 3:
        this.Get();
        node.AddKeyword("DBServerName", false, Indent.Row);
        break;
      case 4:
        this.Get();
        node.AddKeyword("SiteName", false, Indent.Row);
        break;
      case 5:
        this.Get();
        node.AddKeyword("Today", false, Indent.Row);
        break;
      case 6:
        this.Get();
        node.AddKeyword("User", false, Indent.Row);
        break;
      case 7:
        // The literal is wrapped by stringLiteral, which keeps the token text as the node's value.
        this.stringLiteral(out sl);
        node.AddNode(sl, false, Indent.Row);
        break;
      // A number, optionally followed by UNITS and a qualifier. Case 9 runs the same steps and is
      // reached for a different alternative index.
      case 8:
        this.Get();
        node.AddNumber(this.t.val, false, Indent.Row);

        if (this.GetWayNode().Data == 1) {
          // Consumes the UNITS word; only the qualifier node that follows is kept, after a fixed
          // "Units" keyword.
          this.Get();
          this.SQLDateTimeQualifier(out x);
          node.AddKeyword("Units", true, Indent.Row);
          node.AddNode(x, true, Indent.Row);
          break;
        }
        break;
      case 9:
        this.Get();
        node.AddNumber(this.t.val, false, Indent.Row);
        
        if (this.GetWayNode().Data == 1) {
          this.Get();
          this.SQLDateTimeQualifier(out x);
          node.AddKeyword("Units", true, Indent.Row);
          node.AddNode(x, true, Indent.Row);
          break;
        }
        break;
      // DATETIME literal: the two Gets consume the keyword and the opening parenthesis, which are
      // added back as fixed text.
      case 10:
        this.Get();
        this.Get();
        node.AddKeyword("DateTime", false, Indent.Row);
        node.AddSymbol("(", false, Indent.Row);
        // Alternative 0 is a lone number. Alternative 1 is a number followed by further fields,
        // chosen by the inner switch.
        switch(this.GetWayNode().Data) {
        case 0:
          this.Get();
          node.AddNumber(this.t.val, false, Indent.Row);
          break;
        case 1:
          this.Get();
          node.AddNumber(this.t.val, false, Indent.Row);
          
          // The inner alternatives differ in which separator comes after the first number: 0
          // allows a chain of optional "-" fields, then a space-separated field, then ":" fields,
          // while 1 to 4 start later in the same chain.
          switch(this.GetWayNode().Data) {
          case 0:
            // Each nested optional field is taken only when the next alternative index is 1, so
            // the chain stops at the first absent field. A value shaped year-month-day
            // hour:minute:second walks all five nested levels.
            if (this.GetWayNode().Data == 1) {
              this.Get();
              this.Get();
              node.AddSymbol("-", false, Indent.Row);
              node.AddNumber(this.t.val, false, Indent.Row);
              
              if (this.GetWayNode().Data == 1) {
                this.Get();
                this.Get();
                node.AddSymbol("-", false, Indent.Row);
                node.AddNumber(this.t.val, false, Indent.Row);

                if (this.GetWayNode().Data == 1) {
                  this.Get();
                  // This field follows without a separator token, so one Get is enough; it is
                  // added with different AddNumber arguments from the "-" and ":" fields.
                  node.AddNumber(this.t.val, true, 0);
                  
                  if (this.GetWayNode().Data == 1) {
                    this.Get();
                    this.Get();
                    node.AddSymbol(":", false, Indent.Row);
                    node.AddNumber(this.t.val, false, Indent.Row);
                    
                    if (this.GetWayNode().Data == 1) {
                      // Consumes the separator; the following switch accepts either of two token
                      // kinds for the last field, and both are written after a fixed ":".
                      this.Get();
                      switch(this.GetWayNode().Data) {
                      case 0:
                        this.Get();
                        break;
                      case 1:
                        this.Get();
                        break;
                      default:
                        throw new System.Exception("Inadmissible value.");
                      }
                      node.AddSymbol(":", false, Indent.Row);
                      node.AddNumber(this.t.val, false, Indent.Row);
                    }
                  }
                }
              }
            }
            break;
          // Starts at the second field: "-" and a number are required, then a space-separated
          // number, then optional ":" fields.
          case 1:
            this.Get();
            this.Get();
            node.AddSymbol("-", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            this.Get();
            node.AddNumber(this.t.val, true, 0);

            if (this.GetWayNode().Data == 1) {
              this.Get();
              this.Get();
              node.AddSymbol(":", false, Indent.Row);
              node.AddNumber(this.t.val, false, Indent.Row);
              
              if (this.GetWayNode().Data == 1) {
                this.Get();
                switch(this.GetWayNode().Data) {
                case 0:
                  this.Get();
                  break;
                case 1:
                  this.Get();
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
                }
                node.AddSymbol(":", false, Indent.Row);
                node.AddNumber(this.t.val, false, Indent.Row);
              }
            }
            break;
          // Starts at the space-separated field, with optional ":" fields after it.
          case 2:
            this.Get();
            node.AddNumber(this.t.val, true, 0);
            
            if (this.GetWayNode().Data == 1) {
              this.Get();
              this.Get();
              node.AddSymbol(":", false, Indent.Row);
              node.AddNumber(this.t.val, false, Indent.Row);
              
              if (this.GetWayNode().Data == 1) {
                this.Get();
                switch(this.GetWayNode().Data) {
                case 0:
                  this.Get();
                  break;
                case 1:
                  this.Get();
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
                }
                node.AddSymbol(":", false, Indent.Row);
                node.AddNumber(this.t.val, false, Indent.Row);
              }
            }
            break;
          // Starts at a ":" field, with one more optional ":" field.
          case 3:
            this.Get();
            this.Get();
            node.AddSymbol(":", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            if (this.GetWayNode().Data == 1) {
              this.Get();
              switch(this.GetWayNode().Data) {
              case 0:
                this.Get();
                break;
              case 1:
                this.Get();
                break;
              default:
                throw new System.Exception("Inadmissible value.");
              }
              node.AddSymbol(":", false, Indent.Row);
              node.AddNumber(this.t.val, false, Indent.Row);
            }
            break;
          // A single ":" field and nothing more.
          case 4:
            this.Get();
            this.Get();
            node.AddSymbol(":", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            break;
          default:
            throw new System.Exception("Inadmissible value.");
          }
          break;
        default:
          throw new System.Exception("Inadmissible value.");
        }
        this.Get();
        node.AddSymbol(")", false, Indent.Row);
        this.SQLDateTimeQualifier(out x);
        node.AddNode(x, true, Indent.Row);
        this.Get();
        this.SQLDateTimeQualifier(out x);
        node.AddKeyword("To", true, Indent.Row);
        node.AddNode(x, true, Indent.Row);
        
        // The optional precision attaches only after the TO qualifier here, which differs from the
        // INTERVAL case below.
        if (this.GetWayNode().Data == 1) {
          this.Get();
          this.Get();
          node.AddSymbol("(", false, Indent.Row);
          node.AddNumber(this.t.val, false, Indent.Row);
          node.AddSymbol(")", false, Indent.Row);
          this.Get();
          break;
        }
        break;
      case 11:
        {
          // The first Get reads the INTERVAL word and the second reads the opening parenthesis.
          // Both are written back as fixed text, not as the source spelling.
          this.Get();
          this.Get();
          node.AddKeyword("Interval", false, Indent.Row);
          node.AddSymbol("(", false, Indent.Row);
          // Alternatives 1 and 2 consume one optional sign token, which is added to the node.
          // Alternative 0 consumes nothing.
          switch(this.GetWayNode().Data) {
          case 0:
            break;
          case 1:
            this.Get();
            node.AddSymbol(this.t.val, false, Indent.Row);
            break;
          case 2:
            this.Get();
            node.AddSymbol(this.t.val, false, Indent.Row);
            break;
          default:
            throw new System.Exception("Inadmissible value.");
          }
          // Shape of the interval body: 0 is a number with an optional "-" number, 1 is two
          // numbers with optional ":" fields, 2 and 3 are a number and a ":" number (2 allows one
          // more ":" field), and 4 is a single number.
          switch(this.GetWayNode().Data) {
          case 0:
            this.Get();
            node.AddNumber(this.t.val, false, Indent.Row);
            
            if (this.GetWayNode().Data == 1) {
              this.Get();
              this.Get();
              node.AddSymbol("-", false, Indent.Row);
              node.AddNumber(this.t.val, false, Indent.Row);
            }
            break;
          case 1:
            this.Get();
            node.AddNumber(this.t.val, false, Indent.Row);
            // The second number has no separator token before it, so a single Get reads it.
            this.Get();
            node.AddNumber(this.t.val, true, 0);
            
            if (this.GetWayNode().Data == 1) {
              this.Get();
              this.Get();
              node.AddSymbol(":", false, Indent.Row);
              node.AddNumber(this.t.val, false, Indent.Row);
              
              if (this.GetWayNode().Data == 1) {
                this.Get();
                switch(this.GetWayNode().Data) {
                case 0:
                  this.Get();
                  break;
                case 1:
                  this.Get();
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
                }
                node.AddSymbol(":", false, Indent.Row);
                node.AddNumber(this.t.val, false, Indent.Row);
              }
            }
            break;
          case 2:
            this.Get();
            node.AddNumber(this.t.val, false, Indent.Row);
            // The first Get consumes the ":" separator and the second the number that t.val then
            // holds.
            this.Get();
            this.Get();
            node.AddSymbol(":", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            if (this.GetWayNode().Data == 1) {
              this.Get();
              switch(this.GetWayNode().Data) {
              case 0:
                this.Get();
                break;
              case 1:
                this.Get();
                break;
              default:
                throw new System.Exception("Inadmissible value.");
              }
              node.AddSymbol(":", false, Indent.Row);
              node.AddNumber(this.t.val, false, Indent.Row);
            }
            break;
          case 3:
            this.Get();
            node.AddNumber(this.t.val, false, Indent.Row);
            this.Get();
            this.Get();
            node.AddSymbol(":", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            break;
          case 4:
            this.Get();
            node.AddNumber(this.t.val, false, Indent.Row);
            break;
          default:
            throw new System.Exception("Inadmissible value.");
          }
          // Consumes the closing parenthesis of the interval body.
          this.Get();
          node.AddSymbol(")", false, Indent.Row);
          this.SQLDateTimeQualifier(out x);
          node.AddNode(x, true, Indent.Row);
          
          if (this.GetWayNode().Data == 1) {
            this.Get();
            this.Get();
            node.AddSymbol("(", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            node.AddSymbol(")", false, Indent.Row);
            this.Get();
          }
          this.Get();
          this.SQLDateTimeQualifier(out x);
          node.AddKeyword("To", true, Indent.Row);
          node.AddNode(x, true, Indent.Row);
          
          // Optional precision after the second qualifier, read the same way as after the first.
          if (this.GetWayNode().Data == 1) {
            this.Get();
            this.Get();
            node.AddSymbol("(", false, Indent.Row);
            node.AddNumber(this.t.val, false, Indent.Row);
            node.AddSymbol(")", false, Indent.Row);
            this.Get();
            break;
          }
          break;
        }
      // Sequence reference: an optional owner name and ".", then the sequence name, ".", and
      // CURVAL or NEXTVAL.
      case 12:
        if (this.GetWayNode().Data == 1) {
          this.identifier(out id);
          node.AddNode(id, false, Indent.Row);
          // The "." is added before its token is consumed; the order does not change the node,
          // since the symbol is fixed text.
          node.AddSymbol(".", false, Indent.Row);
          this.Get();
        }
        this.identifier(out id);
        node.AddNode(id, false, Indent.Row);
        // Consumes the dot between the sequence name and the CURVAL or NEXTVAL keyword.
        this.Get();
        node.AddSymbol(".", false, Indent.Row);
        switch(this.GetWayNode().Data) {
        case 0:
          this.Get();
          node.AddKeyword("CurVal", false, Indent.Row);
          break;
        case 1:
          this.Get();
          node.AddKeyword("NextVal", false, Indent.Row);
          break;
        default:
          throw new System.Exception("Inadmissible value.");
        }
        break;
      // NULL is consumed and written as a fixed keyword.
      case 13:
        this.Get();
        node.AddKeyword("Null", false, Indent.Row);
        break;
      default:
        throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Call function
    /// </summary>
    public void SQLfunction(out SQLFunction func) {
      // Alternative 0 is EXTEND, built here with a fixed name; alternative 1 is any other call,
      // whose name comes from dbObject.
      switch(this.GetWayNode().Data) {
      case 0:
        func = new SQLFunction(this.SQLContext);
        func.FunctionName = new SQLDatabaseObject(this.SQLContext);
        func.FunctionName.AddName("Extend");
        func.FunctionParameters = new AstNodeWithList(this.SQLContext);
        // The two Gets consume the EXTEND word and the opening parenthesis.
        this.Get();
        this.Get();
        {
          SQLExpressionItem expression;
          // The first parameter is always a full expression.
          this.expression(out expression);
          func.FunctionParameters.Add(expression);
        }
        
        // Optional qualifier range: Get consumes the comma, and the FROM and TO qualifiers are
        // packed into one AstTokenList, so FunctionParameters ends up with one or two entries.
        if (this.GetWayNode().Data == 1) {
          this.Get();
          AstNodeWithList list;
          func.FunctionParameters.Add(list= new AstTokenList(this.SQLContext));
          AstNode qualifier;
          this.SQLDateTimeQualifier(out qualifier);
          list.AddNode(qualifier, true);
          this.Get();
          this.SQLDateTimeQualifier(out qualifier);
          list.AddKeyword("To", true);
          list.AddNode(qualifier, true);
        }
        // Consumes the closing parenthesis for the EXTEND form.
        this.Get();
        break;
      case 1:
        func = new SQLFunction(this.SQLContext);
        // The name and the parameter list are written straight into the fields of func; the Gets
        // around functionParametersList consume the parentheses.
        this.dbObject(out func.FunctionName);
        this.Get();
        this.functionParametersList(out func.FunctionParameters);
        this.Get();
        break;
      default:
        throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Call aggregating function
    /// </summary>
    public void SQLAggregateFunction(out SQLExpressionItem ei) {
      SQLExpressionAggregate aggrfunc;
      SQLQualifiedName funcname;

      // Alternative 0 is a named aggregate with one argument; alternative 1 reads a name token
      // first and then allows either a single special token or an argument.
      switch(this.GetWayNode().Data) {
      case 0:
        // Seven alternatives each consume one name token; the name is taken from t.val, so the
        // source spelling is kept, unlike the fixed keywords in constant.
        switch(this.GetWayNode().Data) {
        case 0:
          this.Get();
          break;
        case 1:
          this.Get();
          break;
        case 2:
          this.Get();
          break;
        case 3:
          this.Get();
          break;
        case 4:
          this.Get();
          break;
        case 5:
          this.Get();
          break;
        case 6:
          this.Get();
          break;
        default:
          throw new System.Exception("Inadmissible value.");
        }
        ei = aggrfunc= new SQLExpressionAggregate(this.SQLContext);
        aggrfunc.FuncName = new SQLQualifiedName(this.SQLContext);
        aggrfunc.FuncName.AddIdentifier(this.t.val, false, Indent.Row);
        // Consumes the opening parenthesis.
        this.Get();

        // Argument prefix: 0 consumes nothing, 1 consumes a token but leaves Prefix as it is, 2
        // sets Distinct and 3 sets Unique.
        switch(this.GetWayNode().Data) {
        case 0:
          break;
        case 1:
          this.Get();
          break;
        case 2:
          this.Get();
          aggrfunc.Prefix = SQLAggregateParamPrefix.Distinct;
          break;
        case 3:
          this.Get();
          aggrfunc.Prefix = SQLAggregateParamPrefix.Unique;
          break;
        default:
          throw new System.Exception("Inadmissible value.");
        }
        // The argument is parsed straight into aggrfunc.Param; the Get after it consumes the
        // closing parenthesis.
        this.expression(out aggrfunc.Param);
        this.Get();
        break;
      case 1:
        this.Get();
        funcname = new SQLQualifiedName(this.SQLContext);
        funcname.AddIdentifier(this.t.val, false, Indent.Row);
        this.Get();
        // Inner alternative 0 consumes one token and builds the aggregate with no Param set here;
        // alternative 1 parses a prefix and an argument as above.
        switch(this.GetWayNode().Data) {
        case 0:
          this.Get();
          ei = aggrfunc= new SQLExpressionAggregate(this.SQLContext);
          aggrfunc.FuncName = funcname;
          break;
        case 1:
          ei = aggrfunc= new SQLExpressionAggregate(this.SQLContext);
          aggrfunc.FuncName = funcname;
          
          switch(this.GetWayNode().Data) {
          case 0:
            break;
          case 1:
            this.Get();
            break;
          case 2:
            this.Get();
            aggrfunc.Prefix = SQLAggregateParamPrefix.Distinct;
            break;
          case 3:
            this.Get();
            aggrfunc.Prefix = SQLAggregateParamPrefix.Unique;
            break;
          default:
            throw new System.Exception("Inadmissible value.");
          }
          this.expression(out aggrfunc.Param);
          break;
        default:
          throw new System.Exception("Inadmissible value.");
        }
        // Consumes the closing parenthesis for both inner alternatives.
        this.Get();
        break;
      default:
        throw new System.Exception("Inadmissible value.");
      }
    }

    public void SQLDateTimeQualifier(out AstNode n) {
      // Maps seven alternatives to the fixed keywords Year through Fraction; the token's own text
      // is not kept.
      switch(this.GetWayNode().Data) {
      case 0:
        this.Get();
        n = new AstTokenKeyword(this.SQLContext, "Year");
        break;
      case 1:
        this.Get();
        n = new AstTokenKeyword(this.SQLContext, "Month");
        break;
      case 2:
        this.Get();
        n = new AstTokenKeyword(this.SQLContext, "Day");
        break;
      case 3:
        this.Get();
        n = new AstTokenKeyword(this.SQLContext, "Hour");
        break;
      case 4:
        this.Get();
        n = new AstTokenKeyword(this.SQLContext, "Minute");
        break;
      case 5:
        this.Get();
        n = new AstTokenKeyword(this.SQLContext, "Second");
        break;
      case 6:
        this.Get();
        n = new AstTokenKeyword(this.SQLContext, "Fraction");
        break;
      default:
        throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Obtain a type of data for user data
    /// </summary>
    public void SQLTypeUser(out SQLType t) {
      SQLTypeUser userType;
      // The user type node is returned through t before its name is filled, and qualifiedName
      // writes straight into its TypeName field.
      t = userType= new SQLTypeUser(SQLContext);
      qualifiedName(out userType.TypeName);
    }

    public void statementLocalVariable(out AstNode n) {
      SQLType type;
      AstTokenIdentifier identifier;
      // Builds a list of identifier, "#" and type; the Get consumes the token between the name and
      // the type, which is written back as a fixed "#".
      this.identifier(out identifier);
      AstTokenList list;
      n = list= new AstTokenList(this.SQLContext);
      list.AddNode(identifier, false, Indent.Row);
      this.Get();
      list.AddSymbol("#", true, Indent.Row);
      this.SQLType(out type);
      list.AddNode(type, true, Indent.Row);
    }

    /// <summary>
    /// Obtain keywords for objective identifiers
    /// </summary>
    public void keywordAsIdentifier() {
      // Consumes one token from any of eleven alternatives and builds nothing; callers read the
      // token through t afterwards.
      switch(this.GetWayNode().Data) {
      case 0:
        this.Get();
        break;
      case 1:
        this.Get();
        break;
      case 2:
        this.Get();
        break;
      case 3:
        this.Get();
        break;
      case 4:
        this.Get();
        break;
      case 5:
        this.Get();
        break;
      case 6:
        this.Get();
        break;
      case 7:
        this.Get();
        break;
      case 8:
        this.Get();
        break;
      case 9:
        this.Get();
        break;
      case 10:
        this.Get();
        break;
      default:
        throw new System.Exception("Inadmissible value.");
      }
    }

    public void stringLiteral(out AstTokenString sl) {
      // Consumes the literal token and keeps its text unchanged as the node value.
      this.Get();
      sl = new AstTokenString(this.SQLContext, this.t.val);
    }

    public void qualifiedName(out SQLQualifiedName qn) {
      qn = new SQLQualifiedName(this.SQLContext);
      AstTokenIdentifier id;
      while(this.GetWayNode().Data == 1) {
        this.identifier(out id);
        this.Get();
        // Insert at position 0 reverses the source order: for a.b.c, a gives [a], b gives [b, a],
        // and c gives [c, b, a], so the last part comes first.
        qn.Insert(0, id);
      }
      this.identifier(out id);
      qn.Insert(0, id);
    }

    /// <summary>
    /// Constructs enumeration of ways for SELECT-expression. This
    /// enumeration depends on the DBMS.
    /// </summary>
    /// <param name="ways">list, which will be filled by this method</param>
    public override void ParseSelectWayCalc(WayPointList ways) {
      // The WayCalc overrides only forward the list to the matching rule's WayCalc method, which
      // fills it.
      this.selectStatementWayCalc(ways);
    }
    
    /// <summary>
    /// Parses the SELECT-expression. This method depends on the DBMS.
    /// </summary>
    /// <return>obtained SELECT-statement</return>
    public override SQLSelectStatement ParseSelect() {
      // The Parse overrides run the matching grammar rule from the current token and return the
      // node it built through its out parameter.
      SQLSelectStatement n;
      this.selectStatement(out n);
      return n;
    }
    
    /// <summary>
    /// Constructs enumeration of ways for name of object in DBMS. This
    /// enumeration depends on the DBMS.
    /// </summary>
    /// <param name="ways">list, which will be filled by this method</param>
    public override void ParseObjectNameWayCalc(WayPointList ways) {
      // Forwards to dbObjectWayCalc, the same rule that ParseObjectName and the generic call in
      // SQLfunction use.
      this.dbObjectWayCalc(ways);
    }
    
    /// <summary>
    /// Parses the name of object in DBMS. This method depends on the DBMS.
    /// </summary>
    /// <return>obtained name of object in the database</return>
    public override SQLDatabaseObject ParseObjectName() {
      SQLDatabaseObject n;
      // dbObject fills n, so the returned object is the full database object name.
      this.dbObject(out n);
      return n;
    }
    
    /// <summary>
    /// Constructs enumeration of ways for expression. This
    /// enumeration depends on the DBMS.
    /// </summary>
    /// <param name="ways">list, which will be filled by this method</param>
    public override void ParseExpressionWayCalc(WayPointList ways) {
      this.expressionWayCalc(ways);
    }
    
    /// <summary>
    /// Parses expression. This method depends on the DBMS.
    /// </summary>
    /// <return>obtained expression</return>
    public override SQLExpressionItem ParseExpression() {
      SQLExpressionItem n;
      // The same expression rule also parses EXTEND's first argument and aggregate arguments
      // above.
      this.expression(out n);
      return n;
    }
    
    /// <summary>
    /// Constructs enumeration of ways for element of select list. This
    /// enumeration depends on the DBMS.
    /// </summary>
    /// <param name="ways">list, which will be filled by this method</param>
    public override void ParseSelectItemWayCalc(WayPointList ways) {
      this.selectItemWayCalc(ways);
    }
    
    /// <summary>
    /// Parses element of select list. This method depends on the DBMS.
    /// </summary>
    /// <return>obtained non-terminal character selectItem</return>
    public override SQLSelectItem ParseSelectItem() {
      SQLSelectItem n;
      this.selectItem(out n);
      return n;
    }
    
    /// <summary>
    /// Constructs enumeration of ways for logical expression. This
    /// enumeration depends on the DBMS.
    /// </summary>
    /// <param name="ways">list, which will be filled by this method</param>
    public override void ParseLogicalExpressionWayCalc(WayPointList ways) {
      this.expressionLogicalWayCalc(ways);
    }
    
    /// <summary>
    /// Parses logical expression. This method depends on the DBMS.
    /// </summary>
    /// <return>obtained logical expression</return>
    public override SQLExpressionItem ParseLogicalExpression() {
      SQLExpressionItem n;
      // expressionLogical is a separate rule from expression, so logical input has its own
      // alternatives.
      this.expressionLogical(out n);
      return n;
    }
    
    /// <summary>
    /// Constructs enumeration of ways for data source in FROM element. This
    /// enumeration depends on the DBMS.
    /// </summary>
    /// <param name="ways">list, which will be filled by this method</param>
    public override void ParseFromSourceWayCalc(WayPointList ways) {
      // The FROM source entry point maps to subTableSource for both the way list and the parse.
      this.subTableSourceWayCalc(ways);
    }
    
    /// <summary>
    /// Parses data source in FROM element. This method depends on the DBMS.
    /// </summary>
    /// <return>obtained non-terminal character 'subTableSource'</return>
    public override SQLFromSource ParseFromSource() {
      SQLFromSource n;
      this.subTableSource(out n);
      return n;
    }
    
    /// <summary>
    /// Constructs enumeration of ways for identifier. This
    /// enumeration depends on the DBMS.
    /// </summary>
    /// <param name="ways">list, which will be filled by this method</param>
    public override void ParseIdentifierWayCalc(WayPointList ways) {
      this.identifierWayCalc(ways);
    }
    
    /// <summary>
    /// Parses identifier. This method depends on the DBMS.
    /// </summary>
    /// <return>obtained non-terminal character 'identifier'</return>
    public override AstTokenIdentifier ParseIdentifier() {
      AstTokenIdentifier n;
      // Uses the same identifier rule that qualifiedName and the sequence reference in constant
      // call.
      this.identifier(out n);
      return n;
    }
  }
}
