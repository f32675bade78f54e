/*
 * Splits query text into tokens for a SQL dialect parser. A table maps each token's first
 * character to a start state, and a goto-driven state machine in NextToken reads the rest and
 * assigns an integer kind. Words read as identifiers are turned into keyword kinds by a
 * case-insensitive lookup. InitInternal must fill the ignore and start tables before NextToken
 * runs. The comment readers look ahead and rewind the shared reader state (ch, valCh, pos, buffer
 * position, line counters) when the text is not a comment. A token the machine cannot complete
 * comes back as kind 210 holding the characters read.
 */
using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
internal class SybaseScanner : BaseScanner {
	public const int charSetSize = 0x10000;
	public const int maxT = 210;

	/// <summary>
	/// Kind for characters that start no token and for tokens cut off part way; NextToken writes it
	/// as the literal 210, the same value as maxT.
	/// </summary>
	public const int noSym = 210;
	public const int _EOF = 0;
	/// <summary>
	/// Kinds 1 to 7 are set by NextToken's final states: 1 from states 25 and 26, 2 from 2 and 5, 3
	/// from 15, 4 from 16, 5 from 19, 6 from 21, 7 from 23.
	/// </summary>
	public const int _integer = 1;
	public const int _Real = 2;
	public const int _ODBCDateTime = 3;
	public const int _NonQuotedIdentifier = 4;
	public const int _QuotedIdentifier = 5;
	public const int _HexLiteral = 6;
	public const int _ASCIIStringLiteral = 7;
	/// <summary>
	/// Kinds 8 to 13 are assigned only by CheckLiteral, after the word has first been read as an
	/// identifier.
	/// </summary>
	public const int _AVG = 8;
	public const int _SUM = 9;
	public const int _COUNT = 10;
	public const int _COUNTBIG = 11;
	public const int _MAX = 12;
	public const int _MIN = 13;
	

	public override void InitInternal () {
		// Codes 1 to 32 (control characters, tab, LF, CR and space) are skipped before a token
		// when AllowSpaces is set; code 0 is not, and it is read as part of an identifier.
		ignore[1] = true;
		ignore[2] = true;
		ignore[3] = true;
		ignore[4] = true;
		ignore[5] = true;
		ignore[6] = true;
		ignore[7] = true;
		ignore[8] = true;
		ignore[9] = true;
		ignore[_COUNT] = true;
		ignore[_COUNTBIG] = true;
		ignore[_MAX] = true;
		ignore[_MIN] = true;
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
		// Characters given no entry here fall to state 16, the identifier loop; this covers
		// letters, '_', '#', '~' and every code above it.
		start.DefaultState = 16;
		// State 0 makes NextToken emit a one-character kind 210 token, so with AllowSpaces off
		// each space or line break becomes its own noSym token.
		start[1] = 0;
		start[2] = 0;
		start[3] = 0;
		start[4] = 0;
		start[5] = 0;
		start[6] = 0;
		start[7] = 0;
		start[8] = 0;
		start[9] = 0;
		start[_COUNT] = 0;
		start[_COUNTBIG] = 0;
		start[_MAX] = 0;
		start[_MIN] = 0;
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
		// Some punctuation finishes at once (';' goes to 28, kind 14); '!', '<', '>', '|', '@' and
		// '.' go to states that look at one more character.
		start[33] = 55;
		start[34] = 18;
		start[36] = 0;
		start[37] = 40;
		start[38] = 35;
		// A single quote starts a string literal, read by states 22 to 24.
		start[39] = 22;
		start[40] = 30;
		start[41] = 31;
		start[42] = 38;
		start[43] = 33;
		start[44] = 29;
		start[45] = 34;
		start[46] = 51;
		start[47] = 39;
		// '0' has its own state, 26, because only a leading zero may be followed by 'x' for a hex
		// literal; '1' to '9' share state 25.
		start[48] = 26;
		start[49] = 25;
		start[50] = 25;
		start[51] = 25;
		start[52] = 25;
		start[53] = 25;
		start[54] = 25;
		start[55] = 25;
		start[56] = 25;
		start[57] = 25;
		start[58] = 43;
		start[59] = 28;
		start[60] = 54;
		start[61] = 32;
		start[62] = 56;
		start[63] = 42;
		start[64] = 53;
		start[91] = 17;
		start[92] = 0;
		start[93] = 0;
		start[94] = 36;
		start[96] = 0;
		// '{' opens the ODBC-style escape read by states 6 to 15.
		start[123] = 6;
		start[124] = 52;
		start[125] = 0;
	}
			
