/*
 * Parses the join, expression, type, identifier and constant parts of PostgreSQL-style SQL into
 * AST nodes by recursive descent. Each method asks GetWayNode().Data which grammar alternative
 * comes next, consumes tokens with Get and reads the text of the token just consumed from t.val,
 * so calls must run in exactly the token order the chosen branch expects. Expressions pass down a
 * precedence chain: expressionAnd, expressionNot, expressionCompare and expressionGreatLess, then
 * expressionLogical, which picks Between (over In and Oper), Overlaps or Like. Below Oper come
 * IsNotNull, IsNull, IsCheck, Add, Factor, Exp, Unary, ArrayElement, Cast and expressionTerm, and
 * each level wraps the result of the level below in its own node. Every node is built with the
 * shared SQLContext, and any unexpected alternative index in a switch throws an exception with the
 * message "Inadmissible value.".
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class PostgreSQLParser : BaseParser
    {
	    /// <summary>
	    /// Reads one entry that follows the first source in a FROM group and returns it in js with
	    /// JoinKind set. A comma-separated source gets null, Cross Join gets a cross kind, and a
	    /// qualified join gets an inner, left, right or full kind. A qualified join also needs On,
	    /// with its condition stored in JoinOn.
	    /// </summary>
	    public void joinedTable(out SQLFromSource js)
	    {
		    SQLJoinKind join;

		    switch ( GetWayNode().Data )
		    {
			    // A comma entry carries no join kind, so consumers see JoinKind null rather than a
			    // join object.
			    case 0: // ms : subTableSource
			    Get  /* ',' */();
			    subTableSource(out js);
			    js.JoinKind = null;
			    break;
			     /*=============================================*/
			    case 1: // ms : Cross Join subTableSource
			    Get  /* Cross */();
			    Get  /* Join */();
			    subTableSource(out js);
			    js.JoinKind = new SQLJoinKindCross(SQLContext);
			    break;
			     /*=============================================*/
			    case 2: // ms : joinKind subTableSource On expression
			    // join is null only until one of the branches below assigns it; every path that
			    // does not throw sets it before it is stored on js.
			    join = null;
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : Inner
				    switch ( GetWayNode().Data )
				    {
					    case 0: // ms : Inner
					    Get  /* Inner */();
					    join = new SQLJoinKindInner(SQLContext);
					    break;
					    // Left, Right and Full are grouped so the optional Outer keyword after
					    // them is checked once for all three.
					    case 1: // ms : leftrightfull
					    switch ( GetWayNode().Data )
					    {
						    case 0: // ms : Left
						    Get  /* Left */();
						    join = new SQLJoinKindLeft(SQLContext);
						    break;
						    case 1: // ms : Right
						    Get  /* Right */();
						    join = new SQLJoinKindRight(SQLContext);
						    break;
						    case 2: // ms : Full
						    Get  /* Full */();
						    join = new SQLJoinKindFull(SQLContext);
						    break;
						    default: throw new System.Exception("Inadmissible value.");
					    }
					    // Outer is recorded on the Left, Right or Full kind already built, through
					    // the SQLJoinKindOuter cast, so that cast relies on those three kinds
					    // sharing that base.
					    if ( GetWayNode().Data == 1 ) // ms : Outer
					    {
						    Get  /* Outer */();
						    ((SQLJoinKindOuter)(join)).Outer = true;
					    }
					    break;
					    default: throw new System.Exception("Inadmissible value.");
				    }
				    break;
				    // A bare Join with no kind keyword is recorded as an inner join, the same as
				    // the explicit Inner case.
				    case 1: // ms : Join
				    join = new SQLJoinKindInner(SQLContext);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    Get  /* Join */();
			    // The right-hand side is either one source or a whole nested group filled by
			    // tableSourceInner, which itself calls back into joinedTable.
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : subTableSource
				    subTableSource(out js);
				    break;
				    case 1: // ms : tableSourceInner
				    js = new SQLFromGroup(SQLContext);
				    tableSourceInner((SQLFromGroup)(js));
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    // The kind can only be assigned once js exists, because the branch above creates
			    // it; the On condition is parsed last, into js.JoinOn.
			    js.JoinKind = join;
			    Get  /* On */();
			    expression(out js.JoinOn);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }

	    /// <summary>
	    /// Builds the alias node. The As form yields SQLAliasObjectAsAlias and the bare form
	    /// SQLAliasObjectAlias; in both, identifier then parses the name into a.Alias.
	    /// </summary>
	    public void aliasObject(out SQLAliasObjectAlias a)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : As identifier
			    Get  /* As */();
			    a = new SQLAliasObjectAsAlias(SQLContext);
			    break;
			     /*=============================================*/
			    case 1: // ms : identifier
			    a = new SQLAliasObjectAlias(SQLContext);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    identifier(out a.Alias);
	    }

	    /// <summary>
	    /// Always returns a list object. When the alternative is not 1, the list stays empty, so a
	    /// call with no arguments gives zero items rather than null. With three arguments the loop
	    /// runs twice after the first expression, adding items in source order.
	    /// </summary>
	    public void functionParametersList(out AstNodeWithList parameters)
	    {
		    parameters = new AstNodeWithList(SQLContext);
		    if ( GetWayNode().Data == 1 ) // ms : expression more_Expression
		    {
			    SQLExpressionItem exi;
			    expression(out exi);
			    parameters.Add(exi);
			    while ( GetWayNode().Data == 1 ) // ms : ',' expression
			    {
				    Get  /* ',' */();
				    expression(out exi);
				    parameters.Add(exi);
			    }
		    }
	    }

	    /// <summary>
	    /// Fills fi with the first source and then at least one joined entry, so a group holds two
	    /// or more items. More joinedTable calls follow while GetWayNode().Data reports 1.
	    /// </summary>
	    public void tableSourceInner(SQLFromGroup fi)
	    {
		    SQLFromSource js;
		    subTableSource(out js);
		    fi.Add(js);
		    joinedTable(out js);
		    fi.Add(js);
		    while ( GetWayNode().Data == 1 ) // ms : joinedTable
		    {
			    joinedTable(out js);
			    fi.Add(js);
		    }
	    }

	    /// <summary>
	    /// Collects AND operands into one flat SQLExpressionAnd: "a And b And c" gives one node
	    /// with three children, not nested pairs. Without any And, the operand from expressionNot
	    /// is returned unwrapped.
	    /// </summary>
	    public void expressionAnd(out SQLExpressionItem ei)
	    {
		    SQLExpressionAnd ea = null;
		    expressionNot(out ei);
		    while ( GetWayNode().Data == 1 ) // ms : And expressionNot
		    {
			    Get  /* And */();
			    // The node is created on the first And, so the first operand, already held in ei,
			    // goes in before the second.
			    if ( ea == null )
			    {
				    ea = new SQLExpressionAnd(SQLContext);
				    ea.Add(ei);
			    }
			    expressionNot(out ei);
			    ea.Add(ei);
		    }
		    if ( ea != null )
		    {
			    ei = ea;
		    }
	    }

	    /// <summary>
	    /// Each Not recurses before wrapping, so "Not Not x" yields SQLExpressionNot around
	    /// SQLExpressionNot around x.
	    /// </summary>
	    public void expressionNot(out SQLExpressionItem ei)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : Not expressionNot
			    Get  /* Not */();
			    expressionNot(out ei);
			    ei = new SQLExpressionNot(SQLContext, ei);
			    break;
			     /*=============================================*/
			    case 1: // ms : expressionCompare
			    expressionCompare(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }

	    /// <summary>
	    /// Parses at most one comparison operator after a left operand from expressionGreatLess.
	    /// The right side is parsed by expressionCompare itself, so "a = b = c" nests to the right
	    /// as a = (b = c). The e alternative leaves the left operand null.
	    /// </summary>
	    public void expressionCompare(out SQLExpressionItem ei)
	    {
		    SQLOperator op;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionGreatLess
			    expressionGreatLess(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    if ( GetWayNode().Data == 1 ) // ms : compareOp [ expressionGreatLess |
		    // compWithSet ]
		    {
			    // The operator text is taken from t.val straight after the compareOp token is
			    // consumed, before any later Get replaces it.
			    Get  /* compareOp */();
			    op = new SQLOperator(SQLContext,
						    t.val);
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : expressionGreatLess
				    ei = new SQLExpressionOperatorBinary(
				    SQLContext, ei, op);
				    expressionCompare(out ((SQLExpressionOperatorBinary)(ei)).RExpression);
				    break;
				    case 1: // ms : compWithSet
				    // For All, Some or Any forms, the current left operand and operator are handed
				    // over and the returned node replaces ei.
				    expressionCompWithSet(ei, op, out ei);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    };
		    }
	    }

	    /// <summary>
	    /// Handles a single '&lt;' or '&gt;' after an operand from expressionLogical. Unlike
	    /// expressionCompare, the right side comes from expressionLogical, so a second '&lt;' is
	    /// not consumed here.
	    /// </summary>
	    public void expressionGreatLess(out SQLExpressionItem ei)
	    {
		    SQLOperator op;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionLogical
			    expressionLogical(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    if ( GetWayNode().Data == 1 ) // ms : ( '<' | '>' ) [
		    // expressionLogical | compWithSet
		    // ]
		    {
			    // Both arms only consume the token; the operator node below takes its text from
			    // t.val, so it holds whichever symbol was read.
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : '<'
				    Get  /* '<' */();
				    break;
				    case 1: // ms : '>'
				    Get  /* '>' */();
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    op = new SQLOperator(SQLContext,
							    t.val);
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : expressionLogical
				    ei = new SQLExpressionOperatorBinary(
				    SQLContext, ei, op);
				    expressionLogical(out ((SQLExpressionOperatorBinary)(ei)).RExpression);
				    break;
				    case 1: // ms : compWithSet
				    expressionCompWithSet(ei, op, out ei);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    };
		    }
	    }

	    /// <summary>
	    /// Parses "All|Some|Any ( ... )" for a comparison whose left operand e and operator o the
	    /// caller has already read. The bracketed part is either an expression, giving
	    /// SQLExpressionCompWithSetExpression, or a sub-select, giving
	    /// SQLExpressionCompWithSubQuery.
	    /// </summary>
	    public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o,
					    out SQLExpressionItem ei)
	    {
		    // The initial All is overwritten by every branch below that does not throw; it only
		    // satisfies definite assignment.
		    SQLCompareWithSet cvType = SQLCompareWithSet.All;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : All
			    Get  /* All */();
			    cvType = SQLCompareWithSet.All;
			    break;
			     /*=============================================*/
			    case 1: // ms : Some
			    Get  /* Some */();
			    cvType = SQLCompareWithSet.Some;
			    break;
			     /*=============================================*/
			    case 2: // ms : Any
			    Get  /* Any */();
			    cvType = SQLCompareWithSet.Any;
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    Get  /* '(' */();
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : expression
			    ei = new SQLExpressionCompWithSetExpression(SQLContext, e, o);
			    expression(out ((SQLExpressionCompWithSetExpression)(ei)).RExpression);
			    break;
			    case 1: // ms : subSelectStatement
			    ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
			    subSelectStatement(out ((SQLExpressionCompWithSubQuery)(ei)).SubQuery);
			    break;
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    // The closing parenthesis is consumed first, then CompareType is set through the
		    // SQLExpressionCompWithSet cast, so both node kinds built above rely on sharing that
		    // base.
		    Get  /* ')' */();
		    ((SQLExpressionCompWithSet)(ei)).CompareType = cvType;
	    }

	    /// <summary>
	    /// Picks which of the three predicate forms follows; the choice comes entirely from
	    /// GetWayNode().Data, with no token inspection here.
	    /// </summary>
	    public void expressionLogical(out SQLExpressionItem ei)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : expressionBetween
			    expressionBetween(out ei);
			    break;
			     /*=============================================*/
			    case 1: // ms : expressionOvelaps
			    expressionOvelaps(out ei);
			    break;
			     /*=============================================*/
			    case 2: // ms : expressionLike
			    expressionLike(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }

	    /// <summary>
	    /// Wraps the operand from expressionIn in one SQLExpressionBetween per loop pass, so
	    /// chained Between clauses nest with the earlier result as the left expression.
	    /// </summary>
	    public void expressionBetween(out SQLExpressionItem ei)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionIn ( [ Not ] Between expressionOper
			    // And expressionOper )*
			    expressionIn(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    // Trace for "x Not Between 1 And 5": LExpression is x, HaveNot true, Min 1, Max 5. The
		    // bounds come from expressionOper, which sits below the And level, so the And between
		    // them is consumed here as part of Between rather than as a logical And.
		    while ( GetWayNode().Data == 1 )
		    {
			    SQLExpressionBetween b = new SQLExpressionBetween(
			    SQLContext);
			    b.LExpression = ei;
			    ei = b;
			    if ( GetWayNode().Data == 1 ) // ms : Not
			    {
				    Get  /* Not */();
				    b.HaveNot = true;
			    }
			    Get  /* Between */();
			    expressionOper(out b.Min);
			    Get  /* And */();
			    expressionOper(out b.Max);
		    }
	    }

	    /// <summary>
	    /// Reads two bracketed pairs joined by the overlap keyword into LeftBegin, LeftEnd,
	    /// RightBegin and RightEnd, in that order. The node is placed in ei before any token is
	    /// read.
	    /// </summary>
	    public void expressionOvelaps(out SQLExpressionItem ei)
	    {
		    SQLExpressionOverlaps eol = new SQLExpressionOverlaps(SQLContext);
		    ei = eol;

		    /*         ( expressionOper , expressionOper ) */
		    /* overlap ( expressionOper , expressionOper ) */

		    Get  /* '(' */();
		    expressionOper(out eol.LeftBegin);
		    Get  /* ',' */();
		    expressionOper(out eol.LeftEnd);
		    Get  /* ')' */();
		    Get  /* overlap */();
		    Get  /* '(' */();
		    expressionOper(out eol.RightBegin);
		    Get  /* ',' */();
		    expressionOper(out eol.RightEnd);
		    Get  /* ')' */();
	    }

	    /// <summary>
	    /// Builds one SQLExpressionLikeTemplate: a left operand (null on the e alternative), an
	    /// optional Not, one of Like, ILike or Similar stored as text in LikeOperator, the pattern
	    /// in Like, and an optional Escape operand. Only one operator is read; there is no loop.
	    /// </summary>
	    public void expressionLike(out SQLExpressionItem ei)
	    {
		    SQLExpressionLikeTemplate el = new SQLExpressionLikeTemplate(
				    SQLContext);
		    ei = el;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    el.LExpression = null;
			    break;
			    case 1: // ms : expressionIsNotNull ( [ Not ] (( Like | ILike | Similar
			    // ) expressionOper [ Escape expressionOper ]
			    // )*
			    // )*
			    expressionOper(out el.LExpression);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    if ( GetWayNode().Data == 1 ) // ms : Not
		    {
			    Get  /* Not */();
			    el.HaveNot = true;
		    }
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : Like
			    Get  /* Like */();
			    el.LikeOperator = "Like";
			    break;
			     /*=============================================*/
			    case 1: // ms : ILike
			    Get  /* ILike */();
			    el.LikeOperator = "ILike";
			    break;
			     /*=============================================*/
			    case 2: // ms : Similar
			    Get  /* Similar */();
			    el.LikeOperator = "Similar";
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    // The pattern and the escape are parsed by expressionOper, the same level as the left
		    // operand.
		    expressionOper(out el.Like);
		    if ( GetWayNode().Data == 1 ) // ms : Escape
		    {
			    Get  /* Escape */();
			    expressionOper(out el.Escape);
		    }
	    }

	    /// <summary>
	    /// Parses a left-associative chain of custom operators over operands from
	    /// expressionIsNotNull, then any number of postfix operators. "a op1 b op2 c" gives
	    /// Binary(Binary(a, op1, b), op2, c), and each trailing operator then wraps the whole
	    /// result.
	    /// </summary>
	    public void expressionOper(out SQLExpressionItem ei)
	    {
		    SQLExpressionOperatorBinary eob;
		    SQLExpressionOperatorPostfix eop;
		    SQLOperator op;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionAdd ( ( SQLOperator ( expressionAdd |
			    // compWithSet ) )+ )? postfixSQLOperator*
			    expressionIsNotNull(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    while ( GetWayNode().Data == 1 )
		    {
			    // The operator is read by the SQLOperator method, which accepts both a plain
			    // operator token and the OperatorSymbols form.
			    SQLOperator(out op);
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : expressionAdd
				    eob = new SQLExpressionOperatorBinary(
				    SQLContext, ei, op);
				    ei = eob;
				    expressionIsNotNull(out eob.RExpression);
				    break;
				     /*=============================================*/
				    case 1: // ms : compWithSet
				    expressionCompWithSet(ei, op, out ei);
				    break;
				     /*=============================================*/
				    default: throw new System.Exception("Inadmissible value.");
			    };
		    }
		    // Postfix operators are looked for only after the binary loop ends, so a postfix
		    // operator applies to the whole binary chain built so far.
		    while ( GetWayNode().Data == 1 ) // ms : SQLOperator
		    {
			    eop = new SQLExpressionOperatorPostfix(
				    SQLContext,
				    ei);
			    ei = eop;
			    SQLOperator(out eop.OperatorObj);
		    }
	    }

	    /// <summary>
	    /// Wraps the operand from expressionOper once for each In clause. A sub-select gives
	    /// SQLExpressionInSubQuery, and a list gives SQLExpressionInSet filled by expressionsList.
	    /// </summary>
	    public void expressionIn(out SQLExpressionItem ei)
	    {
		    bool haveNot = false;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionOper ( [ Not ] In '(' ( subSelectStatement | expressionList
			    // ) ')' )*
			    expressionOper(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    while ( GetWayNode().Data == 1 )
		    {
			    if ( GetWayNode().Data == 1 ) // ms : Not
			    {
				    Get  /* Not */();
				    haveNot = true;
			    }
			    Get  /* In */();
			    Get  /* '(' */();
			    // Either branch replaces ei with a node that holds the previous ei as its left
			    // side. HaveNot is then set on it through the SQLExpressionIn cast, so both node
			    // kinds rely on that base.
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : subSelectStatement
				    ei = new SQLExpressionInSubQuery(SQLContext, ei);
				    subSelectStatement(out ((SQLExpressionInSubQuery)(ei)).SubQuery);
				    break;
				    case 1: // ms : expressionList
				    ei = new SQLExpressionInSet(SQLContext, ei);
				    expressionsList(out ((SQLExpressionInSet)(ei)).SetItems);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    ((SQLExpressionIn)(ei)).HaveNot = haveNot;
			    Get  /* ')' */();
		    }
	    }

	    /// <summary>
	    /// Needs at least one expression; each further one must be preceded by a comma, and items
	    /// keep source order.
	    /// </summary>
	    public void expressionsList(out SQLExpressionList el)
	    {
		    el = new SQLExpressionList(SQLContext);
		    SQLExpressionItem ei;
		    expression(out ei);
		    el.Add(ei);
		    while ( GetWayNode().Data == 1 ) // ms : ',' expression
		    {
			    Get  /* ',' */();
			    expression(out ei);
			    el.Add(ei);
		    }
	    }

	    /// <summary>
	    /// Each notNL token after the operand adds one SQLExpressionNotNull wrapper, so two of them
	    /// nest twice.
	    /// </summary>
	    public void expressionIsNotNull(out SQLExpressionItem ei)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionIsNull ( notNL )*
			    expressionIsNull(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    while ( GetWayNode().Data == 1 ) // ms : notNL
		    {
			    Get  /* notNL */();
			    ei = new SQLExpressionNotNull(SQLContext, ei);
		    }
	    }

	    /// <summary>
	    /// Builds an operator in one of two forms. A single Operator token gives a plain
	    /// SQLOperator named by its text. The OperatorSymbols form "( [schema ,] Operator )" gives
	    /// a PostgreSQLOperator that may also carry SchemaName.
	    /// </summary>
	    public void SQLOperator(out SQLOperator op)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : Operator
			    Get  /* Operator */();
			    op = new SQLOperator(SQLContext);
			    op.OperatorName = t.val;
			    break;
			     /*=============================================*/
			    case 1: // ms : OperatorSymbols
			    Get  /* OperatorSymbols */();
			    Get  /* '(' */();
			    op = new PostgreSQLOperator(SQLContext);
			    if ( GetWayNode().Data == 1 ) // ms : identifier ','
			    {
				    identifier(out ((PostgreSQLOperator)(op)).SchemaName);
				    Get  /* ',' */();
			    }
			    // The name is read from t.val right after the Operator token, which follows any
			    // schema identifier, so the schema text never ends up as the name.
			    Get  /* Operator */();
			    op.OperatorName = t.val;
			    Get  /* ')' */();
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }

	    }

	    /// <summary>
	    /// Each "Is Null" pair wraps the operand in SQLExpressionIsNullOp. This is a different node
	    /// class from the SQLExpressionIsNull built in expressionIsCheck, and GetWayNode().Data
	    /// decides which path a given Is Null takes.
	    /// </summary>
	    public void expressionIsNull(out SQLExpressionItem ei)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionIsCheck ( Is Null )*
			    expressionIsCheck(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    while ( GetWayNode().Data == 1 ) // ms : Is Null
		    {
			    Get  /* Is */();
			    Get  /* Null */();
			    ei = new SQLExpressionIsNullOp(SQLContext, ei);
		    }
	    }

	    /// <summary>
	    /// Parses repeated "Is [Not] True|False|Null|Unknown" checks after an operand from
	    /// expressionAdd, wrapping the result once per check.
	    /// </summary>
	    public void expressionIsCheck(out SQLExpressionItem ei)
	    {
		    bool haveNot = false;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : e
			    ei = null;
			    break;
			    case 1: // ms : expressionAdd ( Is [ Not ] (True | False | Null | Unknown ))*
			    expressionAdd(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
		    while ( GetWayNode().Data == 1 ) // ms : Is
		    {
			    Get  /* Is */();
			    // haveNot is reset on each pass, so in "x Is Not True Is False" only the inner
			    // node is negated.
			    haveNot = false;
			    if ( GetWayNode().Data == 1 ) // ms : Not
			    {
				    Get  /* Not */();
				    haveNot = true;
			    }
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : True
				    Get  /* True */();
				    ei = new SQLExpressionIsTrue(SQLContext, ei);
				    break;
				    case 1: // ms : False
				    Get  /* False */();
				    ei = new SQLExpressionIsFalse(SQLContext, ei);
				    break;
				    case 2: // ms : Null
				    Get  /* Null */();
				    ei = new SQLExpressionIsNull(SQLContext, ei);
				    break;
				    case 3: // ms : Unknown
				    Get  /* Unknown */();
				    ei = new SQLExpressionIsUnknown(SQLContext, ei);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    ((SQLExpressionIs)(ei)).HaveNot = haveNot;
		    }
	    }

	    /// <summary>
	    /// Handles '+' and '-' left-associatively: "1 - 2 + 3" becomes Binary(Binary(1, -, 2), +,
	    /// 3), because each pass puts the previous result on the left. Either operator may instead
	    /// introduce an All/Some/Any comparison.
	    /// </summary>
	    public void expressionAdd(out SQLExpressionItem ei)
	    {
		    SQLOperator op;
		    expressionFactor(out ei);
		    while ( GetWayNode().Data == 1 ) // ms : ( '+'| '-' ) ( expressionFactor | compWithSet )
		    {
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : '+'
				    Get  /* '+' */();
				    break;
				    case 1: // ms : '-'
				    Get  /* '-' */();
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    op = new SQLOperator(SQLContext, t.val);
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : expressionFactor
				    ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
				    expressionFactor(out ((SQLExpressionOperatorBinary)(ei)).RExpression);
				    break;
				    case 1: // ms : compWithSet
				    expressionCompWithSet(ei, op, out ei);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
		    }
	    }

	    /// <summary>
	    /// Uses the same left-associative scheme as expressionAdd for '*', BitOrOperator and '/',
	    /// with operands from expressionExp.
	    /// </summary>
	    public void expressionFactor(out SQLExpressionItem ei)
	    {
		    SQLOperator op;
		    expressionExp(out ei);
		    while ( GetWayNode().Data == 1 ) // ms : ( '*' | BitOrOperator | '/' ) ( expressionExp |
		    // compWithSet )
		    {
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : '*'
				    Get  /* '*' */();
				    break;
				    case 1: // ms : BitOrOperator
				    Get  /* BitOrOperator */();
				    break;
				    case 2: // ms : '/'
				    Get  /* '/' */();
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    op = new SQLOperator(SQLContext, t.val);
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : expressionExp
				    ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
				    expressionExp(out ((SQLExpressionOperatorBinary)(ei)).RExpression);
				    break;
				    case 1: // ms : compWithSet
				    expressionCompWithSet(ei, op, out ei);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
		    }
	    }

	    /// <summary>
	    /// Loops over Exponentiation with operands from expressionUnary. The binary node takes the
	    /// operator text from t.val directly, while the All/Some/Any path builds an operator node
	    /// with the fixed text "^".
	    /// </summary>
	    public void expressionExp(out SQLExpressionItem ei)
	    {
		    expressionUnary(out ei);
		    while ( GetWayNode().Data == 1 ) // ms : Exponentiation ( expressionUnary | compWithSet )
		    {
			    Get  /* Exponentiation */();
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : expressionUnary
				    ei = new SQLExpressionOperatorBinary(SQLContext, ei, t.val);
				    expressionUnary(out ((SQLExpressionOperatorBinary)(ei)).RExpression);
				    break;
				    case 1: // ms : compWithSet
				    expressionCompWithSet(ei, new SQLOperator(SQLContext, "^"), out ei);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
		    }
	    }

	    /// <summary>
	    /// Prefix signs recurse before the operand is attached, so "- - 5" gives one prefix node
	    /// per sign, the outer one holding the inner one as LExpression. Any other input goes to
	    /// array element parsing.
	    /// </summary>
	    public void expressionUnary(out SQLExpressionItem ei)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : ( '+' | '-' ) expressionUnary
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : '+'
				    Get  /* '+' */();
				    break;
				    case 1: // ms : '-'
				    Get  /* '-' */();
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
			    // The cast to SQLExpressionExpressionItem reaches LExpression on the prefix node
			    // built just above.
			    expressionUnary(out ((SQLExpressionExpressionItem)(ei)).LExpression);
			    break;
			     /*=============================================*/
			    case 1: // ms : expressionArrayElement
			    expressionArrayElement(out ei);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }

	    /// <summary>
	    /// Each bracket pair wraps the current result, so "a[1][2]" nests twice. "a[1:3]" sets
	    /// BeginIndex 1 and EndIndex 3; without the ':' part, EndIndex is left untouched.
	    /// </summary>
	    public void expressionArrayElement(out SQLExpressionItem ei)
	    {
		    expressionCast(out ei);
		    while ( GetWayNode().Data == 1 ) // ms : '[' expression ( ':' expression )? ']'
		    {
			    PostgreSQLExpressionArraySelection a = new PostgreSQLExpressionArraySelection(SQLContext, ei);
			    ei = a;
			    Get  /* '[' */();
			    expression(out a.BeginIndex);
			    if ( GetWayNode().Data == 1 ) // ms : ':' expression
			    {
				    Get  /* ':' */();
				    expression(out a.EndIndex);
			    }
			    Get  /* ']' */();
		    }
	    }

	    /// <summary>
	    /// Each CastOperator followed by a type wraps the current result, so two casts in a row
	    /// nest with the first one innermost. SQLType parses the target type.
	    /// </summary>
	    public void expressionCast(out SQLExpressionItem ei)
	    {
		    expressionTerm(out ei);
		    while ( GetWayNode().Data == 1 ) // ms : CastOperator SQLType
		    {
			    Get  /* CastOperator */();
			    SQLExpressionCastOperator a = new SQLExpressionCastOperator(SQLContext, ei);
			    ei = a;
			    SQLType(out a.CastToType);
		    }
	    }

	    /// <summary>
	    /// Parses a primary term. The alternative index chooses among prefix operators, bracketed
	    /// expressions, constants, positional and named parameters, columns, aggregates, functions,
	    /// sub-selects, Case, Cast, numeric value functions and Exists.
	    /// </summary>
	    public void expressionTerm(out SQLExpressionItem ei)
	    {
		    SQLOperator op;
		    AstTokenIdentifier id;
		    switch ( GetWayNode().Data )
		    {
			    // The prefix form applies its operator to a full expression, so the operand
			    // reaches as far as expression parses, not just to the next term.
			    case 0: // ms : ( 'not' | SQLOperator) expression
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : SQLOperator
				    SQLOperator(out op);
				    break;
				    case 1: // ms : ( BitNotOperator | Not | ArithmeticallyAbsoluteValue |
				    // ArithmeticallyAbsoluteValue2 | SquareRoot |
				    // CubeRoot | SetExtendedPrecision |
				    // ReduceExtendedPrecision | RangeRestrictionOperator )
				    switch ( GetWayNode().Data )
				    {
					    case 0: // ms : BitNotOperator
					    Get  /* BitNotOperator */();
					    break;
					    case 1: // ms : Not
					    Get  /* Not */();
					    break;
					    case 2: // ms : ArithmeticallyAbsoluteValue
					    Get  /* ArithmeticallyAbsoluteValue */();
					    break;
					    case 3: // ms : ArithmeticallyAbsoluteValue2
					    Get  /* ArithmeticallyAbsoluteValue2 */();
					    break;
					    case 4: // ms : SquareRoot
					    Get  /* SquareRoot */();
					    break;
					    case 5: // ms : CubeRoot
					    Get  /* CubeRoot */();
					    break;
					    case 6: // ms : SetExtendedPrecision
					    Get  /* SetExtendedPrecision */();
					    break;
					    case 7: // ms : ReduceExtendedPrecision
					    Get  /* ReduceExtendedPrecision */();
					    break;
					    case 8: // ms : RangeRestrictionOperator
					    Get  /* RangeRestrictionOperator */();
					    break;
					    default: throw new System.Exception("Inadmissible value.");
				    }
				    // Each keyword-like prefix arm above only consumes its token; one SQLOperator
				    // is then built from t.val.
				    op = new SQLOperator(SQLContext,
								    t.val);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    expression(out ei);
			    ei = new SQLExpressionOperatorPrefix(SQLContext, ei, op);
			    break;
			     /*=============================================*/
			    case 1: // ms : '(' expression ')' ( '.' (identifier) )*
			    // This alternative and the sub-select alternative further down both begin with
			    // '('; GetWayNode().Data tells them apart. After the brackets, each '.' identifier
			    // wraps the result in a field selection, so "(r).a.b" nests twice.
			    Get  /* '(' */();
			    expression(out ei);
			    Get  /* ')' */();
			    ei = new SQLExpressionBrackets(SQLContext, ei);
			    while ( GetWayNode().Data == 1 ) // ms : '.'
			    {
				    Get  /* '.' */();
				    ei = new SQLExpressionFieldSelection(SQLContext, ei);
				    identifier(out id);
				    ((SQLExpressionFieldSelection)(ei)).FieldName = id;
			    }
			    break;
			     /*=============================================*/
			    case 2: // ms : constant
			    constant(out ei);
			    break;
			     /*=============================================*/
			    case 3: // ms : '$' integer_literal ( '.' (identifier) )*
			    Get  /* '$' */();
			    // t.val now holds the digits for int.Parse below, so "$3" gives ParamNum 3;
			    // int.Parse throws when the text lies outside the int range.
			    Get  /* integer_literal */();
			    ei = new PostgreSQLPositionalParam(SQLContext);
			    ((PostgreSQLPositionalParam)(ei)).ParamNum = int.Parse(t.val);

			    while ( GetWayNode().Data == 1 ) // ms : '.'
			    {
				    Get  /* '.' */();
				    ei = new SQLExpressionFieldSelection(SQLContext, ei);
				    identifier(out id);
				    ((SQLExpressionFieldSelection)(ei)).FieldName = id;
			    }
			    break;
			     /*=============================================*/
			    case 4: // ms : dbColumn
			    ei = new SQLExpressionColumn(SQLContext);
			    dbColumn(out ((SQLExpressionColumn)(ei)).Column);
			    break;
			     /*=============================================*/
			    case 5: // ms : aggregateFunction
			    SQLAggregateFunction(out ei);
			    break;
			     /*=============================================*/
			    case 6: // ms : function
			    ei = new SQLExpressionFunction(SQLContext);
			    SQLfunction(out ((SQLExpressionFunction)(ei)).SQLFunction);
			    break;
			     /*=============================================*/
			    case 7: // ms : '(' subSelectStatement ')'
			    ei = new SQLExpressionSelect(SQLContext);
			    Get  /* '(' */();
			    subSelectStatement(
				    out ((SQLExpressionSelect)(ei)).SubQuery);
			    Get  /* ')' */();
			    break;
			     /*=============================================*/
			    case 8: // ms : caseFunction
			    caseFunction(out ei);
			    break;
			     /*=============================================*/
			    case 9: // ms : castFunction
			    castFunction(out ei);
			    break;
			     /*=============================================*/
			    case 10: // ms : numericValueFunction
			    numericValueFunction(out ei);
			    break;
			     /*=============================================*/
			    case 11: // ms : Exists '(' subSelectStatement ')'
			    Get  /* Exists */();
			    Get  /* '(' */();
			    ei = new SQLExpressionExists(SQLContext);
			    subSelectStatement(out ((SQLExpressionExists)(ei)).SubQuery);
			    Get  /* ')' */();
			    break;
			     /*=============================================*/
			    case 12: // ms : '?' [InputParameterNumber]
			    // A '?' parameter gets Symbol "?", and its Name is set only when a number follows;
			    // otherwise Name is left unset.
			    Get  /* '?' */();
			    ei = new SQLExpressionParameter(SQLContext);
			    ((SQLExpressionParameter)(ei)).Symbol = new AstTokenSymbol(SQLContext, "?");
			    if ( GetWayNode().Data == 1 ) // ms : InputParameterNumber
			    {
				    Get  /* InputParameterNumber */();
				    ((SQLExpressionParameter)(ei)).Name = new AstTokenNumber(SQLContext,
						    t.val);
			    }
			    break;
			     /*=============================================*/
			    case 13: // ms : ':' ( identifier | subInputParameterNumber)
			    // A ':' parameter gets Symbol ":", and its Name is either an identifier token or a
			    // number token.
			    Get  /* ':' */();
			    ei = new SQLExpressionParameter(SQLContext);
			    ((SQLExpressionParameter)(ei)).Symbol = new AstTokenSymbol(SQLContext, ":");
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : identifier
				    identifier(out id);
				    ((SQLExpressionParameter)(ei)).Name = id;
				    break;
				    case 1: // ms : InputParameterNumber
				    Get  /* InputParameterNumber */();
				    ((SQLExpressionParameter)(ei)).Name = new AstTokenNumber(SQLContext,
						    t.val);
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }

	    /// <summary>
	    /// Builds a type, either a user type through SQLTypeUser or a SQLTypeStandard whose Tokens
	    /// list receives the type words, symbols and numbers in source order. Continuation words
	    /// such as Precision, Varying, With, Without, Time and Zone get a second AddKeyword
	    /// argument of true; the leading type word uses the one-argument form.
	    /// </summary>
	    public void SQLType(out SQLType st)
	    {
		    SQLTypeStandard ts;
		    AstNodeWithList nx;
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : userSQLType
			    SQLTypeUser(out st);
			    break;
			     /*=============================================*/
			    case 1: // ms : sqlStandardType
			    // ts.Tokens and st are assigned before any keyword is added, so every addition
			    // below goes into the list already attached to the returned type.
			    ts = new SQLTypeStandard(SQLContext);
			    nx = new AstNodeWithList(SQLContext);
			    ts.Tokens = nx;
			    st = ts;
			    switch ( GetWayNode().Data )
			    {
				    case 0: // ms : BigInt | Int8 | BigSerial | Serial8 | Int | Int4 |
				    // Integer | Bool | Boolean | Box | ByteA | cidr | Circle
				    // | Date | Double ( Precision ) | Float8 | INet | Line
				    // | LSeg | MACAddr | Money | Path | Point | Polygon |
				    // Real | Float4 | SmallInt | Int2 | Serial | Serial4 |
				    // Text | Time | TimeTZ | TimeStamp | TimeStampTZ
				    switch ( GetWayNode().Data )
				    {
					    case 0: // ms : BigInt
					    Get  /* BigInt */();
					    nx.AddKeyword("BigInt");
					    break;
					    case 1: // ms : Int8
					    Get  /* Int8 */();
					    nx.AddKeyword("Int8");
					    break;
					    case 2: // ms : BigSerial
					    Get  /* BigSerial */();
					    nx.AddKeyword("BigSerial");
					    break;
					    case 3: // ms : Serial8
					    Get  /* Serial8 */();
					    nx.AddKeyword("Serial8");
					    break;
					    case 4: // ms : Int
					    Get  /* Int */();
					    nx.AddKeyword("Int");
					    break;
					    case 5: // ms : Int4
					    Get  /* Int4 */();
					    nx.AddKeyword("Int4");
					    break;
					    case 6: // ms : Integer
					    Get  /* Integer */();
					    nx.AddKeyword("Integer");
					    break;
					    case 7: // ms : Bool
					    Get  /* Bool */();
					    nx.AddKeyword("Bool");
					    break;
					    case 8: // ms : Boolean
					    Get  /* Boolean */();
					    nx.AddKeyword("Boolean");
					    break;
					    case 9: // ms : Box
					    Get  /* Box */();
					    nx.AddKeyword("Box");
					    break;
					    case 10: // ms : ByteA
					    Get  /* ByteA */();
					    nx.AddKeyword("ByteA");
					    break;
					    case 11: // ms : cidr
					    Get  /* cidr */();
					    nx.AddKeyword("cidr");
					    break;
					    case 12: // ms : Circle
					    Get  /* Circle */();
					    nx.AddKeyword("Circle");
					    break;
					    case 13: // ms : Date
					    Get  /* Date */();
					    nx.AddKeyword("Date");
					    break;
					    case 14: // ms : Double ( Precision )
					    Get  /* Double */();
					    Get  /* Precision */();
					    nx.AddKeyword("Double");
					    nx.AddKeyword("Precision", true);
					    break;
					    case 15: // ms : Float8
					    Get  /* Float8 */();
					    nx.AddKeyword("Float8");
					    break;
					    case 16: // ms : INet
					    Get  /* INet */();
					    nx.AddKeyword("INet");
					    break;
					    case 17: // ms : Line
					    Get  /* Line */();
					    nx.AddKeyword("Line");
					    break;
					    case 18: // ms : LSeg
					    Get  /* LSeg */();
					    nx.AddKeyword("LSeg");
					    break;
					    case 19: // ms : MACAddr
					    Get  /* MACAddr */();
					    nx.AddKeyword("MACAddr");
					    break;
					    case 20: // ms : Money
					    Get  /* Money */();
					    nx.AddKeyword("Money");
					    break;
					    case 21: // ms : Path
					    Get  /* Path */();
					    nx.AddKeyword("Path");
					    break;
					    case 22: // ms : Point
					    Get  /* Point */();
					    nx.AddKeyword("Point");
					    break;
					    case 23: // ms : Polygon
					    Get  /* Polygon */();
					    nx.AddKeyword("Polygon");
					    break;
					    case 24: // ms : Real
					    Get  /* Real */();
					    nx.AddKeyword("Real");
					    break;
					    case 25: // ms : Float4
					    Get  /* Float4 */();
					    nx.AddKeyword("Float4");
					    break;
					    case 26: // ms : SmallInt
					    Get  /* SmallInt */();
					    nx.AddKeyword("SmallInt");
					    break;
					    case 27: // ms : Int2
					    Get  /* Int2 */();
					    nx.AddKeyword("Int2");
					    break;
					    case 28: // ms : Serial
					    Get  /* Serial */();
					    nx.AddKeyword("Serial");
					    break;
					    case 29: // ms : Serial4
					    Get  /* Serial4 */();
					    nx.AddKeyword("Serial4");
					    break;
					    case 30: // ms : Text
					    Get  /* Text */();
					    nx.AddKeyword("Text");
					    break;
					    case 31: // ms : Time
					    Get  /* Time */();
					    nx.AddKeyword("Time");
					    break;
					    case 32: // ms : TimeTZ
					    Get  /* TimeTZ */();
					    nx.AddKeyword("TimeTZ");
					    break;
					    case 33: // ms : TimeStamp
					    Get  /* TimeStamp */();
					    nx.AddKeyword("TimeStamp");
					    break;
					    case 34: // ms : TimeStampTZ
					    Get  /* TimeStampTZ */();
					    nx.AddKeyword("TimeStampTZ");
					    break;
					     /*=============================================*/
					    default: throw new System.Exception("Inadmissible value.");
				    }
				    break;
				    case 1: // ms : ( Bit | VarBit | (Character | Char) ( Varying )? | Interval (
				    // SpecialType )? | NChar | NVarChar | VarChar | Binary |
				    // VarBinary | Binary Varying ) ( '(' Number ')' )?
				    switch ( GetWayNode().Data )
				    {
					    // The e arm adds no keyword, yet the optional "( Number )" suffix below
					    // can still be appended.
					    case 0: // ms : e
					    break;
					    case 1: // ms : Bit ( Varying )?
					    Get  /* Bit */();
					    nx.AddKeyword("Bit");
					    if ( GetWayNode().Data == 1 ) // ms : Varying
					    {
						    Get  /* Varying */();
						    nx.AddKeyword("Varying", true);
					    }
					    break;
					    case 2: // ms : VarBit
					    Get  /* VarBit */();
					    nx.AddKeyword("VarBit");
					    break;
					    case 3: // ms : (Character | Char) ( Varying )?
					    switch ( GetWayNode().Data )
					    {
						    case 0: // ms : Char
						    Get  /* Char */();
						    nx.AddKeyword("Char");
						    break;
						    case 1: // ms : Character
						    Get  /* Character */();
						    nx.AddKeyword("Character");
						    break;
						    default: throw new System.Exception("Inadmissible value.");
					    }
					    if ( GetWayNode().Data == 1 ) // ms : Varying
					    {
						    Get  /* Varying */();
						    nx.AddKeyword("Varying", true);
					    }
					    break;
					    case 4: // ms : Interval ( SpecialType )?
					    Get  /* Interval */();
					    nx.AddKeyword("Interval");
					    if ( GetWayNode().Data == 1 ) // ms : SpecialType
					    {
						    Get  /* Float */();
						    nx.AddKeyword("Float");
					    }
					    break;
					    case 5: // ms : NChar
					    Get  /* NChar */();
					    nx.AddKeyword("NChar");
					    break;
					    case 6: // ms : NVarChar
					    Get  /* NVarChar */();
					    nx.AddKeyword("NVarChar");
					    break;
					    case 7: // ms : VarChar
					    Get  /* VarChar */();
					    nx.AddKeyword("VarChar");
					    break;
					    case 8: // ms : Binary
					    Get  /* Binary */();
					    nx.AddKeyword("Binary");
					    break;
					    case 9: // ms : VarBinary
					    Get  /* VarBinary */();
					    nx.AddKeyword("VarBinary");
					    break;
					    case 10: // ms : Binary Varying
					    Get  /* Binary */();
					    Get  /* Varying */();
					    nx.AddKeyword("Binary");
					    nx.AddKeyword("Varying", true);
					    break;
					    default: throw new System.Exception("Inadmissible value.");
				    }
				    // The length suffix is stored as three tokens: "VarChar(20)" adds VarChar,
				    // "(", 20 and ")".
				    if ( GetWayNode().Data == 1 ) // ms : '(' Number ')'
				    {
					    Get  /* '(' */();
					    Get  /* Number */();
					    nx.AddSymbol("(");
					    nx.AddNumber(t.val);
					    nx.AddSymbol(")");
					    Get  /* ')' */();
				    }
				     /*=============================================*/
				    break;
				    // "Numeric(10,2)" adds Numeric, "(", 10, ",", 2 and ")"; the scale part
				    // appears only when a comma follows the first number.
				    case 2: // ms : ( Decimal | Numeric ) ( '(' Number ( ',' Number )? ')' )?
				    switch ( GetWayNode().Data )
				    {
					    case 0: // ms : Decimal
					    Get  /* Decimal */();
					    nx.AddKeyword("Decimal");
					    break;
					    case 1: // ms : Numeric
					    Get  /* Numeric */();
					    nx.AddKeyword("Numeric");
					    break;
					    default: throw new System.Exception("Inadmissible value.");
				    }
				    if ( GetWayNode().Data == 1 ) // ms : '(' Number ( ',' Number )? ')'
				    {
					    Get  /* '(' */();
					    Get  /* Number */();
					    nx.AddSymbol("(");
					    nx.AddNumber(t.val);
					    if ( GetWayNode().Data == 1 ) // ms : ',' Number
					    {
						    Get  /* ',' */();
						    Get  /* Number */();
						    nx.AddSymbol(",");
						    nx.AddNumber(t.val);
					    }
					    nx.AddSymbol(")");
					    Get  /* ')' */();
				    }
				    /*=============================================*/
				    break;
				    case 3: // ms : ( Time | TimeStamp ) ( '(' Number ')' )? [ otherTimeOptions ]
				    switch ( GetWayNode().Data )
				    {
					    case 0: // ms : Time
					    Get  /* Time */();
					    nx.AddKeyword("Time");
					    break;
					    case 1: // ms : TimeStamp
					    Get  /* TimeStamp */();
					    nx.AddKeyword("TimeStamp");
					    break;
					    default: throw new System.Exception("Inadmissible value.");
				    }
				    if ( GetWayNode().Data == 1 ) // ms : '(' Number ')'
				    {
					    Get  /* '(' */();
					    Get  /* Number */();
					    nx.AddSymbol("(");
					    nx.AddNumber(t.val);
					    nx.AddSymbol(")");
					    Get  /* ')' */();
				    }
				    // After With or Without, both Time and Zone are consumed unconditionally, so
				    // this branch accepts only the full "With Time Zone" or "Without Time Zone"
				    // wording.
				    if ( GetWayNode().Data == 1 ) // ms : ( With | Without ) ( Time Zone )?
				    {
					    switch ( GetWayNode().Data )
					    {
						    case 0: // ms : With
						    Get  /* With */();
						    nx.AddKeyword("With", true);
						    break;
						    case 1: // ms : Without
						    Get  /* Without */();
						    nx.AddKeyword("Without", true);
						    break;
						    default: throw new System.Exception("Inadmissible value.");
					    }
					    /* Postgesql specially */
					    Get  /* Time */();
					    Get  /* Zone */();
					    nx.AddKeyword("Time", true);
					    nx.AddKeyword("Zone", true);
				    }
				     /*=============================================*/
				    break;
				    default: throw new System.Exception("Inadmissible value.");
			    }
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }

	    /// <summary>
	    /// Produces an identifier token from a plain name, a quoted name or a keyword used as a
	    /// name. The third constructor argument is true only for the quoted form.
	    /// </summary>
	    public void identifier(out AstTokenIdentifier id)
	    {
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : identifier
			    Get  /* identifier */();
			    id = new AstTokenIdentifier(SQLContext, t.val, false);
			    break;
			     /*=============================================*/
			    case 1: // ms : quotedIdentifier
			    Get  /* quotedIdentifier */();
			    // The first and last characters are cut off: a five-character token made of Col
			    // and its two quote marks gives Substring(1, 3), the text Col.
			    id = new AstTokenIdentifier(SQLContext, t.val.Substring(1,
						    t.val.Length - 2), true);
			    break;
			     /*=============================================*/
			    case 2: // ms : keywordAsIdentifier
			    // keywordAsIdentifier consumes the keyword, so t.val holds its text afterwards.
			    keywordAsIdentifier();
			    id = new AstTokenIdentifier(SQLContext, t.val, false);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }

	    /// <summary>
	    /// Creates one SQLExpressionConstant up front and adds exactly one token to it, by literal
	    /// kind. Numbers, keywords, and plain and dollar strings go in from t.val with the same
	    /// extra arguments. National strings are parsed by stringLiteral into an AstTokenString and
	    /// added as is.
	    /// </summary>
	    public void constant(out SQLExpressionItem ei)
	    { /*Constants*/
		    ei = new SQLExpressionConstant(SQLContext);
		    switch ( GetWayNode().Data )
		    {
			    case 0: // ms : integer_literal
			    Get  /* integer_literal */();
			    ((SQLExpressionConstant)(ei)).AddNumber(t.val, false, 2);
			    break;
			    case 1: // ms : fraction_literal
			    Get  /* fraction_literal */();
			    ((SQLExpressionConstant)(ei)).AddNumber(t.val, false, 2);
			    break;
			    case 2: // ms : Null
			    Get  /* Null */();
			    ((SQLExpressionConstant)(ei)).AddKeyword("Null", false, 2);
			    break;
			    case 3: // ms : True
			    Get  /* True */();
			    ((SQLExpressionConstant)(ei)).AddKeyword("True", false, 2);
			    break;
			    case 4: // ms : False
			    Get  /* False */();
			    ((SQLExpressionConstant)(ei)).AddKeyword("False", false, 2);
			    break;
			    case 5: // ms : string_literal
			    Get  /* string_literal */();
			    ((SQLExpressionConstant)(ei)).AddString(t.val,
									    false, 2);
			    break;
			     /*=============================================*/
			    case 6: // ms : dollar_string_literal
			    Get  /* dollar_string_literal */();
			    ((SQLExpressionConstant)(ei)).AddString(t.val,
									    false, 2);
			    break;
			     /*=============================================*/
			    case 7: // ms : national_string_literal
			    AstTokenString astStr;
			    stringLiteral(out astStr);
			    ((SQLExpressionConstant)(ei)).Add(astStr);
			    break;
			     /*=============================================*/
			    default: throw new System.Exception("Inadmissible value.");
		    }
	    }
    }
}
