/*
 * Turns MySQL-flavoured SQL text into tokens, one per NextToken call, using a character-driven
 * state machine. InitInternal fills two tables that NextToken reads: the `ignore` table marks
 * characters to skip between tokens, and the `start` table maps a token's first character to a
 * starting state. NextToken skips ignored characters and comments (via Comment0, Comment1 and
 * Comment2), then follows goto-chained cases. It appends each consumed character to a buffer until
 * no transition applies, and the case it stops in sets the token kind. Unquoted words go through
 * CheckLiteral, which turns keywords into their own kinds. All methods share the inherited reader
 * state (ch, valCh, pos, line, lineStart, fBuffer, oldEols), which the comment readers save and
 * rewind when a peek fails.
 */
using System;
using System.Text;


namespace lanleRa.PelroTec.Engine.QueryBuilder {
internal class MySQLANSIScanner : BaseScanner
{
	/// <summary>
	/// The number of distinct UTF-16 code units, 0 through 65535.
	/// </summary>
	public const int charSetSize = 65536;

	public const int maxT = 235;

	/// <summary>
	/// noSym equals maxT. It is the kind given to any character sequence that no case accepts, such
	/// as a lone '&amp;' or an unterminated quoted string.
	/// </summary>
	public const int noSym = 235;
	/// <summary>
	/// Kind 0 is produced by NextToken's -1 case, which is reached once ch is -1 after whitespace
	/// and comments are skipped.
	/// </summary>
	public const int _EOF = 0;
	/// <summary>
	/// Kinds 1 to 10 are the values NextToken's accepting cases assign to literals, identifiers and
	/// the three parameter forms.
	/// </summary>
	public const int _integer = 1;
	public const int _Real = 2;
	public const int _ODBCDateTime = 3;
	public const int _NonQuotedIdentifier = 4;
	public const int _QuotedIdentifier = 5;
	public const int _HexLiteral = 6;
	public const int _ASCIIStringLiteral = 7;
	public const int _ParameterQuestion = 8;
	public const int _ParameterSemicolon = 9;
	public const int _ParameterAtSign = 10;
	/// <summary>
	/// These values match the first sixteen kinds assigned in CheckLiteral (11 through 26). Higher
	/// kinds appear only as bare numbers in CheckLiteral and NextToken.
	/// </summary>
	public const int _AVG = 11;
	public const int _GROUPCONCAT = 12;
	public const int _MIN = 13;
	public const int _MAX = 14;
	public const int _SUM = 15;
	public const int _BITAND = 16;
	public const int _BITOR = 17;
	public const int _BITXOR = 18;
	public const int _STD = 19;
	public const int _STDDEV = 20;
	public const int _STDDEVPOP = 21;
	public const int _STDDEVSAMP = 22;
	public const int _VARPOP = 23;
	public const int _VARSAMP = 24;
	public const int _VARIANCE = 25;
	public const int _COUNT = 26;

