/*
 * Turns query text into tokens, one per NextToken call, using a hand-coded state machine whose
 * entry state comes from the start table, looked up by the token's first character. InitInternal
 * must fill the ignore and start tables before scanning, since NextToken reads both on every call.
 * When AllowSpaces and AllowComments are on, blanks and comments are skipped ahead of each token;
 * Comment0 and Comment1 either consume a whole comment or put the reader back where it was. Words
 * are scanned as identifiers and then turned into keyword kinds by CheckLiteral, whose word list
 * matches the keywords array that GetKeywords hands out.
 */
using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
	/// <summary>
	/// The reading state used here (ch, valCh, pos, line, lineStart, fBuffer, oldEols) and the
	/// ignore and start tables are inherited, not declared in this class.
	/// </summary>
	partial class InformixScanner : BaseScanner {

		/// <summary>
		/// Count of possible char values, 0 through 65535.
		/// </summary>
		public const int charSetSize = 65536;
		public const int maxT = 149;
		/// <summary>
		/// Kind given to any token the state machine can't complete, such as a lone '!' or an
		/// unterminated string; it equals maxT.
		/// </summary>
		public const int noSym = 149;

		// terminals
		public const int _EOF                            = 0;
		/// <summary>
		/// Named token kinds. Kinds 20 through 148 have no constant and appear as bare numbers in
		/// CheckLiteral and NextToken.
		/// </summary>
		public const int _integer                        = 1;
		public const int _real                           = 2;
		public const int _ODBCDateTime                   = 3;
		public const int _NonQuotedIdentifier            = 4;
		public const int _QuotedIdentifier               = 5;
		public const int _HexLiteral                     = 6;
		public const int _ASCIIStringLiteral             = 7;
		public const int _Variable                       = 8;
		/// <summary>
		/// Kinds 9 to 19 are only ever set by CheckLiteral, after a word has first been scanned as
		/// an identifier.
		/// </summary>
		public const int _AVG                            = 9;
		public const int _MIN                            = 10;
		public const int _MAX                            = 11;
		public const int _SUM                            = 12;
		public const int _COUNT                          = 13;
		public const int _RANGE                          = 14;
		public const int _STDEV                          = 15;
		public const int _VARIANCE                       = 16;
		public const int _LIKE                           = 17;
		public const int _BETWEEN                        = 18;
		public const int _IN                             = 19;

		/// <summary>
		/// Fills the tables NextToken reads: ignore marks the characters skipped between tokens,
		/// and start maps a token's first character to its entry state.
		/// </summary>
		public override void InitInternal() {
		
			// Codes 1 through 32 (control characters and the space) are all marked as skippable.
			// Where named constants are used as indices, they only supply those same numbers. Code
			// 0 is not skipped and is even accepted inside names.
			ignore[1] = true; 
			ignore[2] = true; 
			ignore[3] = true; 
			ignore[4] = true; 
			ignore[5] = true; 
			ignore[6] = true; 
			ignore[7] = true; 
			ignore[8] = true; 
			ignore[9] = true; 
			ignore[_MIN] = true; 
			ignore[_MAX] = true; 
			ignore[_SUM] = true; 
			ignore[_COUNT] = true; 
			ignore[_RANGE] = true; 
			ignore[_STDEV] = true; 
			ignore[_VARIANCE] = true; 
			ignore[_LIKE] = true; 
			ignore[_BETWEEN] = true; 
			ignore[_IN] = true; 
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
            // Sets 18, the identifier state of NextToken, as the default state; _BETWEEN serves
            // only as the number 18. Letters and '$' have no entry below, so this is how they
            // reach state 18.
            start.DefaultState = _BETWEEN;
            // Control characters and the space map to state 0, which yields noSym. They reach the
            // state machine only when AllowSpaces is off.
            start[1] = 0;
            start[2] = 0;
            start[3] = 0;
            start[4] = 0;
            start[5] = 0;
            start[6] = 0;
            start[7] = 0;
            start[8] = 0;
            start[9] = 0;
            start[_MIN] = 0;
            start[_MAX] = 0;
            start[_SUM] = 0;
            start[_COUNT] = 0;
            start[_RANGE] = 0;
            start[_STDEV] = 0;
            start[_VARIANCE] = 0;
            start[_LIKE] = 0;
            start[_BETWEEN] = 0;
            start[_IN] = 0;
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
            // From here the keys are character codes. For example, 39 (the single quote) enters
            // the string state 24, 48 ('0') enters state 29, which is the only number state that
            // accepts 'x', and 49 to 57 ('1' to '9') enter state 28.
            start[33] = 65;
            // The double quote enters state 19, for quoted identifiers; _IN serves only as the
            // number 19.
            start[34] = _IN;
            start[35] = 55;
            start[37] = 0;
            start[38] = 0;
            start[39] = 24;
            start[40] = 41;
            start[41] = 42;
            start[42] = 43;
            start[43] = 46;
            start[44] = 40;
            start[45] = 47;
            start[46] = 62;
            start[47] = 48;
            start[48] = 29;
            start[49] = 28;
            start[50] = 28;
            start[51] = 28;
            start[52] = 28;
            start[53] = 28;
            start[54] = 28;
            start[55] = 28;
            start[56] = 28;
            start[57] = 28;
            start[58] = 63;
            start[59] = 39;
            start[60] = 64;
            start[61] = 44;
            start[62] = 66;
            start[63] = 54;
            start[64] = 27;
            // '[', ']' and '?' each form a one-character token. '\', '^', '`' and '}' map to 0 and
            // yield noSym.
            start[91] = 52;
            start[92] = 0;
            start[93] = 53;
            start[94] = 0;
            start[96] = 0;
            // '{' opens an ODBC date/time escape at state 8. '|' is valid only when doubled, which
            // state 49 checks.
            start[123] = 8;
            start[124] = 49;
            start[125] = 0;
        }

		/// <summary>
		/// Turns an identifier token into a keyword token when its lowercased text matches a listed
		/// word. For example, "Select" becomes "select" and gets kind 37, while t.val keeps the
		/// original spelling. Words with no match keep the kind _NonQuotedIdentifier.
		/// </summary>
		public override void CheckLiteral(Token t) {
			switch (t.val.ToLowerInvariant()) {
					case "avg": {t.kind = _AVG; break;}
					case "min": {t.kind = _MIN; break;}
					case "max": {t.kind = _MAX; break;}
					case "sum": {t.kind = _SUM; break;}
					case "count": {t.kind = _COUNT; break;}
					case "range": {t.kind = _RANGE; break;}
					case "stdev": {t.kind = _STDEV; break;}
					case "variance": {t.kind = _VARIANCE; break;}
					case "like": {t.kind = _LIKE; break;}
					case "between": {t.kind = _BETWEEN; break;}
					case "in": {t.kind = _IN; break;}
					case "for": {t.kind = 21; break;}
					case "read": {t.kind = 22; break;}
					case "only": {t.kind = 23; break;}
					case "update": {t.kind = 24; break;}
					case "of": {t.kind = 25; break;}
					case "order": {t.kind = 27; break;}
					case "by": {t.kind = 28; break;}
					case "asc": {t.kind = 29; break;}
					case "desc": {t.kind = 30; break;}
					case "union": {t.kind = 31; break;}
					case "all": {t.kind = 32; break;}
					case "where": {t.kind = 35; break;}
					case "having": {t.kind = 36; break;}
					case "select": {t.kind = 37; break;}
					case "skip": {t.kind = 38; break;}
					case "first": {t.kind = 39; break;}
					case "limit": {t.kind = 40; break;}
					case "middle": {t.kind = 41; break;}
					case "distinct": {t.kind = 42; break;}
					case "unique": {t.kind = 43; break;}
					case "group": {t.kind = 44; break;}
					case "as": {t.kind = 48; break;}
					case "from": {t.kind = 49; break;}
					case "cross": {t.kind = 50; break;}
					case "join": {t.kind = 51; break;}
					case "inner": {t.kind = 52; break;}
					case "left": {t.kind = 53; break;}
					case "right": {t.kind = 54; break;}
					case "full": {t.kind = 55; break;}
					case "outer": {t.kind = 56; break;}
					case "on": {t.kind = 57; break;}
					case "or": {t.kind = 58; break;}
					case "and": {t.kind = 59; break;}
					case "not": {t.kind = 60; break;}
					case "true": {t.kind = 61; break;}
					case "false": {t.kind = 62; break;}
					case "is": {t.kind = 63; break;}
					case "null": {t.kind = 64; break;}
					case "escape": {t.kind = 65; break;}
					case "exists": {t.kind = 66; break;}
					case "some": {t.kind = 67; break;}
					case "any": {t.kind = 68; break;}
					case "rowid": {t.kind = 75; break;}
					case "row": {t.kind = 80; break;}
					case "set": {t.kind = 81; break;}
					case "multiset": {t.kind = 82; break;}
					case "list": {t.kind = 83; break;}
					case "case": {t.kind = 84; break;}
					case "when": {t.kind = 85; break;}
					case "then": {t.kind = 86; break;}
					case "else": {t.kind = 87; break;}
					case "end": {t.kind = 88; break;}
					case "year": {t.kind = 89; break;}
					case "month": {t.kind = 90; break;}
					case "day": {t.kind = 91; break;}
					case "hour": {t.kind = 92; break;}
					case "minute": {t.kind = 93; break;}
					case "second": {t.kind = 94; break;}
					case "fraction": {t.kind = 95; break;}
					case "int": {t.kind = 96; break;}
					case "integer": {t.kind = 97; break;}
					case "smallint": {t.kind = 98; break;}
					case "int8": {t.kind = 99; break;}
					case "smallfloat": {t.kind = 100; break;}
					case "real": {t.kind = 101; break;}
					case "text": {t.kind = 102; break;}
					case "byte": {t.kind = 103; break;}
					case "date": {t.kind = 104; break;}
					case "boolean": {t.kind = 105; break;}
					case "blob": {t.kind = 106; break;}
					case "clob": {t.kind = 107; break;}
					case "collection": {t.kind = 108; break;}
					case "char": {t.kind = 109; break;}
					case "character": {t.kind = 110; break;}
					case "nchar": {t.kind = 111; break;}
					case "lvarchar": {t.kind = 112; break;}
					case "serial": {t.kind = 113; break;}
					case "serial8": {t.kind = 114; break;}
					case "float": {t.kind = 115; break;}
					case "double": {t.kind = 116; break;}
					case "precision": {t.kind = 117; break;}
					case "nvarchar": {t.kind = 118; break;}
					case "varchar": {t.kind = 119; break;}
					case "varying": {t.kind = 120; break;}
					case "decimal": {t.kind = 121; break;}
					case "dec": {t.kind = 122; break;}
					case "numeric": {t.kind = 123; break;}
					case "money": {t.kind = 124; break;}
					case "interval": {t.kind = 125; break;}
					case "datetime": {t.kind = 126; break;}
					case "to": {t.kind = 127; break;}
					case "cast": {t.kind = 128; break;}
					case "extend": {t.kind = 130; break;}
					case "current": {t.kind = 131; break;}
					case "current_role": {t.kind = 132; break;}
					case "default_role": {t.kind = 133; break;}
					case "dbservername": {t.kind = 134; break;}
					case "sitename": {t.kind = 135; break;}
					case "today": {t.kind = 136; break;}
					case "user": {t.kind = 137; break;}
					case "units": {t.kind = 138; break;}
					case "curval": {t.kind = 139; break;}
					case "nextval": {t.kind = 140; break;}
				default: break;
			}
		}

		/// <summary>
		/// Returns the shared static array itself, so a caller that writes into it changes the list
		/// for every scanner.
		/// </summary>
		public override string[] GetKeywords() {
			return keywords;
		}

		/// <summary>
		/// Reads one token starting at the current character and leaves ch on the first character
		/// after it. The first character picks the entry state from start. Each state then consumes
		/// characters and jumps with goto case until no transition fits. The kind of that last
		/// state becomes the token's kind, and every consumed character, quotes and braces
		/// included, becomes t.val.
		/// </summary>
		public override Token NextToken() {
			// The ch != -1 test stops the skipping loop at end of input.
			if (ch != -1 && AllowSpaces) {
				while (ch != -1 && ignore[ch]) NextCh();
			}

            // A comment is tried only when the current character could open one. On failure,
            // Comment0 and Comment1 restore the reader, so the '/' or '-' is then scanned as an
            // operator.
            if (AllowComments)
              {
                if ((ch == '/' && Comment0()) || (ch == '-' && Comment1())) 
                {
                    // Recursing rather than falling through lets blanks and further comments after
                    // this one be skipped before the token starts.
                    return NextToken();
                }
              }

            StringBuilder literalValue;

            Token t = new Token();
            // Records where the token starts; col is 1-based and measured from lineStart.
            t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line; 
			// End of input gives state -1 and an end token; every other character is looked up in
			// the start table.
			int state = (ch == Helpers.EOF) ? -1 : (int)start[ch];
			literalValue = new StringBuilder();
			// The first character always goes into the token text before any state runs, so even a
			// noSym token carries the character that caused it.
			literalValue.Append(valCh);
			NextCh();

			switch (state) {
			case -1: { t.kind = Helpers.eofSym; break; } // NextCh already done
			case 0: { t.kind = noSym; break; }
// States 1 to 4 read the fraction after a leading '.'. For ".5e+2": '.' is state 62, '5' state 1,
// 'e' state 2, '+' state 3 and '2' state 4, giving _real. An 'e' with no digits after it ends as
// noSym, and only a lowercase 'e' starts an exponent.
case 1:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 1;}
	else if (ch == 'e') {literalValue.Append(valCh); NextCh(); goto case 2;}
	else {t.kind = _real; break;}
case 2:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 4;}
	else if (ch == '+' || ch == '-') {literalValue.Append(valCh); NextCh(); goto case 3;}
	else {t.kind = noSym; break;}
case 3:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 4;}
	else {t.kind = noSym; break;}