	/// <summary>
	/// Called only for words the identifier state produced. The text is lowercased with the
	/// invariant culture and, on a match, the kind is overwritten; otherwise kind 4 stays. "Select"
	/// and "SELECT" both become kind 30, while "[select]" never gets here.
	/// </summary>
	public override void CheckLiteral(Token t) {
		switch (t.val.ToLowerInvariant()) {
			case "avg": t.kind = 8; break;
			case "sum": t.kind = 9; break;
			case "count": t.kind = _COUNT; break;
			case "count_big": t.kind = _COUNTBIG; break;
			case "max": t.kind = _MAX; break;
			case "min": t.kind = _MIN; break;
			case "with": t.kind = 15; break;
			case "as": t.kind = 17; break;
			case "order": t.kind = 20; break;
			case "by": t.kind = 21; break;
			case "asc": t.kind = 22; break;
			case "desc": t.kind = 23; break;
			case "union": t.kind = 24; break;
			case "all": t.kind = 25; break;
			case "except": t.kind = 26; break;
			case "intersect": t.kind = 27; break;
			case "where": t.kind = 28; break;
			case "having": t.kind = 29; break;
			case "select": t.kind = 30; break;
			case "distinct": t.kind = 31; break;
			case "first": t.kind = 32; break;
			case "top": t.kind = 33; break;
			case "starting": t.kind = 34; break;
			case "at": t.kind = 35; break;
			case "group": t.kind = 36; break;
			case "option": t.kind = 37; break;
			case "hash": t.kind = 38; break;
			case "join": t.kind = 39; break;
			case "concat": t.kind = 40; break;
			case "merge": t.kind = 41; break;
			case "loop": t.kind = 42; break;
			case "fast": t.kind = 43; break;
			case "force": t.kind = 44; break;
			case "maxdop": t.kind = 45; break;
			case "robust": t.kind = 46; break;
			case "plan": t.kind = 47; break;
			case "keep": t.kind = 48; break;
			case "keepfixed": t.kind = 49; break;
			case "expand": t.kind = 50; break;
			case "views": t.kind = 51; break;
			case "for": t.kind = 52; break;
			case "browse": t.kind = 53; break;
			case "xml": t.kind = 54; break;
			case "raw": t.kind = 55; break;
			case "auto": t.kind = 56; break;
			case "explicit": t.kind = 57; break;
			case "xmldata": t.kind = 58; break;
			case "elements": t.kind = 59; break;
			case "binary": t.kind = 60; break;
			case "base64": t.kind = 61; break;
			case "or": t.kind = 62; break;
			case "and": t.kind = 63; break;
			case "not": t.kind = 64; break;
			case "true": t.kind = 66; break;
			case "false": t.kind = 67; break;
			case "is": t.kind = 68; break;
			case "null": t.kind = 69; break;
			case "unknown": t.kind = 70; break;
			case "like": t.kind = 71; break;
			case "escape": t.kind = 72; break;
			case "between": t.kind = 73; break;
			case "in": t.kind = 74; break;
			case "exists": t.kind = 75; break;
			case "some": t.kind = 76; break;
			case "any": t.kind = 77; break;
			// '~' has no start entry, so it reaches this switch through the identifier loop: a
			// lone "~" becomes kind 87, but "~x" stays one identifier.
			case "~": t.kind = 87; break;
			case "bigint": t.kind = 92; break;
			case "int": t.kind = 93; break;
			case "integer": t.kind = 94; break;
			case "smallint": t.kind = 95; break;
			case "tinyint": t.kind = 96; break;
			case "bit": t.kind = 97; break;
			case "real": t.kind = 98; break;
			case "money": t.kind = 99; break;
			case "smallmoney": t.kind = 100; break;
			case "datetime": t.kind = 101; break;
			case "smalldatetime": t.kind = 102; break;
			case "text": t.kind = 103; break;
			case "ntext": t.kind = 104; break;
			case "national": t.kind = 105; break;
			case "image": t.kind = 106; break;
			case "cursor": t.kind = 107; break;
			case "double": t.kind = 108; break;
			case "precision": t.kind = 109; break;
			case "sql_variant": t.kind = 110; break;
			case "table": t.kind = 111; break;
			case "timestamp": t.kind = 112; break;
			case "rowversion": t.kind = 113; break;
			case "uniqueidentifier": t.kind = 114; break;
			case "float": t.kind = 115; break;
			case "nchar": t.kind = 116; break;
			case "nvarchar": t.kind = 117; break;
			case "varchar": t.kind = 118; break;
			case "char": t.kind = 119; break;
			case "character": t.kind = 120; break;
			case "varying": t.kind = 121; break;
			case "varbinary": t.kind = 122; break;
			case "decimal": t.kind = 123; break;
			case "dec": t.kind = 124; break;
			case "numeric": t.kind = 125; break;
			case "cast": t.kind = 126; break;
			case "convert": t.kind = 127; break;
			case "from": t.kind = 129; break;
			case "cross": t.kind = 130; break;
			case "inner": t.kind = 131; break;
			case "left": t.kind = 132; break;
			case "right": t.kind = 133; break;
			case "full": t.kind = 134; break;
			case "outer": t.kind = 135; break;
			case "on": t.kind = 136; break;
			case "remote": t.kind = 137; break;
			case "fastfirstrow": t.kind = 138; break;
			case "holdlock": t.kind = 139; break;
			case "nolock": t.kind = 140; break;
			case "paglock": t.kind = 141; break;
			case "readcommited": t.kind = 142; break;
			case "readpast": t.kind = 143; break;
			case "readuncommited": t.kind = 144; break;
			case "repeatableread": t.kind = 145; break;
			case "rowlock": t.kind = 146; break;
			case "serializable": t.kind = 147; break;
			case "tablock": t.kind = 148; break;
			case "tablockx": t.kind = 149; break;
			case "updlock": t.kind = 150; break;
			case "xlock": t.kind = 151; break;
			case "if": t.kind = 152; break;
			case "then": t.kind = 153; break;
			case "else": t.kind = 154; break;
			case "endif": t.kind = 155; break;
			case "case": t.kind = 156; break;
			case "when": t.kind = 157; break;
			case "end": t.kind = 158; break;
			case "identitycol": t.kind = 160; break;
			case "rowguidcol": t.kind = 161; break;
			case "f_connections": t.kind = 162; break;
			case "f_cpu_busy": t.kind = 163; break;
			case "f_cursor_rows": t.kind = 164; break;
			case "f_datefirst": t.kind = 165; break;
			case "f_dbts": t.kind = 166; break;
			case "f_error": t.kind = 167; break;
			case "f_fetch_status": t.kind = 168; break;
			case "f_identity": t.kind = 169; break;
			case "f_idle": t.kind = 170; break;
			case "f_io_busy": t.kind = 171; break;
			case "f_langid": t.kind = 172; break;
			case "f_language": t.kind = 173; break;
			case "f_lock_timeout": t.kind = 174; break;
			case "f_max_connections": t.kind = 175; break;
			case "f_max_precision": t.kind = 176; break;
			case "f_nestlevel": t.kind = 177; break;
			case "f_options": t.kind = 178; break;
			case "f_pack_received": t.kind = 179; break;
			case "f_pack_sent": t.kind = 180; break;
			case "f_packet_errors": t.kind = 181; break;
			case "f_procid": t.kind = 182; break;
			case "f_remserver": t.kind = 183; break;
			case "f_rowcount": t.kind = 184; break;
			case "f_servername": t.kind = 185; break;
			case "f_servicename": t.kind = 186; break;
			case "f_spid": t.kind = 187; break;
			case "f_textsize": t.kind = 188; break;
			case "f_timeticks": t.kind = 189; break;
			case "f_total_errors": t.kind = 190; break;
			case "f_total_read": t.kind = 191; break;
			case "f_total_write": t.kind = 192; break;
			case "f_trancount": t.kind = 193; break;
			case "f_version": t.kind = 194; break;
			case "cube": t.kind = 195; break;
			case "rollup": t.kind = 196; break;
			case "ties": t.kind = 197; break;
			case "current_timestamp": t.kind = 198; break;
			case "current_user": t.kind = 199; break;
			case "session_user": t.kind = 200; break;
			case "system_user": t.kind = 201; break;
			default: break;
		}
	}

