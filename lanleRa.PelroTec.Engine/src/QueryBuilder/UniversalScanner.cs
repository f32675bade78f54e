/*
 * Turns query text into a stream of tokens with a hand-coded state machine. InitInternal fills the
 * ignore table (control characters and the space) and the start table, which maps a token's first
 * character to a state. NextToken then moves from state to state with goto case until a character
 * fits no transition. The scanner state it reads and moves on through NextCh (ch, valCh, pos,
 * line, lineStart, fBuffer) is shared with the base class. Identifier-shaped tokens go to
 * CheckLiteral, which gives keywords their own kinds whatever their letter case. When comments are
 * allowed, Comment0 and Comment1 run before each token and restore the position if no comment
 * starts there.
 */
using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Kind numbers are what readers of these tokens depend on: named constants cover the token
    /// classes and the first keywords, and the remaining kinds appear as literals in CheckLiteral
    /// and NextToken.
    /// </summary>
    internal partial class UniversalScanner : BaseScanner
    {
        /// <summary>
        /// One entry per UTF-16 code unit, so a table of this size can be indexed by any char
        /// value.
        /// </summary>
        public const int charSetSize = 65536;
        /// <summary>
        /// maxT and noSym share 133, one above the highest kind the scanner assigns (132, for a
        /// lone '&gt;'), so noSym marks text that fits no token.
        /// </summary>
        public const int maxT = 133;
        public const int noSym = 133;
        public const int _EOF = 0;
        /// <summary>
        /// Kinds 1 to 9 are the literal and identifier classes, and 10 and 11 are '.' and ','; a
        /// number like 42 ends as _integer, while 4.2 or 4e2 ends as _Real.
        /// </summary>
        public const int _integer = 1;
        public const int _Real = 2;
        public const int _ODBCDateTime = 3;
        public const int _NonQuotedIdentifier = 4;
        /// <summary>
        /// The three quoted-identifier kinds differ only by delimiter: square brackets, double
        /// quotes and backquotes, in that order.
        /// </summary>
        public const int _QuotedIdentifier1 = 5;
        public const int _QuotedIdentifier2 = 6;
        public const int _QuotedIdentifier3 = 7;
        public const int _HexLiteral = 8;
        public const int _ASCIIStringLiteral = 9;
        public const int _DOT = 10;
        public const int _COMMA = 11;
        /// <summary>
        /// Kinds 12 to 19 are the first keyword kinds; two of these values also serve as start
        /// states in InitInternal (_BETWEEN is 18, the identifier state, and _IN is 19, the bracket
        /// state).
        /// </summary>
        public const int _AVG = 12;
        public const int _MIN = 13;
        public const int _MAX = 14;
        public const int _SUM = 15;
        public const int _COUNT = 16;
        public const int _LIKE = 17;
        public const int _BETWEEN = 18;
        public const int _IN = 19;

        /// <summary>
        /// Returned by GetKeywords; it holds the words CheckLiteral maps, in lowercase, but not the
        /// lone '~' that CheckLiteral also matches.
        /// </summary>
        private static string[] keywords = {"avg", "min", "max", "sum", "count", "like", "between", "in", "order", "by", "asc", "desc", "union", "except", "intersect", "all", "where", "having", "select", "distinct", "group", "as", "from", "cross", "join", "inner", "left", "right", "full", "outer", "on", "or", "and", "not", "true", "false", "is", "null", "escape", "exists", "some", "any", "year", "month", "day", "hour", "minute", "case", "when", "then", "else", "end", "int", "integer", "smallint", "real", "double", "precision", "date", "national", "char", "character", "varying", "varchar", "nchar", "bit", "float", "decimal", "dec", "numeric", "time", "timestamp", "with", "zone", "interval", "to", "second", "cast", "substring", "for", "position", "char_length", "character_length", "octet_length", "bit_length", "extract", "upper", "lower", "convert", "translate", "trim", "current_time", "current_timestamp", "nullif", "coalesce", "current_user", "session_user", "system_user"};
        public override void InitInternal()
        {
            // Codes 1 to 32, the control characters and the space, are skipped before a token when
            // AllowSpaces is on; code 0 is not set here, and state 18 accepts it inside
            // identifiers.
            ignore[1] = true;
            ignore[2] = true;
            ignore[3] = true;
            ignore[4] = true;
            ignore[5] = true;
            ignore[6] = true;
            ignore[7] = true;
            ignore[8] = true;
            ignore[9] = true;
            ignore[10] = true;
            ignore[11] = true;
            ignore[12] = true;
            ignore[13] = true;
            ignore[14] = true;
            ignore[15] = true;
            ignore[16] = true;
            ignore[17] = true;
            ignore[18] = true;
            ignore[19] = true;
            ignore[20] = true;
            ignore[21] = true;
            ignore[22] = true;
            ignore[23] = true;
            ignore[24] = true;
            ignore[25] = true;
            ignore[26] = true;
            ignore[27] = true;
            ignore[28] = true;
            ignore[29] = true;
            ignore[30] = true;
            ignore[31] = true;
            ignore[32] = true;
            
            // Any character not listed below, including every letter, '_', '#', '~' and codes
            // above 127, begins in state 18, the unquoted identifier state; _BETWEEN supplies only
            // its value 18 here.
            start.DefaultState = _BETWEEN;
            // Control characters map to state 0, so when AllowSpaces is off each one becomes a
            // one-character noSym token.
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
            // 33 is '!', which only starts '!=', '!>' and '!<' in state 68; 34 is the double
            // quote, 37 is '%', and 39 is the single quote for string literals; '$' (36) and '&'
            // (38) give noSym.
            start[33] = 68;
            start[34] = 22;
            start[36] = 0;
            start[37] = 56;
            start[38] = 0;
            start[39] = 30;
            start[(int)'('] = 46;
            start[(int)')'] = 47;
            start[(int)'*'] = 48;
            start[(int)'+'] = 51;
            start[(int)','] = 33;
            start[(int)'-'] = 52;
            start[(int)'.'] = 66;
            start[(int)'/'] = 55;
            // A leading '0' gets its own state 35 because only it may be followed by 'x' for a hex
            // literal; '1' to '9' (codes 49 to 57) go to state 34.
            start[(int)'0'] = 35;
            start[(int)'1'] = 34;
            start[50] = 34;
            start[51] = 34;
            start[52] = 34;
            start[53] = 34;
            start[54] = 34;
            start[55] = 34;
            start[56] = 34;
            start[57] = 34;
            start[(int)':'] = 58;
            start[(int)';'] = 45;
            start[(int)'<'] = 67;
            start[(int)'='] = 49;
            start[(int)'>'] = 69;
            start[(int)'?'] = 57;
            start[(int)'@'] = 59;
            // 91 is '[', which opens a bracket-quoted identifier in state 19, the value _IN
            // supplies; '\', ']' and '^' give noSym.
            start[91] = _IN;
            start[92] = 0;
            start[(int)']'] = 0;
            start[(int)'^'] = 0;
            // 96 is the backquote, starting state 25; '{' starts the ODBC date-time escape in
            // state 8.
            start[96] = 25;
            start[(int)'{'] = 8;
            // '|' forms a token only when doubled as '||'; a single one ends as noSym in state 53.
            start[(int)'|'] = 53;
            start[(int)'}'] = 0;
        }

        /// <summary>
        /// Matching uses a lowercase copy, so 'SELECT', 'Select' and 'select' all become kind 33,
        /// while t.val keeps the text as typed; anything not listed keeps kind
        /// _NonQuotedIdentifier.
        /// </summary>
        public override void CheckLiteral(Token t)
        {
            var val = t.val.ToLowerInvariant();
            switch (val)
            {
                case "avg": t.kind = _AVG; return;
                case "min": t.kind = _MIN; return;
                case "max": t.kind = _MAX; return;
                case "sum": t.kind = _SUM; return;
                case "count": t.kind = _COUNT; return;
                case "like": t.kind = _LIKE; return;
                case "between": t.kind = _BETWEEN; return;
                case "in": t.kind = _IN; return;
                // Keyword kinds are not contiguous: the gaps (20, 29, 30, 36 to 38, 60 to 68)
                // belong to punctuation kinds.
                case "order": t.kind = 21; return;
                case "by": t.kind = 22; return;
                case "asc": t.kind = 23; return;
                case "desc": t.kind = 24; return;
                case "union": t.kind = 25; return;
                case "except": t.kind = 26; return;
                case "intersect": t.kind = 27; return;
                case "all": t.kind = 28; return;
                case "where": t.kind = 31; return;
                case "having": t.kind = 32; return;
                case "select": t.kind = 33; return;
                case "distinct": t.kind = 34; return;
                case "group": t.kind = 35; return;
                case "as": t.kind = 39; return;
                case "from": t.kind = 40; return;
                case "cross": t.kind = 41; return;
                case "join": t.kind = 42; return;
                case "inner": t.kind = 43; return;
                case "left": t.kind = 44; return;
                case "right": t.kind = 45; return;
                case "full": t.kind = 46; return;
                case "outer": t.kind = 47; return;
                case "on": t.kind = 48; return;
                case "or": t.kind = 49; return;
                case "and": t.kind = 50; return;
                case "not": t.kind = 51; return;
                case "true": t.kind = 52; return;
                case "false": t.kind = 53; return;
                case "is": t.kind = 54; return;
                case "null": t.kind = 55; return;
                case "escape": t.kind = 56; return;
                case "exists": t.kind = 57; return;
                case "some": t.kind = 58; return;
                case "any": t.kind = 59; return;
                // '~' reaches here because it has no start entry and state 18 accepts codes from
                // '~' upward, so a lone '~' scans as an identifier and gets kind 65, while '~x'
                // stays an identifier.
                case "~": t.kind = 65; return;
                case "year": t.kind = 69; return;
                case "month": t.kind = 70; return;
                case "day": t.kind = 71; return;
                case "hour": t.kind = 72; return;
                case "minute": t.kind = 73; return;
                case "case": t.kind = 74; return;
                case "when": t.kind = 75; return;
                case "then": t.kind = 76; return;
                case "else": t.kind = 77; return;
                case "end": t.kind = 78; return;
                case "int": t.kind = 79; return;
                case "integer": t.kind = 80; return;
                case "smallint": t.kind = 81; return;
                case "real": t.kind = 82; return;
                case "double": t.kind = 83; return;
                case "precision": t.kind = 84; return;
                case "date": t.kind = 85; return;
                case "national": t.kind = 86; return;
                case "char": t.kind = 87; return;
                case "character": t.kind = 88; return;
                case "varying": t.kind = 89; return;
                case "varchar": t.kind = 90; return;
                case "nchar": t.kind = 91; return;
                case "bit": t.kind = 92; return;
                case "float": t.kind = 93; return;
                case "decimal": t.kind = 94; return;
                case "dec": t.kind = 95; return;
                case "numeric": t.kind = 96; return;
                case "time": t.kind = 97; return;
                case "timestamp": t.kind = 98; return;
                case "with": t.kind = 99; return;
                case "zone": t.kind = 100; return;
                case "interval": t.kind = 101; return;
                case "to": t.kind = 102; return;
                case "second": t.kind = 103; return;
                case "cast": t.kind = 104; return;
                case "substring": t.kind = 105; return;
                case "for": t.kind = 106; return;
                case "position": t.kind = 107; return;
                case "char_length": t.kind = 108; return;
                case "character_length": t.kind = 109; return;
                case "octet_length": t.kind = 110; return;
                case "bit_length": t.kind = 111; return;
                case "extract": t.kind = 112; return;
                case "upper": t.kind = 113; return;
                case "lower": t.kind = 114; return;
                case "convert": t.kind = 115; return;
                case "translate": t.kind = 116; return;
                case "trim": t.kind = 117; return;
                case "current_time": t.kind = 118; return;
                case "current_timestamp": t.kind = 119; return;
                case "nullif": t.kind = 120; return;
                case "coalesce": t.kind = 121; return;
                case "current_user": t.kind = 122; return;
                case "session_user": t.kind = 123; return;
                case "system_user": t.kind = 124; return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Hands back the static array itself, not a copy, so every scanner and every caller share
        /// the same instance.
        /// </summary>
        public override string[] GetKeywords()
        {
            return keywords;
        }
        /// <summary>
        /// Each call returns one token and leaves ch on the first character after it, so successive
        /// calls walk the input in order.
        /// </summary>
        public override Token NextToken()
        {
            // Skipping runs only while the current character is marked in the ignore table; with
            // AllowSpaces off, blanks reach the state machine as noSym tokens.
            if (ch != -1 && AllowSpaces)
            {
                while (ch != -1 && ignore[ch])
                    NextCh();
            }
            if (AllowComments)
            {
                if (ch == '/' && Comment0() || ch == '-' && Comment1())
                    return NextToken();
            }

            var buf = new StringBuilder();

            Token t = new Token();
            // Position is taken after skipping, so it points at the token's first character; col
            // is 1-based, e.g. pos 14 with lineStart 10 gives col 5.
            t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line;
            int state;
            // The state comes from the first character alone through the start table; the end of
            // input has no entry and uses the pseudo-state -1.
            if (ch == Helpers.EOF)
                state = -1;
            else
                state = (int)start[ch];

            // The first character is taken into the token and consumed before the switch, so an
            // unrecognised character yields one noSym token and scanning moves past it.
            buf.Append(valCh);
            NextCh();

            // Each state appends the current character and jumps on with goto case while the
            // character fits. The first character that fits no transition is left unread and ends
            // the token, either with a kind or, through case 0, as noSym holding the text read so
            // far. Example: '<=x' goes 67 then 62, giving kind 127 with val '<=' and ch left on
            // 'x'.
            switch (state)
            {
                case -1:
                    {
                        t.kind = Helpers.eofSym; break;
                    } // NextCh already done
                case 0:
                    {
                        t.kind = noSym; break;
                    } // NextCh already done
                // States 1 to 4 read a number that began with '.', such as '.5e-3': 66 sees '5'
                // and enters 1, 'e' leads to 2, '-' to 3 and '3' to 4, giving _Real. Only a
                // lowercase 'e' starts an exponent, and '.5e' with no digit after the 'e' ends in
                // noSym.
                case 1:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 1; }
                    else if (ch == 'e') { buf.Append(valCh); NextCh(); goto case 2; }
                    else { t.kind = _Real; break; }
                case 2:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 4; }
                    else if (ch == '+' || ch == '-') { buf.Append(valCh); NextCh(); goto case 3; }
                    else { goto case 0; }
                case 3:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 4; }
                    else { goto case 0; }
                case 4:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 4; }
                    else { t.kind = _Real; break; }
                // States 5 to 7 are the exponent of a number with no decimal point, entered from
                // 34 or 35: '3e10' reads '3' in 34, 'e' into 5, the digits in 7, and ends as
                // _Real, not _integer.
                case 5:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 7; }
                    else if (ch == '+' || ch == '-') { buf.Append(valCh); NextCh(); goto case 6; }
                    else { goto case 0; }
                case 6:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 7; }
                    else { goto case 0; }
                case 7:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 7; }
                    else { t.kind = _Real; break; }
                // States 8 to 17 read an ODBC escape such as {d '...'}, {t '...'} or {ts '...'}:
                // one blank may follow '{', one may follow the letter code, and an 'n' may come
                // right before the opening quote. Example: {t 'v'} goes 8, 36, 11, 13, 13, 14, 17
                // and ends as _ODBCDateTime with the braces kept in val.
                case 8:
                    if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') { buf.Append(valCh); NextCh(); goto case 9; }
                    else if (ch == 't') { buf.Append(valCh); NextCh(); goto case 36; }
                    else if (ch == 'd') { buf.Append(valCh); NextCh(); goto case 10; }
                    else { goto case 0; }
                case 9:
                    if (ch == 't') { buf.Append(valCh); NextCh(); goto case 36; }
                    else if (ch == 'd') { buf.Append(valCh); NextCh(); goto case 10; }
                    else { goto case 0; }
                case 10:
                    if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') { buf.Append(valCh); NextCh(); goto case 11; }
                    else if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == 'n') { buf.Append(valCh); NextCh(); goto case 12; }
                    else { goto case 0; }
                case 11:
                    if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == 'n') { buf.Append(valCh); NextCh(); goto case 12; }
                    else { goto case 0; }
                case 12:
                    if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 13; }
                    else { goto case 0; }
                case 13:
                    // Any character but a quote, line breaks included, stays inside the quoted
                    // part; input that ends before the closing quote gives noSym.
                    if (ch != '\'' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 14; }
                    else { goto case 0; }
                // After a closing quote, a second quote starts another quoted run (state 16) that
                // returns here, so doubled quotes are kept in val; one blank is allowed before the
                // closing brace.
                case 14:
                    if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') { buf.Append(valCh); NextCh(); goto case 15; }
                    else if (ch == '}') { buf.Append(valCh); NextCh(); goto case 17; }
                    else if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 16; }
                    else { goto case 0; }
                case 15:
                    if (ch == '}') { buf.Append(valCh); NextCh(); goto case 17; }
                    else { goto case 0; }
                case 16:
                    if (ch != '\'' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 16; }
                    else if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 14; }
                    else { goto case 0; }
                case 17:
                    { t.kind = _ODBCDateTime; break; }
                // Unquoted identifiers take letters, digits, '_', '#', '$', '@', code 0 and any
                // code from '~' up, so 'Tbl_1' and 'a$b' scan whole. The token returns at once
                // after CheckLiteral, bypassing the val assignment below.
                case 18:
                    if (ch == 0 || ch == '#' || ch == '$' || ch >= '0' && ch <= '9' || ch >= '@' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') { buf.Append(valCh); NextCh(); goto case 18; }
                    else { t.kind = _NonQuotedIdentifier; t.val = buf.ToString(); CheckLiteral(t); return t; }
                // States 19 to 21 read a bracket-quoted name in which ']]' stands for one bracket:
                // '[a]]b]' goes 19, 20 on the first ']', 21 on the second, back to 20 at the last
                // ']', and ends as _QuotedIdentifier1 with val '[a]]b]'.
                case 19:
                    if (ch != ']' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 19; }
                    else if (ch == ']') { buf.Append(valCh); NextCh(); goto case 20; }
                    else { goto case 0; }
                case 20:
                    if (ch == ']') { buf.Append(valCh); NextCh(); goto case 21; }
                    else { t.kind = _QuotedIdentifier1; break; }
                case 21:
                    if (ch != ']' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 21; }
                    else if (ch == ']') { buf.Append(valCh); NextCh(); goto case 20; }
                    else { goto case 0; }
                // Double-quoted and backquoted names follow the same pattern as brackets, with a
                // doubled delimiter kept inside the name.
                case 22:
                    if (ch != '"' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 22; }
                    else if (ch == '"') { buf.Append(valCh); NextCh(); goto case 23; }
                    else { goto case 0; }
                case 23:
                    if (ch == '"') { buf.Append(valCh); NextCh(); goto case 24; }
                    else { t.kind = _QuotedIdentifier2; break; }
                case 24:
                    if (ch != '"' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 24; }
                    else if (ch == '"') { buf.Append(valCh); NextCh(); goto case 23; }
                    else { goto case 0; }
                case 25:
                    if (ch != '`' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 25; }
                    else if (ch == '`') { buf.Append(valCh); NextCh(); goto case 26; }
                    else { goto case 0; }
                case 26:
                    if (ch == '`') { buf.Append(valCh); NextCh(); goto case 27; }
                    else { t.kind = _QuotedIdentifier3; break; }
                case 27:
                    if (ch != '`' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 27; }
                    else if (ch == '`') { buf.Append(valCh); NextCh(); goto case 26; }
                    else { goto case 0; }
                // A hex literal needs at least one digit after '0x' and takes only 0-9 and
                // lowercase a-f, so '0xff' is _HexLiteral, while '0xFF' ends as noSym '0x'
                // followed by the identifier 'FF'.
                case 28:
                    if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') { buf.Append(valCh); NextCh(); goto case 29; }
                    else { goto case 0; }
                case 29:
                    if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') { buf.Append(valCh); NextCh(); goto case 29; }
                    else { t.kind = _HexLiteral; break; }
                // String literals work like bracket names with the single quote as delimiter:
                // 'it''s' is one _ASCIIStringLiteral whose val keeps the outer quotes and the
                // doubled one.
                case 30:
                    if (ch != '\'' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 30; }
                    else if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 31; }
                    else { goto case 0; }
                case 31:
                    if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 32; }
                    else { t.kind = _ASCIIStringLiteral; break; }
                case 32:
                    if (ch != '\'' && ch != Helpers.EOF) { buf.Append(valCh); NextCh(); goto case 32; }
                    else if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 31; }
                    else { goto case 0; }
                case 33:
                    { t.kind = _COMMA; break; }
                // Integer digits: a '.' moves to the fraction states and a lowercase 'e' to the
                // exponent; otherwise the token is _integer, e.g. '42' ends at the next non-digit.
                case 34:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 34; }
                    else if (ch == '.') { buf.Append(valCh); NextCh(); goto case 37; }
                    else if (ch == 'e') { buf.Append(valCh); NextCh(); goto case 5; }
                    else { t.kind = _integer; break; }
                // Same as 34, except that an 'x' right after the leading '0' starts a hex literal;
                // '07' continues through 34 as _integer.
                case 35:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 34; }
                    else if (ch == '.') { buf.Append(valCh); NextCh(); goto case 37; }
                    else if (ch == 'e') { buf.Append(valCh); NextCh(); goto case 5; }
                    else if (ch == 'x') { buf.Append(valCh); NextCh(); goto case 28; }
                    else { t.kind = _integer; break; }
                // State 36 follows 't': an 's' makes it 'ts' and carries on as after 'd'.
                case 36:
                    if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') { buf.Append(valCh); NextCh(); goto case 11; }
                    else if (ch == 's') { buf.Append(valCh); NextCh(); goto case 10; }
                    else if (ch == '\'') { buf.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == 'n') { buf.Append(valCh); NextCh(); goto case 12; }
                    else { goto case 0; }
                // States 37 to 44 follow a decimal point after integer digits: '12.' alone is
                // already _Real, 39/41/42 read an exponent straight after the point, and 40/43/44
                // one after fraction digits. Example: '1.5e-3' goes 34, 37, 38, 40, 44, 43 and
                // ends as _Real.
                case 37:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 38; }
                    else if (ch == 'e') { buf.Append(valCh); NextCh(); goto case 39; }
                    else { t.kind = _Real; break; }
                case 38:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 38; }
                    else if (ch == 'e') { buf.Append(valCh); NextCh(); goto case 40; }
                    else { t.kind = _Real; break; }
                case 39:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 41; }
                    else if (ch == '+' || ch == '-') { buf.Append(valCh); NextCh(); goto case 42; }
                    else { goto case 0; }
                case 40:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 43; }
                    else if (ch == '+' || ch == '-') { buf.Append(valCh); NextCh(); goto case 44; }
                    else { goto case 0; }
                case 41:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 41; }
                    else { t.kind = _Real; break; }
                case 42:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 41; }
                    else { goto case 0; }
                case 43:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 43; }
                    else { t.kind = _Real; break; }
                case 44:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 43; }
                    else { goto case 0; }
                // Single-character punctuation ends at once: ';' is 20, '(' 29, ')' 30, '*' 36,
                // '=' 37, '+' 60, '-' 61.
                case 45:
                    { t.kind = 20; break; }
                case 46:
                    { t.kind = 29; break; }
                case 47:
                    { t.kind = 30; break; }
                case 48:
                    { t.kind = 36; break; }
                case 49:
                    { t.kind = 37; break; }
                // Reached only from state 66, so '.*' (as in 't.*') becomes one token of kind 38,
                // while a lone '*' is kind 36.
                case 50:
                    { t.kind = 38; break; }
                case 51:
                    { t.kind = 60; break; }
                case 52:
                    { t.kind = 61; break; }
                case 53:
                    if (ch == '|') { buf.Append(valCh); NextCh(); goto case 54; }
                    else { goto case 0; }
                case 54:
                    { t.kind = 62; break; }
                // '/' that starts no comment is 63, '%' 64, '?' 66, ':' 67 and '@' 68.
                case 55:
                    { t.kind = 63; break; }
                case 56:
                    { t.kind = 64; break; }
                case 57:
                    { t.kind = 66; break; }
                case 58:
                    { t.kind = 67; break; }
                case 59:
                    { t.kind = 68; break; }
                // States 60 to 65 close two-character operators: '<>' 125, '!=' 126, '<=' 127,
                // '!>' 128, '>=' 130 and '!<' 131.
                case 60:
                    { t.kind = 125; break; }
                case 61:
                    { t.kind = 126; break; }
                case 62:
                    { t.kind = 127; break; }
                case 63:
                    { t.kind = 128; break; }
                case 64:
                    { t.kind = 130; break; }
                case 65:
                    { t.kind = 131; break; }
                // A '.' followed by a digit is a number such as '.5', not a member access; '.*'
                // continues in state 50; otherwise the token is _DOT.
                case 66:
                    if (ch >= '0' && ch <= '9') { buf.Append(valCh); NextCh(); goto case 1; }
                    else if (ch == '*') { buf.Append(valCh); NextCh(); goto case 50; }
                    else { t.kind = _DOT; break; }
                // '<' looks ahead for '<>' or '<=' and is kind 129 alone; '>' in state 69 likewise
                // becomes 130 with '=' or 132 alone.
                case 67:
                    if (ch == '>') { buf.Append(valCh); NextCh(); goto case 60; }
                    else if (ch == '=') { buf.Append(valCh); NextCh(); goto case 62; }
                    else { t.kind = 129; break; }
                // '!' is never a token by itself: with no '=', '>' or '<' after it, the result is
                // noSym '!'.
                case 68:
                    if (ch == '=') { buf.Append(valCh); NextCh(); goto case 61; }
                    else if (ch == '>') { buf.Append(valCh); NextCh(); goto case 63; }
                    else if (ch == '<') { buf.Append(valCh); NextCh(); goto case 65; }
                    else { goto case 0; }
                case 69:
                    if (ch == '=') { buf.Append(valCh); NextCh(); goto case 64; }
                    else { t.kind = 132; break; }

            }
            // Every state but the identifier one ends here, so val holds all characters read,
            // including quotes, braces and a noSym's partial text.
            t.val = buf.ToString();
            return t;
        }

        protected bool Comment0()
        {
            int level = 1;
            // Saved so the one-character look-ahead can be undone when no comment starts here.
            var pos0 = pos;
            int line0 = line;
            int lineStart0 = lineStart;
            int fPos = fBuffer.Pos;
            int oldCh = ch;
            char oldValCh = valCh;
            NextCh();
            if ((ch == '*'))
            {
                NextCh();
                for (; ; )
                {
                    if (((ch == '*')))
                    {
                        NextCh();
                        if ((ch == '/'))
                        {
                            level--;
                            if (level == 0)
                            {
                                // oldEols records how many lines the comment spanned, as the
                                // difference between the line count now and at the start.
                                oldEols = line - line0;
                                NextCh();
                                return true;
                            }
                            NextCh();
                        }
                    }
                    else
                    {
                        if (ch == Helpers.EOF)
                        {
                            return false;
                        }
                        NextCh();
                    }
                }
            }
            else
            {
                // If the peeked character was a line break, the line counter and line start it
                // advanced are set back along with the position, buffer offset and current
                // character.
                if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
                pos = pos0;
                fBuffer.Pos = fPos;
                ch = oldCh;
                valCh = oldValCh;
                return false;
            }
        }

        /// <summary>
        /// Reads a '--' comment to the end of its line in the same way, restoring the scanner when
        /// the second '-' is missing, so a lone '-' remains the minus operator.
        /// </summary>
        protected bool Comment1()
        {
            int level = 1;
            var pos0 = pos;
            int line0 = line;
            int lineStart0 = lineStart;
            int fPos = fBuffer.Pos;
            int oldCh = ch;
            char oldValCh = valCh;
            NextCh();
            if ((ch == '-'))
            {
                NextCh();
                for (; ; )
                {
                    // A carriage return (code 13) or a line feed (code 10) ends the comment; it is
                    // consumed, and a line feed following a carriage return is left to the space
                    // skipping in NextToken, which ignores codes 1 to 32.
                    if (((ch == 13 || ch == 10)))
                    {
                        level--;
                        if (level == 0) { oldEols = line - line0; NextCh(); return true; }
                        NextCh();
                    }
                    else
                    {
                        if (ch == Helpers.EOF)
                        {
                            return false;
                        }
                        NextCh();
                    }
                }
            }
            else
            {
                if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
                pos = pos0;
                fBuffer.Pos = fPos;
                ch = oldCh;
                valCh = oldValCh;
                return false;
            }
        }
    }
}