case 4:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 4;}
	else {t.kind = _real; break;}
// States 5 to 7 are the exponent of a number that has no fraction, entered from state 28. For
// example, "3e10" ends in state 7 as _real.
case 5:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 7;}
	else if (ch == '+' || ch == '-') {literalValue.Append(valCh); NextCh(); goto case 6;}
	else {t.kind = noSym; break;}
case 6:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 7;}
	else {t.kind = noSym; break;}
case 7:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 7;}
	else {t.kind = _real; break;}
// States 8 to 17 read an ODBC escape such as {d 'text'}, {t 'text'} or {ts 'text'}. At most one
// blank or line-break character is allowed after '{', after the letters, and before '}'.
case 8:
	if (ch >= 9 && ch <= 10 || ch == 13 || ch == ' ') {literalValue.Append(valCh); NextCh(); goto case 9;}
	else if (ch == 't') {literalValue.Append(valCh); NextCh(); goto case 30;}
	else if (ch == 'd') {literalValue.Append(valCh); NextCh(); goto case 10;}
	else {t.kind = noSym; break;}
case 9:
	if (ch == 't') {literalValue.Append(valCh); NextCh(); goto case 30;}
	else if (ch == 'd') {literalValue.Append(valCh); NextCh(); goto case 10;}
	else {t.kind = noSym; break;}
