/*
 * Builds the syntax tree for Oracle SQL expression terms, constants, aggregate, analytic, CASE and
 * CAST calls, data types and FROM-clause table sources by recursive descent. At each decision
 * point a method reads GetWayNode().Data as the number of the alternative to take, and a value
 * outside its switch throws "Inadmissible value.". Get() consumes one token, and t.val is read
 * right after it to take that token's text. Results go back through out parameters, while
 * analytic, window and type parts are rebuilt as keyword, symbol and space entries in
 * AstNodeWithList instances.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace lanleRa.PelroTec.QueryBuilder {
internal partial class OracleParser : BaseParser
{
#region expression term

/// <summary>
/// Parses one expression term from twelve forms. Cases 0 and 5 consume a token on each side of a
/// nested expression or sub-select. Cases 9 and 10 build parameters with symbol "?" or ":". Case 11
/// stores "Prior", a space and an expression as a flat node list.
/// </summary>
public void expressionTerm( out SQLExpressionItem ei) { 
AstTokenIdentifier i; SQLExpressionItem ei2; AstNodeWithList wl; int w=GetWayNode().Data; switch(w){
case 0: Get(  ); expression( out ei ); Get(  ); ei = new SQLExpressionBrackets( SQLContext, ei ); break;
case 1: constant( out ei ); break;
// The column node is created first so dbColumn can fill its Column field in place through the out
// argument.
case 2: ei = new SQLExpressionColumn( SQLContext ); dbColumn( out ((SQLExpressionColumn)ei ).Column ); break;
case 3: SQLAggregateFunction( out ei ); break;
case 4: ei = new SQLExpressionFunction( SQLContext ); SQLfunction( out ((SQLExpressionFunction)ei ).SQLFunction ); break;
case 5: ei = new SQLExpressionSelect( SQLContext ); Get(  ); subSelectStatement( out ((SQLExpressionSelect)ei ).SubQuery ); Get(  ); break;
case 6: analyticExpression( out ei ); break;
case 7: caseFunction( out ei ); break;
case 8: castFunction( out ei ); break;
// The numeric name is optional; when present it is the text of the token consumed just before
// t.val is read, otherwise Name stays unassigned.
case 9: Get(  ); ei = new SQLExpressionParameter( SQLContext ); ((SQLExpressionParameter)ei ).Symbol = new AstTokenSymbol( SQLContext, "?" ); if(GetWayNode().Data==1){Get(  ); ((SQLExpressionParameter)ei ).Name = new AstTokenNumber(SQLContext, t.val);} break;
case 10: Get(  ); ei = new SQLExpressionParameter( SQLContext ); ((SQLExpressionParameter)ei ).Symbol = new AstTokenSymbol( SQLContext, ":" ); switch(GetWayNode().Data) {
case 0: identifier( out i ); ((SQLExpressionParameter)ei ).Name = i; break;
case 1: Get(  ); ((SQLExpressionParameter)ei ).Name = new AstTokenNumber(SQLContext, t.val); break;
default: throw new System.Exception("Inadmissible value.");
}; break;
// Prior is kept as a built-in word followed by the operand expression, not as a separate operator
// node.
case 11: Get(  ); ei = new SQLExpressionNodeList( SQLContext ); wl = new AstNodeWithList( SQLContext ); ((SQLExpressionNodeList)ei ).Items = wl; wl.AddBuiltin( "Prior" ); wl.AddSpace(); expression( out ei2 ); wl.Add(ei2); break;
default: throw new System.Exception("Inadmissible value.");
};
}
#endregion 
#region constant
/// <summary>
/// The constant node is created before the switch, so each case only appends one token to it. Cases
/// 0, 1 and 4 store the token text as a number, case 5 as a string, case 3 takes a parsed string
/// literal, and the rest emit fixed keywords or the Level built-in.
/// </summary>
public void constant( out SQLExpressionItem ei) { ei = new SQLExpressionConstant( SQLContext ); AstTokenString s; int w=GetWayNode().Data; switch(w){
case 0: Get(  ); ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2); break;
case 1: Get(  ); ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2); break;
case 2: Get(  ); ((SQLExpressionConstant)ei).AddKeyword("Null", false, 2); break;
case 3: stringLiteral( out s ); ((SQLExpressionConstant)ei).Add(s); break;
case 4: Get(  ); ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2); break;
case 5: Get(  ); ((SQLExpressionConstant)ei).AddString(t.val, false, 2); break;
case 6: Get(  ); ((SQLExpressionConstant)ei).AddKeyword("SysDate", false, 2); break;
case 7: Get(  ); ((SQLExpressionConstant)ei).AddKeyword("UId", false, 2); break;
case 8: Get(  ); ((SQLExpressionConstant)ei).AddKeyword("User", false, 2); break;
case 9: Get(  ); ((SQLExpressionConstant)ei).AddKeyword("RowId", false, 2); break;
case 10: Get(  ); ((SQLExpressionConstant)ei).AddBuiltin("Level"); break;
default: throw new System.Exception("Inadmissible value.");
};
}
#endregion 
#region aggregate functions

/// <summary>
/// Case 0 matches one of eight name tokens, then an opening token, an optional qualifier, the
/// argument expression and a closing token. Case 1 takes a name token and an opening token, then
/// either a single argument token or a qualifier plus expression, sharing the closing token.
/// </summary>
public void SQLAggregateFunction( out SQLExpressionItem ei) { 
SQLQualifiedName qn; SQLExpressionAggregate ea; int w=GetWayNode().Data; switch(w){
case 0: int w1=GetWayNode().Data; switch(w1){
case 0: Get(  ); break;
case 1: Get(  ); break;
case 2: Get(  ); break;
case 3: Get(  ); break;
case 4: Get(  ); break;
case 5: Get(  ); break;
case 6: Get(  ); break;
case 7: Get(  ); break;
default: throw new System.Exception("Inadmissible value.");
}; ei = ea = new SQLExpressionAggregate( SQLContext ); ea.FuncName = new SQLQualifiedName( SQLContext ); ea.FuncName.AddIdentifier(t.val, false, 2); Get(  ); int w2=GetWayNode().Data; switch(w2){
case 0: break;
// Alternative 1 consumes a qualifier token but leaves Prefix unchanged; only alternative 2 sets
// Distinct.
case 1: Get(  ); break;
case 2: Get(  ); ea.Prefix = SQLAggregateParamPrefix.Distinct; break;
default: throw new System.Exception("Inadmissible value.");
}; expression( out ea.Param ); Get(  ); break;
case 1: Get(  ); qn = new SQLQualifiedName( SQLContext ); qn.AddIdentifier(t.val, false, 2); Get(  ); int w3=GetWayNode().Data; switch(w3){
// Here a single token is consumed as the whole argument and Param is not assigned.
case 0: Get(  ); ei = ea = new SQLExpressionAggregate( SQLContext ); ea.FuncName = qn; break;
case 1: ei = ea = new SQLExpressionAggregate( SQLContext ); ea.FuncName = qn; int w4=GetWayNode().Data; switch(w4){
case 0: break;
case 1: Get(  ); break;
case 2: Get(  ); ea.Prefix = SQLAggregateParamPrefix.Distinct; break;
default: throw new System.Exception("Inadmissible value.");
}; expression( out ea.Param ); break;
default: throw new System.Exception("Inadmissible value.");
}; Get(  ); break;
default: throw new System.Exception("Inadmissible value.");
};
}
#endregion 
#region custom functions

/// <summary>
/// Case 0 is a general call: the name comes from dbObject or builtInFunctionName, and the parameter
/// list is bracketed by one token on each side. Case 1 builds an SQLFunctionSubString from two or
/// three arguments.
/// </summary>
public void SQLfunction( out SQLFunction func) { 
SQLExpressionItem ei; int w=GetWayNode().Data; switch(w){
case 0: func = new SQLFunction( SQLContext ); int w1=GetWayNode().Data; switch(w1){
case 0: dbObject( out func.FunctionName ); break;
case 1: builtInFunctionName( out func.FunctionName ); break;
default: throw new System.Exception("Inadmissible value.");
}; Get(  ); functionParametersList( out func.FunctionParameters ); Get(  ); break;
// Two tokens precede the first argument, one separates each later argument, and the third argument
// is read only when the next decision is 1.
case 1: Get(  ); Get(  ); expression( out ei ); func = new SQLFunctionSubString( SQLContext ); func.FunctionParameters = new AstNodeWithList( SQLContext ); func.FunctionParameters.Add(ei); Get(  ); expression( out ei ); func.FunctionParameters.Add(ei); if(GetWayNode().Data==1){Get(  ); expression( out ei ); func.FunctionParameters.Add(ei);} Get(  ); break;
default: throw new System.Exception("Inadmissible value.");
};
}
#endregion 
#region analytic functions

/// <summary>
/// Returns a flat node list holding the function call followed by Over and a bracketed window.
/// Partition By and Order By are each optional, and a Rows or Range frame is possible only inside
/// the Order By branch.
/// </summary>
public void analyticExpression( out SQLExpressionItem ei) { 
AstNodeWithList wl; SQLOrderByClause ob; bool prt; ei = new SQLExpressionNodeList( SQLContext ); ((SQLExpressionNodeList)ei).Items = wl = new AstNodeWithList( SQLContext ); SQLExpressionItem ei2; AstNodeWithList wi; int w=GetWayNode().Data; switch(w){
case 0: SQLAggregateFunction( out ei2 ); break;
case 1: ei2 = new SQLExpressionFunction( SQLContext ); SQLfunction( out ((SQLExpressionFunction)ei2 ).SQLFunction ); break;
default: throw new System.Exception("Inadmissible value.");
}; wl.Add(ei2); wl.AddSpace(2); Get(  ); wl.AddKeyword("Over", false, 2); wl.AddSpace(2); Get(  ); wl.AddSymbol("(", false, 2); prt = false; if(GetWayNode().Data==1){Get(  ); prt = true; wl.AddKeyword("Partition", false, 2); wl.AddSpace(2); Get(  ); wl.AddKeyword("By", false, 2); wl.AddSpace(2); expression( out ei2 ); wl.Add(ei2); while(GetWayNode().Data==1){Get(  ); expression( out ei2 ); wl.AddSymbol(",", false, 2); wl.AddSpace(2); wl.Add(ei2);}} if(GetWayNode().Data==1){if(prt) wl.AddSpace(2); orderByClause( out ob ); wl.AddKeyword("Order", false, 2); wl.AddKeyword("By", true, 2); wl.AddSpace(2); wl.Add(ob); if(GetWayNode().Data==1){wl.AddSpace(2); int w1=GetWayNode().Data; switch(w1){
case 0: Get(  ); wl.AddKeyword("Rows", false, 2); break;
case 1: Get(  ); wl.AddKeyword("Range", false, 2); break;
default: throw new System.Exception("Inadmissible value.");
}; wl.AddSpace(2); int w2=GetWayNode().Data; switch(w2){
// The lower bound is parsed before Between is emitted; the separating token is consumed and
// rewritten as And. For "unbounded preceding" and "current row" the list becomes Between,
// Unbounded Preceding, And, Current Row.
case 0: Get(  ); windowingItem( out wi ); wl.AddKeyword("Between", false, 2); wl.AddSpace(2); wl.Add(wi); Get(  ); windowingItem( out wi ); wl.AddSpace(2); wl.AddKeyword("And", false, 2); wl.AddSpace(2); wl.Add(wi); break;
case 1: windowingItem( out wi ); wl.Add(wi); break;
default: throw new System.Exception("Inadmissible value.");
};}} Get(  ); wl.AddSymbol(")", false, 2);
}
#endregion 
#region case functions

/// <summary>
/// The leading Get consumes the CASE token. Case 0 is the simple form, with a Value expression and
/// WHEN tests parsed as expressions. Case 1 is the searched form, with tests parsed by
/// expressionLogical. Each form adds at least one item, an Else expression is optional, and the
/// final Get consumes the closing token.
/// </summary>
public void caseFunction( out SQLExpressionItem ei) { 
SQLCaseFunctionItem ci; SQLExpressionCaseFunction fi = new SQLExpressionCaseFunction( SQLContext ); ei=fi; Get(  ); int w=GetWayNode().Data; switch(w){
// Each item is added to fi before its Test and Result are parsed; the out arguments then fill the
// fields of the object already in the list.
case 0: expression( out fi.Value ); ci = new SQLCaseFunctionItem( SQLContext ); fi.Add(ci); Get(  ); expression( out ci.Test ); Get(  ); expression( out ci.Result ); while(GetWayNode().Data==1){ci = new SQLCaseFunctionItem( SQLContext ); fi.Add(ci); Get(  ); expression( out ci.Test ); Get(  ); expression( out ci.Result );} break;
case 1: ci = new SQLCaseFunctionItem( SQLContext ); fi.Add(ci); Get(  ); expressionLogical( out ci.Test ); Get(  ); expression( out ci.Result ); while(GetWayNode().Data==1){ci = new SQLCaseFunctionItem( SQLContext ); fi.Add(ci); Get(  ); expressionLogical( out ci.Test ); Get(  ); expression( out ci.Result );} break;
default: throw new System.Exception("Inadmissible value.");
}; if(GetWayNode().Data==1){Get(  ); expression( out fi.ElseExpression );} Get(  );
}
/// <summary>
/// Consumes two tokens before the operand, one token before the target type and one closing token.
/// </summary>
public void castFunction( out SQLExpressionItem ei) { 
SQLExpressionCast ce = new SQLExpressionCast( SQLContext ); ei=ce; Get(  ); Get(  ); expression( out ce.LExpression ); Get(  ); SQLType( out ce.CastToType ); Get(  );
}
#endregion 
#region analytic functions auxilary procedures
/// <summary>
/// Produces either Current Row or a bound followed by Preceding or Following; for an unbounded
/// preceding bound the list is Unbounded, space, Preceding.
/// </summary>
public void windowingItem( out AstNodeWithList wi) { 
wi = new AstNodeWithList( SQLContext ); SQLExpressionItem ei; int w=GetWayNode().Data; switch(w){
case 0: Get(  ); Get(  ); wi.AddKeyword("Current", false, 2); wi.AddSpace(2); wi.AddKeyword("Row", false, 2); break;
case 1: int w1=GetWayNode().Data; switch(w1){
case 0: Get(  ); wi.AddKeyword("Unbounded", false, 2); break;
case 1: expression( out ei ); wi.Add(ei); break;
default: throw new System.Exception("Inadmissible value.");
}; wi.AddSpace(2); int w2=GetWayNode().Data; switch(w2){
case 0: Get(  ); wi.AddKeyword("Preceding", false, 2); break;
case 1: Get(  ); wi.AddKeyword("Following", false, 2); break;
default: throw new System.Exception("Inadmissible value.");
}; break;
default: throw new System.Exception("Inadmissible value.");
};
}
#endregion 
#region SQLType

/// <summary>
/// A user-defined type is represented only by its qualified name.
/// </summary>
public void SQLTypeUser( out SQLType t) { 
t = new SQLTypeUser( SQLContext ); qualifiedName( out ((SQLTypeUser)t).TypeName );
}
public void qualifiedName( out SQLQualifiedName qn) { 
// Every identifier is inserted at index 0, so identifiers a, b, c read in that order end up stored
// as c, b, a. Each qualifier in the loop is followed by one consumed separator token.
qn = new SQLQualifiedName( SQLContext ); AstTokenIdentifier i; while(GetWayNode().Data==1){identifier( out i ); Get(  ); qn.Insert(0,i);} identifier( out i ); qn.Insert(0,i);
}
/// <summary>
/// Case 0 is a user type. Case 1 rebuilds a standard type as keyword, symbol and number tokens,
/// taking each length or precision from t.val straight after the Get that consumed it.
/// </summary>
public void SQLType( out SQLType st) { 
SQLTypeStandard sts; AstNodeWithList wt; int w=GetWayNode().Data; switch(w){
case 0: SQLTypeUser( out st ); break;
case 1: sts = new SQLTypeStandard( SQLContext ); st = sts; wt = new AstNodeWithList( SQLContext ); sts.Tokens = wt; int w1=GetWayNode().Data; switch(w1){
// The two Gets after the keyword consume the opening token and the length. The size unit needs two
// decisions: the outer check that one is present, then which one.
case 0: Get(  ); wt.AddKeyword("VarChar2"); Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); if(GetWayNode().Data==1){int w2=GetWayNode().Data; switch(w2){
case 0: Get(  ); wt.AddSpace(); wt.AddKeyword("Byte"); break;
case 1: Get(  ); wt.AddSpace(); wt.AddKeyword("Char"); break;
default: throw new System.Exception("Inadmissible value.");
}} Get(  ); wt.AddSymbol(")"); break;
// Three tokens are consumed before anything is written, so t.val is the length token.
case 1: Get(  ); Get(  ); Get(  ); wt.AddKeyword("NVarChar2"); wt.AddSymbol("("); wt.AddNumber(t.val); Get(  ); wt.AddSymbol(")"); break;
// With precision 10 and scale 2 the list becomes Number ( 10 , 2 ). The break inside the if has
// the same effect as the one after it.
case 2: Get(  ); wt.AddKeyword("Number"); if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol(","); wt.AddNumber(t.val);} wt.AddSymbol(")"); Get(  ); break;} break;
case 3: Get(  ); wt.AddKeyword("Long"); break;
case 4: Get(  ); wt.AddKeyword("Binary_Float"); break;
case 5: Get(  ); wt.AddKeyword("Binary_Double"); break;
case 6: Get(  ); Get(  ); Get(  ); wt.AddKeyword("Raw"); wt.AddSymbol("("); wt.AddNumber(t.val); Get(  ); wt.AddSymbol(")"); break;
case 7: Get(  ); wt.AddKeyword("Long_Raw"); break;
case 8: Get(  ); wt.AddKeyword("RowId"); break;
case 9: Get(  ); wt.AddKeyword("URowId"); if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); Get(  ); wt.AddSymbol(")");} break;
case 10: Get(  ); wt.AddKeyword("Char"); if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); if(GetWayNode().Data==1){int w3=GetWayNode().Data; switch(w3){
case 0: Get(  ); wt.AddSpace(); wt.AddKeyword("Byte"); break;
case 1: Get(  ); wt.AddSpace(); wt.AddKeyword("Char"); break;
default: throw new System.Exception("Inadmissible value.");
}} Get(  ); wt.AddSymbol(")"); break;} break;
case 11: Get(  ); wt.AddKeyword("NChar"); if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); Get(  ); wt.AddSymbol(")"); break;} break;
case 12: Get(  ); wt.AddKeyword("CLOB"); break;
case 13: Get(  ); wt.AddKeyword("NCLOB"); break;
case 14: Get(  ); wt.AddKeyword("BLOB"); break;
case 15: Get(  ); wt.AddKeyword("BFile"); break;
case 16: int w4=GetWayNode().Data; switch(w4){
case 0: Get(  ); wt.AddKeyword("Int"); break;
case 1: Get(  ); wt.AddKeyword("Integer"); break;
case 2: Get(  ); wt.AddKeyword("SmallInt"); break;
case 3: Get(  ); wt.AddKeyword("Real"); break;
// Two tokens are consumed and rewritten as the keywords Double Precision.
case 4: Get(  ); Get(  ); wt.AddKeyword("Double"); wt.AddKeyword("Precision", true, 2); break;
case 5: Get(  ); wt.AddKeyword("Date"); break;
default: throw new System.Exception("Inadmissible value.");
}; break;
case 17: int w5=GetWayNode().Data; switch(w5){
// National and Varying are each optional around the required Character keyword.
case 0: if(GetWayNode().Data==1){Get(  ); wt.AddKeyword("National"); wt.AddSpace(2);} Get(  ); wt.AddKeyword("Character"); if(GetWayNode().Data==1){Get(  ); wt.AddKeyword("Varying", true);} break;
case 1: Get(  ); wt.AddKeyword("VarChar"); break;
case 2: Get(  ); wt.AddKeyword("Bit"); if(GetWayNode().Data==1){Get(  ); wt.AddKeyword("Varying", true);} break;
case 3: Get(  ); wt.AddKeyword("Bit"); break;
default: throw new System.Exception("Inadmissible value.");
}; if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); wt.AddSymbol(")"); Get(  ); break;} break;
case 18: int w6=GetWayNode().Data; switch(w6){
case 0: Get(  ); wt.AddKeyword("Decimal"); break;
case 1: Get(  ); wt.AddKeyword("Dec"); break;
case 2: Get(  ); wt.AddKeyword("Numeric"); break;
default: throw new System.Exception("Inadmissible value.");
}; if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol(","); wt.AddNumber(t.val);} wt.AddSymbol(")"); Get(  ); break;} break;
case 19: int w7=GetWayNode().Data; switch(w7){
case 0: Get(  ); wt.AddKeyword("Time"); break;
case 1: Get(  ); wt.AddKeyword("TimeStamp"); break;
default: throw new System.Exception("Inadmissible value.");
}; if(GetWayNode().Data==1){Get(  ); Get(  ); wt.AddSymbol("("); wt.AddNumber(t.val); wt.AddSymbol(")"); Get(  );} if(GetWayNode().Data==1){Get(  ); wt.AddKeyword("With", true); if(GetWayNode().Data==1){Get(  ); wt.AddKeyword("Local", true);} Get(  ); Get(  ); wt.AddKeyword("Time", true); wt.AddKeyword("Zone"); break;} break;
// An interval is either a start field, To and an end field, or a single field.
case 20: Get(  ); wt.AddKeyword("Interval" ); wt.AddSpace(); int w8=GetWayNode().Data; switch(w8){
case 0: startField( wt ); Get(  ); wt.AddSpace(); wt.AddKeyword("To",true); wt.AddSpace(); endField( wt ); break;
case 1: singleDatetimeField( wt ); break;
default: throw new System.Exception("Inadmissible value.");
}; break;
default: throw new System.Exception("Inadmissible value.");
}; break;
default: throw new System.Exception("Inadmissible value.");
};
}
 
/// <summary>
/// Only the start field may carry a bracketed precision after a non-second unit.
/// </summary>
public void startField(AstNodeWithList l) { nonSecondDatetimeField( l ); if(GetWayNode().Data==1){Get(  ); Get(  ); l.AddSymbol("("); l.AddNumber(t.val); l.AddSymbol(")"); Get(  );} }
public void endField(AstNodeWithList l) { 
int w=GetWayNode().Data; switch(w){
case 0: nonSecondDatetimeField( l ); break;
// Second may carry one bracketed precision; the other units take none here.
case 1: Get(  ); l.AddKeyword("Second"); if(GetWayNode().Data==1){Get(  ); Get(  ); l.AddSymbol("("); l.AddNumber(t.val); l.AddSymbol(")"); Get(  ); break;} break;
default: throw new System.Exception("Inadmissible value.");
};
}
public void singleDatetimeField(AstNodeWithList l) { 
int w=GetWayNode().Data; switch(w){
case 0: nonSecondDatetimeField( l ); if(GetWayNode().Data==1){Get(  ); Get(  ); l.AddSymbol("("); l.AddNumber(t.val); l.AddSymbol(")"); Get(  ); break;} break;
// Second accepts one number or two comma-separated numbers in brackets.
case 1: Get(  ); l.AddKeyword("Second"); if(GetWayNode().Data==1){Get(  ); Get(  ); l.AddSymbol("("); l.AddNumber(t.val); if(GetWayNode().Data==1){Get(  ); Get(  ); l.AddSymbol(","); l.AddNumber(t.val);} l.AddSymbol(")"); Get(  ); break;} break;
default: throw new System.Exception("Inadmissible value.");
};
}
/// <summary>
/// Emits one of Year, Month, Day, Hour or Minute; Second is handled by the callers.
/// </summary>
public void nonSecondDatetimeField(AstNodeWithList l) { 
int w=GetWayNode().Data; switch(w){
case 0: Get(  ); l.AddKeyword("Year"); break;
case 1: Get(  ); l.AddKeyword("Month"); break;
case 2: Get(  ); l.AddKeyword("Day"); break;
case 3: Get(  ); l.AddKeyword("Hour"); break;
case 4: Get(  ); l.AddKeyword("Minute"); break;
default: throw new System.Exception("Inadmissible value.");
};
}
#endregion 
#region parse statements

/// <summary>
/// Case 0 selects all columns, case 1 all columns of one object followed by a consumed token, and
/// case 2 an expression with an optional alias whose As form consumes a token.
/// </summary>
public void selectItem( out SQLSelectItem si) { 
si = null; SQLAliasExpression ae; int w=GetWayNode().Data; switch(w){
case 0: Get(  ); si = new SQLSelectItemAllColumns( SQLContext ); break;
case 1: si = new SQLSelectItemAllTableColumns( SQLContext ); dbObject( out ((SQLSelectItemAllTableColumns)si ).DatabaseObject ); Get(  ); break;
case 2: si = new SQLSelectItemExpression( SQLContext ); expression( out ((SQLSelectItemExpression)si ).Expression ); if(GetWayNode().Data==1){ae=null; int w1=GetWayNode().Data; switch(w1){
case 0: Get(  ); ae = new SQLAliasExpressionAsAlias( SQLContext ); break;
case 1: ae = new SQLAliasExpressionAlias( SQLContext ); break;
default: throw new System.Exception("Inadmissible value.");
}; aliasExpression( ae ); ((SQLSelectItemExpression)si ).Alias = ae;} break;
default: throw new System.Exception("Inadmissible value.");
};
}
public void dbObject( out SQLDatabaseObject o) { 
// At most one qualifier precedes the final identifier. Both are inserted at index 0, so qualifier
// s and name n are stored as n, s.
o = new SQLDatabaseObject( SQLContext ); AstTokenIdentifier i; if(GetWayNode().Data==1){identifier( out i ); o.Insert(0,i); Get(  );} identifier( out i ); o.Insert(0,i);
}
public void tableSource(SQLFromGroup fi) {
         // Null results from subTableSource and joinedTable are not added to the group.
         SQLFromSource fs;    subTableSource( out fs ); if( fs != null ) fi.Add(fs); 
while(GetWayNode().Data==1){
joinedTable( out fs ); if( fs != null ) fi.Add(fs); 
} }
public void subTableSource( out SQLFromSource fs) { int w=GetWayNode().Data; switch(w){
// A bracketed source becomes a nested SQLFromGroup filled recursively by tableSource, so groups
// can nest to any depth.
case 0: Get(  ); fs = new SQLFromGroup( SQLContext ); tableSource((SQLFromGroup)fs ); Get(  ); break;
// The alias is set on whichever source subTableSourceSimple returned.
case 1: subTableSourceSimple( out fs ); if(GetWayNode().Data==1){aliasObject( out fs.Alias );} break;
default: throw new System.Exception("Inadmissible value.");
};
}
/// <summary>
/// Case 0 consumes one token and leaves JoinKind null. Case 1 consumes two tokens for a cross join.
/// Case 2 reads the join kind, the join token, the right-hand source and the condition, which goes
/// into JoinOn.
/// </summary>
public void joinedTable( out SQLFromSource js) { 
SQLJoinKind jk; int w=GetWayNode().Data; switch(w){
case 0: Get(  ); subTableSource( out js ); js.JoinKind = null; break;
case 1: Get(  ); Get(  ); subTableSource( out js ); js.JoinKind = new SQLJoinKindCross( SQLContext ); break;
case 2: jk=null; int w1=GetWayNode().Data; switch(w1){
case 0: Get(  ); jk = new SQLJoinKindInner( SQLContext ); break;
case 1: int w2=GetWayNode().Data; switch(w2){
case 0: Get(  ); jk = new SQLJoinKindLeft( SQLContext ); break;
case 1: Get(  ); jk = new SQLJoinKindRight( SQLContext ); break;
case 2: Get(  ); jk = new SQLJoinKindFull( SQLContext ); break;
default: throw new System.Exception("Inadmissible value.");
}; if(GetWayNode().Data==1){Get(  ); ((SQLJoinKindOuter)jk ).Outer = true;} break;
// A join with no kind word gets an inner join kind.
case 2: jk = new SQLJoinKindInner( SQLContext ); break;
default: throw new System.Exception("Inadmissible value.");
}; Get(  ); int w3=GetWayNode().Data; switch(w3){
case 0: subTableSource( out js ); break;
// This right-hand group must hold at least one join, because tableSourceInner parses one
// unconditionally.
case 1: js = new SQLFromGroup( SQLContext ); tableSourceInner( (SQLFromGroup)js ); break;
default: throw new System.Exception("Inadmissible value.");
}; js.JoinKind = jk; Get(  ); expressionLogical( out js.JoinOn ); break;
default: throw new System.Exception("Inadmissible value.");
};
}
/// <summary>
/// Reads one of five forms: a table function call, an object with two leading tokens and one
/// trailing token, a plain object, a collection expression, or a sub-query. Partition and sample
/// clauses and the sub-query restriction are stored on the Oracle extender reached through
/// fs.Extender.
/// </summary>
public void subTableSourceSimple( out SQLFromSource fs) { 
OracleSQLFromObjectExtender oe; fs = null; int w=GetWayNode().Data; switch(w){
case 0: fs = new SQLFromFunction( SQLContext ); dbObject( out ((SQLFromFunction)fs).FromFunction ); Get(  ); functionParametersList( out ((SQLFromFunction)fs).FunctionParameters ); Get(  ); break;
// The extender is fetched before the object is parsed; its Partition and Sample fields are filled
// only when their clauses follow.
case 1: fs = new OracleSQLFromObjectOnly( SQLContext ); oe = (OracleSQLFromObjectExtender)fs.Extender; Get(  ); Get(  ); dbObject( out ((OracleSQLFromObjectOnly)fs).FromObj ); Get(  ); if(GetWayNode().Data==1){partitionClause( out oe.Partition );} if(GetWayNode().Data==1){sampleClause( out oe.Sample ); break;} break;
case 2: fs = new SQLFromObject( SQLContext ); oe = (OracleSQLFromObjectExtender)fs.Extender; dbObject( out ((SQLFromObject)fs).FromObj ); if(GetWayNode().Data==1){partitionClause( out oe.Partition );} if(GetWayNode().Data==1){sampleClause( out oe.Sample ); break;} break;
case 3: Get(  ); Get(  ); fs = new OracleSQLFromCollection( SQLContext ); expression( out ((OracleSQLFromCollection)fs).Expression ); Get(  ); break;
case 4: Get(  ); fs = new SQLFromQuery( SQLContext ); subSelectStatement( out ((SQLFromQuery)fs).SubQuery ); if(GetWayNode().Data==1){ OracleSQLFromQueryExtender qe = (OracleSQLFromQueryExtender)fs.Extender; subQueryRestriction( out qe.SubQueryRestriction );} Get(  ); break;
default: throw new System.Exception("Inadmissible value.");
};
}
/// <summary>
/// The As form consumes one token before the identifier; the bare form reads the identifier
/// directly.
/// </summary>
public void aliasObject( out SQLAliasObjectAlias a) { 
int w=GetWayNode().Data; switch(w){
case 0: Get(  ); a = new SQLAliasObjectAsAlias( SQLContext ); break;
case 1: a = new SQLAliasObjectAlias( SQLContext ); break;
default: throw new System.Exception("Inadmissible value.");
}; identifier( out a.Alias );
}
public void functionParametersList( out AstNodeWithList parameters) { 
// An empty list is allowed. After the first expression, each further one is preceded by one
// consumed separator token.
SQLExpressionItem ei; parameters = new AstNodeWithList( SQLContext ); if(GetWayNode().Data==1){expression( out ei ); parameters.Add(ei); 
while(GetWayNode().Data==1){
Get(  ); expression( out ei ); parameters.Add(ei);} }
}
/// <summary>
/// The partition name sits between one consumed token on each side.
/// </summary>
public void partitionClause( out OracleSQLPartitionClause pc) { 
pc = new OracleSQLPartitionClause( SQLContext ); int w=GetWayNode().Data; switch(w){
case 0: Get(  ); pc.PartitionType = OraclePartitionType.Partition; break;
case 1: Get(  ); pc.PartitionType = OraclePartitionType.SubPartition; break;
default: throw new System.Exception("Inadmissible value.");
}; Get(  ); identifier( out pc.Partition ); Get(  );
}
public void sampleClause( out OracleSQLSampleClause sc) { 
// An optional Block flag comes before the percent value.
sc = new OracleSQLSampleClause( SQLContext ); Get(  ); if(GetWayNode().Data==1){Get(  ); sc.Block = true;} Get(  ); int w=GetWayNode().Data; switch(w){
case 0: Get(  ); break;
case 1: Get(  ); break;
default: throw new System.Exception("Inadmissible value.");
}; sc.Percent = t.val; Get(  ); int w1=GetWayNode().Data; switch(w1){
case 0: Get(  ); Get(  ); int w2=GetWayNode().Data; switch(w2){
case 0: Get(  ); break;
case 1: Get(  ); break;
default: throw new System.Exception("Inadmissible value.");
}; sc.Seed = t.val; Get(  ); break;
case 1: break;
default: throw new System.Exception("Inadmissible value.");
};
}
public void tableSourceInner(SQLFromGroup fi) {
// Unlike tableSource, at least one join is parsed unconditionally and results are added without a
// null check.
SQLFromSource fs; subTableSource( out fs ); fi.Add(fs); joinedTable( out fs ); fi.Add(fs); while(GetWayNode().Data==1){joinedTable( out fs ); fi.Add(fs);} }
#endregion 
}
}
