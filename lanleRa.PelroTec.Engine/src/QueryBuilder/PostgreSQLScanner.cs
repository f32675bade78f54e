/*
 * Turns PostgreSQL query text into Token objects, one per NextToken call, by running a
 * character-level state machine over the inherited reader state (ch, valCh, pos, line, lineStart,
 * fBuffer). NextToken first skips characters marked in the ignore table, and Comment0 and Comment1
 * consume block and line comments. Dollar signs and single quotes go to GetStringToken, and every
 * other character is sent by the start table to a numbered state in the switch. Identifier and
 * operator tokens then pass through CheckLiteral, which swaps their generic kind for a keyword or
 * symbol kind. NextToken relies on the ignore and start tables that InitInternal fills.
 */
using System;
using System.Text;

using System.Linq;

using lanleRa.PelroTec.RemoteLoader;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    /// <summary>
    /// Scanner for the PostgreSQL dialect. Token kinds are plain integers: the most used are named
    /// by the constants below, and the rest appear as bare numbers in CheckLiteral and NextToken.
    /// </summary>
    class PostgreSQLScanner : BaseScanner {
        //-----------------------------------------------------------------------------------
        // Scanner
        //-----------------------------------------------------------------------------------
        
        public const int charSetSize = 65536;
        
        /// <summary>
        /// Both equal 213, one above the highest keyword kind (212, unnamed) that CheckLiteral
        /// assigns. noSym is the kind given to input the state machine cannot accept, such as an
        /// unterminated quoted name or a lone backslash.
        /// </summary>
        public const int maxT = 213;
        public const int noSym = 213;
        
        /// <summary>
        /// Named kinds 0 to 24: EOF is 0, the literal and identifier classes follow, and from 11 on
        /// they are keywords and symbols that CheckLiteral recognises. Kinds from 25 up are used by
        /// number only, so a new name here must agree with the numbers used below.
        /// </summary>
        public const int
            _EOF = 0,
            _NonQuotedIdentifier = 1,
            _QuotedIdentifier = 2,
            _integer = 3,
            _Real = 4,
            _HexString = 5,
            _BitString = 6,
            _EscapedStringLiteral = 7,
            _UnicodeStringLiteral = 8,
            _ASCIIStringLiteral = 9,
            _operatorT = 10,
            _Equals = 11,
            _Great = 12,
            _Less = 13,
            _NotNull = 14,
            _IsNull = 15,
            _Is = 16,
            _AVG = 17,
            _MIN = 18,
            _MAX = 19,
            _SUM = 20,
            _COUNT = 21,
            _LIKE = 22,
            _BETWEEN = 23,
            _IN = 24;
            
        /// <summary>
        /// Fills the two lookup tables NextToken depends on: ignore marks characters skipped
        /// between tokens, and start maps the first character of a token to the switch state that
        /// scans it.
        /// </summary>
        public override void InitInternal() {
            // set ignore chars
            ignore[1] = true;
            ignore[2] = true;
            ignore[3] = true;
            ignore[4] = true;
            ignore[5] = true;
            ignore[6] = true;
            ignore[7] = true;
            ignore[8] = true;
            ignore[9] = true;
            // The named kind constants used as indexes here are just their numeric values 10 to
            // 24, so these entries mark characters 10 to 24 like the numbered lines around them.
            ignore[_operatorT] = true;
            ignore[_Equals] = true;
            ignore[_Great] = true;
            ignore[_Less] = true;
            ignore[_NotNull] = true;
            ignore[_IsNull] = true;
            ignore[_Is] = true;
            ignore[_AVG] = true;
            ignore[_MIN] = true;
            ignore[_MAX] = true;
            ignore[_SUM] = true;
            ignore[_COUNT] = true;
            ignore[_LIKE] = true;
            ignore[_BETWEEN] = true;
            ignore[_IN] = true;
            ignore[25] = true;
            ignore[26] = true;
            ignore[27] = true;
            ignore[28] = true;
            ignore[29] = true;
            ignore[30] = true;
            ignore[31] = true;
            ignore[32] = true;
            // Characters without an explicit entry fall to state 1, the identifier loop. This
            // includes the dollar sign, letters other than lowercase b, e and u, and most
            // non-ASCII characters.
            start.DefaultState = 1;
            // Characters mapped to 0 go to case 0 and become a one-character noSym token; besides
            // control characters this covers the backslash and the curly braces.
            start[1] = 0;
            start[2] = 0;
            start[3] = 0;
            start[4] = 0;
            start[5] = 0;
            start[6] = 0;
            start[7] = 0;
            start[8] = 0;
            start[9] = 0;
            start[10] = 0;
            start[11] = 0;
            start[12] = 0;
            start[13] = 0;
            start[14] = 0;
            start[15] = 0;
            start[16] = 0;
            start[17] = 0;
            start[18] = 0;
            start[19] = 0;
            start[20] = 0;
            start[21] = 0;
            start[22] = 0;
            start[23] = 0;
            start[24] = 0;
            start[25] = 0;
            start[26] = 0;
            start[27] = 0;
            start[28] = 0;
            start[29] = 0;
            start[30] = 0;
            start[31] = 0;
            start[32] = 0;
            // State 30 is the operator loop. This and the similar entries below send !, #, %, &,
            // *, +, -, /, <, =, >, ?, @, ^, |, ~ and code point 145 there.
            start[33] = 30;
            // A double quote starts the quoted-identifier states 2 to 4.
            start[34] = 2;
            start[35] = 30;
            start[37] = 30;
            start[38] = 30;
            // A single quote is handed to GetStringToken before this table is looked up.
            start[39] = 0;
            // Parentheses go to states 43 and 44, which give kinds 40 and 41; the comma goes to 42
            // (kind 30), and the semicolon further down goes to 41 (kind 25).
            start[40] = 43;
            start[41] = 44;
            start[42] = 30;
            start[43] = 30;
            start[44] = 42;
            start[45] = 30;
            // A period goes to state 49, which tells a fraction such as .5 from the pair .* and a
            // lone period.
            start[46] = 49;
            start[47] = 30;
            // A leading 0 gets its own state 32 so that 0x can open a hex literal; digits 1 to 9
            // start the plain number state 31.
            start[48] = 32;
            start[49] = 31;
            start[50] = 31;
            start[51] = 31;
            start[52] = 31;
            start[53] = 31;
            start[54] = 31;
            start[55] = 31;
            start[56] = 31;
            start[57] = 31;
            // A colon goes to state 50, which tells a single colon from a double colon.
            start[58] = 50;
            start[59] = 41;
            start[60] = 30;
            start[61] = 30;
            start[62] = 30;
            start[63] = 30;
            start[64] = 30;
            // Square brackets give kinds 82 and 84, and a backtick starts the three-backtick check
            // in states 27 to 29.
            start[91] = 46;
            start[92] = 0;
            start[93] = 47;
            start[94] = 30;
            start[96] = 27;
            // Only the lowercase letters b, e and u get the prefix states 33 to 35 (bit, escape
            // and Unicode strings). Each falls back to the identifier loop when no quote or
            // ampersand follows, and uppercase B, E and U always scan as plain identifiers.
            start[98] = 33;
            start[101] = 34;
            start[117] = 35;
            start[123] = 0;
            start[124] = 30;
            start[125] = 0;
            start[126] = 30;
            start[145] = 30;
        }
        
        /// <summary>
        /// Promotes an identifier or operator token to a keyword or symbol kind by matching its
        /// lowercased value, so SELECT, Select and select all give kind 48 while t.val keeps the
        /// original spelling. A value that matches no case keeps the kind NextToken set (1 or 10).
        /// Only those two paths call this method, so quoted identifiers and literals never become
        /// keywords. Multi-character operators such as &gt;= match nothing and stay kind 10.
        /// </summary>
        public override void CheckLiteral(Token t) {
            switch (t.val.ToLowerInvariant()) {
                case "=": t.kind = _Equals; break;
                case ">": t.kind = _Great; break;
                case "<": t.kind = _Less; break;
                case "notnull": t.kind = _NotNull; break;
                case "isnull": t.kind = _IsNull; break;
                case "is": t.kind = _Is; break;
                case "avg": t.kind = _AVG; break;
                case "min": t.kind = _MIN; break;
                case "max": t.kind = _MAX; break;
                case "sum": t.kind = _SUM; break;
                case "count": t.kind = _COUNT; break;
                case "like": t.kind = _LIKE; break;
                case "between": t.kind = _BETWEEN; break;
                case "in": t.kind = _IN; break;
                // From here on the kinds are bare numbers. The gaps in the sequence (25, 30, 40,
                // 41, 52, 82 to 86) are punctuation kinds that NextToken assigns directly without
                // coming through this switch.
                case "limit": t.kind = 26; break;
                case "offset": t.kind = 27; break;
                case "order": t.kind = 28; break;
                case "by": t.kind = 29; break;
                case "asc": t.kind = 31; break;
                case "desc": t.kind = 32; break;
                case "nulls": t.kind = 33; break;
                case "first": t.kind = 34; break;
                case "last": t.kind = 35; break;
                case "union": t.kind = 36; break;
                case "except": t.kind = 37; break;
                case "intersect": t.kind = 38; break;
                case "all": t.kind = 39; break;
                case "where": t.kind = 42; break;
                case "having": t.kind = 43; break;
                case "into": t.kind = 44; break;
                case "temporary": t.kind = 45; break;
                case "temp": t.kind = 46; break;
                case "table": t.kind = 47; break;
                case "select": t.kind = 48; break;
                case "distinct": t.kind = 49; break;
                case "group": t.kind = 50; break;
                // The asterisk arrives through the operator loop, so a lone * becomes kind 51
                // while ** stays a generic operator.
                case "*": t.kind = 51; break;
                case "as": t.kind = 53; break;
                case "from": t.kind = 54; break;
                case "cross": t.kind = 55; break;
                case "join": t.kind = 56; break;
                case "inner": t.kind = 57; break;
                case "left": t.kind = 58; break;
                case "right": t.kind = 59; break;
                case "full": t.kind = 60; break;
                case "outer": t.kind = 61; break;
                case "on": t.kind = 62; break;
                case "or": t.kind = 63; break;
                case "and": t.kind = 64; break;
                case "not": t.kind = 65; break;
                case "ilike": t.kind = 66; break;
                case "similar": t.kind = 67; break;
                case "to": t.kind = 68; break;
                case "escape": t.kind = 69; break;
                case "overlaps": t.kind = 70; break;
                case "true": t.kind = 71; break;
                case "false": t.kind = 72; break;
                case "null": t.kind = 73; break;
                case "unknown": t.kind = 74; break;
                case "+": t.kind = 75; break;
                case "-": t.kind = 76; break;
                case "/": t.kind = 77; break;
                case "%": t.kind = 78; break;
                case "^": t.kind = 79; break;
                case "some": t.kind = 80; break;
                case "any": t.kind = 81; break;
                // A dollar sign reaches this method only through the identifier loop after
                // GetStringToken has declined it. Only a lone $ becomes kind 87; a $ followed by
                // more identifier characters, such as $1, stays kind 1.
                case "$": t.kind = 87; break;
                case "exists": t.kind = 88; break;
                case "?": t.kind = 89; break;
                case "char_length": t.kind = 90; break;
                case "character_length": t.kind = 91; break;
                case "octet_length": t.kind = 92; break;
                case "bit_length": t.kind = 93; break;
                case "extract": t.kind = 94; break;
                case "timezone_hour": t.kind = 95; break;
                case "timezone_minute": t.kind = 96; break;
                case "second": t.kind = 97; break;
                case "year": t.kind = 98; break;
                case "month": t.kind = 99; break;
                case "day": t.kind = 100; break;
                case "hour": t.kind = 101; break;
                case "minute": t.kind = 102; break;
                case "bigint": t.kind = 103; break;
                case "int8": t.kind = 104; break;
                case "bigserial": t.kind = 105; break;
                case "serial8": t.kind = 106; break;
                case "int": t.kind = 107; break;
                case "int4": t.kind = 108; break;
                case "integer": t.kind = 109; break;
                case "bool": t.kind = 110; break;
                case "boolean": t.kind = 111; break;
                case "box": t.kind = 112; break;
                case "bytea": t.kind = 113; break;
                case "cidr": t.kind = 114; break;
                case "circle": t.kind = 115; break;
                case "date": t.kind = 116; break;
                case "double": t.kind = 117; break;
                case "precision": t.kind = 118; break;
                case "float8": t.kind = 119; break;
                case "inet": t.kind = 120; break;
                case "line": t.kind = 121; break;
                case "lseg": t.kind = 122; break;
                case "macaddr": t.kind = 123; break;
                case "money": t.kind = 124; break;
                case "path": t.kind = 125; break;
                case "point": t.kind = 126; break;
                case "polygon": t.kind = 127; break;
                case "real": t.kind = 128; break;
                case "float4": t.kind = 129; break;
                case "smallint": t.kind = 130; break;
                case "int2": t.kind = 131; break;
                case "serial": t.kind = 132; break;
                case "serial4": t.kind = 133; break;
                case "text": t.kind = 134; break;
                case "time": t.kind = 135; break;
                case "timetz": t.kind = 136; break;
                case "timestamp": t.kind = 137; break;
                case "timestamptz": t.kind = 138; break;
                case "bit": t.kind = 139; break;
                case "varying": t.kind = 140; break;
                case "varbit": t.kind = 141; break;
                case "char": t.kind = 142; break;
                case "character": t.kind = 143; break;
                case "interval": t.kind = 144; break;
                case "float": t.kind = 145; break;
                case "nchar": t.kind = 146; break;
                case "nvarchar": t.kind = 147; break;
                case "varchar": t.kind = 148; break;
                case "binary": t.kind = 149; break;
                case "varbinary": t.kind = 150; break;
                case "decimal": t.kind = 151; break;
                case "numeric": t.kind = 152; break;
                case "without": t.kind = 153; break;
                case "with": t.kind = 154; break;
                case "zone": t.kind = 155; break;
                case "operator": t.kind = 156; break;
                case "case": t.kind = 157; break;
                case "when": t.kind = 158; break;
                case "then": t.kind = 159; break;
                case "else": t.kind = 160; break;
                case "end": t.kind = 161; break;
                case "cast": t.kind = 162; break;
                case "ada": t.kind = 163; break;
                case "c": t.kind = 164; break;
                case "catalog_name": t.kind = 165; break;
                case "character_set_catalog": t.kind = 166; break;
                case "character_set_name": t.kind = 167; break;
                case "character_set_schema": t.kind = 168; break;
                case "class_origin": t.kind = 169; break;
                case "cobol": t.kind = 170; break;
                case "collation_catalog": t.kind = 171; break;
                case "collation_name": t.kind = 172; break;
                case "collation_schema": t.kind = 173; break;
                case "column_name": t.kind = 174; break;
                case "command_function": t.kind = 175; break;
                case "committed": t.kind = 176; break;
                case "condition_number": t.kind = 177; break;
                case "connection_name": t.kind = 178; break;
                case "constraint_catalog": t.kind = 179; break;
                case "constraint_name": t.kind = 180; break;
                case "constraint_schema": t.kind = 181; break;
                case "cursor_name": t.kind = 182; break;
                case "data": t.kind = 183; break;
                case "datetime_interval_code": t.kind = 184; break;
                case "datetime_interval_precision": t.kind = 185; break;
                case "dynamic_function": t.kind = 186; break;
                case "fortran": t.kind = 187; break;
                case "length": t.kind = 188; break;
                case "message_length": t.kind = 189; break;
                case "message_octet_length": t.kind = 190; break;
                case "message_text": t.kind = 191; break;
                case "more": t.kind = 192; break;
                case "mumps": t.kind = 193; break;
                case "name": t.kind = 194; break;
                case "nullable": t.kind = 195; break;
                case "number": t.kind = 196; break;
                case "pascal": t.kind = 197; break;
                case "pli": t.kind = 198; break;
                case "repeatable": t.kind = 199; break;
                case "returned_length": t.kind = 200; break;
                case "returned_octet_length": t.kind = 201; break;
                case "returned_sqlstate": t.kind = 202; break;
                case "row_count": t.kind = 203; break;
                case "scale": t.kind = 204; break;
                case "schema_name": t.kind = 205; break;
                case "serializable": t.kind = 206; break;
                case "server_name": t.kind = 207; break;
                case "subclass_origin": t.kind = 208; break;
                case "table_name": t.kind = 209; break;
                case "type": t.kind = 210; break;
                case "uncommitted": t.kind = 211; break;
                case "unnamed": t.kind = 212; break;
            }
        }

        /// <summary>
        /// Returns the shared static array itself, so a caller that writes into it changes the list
        /// for every scanner instance.
        /// </summary>
        public override string[] GetKeywords() {
            return keywords;
        }
        
        /// <summary>
        /// Word keywords returned by GetKeywords. This list is maintained apart from the
        /// CheckLiteral switch, which also holds symbols such as = and *, so a keyword added to one
        /// is not added to the other.
        /// </summary>
        static string[] keywords = {
            "notnull", "isnull", "is", "avg", "min", "max", "sum", "count", 
            "like", "between", "in", "limit", "offset", "order", "by", "asc", "desc",
            "nulls", "first", "last", "union", "except", "intersect", "all", "where",
            "having", "into", "temporary", "temp", "table", "select", "distinct", "group",
            "as", "from", "cross", "join", "inner", "left", "right", "full", "outer",
            "on", "or", "and", "not", "ilike", "similar", "to", "escape", "overlaps",
            "true", "false", "null", "unknown", "some", "any", "exists", "char_length",
            "character_length", "octet_length", "bit_length", "extract", "timezone_hour",
            "timezone_minute", "second", "year", "month", "day", "hour", "minute", "bigint",
            "int8", "bigserial", "serial8", "int", "int4", "integer", "bool", "boolean",
            "box", "bytea", "cidr", "circle", "date", "double", "precision", "float8",
            "inet", "line", "lseg", "macaddr", "money", "path", "point", "polygon",
            "real", "float4", "smallint", "int2", "serial", "serial4", "text", "time",
            "timetz", "timestamp", "timestamptz", "bit", "varying", "varbit", "char",
            "character", "interval", "float", "nchar", "nvarchar", "varchar", "binary",
            "varbinary", "decimal", "numeric", "without", "with", "zone", "operator",
            "case", "when", "then", "else", "end", "cast", "ada", "c", "catalog_name",
            "character_set_catalog", "character_set_name", "character_set_schema",
            "class_origin", "cobol", "collation_catalog", "collation_name", "collation_schema",
            "column_name", "command_function", "committed", "condition_number",
            "connection_name", "constraint_catalog", "constraint_name", "constraint_schema",
            "cursor_name", "data", "datetime_interval_code", "datetime_interval_precision",
            "dynamic_function", "fortran", "length", "message_length", "message_octet_length",
            "message_text", "more", "mumps", "name", "nullable", "number", "pascal",
            "pli", "repeatable", "returned_length", "returned_octet_length",
            "returned_sqlstate", "row_count", "scale", "schema_name", "serializable",
            "server_name", "subclass_origin", "table_name", "type",
            "uncommitted", "unnamed"};

        /// <summary>
        /// Reads one token starting at the current character ch and leaves ch on the first
        /// character after it. Blanks and comments are skipped first, strings are tried next, and
        /// all other input goes through the state machine. There, each case consumes one character
        /// per step with sb.Append and NextCh and jumps on with goto until a character fits no
        /// transition.
        /// </summary>
        public override Token NextToken() {
            // Blank skipping happens only when AllowSpaces is set. Otherwise characters 1 to 32
            // reach the start table, which maps them to 0, and they come out as noSym tokens.
            if (ch != Helpers.EOF && AllowSpaces) {
                while (ch != Helpers.EOF && ignore[ch]) {
                    NextCh();
                }
            }
            // A comment is consumed whole and the method starts over through recursion, which also
            // skips any blanks after it. If no comment opens here, Comment0 and Comment1 restore
            // the reader, and the / or - is scanned as an operator.
            if (AllowComments && (
                ch == '/' && Comment0() ||
                ch == '-' && Comment1()))
                return NextToken();

            StringBuilder sb = new StringBuilder();
            Token t = new Token();
            // The position is captured before any character of the token is consumed, so pos, col
            // and line refer to its first character; col is one-based, counted from lineStart.
            t.pos.pos = pos;
            t.pos.col = pos - lineStart + 1;
            t.pos.line = line;
            int state;
            if (ch != Helpers.EOF) {
                // Dollar-quoted and single-quoted strings are tried before the start table. When
                // GetStringToken declines a dollar sign, it has put the reader back on that $,
                // which then scans through the default identifier state.
                if ((ch == '$' || ch == '\'')) {
                    if (GetStringToken(t)) {
                        return t;
                    }
                }
                state = (int)start[ch];
            } else
                state = -1;
            // The first character is always appended and consumed here, so every case below
            // already holds one character in sb and inspects the next one.
            sb.Append(valCh);
            NextCh();

            switch (state) {
                case -1: { t.kind = Helpers.eofSym; break; } // NextCh already done
                case 0: { t.kind = noSym; break; } // NextCh already done
                // Identifier loop: letters, digits, underscore, dollar, character 0, and code
                // points 127 to 144 and from 146 up continue the name. Any other character ends
                // it, and the value goes through CheckLiteral, so keywords come out of this state.
                case 1:
                    if (ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= 127 && ch <= 144 || ch >= 146) { sb.Append(valCh); NextCh(); goto case 1; }
                    else { t.kind = 1; t.val = sb.ToString(); CheckLiteral(t); return t; }
                // Quoted identifier: a double quote leads to state 3, where a second double quote
                // is an embedded quote and scanning resumes in state 4. For "a""b" the path is 2,
                // 3, 4, 3, and the token is kind 2 with both outer quotes kept in its value.
                // Reaching the end of input before the closing quote gives noSym.
                case 2:
                    if (ch == '"') { sb.Append(valCh); NextCh(); goto case 3; }
                    else if (ch == Helpers.EOF) { t.kind = noSym; break; }
                    else { sb.Append(valCh); NextCh(); goto case 2; }
                case 3:
                    if (ch == '"') { sb.Append(valCh); NextCh(); goto case 4; }
                    else { t.kind = 2; break; }
                case 4:
                    if (ch == '"') { sb.Append(valCh); NextCh(); goto case 3; }
                    else if (ch == Helpers.EOF) { t.kind = noSym; break; }
                    else { sb.Append(valCh); NextCh(); goto case 4; }
                // State 5 follows a leading period and a digit, as in .25. Only a lowercase e
                // starts an exponent, so in .25E3 the real ends at E.
                case 5:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 5; }
                    else if (ch == 'e') { sb.Append(valCh); NextCh(); goto case 6; }
                    else { t.kind = 4; break; }
                // States 6 to 8, 9 to 11 and 12 to 14 follow the same exponent pattern (optional
                // sign, then at least one digit), reached from different mantissas. An e with no
                // digit after it, as in 1e+, makes the whole token noSym.
                case 6:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 8; }
                    else if (ch == '+' || ch == '-') { sb.Append(valCh); NextCh(); goto case 7; }
                    else { t.kind = noSym; break; }
                case 7:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 8; }
                    else { t.kind = noSym; break; }
                case 8:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 8; }
                    else { t.kind = 4; break; }
                case 9:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 11; }
                    else if (ch == '+' || ch == '-') { sb.Append(valCh); NextCh(); goto case 10; }
                    else { t.kind = noSym; break; }
                case 10:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 11; }
                    else { t.kind = noSym; break; }
                case 11:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 11; }
                    else { t.kind = 4; break; }
                case 12:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 14; }
                    else if (ch == '+' || ch == '-') { sb.Append(valCh); NextCh(); goto case 13; }
                    else { t.kind = noSym; break; }
                case 13:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 14; }
                    else { t.kind = noSym; break; }
                case 14:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 14; }
                    else { t.kind = 4; break; }
                // Hex literal after 0x: a single quote, lowercase hex digits only, then a closing
                // quote. So 0x'1f' is kind 5, while 0x'1F' becomes noSym at the F.
                case 15:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 16; }
                    else { t.kind = noSym; break; }
                case 16:
                    if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') { sb.Append(valCh); NextCh(); goto case 16; }
                    else if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 17; }
                    else { t.kind = noSym; break; }
                case 17:
                    { t.kind = 5; break; }
                // Bit string body, reached from b followed by a quote: only 0 and 1 may appear
                // before the closing quote, so b'101' gives kind 6.
                case 18:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 19; }
                    else if (ch >= '0' && ch <= '1') { sb.Append(valCh); NextCh(); goto case 18; }
                    else { t.kind = noSym; break; }
                case 19:
                    { t.kind = 6; break; }
                // Escape string e'...': as with quoted identifiers, a doubled quote continues the
                // literal through states 21 and 22, and a single closing quote ends it as kind 7.
                // A backslash gets no special treatment in these states.
                case 20:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 21; }
                    else if (ch == Helpers.EOF) { t.kind = noSym; break; }
                    else { sb.Append(valCh); NextCh(); goto case 20; }
                case 21:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 22; }
                    else { t.kind = 7; break; }
                case 22:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 21; }
                    else if (ch == Helpers.EOF) { t.kind = noSym; break; }
                    else { sb.Append(valCh); NextCh(); goto case 22; }
                // Unicode string u&'...': state 23 requires the quote right after the ampersand,
                // and states 24 to 26 apply the same doubled-quote rule, ending as kind 8.
                case 23:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 24; }
                    else { t.kind = noSym; break; }
                case 24:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 25; }
                    else if (ch == Helpers.EOF) { t.kind = noSym; break; }
                    else { sb.Append(valCh); NextCh(); goto case 24; }
                case 25:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 26; }
                    else { t.kind = 8; break; }
                case 26:
                    if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 25; }
                    else if (ch == Helpers.EOF) { t.kind = noSym; break; }
                    else { sb.Append(valCh); NextCh(); goto case 26; }
                // Only the exact sequence of three backticks yields kind 9; any other character
                // after the first or second backtick makes the token noSym.
                case 27:
                    if (ch == '`') { sb.Append(valCh); NextCh(); goto case 28; }
                    else { t.kind = noSym; break; }
                case 28:
                    if (ch == '`') { sb.Append(valCh); NextCh(); goto case 29; }
                    else { t.kind = noSym; break; }
                case 29:
                    { t.kind = 9; break; }
                // Operator loop: a run of operator characters forms one token, so <= and || are
                // single tokens. CheckLiteral gives =, <, >, +, -, /, %, ^, ? and * their own
                // kinds and leaves other runs as kind 10. A - or / that starts a comment is caught
                // before this state, but one inside a run, as in +--, stays part of the operator.
                case 30:
                    if (ch == '!' || ch == '#' || ch >= '%' && ch <= '&' || ch >= '*' && ch <= '+' || ch == '-' || ch == '/' || ch >= '<' && ch <= '@' || ch == '^' || ch == '|' || ch == '~' || ch == '\x0091') { sb.Append(valCh); NextCh(); goto case 30; }
                    else { t.kind = 10; t.val = sb.ToString(); CheckLiteral(t); return t; }
                // Integer loop: digits continue, a period moves to the fraction state 36, and a
                // lowercase e moves to the exponent state 9. So 42 is kind 3, while 42. and 42.5
                // are kind 4.
                case 31:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 31; }
                    else if (ch == '.') { sb.Append(valCh); NextCh(); goto case 36; }
                    else if (ch == 'e') { sb.Append(valCh); NextCh(); goto case 9; }
                    else { t.kind = 3; break; }
                // A leading zero behaves like state 31, except that x opens a hex literal. So 0
                // alone or 007 are integers, and 0x must be followed by a quote.
                case 32:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 31; }
                    else if (ch == '.') { sb.Append(valCh); NextCh(); goto case 36; }
                    else if (ch == 'e') { sb.Append(valCh); NextCh(); goto case 9; }
                    else if (ch == 'x') { sb.Append(valCh); NextCh(); goto case 15; }
                    else { t.kind = 3; break; }
                // States 33 to 35 hold a single b, e or u. Any identifier character turns them
                // back into an ordinary name (bytea, end, user), and only a quote or ampersand
                // starts the special literal.
                case 33:
                    if (ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= 127 && ch <= 144 || ch >= 146) { sb.Append(valCh); NextCh(); goto case 1; }
                    else if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 18; }
                    else { t.kind = 1; t.val = sb.ToString(); CheckLiteral(t); return t; }
                case 34:
                    if (ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= 127 && ch <= 144 || ch >= 146) { sb.Append(valCh); NextCh(); goto case 1; }
                    else if (ch == '\'') { sb.Append(valCh); NextCh(); goto case 20; }
                    else { t.kind = 1; t.val = sb.ToString(); CheckLiteral(t); return t; }
                case 35:
                    if (ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= 127 && ch <= 144 || ch >= 146) { sb.Append(valCh); NextCh(); goto case 1; }
                    else if (ch == '&') { sb.Append(valCh); NextCh(); goto case 23; }
                    else { t.kind = 1; t.val = sb.ToString(); CheckLiteral(t); return t; }
                // After the decimal point, digits go to 37 and a lowercase e goes straight to the
                // exponent in 12, so 1.e5 is accepted. Tracing 1.5e-3 gives 31, 36, 37, 38, 40,
                // 39, ending as kind 4.
                case 36:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 37; }
                    else if (ch == 'e') { sb.Append(valCh); NextCh(); goto case 12; }
                    else { t.kind = 4; break; }
                case 37:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 37; }
                    else if (ch == 'e') { sb.Append(valCh); NextCh(); goto case 38; }
                    else { t.kind = 4; break; }
                case 38:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 39; }
                    else if (ch == '+' || ch == '-') { sb.Append(valCh); NextCh(); goto case 40; }
                    else { t.kind = noSym; break; }
                case 39:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 39; }
                    else { t.kind = 4; break; }
                case 40:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 39; }
                    else { t.kind = noSym; break; }
                // States 41 to 48 accept a fixed token with no further input: ; is 25, the comma
                // 30, the parentheses 40 and 41, .* 52, [ 82, ] 84 and :: 85.
                case 41:
                    { t.kind = 25; break; }
                case 42:
                    { t.kind = 30; break; }
                case 43:
                    { t.kind = 40; break; }
                case 44:
                    { t.kind = 41; break; }
                case 45:
                    { t.kind = 52; break; }
                case 46:
                    { t.kind = 82; break; }
                case 47:
                    { t.kind = 84; break; }
                case 48:
                    { t.kind = 85; break; }
                // A period: a digit makes it the start of a real such as .5, an asterisk makes .*
                // as in t.*, and anything else leaves a lone period of kind 86.
                case 49:
                    if (ch >= '0' && ch <= '9') { sb.Append(valCh); NextCh(); goto case 5; }
                    else if (ch == '*') { sb.Append(valCh); NextCh(); goto case 45; }
                    else { t.kind = 86; break; }
                // A colon: a second colon gives :: (kind 85); otherwise the single colon is kind
                // 83.
                case 50:
                    if (ch == ':') { sb.Append(valCh); NextCh(); goto case 48; }
                    else { t.kind = 83; break; }

            }
            // Every case that ends with break comes here, so tokens other than identifiers and
            // operators keep the text gathered in sb and are never checked against keywords.
            t.val = sb.ToString();
            return t;
        }

    /// <summary>
    /// Searches the character array s for SubStr from index Offset, testing the first character
    /// before the rest, and returns the index of the first match. When there is no match it returns
    /// 0, which GetStringToken reads as not found. SubStr must be non-empty, since SubStr[0] is
    /// read unconditionally. Example: for "$$" in "$$ab$$" from Offset 2, n is 4 and the match is
    /// returned at 4.
    /// </summary>
    int PosEx(string SubStr, char[] s, uint Offset)
    {
      int setPos;
      int i;
      int n;
      int strLenth;

      setPos = (int)Offset;
      strLenth = SubStr.Length;
      // n is the last index where a full match can still start, which keeps s[setPos + i] inside
      // the array.
      n = s.Length - strLenth;

      while (setPos <= n)
      {
        if (s[(uint)setPos] == SubStr[0])
        {
          i = 0;
          while ((i < strLenth) && (s[(uint)setPos + i] == SubStr[i]))
            i++;
          if (i == strLenth)
            return setPos;
        }
        setPos++;
      }
      return 0;
    }

    /// <summary>
    /// Scans a dollar-quoted or single-quoted string starting at the current character. On success
    /// it returns true with kind 9 (_ASCIIStringLiteral) and the full text, delimiters included, in
    /// t.val. If no complete string is found, it returns false with kind noSym. The dollar branch
    /// moves through the raw buffer by setting fBuffer.Pos, while the quote branch reads character
    /// by character through NextCh.
    /// </summary>
    public bool GetStringToken(Token t)
    {
      int startPos;
      string delimiter;
      int pos;
      string s;

      if (ch == '$')
      {
        // startPos is taken one behind the buffer position, as the index of the opening $. Both
        // failure paths put the buffer back at startPos + 1 with ch and valCh set to '$', and
        // line, lineStart and pos back as they were, so NextToken rescans the dollar sign as if
        // nothing had been read.
        startPos = fBuffer.Pos - 1;
        int line0 = line, lineStart0 = lineStart, pos0 = this.pos;
        delimiter = "";
        NextCh();
        // The tag is every character up to the next $, with no restriction on which characters;
        // for $fn$ it is fn, and for $$ it is empty.
        while ((ch != Helpers.EOF) && (ch != '$'))
        {
          delimiter += valCh;
          NextCh();
        }
        if (ch == Helpers.EOF)
        {
          line = line0; lineStart = lineStart0; this.pos = pos0;
          fBuffer.Pos = startPos + 1;
          valCh = '$';
          ch = '$';
          t.kind = noSym;
          return false;
        }
        if (ch == '$')
          NextCh();
        // Looks for the closing tag, the same tag wrapped in $ signs, from the current buffer
        // position onward. pos is then moved from the index where that tag starts to the index
        // just past it. For $fn$ab$fn$ at the start of the buffer, the match is at 6, and 6 + 2 +
        // 2 gives 10, the end of the text.
        pos = PosEx("$" + delimiter + "$", fBuffer.Buf.ToCharArray(), (uint)fBuffer.Pos);
        if (pos == 0)
        {
          line = line0; lineStart = lineStart0; this.pos = pos0;
          fBuffer.Pos = startPos + 1;
          valCh = '$';
          ch = '$';
          t.kind = noSym;
          return false;
        }
        else
          pos = pos + 2 + delimiter.Length;
        // The token text is taken between the opening $ at startPos and pos; the buffer is then
        // moved to pos, and NextCh loads the first character after the string.
        s = fBuffer.GetString(startPos, pos);
        fBuffer.Pos = pos;
        NextCh();
        t.val = s;
        t.kind = _ASCIIStringLiteral;
        return true;
      }
      // Single-quoted branch: the loop's first pass appends the opening quote itself. A backslash
      // also appends the character after it, so a backslash-escaped quote does not end the
      // literal.
      StringBuilder sb = new StringBuilder();
      do
      {
        sb.Append(valCh);
        if (valCh == '\\')
        {
          NextCh();
          if (ch != Helpers.EOF)
            sb.Append(valCh);
        };
        NextCh();
      } while ((ch != -1) && (ch != '\''));
      // An unterminated literal returns false, with the reader left at end of input.
      if (ch == Helpers.EOF)
      {
        t.kind = noSym;
        return false;
      };
      sb.Append(valCh);
      NextCh();

      while ((ch != Helpers.EOF) && (ignore[(uint)ch])) NextCh();
      // After the closing quote, blanks are skipped, whether or not AllowSpaces is set, and each
      // further quoted segment is appended to the same token. So 'it''s' and 'ab' 'cd' each give
      // one kind 9 token; the value keeps every quote but drops the blanks, giving 'ab''cd' for
      // the second.
      while (ch == '\'') 
      {
        do
        {
          sb.Append(valCh);
          if (valCh == '\\')
          {
            NextCh();
            if (ch != Helpers.EOF)
              sb.Append(valCh);
          };
          NextCh();
        } while ((ch != Helpers.EOF) && (ch != '\''));
        if (ch == Helpers.EOF)
        {
          t.kind = noSym;
          return false;
        };
        sb.Append(valCh);
        NextCh();

        while ((ch != Helpers.EOF) && (ignore[(uint)ch])) NextCh();
      }

      t.val = sb.ToString();
      t.kind = _ASCIIStringLiteral;
      return true;
    }

        protected bool Comment0() {
            int level = 1;
            int line0 = line, lineStart0 = lineStart;
            int oldPos = pos, oldBPos = fBuffer.Pos, oldCh = ch;
            char oldValCh = valCh;
            NextCh();
            if (ch == '*') {
                NextCh();
                for (; ; ) {
                    if (ch == '*') {
                        NextCh();
                        if (ch == '/') {
                            level--;
                            if (level == 0) {
                                oldEols = line - line0;
                                NextCh();
                                return true;
                            }
                            NextCh();
                        }
                    } else if (ch == '/') {
                        NextCh();
                        if (ch == '*') {
                            level++; NextCh();
                        }
                    } else if (ch == Helpers.EOF) return false;
                    else NextCh();
                }
            } else {
                // The one-character peek may have stopped on an end of line; then line is reduced
                // by one and lineStart restored, along with the saved position and characters.
                if (ch == Helpers.EOL) {
                    line--; lineStart = lineStart0;
                }
                pos = oldPos; fBuffer.Pos = oldBPos; ch = oldCh; valCh = oldValCh;
                return false;
            }
        }

        /// <summary>
        /// Recognises a -- line comment in the same way: with no second -, the reader is restored
        /// and false is returned, so the - scans as an operator. The comment ends at the first
        /// carriage return or line feed, which is consumed; level never rises above 1, so that
        /// line end always ends it. If the input ends first, the method returns false with the
        /// reader at end of input.
        /// </summary>
        protected bool Comment1() {
            int level = 1;
            int line0 = line, lineStart0 = lineStart;
            int oldPos = pos, oldBPos = fBuffer.Pos, oldCh = ch;
            char oldValCh = valCh;
            NextCh();
            if (ch == '-') {
                NextCh();
                for (; ; ) {
                    if (ch == '\r' || ch == '\n') {
                        level--;
                        if (level == 0) {
                            oldEols = line - line0;
                            NextCh();
                            return true;
                        }
                        NextCh();
                    } else if (ch == Helpers.EOF) return false;
                    else NextCh();
                }
            } else {
                if (ch == Helpers.EOL) {
                    line--; lineStart = lineStart0;
                }
                pos = oldPos; fBuffer.Pos = oldBPos; ch = oldCh; valCh = oldValCh;
                return false;
            }
        }

        public PostgreSQLScanner() : base() {

        }

    } // end Scanner
}