case 10:
	// Here 39 is the single quote. An 'n' directly before it is also accepted.
	if (ch >= 9 && ch <= 10 || ch == 13 || ch == ' ') {literalValue.Append(valCh); NextCh(); goto case 11;}
	else if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 13;}
	else if (ch == 'n') {literalValue.Append(valCh); NextCh(); goto case 12;}
	else {t.kind = noSym; break;}
case 11:
	if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 13;}
	else if (ch == 'n') {literalValue.Append(valCh); NextCh(); goto case 12;}
	else {t.kind = noSym; break;}
case 12:
	if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 13;}
	else {t.kind = noSym; break;}
case 13:
	// Inside the quotes, any character except the quote is taken; reaching end of input here gives
	// noSym.
	if (ch != 39 && ch != Helpers.EOF) {literalValue.Append(valCh); NextCh(); goto case 13;}
	else if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 14;}
	else {t.kind = noSym; break;}
case 14:
	// After a closing quote, a second quote leads to state 16, which continues the same text. So a
	// doubled quote stands for one quote inside the literal.
	if (ch >= 9 && ch <= 10 || ch == 13 || ch == ' ') {literalValue.Append(valCh); NextCh(); goto case 15;}
	else if (ch == '}') {literalValue.Append(valCh); NextCh(); goto case 17;}
	else if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 16;}
	else {t.kind = noSym; break;}
