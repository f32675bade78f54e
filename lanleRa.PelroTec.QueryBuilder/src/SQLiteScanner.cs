/*
 * Turns SQL text into tokens with a table-driven state machine built on BaseScanner. InitInternal
 * fills two tables indexed by character code: ignore marks the characters NextToken skips between
 * tokens, and start gives the first state for each character. NextToken skips ignored characters
 * and comments, then moves through the states in its switch one NextCh at a time, collecting text
 * in a StringBuilder until no transition applies, and that state decides the kind. Identifiers
 * then go through CheckLiteral, which gives keywords their own kinds regardless of case. Comment0
 * and Comment1 read ahead and rewind the reader when the text is not a comment.
 */
using System.Text;
namespace lanleRa.PelroTec.QueryBuilder{
	/// <summary>
	/// Scanner for the SQLite dialect of the query builder: the character tables, the keyword map
	/// and the state switch all live here, and reading, position tracking and the token type come
	/// from BaseScanner.
	/// </summary>
	internal class SQLiteScanner: BaseScanner{
		public const int charSetSize = 65536;
/// <summary>
/// maxT and noSym share 144, the kind NextToken gives to text that matches no token, such as a lone
/// '#' or an unterminated string.
/// </summary>
public const int maxT = 144;
public const int noSym = 144;

/// <summary>
/// Named kinds cover only 0 to 17; every other kind appears as a bare number in CheckLiteral and
/// NextToken, so renumbering one means finding each literal use.
/// </summary>
public const int _EOF = 0;
public const int _integer = 1;
public const int _Real = 2;
public const int _ODBCDateTime = 3;
public const int _NonQuotedIdentifier = 4;
public const int _QuotedIdentifier = 5;
public const int _HexLiteral = 6;
public const int _ASCIIStringLiteral = 7;
public const int _Variable = 8;
public const int _Great = 9;
public const int _Less = 10;
public const int _LessEqual = 11;
public const int _GreatEqual = 12;
public const int _AVG = 13;
public const int _MIN = 14;
public const int _MAX = 15;
public const int _SUM = 16;
public const int _COUNT = 17;
		/// <summary>
		/// Fills the character tables that NextToken reads, where the index is the character code
		/// and not a token kind.
		/// </summary>
		public override void InitInternal(){
			// Characters 1 to 32 (control characters and space) are skipped between tokens when
			// AllowSpaces is set.
			ignore[1] =  true;
			ignore[2] =  true;
			ignore[3] =  true;
			ignore[4] =  true;
			ignore[5] =  true;
			ignore[6] =  true;
			ignore[7] =  true;
			ignore[8] =  true;
			ignore[9] =  true;
			// _Less through _COUNT are used only for their numbers 10 to 17 here, so together with
			// the literal indices every code from 1 to 32 is covered.
			ignore[_Less] =  true;
			ignore[_LessEqual] =  true;
			ignore[_GreatEqual] =  true;
			ignore[_AVG] =  true;
			ignore[_MIN] =  true;
			ignore[_MAX] =  true;
			ignore[_SUM] =  true;
			ignore[_COUNT] =  true;
			ignore[18] =  true;
			ignore[19] =  true;
			ignore[20] =  true;
			ignore[21] =  true;
			ignore[22] =  true;
			ignore[23] =  true;
			ignore[24] =  true;
			ignore[25] =  true;
			ignore[26] =  true;
			ignore[27] =  true;
			ignore[28] =  true;
			ignore[29] =  true;
			ignore[30] =  true;
			ignore[31] =  true;
			ignore[32] =  true;

			// State 18 is the identifier loop, so characters with no entry below, such as letters,
			// '$', '_' and codes from '~' up, are meant to start an identifier.
			start.DefaultState = 18;
			// A start state of 0 makes NextToken return a one-character noSym token; with
			// AllowSpaces off, each whitespace character comes back this way.
			start[1] = 0;
			start[2] = 0;
			start[3] = 0;
			start[4] = 0;
			start[5] = 0;
			start[6] = 0;
			start[7] = 0;
			start[8] = 0;
			start[9] = 0;
			start[_Less] = 0;
			start[_LessEqual] = 0;
			start[_GreatEqual] = 0;
			start[_AVG] = 0;
			start[_MIN] = 0;
			start[_MAX] = 0;
			start[_SUM] = 0;
			start[_COUNT] = 0;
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
			// Punctuation mostly maps to a state that either emits a fixed kind at once (for
			// example ';' to state 44, kind 18) or looks one character ahead for a two-character
			// operator such as "<=" or "!=".
			start[33] = 66;
			start[34] = 22;
			start[35] = 0;
			start[37] = 57;
			start[38] = 50;
			start[39] = 27;
			start[40] = 48;
			start[41] = 49;
			start[42] = 46;
			start[43] = 54;
			start[44] = 45;
			start[45] = 55;
			start[46] = 63;
			start[47] = 56;
			// '0' gets its own state 34 rather than 33 because only a leading zero may be followed
			// by 'x' to begin a hex literal.
			start[48] = 34;
			start[49] = 33;
			start[50] = 33;
			start[51] = 33;
			start[52] = 33;
			start[53] = 33;
			start[54] = 33;
			start[55] = 33;
			start[56] = 33;
			start[57] = 33;
			start[58] = 59;
			start[59] = 44;
			start[60] = 65;
			start[61] = 67;
			start[62] = 64;
			start[63] = 58;
			start[64] = 30;
			// '[' opens a bracket-quoted identifier, '"' (state 22) a double-quoted one and '\''
			// (state 27) a string literal.
			start[91] = 19;
			start[92] = 0;
			start[93] = 0;
			start[94] = 0;
			start[96] = 0;
			// '{' opens an ODBC date/time escape such as {d 'x'}, {t 'x'} or {ts 'x'}.
			start[123] = 8;
			start[124] = 51;
			start[125] = 0;
		}
		/// <summary>
		/// Called only for tokens scanned as non-quoted identifiers; the text is lowercased with
		/// ToLowerInvariant, so "SELECT" and "select" both become kind 33, and words not listed
		/// keep _NonQuotedIdentifier.
		/// </summary>
		public override void CheckLiteral(Token t) {
			switch (t.val.ToLowerInvariant()) {
			default: break; //no action
			case "avg": t.kind = _AVG;  break;
			case "min": t.kind = _MIN;  break;
			case "max": t.kind = _MAX;  break;
			case "sum": t.kind = _SUM;  break;
			case "count": t.kind = _COUNT;  break;
			case "order": t.kind = 19;  break;
			case "by": t.kind = 20;  break;
			case "collate": t.kind = 22;  break;
			case "asc": t.kind = 23;  break;
			case "desc": t.kind = 24;  break;
			case "limit": t.kind = 25;  break;
			case "offset": t.kind = 26;  break;
			case "union": t.kind = 27;  break;
			case "all": t.kind = 28;  break;
			case "except": t.kind = 29;  break;
			case "intersect": t.kind = 30;  break;
			case "where": t.kind = 31;  break;
			case "having": t.kind = 32;  break;
			case "select": t.kind = 33;  break;
			case "distinct": t.kind = 34;  break;
			case "group": t.kind = 35;  break;
			case "as": t.kind = 38;  break;
			case "from": t.kind = 39;  break;
			case "cross": t.kind = 42;  break;
			case "join": t.kind = 43;  break;
			case "inner": t.kind = 44;  break;
			case "left": t.kind = 45;  break;
			case "right": t.kind = 46;  break;
			case "full": t.kind = 47;  break;
			case "outer": t.kind = 48;  break;
			case "on": t.kind = 49;  break;
			case "or": t.kind = 50;  break;
			case "and": t.kind = 51;  break;
			case "not": t.kind = 52;  break;
			case "is": t.kind = 53;  break;
			case "null": t.kind = 54;  break;
			case "like": t.kind = 55;  break;
			case "glob": t.kind = 56;  break;
			case "regexp": t.kind = 57;  break;
			case "escape": t.kind = 58;  break;
			case "between": t.kind = 59;  break;
			case "in": t.kind = 60;  break;
			case "notnull": t.kind = 61;  break;
			case "isnull": t.kind = 62;  break;
			// "~" and "$" get here because '$' and characters from '~' upward are identifier
			// characters in state 18, so only a token made of that single character alone matches.
			case "~": t.kind = 72;  break;
			case "exists": t.kind = 73;  break;
			case "$": t.kind = 76;  break;
			case "case": t.kind = 77;  break;
			case "when": t.kind = 78;  break;
			case "then": t.kind = 79;  break;
			case "else": t.kind = 80;  break;
			case "end": t.kind = 81;  break;
			case "bigint": t.kind = 82;  break;
			case "int8": t.kind = 83;  break;
			case "bigserial": t.kind = 84;  break;
			case "serial8": t.kind = 85;  break;
			case "int": t.kind = 86;  break;
			case "int4": t.kind = 87;  break;
			case "integer": t.kind = 88;  break;
			case "bool": t.kind = 89;  break;
			case "boolean": t.kind = 90;  break;
			case "box": t.kind = 91;  break;
			case "bytea": t.kind = 92;  break;
			case "cidr": t.kind = 93;  break;
			case "circle": t.kind = 94;  break;
			case "date": t.kind = 95;  break;
			case "double": t.kind = 96;  break;
			case "precision": t.kind = 97;  break;
			case "float8": t.kind = 98;  break;
			case "inet": t.kind = 99;  break;
			case "line": t.kind = 100;  break;
			case "lseg": t.kind = 101;  break;
			case "macaddr": t.kind = 102;  break;
			case "money": t.kind = 103;  break;
			case "path": t.kind = 104;  break;
			case "point": t.kind = 105;  break;
			case "polygon": t.kind = 106;  break;
			case "real": t.kind = 107;  break;
			case "float4": t.kind = 108;  break;
			case "smallint": t.kind = 109;  break;
			case "int2": t.kind = 110;  break;
			case "serial": t.kind = 111;  break;
			case "serial4": t.kind = 112;  break;
			case "text": t.kind = 113;  break;
			case "time": t.kind = 114;  break;
			case "timetz": t.kind = 115;  break;
			case "timestamp": t.kind = 116;  break;
			case "timestamptz": t.kind = 117;  break;
			case "bit": t.kind = 118;  break;
			case "varying": t.kind = 119;  break;
			case "varbit": t.kind = 120;  break;
			case "char": t.kind = 121;  break;
			case "character": t.kind = 122;  break;
			case "varchar": t.kind = 123;  break;
			case "interval": t.kind = 124;  break;
			case "float": t.kind = 125;  break;
			case "nchar": t.kind = 126;  break;
			case "nvarchar": t.kind = 127;  break;
			case "binary": t.kind = 128;  break;
			case "varbinary": t.kind = 129;  break;
			case "decimal": t.kind = 130;  break;
			case "numeric": t.kind = 131;  break;
			case "without": t.kind = 132;  break;
			case "with": t.kind = 133;  break;
			case "zone": t.kind = 134;  break;
			case "cast": t.kind = 135;  break;
			case "rowid": t.kind = 137;  break;
			case "oid": t.kind = 138;  break;
			case "_rowid_": t.kind = 139;  break;
			}
		}

