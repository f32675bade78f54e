using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
	/// <summary>
	/// Keeps its position and character state in the inherited fields (ch, valCh, pos, line,
	/// lineStart, fBuffer), so tokens must be read one after another through NextToken.
	/// </summary>
	internal class MySQLScanner : BaseScanner {

		// SQL Lexer

		public const int charSetSize = 0x10000;
		/// <summary>
		/// maxT and noSym share the value 235; noSym is the kind NextToken gives to text it cannot
		/// match, so a parser can tell it apart from every real kind below it.
		/// </summary>
		public const int maxT = 235;
		public const int noSym= 235;
		/// <summary>
		/// Kinds 0 to 10 are the token classes that NextToken itself produces; the keyword kinds
		/// from 11 upward are assigned only by CheckLiteral.
		/// </summary>
		public const int _EOF = 0;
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
		/// Kinds 11 to 26 are the aggregate-function keywords; CheckLiteral maps their text onto
		/// these constants.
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
		/// Fills two tables indexed by character code: ignore, for characters skipped between
		/// tokens, and start, for the state in which NextToken begins on a given first character.
		/// </summary>
		public override void InitInternal() {

			// Character codes 1 to 32 are all marked; the named constants here and in the start
			// table are used only for their numbers, 10 to 26, so that together with the literals
			// the whole range is covered.
			ignore[1] = true;
			ignore[2] = true;
			ignore[3] = true;
			ignore[4] = true;
			ignore[5] = true;
			ignore[6] = true;
			ignore[7] = true;
			ignore[8] = true;
			ignore[9] = true;
			ignore[_ParameterAtSign] = true;
			ignore[_AVG] = true;
			ignore[_GROUPCONCAT] = true;
			ignore[_MIN] = true;
			ignore[_MAX] = true;
			ignore[_SUM] = true;
			ignore[_BITAND] = true;
			ignore[_BITOR] = true;
			ignore[_BITXOR] = true;
			ignore[_STD] = true;
			ignore[_STDDEV] = true;
			ignore[_STDDEVPOP] = true;
			ignore[_STDDEVSAMP] = true;
			ignore[_VARPOP] = true;
			ignore[_VARSAMP] = true;
			ignore[_VARIANCE] = true;
			ignore[_COUNT] = true;
			ignore[27] = true;
			ignore[28] = true;
			ignore[29] = true;
			ignore[30] = true;
			ignore[31] = true;
			ignore[32] = true;

			// The default holds 18, the identifier state of NextToken; letters, '$', '_', '~' and
			// every code above 127 get no entry here and so begin identifiers.
			start.DefaultState = _BITXOR;
			// A start state of 0 makes NextToken return the single character as noSym, so control
			// characters, and spaces when AllowSpaces is false, come back as unknown tokens.
			start[(int)1] = (0);
			start[(int)2] = (0);
			start[(int)3] = (0);
			start[(int)4] = (0);
			start[(int)5] = (0);
			start[(int)6] = (0);
			start[(int)7] = (0);
			start[(int)8] = (0);
			start[(int)9] = (0);
			start[(int)_ParameterAtSign] = (0);
			start[(int)_AVG] = (0);
			start[(int)_GROUPCONCAT] = (0);
			start[(int)_MIN] = (0);
			start[(int)_MAX] = (0);
			start[(int)_SUM] = (0);
			start[(int)_BITAND] = (0);
			start[(int)_BITOR] = (0);
			start[(int)_BITXOR] = (0);
			start[(int)_STD] = (0);
			start[(int)_STDDEV] = (0);
			start[(int)_STDDEVPOP] = (0);
			start[(int)_STDDEVSAMP] = (0);
			start[(int)_VARPOP] = (0);
			start[(int)_VARSAMP] = (0);
			start[(int)_VARIANCE] = (0);
			start[(int)_COUNT] = (0);
			start[(int)27] = (0);
			start[(int)28] = (0);
			start[(int)29] = (0);
			start[(int)30] = (0);
			start[(int)31] = (0);
			start[(int)32] = (0);
			// '!' begins the comparison states; it has no single-character token of its own.
			start[(int)33] = (74);
			// 26 here is the double-quoted string state, reached through the value of _COUNT.
			start[(int)34] = (_COUNT);
			start[(int)35] = (0);
			start[(int)37] = (65);
			start[(int)38] = (0);
			// 23 is the single-quoted string state, reached through the value of _VARPOP.
			start[(int)39] = (_VARPOP);
			start[(int)40] = (57);
			start[(int)41] = (58);
			start[(int)42] = (59);
			start[(int)43] = (62);
			start[(int)44] = (56);
			start[(int)45] = (63);
			start[(int)46] = (72);
			start[(int)47] = (64);
			// '0' has its own state because only a leading zero may be followed by 'x' for a hex
			// literal.
			start[(int)48] = (42);
			// Digits 1 to 9 share the integer state 41.
			start[(int)49] = (41);
			start[(int)50] = (41);
			start[(int)51] = (41);
			start[(int)52] = (41);
			start[(int)53] = (41);
			start[(int)54] = (41);
			start[(int)55] = (41);
			start[(int)56] = (41);
			start[(int)57] = (41);
			// ':', '?' and '@' each start a parameter state that accepts a bare sign, a name, or a
			// backquoted name.
			start[(int)58] = (44);
			start[(int)59] = (55);
			start[(int)60] = (73);
			start[(int)61] = (61);
			start[(int)62] = (75);
			start[(int)63] = (43);
			start[(int)64] = (45);
			start[(int)91] = (0);
			start[(int)92] = (0);
			start[(int)93] = (0);
			start[(int)94] = (0);
			// '`' opens a quoted identifier; 19 is reached through the value of _STD.
			start[(int)96] = (_STD);
			// '{' opens the ODBC date and time escape handled by states 8 to 17.
			start[(int)123] = (8);
			start[(int)124] = (0);
			start[(int)125] = (0);
		}

		/// <summary>
		/// Lowercases the identifier text with the invariant culture, so "Select", "SELECT" and
		/// "select" all become kind 48; text that matches no case keeps the kind 4 set by
		/// NextToken.
		/// </summary>
		public override void CheckLiteral(Token t)	{
			switch (t.val.ToLowerInvariant()) {
				case "avg": t.kind = _AVG; break;
				case "group_concat": t.kind = _GROUPCONCAT; break;
				case "min": t.kind = _MIN; break;
				case "max": t.kind = _MAX; break;
				case "sum": t.kind = _SUM; break;
				case "bit_and": t.kind = _BITAND; break;
				case "bit_or": t.kind = _BITOR; break;
				case "bit_xor": t.kind = _BITXOR; break;
				case "std": t.kind = _STD; break;
				case "stddev": t.kind = _STDDEV; break;
				case "stddev_pop": t.kind = _STDDEVPOP; break;
				case "stddev_samp": t.kind = _STDDEVSAMP; break;
				case "var_pop": t.kind = _VARPOP; break;
				case "var_samp": t.kind = _VARSAMP; break;
				case "variance": t.kind = _VARIANCE; break;
				case "count": t.kind = _COUNT; break;
				// Missing kind numbers such as 27, 30 and 35 belong to punctuation that NextToken
				// assigns directly.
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
				// '~' is not in the start table, so it falls into the identifier state and arrives
				// here as the text "~".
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
			}
		}

		/// <summary>
		/// Each call consumes exactly one token, or returns kind 0 at end of input; the token's
		/// kind comes from the state in which scanning stops, and only identifiers return early
		/// after CheckLiteral.
		/// </summary>
		public override Token NextToken() {
			while (ch != EOF && (AllowSpaces && ignore[ch])) NextCh();
			// A comment that is found is consumed and scanning restarts through a recursive call,
			// which also skips any whitespace after it; with AllowComments false, '-' and '/' are
			// always operators.
			if (AllowComments)
			{
				if (ch == '#' && Comment0())	return NextToken();
				// && binds tighter than ||, so each helper runs only when its own leading
				// character is current.
				if (ch == '-' && Comment1() || ch == '/' && Comment2()) return NextToken();
			}
			StringBuilder tval = new StringBuilder();
			Token t = new Token();
			// The position is taken before the first character is consumed; the column is 1-based,
			// so pos 14 with lineStart 10 gives column 5.
			t.pos.pos = pos;
			t.pos.col = pos - lineStart + 1;
			t.pos.line = line;
			int apx;
			// -1 marks end of input; any other value is the start state for the current character.
			if (ch == EOF) apx = -1; else apx = (int) start[ch];
			// The text is built from valCh while every decision tests ch, so the first character
			// is appended even for an EOF or noSym token.
			tval.Append(valCh);
			NextCh();
			if( apx == -1 ) { t.kind = 0; } else
			if( apx == 0 ) { t.kind = noSym; } else
			switch (apx) {
				// Fraction digits after a leading '.', as in ".25"; an 'e' moves to the exponent
				// states 2 to 4, which need at least one digit, so ".5e" ends as noSym.
				case 1: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 1;} else if ((ch == 'e')) {tval.Append(valCh); NextCh(); goto case 2;} else {t.kind = 2; break;}
				case 2: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 4;} else if ((ch == '+' || ch == '-')) {tval.Append(valCh); NextCh(); goto case 3;} else {t.kind = noSym; break;}
				case 3: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 4;} else {t.kind = noSym; break;}
				case 4: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 4;} else {t.kind = 2; break;}
				// Exponent of an integer with no fraction, reached from states 41 and 42: "12e+3"
				// passes 41, 5, 6 and 7 and ends as kind 2.
				case 5: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 7;} else if ((ch == '+' || ch == '-')) {tval.Append(valCh); NextCh(); goto case 6;} else {t.kind = noSym; break;}
				case 6: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 7;} else {t.kind = noSym; break;}
				case 7: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 7;} else {t.kind = 2; break;}
				// After '{', optional whitespace, then 't' or 'd' picks the literal form; any
				// other character makes the whole run noSym.
				case 8: if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tval.Append(valCh); NextCh(); goto case 9;} else if ((ch == 't')) {tval.Append(valCh); NextCh(); goto case 46;} else if ((ch == 'd')) {tval.Append(valCh); NextCh(); goto case 10;} else {t.kind = noSym; break;}
				case 9: if ((ch == 't')) {tval.Append(valCh); NextCh(); goto case 46;} else if ((ch == 'd')) {tval.Append(valCh); NextCh(); goto case 10;} else {t.kind = noSym; break;}
				case 10: if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tval.Append(valCh); NextCh(); goto case 11;} else if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 13;} else if ((ch == 'n')) {tval.Append(valCh); NextCh(); goto case 12;} else {t.kind = noSym; break;}
				case 11: if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 13;} else if ((ch == 'n')) {tval.Append(valCh); NextCh(); goto case 12;} else {t.kind = noSym; break;}
				case 12: if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 13;} else {t.kind = noSym; break;}
				// Reads the quoted part up to the next quote; in state 14 a second quote moves to
				// 16, which reads on and returns to 14, so doubled quotes stay inside the literal.
				case 13: if ((ch >= '\u0000' && ch <= '&' || ch >= '(' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 13;} else if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 14;} else {t.kind = noSym; break;}
				// The literal is complete only on '}', optionally after whitespace; "{t 'abc'}"
				// passes 8, 46, 11, 13, 14 and 17 and yields kind 3.
				case 14: if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tval.Append(valCh); NextCh(); goto case 15;} else if ((ch == '\u007d')) {tval.Append(valCh); NextCh(); goto case 17;} else if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 16;} else {t.kind = noSym; break;}
				case 15: if ((ch == '\u007d')) {tval.Append(valCh); NextCh(); goto case 17;} else {t.kind = noSym; break;}
				case 16: if ((ch >= '\u0000' && ch <= '&' || ch >= '(' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 16;} else if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 14;} else {t.kind = noSym; break;}
				case 17: {t.kind = 3; break;}
				// Accepts '\0', '$', digits, letters, '_' and every code from '~' upward; the
				// first other character ends the identifier without being consumed.
				case 18:
					if ((ch == '\u0000' || ch=='$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {
						tval.Append(valCh);
						NextCh();
						goto case 18;
					} else {
						t.kind = 4;
						t.val = tval.ToString();
						// Sets t.val before CheckLiteral so the keyword match sees the full text,
						// then returns directly, skipping the assignment at the end of the method.
						CheckLiteral(t);
						return t;
					}

				// Any character except '`' continues the quoted identifier; a closing '`' ends it
				// as kind 5, so a backquote cannot appear inside.
				case 19: if ((ch >= '\u0000' && ch <= '_' || ch >= 'a' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 19;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 20;} else {t.kind = noSym; break;}
				case 20: {t.kind = 5; break;}
				// Needs at least one digit or lowercase a to f after "0x": "0x1f" gives kind 6,
				// while "0xA" ends as noSym in this state.
				case 21: if ((ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')) {tval.Append(valCh); NextCh(); goto case 22;} else {t.kind = noSym; break;}
				case 22: if ((ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')) {tval.Append(valCh); NextCh(); goto case 22;} else {t.kind = 6; break;}
				// Single-quoted strings: a quote moves to 24, where a second quote continues
				// through 25, so 'it''s' is one kind 7 token with its quotes kept in the text.
				case 23: if ((ch >= '\u0000' && ch <= '&' || ch >= '(' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 23;} else if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 24;} else {t.kind = noSym; break;}
				case 24: if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 25;} else {t.kind = 7; break;}
				case 25: if ((ch >= '\u0000' && ch <= '&' || ch >= '(' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 25;} else if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 24;} else {t.kind = noSym; break;}
				// Double-quoted strings follow the same pattern as states 23 to 25, with ""
				// standing for an embedded quote.
				case 26: if ((ch >= '\u0000' && ch <= '!' || ch >= '#' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 26;} else if ((ch == '\"')) {tval.Append(valCh); NextCh(); goto case 27;} else {t.kind = noSym; break;}
				case 27: if ((ch == '\"')) {tval.Append(valCh); NextCh(); goto case 28;} else {t.kind = 7; break;}
				case 28: if ((ch >= '\u0000' && ch <= '!' || ch >= '#' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 28;} else if ((ch == '\"')) {tval.Append(valCh); NextCh(); goto case 27;} else {t.kind = noSym; break;}
				// Name after '?', with the same character set as identifiers; "?id" ends here as
				// kind 8.
				case 29:
					if ((ch == '\u0000' || ch=='$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {
						tval.Append(valCh);
						NextCh();
						goto case 29;
					} else {
						t.kind = 8;
						break;
					}
				case 30: if ((ch >= '\u0000' && ch <= '_' || ch >= 'a' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 30;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 31;} else {t.kind = noSym; break;}
				// After a closing '`' a further '`' continues the quoted name through state 32, so
				// doubled backquotes stay in the name; anything else ends it as kind 8.
				case 31: if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 32;} else {t.kind = 8; break;}
				case 32: if ((ch >= '\u0000' && ch <= '_' || ch >= 'a' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 32;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 31;} else {t.kind = noSym; break;}
				// States 33 to 36 repeat the '?' pattern for parameters that start with ':',
				// producing kind 9.
				case 33:
					if ((ch == '\u0000' || ch=='$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {
						tval.Append(valCh);
						NextCh();
						goto case 33;
					} else {
						t.kind = 9;
						break;
					}
				case 34: if ((ch >= '\u0000' && ch <= '_' || ch >= 'a' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 34;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 35;} else {t.kind = noSym; break;}
				case 35: if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 36;} else {t.kind = 9; break;}
				case 36: if ((ch >= '\u0000' && ch <= '_' || ch >= 'a' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 36;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 35;} else {t.kind = noSym; break;}
				// States 37 to 40 repeat the same pattern for '@', producing kind 10.
				case 37:
					if ((ch == '\u0000' || ch=='$' || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~')) {
						tval.Append(valCh);
						NextCh();
						goto case 37;
					} else {
						t.kind = _ParameterAtSign;
						break;
					}
				case 38: if ((ch >= '\u0000' && ch <= '_' || ch >= 'a' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 38;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 39;} else {t.kind = noSym; break;}
				case 39: if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 40;} else {t.kind = _ParameterAtSign; break;}
				case 40: if ((ch >= '\u0000' && ch <= '_' || ch >= 'a' && ch <= '\uFFFF')) {tval.Append(valCh); NextCh(); goto case 40;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 39;} else {t.kind = noSym; break;}
				// Integer digits; '.' leads to the fraction states and 'e' to the exponent,
				// otherwise the result is kind 1, as in "123".
				case 41: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 41;} else if ((ch == '.')) {tval.Append(valCh); NextCh(); goto case 47;} else if ((ch == 'e')) {tval.Append(valCh); NextCh(); goto case 5;} else {t.kind = 1; break;}
				// Like state 41, but 'x' right after the leading '0' switches to the hex states.
				case 42: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 41;} else if ((ch == '.')) {tval.Append(valCh); NextCh(); goto case 47;} else if ((ch == 'e')) {tval.Append(valCh); NextCh(); goto case 5;} else if ((ch == 'x')) {tval.Append(valCh); NextCh(); goto case 21;} else {t.kind = 1; break;}
				case 43: if (ch == '\u0000' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~') {tval.Append(valCh); NextCh(); goto case 29;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 30;} else {t.kind = 8; break;}
				case 44: if (ch == '\u0000' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~') {tval.Append(valCh); NextCh(); goto case 33;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 34;} else {t.kind = 9; break;}
				case 45: if (ch == '\u0000' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~') {tval.Append(valCh); NextCh(); goto case 37;} else if ((ch == '`')) {tval.Append(valCh); NextCh(); goto case 38;} else {t.kind = _ParameterAtSign; break;}
				// After 't', an 's' joins the 'd' path, so "{ts" and "{d" continue alike from
				// state 10.
				case 46: if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tval.Append(valCh); NextCh(); goto case 11;} else if ((ch == 's')) {tval.Append(valCh); NextCh(); goto case 10;} else if ((ch == '\'')) {tval.Append(valCh); NextCh(); goto case 13;} else if ((ch == 'n')) {tval.Append(valCh); NextCh(); goto case 12;} else {t.kind = noSym; break;}
				// A trailing '.' with nothing after it still counts as a real, so "12." is kind 2;
				// digits and an exponent may follow.
				case 47: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 48;} else if ((ch == 'e')) {tval.Append(valCh); NextCh(); goto case 49;} else {t.kind = 2; break;}
				case 48: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 48;} else if ((ch == 'e')) {tval.Append(valCh); NextCh(); goto case 50;} else {t.kind = 2; break;}
				case 49: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 51;} else if ((ch == '+' || ch == '-')) {tval.Append(valCh); NextCh(); goto case 52;} else {t.kind = noSym; break;}
				case 50: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 53;} else if ((ch == '+' || ch == '-')) {tval.Append(valCh); NextCh(); goto case 54;} else {t.kind = noSym; break;}
				case 51: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 51;} else {t.kind = 2; break;}
				case 52: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 51;} else {t.kind = noSym; break;}
				case 53: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 53;} else {t.kind = 2; break;}
				case 54: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 53;} else {t.kind = noSym; break;}
				// States 55 to 71 are complete tokens whose kind is fixed; no further character is
				// read.
				case 55: {t.kind = 27; break;}
				case 56: {t.kind = 30; break;}
				case 57: {t.kind = 35; break;}
				case 58: {t.kind = 36; break;}
				case 59: {t.kind = 72; break;}
				case 60: {t.kind = 73; break;}
				case 61: {t.kind = 87; break;}
				case 62: {t.kind = 98; break;}
				case 63: {t.kind = 99; break;}
				case 64: {t.kind = 100; break;}
				case 65: {t.kind = 101; break;}
				// "<>" ends here; states 67, 68 and 70 hold "!=", "!>" and "!<", state 69 holds
				// ">=", and 71 holds "<=>".
				case 66: {t.kind = 223; break;}
				case 67: {t.kind = 224; break;}
				case 68: {t.kind = 226; break;}
				case 69: {t.kind = 228; break;}
				case 70: {t.kind = 229; break;}
				case 71: {t.kind = 231; break;}
				// After '.', a digit makes a real such as ".5", '*' gives the two-character ".*"
				// as kind 73, and anything else leaves '.' alone as kind 182.
				case 72: if ((ch >= '0' && ch <= '9')) {tval.Append(valCh); NextCh(); goto case 1;} else if ((ch == '*')) {tval.Append(valCh); NextCh(); goto case 60;} else {t.kind = 182; break;}
				// '<' alone is kind 227, "<=" goes on to state 76 and "<>" ends in state 66.
				case 73: if ((ch == '>')) {tval.Append(valCh); NextCh(); goto case 66;} else if ((ch == '=')) {tval.Append(valCh); NextCh(); goto case 76;} else {t.kind = 227; break;}
				// '!' must be followed by '=', '>' or '<'; a lone '!' comes back as noSym.
				case 74: if ((ch == '=')) {tval.Append(valCh); NextCh(); goto case 67;} else if ((ch == '>')) {tval.Append(valCh); NextCh(); goto case 68;} else if ((ch == '<')) {tval.Append(valCh); NextCh(); goto case 70;} else {t.kind = noSym; break;}
				// '>' alone is kind 230; ">=" ends in state 69.
				case 75: if ((ch == '=')) {tval.Append(valCh); NextCh(); goto case 69;} else {t.kind = 230; break;}
				// "<=" is kind 225 unless a '>' follows, which makes "<=>".
				case 76: if ((ch == '>')) {tval.Append(valCh); NextCh(); goto case 71;} else {t.kind = 225; break;}
			}
			// Every path except identifiers reaches this point, so the accumulated text is stored
			// once for all of them.
			t.val = tval.ToString();
			return t;
		}

		/// <summary>
		/// '#' comment running to the next '\r' or '\n'. It returns false only when input ends
		/// first, and the caller then sees EOF. oldEols gets the change in line since the comment
		/// began, taken before the line end is consumed.
		/// </summary>
		protected bool Comment0() {
			// level starts at 1 and is only lowered, so the first line break ends the comment.
			int level = 1, apxBeginLine = line;
			NextCh();
			for(;;) {
				if (ch == '\r' || ch == '\n') {
					level--;
					// The line break is consumed here, so the next token starts on the following
					// line.
					if (level == 0) { oldEols = line - apxBeginLine; NextCh(); return true; }
					NextCh();
				} else if (ch == EOF) return false;
				else NextCh();
			}
		}

		/// <summary>
		/// "--" comment running to the next '\r' or '\n'. All position state is saved first, so a
		/// '-' not followed by another '-' can be rewound and scanned as minus.
		/// </summary>
		protected bool Comment1() {
			// The current character and its value are saved along with the positions, because
			// returning false must leave '-' as the current character for NextToken.
			int level = 1, apxBeginLine = line, apxBeginLineStart = lineStart, apxBeginPos = pos, apxBeginBufferPos = fBuffer.Pos;
			int apxBeginCh = ch;
			char apxBeginValCh = valCh;
			NextCh();

			// Only a second '-' makes a comment; after it everything up to the line break is
			// skipped, and EOF first returns false.
			if (ch == '-') {
				NextCh();

				for(;;) {
					if (ch == '\r' || ch == '\n') {
						level--;
						if (level == 0) { oldEols = line - apxBeginLine; NextCh(); return true; }
						NextCh();
					} else if (ch == EOF) return false;
					else NextCh();
				}
			} else {
				// When the lookahead character was '\r', the line counter and line start are put
				// back too, undoing the line advance that reading it made.
				if (ch == '\r') {
					line--;
					lineStart = apxBeginLineStart;
				}
				pos = apxBeginPos; fBuffer.Pos = apxBeginBufferPos; ch = apxBeginCh; valCh = apxBeginValCh;
				return false;
			}
		}

		protected bool Comment2() {
			int level = 1, apxBeginLine = line, apxBeginLineStart = lineStart, apxBeginPos = pos, apxBeginBufferPos = fBuffer.Pos;
			int apxBeginCh = ch;
			char apxBeginValCh = valCh;
			NextCh();
			if (ch == '*') {
				NextCh();
				for(;;) {
					if (ch == '*') {
						NextCh();
						if (ch == '/') {
							level--;
							if (level == 0) { oldEols = line - apxBeginLine; NextCh(); return true; }
							NextCh();
						}
					} else if (ch == '/') {
						NextCh();
						if (ch == '*') {
							level++; NextCh();
						}
					} else if (ch == EOF) return false;
					else NextCh();
				}
			} else {
				// The same rewind as in Comment1, so a lone '/' is scanned as division from its
				// original position.
				if (ch == '\r') {
					line--;
					lineStart = apxBeginLineStart;
				}
				pos = apxBeginPos; fBuffer.Pos = apxBeginBufferPos; ch = apxBeginCh; valCh = apxBeginValCh;
				return false;
			}
		}
	} // end MySQLScanner
}