case 15:
	if (ch == '}') {literalValue.Append(valCh); NextCh(); goto case 17;}
	else {t.kind = noSym; break;}
case 16:
	if (ch != 39 && ch != Helpers.EOF) {literalValue.Append(valCh); NextCh(); goto case 16;}
	else if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 14;}
	else {t.kind = noSym; break;}
// The closing '}' completes the literal, and t.val holds the whole escape, braces included.
case 17:
	{t.kind = _ODBCDateTime; break;}
case 18:
	// Identifier characters are letters, digits, '$', '_', code 0 and anything from '~' up. This
	// is the only state that returns early, because CheckLiteral needs t.val to be set before it
	// can tell whether the word is a keyword.
	if (ch == 0 || ch == '$' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') {literalValue.Append(valCh); NextCh(); goto case 18;}
	else if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 18;}
	else {t.kind = _NonQuotedIdentifier; t.val = literalValue.ToString(); CheckLiteral(t); return t;}
// Quoted identifier between double quotes; a doubled quote stays inside via states 20 and 21. For
// example, "a""b" scans as one token ending in state 20, and the quotes stay in t.val.
case 19:
	if (ch != '"' && ch != Helpers.EOF) {literalValue.Append(valCh); NextCh(); goto case 19;}
	else if (ch == '"') {literalValue.Append(valCh); NextCh(); goto case 20;}
	else {t.kind = noSym; break;}
