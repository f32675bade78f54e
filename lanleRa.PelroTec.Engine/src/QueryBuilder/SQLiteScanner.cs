using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder {



/// <summary>
/// Kinds 0 to 143 are token kinds, and noSym (144) marks text that fits no rule; kinds without a
/// named constant below are set by number in CheckLiteral and NextToken.
/// </summary>
internal partial class SQLiteScanner : BaseScanner {
	/// <summary>
	/// Matches the 65535 upper bound used in the "any character except" ranges of the state
	/// machine.
	/// </summary>
	public const int charSetSize = 65536;
	public const int maxT = 144;
	public const int noSym = 144;

	/// <summary>
	/// Several of these constants are also used below as plain numbers, as table indices and as
	/// state numbers, where they only stand for their value.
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
	public const int _LIKE = 18;
	public const int _BETWEEN = 19;
	public const int _IN = 20;

	public override void InitInternal() {
		// Marks character codes 1 through 32 as skippable when AllowSpaces is on; the named
		// constants used as indices here simply stand for numbers in that range. Code 0 is not
		// skipped.
		ignore[1] = true; ignore[2] = true; ignore[3] = true; ignore[4] = true;
		ignore[5] = true; ignore[6] = true; ignore[7] = true; ignore[8] = true; ignore[9] = true;
		ignore[_Less] = true; ignore[_LessEqual] = true; ignore[_GreatEqual] = true;
		ignore[_AVG] = true; ignore[_MIN] = true; ignore[_MAX] = true; ignore[_SUM] = true;
		ignore[_COUNT] = true; ignore[_LIKE] = true; ignore[_BETWEEN] = true; ignore[_IN] = true;
		ignore[21] = true; ignore[22] = true; ignore[23] = true; ignore[24] = true;
		ignore[25] = true; ignore[26] = true; ignore[27] = true; ignore[28] = true;
		ignore[29] = true; ignore[30] = true; ignore[31] = true; ignore[32] = true;
		// The value 18 sends every character not listed below to state 18, the unquoted-identifier
		// loop, so letters, '_', '$', '~' and all non-ASCII characters begin identifiers.
		start.DefaultState = _LIKE;
		// Entries of 0 make the character a one-character noSym token; with AllowSpaces off,
		// whitespace therefore comes back as a noSym token for each character.
		start[1] = (int) (0);
		start[2] = (int) (0);
		start[3] = (int) (0);
		start[4] = (int) (0);
		start[5] = (int) (0);
		start[6] = (int) (0);
		start[7] = (int) (0);
		start[8] = (int) (0);
		start[9] = (int) (0);
		start[_Less] = (int) (0);
		start[_LessEqual] = (int) (0);
		start[_GreatEqual] = (int) (0);
		start[_AVG] = (int) (0);
		start[_MIN] = (int) (0);
		start[_MAX] = (int) (0);
		start[_SUM] = (int) (0);
		start[_COUNT] = (int) (0);
		start[_LIKE] = (int) (0);
		start[_BETWEEN] = (int) (0);
		start[_IN] = (int) (0);
		start[21] = (int) (0);
		start[22] = (int) (0);
		start[23] = (int) (0);
		start[24] = (int) (0);
		start[25] = (int) (0);
		start[26] = (int) (0);
		start[27] = (int) (0);
		start[28] = (int) (0);
		start[29] = (int) (0);
		start[30] = (int) (0);
		start[31] = (int) (0);
		start[32] = (int) (0);
		start[33] = (int) (66);
		start[34] = (int) (22);
		start[35] = (int) (0);
		start[37] = (int) (57);
		start[38] = (int) (50);
		start[39] = (int) (27);
		start[40] = (int) (48);
		start[41] = (int) (49);
		start[42] = (int) (46);
		start[43] = (int) (54);
		start[44] = (int) (45);
		start[45] = (int) (55);
		start[46] = (int) (63);
		start[47] = (int) (56);
		// Code 48 ('0') alone goes to state 34, the only number state that accepts 'x', so hex
		// literals must begin with a zero; other digits go to state 33.
		start[48] = (int) (34);
		start[49] = (int) (33);
		start[50] = (int) (33);
		start[51] = (int) (33);
		start[52] = (int) (33);
		start[53] = (int) (33);
		start[54] = (int) (33);
		start[55] = (int) (33);
		start[56] = (int) (33);
		start[57] = (int) (33);
		start[58] = (int) (59);
		start[59] = (int) (44);
		start[60] = (int) (65);
		start[61] = (int) (67);
		start[62] = (int) (64);
		start[63] = (int) (58);
		start[64] = (int) (30);
		// The value 19 sends '[' to the bracketed-identifier loop.
		start[91] = (int) (_BETWEEN);
		start[92] = (int) (0);
		start[93] = (int) (0);
		start[94] = (int) (0);
		start[96] = (int) (0);
		// '{' starts the ODBC date/time escape states beginning at 8.
		start[123] = (int) (8);
		start[124] = (int) (51);
		start[125] = (int) (0);
	}
	/// <summary>
	/// Reclassifies a token already scanned as an identifier; unmatched text keeps the kind it
	/// arrived with.
	/// </summary>
	public override void CheckLiteral(Token t) {
				// Lower-casing makes the match case-insensitive, so "SELECT" and "Select" both
				// become kind 36, while "select1" stays an identifier.
				string s = t.val.ToLowerInvariant();
		switch (s) {
			case "avg": t.kind = _AVG; break;
			case "min": t.kind = _MIN; break;
			case "max": t.kind = _MAX; break;
			case "sum": t.kind = _SUM; break;
			case "count": t.kind = _COUNT; break;
			case "like": t.kind = _LIKE; break;
			case "between": t.kind = _BETWEEN; break;
			case "in": t.kind = _IN; break;
			case "order": t.kind = 22; break;
			case "by": t.kind = 23; break;
			case "collate": t.kind = 25; break;
			case "asc": t.kind = 26; break;
			case "desc": t.kind = 27; break;
			case "limit": t.kind = 28; break;
			case "offset": t.kind = 29; break;
			case "union": t.kind = 30; break;
			case "all": t.kind = 31; break;
			case "except": t.kind = 32; break;
			case "intersect": t.kind = 33; break;
			case "where": t.kind = 34; break;
			case "having": t.kind = 35; break;
			case "select": t.kind = 36; break;
			case "distinct": t.kind = 37; break;
			case "group": t.kind = 38; break;
			case "as": t.kind = 41; break;
			case "from": t.kind = 42; break;
			case "cross": t.kind = 45; break;
			case "join": t.kind = 46; break;
			case "inner": t.kind = 47; break;
			case "left": t.kind = 48; break;
			case "right": t.kind = 49; break;
			case "full": t.kind = 50; break;
			case "outer": t.kind = 51; break;
			case "on": t.kind = 52; break;
			case "or": t.kind = 53; break;
			case "and": t.kind = 54; break;
			case "not": t.kind = 55; break;
			case "is": t.kind = 56; break;
			case "null": t.kind = 57; break;
			case "glob": t.kind = 58; break;
			case "regexp": t.kind = 59; break;
			case "escape": t.kind = 60; break;
			case "notnull": t.kind = 61; break;
			case "isnull": t.kind = 62; break;
			// "~" and "$" get here because both characters start and continue identifiers; "~"
			// alone becomes kind 72, but "~x" stays a plain identifier.
			case "~": t.kind = 72; break;
			case "exists": t.kind = 73; break;
			case "$": t.kind = 76; break;
			case "case": t.kind = 77; break;
			case "when": t.kind = 78; break;
			case "then": t.kind = 79; break;
			case "else": t.kind = 80; break;
			case "end": t.kind = 81; break;
			case "bigint": t.kind = 82; break;
			case "int8": t.kind = 83; break;
			case "bigserial": t.kind = 84; break;
			case "serial8": t.kind = 85; break;
			case "int": t.kind = 86; break;
			case "int4": t.kind = 87; break;
			case "integer": t.kind = 88; break;
			case "bool": t.kind = 89; break;
			case "boolean": t.kind = 90; break;
			case "box": t.kind = 91; break;
			case "bytea": t.kind = 92; break;
			case "cidr": t.kind = 93; break;
			case "circle": t.kind = 94; break;
			case "date": t.kind = 95; break;
			case "double": t.kind = 96; break;
			case "precision": t.kind = 97; break;
			case "float8": t.kind = 98; break;
			case "inet": t.kind = 99; break;
			case "line": t.kind = 100; break;
			case "lseg": t.kind = 101; break;
			case "macaddr": t.kind = 102; break;
			case "money": t.kind = 103; break;
			case "path": t.kind = 104; break;
			case "point": t.kind = 105; break;
			case "polygon": t.kind = 106; break;
			case "real": t.kind = 107; break;
			case "float4": t.kind = 108; break;
			case "smallint": t.kind = 109; break;
			case "int2": t.kind = 110; break;
			case "serial": t.kind = 111; break;
			case "serial4": t.kind = 112; break;
			case "text": t.kind = 113; break;
			case "time": t.kind = 114; break;
			case "timetz": t.kind = 115; break;
			case "timestamp": t.kind = 116; break;
			case "timestamptz": t.kind = 117; break;
			case "bit": t.kind = 118; break;
			case "varying": t.kind = 119; break;
			case "varbit": t.kind = 120; break;
			case "char": t.kind = 121; break;
			case "character": t.kind = 122; break;
			case "varchar": t.kind = 123; break;
			case "interval": t.kind = 124; break;
			case "float": t.kind = 125; break;
			case "nchar": t.kind = 126; break;
			case "nvarchar": t.kind = 127; break;
			case "binary": t.kind = 128; break;
			case "varbinary": t.kind = 129; break;
			case "decimal": t.kind = 130; break;
			case "numeric": t.kind = 131; break;
			case "without": t.kind = 132; break;
			case "with": t.kind = 133; break;
			case "zone": t.kind = 134; break;
			case "cast": t.kind = 135; break;
			case "rowid": t.kind = 137; break;
			case "oid": t.kind = 138; break;
			case "_rowid_": t.kind = 139; break;
			default: break;
		}
	}
	/// <summary>
	/// Holds the alphabetic words that CheckLiteral maps, without "~", "$" and "_rowid_".
	/// </summary>
	static string[] keywords = new string[] {"avg", "min", "max", "sum", "count", "like", "between", "in", "order", "by", "collate", "asc", "desc", "limit", "offset", "union", "all", "except", "intersect", "where", "having", "select", "distinct", "group", "as", "from", "cross", "join", "inner", "left", "right", "full", "outer", "on", "or", "and", "not", "is", "null", "glob", "regexp", "escape", "notnull", "isnull", "exists", "case", "when", "then", "else", "end", "bigint", "int8", "bigserial", "serial8", "int", "int4", "integer", "bool", "boolean", "box", "bytea", "cidr", "circle", "date", "double", "precision", "float8", "inet", "line", "lseg", "macaddr", "money", "path", "point", "polygon", "real", "float4", "smallint", "int2", "serial", "serial4", "text", "time", "timetz", "timestamp", "timestamptz", "bit", "varying", "varbit", "char", "character", "varchar", "interval", "float", "nchar", "nvarchar", "binary", "varbinary", "decimal", "numeric", "without", "with", "zone", "cast", "rowid", "oid"};
	/// <summary>
	/// Returns the shared static array itself rather than a copy.
	/// </summary>
	public override string[] GetKeywords() {
		return keywords;
	}
	/// <summary>
	/// Produces one token per call and always consumes at least one character (or reaches the end),
	/// so repeated calls make progress even on text that fits no rule.
	/// </summary>
	public override Token NextToken() {
		// The -1 check keeps ignore from being indexed with the end marker.
		if (ch != -1 && AllowSpaces) {
			while (ch != -1 && ignore[ch]) NextCh();
		}
		if (AllowComments)
		{
			// Calls itself after a comment so that the whitespace and any further comments after
			// it are skipped as well. If the look-ahead is not a comment, the reader is rewound
			// and '/' or '-' is scanned below as an operator.
			if (ch == '/' && Comment0()||ch == '-' && Comment1()) return NextToken();
		}
		System.Text.StringBuilder buf = new System.Text.StringBuilder();
		Token t = new Token();
		// The position is taken before the first character is consumed; the column is 1-based, so
		// a token at lineStart has column 1.
		t.pos.pos = pos;
		t.pos.col = pos - lineStart + 1;
		t.pos.line = line;
		int state;
		// At the end of input the state is -1; otherwise the start table picks the state for the
		// first character.
		if (ch == Helpers.EOF)
			state = -1;
		else
			state = (int) start[ch];
		// The first character is appended and consumed before the switch, which is why each case
		// tests the next character in ch.
		buf.Append(valCh);
		NextCh();

		switch (state) {
			case -1: { t.kind = Helpers.eofSym; break; } // NextCh already done
			case 0: { t.kind = noSym; break; }   // NextCh already done
			// Reached from state 63 after ".digit": the fraction loop of a number that begins with
			// a dot, so ".5e2" ends as _Real through states 63, 1, 2 and 4.
			case 1:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 1;}
				else if (ch == 'e') {buf.Append(valCh); NextCh(); goto case 2;}
				else {t.kind = _Real; break;}
			// An 'e' must be followed by a digit or a sign and at least one digit; otherwise goto
			// case 0 yields noSym, and the partial text such as ".5e" stays as the token value.
			case 2:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 4;}
				else if (ch == '+' || ch == '-') {buf.Append(valCh); NextCh(); goto case 3;}
				else {goto case 0;}
			case 3:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 4;}
				else {goto case 0;}
			case 4:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 4;}
				else {t.kind = _Real; break;}
			// Exponent after an integer: "12e-3" goes through 33, 5, 6 and 7 and ends as _Real.
			case 5:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 7;}
				else if (ch == '+' || ch == '-') {buf.Append(valCh); NextCh(); goto case 6;}
				else {goto case 0;}
			case 6:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 7;}
				else {goto case 0;}
			case 7:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 7;}
				else {t.kind = _Real; break;}
			// After '{', at most one whitespace character is accepted, then 'd' or 't'; "{  d"
			// with two spaces fails in state 9 and becomes noSym.
			case 8:
				if ((ch >= '\t' && ch <= '\n') || ch == '\r' || ch == ' ') {buf.Append(valCh); NextCh(); goto case 9;}
				else if (ch == 't') {buf.Append(valCh); NextCh(); goto case 35;}
				else if (ch == 'd') {buf.Append(valCh); NextCh(); goto case 10;}
				else {goto case 0;}
			case 9:
				if (ch == 't') {buf.Append(valCh); NextCh(); goto case 35;}
				else if (ch == 'd') {buf.Append(valCh); NextCh(); goto case 10;}
				else {goto case 0;}
			case 10:
				if ((ch >= '\t' && ch <= '\n') || ch == '\r' || ch == ' ') {buf.Append(valCh); NextCh(); goto case 11;}
				else if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 13;}
				else if (ch == 'n') {buf.Append(valCh); NextCh(); goto case 12;}
				else {goto case 0;}
			case 11:
				if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 13;}
				else if (ch == 'n') {buf.Append(valCh); NextCh(); goto case 12;}
				else {goto case 0;}
			case 12:
				if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 13;}
				else {goto case 0;}
			// The ranges cover every character except the single quote, so this loop reads the
			// quoted body up to the next quote.
			case 13:
				if ((ch >= 0 && ch <= '&') || (ch >= '(' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 13;}
				else if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 14;}
				else {goto case 0;}
			// After a closing quote, a second quote (via 16) continues the body, which allows
			// doubled quotes inside. Otherwise an optional single whitespace character and '}'
			// finish the literal. Example "{ts 'x'}": states 8, 35, 10, 11, 13, 13, 14 and 17.
			case 14:
				if ((ch >= '\t' && ch <= '\n') || ch == '\r' || ch == ' ') {buf.Append(valCh); NextCh(); goto case 15;}
				else if (ch == '}') {buf.Append(valCh); NextCh(); goto case 17;}
				else if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 16;}
				else {goto case 0;}
			case 15:
				if (ch == '}') {buf.Append(valCh); NextCh(); goto case 17;}
				else {goto case 0;}
			case 16:
				if ((ch >= 0 && ch <= '&') || (ch >= '(' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 16;}
				else if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 14;}
				else {goto case 0;}
			case 17:
				{t.kind = _ODBCDateTime; break;}
			// Continues with \0, '$', digits, ASCII letters, '_' and every character from '~' up.
			// The value must be set before CheckLiteral, which reads t.val, and the method returns
			// here instead of at the shared assignment below.
			case 18:
				if (ch == 0 || (ch >= '$' && ch <= '$') || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~') {buf.Append(valCh); NextCh(); goto case 18;}
				else {t.kind = _NonQuotedIdentifier; t.val = buf.ToString(); CheckLiteral(t); return t;}
			// Every character except ']' is taken, '[' included. After ']', state 20 accepts
			// another '[' and continues, so "[a][b]" is scanned as one _QuotedIdentifier token.
			case 19:
				if ((ch >= 0 && ch <= '\\') || (ch >= '^' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 19;}
				else if (ch == ']') {buf.Append(valCh); NextCh(); goto case 20;}
				else {goto case 0;}
			case 20:
				if (ch == '[') {buf.Append(valCh); NextCh(); goto case 21;}
				else {t.kind = _QuotedIdentifier; break;}
			case 21:
				if ((ch >= 0 && ch <= '\\') || (ch >= '^' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 21;}
				else if (ch == ']') {buf.Append(valCh); NextCh(); goto case 20;}
				else {goto case 0;}
			// Same pattern with double quotes: a doubled quote inside the name continues it, so
			// "a""b" is one _QuotedIdentifier.
			case 22:
				if ((ch >= 0 && ch <= '!') || (ch >= '#' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 22;}
				else if (ch == '"') {buf.Append(valCh); NextCh(); goto case 23;}
				else {goto case 0;}
			case 23:
				if (ch == '"') {buf.Append(valCh); NextCh(); goto case 24;}
				else {t.kind = _QuotedIdentifier; break;}
			case 24:
				if ((ch >= 0 && ch <= '!') || (ch >= '#' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 24;}
				else if (ch == '"') {buf.Append(valCh); NextCh(); goto case 23;}
				else {goto case 0;}
			// At least one digit or lower-case a–f (as tested on ch) must follow "0x"; "0x" alone
			// ends as noSym with value "0x".
			case 25:
				if ((ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f')) {buf.Append(valCh); NextCh(); goto case 26;}
				else {goto case 0;}
			case 26:
				if ((ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f')) {buf.Append(valCh); NextCh(); goto case 26;}
				else {t.kind = _HexLiteral; break;}
			// Single-quoted string with doubled quotes as the escape: 'it''s' passes through 27,
			// 28, 29 and 28 again and becomes one _ASCIIStringLiteral.
			case 27:
				if ((ch >= 0 && ch <= '&') || (ch >= '(' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 27;}
				else if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 28;}
				else {goto case 0;}
			case 28:
				if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 29;}
				else {t.kind = _ASCIIStringLiteral; break;}
			case 29:
				if ((ch >= 0 && ch <= '&') || (ch >= '(' && ch <= 65535)) {buf.Append(valCh); NextCh(); goto case 29;}
				else if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 28;}
				else {goto case 0;}
			// Same character set as identifiers, but a bare "@" with nothing after it is still a
			// _Variable whose value is "@".
			case 30:
				if (ch == 0 || (ch >= '$' && ch <= '$') || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~') {buf.Append(valCh); NextCh(); goto case 30;}
				else {t.kind = _Variable; break;}
			case 31:
				{t.kind = _LessEqual; break;}
			case 32:
				{t.kind = _GreatEqual; break;}
			// A digit run ends as _integer unless '.' (state 36) or 'e' (state 5) follows; "12" is
			// _integer and "12." is _Real.
			case 33:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 33;}
				else if (ch == '.') {buf.Append(valCh); NextCh(); goto case 36;}
				else if (ch == 'e') {buf.Append(valCh); NextCh(); goto case 5;}
				else {t.kind = _integer; break;}
			case 34:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 33;}
				else if (ch == '.') {buf.Append(valCh); NextCh(); goto case 36;}
				else if (ch == 'e') {buf.Append(valCh); NextCh(); goto case 5;}
				else if (ch == 'x') {buf.Append(valCh); NextCh(); goto case 25;}
				else {t.kind = _integer; break;}
			case 35:
				if ((ch >= '\t' && ch <= '\n') || ch == '\r' || ch == ' ') {buf.Append(valCh); NextCh(); goto case 11;}
				else if (ch == 's') {buf.Append(valCh); NextCh(); goto case 10;}
				else if (ch == '\'') {buf.Append(valCh); NextCh(); goto case 13;}
				else if (ch == 'n') {buf.Append(valCh); NextCh(); goto case 12;}
				else {goto case 0;}
			// States 36–43 handle the fraction and exponent after "digits."; as with the other
			// exponents, a sign needs at least one following digit or the token becomes noSym.
			case 36:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 37;}
				else if (ch == 'e') {buf.Append(valCh); NextCh(); goto case 38;}
				else {t.kind = _Real; break;}
			case 37:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 37;}
				else if (ch == 'e') {buf.Append(valCh); NextCh(); goto case 39;}
				else {t.kind = _Real; break;}
			case 38:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 40;}
				else if (ch == '+' || ch == '-') {buf.Append(valCh); NextCh(); goto case 41;}
				else {goto case 0;}
			case 39:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 42;}
				else if (ch == '+' || ch == '-') {buf.Append(valCh); NextCh(); goto case 43;}
				else {goto case 0;}
			case 40:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 40;}
				else {t.kind = _Real; break;}
			case 41:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 40;}
				else {goto case 0;}
			case 42:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 42;}
				else {t.kind = _Real; break;}
			case 43:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 42;}
				else {goto case 0;}
			case 44:
				{t.kind = 21; break;}
			case 45:
				{t.kind = 24; break;}
			case 46:
				{t.kind = 39; break;}
			case 47:
				{t.kind = 40; break;}
			case 48:
				{t.kind = 43; break;}
			case 49:
				{t.kind = 44; break;}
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
			// A lone '.' is kind 136, ".*" is kind 40, and '.' followed by a digit turns into a
			// number starting in state 1.
			case 63:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 1;}
				else if (ch == '*') {buf.Append(valCh); NextCh(); goto case 47;}
				else {t.kind = 136; break;}
			// Operators are at most two characters: "<=>" scans as _LessEqual followed by a
			// separate '>' token.
			case 64:
				if (ch == '=') {buf.Append(valCh); NextCh(); goto case 32;}
				else if (ch == '>') {buf.Append(valCh); NextCh(); goto case 53;}
				else {t.kind = _Great; break;}
			// '<' can become "<=", "<<" (kind 65) or "<>" (kind 142), and falls back to _Less.
			case 65:
				if (ch == '=') {buf.Append(valCh); NextCh(); goto case 31;}
				else if (ch == '<') {buf.Append(valCh); NextCh(); goto case 52;}
				else if (ch == '>') {buf.Append(valCh); NextCh(); goto case 61;}
				else {t.kind = _Less; break;}
			// '!' alone is kind 71 and "!=" is kind 143; '=' alone is kind 140 and "==" is kind
			// 141.
			case 66:
				if (ch == '=') {buf.Append(valCh); NextCh(); goto case 62;}
				else {t.kind = 71; break;}
			case 67:
				if (ch == '=') {buf.Append(valCh); NextCh(); goto case 60;}
				else {t.kind = 140; break;}

		}
		// Failed paths that jumped to case 0 still keep every consumed character, so a noSym token
		// carries the partial text.
		t.val = buf.ToString();
		return t;
	}
	protected bool Comment0() {
		int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart;
		// Saves the reader state so that a '/' which does not start a comment can be handed back
		// untouched.
		int apx = fBuffer.Pos;int ach = ch;char avalCh = valCh;
		NextCh();
		if (ch == '*') {
			NextCh();
			for(;;) {
				if (ch == '*') {
					NextCh();
					if (ch == '/') {
						level--;
						// oldEols records how many line breaks the comment spanned.
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					}
				} else if (ch == Helpers.EOF) return false;
				else NextCh();
			}
		} else {
			// Undoes the line count taken when the peeked character was a line end, then restores
			// position, buffer offset and both current-character fields.
			if (ch == Helpers.EOL) {line--; lineStart = lineStart0;}
			pos = pos0; fBuffer.Pos = apx; ch = ach;valCh = avalCh;
			return false;
		}
	}

	/// <summary>
	/// Same look-ahead and rewind scheme as Comment0, for comments that start with "--".
	/// </summary>
	protected bool Comment1() {
		int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart;
		int apx = fBuffer.Pos;int ach = ch;char avalCh = valCh;
		NextCh();
		if (ch == '-') {
			NextCh();
			for(;;) {
				// The comment ends at a '\r' or a '\n', which is consumed.
				if (ch == '\r' || ch == '\n') {
					level--;
					if (level == 0) { oldEols = line - line0; NextCh(); return true; }
					NextCh();
				} else if (ch == Helpers.EOF) return false;
				else NextCh();
			}
		} else {
			if (ch == Helpers.EOL) {line--; lineStart = lineStart0;}
			pos = pos0; fBuffer.Pos = apx; ch = ach;valCh = avalCh;
			return false;
		}
	}
} // end SQLiteScanner
} // namespace