	/// <summary>
	/// Fills the lookup tables that NextToken and its whitespace loop read. Until this runs, those
	/// tables hold none of the entries set below.
	/// </summary>
	public override void InitInternal() {
		// Codes 1 through 32 (control characters, tab, CR, LF and space) are skipped before a
		// token when AllowSpaces is set. Code 0 is not in this set.
		ignore[1] = true;ignore[2] = true;ignore[3] = true;ignore[4] = true;ignore[5] = true;
		ignore[6] = true;ignore[7] = true;ignore[8] = true;ignore[9] = true;
		ignore[10] = true;ignore[11] = true;ignore[12] = true;ignore[13] = true;
		ignore[14] = true;ignore[15] = true;ignore[16] = true;ignore[17] = true;
		ignore[18] = true;ignore[19] = true;ignore[20] = true;ignore[21] = true;
		ignore[22] = true;ignore[23] = true;ignore[24] = true;ignore[25] = true;
		ignore[26] = true;
		ignore[27] = true;
		ignore[28] = true;
		ignore[29] = true;
		ignore[30] = true;
		ignore[31] = true;
		ignore[32] = true;

		// DefaultState is set to 18, the unquoted-identifier case in NextToken. No letter, digit 1
		// to 9 being aside, or '$' or '~' gets an entry below, so such characters have no start
		// value of their own here.
		start.DefaultState = _BITXOR;
		// Every control character and the space map to state 0, so when AllowSpaces is off, a
		// space becomes a one-character noSym token.
		start[  1] =   0; start[  2] =   0; start[  3] =   0; start[  4] =   0; start[  5] =   0; start[  6] =   0; start[  7] =   0; start[  8] =   0; start[  9] =   0;
		start[ 10] =   0; start[ 11] =   0; start[ 12] =   0; start[ 13] =   0; start[ 14] =   0; start[ 15] =   0; start[ 16] =   0; start[ 17] =   0; start[ 18] =   0;
		start[ 19] =   0; start[ 20] =   0; start[ 21] =   0; start[ 22] =   0; start[ 23] =   0; start[ 24] =   0; start[ 25] =   0; start[ 26] =   0; start[ 27] =   0;
		// '!' goes to 81 for the '!' operators, '"' goes to state 20 (value of _STDDEV) for
		// double-quoted identifiers, and '#' goes to 0. A '#' is therefore noSym unless
		// AllowComments lets Comment0 consume it first.
		start[ 28] =   0; start[ 29] =   0; start[ 30] =   0; start[ 31] =   0; start[ 32] =   0; start[ 33] =  81; start[ 34] = _STDDEV; start[ 35] =   0;
		// A single quote goes to state 24 (value of _VARSAMP), which reads string literals. '%',
		// parentheses, '*', '+', ',' and '-' go to states that end at once with a fixed kind.
		start[ 37] =  72; start[ 38] =   0; start[ 39] = _VARSAMP; start[ 40] =  64; start[ 41] =  65; start[ 42] =  66; start[ 43] =  69; start[ 44] =  63; start[ 45] =  70;
		// '0' gets its own state 49 because only it may be followed by 'x' for a hex literal. The
		// digits '1' to '9' share state 48.
		start[ 46] =  79; start[ 47] =  71; start[ 48] =  49; start[ 49] =  48; start[ 50] =  48; start[ 51] =  48; start[ 52] =  48; start[ 53] =  48; start[ 54] =  48;
		// ':' (51), '?' (50) and '@' (52) begin the three parameter forms. '<', '=' and '>' begin
		// the comparison operators.
		start[ 55] =  48; start[ 56] =  48; start[ 57] =  48; start[ 58] =  51; start[ 59] =  62; start[ 60] =  80; start[ 61] =  68; start[ 62] =  82; start[ 63] =  50;
		start[ 64] =  52;
		// The backtick goes to state 19 (value of _STD), which reads backtick-quoted identifiers.
		// The characters '[', '\', ']', '^', '|' and '}' map to 0 and so yield noSym.
		start[ 91] =   0; start[ 92] =   0; start[ 93] =   0; start[ 94] =   0; start[ 96] = _STD;
		// '{' goes to state 8, the start of the brace-delimited date/time literal.
		start[123] =   8; start[124] =   0; start[125] =   0;
	}