case 20:
	if (ch == '"') {literalValue.Append(valCh); NextCh(); goto case 21;}
	else {t.kind = _QuotedIdentifier; break;}
case 21:
	if (ch != '"' && ch != Helpers.EOF) {literalValue.Append(valCh); NextCh(); goto case 21;}
	else if (ch == '"') {literalValue.Append(valCh); NextCh(); goto case 20;}
	else {t.kind = noSym; break;}
// Hex digits after "0x"; only 0-9 and lowercase a-f are taken, and "0x" with no digit after it is
// noSym.
case 22:
	if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {literalValue.Append(valCh); NextCh(); goto case 23;}
	else {t.kind = noSym; break;}
case 23:
	if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {literalValue.Append(valCh); NextCh(); goto case 23;}
	else {t.kind = _HexLiteral; break;}
// Single-quoted string, where '' stands for one quote, as in state 20. For example, 'it''s' passes
// through states 24, 25, 26 and 25 and ends as _ASCIIStringLiteral.
case 24:
	if (ch != 39 && ch != Helpers.EOF) {literalValue.Append(valCh); NextCh(); goto case 24;}
	else if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 25;}
	else {t.kind = noSym; break;}
case 25:
	if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 26;}
	else {t.kind = _ASCIIStringLiteral; break;}
case 26:
	if (ch != 39 && ch != Helpers.EOF) {literalValue.Append(valCh); NextCh(); goto case 26;}
	else if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 25;}
	else {t.kind = noSym; break;}
// Variable after '@', using the identifier character set. It is not passed to CheckLiteral, so
// "@select" stays a variable.
case 27:
	if (ch == 0 || ch == '$' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') {literalValue.Append(valCh); NextCh(); goto case 27;}
	else if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 27;}
	else {t.kind = _Variable; break;}
// Integer digits starting with '1' to '9'; a '.' moves to the fraction states from 31 on, and an
// 'e' to the exponent states from 5 on. For example, "12.5e-3" passes through states 28, 28, 31,
// 32, 34, 38 and 37 and ends as _real.
case 28:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 28;}
	else if (ch == '.') {literalValue.Append(valCh); NextCh(); goto case 31;}
	else if (ch == 'e') {literalValue.Append(valCh); NextCh(); goto case 5;}
	else {t.kind = _integer; break;}
// A leading '0' works like state 28, except that an 'x' right after it switches to hex. So "0x1a"
// is _HexLiteral, while "10x" ends as the integer 10 just before the 'x'.
case 29:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 28;}
	else if (ch == '.') {literalValue.Append(valCh); NextCh(); goto case 31;}
	else if (ch == 'e') {literalValue.Append(valCh); NextCh(); goto case 5;}
	else if (ch == 'x') {literalValue.Append(valCh); NextCh(); goto case 22;}
	else {t.kind = _integer; break;}
