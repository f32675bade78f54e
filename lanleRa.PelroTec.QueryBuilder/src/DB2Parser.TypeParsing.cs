/*
 * Recognises SQL type declarations for DB2Parser and exposes the parser's public entry points.
 * Every branch is chosen by reading GetWayNode().Data, not by looking at the token, and Get() then
 * steps over the tokens that branch expects. SQLType builds a SQLTypeStandard whose
 * AstNodeWithList receives keywords, symbols and numbers in output order. The interval helpers
 * startField, endField, singleDatetimeField and nonSecondDatetimeField append to the same list
 * that is passed down to them. keywordAsIdentifier accepts a numbered range of way values and
 * steps over one token. The overrides at the end pair a WayCalc method, which hands a WayPointList
 * to a rule, with a Parse method, which returns the node that rule builds.
 */
using System;
using lanleRa.PelroTec.QueryBuilder;


namespace lanleRa.PelroTec.QueryBuilder
{   
    internal partial class DB2Parser: BaseParser
    {
        /// <summary>
        /// Produces either a user-defined type, through SQLTypeUser, or a standard type whose
        /// keyword text comes only from string literals in this method. The tokens that Get() steps
        /// over are never copied as keywords, so the output spelling is fixed whatever form the
        /// input used. Only the numbers inside parentheses are taken from the input, through t.val.
        /// Any way-node value outside the listed cases throws Exception("Inadmissible value."), so
        /// st is either assigned or the call fails.
        /// </summary>
        public void SQLType(out SQLType st)
        {
            // tokenst and tokens are assigned only on the standard-type path. The user-type path
            // leaves both unset and lets SQLTypeUser fill st.
            SQLTypeStandard tokenst;
            AstNodeWithList tokens;
            // First decision: 0 routes to a user-defined type, and 1 to one of the built-in type
            // families handled by the nested switch. The code reads GetWayNode() once at each
            // branch point, including the nested ones, so it relies on each call yielding the
            // decision for that point.
            switch( 
                GetWayNode().Data
             ){
                // SQLTypeUser assigns st itself, and nothing in this method appends tokens on this
                // path.
                case 0:
                    SQLTypeUser(out st);
                    break;
                case 1:
                    // The list is attached to the node, and the node is assigned to st, before any
                    // token is appended. Every later branch appends to this same tokens object,
                    // and neither Tokens nor st is assigned again afterwards.
                    tokenst = new SQLTypeStandard( SQLContext );
                    tokens = new AstNodeWithList( SQLContext );
                    tokenst.Tokens = tokens;
                    st = tokenst;
                    // Second decision picks the family: 0 Double Precision, 1 character, bit and
                    // float types with an optional single length, 2 exact numerics with optional
                    // precision and scale, 3 time types, 4 intervals. Any other value throws.
                    switch( 
                        GetWayNode().Data
                     ){
                        // Two tokens are consumed for the two words before either keyword is
                        // written. This family has no length suffix, so control leaves right after
                        // the keywords.
                        case 0:
                            Get();
                            Get();
                            tokens.AddKeyword( "Double" );
                            // Only the second word passes true. The same pattern, with no flag on
                            // the first keyword and true on the keywords that follow it, recurs
                            // for Varying, To and With Time Zone.
                            tokens.AddKeyword( "Precision", true );
                            break;
                        // All five sub-branches share the optional parenthesised length that
                        // follows the inner switch. So Float, VarChar, NChar, Bit and the Char
                        // forms each accept one number, and none of them accepts a scale.
                        case 1:
                            // Third decision selects the keyword: 0 Char or Character with
                            // optional National and Varying, 1 VarChar, 2 NChar, 3 Bit, 4 Float.
                            switch( 
                                GetWayNode().Data
                             ){
                                case 0:
                                    // Optional prefix. A way value of 1 consumes one token and
                                    // writes National. Any other value, 0 or not, skips the prefix
                                    // without throwing; the switches, by contrast, reject values
                                    // they do not list.
                                    if( GetWayNode().Data == 1 )
                                    {
                                        Get();
                                        tokens.AddKeyword( "National" );
                                        // National is followed by an explicit AddSpace call. The
                                        // follow-on keywords in this method pass true and have no
                                        // AddSpace call after them.
                                        tokens.AddSpace();
                                    }
                                    // Both spellings consume one token, and the keyword written
                                    // matches the branch taken, so Char and Character stay
                                    // distinct in the output.
                                    switch( 
                                        GetWayNode().Data
                                     ){
                                        case 0:
                                            Get();
                                            tokens.AddKeyword( "Char" );
                                            break;
                                        case 1:
                                            Get();
                                            tokens.AddKeyword( "Character" );
                                            break;
                                        default:
                                            // Reached only when the way node holds a value not
                                            // listed for this decision. Every switch in this file
                                            // uses the same message, so the exception does not say
                                            // which decision failed.
                                            throw new Exception( "Inadmissible value." );
                                    }
                                    // Varying is optional after Char or Character, with or without
                                    // National. The check runs after the keyword is written, so
                                    // the order is always prefix, keyword, Varying.
                                    if( GetWayNode().Data == 1 )
                                    {
                                        Get();
                                        tokens.AddKeyword( "Varying", true );
                                    }
                                    break;
                                // VarChar is a single token and has no Varying check, but it still
                                // reaches the shared length suffix below.
                                case 1:
                                    Get();
                                    tokens.AddKeyword( "VarChar" );
                                    break;
                                // NChar has its own Varying option but no National prefix, because
                                // the prefix check sits only in branch 0.
                                case 2:
                                    Get();
                                    tokens.AddKeyword( "NChar" );
                                    if( GetWayNode().Data == 1 )
                                    {
                                        Get();
                                        tokens.AddKeyword( "Varying", true );
                                    }
                                    break;
                                // Bit uses the same optional Varying step as NChar. For example,
                                // way values 1, 1, 3, then 1 for Varying and 1 for the suffix
                                // write Bit, Varying, (, the number, ).
                                case 3:
                                    Get();
                                    tokens.AddKeyword( "Bit" );
                                    if( GetWayNode().Data == 1 )
                                    {
                                        Get();
                                        tokens.AddKeyword( "Varying", true );
                                    }
                                    break;
                                // Float has no Varying step. With a suffix value of 1 it still
                                // gets one parenthesised number.
                                case 4:
                                    Get();
                                    tokens.AddKeyword( "Float" );
                                    break;
                                default:
                                    throw new Exception( "Inadmissible value." );
                            }
                            // Shared length suffix for all five branches above. Example for
                            // CHARACTER VARYING(20): way values 1, 1, 0, 0 (no National), 1
                            // (Character), 1 (Varying) and 1 (suffix) write Character, Varying, (,
                            // the t.val read after the second Get() below, ). A suffix value of 0
                            // writes nothing more.
                            if( GetWayNode().Data == 1 )
                            {
                                // The two Get() calls step over the opening parenthesis and the
                                // number before anything is written. AddNumber then receives t.val
                                // as it stands after the second call, so moving these calls would
                                // change which value is written.
                                Get();
                                Get();
                                tokens.AddSymbol( "(" );
                                tokens.AddNumber( t.val );
                                tokens.AddSymbol( ")" );
                                // The closing token is consumed only after ) has been written.
                                // Without this Get(), that token would be left for the next rule
                                // that runs.
                                Get();
                            }
                            break;
                        // Exact numeric family: 0 Decimal, 1 Dec, 2 Numeric. Each is one token,
                        // and Dec is written as Dec, not widened to Decimal.
                        case 2:
                            switch( 
                                GetWayNode().Data
                             ){
                                case 0:
                                    Get();
                                    tokens.AddKeyword( "Decimal" );
                                    break;
                                case 1:
                                    Get();
                                    tokens.AddKeyword( "Dec" );
                                    break;
                                case 2:
                                    Get();
                                    tokens.AddKeyword( "Numeric" );
                                    break;
                                default:
                                    throw new Exception( "Inadmissible value." );
                            }
                            // Optional precision, with an optional scale inside it. Tracing
                            // DECIMAL(10,2): way values 1, 2, 0, then 1 here and 1 for the scale
                            // write Decimal ( 10 , 2 ), provided t.val reads 10 and then 2 after
                            // each pair of Get() calls. A scale value of 0 gives Decimal ( 10 ).
                            if( GetWayNode().Data == 1 )
                            {
                                Get();
                                Get();
                                tokens.AddSymbol( "(" );
                                tokens.AddNumber( t.val );
                                // The scale check sits inside the precision block, so a scale is
                                // never written without a precision. Its two Get() calls step over
                                // the comma and the second number before both are written.
                                if( GetWayNode().Data == 1 )
                                {
                                    Get();
                                    Get();
                                    tokens.AddSymbol( "," );
                                    tokens.AddNumber( t.val );
                                }
                                // ) is written, and the closing token consumed, whether or not a
                                // scale was read.
                                tokens.AddSymbol( ")" );
                                Get();
                            }
                            break;
                        // Time family: 0 Time, 1 TimeStamp. Both accept an optional single
                        // precision and then, as a separate step, an optional time-zone clause.
                        case 3:
                            switch( 
                                GetWayNode().Data
                             ){
                                case 0:
                                    Get();
                                    tokens.AddKeyword( "Time" );
                                    break;
                                case 1:
                                    Get();
                                    tokens.AddKeyword( "TimeStamp" );
                                    break;
                                default:
                                    throw new Exception( "Inadmissible value." );
                            }
                            // Precision step, with the same token use as the character length: two
                            // Get() calls before writing, and one after ) is written.
                            if( GetWayNode().Data == 1 )
                            {
                                Get();
                                Get();
                                tokens.AddSymbol( "(" );
                                tokens.AddNumber( t.val );
                                tokens.AddSymbol( ")" );
                                Get();
                            }
                            // The time-zone clause is checked apart from the precision. So Time
                            // With Time Zone and TimeStamp ( n ) With Time Zone can both be
                            // produced, and the zone words always follow any precision in the
                            // output.
                            if( GetWayNode().Data == 1 )
                            {
                                // Three tokens are consumed, one for each word, and then the three
                                // literal keywords are written, each with true.
                                Get();
                                Get();
                                Get();
                                tokens.AddKeyword( "With", true );
                                tokens.AddKeyword( "Time", true );
                                tokens.AddKeyword( "Zone", true );
                            }
                            break;
                        // Interval consumes its own keyword token and writes Interval followed by
                        // a space. It then passes the same tokens list to the field helpers, so
                        // every field ends up in the one list attached to st.
                        case 4:
                            Get();
                            tokens.AddKeyword( "Interval" );
                            tokens.AddSpace();
                            switch( 
                                GetWayNode().Data
                             ){
                                // 0 is a range: a start field, one consumed token written as To,
                                // then an end field. Example INTERVAL DAY TO SECOND(3): values 1,
                                // 4, 0 here, then 2 in nonSecondDatetimeField for Day, 0 for no
                                // start precision, 1 in endField for Second and 1 for its
                                // precision.
                                case 0:
                                    startField( tokens );
                                    // This Get() steps over the token between the two fields. The
                                    // To that is written is a literal, with explicit spaces added
                                    // on both sides.
                                    Get();
                                    tokens.AddSpace();
                                    tokens.AddKeyword( "To", true );
                                    tokens.AddSpace();
                                    endField( tokens );
                                    break;
                                // 1 is a single field. Unlike a range end, a Second field here may
                                // carry a second number.
                                case 1:
                                    singleDatetimeField( tokens );
                                    break;
                                default:
                                    throw new Exception( "Inadmissible value." );
                            }
                            break;
                        default:
                            throw new Exception( "Inadmissible value." );
                    }
                    break;
                // Any first-level value other than 0 or 1 fails before a node is created, so st is
                // never assigned in that case.
                default:
                    throw new Exception( "Inadmissible value." );
            }
        }
        /// <summary>
        /// Start of an interval range. It always goes through nonSecondDatetimeField, so it can
        /// never be Second, and it may take one optional precision. It appends only to the caller's
        /// list l; the caller writes the separator and the end field.
        /// </summary>
        public void startField( AstNodeWithList l )
        {
            nonSecondDatetimeField( l );
            // Optional leading precision. As in SQLType, two tokens are consumed before ( and the
            // number are written, and one token after ) is written.
            if( GetWayNode().Data == 1 )
            {
                Get();
                Get();
                l.AddSymbol( "(" );
                l.AddNumber( t.val );
                l.AddSymbol( ")" );
                Get();
            }
        }
        /// <summary>
        /// End of an interval range: either a non-second field with no precision option, or Second
        /// with an optional single precision. So Day To Hour cannot carry a precision in this rule,
        /// while Day To Second can.
        /// </summary>
        public void endField( AstNodeWithList l )
        {
            switch( 
                GetWayNode().Data
             ){
                // Non-second end fields accept no precision here. Any parenthesis after them is
                // left for whatever rule runs next.
                case 0:
                    nonSecondDatetimeField( l );
                    break;
                // Second consumes one token and is written as Second, and its precision is a
                // single number. A second, comma-separated number is accepted only in
                // singleDatetimeField.
                case 1:
                    Get();
                    l.AddKeyword( "Second" );
                    if( GetWayNode().Data == 1 )
                    {
                        Get();
                        Get();
                        l.AddSymbol( "(" );
                        l.AddNumber( t.val );
                        l.AddSymbol( ")" );
                        Get();
                    }
                    break;
                default:
                    throw new Exception( "Inadmissible value." );
            }
        }
        /// <summary>
        /// Field of a single-field interval. Non-second fields allow one number, and Second allows
        /// one or two, the second after a comma. It appends to l and throws on any way value other
        /// than 0 or 1.
        /// </summary>
        public void singleDatetimeField( AstNodeWithList l )
        {
            switch( 
                GetWayNode().Data
             ){
                case 0:
                    nonSecondDatetimeField( l );
                    // Same optional precision as startField, written inline here instead of
                    // calling startField.
                    if( GetWayNode().Data == 1 )
                    {
                        Get();
                        Get();
                        l.AddSymbol( "(" );
                        l.AddNumber( t.val );
                        l.AddSymbol( ")" );
                        Get();
                    }
                    break;
                case 1:
                    Get();
                    l.AddKeyword( "Second" );
                    // Example INTERVAL SECOND(2,3): values 1, 4, 1 reach this method, then 1 picks
                    // Second, 1 opens the parenthesis and 1 takes the comma part. This writes
                    // Second ( 2 , 3 ), given those numbers in t.val after each pair of Get()
                    // calls.
                    if( GetWayNode().Data == 1 )
                    {
                        Get();
                        Get();
                        l.AddSymbol( "(" );
                        l.AddNumber( t.val );
                        // The comma part is checked only after the first number has been read, so
                        // a comma never appears without a number before it. ) is written and
                        // consumed whether or not this step runs.
                        if( GetWayNode().Data == 1 )
                        {
                            Get();
                            Get();
                            l.AddSymbol( "," );
                            l.AddNumber( t.val );
                        }
                        l.AddSymbol( ")" );
                        Get();
                    }
                    break;
                default:
                    throw new Exception( "Inadmissible value." );
            }
        }
        /// <summary>
        /// Maps the way value to one of five field keywords, Year, Month, Day, Hour or Minute,
        /// consuming exactly one token. Second is not among them; the callers that allow it test
        /// for it in their own switch.
        /// </summary>
        public void nonSecondDatetimeField( AstNodeWithList l )
        {
            switch( 
                GetWayNode().Data
             ){
                case 0:
                    Get();
                    l.AddKeyword( "Year" );
                    break;
                case 1:
                    Get();
                    l.AddKeyword( "Month" );
                    break;
                case 2:
                    Get();
                    l.AddKeyword( "Day" );
                    break;
                case 3:
                    Get();
                    l.AddKeyword( "Hour" );
                    break;
                case 4:
                    Get();
                    l.AddKeyword( "Minute" );
                    break;
                // Values of 5 or above, and negative values, throw before anything is appended
                // here. A caller may already have written tokens to l by then, so the list can be
                // left partly filled when the exception propagates.
                default:
                    throw new Exception( "Inadmissible value." );
            }
        }
        /// <summary>
        /// Consumes exactly one token when the way value is between 0 and 485, and throws for
        /// anything else. Every case performs the same single Get(), builds no node and returns
        /// nothing. Its only effects are stepping past one token and rejecting values outside that
        /// range, and it keeps no record of which case number was taken.
        /// </summary>
        public void keywordAsIdentifier()
        {
            // The case number only decides whether the value is accepted. Each accepted value
            // leads to the same Get(), so the 486 cases act as one range check over 0 to 485.
            switch( 
                GetWayNode().Data
             ){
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
                case 6:
                    Get();
                    break;
                case 7:
                    Get();
                    break;
                case 8:
                    Get();
                    break;
                case 9:
                    Get();
                    break;
                case 10:
                    Get();
                    break;
                case 11:
                    Get();
                    break;
                case 12:
                    Get();
                    break;
                case 13:
                    Get();
                    break;
                case 14:
                    Get();
                    break;
                case 15:
                    Get();
                    break;
                case 16:
                    Get();
                    break;
                case 17:
                    Get();
                    break;
                case 18:
                    Get();
                    break;
                case 19:
                    Get();
                    break;
                case 20:
                    Get();
                    break;
                case 21:
                    Get();
                    break;
                case 22:
                    Get();
                    break;
                case 23:
                    Get();
                    break;
                case 24:
                    Get();
                    break;
                case 25:
                    Get();
                    break;
                case 26:
                    Get();
                    break;
                case 27:
                    Get();
                    break;
                case 28:
                    Get();
                    break;
                case 29:
                    Get();
                    break;
                case 30:
                    Get();
                    break;
                case 31:
                    Get();
                    break;
                case 32:
                    Get();
                    break;
                case 33:
                    Get();
                    break;
                case 34:
                    Get();
                    break;
                case 35:
                    Get();
                    break;
                case 36:
                    Get();
                    break;
                case 37:
                    Get();
                    break;
                case 38:
                    Get();
                    break;
                case 39:
                    Get();
                    break;
                case 40:
                    Get();
                    break;
                case 41:
                    Get();
                    break;
                case 42:
                    Get();
                    break;
                case 43:
                    Get();
                    break;
                case 44:
                    Get();
                    break;
                case 45:
                    Get();
                    break;
                case 46:
                    Get();
                    break;
                case 47:
                    Get();
                    break;
                case 48:
                    Get();
                    break;
                case 49:
                    Get();
                    break;
                case 50:
                    Get();
                    break;
                case 51:
                    Get();
                    break;
                case 52:
                    Get();
                    break;
                case 53:
                    Get();
                    break;
                case 54:
                    Get();
                    break;
                case 55:
                    Get();
                    break;
                case 56:
                    Get();
                    break;
                case 57:
                    Get();
                    break;
                case 58:
                    Get();
                    break;
                case 59:
                    Get();
                    break;
                case 60:
                    Get();
                    break;
                case 61:
                    Get();
                    break;
                case 62:
                    Get();
                    break;
                case 63:
                    Get();
                    break;
                case 64:
                    Get();
                    break;
                case 65:
                    Get();
                    break;
                case 66:
                    Get();
                    break;
                case 67:
                    Get();
                    break;
                case 68:
                    Get();
                    break;
                case 69:
                    Get();
                    break;
                case 70:
                    Get();
                    break;
                case 71:
                    Get();
                    break;
                case 72:
                    Get();
                    break;
                case 73:
                    Get();
                    break;
                case 74:
                    Get();
                    break;
                case 75:
                    Get();
                    break;
                case 76:
                    Get();
                    break;
                case 77:
                    Get();
                    break;
                case 78:
                    Get();
                    break;
                case 79:
                    Get();
                    break;
                case 80:
                    Get();
                    break;
                case 81:
                    Get();
                    break;
                case 82:
                    Get();
                    break;
                case 83:
                    Get();
                    break;
                case 84:
                    Get();
                    break;
                case 85:
                    Get();
                    break;
                case 86:
                    Get();
                    break;
                case 87:
                    Get();
                    break;
                case 88:
                    Get();
                    break;
                case 89:
                    Get();
                    break;
                case 90:
                    Get();
                    break;
                case 91:
                    Get();
                    break;
                case 92:
                    Get();
                    break;
                case 93:
                    Get();
                    break;
                case 94:
                    Get();
                    break;
                case 95:
                    Get();
                    break;
                case 96:
                    Get();
                    break;
                case 97:
                    Get();
                    break;
                case 98:
                    Get();
                    break;
                case 99:
                    Get();
                    break;
                case 100:
                    Get();
                    break;
                case 101:
                    Get();
                    break;
                case 102:
                    Get();
                    break;
                case 103:
                    Get();
                    break;
                case 104:
                    Get();
                    break;
                case 105:
                    Get();
                    break;
                case 106:
                    Get();
                    break;
                case 107:
                    Get();
                    break;
                case 108:
                    Get();
                    break;
                case 109:
                    Get();
                    break;
                case 110:
                    Get();
                    break;
                case 111:
                    Get();
                    break;
                case 112:
                    Get();
                    break;
                case 113:
                    Get();
                    break;
                case 114:
                    Get();
                    break;
                case 115:
                    Get();
                    break;
                case 116:
                    Get();
                    break;
                case 117:
                    Get();
                    break;
                case 118:
                    Get();
                    break;
                case 119:
                    Get();
                    break;
                case 120:
                    Get();
                    break;
                case 121:
                    Get();
                    break;
                case 122:
                    Get();
                    break;
                case 123:
                    Get();
                    break;
                case 124:
                    Get();
                    break;
                case 125:
                    Get();
                    break;
                case 126:
                    Get();
                    break;
                case 127:
                    Get();
                    break;
                case 128:
                    Get();
                    break;
                case 129:
                    Get();
                    break;
                case 130:
                    Get();
                    break;
                case 131:
                    Get();
                    break;
                case 132:
                    Get();
                    break;
                case 133:
                    Get();
                    break;
                case 134:
                    Get();
                    break;
                case 135:
                    Get();
                    break;
                case 136:
                    Get();
                    break;
                case 137:
                    Get();
                    break;
                case 138:
                    Get();
                    break;
                case 139:
                    Get();
                    break;
                case 140:
                    Get();
                    break;
                case 141:
                    Get();
                    break;
                case 142:
                    Get();
                    break;
                case 143:
                    Get();
                    break;
                case 144:
                    Get();
                    break;
                case 145:
                    Get();
                    break;
                case 146:
                    Get();
                    break;
                case 147:
                    Get();
                    break;
                case 148:
                    Get();
                    break;
                case 149:
                    Get();
                    break;
                case 150:
                    Get();
                    break;
                case 151:
                    Get();
                    break;
                case 152:
                    Get();
                    break;
                case 153:
                    Get();
                    break;
                case 154:
                    Get();
                    break;
                case 155:
                    Get();
                    break;
                case 156:
                    Get();
                    break;
                case 157:
                    Get();
                    break;
                case 158:
                    Get();
                    break;
                case 159:
                    Get();
                    break;
                case 160:
                    Get();
                    break;
                case 161:
                    Get();
                    break;
                case 162:
                    Get();
                    break;
                case 163:
                    Get();
                    break;
                case 164:
                    Get();
                    break;
                case 165:
                    Get();
                    break;
                case 166:
                    Get();
                    break;
                case 167:
                    Get();
                    break;
                case 168:
                    Get();
                    break;
                case 169:
                    Get();
                    break;
                case 170:
                    Get();
                    break;
                case 171:
                    Get();
                    break;
                case 172:
                    Get();
                    break;
                case 173:
                    Get();
                    break;
                case 174:
                    Get();
                    break;
                case 175:
                    Get();
                    break;
                case 176:
                    Get();
                    break;
                case 177:
                    Get();
                    break;
                case 178:
                    Get();
                    break;
                case 179:
                    Get();
                    break;
                case 180:
                    Get();
                    break;
                case 181:
                    Get();
                    break;
                case 182:
                    Get();
                    break;
                case 183:
                    Get();
                    break;
                case 184:
                    Get();
                    break;
                case 185:
                    Get();
                    break;
                case 186:
                    Get();
                    break;
                case 187:
                    Get();
                    break;
                case 188:
                    Get();
                    break;
                case 189:
                    Get();
                    break;
                case 190:
                    Get();
                    break;
                case 191:
                    Get();
                    break;
                case 192:
                    Get();
                    break;
                case 193:
                    Get();
                    break;
                case 194:
                    Get();
                    break;
                case 195:
                    Get();
                    break;
                case 196:
                    Get();
                    break;
                case 197:
                    Get();
                    break;
                case 198:
                    Get();
                    break;
                case 199:
                    Get();
                    break;
                case 200:
                    Get();
                    break;
                case 201:
                    Get();
                    break;
                case 202:
                    Get();
                    break;
                case 203:
                    Get();
                    break;
                case 204:
                    Get();
                    break;
                case 205:
                    Get();
                    break;
                case 206:
                    Get();
                    break;
                case 207:
                    Get();
                    break;
                case 208:
                    Get();
                    break;
                case 209:
                    Get();
                    break;
                case 210:
                    Get();
                    break;
                case 211:
                    Get();
                    break;
                case 212:
                    Get();
                    break;
                case 213:
                    Get();
                    break;
                case 214:
                    Get();
                    break;
                case 215:
                    Get();
                    break;
                case 216:
                    Get();
                    break;
                case 217:
                    Get();
                    break;
                case 218:
                    Get();
                    break;
                case 219:
                    Get();
                    break;
                case 220:
                    Get();
                    break;
                case 221:
                    Get();
                    break;
                case 222:
                    Get();
                    break;
                case 223:
                    Get();
                    break;
                case 224:
                    Get();
                    break;
                case 225:
                    Get();
                    break;
                case 226:
                    Get();
                    break;
                case 227:
                    Get();
                    break;
                case 228:
                    Get();
                    break;
                case 229:
                    Get();
                    break;
                case 230:
                    Get();
                    break;
                case 231:
                    Get();
                    break;
                case 232:
                    Get();
                    break;
                case 233:
                    Get();
                    break;
                case 234:
                    Get();
                    break;
                case 235:
                    Get();
                    break;
                case 236:
                    Get();
                    break;
                case 237:
                    Get();
                    break;
                case 238:
                    Get();
                    break;
                case 239:
                    Get();
                    break;
                case 240:
                    Get();
                    break;
                case 241:
                    Get();
                    break;
                case 242:
                    Get();
                    break;
                case 243:
                    Get();
                    break;
                case 244:
                    Get();
                    break;
                case 245:
                    Get();
                    break;
                case 246:
                    Get();
                    break;
                case 247:
                    Get();
                    break;
                case 248:
                    Get();
                    break;
                case 249:
                    Get();
                    break;
                case 250:
                    Get();
                    break;
                case 251:
                    Get();
                    break;
                case 252:
                    Get();
                    break;
                case 253:
                    Get();
                    break;
                case 254:
                    Get();
                    break;
                case 255:
                    Get();
                    break;
                case 256:
                    Get();
                    break;
                case 257:
                    Get();
                    break;
                case 258:
                    Get();
                    break;
                case 259:
                    Get();
                    break;
                case 260:
                    Get();
                    break;
                case 261:
                    Get();
                    break;
                case 262:
                    Get();
                    break;
                case 263:
                    Get();
                    break;
                case 264:
                    Get();
                    break;
                case 265:
                    Get();
                    break;
                case 266:
                    Get();
                    break;
                case 267:
                    Get();
                    break;
                case 268:
                    Get();
                    break;
                case 269:
                    Get();
                    break;
                case 270:
                    Get();
                    break;
                case 271:
                    Get();
                    break;
                case 272:
                    Get();
                    break;
                case 273:
                    Get();
                    break;
                case 274:
                    Get();
                    break;
                case 275:
                    Get();
                    break;
                case 276:
                    Get();
                    break;
                case 277:
                    Get();
                    break;
                case 278:
                    Get();
                    break;
                case 279:
                    Get();
                    break;
                case 280:
                    Get();
                    break;
                case 281:
                    Get();
                    break;
                case 282:
                    Get();
                    break;
                case 283:
                    Get();
                    break;
                case 284:
                    Get();
                    break;
                case 285:
                    Get();
                    break;
                case 286:
                    Get();
                    break;
                case 287:
                    Get();
                    break;
                case 288:
                    Get();
                    break;
                case 289:
                    Get();
                    break;
                case 290:
                    Get();
                    break;
                case 291:
                    Get();
                    break;
                case 292:
                    Get();
                    break;
                case 293:
                    Get();
                    break;
                case 294:
                    Get();
                    break;
                case 295:
                    Get();
                    break;
                case 296:
                    Get();
                    break;
                case 297:
                    Get();
                    break;
                case 298:
                    Get();
                    break;
                case 299:
                    Get();
                    break;
                case 300:
                    Get();
                    break;
                case 301:
                    Get();
                    break;
                case 302:
                    Get();
                    break;
                case 303:
                    Get();
                    break;
                case 304:
                    Get();
                    break;
                case 305:
                    Get();
                    break;
                case 306:
                    Get();
                    break;
                case 307:
                    Get();
                    break;
                case 308:
                    Get();
                    break;
                case 309:
                    Get();
                    break;
                case 310:
                    Get();
                    break;
                case 311:
                    Get();
                    break;
                case 312:
                    Get();
                    break;
                case 313:
                    Get();
                    break;
                case 314:
                    Get();
                    break;
                case 315:
                    Get();
                    break;
                case 316:
                    Get();
                    break;
                case 317:
                    Get();
                    break;
                case 318:
                    Get();
                    break;
                case 319:
                    Get();
                    break;
                case 320:
                    Get();
                    break;
                case 321:
                    Get();
                    break;
                case 322:
                    Get();
                    break;
                case 323:
                    Get();
                    break;
                case 324:
                    Get();
                    break;
                case 325:
                    Get();
                    break;
                case 326:
                    Get();
                    break;
                case 327:
                    Get();
                    break;
                case 328:
                    Get();
                    break;
                case 329:
                    Get();
                    break;
                case 330:
                    Get();
                    break;
                case 331:
                    Get();
                    break;
                case 332:
                    Get();
                    break;
                case 333:
                    Get();
                    break;
                case 334:
                    Get();
                    break;
                case 335:
                    Get();
                    break;
                case 336:
                    Get();
                    break;
                case 337:
                    Get();
                    break;
                case 338:
                    Get();
                    break;
                case 339:
                    Get();
                    break;
                case 340:
                    Get();
                    break;
                case 341:
                    Get();
                    break;
                case 342:
                    Get();
                    break;
                case 343:
                    Get();
                    break;
                case 344:
                    Get();
                    break;
                case 345:
                    Get();
                    break;
                case 346:
                    Get();
                    break;
                case 347:
                    Get();
                    break;
                case 348:
                    Get();
                    break;
                case 349:
                    Get();
                    break;
                case 350:
                    Get();
                    break;
                case 351:
                    Get();
                    break;
                case 352:
                    Get();
                    break;
                case 353:
                    Get();
                    break;
                case 354:
                    Get();
                    break;
                case 355:
                    Get();
                    break;
                case 356:
                    Get();
                    break;
                case 357:
                    Get();
                    break;
                case 358:
                    Get();
                    break;
                case 359:
                    Get();
                    break;
                case 360:
                    Get();
                    break;
                case 361:
                    Get();
                    break;
                case 362:
                    Get();
                    break;
                case 363:
                    Get();
                    break;
                case 364:
                    Get();
                    break;
                case 365:
                    Get();
                    break;
                case 366:
                    Get();
                    break;
                case 367:
                    Get();
                    break;
                case 368:
                    Get();
                    break;
                case 369:
                    Get();
                    break;
                case 370:
                    Get();
                    break;
                case 371:
                    Get();
                    break;
                case 372:
                    Get();
                    break;
                case 373:
                    Get();
                    break;
                case 374:
                    Get();
                    break;
                case 375:
                    Get();
                    break;
                case 376:
                    Get();
                    break;
                case 377:
                    Get();
                    break;
                case 378:
                    Get();
                    break;
                case 379:
                    Get();
                    break;
                case 380:
                    Get();
                    break;
                case 381:
                    Get();
                    break;
                case 382:
                    Get();
                    break;
                case 383:
                    Get();
                    break;
                case 384:
                    Get();
                    break;
                case 385:
                    Get();
                    break;
                case 386:
                    Get();
                    break;
                case 387:
                    Get();
                    break;
                case 388:
                    Get();
                    break;
                case 389:
                    Get();
                    break;
                case 390:
                    Get();
                    break;
                case 391:
                    Get();
                    break;
                case 392:
                    Get();
                    break;
                case 393:
                    Get();
                    break;
                case 394:
                    Get();
                    break;
                case 395:
                    Get();
                    break;
                case 396:
                    Get();
                    break;
                case 397:
                    Get();
                    break;
                case 398:
                    Get();
                    break;
                case 399:
                    Get();
                    break;
                case 400:
                    Get();
                    break;
                case 401:
                    Get();
                    break;
                case 402:
                    Get();
                    break;
                case 403:
                    Get();
                    break;
                case 404:
                    Get();
                    break;
                case 405:
                    Get();
                    break;
                case 406:
                    Get();
                    break;
                case 407:
                    Get();
                    break;
                case 408:
                    Get();
                    break;
                case 409:
                    Get();
                    break;
                case 410:
                    Get();
                    break;
                case 411:
                    Get();
                    break;
                case 412:
                    Get();
                    break;
                case 413:
                    Get();
                    break;
                case 414:
                    Get();
                    break;
                case 415:
                    Get();
                    break;
                case 416:
                    Get();
                    break;
                case 417:
                    Get();
                    break;
                case 418:
                    Get();
                    break;
                case 419:
                    Get();
                    break;
                case 420:
                    Get();
                    break;
                case 421:
                    Get();
                    break;
                case 422:
                    Get();
                    break;
                case 423:
                    Get();
                    break;
                case 424:
                    Get();
                    break;
                case 425:
                    Get();
                    break;
                case 426:
                    Get();
                    break;
                case 427:
                    Get();
                    break;
                case 428:
                    Get();
                    break;
                case 429:
                    Get();
                    break;
                case 430:
                    Get();
                    break;
                case 431:
                    Get();
                    break;
                case 432:
                    Get();
                    break;
                case 433:
                    Get();
                    break;
                case 434:
                    Get();
                    break;
                case 435:
                    Get();
                    break;
                case 436:
                    Get();
                    break;
                case 437:
                    Get();
                    break;
                case 438:
                    Get();
                    break;
                case 439:
                    Get();
                    break;
                case 440:
                    Get();
                    break;
                case 441:
                    Get();
                    break;
                case 442:
                    Get();
                    break;
                case 443:
                    Get();
                    break;
                case 444:
                    Get();
                    break;
                case 445:
                    Get();
                    break;
                case 446:
                    Get();
                    break;
                case 447:
                    Get();
                    break;
                case 448:
                    Get();
                    break;
                case 449:
                    Get();
                    break;
                case 450:
                    Get();
                    break;
                case 451:
                    Get();
                    break;
                case 452:
                    Get();
                    break;
                case 453:
                    Get();
                    break;
                case 454:
                    Get();
                    break;
                case 455:
                    Get();
                    break;
                case 456:
                    Get();
                    break;
                case 457:
                    Get();
                    break;
                case 458:
                    Get();
                    break;
                case 459:
                    Get();
                    break;
                case 460:
                    Get();
                    break;
                case 461:
                    Get();
                    break;
                case 462:
                    Get();
                    break;
                case 463:
                    Get();
                    break;
                case 464:
                    Get();
                    break;
                case 465:
                    Get();
                    break;
                case 466:
                    Get();
                    break;
                case 467:
                    Get();
                    break;
                case 468:
                    Get();
                    break;
                case 469:
                    Get();
                    break;
                case 470:
                    Get();
                    break;
                case 471:
                    Get();
                    break;
                case 472:
                    Get();
                    break;
                case 473:
                    Get();
                    break;
                case 474:
                    Get();
                    break;
                case 475:
                    Get();
                    break;
                case 476:
                    Get();
                    break;
                case 477:
                    Get();
                    break;
                case 478:
                    Get();
                    break;
                case 479:
                    Get();
                    break;
                case 480:
                    Get();
                    break;
                case 481:
                    Get();
                    break;
                case 482:
                    Get();
                    break;
                case 483:
                    Get();
                    break;
                case 484:
                    Get();
                    break;
                case 485:
                    Get();
                    break;
                // A value of 486 or more, or below 0, lands here before any token is consumed.
                default:
                    throw new Exception( "Inadmissible value." );
            }
        }
        /// <summary>
        /// Each override pairs with the Parse method after it. The WayCalc form passes the caller's
        /// WayPointList to the rule with the WayCalc suffix and returns nothing. The Parse form
        /// calls the rule with the same base name and returns what that rule's out parameter
        /// receives.
        /// </summary>
        public override
        void ParseSelectWayCalc(
            WayPointList ways
        ){
            // Select statements go to selectStatementWayCalc. This method passes the list on and
            // does nothing else with it.
            selectStatementWayCalc(
                ways
            );
        }
        /// <summary>
        /// Returns the statement produced by selectStatement. This wrapper adds no checks, so
        /// whatever value or exception the rule produces reaches the caller unchanged.
        /// </summary>
        public override
        SQLSelectStatement ParseSelect(
        ){
            // The out parameter makes selectStatement definitely assign this local, so it is
            // returned with no default value.
            SQLSelectStatement sQLSelectStatement;
            selectStatement(
                out sQLSelectStatement
            );
            return sQLSelectStatement;
        }
        /// <summary>
        /// Object names are routed to dbObjectWayCalc; the override name and the rule name differ.
        /// </summary>
        public override
        void ParseObjectNameWayCalc(
            WayPointList ways
        ){
            dbObjectWayCalc(
                ways
            );
        }
        /// <summary>
        /// Returns the SQLDatabaseObject produced by dbObject, unchanged.
        /// </summary>
        public override
        SQLDatabaseObject ParseObjectName(
        ){
            SQLDatabaseObject sQLDatabaseObject;
            dbObject(
                out sQLDatabaseObject
            );
            return sQLDatabaseObject;
        }
        /// <summary>
        /// General expressions go to expressionWayCalc, which differs from the rule used for
        /// logical expressions further down.
        /// </summary>
        public override
        void ParseExpressionWayCalc(
            WayPointList ways
        ){
            expressionWayCalc(
                ways
            );
        }
        /// <summary>
        /// Returns the SQLExpressionItem produced by expression, with no wrapping or checks.
        /// </summary>
        public override
        SQLExpressionItem ParseExpression(
        ){
            SQLExpressionItem sQLExpressionItem;
            expression(
                out sQLExpressionItem
            );
            return sQLExpressionItem;
        }
        /// <summary>
        /// Select items go to selectItemWayCalc.
        /// </summary>
        public override
        void ParseSelectItemWayCalc(
            WayPointList ways
        ){
            selectItemWayCalc(
                ways
            );
        }
        /// <summary>
        /// Returns the SQLSelectItem produced by selectItem.
        /// </summary>
        public override
        SQLSelectItem ParseSelectItem(
        ){
            SQLSelectItem sQLSelectItem;
            selectItem(
                out sQLSelectItem
            );
            return sQLSelectItem;
        }
        /// <summary>
        /// Logical expressions go to expressionLogicalWayCalc, not expressionWayCalc. The two
        /// expression entry points therefore follow different rules, even though both Parse methods
        /// return SQLExpressionItem.
        /// </summary>
        public override
        void ParseLogicalExpressionWayCalc(
            WayPointList ways
        ){
            expressionLogicalWayCalc(
                ways
            );
        }
        /// <summary>
        /// Returns the result of expressionLogical. Its type is the same as ParseExpression's, so
        /// callers cannot tell the two results apart by type.
        /// </summary>
        public override
        SQLExpressionItem ParseLogicalExpression(
        ){
            SQLExpressionItem sQLExpressionItem;
            expressionLogical(
                out sQLExpressionItem
            );
            return sQLExpressionItem;
        }
        /// <summary>
        /// A from-source is routed to subTableSourceWayCalc; the override name and the rule name
        /// differ.
        /// </summary>
        public override
        void ParseFromSourceWayCalc(
            WayPointList ways
        ){
            subTableSourceWayCalc(
                ways
            );
        }
        /// <summary>
        /// Returns the SQLFromSource produced by subTableSource.
        /// </summary>
        public override
        SQLFromSource ParseFromSource(
        ){
            SQLFromSource sQLFromSource;
            subTableSource(
                out sQLFromSource
            );
            return sQLFromSource;
        }
        /// <summary>
        /// Identifiers go to identifierWayCalc.
        /// </summary>
        public override
        void ParseIdentifierWayCalc(
            WayPointList ways
        ){
            identifierWayCalc(
                ways
            );
        }
        /// <summary>
        /// Returns the AstTokenIdentifier produced by identifier. keywordAsIdentifier above builds
        /// no node and is not called from this wrapper.
        /// </summary>
        public override
        AstTokenIdentifier ParseIdentifier(
        ){
            AstTokenIdentifier astTokenIdentifier;
            identifier(
                out astTokenIdentifier
            );
            return astTokenIdentifier;
        }
    }
} //end of namespace