	/// <summary>
	/// Assigns a keyword kind when the token's text, lowercased with the invariant culture, matches
	/// an entry. The match is case-insensitive, so "Select" and "SELECT" both get kind 48. Any
	/// other text leaves the kind the caller set, which is 4 when called from NextToken's case 18.
	/// </summary>
	public override void CheckLiteral(Token t) {
		switch (t.val.ToLowerInvariant()) {
			case "avg": t.kind = 11; break;
			case "group_concat": t.kind = 12; break;
			case "min": t.kind = 13; break;
			case "max": t.kind = 14; break;
			case "sum": t.kind = 15; break;
			case "bit_and": t.kind = 16; break;
			case "bit_or": t.kind = 17; break;
			case "bit_xor": t.kind = 18; break;
			case "std": t.kind = 19; break;
			case "stddev": t.kind = 20; break;
			case "stddev_pop": t.kind = 21; break;
			case "stddev_samp": t.kind = 22; break;
			case "var_pop": t.kind = 23; break;
			case "var_samp": t.kind = 24; break;
			case "variance": t.kind = 25; break;
			case "count": t.kind = 26; break;
			case "order": t.kind = 28; break;
			case "by": t.kind = 29; break;
			case "asc": t.kind = 31; break;
			case "desc": t.kind = 32; break;
			case "union": t.kind = 33; break;
			case "all": t.kind = 34; break;
			case "where": t.kind = 37; break;
			case "having": t.kind = 38; break;
			case "for": t.kind = 39; break;
			case "update": t.kind = 40; break;
			case "lock": t.kind = 41; break;
			case "in": t.kind = 42; break;
			case "share": t.kind = 43; break;
			case "mode": t.kind = 44; break;
			case "procedure": t.kind = 45; break;
			case "limit": t.kind = 46; break;
			case "offset": t.kind = 47; break;
			case "select": t.kind = 48; break;
			case "distinct": t.kind = 49; break;
			case "distinctrow": t.kind = 50; break;
			case "high_priority": t.kind = 51; break;
			case "straight_join": t.kind = 52; break;
			case "sql_small_result": t.kind = 53; break;
			case "sql_big_result": t.kind = 54; break;
			case "sql_buffer_result": t.kind = 55; break;
			case "sql_cache": t.kind = 56; break;
			case "sql_no_cache": t.kind = 57; break;
			case "sql_calc_found_rows": t.kind = 58; break;
			case "into": t.kind = 59; break;
			case "outfile": t.kind = 60; break;
			case "fields": t.kind = 61; break;
			case "terminated": t.kind = 62; break;
			case "optionally": t.kind = 63; break;
			case "enclosed": t.kind = 64; break;
			case "escaped": t.kind = 65; break;
			case "lines": t.kind = 66; break;
			case "starting": t.kind = 67; break;
			case "dumpfile": t.kind = 68; break;
			case "group": t.kind = 69; break;
			case "with": t.kind = 70; break;
			case "rollup": t.kind = 71; break;
			case "as": t.kind = 74; break;
			case "from": t.kind = 75; break;
			case "cross": t.kind = 76; break;
			case "join": t.kind = 77; break;
			case "inner": t.kind = 78; break;
			case "left": t.kind = 79; break;
			case "right": t.kind = 80; break;
			case "full": t.kind = 81; break;
			case "outer": t.kind = 82; break;
			case "on": t.kind = 83; break;
			case "or": t.kind = 84; break;
			case "and": t.kind = 85; break;
			case "not": t.kind = 86; break;
			case "true": t.kind = 88; break;
			case "false": t.kind = 89; break;
			case "is": t.kind = 90; break;
			case "null": t.kind = 91; break;
			case "like": t.kind = 92; break;
			case "escape": t.kind = 93; break;
			case "between": t.kind = 94; break;
			case "exists": t.kind = 95; break;
			case "some": t.kind = 96; break;
			case "any": t.kind = 97; break;
			case "mod": t.kind = 102; break;
			case "div": t.kind = 103; break;
			// NextToken routes '~' to case 18, and that case also accepts identifier characters
			// after it. Only a bare "~" gets kind 104 here; "~x" stays an identifier.
			case "~": t.kind = 104; break;
			case "interval": t.kind = 105; break;
			case "microsecond": t.kind = 106; break;
			case "second": t.kind = 107; break;
			case "minute": t.kind = 108; break;
			case "hour": t.kind = 109; break;
			case "day": t.kind = 110; break;
			case "week": t.kind = 111; break;
			case "month": t.kind = 112; break;
			case "quarter": t.kind = 113; break;
			case "year": t.kind = 114; break;
			case "second_microsecond": t.kind = 115; break;
			case "minute_microsecond": t.kind = 116; break;
			case "minute_second": t.kind = 117; break;
			case "hour_microsecond": t.kind = 118; break;
			case "hour_second": t.kind = 119; break;
			case "hour_minute": t.kind = 120; break;
			case "day_microsecond": t.kind = 121; break;
			case "day_second": t.kind = 122; break;
			case "day_minute": t.kind = 123; break;
			case "day_hour": t.kind = 124; break;
			case "year_month": t.kind = 125; break;
			case "convert": t.kind = 126; break;
			case "using": t.kind = 127; break;
			case "separator": t.kind = 128; break;
			case "case": t.kind = 129; break;
			case "when": t.kind = 130; break;
			case "then": t.kind = 131; break;
			case "else": t.kind = 132; break;
			case "end": t.kind = 133; break;
			case "bool": t.kind = 134; break;
			case "boolean": t.kind = 135; break;
			case "date": t.kind = 136; break;
			case "datetime": t.kind = 137; break;
			case "time": t.kind = 138; break;
			case "tinyblob": t.kind = 139; break;
			case "tinytext": t.kind = 140; break;
			case "mediumblob": t.kind = 141; break;
			case "mediumtext": t.kind = 142; break;
			case "longblob": t.kind = 143; break;
			case "longtext": t.kind = 144; break;
			case "geometry": t.kind = 145; break;
			case "point": t.kind = 146; break;
			case "linestring": t.kind = 147; break;
			case "polygon": t.kind = 148; break;
			case "multigeometry": t.kind = 149; break;
			case "multipoint": t.kind = 150; break;
			case "multilinestring": t.kind = 151; break;
			case "multipolygon": t.kind = 152; break;
			case "bit": t.kind = 153; break;
			case "tinyint": t.kind = 154; break;
			case "smallint": t.kind = 155; break;
			case "mediumint": t.kind = 156; break;
			case "int": t.kind = 157; break;
			case "integer": t.kind = 158; break;
			case "bigint": t.kind = 159; break;
			case "timestamp": t.kind = 160; break;
			case "nchar": t.kind = 161; break;
			case "nvarchar": t.kind = 162; break;
			case "varchar": t.kind = 163; break;
			case "national": t.kind = 164; break;
			case "char": t.kind = 165; break;
			case "character": t.kind = 166; break;
			case "varying": t.kind = 167; break;
			case "binary": t.kind = 168; break;
			case "varbinary": t.kind = 169; break;
			case "blob": t.kind = 170; break;
			case "text": t.kind = 171; break;
			case "float": t.kind = 172; break;
			case "double": t.kind = 173; break;
			case "precision": t.kind = 174; break;
			case "decimal": t.kind = 175; break;
			case "dec": t.kind = 176; break;
			case "numeric": t.kind = 177; break;
			case "fixed": t.kind = 178; break;
			case "enum": t.kind = 179; break;
			case "set": t.kind = 180; break;
			case "cast": t.kind = 181; break;
			case "f_connections": t.kind = 183; break;
			case "f_cpu_busy": t.kind = 184; break;
			case "f_cursor_rows": t.kind = 185; break;
			case "f_datefirst": t.kind = 186; break;
			case "f_dbts": t.kind = 187; break;
			case "f_error": t.kind = 188; break;
			case "f_fetch_status": t.kind = 189; break;
			case "f_identity": t.kind = 190; break;
			case "f_idle": t.kind = 191; break;
			case "f_io_busy": t.kind = 192; break;
			case "f_langid": t.kind = 193; break;
			case "f_language": t.kind = 194; break;
			case "f_lock_timeout": t.kind = 195; break;
			case "f_max_connections": t.kind = 196; break;
			case "f_max_precision": t.kind = 197; break;
			case "f_nestlevel": t.kind = 198; break;
			case "f_options": t.kind = 199; break;
			case "f_pack_received": t.kind = 200; break;
			case "f_pack_sent": t.kind = 201; break;
			case "f_packet_errors": t.kind = 202; break;
			case "f_procid": t.kind = 203; break;
			case "f_remserver": t.kind = 204; break;
			case "f_rowcount": t.kind = 205; break;
			case "f_servername": t.kind = 206; break;
			case "f_servicename": t.kind = 207; break;
			case "f_spid": t.kind = 208; break;
			case "f_textsize": t.kind = 209; break;
			case "f_timeticks": t.kind = 210; break;
			case "f_total_errors": t.kind = 211; break;
			case "f_total_read": t.kind = 212; break;
			case "f_total_write": t.kind = 213; break;
			case "f_trancount": t.kind = 214; break;
			case "f_version": t.kind = 215; break;
			case "stdev": t.kind = 216; break;
			case "action": t.kind = 217; break;
			case "no": t.kind = 218; break;
			case "key": t.kind = 219; break;
			case "collate": t.kind = 220; break;
			case "current_timestamp": t.kind = 221; break;
			case "current_user": t.kind = 222; break;
			case "extract": t.kind = 232; break;
			case "timezone_hour": t.kind = 233; break;
			case "timezone_minute": t.kind = 234; break;
			// Non-keywords fall through unchanged.
			default: break;
		}
	}