// Reached after "{t": an 's' makes "{ts" and joins the date path at state 10.
case 30:
	if (ch >= 9 && ch <= 10 || ch == 13 || ch == ' ') {literalValue.Append(valCh); NextCh(); goto case 11;}
	else if (ch == 's') {literalValue.Append(valCh); NextCh(); goto case 10;}
	else if (ch == 39) {literalValue.Append(valCh); NextCh(); goto case 13;}
	else if (ch == 'n') {literalValue.Append(valCh); NextCh(); goto case 12;}
	else {t.kind = noSym; break;}
case 31:
	// States 31 to 38 cover the fraction and exponent after an integer part. A trailing '.' alone,
	// as in "7.", is still _real.
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 32;}
	else if (ch == 'e') {literalValue.Append(valCh); NextCh(); goto case 33;}
	else {t.kind = _real; break;}
case 32:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 32;}
	else if (ch == 'e') {literalValue.Append(valCh); NextCh(); goto case 34;}
	else {t.kind = _real; break;}
case 33:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 35;}
	else if (ch == '+' || ch == '-') {literalValue.Append(valCh); NextCh(); goto case 36;}
	else {t.kind = noSym; break;}
case 34:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 37;}
	else if (ch == '+' || ch == '-') {literalValue.Append(valCh); NextCh(); goto case 38;}
	else {t.kind = noSym; break;}
case 35:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 35;}
	else {t.kind = _real; break;}
case 36:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 35;}
	else {t.kind = noSym; break;}
case 37:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 37;}
	else {t.kind = _real; break;}
case 38:
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 37;}
	else {t.kind = noSym; break;}
// One-character tokens whose kinds have no named constant: state 39 is ';', 40 ',', 41 '(', 42
// ')', 43 '*', 44 '=', 46 '+', 47 '-', 48 '/', 52 '[', 53 ']', 54 '?' and 55 '#'. State 45 is
// reached only through ".*".
case 39:
	{t.kind = 20; break;}
case 40:
	{t.kind = 26; break;}
case 41:
	{t.kind = 33; break;}
case 42:
	{t.kind = 34; break;}
case 43:
	{t.kind = 45; break;}
case 44:
	{t.kind = 46; break;}
case 45:
	{t.kind = 47; break;}
case 46:
	{t.kind = 69; break;}
case 47:
	{t.kind = 70; break;}
case 48:
	{t.kind = 71; break;}
case 49:
	// A single '|' is noSym; only "||" forms a token, with kind 72.
	if (ch == '|') {literalValue.Append(valCh); NextCh(); goto case 50;}
	else {t.kind = noSym; break;}
case 50:
	{t.kind = 72; break;}
case 51:
	{t.kind = 73; break;}
case 52:
	{t.kind = 76; break;}
case 53:
	{t.kind = 77; break;}
case 54:
	{t.kind = 78; break;}
case 55:
	{t.kind = 129; break;}
case 56:
	{t.kind = 141; break;}
case 57:
	{t.kind = 142; break;}
case 58:
	{t.kind = 143; break;}
case 59:
	{t.kind = 144; break;}
case 60:
	{t.kind = 146; break;}
case 61:
	{t.kind = 147; break;}
case 62:
	// After a '.': a digit starts a number such as ".5" (state 1), and '*' gives the two-character
	// token ".*" (state 45). Otherwise the '.' stands alone with kind 74.
	if (ch >= '0' && ch <= '9') {literalValue.Append(valCh); NextCh(); goto case 1;}
	else if (ch == '*') {literalValue.Append(valCh); NextCh(); goto case 45;}
	else {t.kind = 74; break;}
case 63:
	// "::" has kind 73, and a lone ':' has kind 79.
	if (ch == ':') {literalValue.Append(valCh); NextCh(); goto case 51;}
	else {t.kind = 79; break;}
case 64:
	// A '<' followed by '>' or '=' forms one two-character token; a lone '<' has kind 145.
	if (ch == '>') {literalValue.Append(valCh); NextCh(); goto case 56;}
	else if (ch == '=') {literalValue.Append(valCh); NextCh(); goto case 58;}
	else {t.kind = 145; break;}