	/// <summary>
	/// Each transition appends valCh to the token text and advances. Every case either jumps to
	/// another case or sets a kind and breaks. Only the identifier state returns early, so that
	/// CheckLiteral can run on the finished text.
	/// </summary>
	public override Token NextToken () {
		// The ignore table is indexed by character code, so the EOF value -1 must be ruled out
		// before indexing.
		if (ch != -1 && AllowSpaces) {
			while (ch != -1 && ignore[ch]) NextCh();
		}
		if (AllowComments) {
			// A reader that finds no comment rewinds, leaving '-' or '/' to be scanned as an
			// operator. After a comment the method calls itself, so further whitespace and further
			// comments are skipped too.
			if (ch == '-' && Comment0() || 
	            ch == '/' && Comment1() ) return NextToken();
		}
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		Token t = new Token();
		// Position is taken before the first character is consumed; the column is 1-based, so pos
		// 10 with lineStart 7 gives column 4.
		t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line; 
		int state;
		if (ch == -1) state = -1;
		else state = (int) start[ch];
		// The first character is appended and consumed before the state is checked, so for state 0
		// the offending character becomes the token text.
		sb.Append(valCh);
		NextCh();
		if (state == -1) t.kind = _EOF; 
		else if (state==0) t.kind = 210;
		else
		switch (state) {
			// Reached after a '.' that follows digits. A digit must come next, so "12." followed
			// by a non-digit ends as noSym with text "12.".
			case 1: {
				if (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh(); goto case 2;}
				else {t.kind = 210; break;}}
			// Only a lowercase 'e' starts an exponent, so "1.5E3" ends the real at "1.5" and "E3"
			// is read next as an identifier.
			case 2:
				while (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh();}
				if (ch == 'e') {sb.Append(valCh); NextCh(); goto case 3;}
				else {t.kind = 2; break;}
			// An optional sign, then at least one digit. "1.5e-3" runs 25, 1, 2, 3, 4, 5 and ends
			// as kind 2; "1.5e" with no digit ends as noSym.
			case 3:
				if (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh(); goto case 5;}
				else if (ch == '+' || ch == '-') {sb.Append(valCh); NextCh(); goto case 4;}
				else {t.kind = 210; break;}
			case 4:
				if (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh(); goto case 5;}
				else {t.kind = 210; break;}
			case 5:
				while (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh();}
				{t.kind = 2; break;}
			// At most one whitespace character may sit between parts, since states 7, 9 and 13
			// accept none. "{d 'x'}" runs 6, 8, 9, 11, 12, 15 and ends as kind 3.
			case 6:
				if (ch >= 9 && ch <= '\n' || ch == '\r' || ch == ' ') {sb.Append(valCh); NextCh(); goto case 7;}
				else if (ch == 't') {sb.Append(valCh); NextCh(); goto case 27;}
				else if (ch == 'd') {sb.Append(valCh); NextCh(); goto case 8;}
				else {t.kind = 210; break;}
			case 7:
				if (ch == 't') {sb.Append(valCh); NextCh(); goto case 27;}
				else if (ch == 'd') {sb.Append(valCh); NextCh(); goto case 8;}
				else {t.kind = 210; break;}
			// After 'd' (or "ts"), an 'n' may come just before the opening quote, with nothing
			// between them.
			case 8:
				if (ch >= 9 && ch <= '\n' || ch == '\r' || ch == ' ') {sb.Append(valCh); NextCh(); goto case 9;}
				else if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 11;}
				else if (ch == 'n') {sb.Append(valCh); NextCh(); goto case 10;}
				else {t.kind = 210; break;}
			case 9:
				if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 11;}
				else if (ch == 'n') {sb.Append(valCh); NextCh(); goto case 10;}
				else {t.kind = 210; break;}
			case 10:
				if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 11;}
				else {t.kind = 210; break;}
			// Reads up to the next quote; hitting EOF first leaves a noSym token holding
			// everything read.
			case 11:
				while (ch != '\'' && ch != -1) {sb.Append(valCh); NextCh();}
				if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 12;}
				else {t.kind = 210; break;}
			// A second quote right after a closing quote goes to state 14 and continues the quoted
			// text, so a doubled quote stays inside it; whitespace or '}' leads to the close.
			case 12:
				if (ch >= 9 && ch <= '\n' || ch == '\r' || ch == ' ') {sb.Append(valCh); NextCh(); goto case 13;}
				else if (ch == '}') {sb.Append(valCh); NextCh(); goto case 15;}
				else if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 14;}
				else {t.kind = 210; break;}
			case 13:
				if (ch == '}') {sb.Append(valCh); NextCh(); goto case 15;}
				else {t.kind = 210; break;}
			case 14:
				while (ch != '\'' && ch != -1) {sb.Append(valCh); NextCh();}
				if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 12;}
				else {t.kind = 210; break;}
			case 15:
				{t.kind = 3; break;}
			case 16:
				// Accepts NUL, '#', '$', digits, '@', letters, '_' and every code from '~' up. '['
				// and ']' lie just outside '@'..'Z', so they end the word.
				while (ch == 0 || ch >= '#' && ch <= '$' || ch >= '0' && ch <= '9' || ch >= '@' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') {sb.Append(valCh); NextCh();}
				{t.kind = 4;
					t.val = sb.ToString();
					CheckLiteral(t); 
					return t;}
			// The brackets stay in the text, and the first ']' closes; an unclosed '[' consumes
			// the rest of the input and ends as noSym.
			case 17:
				while (ch != ']' && ch != -1) {sb.Append(valCh); NextCh();}
				if (ch == ']') {sb.Append(valCh); NextCh(); goto case 19;}
				else {t.kind = 210; break;}
			// Same as state 17 with double quotes as delimiters; both end in state 19, kind 5.
			case 18:
				while (ch != '"' && ch != -1) {sb.Append(valCh); NextCh();}
				if (ch == '"') {sb.Append(valCh); NextCh(); goto case 19;}
				else {t.kind = 210; break;}
			case 19:
				{t.kind = 5; break;}
			// At least one hex digit is needed, and only lowercase a to f count, so "0xFF" gives
			// noSym "0x" and then identifier "FF".
			case 20:
				if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {sb.Append(valCh); NextCh(); goto case 21;}
				else {t.kind = 210; break;}
			case 21:
				while (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {sb.Append(valCh); NextCh();}
				{t.kind = 6; break;}
			// The quotes stay in the token text, and a doubled quote is an escape: "'it''s'" runs
			// 22, 23, 24, 23 and ends as one kind 7 token.
			case 22:
				while (ch != '\'' && ch != -1) {sb.Append(valCh); NextCh();}
				if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 23;}
				else {t.kind = 210; break;}
			case 23:
				if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 24;}
				else {t.kind = 7; break;}
			case 24:
				while (ch != '\'' && ch != -1) {sb.Append(valCh); NextCh();}
				if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 23;}
				else {t.kind = 210; break;}
			// A '.' moves to state 1 for a real. Any other character, even 'e', ends the integer,
			// so "1e3" scans as integer "1" then identifier "e3".
			case 25:
				while (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh();}
				if (ch == '.') {sb.Append(valCh); NextCh(); goto case 1;}
				else {t.kind = 1; break;}
			// "0" alone is kind 1, "007" continues in state 25, "0.5" goes to state 1 and "0x" to
			// state 20.
			case 26:
				if (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh(); goto case 25;}
				else if (ch == '.') {sb.Append(valCh); NextCh(); goto case 1;}
				else if (ch == 'x') {sb.Append(valCh); NextCh(); goto case 20;}
				else {t.kind = 1; break;}
			// After "{t", an 's' joins the "{d" path at state 8; whitespace, a quote or 'n' jump
			// straight to the same later states that state 8 uses.
			case 27:
				if (ch >= 9 && ch <= '\n' || ch == '\r' || ch == ' ') {sb.Append(valCh); NextCh(); goto case 9;}
				else if (ch == 's') {sb.Append(valCh); NextCh(); goto case 8;}
				else if (ch == '\'') {sb.Append(valCh); NextCh(); goto case 11;}
				else if (ch == 'n') {sb.Append(valCh); NextCh(); goto case 10;}
				else {t.kind = 210; break;}
			// States 28 to 50 are finished operator tokens, reached from the start table or from a
			// two-character state; for example 44 is ".*" (128), 45 is "<>" (202) and 49 is ">="
			// (207).
			case 28:
				{t.kind = 14; break;}
			case 29:
				{t.kind = 16; break;}
			case 30:
				{t.kind = 18; break;}
			case 31:
				{t.kind = 19; break;}
			case 32:
				{t.kind = 65; break;}
			case 33:
				{t.kind = 78; break;}
			case 34:
				{t.kind = 79; break;}
			case 35:
				{t.kind = 80; break;}
			case 36:
				{t.kind = 81; break;}
			case 37:
				{t.kind = 83; break;}
			case 38:
				{t.kind = 84; break;}
			case 39:
				{t.kind = 85; break;}
			case 40:
				{t.kind = 86; break;}
			case 41:
				{t.kind = 88; break;}
			case 42:
				{t.kind = 89; break;}
			case 43:
				{t.kind = 90; break;}
			case 44:
				{t.kind = 128; break;}
			case 45:
				{t.kind = 202; break;}
			case 46:
				{t.kind = 203; break;}
			case 47:
				{t.kind = 204; break;}
			case 48:
				{t.kind = 205; break;}
			case 49:
				{t.kind = 207; break;}
			case 50:
				{t.kind = 208; break;}
			// A digit makes a real such as ".5" through state 2, '*' makes ".*", and anything else
			// leaves '.' alone as kind 159.
			case 51:
				if (ch >= '0' && ch <= '9') {sb.Append(valCh); NextCh(); goto case 2;}
				else if (ch == '*') {sb.Append(valCh); NextCh(); goto case 44;}
				else {t.kind = 159; break;}
			// '|' alone is kind 82; "||" is kind 83.
			case 52:
				if (ch == '|') {sb.Append(valCh); NextCh(); goto case 37;}
				else {t.kind = 82; break;}
			// '@' alone is kind 91 and "@@" is kind 88. A following name, as in "@@x", is read as
			// a separate identifier token.
			case 53:
				if (ch == '@') {sb.Append(valCh); NextCh(); goto case 41;}
				else {t.kind = 91; break;}
			// '<' alone is kind 206; "<>" and "<=" have their own kinds.
			case 54:
				if (ch == '>') {sb.Append(valCh); NextCh(); goto case 45;}
				else if (ch == '=') {sb.Append(valCh); NextCh(); goto case 47;}
				else {t.kind = 206; break;}
			// '!' must be followed by '=', '>' or '<'; a lone '!' ends as noSym with text "!".
			case 55:
				if (ch == '=') {sb.Append(valCh); NextCh(); goto case 46;}
				else if (ch == '>') {sb.Append(valCh); NextCh(); goto case 48;}
				else if (ch == '<') {sb.Append(valCh); NextCh(); goto case 50;}
				else {t.kind = 210; break;}
			// '>' alone is kind 209; ">=" is kind 207.
			case 56:
				if (ch == '=') {sb.Append(valCh); NextCh(); goto case 49;}
				else {t.kind = 209; break;}

		}
		// Every path except the identifier one ends here, so noSym tokens carry the text they
		// consumed.
		t.val = sb.ToString();
		return t;
	}

	/// <summary>
	/// Line comment "--": it is consumed up to and including the first carriage return or line
	/// feed.
	/// </summary>
	protected bool Comment0() {
		// Saves each piece of reader state that NextCh may change, so the lookahead can be undone
		// when the next character is not a second '-'.
		int level = 1, line0 = line, lineStart0 = lineStart;
		int apx = fBuffer.Pos; int oldPos = pos;
		char oldValCh = valCh; int oldCh = ch;
		NextCh();
		if (ch == '-') {
			NextCh();
			// If EOF comes before a line break, it returns false without rewinding, and NextToken
			// goes on at EOF to produce the EOF token.
			for(;;) {
				if (ch == 13 || ch == 10) {
					level--;
					// The first CR or LF ends the comment and is consumed. With CRLF the LF is
					// left, and the recursive NextToken skips it when AllowSpaces is set. oldEols
					// receives the change in line.
					if (level == 0) { oldEols = line - line0; NextCh(); return true; }
					NextCh();
				} else if (ch == -1) return false;
				else NextCh();
			}
		} else {
			// Undoes the lookahead; if the peeked character was a CR, the line counters are put
			// back as well.
			if (ch == 13) { line--; lineStart = lineStart0; }
			pos = oldPos; fBuffer.Pos = apx; ch = oldCh; valCh = oldValCh;
			return false;
		}
	}

	protected bool Comment1() {
		int level = 1, line0 = line, lineStart0 = lineStart;
		int apx = fBuffer.Pos; int oldPos = pos;
		char oldValCh = valCh; int oldCh = ch;
		NextCh();
		if (ch == '*') {
			NextCh();
			for(;;) {
				if (ch == '*') {
					NextCh();
					if (ch == '/') {
						level--;
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					}
				} else if (ch == '/') {
					NextCh();
					if (ch == '*') {
						level++; NextCh();
					}
				} else if (ch == -1) return false;
				else NextCh();
			}
		} else {
			// Same rewind as in Comment0, leaving the '/' to be scanned as the division operator,
			// kind 85.
			if (ch == 13) { line--; lineStart = lineStart0; }
			pos = oldPos; fBuffer.Pos = apx; ch = oldCh; valCh = oldValCh;
			return false;
		}
	}
} // end Scanner
}