	/// <summary>
	/// Returns the next token with its kind, text and start position. Reaching end of input gives
	/// kind 0, and text that matches no rule gives noSym rather than an exception.
	/// </summary>
	public override Token NextToken() {
		// This check skips ignorable characters only while AllowSpaces is true. The ch != -1 test
		// keeps the -1 end marker from being used as an array index.
		while (ch != -1 && AllowSpaces && ignore[ch])
			NextCh();
		// The tests short-circuit. Comment1 or Comment2 first checks the character after '-' or
		// '/', and if it does not continue a comment the reader is rewound so the same character
		// is tokenized normally. A consumed comment leads to a recursive call, so whitespace and
		// further comments after it are skipped too.
		if (AllowComments && (ch == '#' && Comment0() || ch == '-' && Comment1() || ch == '/' && Comment2()))
			return NextToken();

		StringBuilder buf = new StringBuilder();
		Token t = new Token();
		// The position is recorded before the first character is consumed. Columns count from 1: a
		// token at offset 10 on a line that begins at offset 4 gets column 7.
		t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line; 
		// The first character alone picks the state, and -1 marks end of input.
		int state = ch == -1 ? -1 : (int)start[ch];
		// The first character is always appended and consumed here, so every case below starts by
		// examining the second character.
		buf.Append(valCh); NextCh();

		switch (state) {
			case -1: { t.kind = 0; break; } // NextCh already done
			// The single unrecognised character is already consumed, so scanning cannot get stuck
			// on it.
			case 0: { t.kind = noSym; break; }   // NextCh already done
			// This is reached from case 79 after a '.' followed by a digit: ".5" is read as a real
			// (kind 2), and ".5e3" continues into the exponent.
			case 1:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 1;}
				else if ((ch == 'e')) {buf.Append(valCh); NextCh(); goto case 2;}
				else { t.kind = 2; break;}
			// An exponent needs at least one digit, optionally after a sign. With "1.5e" or ".5e+"
			// followed by something else, the token ends as noSym, with the partial text as its
			// value.
			case 2:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 4;}
				else if ((ch == '+' || ch == '-')) {buf.Append(valCh); NextCh(); goto case 3;}
				else {t.kind = noSym; break;}
			case 3:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 4;}
				else {t.kind = noSym; break;}
			case 4:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 4;}
				else {t.kind = 2; break;}
			// This is the exponent of a number with no dot, entered from cases 48 and 49. For
			// example "12e3" becomes a real (kind 2), while "12e" is noSym.
			case 5:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 7;}
				else if ((ch == '+' || ch == '-')) {buf.Append(valCh); NextCh(); goto case 6;}
				else {t.kind = noSym; break;}
			case 6:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 7;}
				else {t.kind = noSym; break;}
			case 7:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 7;}
				else {t.kind = 2; break;}
			// This reads the brace literal. After '{', one optional blank is allowed, then 'd',
			// 't' or 't' followed by 's'. Two blanks, as in "{  d", fail with noSym.
			case 8:
				if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {buf.Append(valCh); NextCh(); goto case 9;}
				else if ((ch == 't')) {buf.Append(valCh); NextCh(); goto case 53;}
				else if ((ch == 'd')) {buf.Append(valCh); NextCh(); goto case 10;}
				else {t.kind = noSym; break;}
			case 9:
				if ((ch == 't')) {buf.Append(valCh); NextCh(); goto case 53;}
				else if ((ch == 'd')) {buf.Append(valCh); NextCh(); goto case 10;}
				else {t.kind = noSym; break;}
			// After the letter(s), one optional blank, then an optional 'n', then the opening
			// quote.
			case 10:
				if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {buf.Append(valCh); NextCh(); goto case 11;}
				else if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 13;}
				else if ((ch == 'n')) {buf.Append(valCh); NextCh(); goto case 12;}
				else {t.kind = noSym; break;}
			case 11:
				if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 13;}
				else if ((ch == 'n')) {buf.Append(valCh); NextCh(); goto case 12;}
				else {t.kind = noSym; break;}
			case 12:
				if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 13;}
				else {t.kind = noSym; break;}
			// Inside the quoted part, any character except the closing quote is taken. Hitting the
			// end of input here yields noSym.
			case 13:
				if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 14;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 13;}
				else {t.kind = noSym; break;}
			// After a closing quote, another quote resumes the quoted text through case 16 (a
			// doubled quote), and '}' completes the literal. A single blank may come before '}',
			// as case 15 allows only '}' after it.
			case 14:
				if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {buf.Append(valCh); NextCh(); goto case 15;}
				else if ((ch == '}')) {buf.Append(valCh); NextCh(); goto case 17;}
				else if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 16;}
				else {t.kind = noSym; break;}
			case 15:
				if ((ch == '}')) {buf.Append(valCh); NextCh(); goto case 17;}
				else {t.kind = noSym; break;}
			case 16:
				if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 14;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 16;}
				else {t.kind = noSym; break;}
			// For example "{d '2020-01-01'}" runs 8, 10, 11, 13, 14, 17 and yields kind 3, with
			// the braces kept in the value.
			case 17: {t.kind = 3; break;}
			// This case accepts identifier characters: '$', '_', ASCII letters and digits, code 0
			// and every code from '~' upward. The value is stored before CheckLiteral because
			// CheckLiteral reads t.val. The early return skips the assignment at the end of the
			// method.
			case 18:
				if ((ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {buf.Append(valCh); NextCh(); goto case 18;}
				else {t.kind = 4; t.val = buf.ToString(); CheckLiteral(t); return t;}
			// Backtick-quoted identifiers end at the first backtick with no doubling escape. So
			// "`a``b`" yields two kind-5 tokens, "`a`" and "`b`", and the quotes stay in the
			// value.
			case 19:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 21;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 19;}
				else {t.kind = noSym; break;}
			// Same as case 19, but the identifier is delimited by double quotes.
			case 20:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 21;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 20;}
				else {t.kind = noSym; break;}
			case 21: {t.kind = 5; break;}
			// After "0x" at least one hex digit is required. With "0x" followed by anything else,
			// the token is "0x" with kind noSym.
			case 22:
				if ((ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')) {buf.Append(valCh); NextCh(); goto case 23;}
				else { t.kind = noSym; break;}
			case 23:
				if ((ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')) {buf.Append(valCh); NextCh(); goto case 23;}
				else {t.kind = 6; break;}
			// Single-quoted string. A doubled quote continues the string through cases 25 and 26,
			// so 'it''s' runs 24, 25, 26, 25 and ends with kind 7, its value keeping both quote
			// pairs. Backslashes get no special handling.
			case 24:
				if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 25;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 24;}
				else {t.kind = noSym; break;}
			case 25:
				if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 26;}
				else {t.kind = 7; break;}
			case 26:
				if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 25;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 26;}
				else {t.kind = noSym; break;}
			// A '?' followed by identifier characters, as in "?id", gives kind 8.
			case 27:
				if ((ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {buf.Append(valCh); NextCh(); goto case 27;}
				else {t.kind = 8; break;}
			// The quoted '?' forms, unlike case 19, allow a doubled backtick inside, so "?`a``b`"
			// is one kind-8 token.
			case 28:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 29;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 28;}
				else {t.kind = noSym; break;}
			case 29:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 30;}
				else {t.kind = 8; break;}
			case 30:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 29;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 30;}
				else {t.kind = noSym; break;}
			case 31:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 32;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 31;}
				else {t.kind = noSym; break;}
			case 32:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 33;}
				else {t.kind = 8; break;}
			case 33:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 32;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 33;}
				else {t.kind = noSym; break;}
			// This is the ':' counterpart of cases 27 to 33, producing kind 9 in the same
			// unquoted, backtick and double-quote forms.
			case 34:
				if ((ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {buf.Append(valCh); NextCh(); goto case 34;}
				else {t.kind = 9; break;}
			case 35:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 36;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 35;}
				else {t.kind = noSym; break;}
			case 36:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 37;}
				else {t.kind = 9; break;}
			case 37:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 36;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 37;}
				else {t.kind = noSym; break;}
			case 38:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 39;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 38;}
				else {t.kind = noSym; break;}
			case 39:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 40;}
				else {t.kind = 9; break;}
			case 40:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 39;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 40;}
				else {t.kind = noSym; break;}
			// This is the '@' counterpart, producing kind 10 in the same three forms.
			case 41:
				if ((ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {buf.Append(valCh); NextCh(); goto case 41;}
				else {t.kind = 10; break;}
			case 42:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 43;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 42;}
				else {t.kind = noSym; break;}
			case 43:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 44;}
				else {t.kind = 10; break;}
			case 44:
				if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 43;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 44;}
				else {t.kind = noSym; break;}
			case 45:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 46;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 45;}
				else {t.kind = noSym; break;}
			case 46:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 47;}
				else {t.kind = 10; break;}
			case 47:
				if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 46;}
				else if ((ch != -1)) {buf.Append(valCh); NextCh(); goto case 47;}
				else {t.kind = noSym; break;}
			// An integer (kind 1) continues with more digits, turns into a real on '.' or 'e', and
			// ends otherwise. A leading '-' is a separate token, so "-5" is kind 99 then kind 1.
			case 48:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 48;}
				else if ((ch == '.')) {buf.Append(valCh); NextCh(); goto case 54;}
				else if ((ch == 'e')) {buf.Append(valCh); NextCh(); goto case 5;}
				else {t.kind = 1; break;}
			// This adds the hex branch to case 48. "007" goes on through case 48 as an integer,
			// and "0x1f" goes through 22 and 23 to kind 6.
			case 49:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 48;}
				else if ((ch == '.')) {buf.Append(valCh); NextCh(); goto case 54;}
				else if ((ch == 'e')) {buf.Append(valCh); NextCh(); goto case 5;}
				else if ((ch == 'x')) {buf.Append(valCh); NextCh(); goto case 22;}
				else {t.kind = 1; break;}
			// The character after '?' chooses the unquoted, backtick or double-quote form. A bare
			// "?" is itself a kind-8 parameter.
			case 50:
				if ((ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {buf.Append(valCh); NextCh(); goto case 27;}
				else if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 28;}
				else if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 31;}
				else {t.kind = 8; break;}
			// This is the same choice for ':'. A bare ":" is kind 9.
			case 51:
				if ((ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {buf.Append(valCh); NextCh(); goto case 34;}
				else if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 35;}
				else if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 38;}
				else {t.kind = 9; break;}
			// This is the same choice for '@'. A bare "@" is kind 10.
			case 52:
				if ((ch == 0 || ch == '$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {buf.Append(valCh); NextCh(); goto case 41;}
				else if ((ch == '`')) {buf.Append(valCh); NextCh(); goto case 42;}
				else if ((ch == '"')) {buf.Append(valCh); NextCh(); goto case 45;}
				else {t.kind = 10; break;}
			// This is reached after 't': an 's' makes "ts" and rejoins the 'd' path at case 10.
			// Otherwise the same blank, 'n' or quote continuations as case 10 apply.
			case 53:
				if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {buf.Append(valCh); NextCh(); goto case 11;}
				else if ((ch == 's')) {buf.Append(valCh); NextCh(); goto case 10;}
				else if ((ch == '\'')) {buf.Append(valCh); NextCh(); goto case 13;}
				else if ((ch == 'n')) {buf.Append(valCh); NextCh(); goto case 12;}
				else {t.kind = noSym; break;}
			// A number followed by a dot is a real even with nothing after the dot, so "5." is
			// kind 2. "5.e3" takes the exponent path through case 56.
			case 54:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 55;}
				else if ((ch == 'e')) {buf.Append(valCh); NextCh(); goto case 56;}
				else {t.kind = 2; break;}
			case 55:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 55;}
				else if ((ch == 'e')) {buf.Append(valCh); NextCh(); goto case 57;}
				else {t.kind = 2; break;}
			// The exponent states after a dotted number mirror cases 2 to 4 and 5 to 7. A sign
			// must be followed by a digit, or the result is noSym.
			case 56:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 58;}
				else if ((ch == '+' || ch == '-')) {buf.Append(valCh); NextCh(); goto case 59;}
				else {t.kind = noSym; break;}
			case 57:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 60;}
				else if ((ch == '+' || ch == '-')) {buf.Append(valCh); NextCh(); goto case 61;}
				else {t.kind = noSym; break;}
			case 58:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 58;}
				else {t.kind = 2; break;}
			case 59:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 58;}
				else {t.kind = noSym; break;}
			case 60:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 60;}
				else {t.kind = 2; break;}
			case 61:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 60;}
				else {t.kind = noSym; break;}
			// Each of these states ends the token at once on its single character, or on the pair
			// recorded by the case that jumped here.
			case 62: {t.kind = 27; break;}
			case 63: {t.kind = 30; break;}
			case 64: {t.kind = 35; break;}
			case 65: {t.kind = 36; break;}
			case 66: {t.kind = 72; break;}
			case 67: {t.kind = 73; break;}
			case 68: {t.kind = 87; break;}
			case 69: {t.kind = 98; break;}
			case 70: {t.kind = 99; break;}
			case 71: {t.kind = 100; break;}
			case 72: {t.kind = 101; break;}
			case 73: {t.kind = 223; break;}
			case 74: {t.kind = 224; break;}
			case 75: {t.kind = 226; break;}
			case 76: {t.kind = 228; break;}
			case 77: {t.kind = 229; break;}
			case 78: {t.kind = 231; break;}
			// A '.' followed by a digit starts a real, as in ".5". ".*" becomes kind 73, and a
			// lone '.' is kind 182.
			case 79:
				if ((ch >= '0' && ch <= '9')) {buf.Append(valCh); NextCh(); goto case 1;}
				else if ((ch == '*')) {buf.Append(valCh); NextCh(); goto case 67;}
				else {t.kind = 182; break;}
			// '<' may extend to "<>" (223), "<=" (225) or "<=>" (231). Alone it is kind 227.
			case 80:
				if ((ch == '>')) {buf.Append(valCh); NextCh(); goto case 73;}
				else if ((ch == '=')) {buf.Append(valCh); NextCh(); goto case 83;}
				else {t.kind = 227; break;}
			// '!' must be followed by '=', '>' or '<', giving kinds 224, 226 and 229. A lone '!'
			// is noSym.
			case 81:
				if ((ch == '=')) {buf.Append(valCh); NextCh(); goto case 74;}
				else if ((ch == '>')) {buf.Append(valCh); NextCh(); goto case 75;}
				else if ((ch == '<')) {buf.Append(valCh); NextCh(); goto case 77;}
				else {t.kind = noSym; break;}
			// ">=" gives kind 228 and a lone '>' gives 230.
			case 82:
				if ((ch == '=')) {buf.Append(valCh); NextCh(); goto case 76;}
				else {t.kind = 230; break;}
			// This is reached after "<=". A following '>' makes the three-character "<=>".
			case 83:
				if ((ch == '>')) {buf.Append(valCh); NextCh(); goto case 78;}
				else {t.kind = 225; break;}

		}
		// Every path except case 18 reaches here, including noSym results, so error tokens also
		// carry the text they consumed.
		t.val = buf.ToString();
		return t;
	}

	/// <summary>
	/// A '#' comment ends at the first CR (code 13) or LF (code 10), which is consumed.
	/// At end of input it returns false after consuming everything, and NextToken then yields EOF.
	/// </summary>
	protected bool Comment0() {
		// level starts at 1 and the first CR or LF brings it to 0, so these comments never nest.
		// oldEols records how many lines the comment spanned.
		int level = 1, line0 = line;
		// This skips the '#'. After a CR LF pair only the CR is consumed, so the LF is left for
		// NextToken's whitespace loop, or becomes a noSym token if AllowSpaces is off.
		NextCh();
		for(;;) {
			if (ch == 13 || ch == 10) { level--;
				if (level == 0) { oldEols = line - line0; NextCh(); return true; }
				NextCh();
			} else if (ch == -1) return false;
			else NextCh();
		}
	}

	/// <summary>
	/// A '--' comment, ending at CR or LF. No space is needed after the dashes, so "5--3" is 5
	/// followed by a comment.
	/// </summary>
	protected bool Comment1() {
		// The reader position, line data, buffer position and current characters are saved so the
		// one-character peek can be undone when the second '-' is missing.
		int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart;
		int beg_pos = fBuffer.Pos;
		int beg_ch = ch;
		char beg_valCh = valCh;
		
		NextCh();
		// Once "--" is confirmed, the body is read exactly as in Comment0. An unterminated comment
		// consumes the rest of the input and returns false, and NextToken then yields kind 0.
		if (ch == '-') {NextCh();
		for(;;) {
			if (ch == 13 || ch == 10) { level--;
				if (level == 0) { oldEols = line - line0; NextCh(); return true; }
				NextCh();
			} else if (ch == -1) return false;
			else NextCh();
		}
		} else {
			// Rewinding restores the '-' as the current character, so NextToken scans it as the
			// minus token (kind 99). When the peeked character was CR, line is stepped back by one
			// and lineStart restored before the rewind.
			if (ch == 13) { line--; lineStart = lineStart0; }
			pos = pos0; fBuffer.Pos = beg_pos; ch = beg_ch; valCh = beg_valCh;
		}
		return false;
	}

	protected bool Comment2() {
		int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart;
		int beg_pos = fBuffer.Pos;
		int beg_ch = ch;
		char beg_valCh = valCh;
		
		NextCh();
		if (ch == '*') {NextCh();
		for(;;) {
			if (ch == '*') {
				NextCh();
				if (ch == '/') { level--;
					if (level == 0) { oldEols = line - line0; NextCh(); return true; }
					NextCh();
				}
			} else if (ch == '/') {
				NextCh();
				if (ch == '*') { level++; NextCh(); }
			} else if (ch == -1) return false;
			else NextCh();
		}
		} else {
			if (ch == 13) { line--; lineStart = lineStart0; }
			// On rewind the '/' is restored as the current character, so NextToken scans it as the
			// division token (kind 100).
			pos = pos0; fBuffer.Pos = beg_pos; ch = beg_ch; valCh = beg_valCh;
		}
		return false;
	}


} // end MySQLANSIScanner
}