case 65:
	// '!' is valid only in "!=", "!>" or "!<"; on its own it is noSym.
	if (ch == '=') {literalValue.Append(valCh); NextCh(); goto case 57;}
	else if (ch == '>') {literalValue.Append(valCh); NextCh(); goto case 59;}
	else if (ch == '<') {literalValue.Append(valCh); NextCh(); goto case 61;}
	else {t.kind = noSym; break;}
case 66:
	// ">=" has kind 146, and a lone '>' has kind 148.
	if (ch == '=') {literalValue.Append(valCh); NextCh(); goto case 60;}
	else {t.kind = 148; break;}

			}
			// Every path that breaks out of the switch ends here, so t.val is the full consumed
			// text, for noSym tokens too.
			t.val = literalValue.ToString();
            return t;
		}

		protected bool Comment0() {
			// Snapshot of the reader (position, line bookkeeping, buffer offset and current
			// character) so a lone '/' can be un-read.
			int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart, apx0 = fBuffer.Pos;
			int ch0 = ch;
			char valCh0 = valCh;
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
					} else if (ch == Helpers.EOF) {
						return false;
					} else NextCh();
				}
			} else {
				// If the peeked character was a line break, the line counter and line start are
				// reverted as well.
				if (ch == Helpers.EOL) {line--; lineStart = lineStart0;}
				pos = pos0; fBuffer.Pos = apx0; ch = ch0; valCh = valCh0;
				return false;
			}
		}

		/// <summary>
		/// Same pattern as Comment0, for comments starting with "--". They end at the first
		/// carriage return or line feed, which is consumed before true is returned. A lone '-' is
		/// put back for NextToken to scan as minus.
		/// </summary>
		protected bool Comment1() {
			int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart, apx0 = fBuffer.Pos;
			int ch0 = ch;
			char valCh0 = valCh;
			NextCh();
			if (ch == '-') {
				NextCh();
				for(;;) {
					if (ch == '\r' || ch == '\n') {
						level--;
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					} else if (ch == Helpers.EOF) {
						return false;
					} else NextCh();
				}
			} else {
				if (ch == Helpers.EOL) {line--; lineStart = lineStart0;}
				pos = pos0; fBuffer.Pos = apx0; ch = ch0; valCh = valCh0;
				return false;
			}
		}
  

		/// <summary>
		/// Keyword list returned by GetKeywords, in the same order as the cases of CheckLiteral.
		/// When adding a word, add it to both.
		/// </summary>
		private static string[] keywords = {
			"avg"
			,"min"
			,"max"
			,"sum"
			,"count"
			,"range"
			,"stdev"
			,"variance"
			,"like"
			,"between"
			,"in"
			,"for"
			,"read"
			,"only"
			,"update"
			,"of"
			,"order"
			,"by"
			,"asc"
			,"desc"
			,"union"
			,"all"
			,"where"
			,"having"
			,"select"
			,"skip"
			,"first"
			,"limit"
			,"middle"
			,"distinct"
			,"unique"
			,"group"
			,"as"
			,"from"
			,"cross"
			,"join"
			,"inner"
			,"left"
			,"right"
			,"full"
			,"outer"
			,"on"
			,"or"
			,"and"
			,"not"
			,"true"
			,"false"
			,"is"
			,"null"
			,"escape"
			,"exists"
			,"some"
			,"any"
			,"rowid"
			,"row"
			,"set"
			,"multiset"
			,"list"
			,"case"
			,"when"
			,"then"
			,"else"
			,"end"
			,"year"
			,"month"
			,"day"
			,"hour"
			,"minute"
			,"second"
			,"fraction"
			,"int"
			,"integer"
			,"smallint"
			,"int8"
			,"smallfloat"
			,"real"
			,"text"
			,"byte"
			,"date"
			,"boolean"
			,"blob"
			,"clob"
			,"collection"
			,"char"
			,"character"
			,"nchar"
			,"lvarchar"
			,"serial"
			,"serial8"
			,"float"
			,"double"
			,"precision"
			,"nvarchar"
			,"varchar"
			,"varying"
			,"decimal"
			,"dec"
			,"numeric"
			,"money"
			,"interval"
			,"datetime"
			,"to"
			,"cast"
			,"extend"
			,"current"
			,"current_role"
			,"default_role"
			,"dbservername"
			,"sitename"
			,"today"
			,"user"
			,"units"
			,"curval"
			,"nextval"
		};
	}
}
