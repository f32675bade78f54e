/*
 * Parses the Sybase expression, data type, select item and table source rules into AST nodes. Each
 * choice point takes its branch from GetWayNode().Data instead of looking at the token itself.
 * Successive calls yield successive values: for example, a while test reads one value and the
 * switch inside reads the next. So the calls in each method must stay in the order they appear, or
 * every later branch goes wrong. Get consumes a token, and t.val holds the text of the last token
 * consumed, which several rules copy into operator, name and constant nodes. Any value with no
 * matching case throws "Inadmissible value.".
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// SYBASE recognizer 
/// </summary>
internal partial class SybaseParser : BaseParser 
{
/// <summary>
/// Parses one predicate: a bracketed logical expression, a comparison (with '=' True/False, a plain
/// right operand or ALL/SOME/ANY over a subquery), IS, LIKE, BETWEEN, IN, or EXISTS. The result
/// replaces ei.
/// </summary>
public void    expressionLogicalTerm
               (out SQLExpressionItem ei)
{
SQLExpressionLikeTemplate la;
SQLExpressionBetween lb;
SQLExpressionIn li;
SQLOperator o;
// Used by the IS and IN branches, which set HaveNot only after the node is built; LIKE and BETWEEN
// set HaveNot straight on their node.
Boolean    haveNot;
SQLExpressionConstant ec;
  switch (GetWayNode().Data)
  {
  // The two Get calls consume the '(' and ')' around the nested logical expression; wrapping in
  // SQLExpressionBrackets keeps the brackets so they are written back.
  case 0:
    Get();
    expressionLogical(out ei);// '(' expressionLogical(ei) ')'
    Get();
    ei = new SQLExpressionBrackets (SQLContext, ei);
    break;
  case 1:
    switch (GetWayNode().Data)
    {
    // The left operand can be absent; ei then stays null and the node built below gets a null left
    // side.
    case 0:
      ei = null;
      break;    
    case 1:
      expression(out ei);// expression(ei)
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    haveNot = false;
    switch (GetWayNode().Data)
    {
    // Builds "left = True" or "left = False" as a binary node whose right side is a keyword
    // constant; the first Get consumes '='.
    case 0:
      Get();
      o = new SQLOperator (SQLContext, "=");
      ec = new SQLExpressionConstant (SQLContext);
      switch (GetWayNode().Data)
      {
      case 0:
        Get();
        ec.AddKeyword ("True", false, 2);
        break;
      case 1:
        Get();
        ec.AddKeyword ("False", false, 2);
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      ei = new SQLExpressionOperatorBinary (SQLContext, ei, o, ec);// '=' (T | F)
      break;
    case 1:
      comparisonOperator(out o);// comparisonOperator(comparisonOperator)
      switch (GetWayNode().Data)
      {
      case 0:
        // The binary node is created before its right side is parsed, so expression writes the
        // right operand straight into RExpression through the out argument.
        ei = new SQLExpressionOperatorBinary (SQLContext, ei, o);
        expression(out ((SQLExpressionOperatorBinary)ei).RExpression);// expression(ei addExpr)
        break;
      case 1:
        // ei is passed by value as the left operand before the out argument replaces it, so the
        // subquery comparison still holds the original left expression.
        expressionCompWithSet(ei, o, out ei);// expressionCompWithSet(RELEAS[ei], OPERAT[o], ei)
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      break;
    // The Get consumes IS; an optional NOT follows, then one of NULL, FALSE, TRUE or UNKNOWN picks
    // the node class.
    case 2:
      Get();
      if (GetWayNode().Data == 1)
      {
// 'Not'
        Get();
        haveNot = true;
      }
      switch (GetWayNode().Data)
      {
      case 0:
        Get();
        ei = new SQLExpressionIsNull (SQLContext, ei);// 'Null'
        break;
      case 1:
        Get();
        ei = new SQLExpressionIsFalse(SQLContext, ei);// 'False'
        break;
      case 2:
        Get();//'True'
        ei = new SQLExpressionIsTrue (SQLContext, ei);
        break;
      case 3:
        Get();
        ei = new SQLExpressionIsUnknown (SQLContext, ei);// 'Unknown'
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      ((SQLExpressionIs)ei).HaveNot = haveNot;
      break;
    // The LIKE node wraps the left operand before NOT is read, so HaveNot can be set on it
    // directly.
    case 3:
      la = new SQLExpressionLikeTemplate (SQLContext, ei);
      ei = la;
      if (GetWayNode().Data == 1)
      {
// 'Not'
        Get();
        la.HaveNot = true;
      }
      // Consumes LIKE; the operator text is always stored as "Like", whatever the input case.
      Get();
      la.LikeOperator = "Like";
      expression(out la.Like);// 'Like' expression(la.Like)
      // The optional ESCAPE clause fills la.Escape; without it, Escape is left as the node had it.
      if (GetWayNode().Data == 1)
      {
// 'Escape'
        Get();
        expression(out la.Escape);// expression(la.Escape)
      }
      break;
    case 4:
      // For "x BETWEEN 1 AND 5", the Get after NOT consumes BETWEEN, the next Get consumes AND,
      // and Min and Max get 1 and 5.
      lb = new SQLExpressionBetween (SQLContext, ei);
      lb.LExpression = ei;
      ei = lb;
      if (GetWayNode().Data == 1)
      {
// 'Not'
        Get();
        lb.HaveNot = true;
      }
      Get();
      expression(out lb.Min);// expression(lb.Min)
      Get();
      expression(out lb.Max);// expression(lb.Max)
      break;
    // NOT is read before the IN node exists, so it goes through haveNot and is applied after the
    // switch.
    case 5:
// 'In'
      if (GetWayNode().Data == 1)
      {
// 'Not'
        Get();
        haveNot = true;
      }
      // These consume IN and the opening '('; the Get after the switch consumes the closing ')'.
      Get();
      Get();
      // Set to null so the variable is definitely assigned; every case that does not throw
      // replaces it.
      li = null;
      switch (GetWayNode().Data)
      {
      case 0:
        li = new SQLExpressionInSubQuery (SQLContext, ei);
        subSelectStatement(out ((SQLExpressionInSubQuery)li).SubQuery);// subSelectStatement(li.Query)
        break;
      case 1:
        li = new SQLExpressionInSet (SQLContext, ei);
        expressionsList(out ((SQLExpressionInSet)li).SetItems);// expressionsList(li.Items)
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      li.HaveNot = haveNot;
      ei = li;
      Get();
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    break;
  // The Gets consume EXISTS and '(' before the subquery, and the last Get consumes ')'.
  case 2:
// 'Exists'
    Get();
    Get();
    ei = new SQLExpressionExists (SQLContext);
    subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);// subSelectStatement(arg)
    Get();
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// Each of the nine branches only consumes the operator token. The node is built from t.val
/// afterwards, so the text is kept exactly as written, for example '!&gt;' or '&lt;&gt;'.
/// </summary>
public void    comparisonOperator
               (out SQLOperator o)
{
  switch (GetWayNode().Data)
  {
  case 0:
    Get();// '='
    break;
  case 1:
    Get();// '>'
    break;
  case 2:
    Get();// '>='
    break;
  case 3:
    Get();// '<'
    break;
  case 4:
    Get();// '<='
    break;
  case 5:
    Get();// '<>'
    break;
  case 6:
    Get();// '!>'
    break;
  case 7:
    Get();// '!<'
    break;
  case 8:
    Get();// '!='
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
  o = new SQLOperator (SQLContext, this.t.val);
}

/// <summary>
/// Reads ALL, SOME or ANY and then a bracketed subquery; e is the left operand and o the operator
/// already parsed by the caller.
/// </summary>
public void   expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
{
// The initial All is overwritten by every case that does not throw.
SQLCompareWithSet compareWith = SQLCompareWithSet.All;
  switch (GetWayNode().Data)
  {
  case 0:
    Get();
    compareWith = SQLCompareWithSet.All;// 'All'
    break;
  case 1:
    Get();
    compareWith = SQLCompareWithSet.Some;// 'Some'
    break;
  case 2:
    Get();
    compareWith = SQLCompareWithSet.Any;// 'Any'
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
  // Consumes '('; the Get after the subquery consumes ')'.
  Get();
  // The node is built as SQLExpressionCompWithSubQuery, but CompareType is set through a cast to
  // SQLExpressionCompWithSet, so the first class must derive from the second.
  ei = new SQLExpressionCompWithSubQuery (SQLContext, e, o);// expressionCompWithSet(letf.LExpression=arg1 letf.Operator=arg2)
  subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);// subSelectStatement(letf.Query)
  Get();
  ((SQLExpressionCompWithSet)ei).CompareType = compareWith;// expressionCompWithSet(letf.CompareType=lCompAll)
}

/// <summary>
/// Parses a left-associative chain of operands joined by one of six operators. Each loop pass makes
/// the tree so far the left side, so "x op1 y op2 z" becomes ((x op1 y) op2 z).
/// </summary>
public void    expressionBinary
               (out SQLExpressionItem ei)
{
  expressionFactor(out ei);// expressionFactor(lbi_2)
  // The while test and the switch inside each read their own decision value; the switch value only
  // selects which operator token is consumed.
  while (GetWayNode().Data == 1)
  {
    // expressionFactor(lbi_2)
    switch (GetWayNode().Data)
    {
    case 0:
      Get();
      break;
    case 1:
      Get();
      break;
    case 2:
      Get();
      break;
    case 3:
      Get();
      break;
    case 4:
      Get();
      break;
    case 5:
      Get();
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    // The operator text comes from the token just consumed, so all six branches share this one
    // construction.
    SQLOperator o = new SQLOperator (SQLContext, t.val);
    ei = new SQLExpressionOperatorBinary (SQLContext, ei, o);
    expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);// expressionFactor(lbi_4.Right)
  }
}

/// <summary>
/// Same loop as expressionBinary over three operators. Because expressionBinary gets its operands
/// from here, these operators bind tighter: "a op1 b op2 c" with op2 from this rule becomes (a op1
/// (b op2 c)).
/// </summary>
public void    expressionFactor
               (out SQLExpressionItem ei)
{
  expressionUnary(out ei);// expressionUnary(lbi_2)
  while (GetWayNode().Data == 1)
  {
    // expressionUnary(lbi_2)
    switch (GetWayNode().Data)
    {
    case 0:
      Get();
      break;
    case 1:
      Get();
      break;
    case 2:
      Get();
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    SQLOperator o = new SQLOperator (SQLContext, t.val);
    ei = new SQLExpressionOperatorBinary (SQLContext, ei, o);
    expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);// expressionUnary(lbi_4.Right)
  }
}

/// <summary>
/// A prefix operator recurses into expressionUnary, so stacked prefixes nest, with the outermost
/// operator at the top.
/// </summary>
public void  expressionUnary
             (out SQLExpressionItem ei)
{
  switch (GetWayNode().Data)
  {
  case 0:
    switch (GetWayNode().Data)
    {
    case 0:
      Get();
      break;
    case 1:
      Get();
      break;
    case 2:
      Get();
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    // The prefix node takes the operator text from t.val; its operand is written into LExpression
    // through the cast to SQLExpressionExpressionItem.
    ei = new SQLExpressionOperatorPrefix (SQLContext, t.val);
    expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);// expressionUnary(lol.Expression)
    break;
  case 1:
    expressionTerm(out ei);// expressionTerm(ei)
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// Parses one primary operand: a bracketed expression, constant, variable, column, aggregate,
/// function call, scalar subquery, CASE, IF, CAST, CONVERT, or a parameter marker.
/// </summary>
public void   expressionTerm
              (out SQLExpressionItem ei)
{
AstTokenIdentifier v;
  switch (GetWayNode().Data)
  {
  case 0:
    Get();
    expression(out ei);// expression(ei)
    Get();
    ei = new SQLExpressionBrackets (SQLContext, ei);
    break;
  case 1:
    constant(out ei);// constant(ei)
    break;
  case 2:
    // Consumes '@' and stores the following identifier as a variable; the '@' parameter form in
    // case 13 consumes the same symbol, and the decision value tells them apart.
    Get();
    identifier(out v);// '@' identifier(v)
    ei = new SQLExpressionVariable (SQLContext);// expressionTerm(lte.Expression.Variable = arg1 lte.Expression)
    ((SQLExpressionVariable)ei).Variable = v;// expressionTerm(lte.Expression.Variable = arg1 lte.Expression)
    break;
  case 3:
    ei = new SQLExpressionColumn (SQLContext);// dbColumn(lte.Expression.Column = arg1 lte.Expression)
    dbColumn(out ((SQLExpressionColumn)ei).Column);// dbColumn(lte.Expression.Column)
    break;
  case 4:
    SQLAggregateFunction(out ei);// SQLAggregateFunction(ei)
    break;
  case 5:
    ei = new SQLExpressionFunction (SQLContext);// SQLfunction(lse.Expression.SQLFunction = arg1 lse.Expression)
    SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);// SQLfunction(lse.Expression.SQLFunction)
    break;
  case 6:
    ei = new SQLExpressionSelect (SQLContext);
    Get();// '('
    subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);// subSelectStatement(lse.Select)
    Get();// ')'
    break;
  case 7:
    caseFunction(out ei);//caseFunction(lse)
    break;
  case 8:
    ifExpression(out ei);//ifExpression(lse)
    break;
  case 9:
    castFunction(out ei);//castFunction(lse)
    break;
  case 10:
    convertFunction(out ei);//convertFunction(lse)
    break;
  case 11:
    // For a '?' marker, Name is set only when a number follows, for example "?1"; a bare '?'
    // leaves Name as the node had it.
    Get();// parameter '?'
    ei = new SQLExpressionParameter (SQLContext);
    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol (SQLContext, "?");
    if (GetWayNode().Data == 1)
    {
// Number
      Get();
      ((SQLExpressionParameter)ei).Name = new AstTokenNumber (SQLContext, t.val);
    }
    break;
  case 12:
    // ':' must be followed by an identifier or a number, unlike '?', where the name is optional.
    Get();// ':'
    ei = new SQLExpressionParameter (SQLContext);
    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol (SQLContext, ":");
    switch (GetWayNode().Data)
    {
    case 0:
// identifier
      identifier(out v);// identifier(v)
      ((SQLExpressionParameter)ei).Name = v;// identifier(v)
      break;
    case 1:
// Number
      Get();
      ((SQLExpressionParameter)ei).Name = new AstTokenNumber (SQLContext, t.val);
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    break;
  case 13:
    Get();// '@'
    ei = new SQLExpressionParameter (SQLContext);
    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol (SQLContext, "@");
    switch (GetWayNode().Data)
    {
    case 0:
// identifier
      identifier(out v);// identifier(v)
      ((SQLExpressionParameter)ei).Name = v;// identifier(v)
      break;
    case 1:
// Number
      Get();
      ((SQLExpressionParameter)ei).Name = new AstTokenNumber (SQLContext, t.val);
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// Builds one constant node and appends the token text; numbers, decimals and hexadecimal values
/// all go through AddNumber.
/// </summary>
public void    constant
               (out SQLExpressionItem ei)
{
AstTokenString s;
  ei = new SQLExpressionConstant (SQLContext);
  switch (GetWayNode().Data)
  {
  case 0:
    Get();
    ((SQLExpressionConstant)ei).AddNumber (t.val, false, 2);// Number
    break;
  case 1:
    Get();
    ((SQLExpressionConstant)ei).AddNumber (t.val, false, 2);// DecimalNumber
    break;
  case 2:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword ("Null", false, 2);// 'Null'
    break;
  case 3:
    stringLiteral(out s);// stringLiteral(s)
    ((SQLExpressionConstant)ei).Add (s);// constant(s, lSymbol)
    break;
  case 4:
    Get();
    ((SQLExpressionConstant)ei).AddNumber (t.val, false, 2);// HexadecimalNumber
    break;
  case 5:
    Get();
    ((SQLExpressionConstant)ei).AddString (t.val, false, 2);// nationalStringLiteral
    break;
  case 6:
    // AddKeyword uses t.val, so it takes the text of the last token that systemVariable consumed.
    systemVariable();// systemVariable()
    ((SQLExpressionConstant)ei).AddKeyword (t.val, false, 2);// systemVariable()
    break;
  case 7:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword ("Current_TimeStamp", false, 2);// 'Current_TimeStamp'
    break;
  case 8:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword ("Current_User", false, 2);// 'Current_User'
    break;
  case 9:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword ("Session_User", false, 2);// 'Session_User'
    break;
  case 10:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword ("System_User", false, 2);// 'System_User'
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// Reads up to four qualifier parts, each followed by a separator that the Get consumes, then the
/// column name. Every part is inserted at index 0, so the list holds them last-first: for a.b.c, c
/// is at index 0 and a at index 2.
/// </summary>
public void  dbColumn
             (out SQLObjectColumn c)
{
AstTokenIdentifier tid;
  c = new SQLObjectColumn (SQLContext);
  if (GetWayNode().Data == 1)
  {
    if (GetWayNode().Data == 1)
    {
      if (GetWayNode().Data == 1)
      {
        if (GetWayNode().Data == 1)
        {
// identifier | '*'
          switch (GetWayNode().Data)
          {
          case 0:
            identifier(out tid);// identifier(tid)
            c.Insert (0, tid);
            break;
          case 1:
            // This alternative consumes no token and inserts an empty part, so a position with no
            // name still takes a slot in the list.
            c.InsertIdentifier (0, "", false, 2);// '*'
            break;
          default: 
            throw new Exception ("Inadmissible value.");
          }
          Get();
        }
// identifier | '*'
        switch (GetWayNode().Data)
        {
        case 0:
          identifier(out tid);// identifier(tid)
          c.Insert (0, tid);
          break;
        case 1:
          c.InsertIdentifier (0, "", false, 2);// '*'
          break;
        default: 
          throw new Exception ("Inadmissible value.");
        }
        Get();
      }
// identifier | '*'
      switch (GetWayNode().Data)
      {
      case 0:
        identifier(out tid);// identifier(tid)
        c.Insert (0, tid);
        break;
      case 1:
        c.InsertIdentifier (0, "", false, 2);// '*'
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      Get();
    }
// identifier
    identifier(out tid);// identifier(tid)
    c.Insert (0, tid);
    Get();
  }
// identifier | 'IdentityCol' | 'RowGUIDCol'
  switch (GetWayNode().Data)
  {
  // The final part is an identifier or one of the IdentityCol and RowGUIDCol keywords, which are
  // kept as keyword tokens.
  case 0:
    identifier(out tid);// identifier(tid)
    c.Insert (0, tid);
    break;
  case 1:
    Get();
    c.InsertKeyword (0, "IdentityCol", false, 2);// 'IdentityCol'
    break;
  case 2:
    Get();
    c.InsertKeyword (0, "RowGUIDCol", false, 2);// 'RowGUIDCol'
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// Aggregate call. The first case takes a name and an argument, with an optional '*' or DISTINCT
/// marker. The second, for Count and Count_Big, takes '*' or an argument, as in "Count_Big(*)".
/// </summary>
public void    SQLAggregateFunction
               (out SQLExpressionItem ei)
{
SQLExpressionAggregate af;
SQLQualifiedName fn;
  switch (GetWayNode().Data)
  {
  // The first Get consumes one of four aggregate names, whose text becomes a one-part qualified
  // name; the Get after that consumes '('.
  case 0:
    switch (GetWayNode().Data)
    {
    case 0:
      Get();
      break;
    case 1:
      Get();
      break;
    case 2:
      Get();
      break;
    case 3:
      Get();
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    fn = new SQLQualifiedName (SQLContext);
    fn.Add (new AstTokenIdentifier (SQLContext, t.val, false));// SQLAggregateFunction(NAME)
    af = new SQLExpressionAggregate (SQLContext);// SQLAggregateFunction(af.FuncName=@NAME af)
    ei = af;
    af.FuncName = fn;// SQLAggregateFunction(af.FuncName=@NAME af)
    Get();// '('
    switch (GetWayNode().Data)
    {
    case 0:
      break;
    case 1:
// '*'
      Get();
      break;
    case 2:
// 'Distinct'
      Get();
      // DISTINCT is the only prefix recorded; when neither marker is present, Prefix stays as the
      // node had it.
      af.Prefix = SQLAggregateParamPrefix.Distinct;// SQLAggregateFunction(af.Prefix=@NAME af)
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    expression(out af.Param);// expression(af.Param)
    Get();// ')'
    break;
  // For the Count and Count_Big names the node is built only after the argument form is known, but
  // both branches set the same name.
  case 1:
// 'Count_Big'
    switch (GetWayNode().Data)
    {
    case 0:
      Get();
      break;
    case 1:
      Get();
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    fn = new SQLQualifiedName (SQLContext);
    fn.Add (new AstTokenIdentifier (SQLContext, t.val, false));// SQLAggregateFunction(NAME)
    Get();// '('
    switch (GetWayNode().Data)
    {
    case 0:
      // A '*' argument leaves Param unset; the shared Get after the switch closes the call.
      Get();// '*'
      af = new SQLExpressionAggregate (SQLContext);// SQLAggregateFunction(af.FuncName=@NAME af)
      ei = af;
      af.FuncName = fn;// SQLAggregateFunction(af.FuncName=@NAME af)
      break;
    case 1:
      af = new SQLExpressionAggregate (SQLContext);// SQLAggregateFunction(af.FuncName=@NAME af)
      ei = af;
      af.FuncName = fn;// SQLAggregateFunction(af.FuncName=@NAME af)
      switch (GetWayNode().Data)
      {
      case 0:
        break;
      case 1:
// '*'
        Get();
        break;
      case 2:
// 'Distinct'
        Get();
        af.Prefix = SQLAggregateParamPrefix.Distinct;// SQLAggregateFunction(af.Prefix=@NAME af)
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      expression(out af.Param);// expression(af.Param)
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    // Shared by both argument forms, so '*' and expression arguments each end with one ')'.
    Get();// ')'
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// The Gets consume '(' and ')' around the parameter list; SQLFunction.BuildSQLDirect writes the
/// same shape back as name(p1, p2).
/// </summary>
public void    SQLfunction
               (out SQLFunction func)
{
  func = new SQLFunction (SQLContext);
  dbObject(out func.FunctionName);// dbObject(func.FunctionName)
  Get();
  functionParametersList(out func.FunctionParameters);// functionParametersList(func.FunctionParameters)
  Get();
}

/// <summary>
/// A simple CASE (value, then WHEN values parsed as expressions) or a searched CASE (WHEN
/// conditions parsed as logical expressions). The first WHEN is parsed before the loop, so at least
/// one is always required.
/// </summary>
public void    caseFunction
               (out SQLExpressionItem ei)
{
SQLCaseFunctionItem cfi;
SQLExpressionCaseFunction cf;
  cf = new SQLExpressionCaseFunction (SQLContext);
  ei = cf;
  // Consumes CASE; the Get at the end consumes END after the optional ELSE.
  Get();
// 'Case'
  switch (GetWayNode().Data)
  {
  case 0:
    expression(out cf.Value);// expression(cf.Value)
    cfi = new SQLCaseFunctionItem (SQLContext);
    cf.Add (cfi);
    Get();// 'When'
    expression(out cfi.Test);// expression(cfi.Test)
    Get();// 'Then'
    expression(out cfi.Result);// expression(cfi.Result)
    while (GetWayNode().Data == 1)
    {
// 'When'
      cfi = new SQLCaseFunctionItem (SQLContext);
      cf.Add (cfi);
      Get();// 'When'
      expression(out cfi.Test);// expression(cfi.Test)
      Get();// 'Then'
      expression(out cfi.Result);// expression(cfi.Result)
    }
    break;
  case 1:
    cfi = new SQLCaseFunctionItem (SQLContext);
    cf.Add (cfi);
    Get();// 'When'
    expressionLogical(out cfi.Test);// expressionLogical(cfi.Test)
    Get();// 'Then'
    expression(out cfi.Result);// expression(cfi.Result)
    while (GetWayNode().Data == 1)
    {
// 'When'
      cfi = new SQLCaseFunctionItem (SQLContext);
      cf.Add (cfi);
      Get();// 'When'
      expressionLogical(out cfi.Test);// expressionLogical(cfi.Test)
      Get();// 'Then'
      expression(out cfi.Result);// expression(cfi.Result)
    }
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
  if (GetWayNode().Data == 1)
  {
// 'Else'
    Get();
    expression(out cf.ElseExpression);// expression(cf.ElseExpression)
  }
  Get();// 'End'
}

/// <summary>
/// Parses IF condition THEN expression, an optional ELSE expression, and ENDIF into one node; the
/// Gets consume those keywords in that order.
/// </summary>
public void    ifExpression
               (out SQLExpressionItem ei)
{
SQLExpressionIfExpression te;
  te = new SQLExpressionIfExpression (SQLContext);
  ei = te;
  Get();// 'If'
  expressionLogical(out te.Condition);// expressionLogical(te.Condition)
  Get(); // 'Then'
  expression(out te.ThenExpression);// expression(te.Then)
  if (GetWayNode().Data == 1)
  {
// 'Else'
    Get();
    expression(out te.ElseExpression);// expression(te.Else)
  }
  Get();// 'Endif'
}

public void    castFunction
               (out SQLExpressionItem ei)
{
SQLExpressionCast ec;
  ec = new SQLExpressionCast (SQLContext);
  ei = ec;
  Get();// 'Cast'
  Get();// '('
  expression(out ec.LExpression);// expression(ec.LExpression)
  Get();// 'As'
  SQLType(out ec.CastToType);// SQLType(ec.Type)
  Get();// ')'
}

/// <summary>
/// Unlike CAST, the type comes first and the expression second; an optional third argument is
/// stored as a number token in Style.
/// </summary>
public void    convertFunction(out SQLExpressionItem ei)
{
SQLExpressionConvert e;
  e = new SQLExpressionConvert (SQLContext);
  ei = e;
  Get();// 'Convert'
  Get();// '('
  SQLType(out e.CastToType);// SQLType(e.Type)
  Get();// ','
  expression(out e.LExpression);// expression(e.Expr)
  if (GetWayNode().Data == 1)
  {
// ','
    Get();
    // The first Get consumes ',' and this one consumes the number, so t.val is the style number.
    Get();// Number
    e.Style = new AstTokenNumber (SQLContext, t.val);// expressionCast(e.Figure=NUMTYPE e)
  }
  Get();// ')'
}

public void    SQLTypeUser
               (out SQLType t)
{
  t = new SQLTypeUser (SQLContext);
  qualifiedName(out ((SQLTypeUser)t).TypeName);// qualifiedName(t.TypeName)
}

/// <summary>
/// Each loop pass reads an identifier and consumes the separator after it. Parts go in at index 0,
/// so for s.t the list is [t, s].
/// </summary>
public void    qualifiedName
               (out SQLQualifiedName qn)
{
AstTokenIdentifier tid;
  qn = new SQLQualifiedName (SQLContext);
  while (GetWayNode().Data == 1)
  {
    identifier(out tid);// identifier(tid)
    Get();
    qn.Insert (0, tid);
  }
  identifier(out tid);// identifier(tid)
  qn.Insert (0, tid);
}

/// <summary>
/// Builds either a user type, as a qualified name, or a standard type, as a list of tokens in
/// sl.Tokens. Two-word types add a second keyword with a true second argument.
/// </summary>
public void    SQLType(out SQLType st)
{
SQLTypeStandard sta;
AstNodeWithList tl;
  switch (GetWayNode().Data)
  {
  case 0:
// queryName
    SQLTypeUser(out st);// SQLTypeUser(st)
    break;
  case 1:
// standardType
    sta = new SQLTypeStandard (SQLContext);
    tl = new AstNodeWithList (SQLContext);
    sta.Tokens = tl;
    st = sta;
    switch (GetWayNode().Data)
    {
    case 0:
// exactNumericTypeWOTip
      switch (GetWayNode().Data)
      {
      case 0:
        Get();
        tl.AddKeyword ("BigInt");// 'BigInt'
        break;
      case 1:
        Get();
        tl.AddKeyword ("Int");// 'Int'
        break;
      case 2:
        Get();
        tl.AddKeyword ("Integer");// 'Integer'
        break;
      case 3:
        Get();
        tl.AddKeyword ("SmallInt");// 'SmallInt'
        break;
      case 4:
        Get();
        tl.AddKeyword ("TinyInt");// 'TinyInt'
        break;
      case 5:
        Get();
        tl.AddKeyword ("Bit");// 'Bit'
        break;
      case 6:
        Get();
        tl.AddKeyword ("Real");// 'Real'
        break;
      case 7:
        Get();
        tl.AddKeyword ("Money");// 'Money'
        break;
      case 8:
        Get();
        tl.AddKeyword ("SmallMoney");// 'SmallMoney'
        break;
      case 9:
        Get();
        tl.AddKeyword ("DateTime");// 'DateTime'
        break;
      case 10:
        Get();
        tl.AddKeyword ("SmallDateTime");// 'SmallDateTime'
        break;
      case 11:
        Get();
        tl.AddKeyword ("Text");// 'Text'
        break;
      case 12:
        Get();
        tl.AddKeyword ("NText");// 'NText'
        break;
      case 13:
        Get();
// 'National'
        Get();
        tl.AddKeyword ("National");
        tl.AddKeyword ("Text", true);// 'Text'
        break;
      case 14:
        Get();
        tl.AddKeyword ("Image");// 'Image'
        break;
      case 15:
        Get();
        tl.AddKeyword ("Cursor");// 'Cursor'
        break;
      case 16:
        Get();
// 'Double'
        Get();
        tl.AddKeyword ("Double");
        tl.AddKeyword ("Precision", true);// 'Precision'
        break;
      case 17:
        Get();
        tl.AddKeyword ("SQL_Variant");// 'SQL_Variant'
        break;
      case 18:
        Get();
        tl.AddKeyword ("Table");// 'Table'
        break;
      case 19:
        Get();
        tl.AddKeyword ("TimeStamp");// 'TimeStamp'
        break;
      case 20:
        Get();
        tl.AddKeyword ("RowVersion");// 'RowVersion'
        break;
      case 21:
        Get();
        tl.AddKeyword ("UniqueIdentifier");// 'uniqueidentifier'
        break;
      case 22:
        Get();
        tl.AddKeyword ("XML");// 'XML'
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      break;
    case 1:
// approximateNumericType | characterStringType | binaryStringType
      switch (GetWayNode().Data)
      {
      case 0:
// approximateNumericType
        Get();
        tl.AddKeyword ("Float");// 'Float'
        break;
      case 1:
// 'NChar'
        Get();
        tl.AddKeyword ("NChar");
        break;
      case 2:
// 'NVarChar'
        Get();
        tl.AddKeyword ("NVarChar");
        break;
      case 3:
// 'VarChar'
        Get();
        tl.AddKeyword ("VarChar");
        break;
      case 4:
// [ 'National' ]
        if (GetWayNode().Data == 1)
        {
// 'National'
          Get();
          tl.AddKeyword ("National");
          tl.AddSpace(Indent.Row);
        }
        switch (GetWayNode().Data)
        {
        case 0:
// 'Char'
          Get();
          tl.AddKeyword ("Char");
          break;
        case 1:
// 'Character'
          Get();
          tl.AddKeyword ("Character");
          break;
        default: 
          throw new Exception ("Inadmissible value.");
        }
// [ 'Varying' ]
        if (GetWayNode().Data == 1)
        {
// 'Varying'
          Get();
          tl.AddKeyword ("Varying", true);
        }
        break;
      case 5:
// 'Binary'
        Get();
        tl.AddKeyword ("Binary");
        break;
      case 6:
// 'VarBinary'
        Get();
        tl.AddKeyword ("VarBinary");
        break;
      case 7:
// 'Binary' 'Varying'
        Get();
        Get();
        tl.AddKeyword ("Binary");
        tl.AddKeyword ("Varying", true);
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
// [ '(' Number ')' ]
      if (GetWayNode().Data == 1)
      {
        Get();
// '('
        Get();// Number
        tl.AddSymbol ("(");
        tl.AddNumber (t.val);
        tl.AddSymbol (")");
        Get();// ')'
      }
      break;
    case 2:
// exactNumericTypeWithTip
      switch (GetWayNode().Data)
      {
      case 0:
// 'Decimal'
        Get();
        tl.AddKeyword ("Decimal");
        break;
      case 1:
// 'Dec'
        Get();
        tl.AddKeyword ("Dec");
        break;
      case 2:
// 'Numeric'
        Get();
        tl.AddKeyword ("Numeric");
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
// [ '(' Number [ ',' Number ] ')' ]
      if (GetWayNode().Data == 1)
      {
        Get();
// '('
        Get();// Number
        tl.AddSymbol ("(");
        tl.AddNumber (t.val);
        if (GetWayNode().Data == 1)
        {
// [ ',' Number ]
          Get();// ','
          Get();// Number
          tl.AddSymbol (",");
          tl.AddNumber (t.val);
        }
        tl.AddSymbol (")");
        Get();// ')'
      }
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

#region SqlBuilder

/// <summary>
/// Parses one select list entry: '*', "alias = expression", "object.*", or an expression with an
/// optional alias, with or without AS.
/// </summary>
public void    selectItem
               (out SQLSelectItem si)
{
SQLAliasExpression a;
  si = null;
  switch (GetWayNode().Data)
  {
  case 0:
    Get();
    si = new SQLSelectItemAllColumns (SQLContext);
    break;
  case 1:
// alias '=' expression
    a = new SQLAliasEqualsExpression (SQLContext);
    aliasExpression(a);
    Get();
    si = new SQLSelectItemExpression (SQLContext);
    expression(out ((SQLSelectItemExpression)si).Expression);
    ((SQLSelectItemExpression)si).Alias = a;
    break;
  case 2:
// dbObject `.` '*'
    si = new SQLSelectItemAllTableColumns (SQLContext);
    dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);// dbObject(o)
    Get();
    break;
  case 3:
// addExpr | addExpr More
    si = new SQLSelectItemExpression (SQLContext);
    expression(out ((SQLSelectItemExpression)si).Expression);// expression(addExpr) 
    // Case 0 consumes AS and uses SQLAliasExpressionAsAlias, which writes "As" back; case 1 takes
    // the alias with no keyword.
    if (GetWayNode().Data == 1)
    {
      a = null;
      switch (GetWayNode().Data)
      {
      case 0:
        Get();
        a = new SQLAliasExpressionAsAlias (SQLContext);
        break;
      case 1:
        a = new SQLAliasExpressionAlias (SQLContext);
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      aliasExpression(a);
      ((SQLSelectItemExpression)si).Alias = a;
    }
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// Fills the Alias field of the node passed in with an identifier or a string literal; the subclass
/// chosen by the caller decides how it is written.
/// </summary>
public void    aliasExpression(SQLAliasExpression a)
{
  switch (GetWayNode().Data)
  {
  case 0:
    AstTokenIdentifier tid;
    identifier(out tid);// identifier(tid)
    a.Alias = tid;
    break;
  case 1:
    AstTokenString tstr;
    stringLiteral(out tstr);
    a.Alias = tstr;
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

/// <summary>
/// Like dbColumn, but with up to three qualifier parts before the name. Parts go in at index 0, so
/// the last name parsed is first in the list, and an empty alternative inserts an empty part
/// without consuming a token.
/// </summary>
public void    dbObject(out SQLDatabaseObject o)
{
AstTokenIdentifier tid;
  o = new SQLDatabaseObject (SQLContext);
  if (GetWayNode().Data == 1)
  {
    if (GetWayNode().Data == 1)
    {
      int n1;
      if (GetWayNode().Data == 1)
      {
// `[` identifier `]` | `[` `]`
        n1 = GetWayNode().Data;
        switch (n1)
        {
        case 0:
          identifier(out tid);// identifier(tid)
          o.Insert (0, tid);
          break;
        case 1:
          o.InsertIdentifier (0, "", false, 2);
          break;
        default: 
          throw new Exception ("Inadmissible value.");
        }
        Get();
      }
// `[` identifier `]` | `[` `]`
      int n2 = GetWayNode().Data;
      switch (n2)
      {
      case 0:
        identifier(out tid);// identifier(tid)
        o.Insert (0, tid);
        break;
      case 1:
        o.InsertIdentifier (0, "", false, 2);
        break;
      default: 
        throw new Exception ("Inadmissible value.");
      }
      Get();
    }
// `[` identifier `]` | `[` `]`
    switch (GetWayNode().Data)
    {
    case 0:
      identifier(out tid);// identifier(tid)
      o.Insert (0, tid);
      break;
    case 1:
      o.InsertIdentifier (0, "", false, 2);
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    Get();
  }
// '[' identifier ']' | '[' ']'
  identifier(out tid);// identifier(tid)
  o.Insert (0, tid);
}

/// <summary>
/// Adds the first source and then each joined table to fi in order; a null result from either rule
/// is skipped instead of being added.
/// </summary>
public void    tableSource(SQLFromGroup fi)
{
SQLFromSource fs;
  subTableSource(out fs);// subTableSource(fs)
  if (fs != null)
  {
    fi.Add(fs);
  }
  while (GetWayNode().Data == 1)
  {
    joinedTable(out fs);// joinedTable(fs)
    if (fs != null)
    {
      fi.Add (fs);
    }
  }
}

/// <summary>
/// After '(', either a nested group parsed by tableSource or a derived table whose alias is
/// required. Otherwise: a table-valued function with an optional alias, a table with an optional
/// alias and hint list, or a function introduced by a leading symbol.
/// </summary>
public void    subTableSource(out SQLFromSource fs)
{
  switch (GetWayNode().Data)
  {
  case 0:
    Get();// '('
    switch (GetWayNode().Data)
    {
    case 0:
// tableSource
      fs = new SQLFromGroup (SQLContext);// subTableSource(fs.TableSource = TBL_SRC fs)
      tableSource((SQLFromGroup)fs);// tableSource(fs.TableSource)
      Get();// ')'
      break;
    case 1:
// selectStatement
      fs = new SQLFromQuery (SQLContext);// subTableSource(fs.Query = TBL_SRC fs)
      subSelectStatement(out ((SQLFromQuery)fs).SubQuery);// subSelectStatement(fs.Query)
      Get();// ')'
      aliasObject(out fs.Alias);// aliasObject(fs.Alias)
      break;
    default: 
      throw new Exception ("Inadmissible value.");
    }
    break;
  case 1:
// dbObject [ '(' functionParametersList ')' ]
    fs = new SQLFromFunction (SQLContext);// subTableSource(fs.Function = TBL_SRC fs)
    dbObject(out ((SQLFromFunction)fs).FromFunction);// dbObject(fs.Function)
    Get();// '('
    functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);// functionParametersList(fs.FunctionParameters)
    Get();// ')'
    if (GetWayNode().Data == 1)
    {
      aliasObject(out fs.Alias);// aliasObject(fs.Alias)
    }
    break;
  case 2:
    fs = new SQLFromObject (SQLContext);// subTableSource(fs.Object = TBL_SRC fs)
    dbObject(out ((SQLFromObject)fs).FromObj);// dbObject(fs.Object)
    if (GetWayNode().Data == 1)
    {
// [ aliasObject ]
      aliasObject(out fs.Alias);// aliasObject(fs.Alias)
    }
    // The hint list is enclosed in '(' and ')' with an optional WITH before it; hints are
    // separated by commas.
    if (GetWayNode().Data == 1)
    {
// [ [ 'With' ] '(' tableHint [ {','} tableHint ] ')' ]
      if (GetWayNode().Data == 1)
      {
// 'With'
        Get();
      }
      Get();// '('
      tableHint();// tableHint()
      while (GetWayNode().Data == 1)
      {
        Get();// [{','}]
        tableHint();// tableHint()
      }
      Get();// ')'
    }
    break;
  case 3:
    // Consumes the leading symbol. The node is SQLFromBuiltInFunction but is filled through a cast
    // to SQLFromFunction, so it must derive from that class.
    Get();
// '%' dbObject '(' functionParametersList ')' aliasObject]
    fs = new SQLFromBuiltInFunction (SQLContext);// subTableSource(fs.Function = TBL_SRC fs)
    dbObject(out ((SQLFromFunction)fs).FromFunction);// dbObject(fs.Function)
    Get();// '('
    functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);// functionParametersList(fs.FunctionParameters)
    Get();// ')'
    if (GetWayNode().Data == 1)
    {
      aliasObject(out fs.Alias);// aliasObject(fs.Alias)
    }
    break;
  default: 
    throw new Exception ("Inadmissible value.");
  }
}

#endregion
}
}