		public override Token NextToken(){
			// Skipping stops at end of input (-1) as well, since ignore is not indexed with -1.
			if (ch != -1 && AllowSpaces){
				while ((ch != -1 && ignore[ch])) NextCh();
			}


			if (AllowComments){
				// Comment0 and Comment1 rewind when the text is not a comment, so '/' and '-' then
				// scan as operators; a found comment starts a new recursive call, one level deeper
				// for each comment in a row.
				if (ch == '/' && Comment0() ||ch == '-' && Comment1()) return NextToken();
			}

			StringBuilder str = new StringBuilder();
			Token t = new Token();
			// The column is 1-based: with lineStart 10 and pos 14 the token starts in column 5.
			t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line;
			int state;
			if (ch == -1) {
				state =  - 1;
			}else {
				state = (int)start[ch];
			}
			// The first character is consumed before the switch, so every state handles only what
			// follows it; at end of input valCh is appended but never stored, because t.val is set
			// only after the switch.
			str.Append(valCh);
			NextCh();

			if (state == -1) {
				t.kind = _EOF;
			}else if (state == 0){
				t.kind = noSym;
			}else{
				switch (state) {
					// States 1 to 4 finish a number begun with '.' such as ".5" or ".5e-3"; only a
					// lowercase 'e' starts an exponent.
					case 1: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 1;}
						else if (ch == 'e') {str.Append(valCh); NextCh(); goto case 2;}
						else {t.kind = 2; break;}
					// After 'e' a digit or sign is required; "1e" or "1e+" end as noSym with all
					// of their text consumed.
					case 2: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 4;}
						else if (ch == '+' || ch == '-') {str.Append(valCh); NextCh(); goto case 3;}
						else {t.kind = noSym; break;}
					case 3: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 4;}
						else {t.kind = noSym; break;}
					case 4: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 4;}
						else {t.kind = 2; break;}
					// States 5 to 7 are the exponent of a number with no '.', so "12e5" and
					// "12e+5" come back as _Real (kind 2), not _integer.
					case 5: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 7;}
						else if (ch == '+' || ch == '-') {str.Append(valCh); NextCh(); goto case 6;}
						else {t.kind = noSym; break;}
					case 6: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 7;}
						else {t.kind = noSym; break;}
					case 7: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 7;}
						else {t.kind = 2; break;}
					// The ODBC states allow at most one whitespace character at each spot: state 9
					// accepts only 't' or 'd', so "{  d" ends as noSym.
					case 8: 
						if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') {str.Append(valCh); NextCh(); goto case 9;}
						else if (ch == 't') {str.Append(valCh); NextCh(); goto case 35;}
						else if (ch == 'd') {str.Append(valCh); NextCh(); goto case 10;}
						else {t.kind = noSym; break;}
					case 9: 
						if (ch == 't') {str.Append(valCh); NextCh(); goto case 35;}
						else if (ch == 'd') {str.Append(valCh); NextCh(); goto case 10;}
						else {t.kind = noSym; break;}
					case 10: 
						if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') {str.Append(valCh); NextCh(); goto case 11;}
						else if (ch == '\'') {str.Append(valCh); NextCh(); goto case 13;}
						else if (ch == 'n') {str.Append(valCh); NextCh(); goto case 12;}
						else {t.kind = noSym; break;}
					case 11: 
						if (ch == '\'') {str.Append(valCh); NextCh(); goto case 13;}
						else if (ch == 'n') {str.Append(valCh); NextCh(); goto case 12;}
						else {t.kind = noSym; break;}
					case 12: 
						if (ch == '\'') {str.Append(valCh); NextCh(); goto case 13;}
						else {t.kind = noSym; break;}
					// Quoted body of the escape; a quote moves to 14, and an end of input inside
					// the body gives noSym.
					case 13: 
						if (ch != '\'' && ch != -1) {str.Append(valCh); NextCh(); goto case 13;}
						else if (ch == '\'') {str.Append(valCh); NextCh(); goto case 14;}
						else {t.kind = noSym; break;}
					// After a closing quote, a second quote continues the body (state 16 reads
					// until the next quote), so '' within the body stays part of one token.
					case 14: 
						if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') {str.Append(valCh); NextCh(); goto case 15;}
						else if (ch == '}') {str.Append(valCh); NextCh(); goto case 17;}
						else if (ch == '\'') {str.Append(valCh); NextCh(); goto case 16;}
						else {t.kind = noSym; break;}
					case 15: 
						if (ch == '}') {str.Append(valCh); NextCh(); goto case 17;}
						else {t.kind = noSym; break;}
					case 16: 
						if (ch != '\'' && ch != -1) {str.Append(valCh); NextCh(); goto case 16;}
						else if (ch == '\'') {str.Append(valCh); NextCh(); goto case 14;}
						else {t.kind = noSym; break;}
					case 17: 
						{t.kind = _ODBCDateTime; break;}
					case 18: 
						// Identifier characters include code 0 and every code from '~' up; this is
						// the one state that sets t.val itself and returns directly, so
						// CheckLiteral may replace the kind.
						if (ch == 0 || ch == '$'|| ch >= '0' && ch <= '9'|| ch >= 'A' && ch <= 'Z' || ch == '_'|| ch >= 'a' && ch <= 'z' || ch >= '~') {str.Append(valCh); NextCh(); goto case 18;}
						else {t.kind = _NonQuotedIdentifier; t.val = str.ToString(); CheckLiteral(t); return t;}
					// Reads everything up to ']', and state 20 joins a following '[' part, so
					// "[a][b]" comes back as one _QuotedIdentifier.
					case 19: 
						if (ch == ']') {str.Append(valCh); NextCh(); goto case 20;}
						else if (ch != -1) {str.Append(valCh); NextCh(); goto case 19;}
						else {t.kind = noSym; break;}
					case 20: 
						if (ch == '[') {str.Append(valCh); NextCh(); goto case 21;}
						else {t.kind = _QuotedIdentifier; break;}
					case 21: 
						if (ch == ']') {str.Append(valCh); NextCh(); goto case 20;}
						else if (ch != -1) {str.Append(valCh); NextCh(); goto case 21;}
						else {t.kind = noSym; break;}
					// A doubled "" moves through states 23 and 24 and is kept in the text, so
					// "a""b" is one _QuotedIdentifier with its quotes included.
					case 22: 
						if (ch == '"') {str.Append(valCh); NextCh(); goto case 23;}
						else if (ch != -1) {str.Append(valCh); NextCh(); goto case 22;}
						else {t.kind = noSym; break;}
					case 23: 
						if (ch == '"') {str.Append(valCh); NextCh(); goto case 24;}
						else {t.kind = _QuotedIdentifier; break;}
					case 24: 
						if (ch != '"' && ch != -1) {str.Append(valCh); NextCh(); goto case 24;}
						else if (ch == '"') {str.Append(valCh); NextCh(); goto case 23;}
						else {t.kind = noSym; break;}
					// Hex digits must be '0'-'9' or lowercase 'a'-'f'; "0x" with no digit is
					// noSym, and "0xFF" scans as "0" then an identifier, because a capital 'X' or
					// 'F' is not matched.
					case 25: 
						if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {str.Append(valCh); NextCh(); goto case 26;}
						else {t.kind = noSym; break;}
					case 26: 
						if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {str.Append(valCh); NextCh(); goto case 26;}
						else {t.kind = _HexLiteral; break;}
					// Same doubled-quote rule as states 22 to 24, applied to '\''; the token value
					// keeps its surrounding quotes.
					case 27: 
						if (ch != '\'' && ch != -1) {str.Append(valCh); NextCh(); goto case 27;}
						else if (ch == '\'') {str.Append(valCh); NextCh(); goto case 28;}
						else {t.kind = noSym; break;}
					case 28: 
						if (ch == '\'') {str.Append(valCh); NextCh(); goto case 29;}
						else {t.kind = _ASCIIStringLiteral; break;}
					case 29: 
						if (ch != '\'' && ch != -1) {str.Append(valCh); NextCh(); goto case 29;}
						else if (ch == '\'') {str.Append(valCh); NextCh(); goto case 28;}
						else {t.kind = noSym; break;}
					// '@' followed by identifier characters; a bare "@" is also a _Variable.
					case 30: 
						if (ch == 0 || ch == '$'|| ch >= '0' && ch <= '9'|| ch >= 'A' && ch <= 'Z' || ch == '_'|| ch >= 'a' && ch <= 'z' || ch >= '~') {str.Append(valCh); NextCh(); goto case 30;}
						else {t.kind = _Variable; break;}
					case 31: 
						{t.kind = _LessEqual; break;}
					case 32: 
						{t.kind = _GreatEqual; break;}
					// Integer digits; '.' goes to the fraction states and 'e' to the exponent
					// states, so "12." is already a _Real with an empty fraction.
					case 33: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 33;}
						else if (ch == '.') {str.Append(valCh); NextCh(); goto case 36;}
						else if (ch == 'e') {str.Append(valCh); NextCh(); goto case 5;}
						else {t.kind = _integer; break;}
					// Same as 33 with the extra 'x' branch that only a leading '0' can take.
					case 34: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 33;}
						else if (ch == '.') {str.Append(valCh); NextCh(); goto case 36;}
						else if (ch == 'e') {str.Append(valCh); NextCh(); goto case 5;}
						else if (ch == 'x') {str.Append(valCh); NextCh(); goto case 25;}
						else {t.kind = _integer; break;}
					case 35: 
						if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ') {str.Append(valCh); NextCh(); goto case 11;}
						else if (ch == 's') {str.Append(valCh); NextCh(); goto case 10;}
						else if (ch == '\'') {str.Append(valCh); NextCh(); goto case 13;}
						else if (ch == 'n') {str.Append(valCh); NextCh(); goto case 12;}
						else {t.kind = noSym; break;}
					// States 36 to 43 read the fraction and its exponent; 38/39 demand a digit or
					// sign after 'e', and 41/43 a digit after the sign.
					case 36: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 37;}
						else if (ch == 'e') {str.Append(valCh); NextCh(); goto case 38;}
						else {t.kind = _Real; break;}
					case 37: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 37;}
						else if (ch == 'e') {str.Append(valCh); NextCh(); goto case 39;}
						else {t.kind = _Real; break;}
					case 38: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 40;}
						else if (ch == '+' || ch == '-') {str.Append(valCh); NextCh(); goto case 41;}
						else {t.kind = noSym; break;}
					case 39: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 42;}
						else if (ch == '+' || ch == '-') {str.Append(valCh); NextCh(); goto case 43;}
						else {t.kind = noSym; break;}
					case 40: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 40;}
						else {t.kind = _Real; break;}
					case 41: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 40;}
						else {t.kind = noSym; break;}
					case 42: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 42;}
						else {t.kind = _Real; break;}
					case 43: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 42;}
						else {t.kind = noSym; break;}
					// States 44 to 62 are accepting states that emit a fixed kind with no
					// look-ahead.
					case 44: 
						{t.kind = 18; break;}
					case 45: 
						{t.kind = 21; break;}
					case 46: 
						{t.kind = 36; break;}
					case 47: 
						{t.kind = 37; break;}
					case 48: 
						{t.kind = 40; break;}
					case 49: 
						{t.kind = 41; break;}
					case 50: 
						{t.kind = 63; break;}
					case 51: 
						{t.kind = 64; break;}
					case 52: 
						{t.kind = 65; break;}
					case 53: 
						{t.kind = 66; break;}
					case 54: 
						{t.kind = 67; break;}
					case 55: 
						{t.kind = 68; break;}
					case 56: 
						{t.kind = 69; break;}
					case 57: 
						{t.kind = 70; break;}
					case 58: 
						{t.kind = 74; break;}
					case 59: 
						{t.kind = 75; break;}
					case 60: 
						{t.kind = 141; break;}
					case 61: 
						{t.kind = 142; break;}
					case 62: 
						{t.kind = 143; break;}
					// A '.' followed by a digit starts a number, ".*" is kind 37, and any other
					// '.' is kind 136.
					case 63: 
						if (ch >= '0' && ch <= '9') {str.Append(valCh); NextCh(); goto case 1;}
						else if (ch == '*') {str.Append(valCh); NextCh(); goto case 47;}
						else {t.kind = 136; break;}
					// '>' looks ahead one character: ">=" is _GreatEqual, ">>" is kind 66,
					// anything else leaves a plain _Great.
					case 64: 
						if (ch == '=') {str.Append(valCh); NextCh(); goto case 32;}
						else if (ch == '>') {str.Append(valCh); NextCh(); goto case 53;}
						else {t.kind = _Great; break;}
					// '<' gives "<=" (_LessEqual), "<<" (kind 65), "<>" (kind 142) or a plain
					// _Less.
					case 65: 
						if (ch == '=') {str.Append(valCh); NextCh(); goto case 31;}
						else if (ch == '<') {str.Append(valCh); NextCh(); goto case 52;}
						else if (ch == '>') {str.Append(valCh); NextCh(); goto case 61;}
						else {t.kind = _Less; break;}
					// "!=" is kind 143; a lone '!' is kind 71.
					case 66: 
						if (ch == '=') {str.Append(valCh); NextCh(); goto case 62;}
						else {t.kind = 71; break;}
					// "==" is kind 141; a single '=' is kind 140.
					case 67: 
						if (ch == '=') {str.Append(valCh); NextCh(); goto case 60;}
						else {t.kind = 140; break;}
				}
				// Only tokens that went through the switch get a value here; noSym and EOF tokens
				// leave t.val as Token set it.
				t.val = str.ToString();
			}
			return t;
		}
		 
		protected bool Comment0() {
			int level = 1;
			int line0 = line;
			int lineStart0 = lineStart;
			int pos0 = pos;
			// The reader position and current character are saved so that a lone '/' can be given
			// back to NextToken unread.
			int recent0 = fBuffer.Pos;
			int chSav = ch;
			char valChSav = valCh;
			NextCh();
			if (ch == '*') {
				NextCh();
				for(;;) {
					if (ch == '*') {
						NextCh();
						if (ch == '/') {
							level--;
							// oldEols records how many lines the comment spanned, and the extra
							// NextCh steps past the closing '/'.
							if (level == 0) { oldEols = line - line0; NextCh(); return true; }
							NextCh();
						}
					} else if (ch == -1) return false;
					else NextCh();
				}
			} else {
				// Winding line and lineStart back when the peeked character is '\r' keeps that
				// line from being counted twice when the character is read again.
				if(ch == '\r'){ line--; lineStart = lineStart0; }
				pos = pos0; fBuffer.Pos = recent0; ch = chSav;  valCh = valChSav;
				return false;
			}
		}

		/// <summary>
		/// Line comment. It ends at '\r' or '\n', and that character is consumed. A file that ends inside a
		/// line comment returns false at end of input.
		/// </summary>
		protected bool Comment1() {
			// Works like Comment0 with "--" as the opener and a line end as the closer; only '\r'
			// or '\n' decrements level.
			int level = 1;
			int line0 = line;
			int lineStart0 = lineStart;
			int pos0 = pos;
			int recent0 = fBuffer.Pos;
			int chSav = ch;
			char valChSav = valCh;
			NextCh();
			if (ch == '-') {
				NextCh();
				for(;;) {
					// With "\r\n" only the '\r' is consumed here; the '\n' is skipped as
					// whitespace in the recursive NextToken when AllowSpaces is set.
					if (ch == 	'\r' || ch == '\n') {
						level--;
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					} else if (ch == -1) return false;
					else NextCh();
				}
			} else {
				// Same rewind as in Comment0, so a single '-' is scanned as the minus operator
				// (kind 68).
				if(ch == '\r'){ line--; lineStart = lineStart0; }
				pos = pos0; fBuffer.Pos = recent0; ch = chSav;  valCh = valChSav;
				return false;
			}
		}
	} // end Scanner
}
