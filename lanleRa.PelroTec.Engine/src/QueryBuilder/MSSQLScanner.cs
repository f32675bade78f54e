/*
 * Turns SQL text into tokens one at a time. NextToken skips ignorable characters and comments,
 * looks up a start state for the current character, then runs a state machine whose cases append
 * characters and jump to one another with goto until a token kind is fixed. Identifier tokens go
 * through CheckLiteral, which turns recognised words into keyword or type kinds without regard to
 * case. NextToken depends on the ignore and start tables that InitInternal fills. Comment0 and
 * Comment1 read ahead and rewind the shared reader state (pos, line, lineStart, fBuffer.Pos, ch,
 * valCh) when the text turns out not to be a comment.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
internal partial class MSSQLScanner : BaseScanner {
	/// <summary>
	/// One entry for each 16-bit char value, so any ch other than -1 can index the character
	/// tables.
	/// </summary>
	public const int charSetSize = 65536;

	/// <summary>
	/// Highest token kind plus one. noSym has the same value and marks text that matches no token;
	/// NextToken gives it to unmapped start characters and to half-read literals such as "0x" or an
	/// unclosed '['.
	/// </summary>
	public const int maxT = 329;
	public const int noSym = 329;

	/// <summary>
	/// Kinds 0 to 8 are the lexical classes NextToken builds directly: end of input, integers,
	/// reals, ODBC date-time literals, plain and quoted identifiers, hex literals and the two
	/// string literal forms.
	/// </summary>
	public const int _EOF = 0;
	public const int _integer = 1;
	public const int _Real = 2;
	public const int _ODBCDateTime = 3;
	public const int _NonQuotedIdentifier = 4;
	public const int _QuotedIdentifier = 5;
	public const int _HexLiteral = 6;
	public const int _ASCIIStringLiteral = 7;
	public const int _UnicodeStringLiteral = 8;
	/// <summary>
	/// Kinds 9 to 194 are only ever assigned by CheckLiteral, after NextToken has read a plain
	/// identifier; a quoted identifier or string never becomes one of these.
	/// </summary>
	public const int _AVG = 9;
	public const int _SUM = 10;
	public const int _COUNT = 11;
	public const int _COUNTBIG = 12;
	public const int _CHECKSUMAGG = 13;
	public const int _MAX = 14;
	public const int _MIN = 15;
	public const int _STDEV = 16;
	public const int _STDEVP = 17;
	public const int _VAR = 18;
	public const int _VARP = 19;
	public const int _CHECKSUM = 20;
	public const int _BINARYCHECKSUM = 21;
	public const int _ADD = 22;
	public const int _EXCEPT = 23;
	public const int _PERCENT = 24;
	public const int _ALL = 25;
	public const int _EXEC = 26;
	public const int _PLAN = 27;
	public const int _ALTER = 28;
	public const int _EXECUTE = 29;
	public const int _PRECISION = 30;
	public const int _AND = 31;
	public const int _EXISTS = 32;
	public const int _PRIMARY = 33;
	public const int _ANYTOKEN = 34;
	public const int _EXIT = 35;
	public const int _PRINT = 36;
	public const int _AS = 37;
	public const int _FETCH = 38;
	public const int _PROC = 39;
	public const int _ASC = 40;
	public const int _FILE = 41;
	public const int _PROCEDURE = 42;
	public const int _AUTHORIZATION = 43;
	public const int _FILLFACTOR = 44;
	public const int _PUBLIC = 45;
	public const int _BACKUP = 46;
	public const int _FOR = 47;
	public const int _RAISERROR = 48;
	public const int _BEGIN = 49;
	public const int _FOREIGN = 50;
	public const int _READ = 51;
	public const int _BETWEEN = 52;
	public const int _FREETEXT = 53;
	public const int _READTEXT = 54;
	public const int _BREAK = 55;
	public const int _FREETEXTTABLE = 56;
	public const int _RECONFIGURE = 57;
	public const int _BROWSE = 58;
	public const int _FROMTOKEN = 59;
	public const int _REFERENCES = 60;
	public const int _BULK = 61;
	public const int _FULL = 62;
	public const int _REPLICATION = 63;
	public const int _BY = 64;
	public const int _FUNCTION = 65;
	public const int _RESTORE = 66;
	public const int _CASCADE = 67;
	public const int _GOTO = 68;
	public const int _RESTRICT = 69;
	public const int _CASE = 70;
	public const int _GRANT = 71;
	public const int _RETURN = 72;
	public const int _CHECK = 73;
	public const int _GROUP = 74;
	public const int _REVOKE = 75;
	public const int _CHECKPOINT = 76;
	public const int _HAVING = 77;
	public const int _RIGHT = 78;
	public const int _CLOSE = 79;
	public const int _HOLDLOCK = 80;
	public const int _ROLLBACK = 81;
	public const int _CLUSTERED = 82;
	public const int _IDENTITY = 83;
	public const int _ROWCOUNT = 84;
	public const int _IDENTITYINSERT = 85;
	public const int _ROWGUIDCOL = 86;
	public const int _COLLATE = 87;
	public const int _IDENTITYCOL = 88;
	public const int _RULE = 89;
	public const int _COLUMN = 90;
	public const int _IFTOKEN = 91;
	public const int _SAVE = 92;
	public const int _COMMIT = 93;
	public const int _IN = 94;
	public const int _SCHEMA = 95;
	public const int _COMPUTE = 96;
	public const int _INDEX = 97;
	public const int _SELECT = 98;
	public const int _CONSTRAINT = 99;
	public const int _INNER = 100;
	public const int _SESSIONUSER = 101;
	public const int _CONTAINS = 102;
	public const int _INSERT = 103;
	public const int _SET = 104;
	public const int _CONTAINSTABLE = 105;
	public const int _INTERSECT = 106;
	public const int _SETUSER = 107;
	public const int _CONTINUE = 108;
	public const int _INTO = 109;
	public const int _SHUTDOWN = 110;
	public const int _CONVERT = 111;
	public const int _IS = 112;
	public const int _SOME = 113;
	public const int _CREATE = 114;
	public const int _JOIN = 115;
	public const int _STATISTICS = 116;
	public const int _CROSS = 117;
	public const int _KEY = 118;
	public const int _SYSTEMUSER = 119;
	public const int _CURRENT = 120;
	public const int _KILL = 121;
	public const int _TABLE = 122;
	public const int _CURRENTDATE = 123;
	public const int _LEFT = 124;
	public const int _TEXTSIZE = 125;
	public const int _CURRENTTIME = 126;
	public const int _LIKE = 127;
	public const int _THEN = 128;
	public const int _CURRENTTIMESTAMP = 129;
	public const int _LINENO = 130;
	public const int _TOTOKEN = 131;
	public const int _CURRENTUSER = 132;
	public const int _LOAD = 133;
	public const int _TOP = 134;
	public const int _CURSOR = 135;
	public const int _NATIONAL = 136;
	public const int _TRAN = 137;
	public const int _DATABASE = 138;
	public const int _NOCHECK = 139;
	public const int _TRANSACTION = 140;
	public const int _DBCC = 141;
	public const int _NONCLUSTERED = 142;
	public const int _TRIGGER = 143;
	public const int _DEALLOCATE = 144;
	public const int _NOT = 145;
	public const int _TRUNCATE = 146;
	public const int _DECLARE = 147;
	public const int _NULL = 148;
	public const int _TSEQUAL = 149;
	public const int _DEFAULT = 150;
	public const int _NULLIF = 151;
	public const int _UNION = 152;
	public const int _DELETE = 153;
	public const int _OF = 154;
	public const int _UNIQUE = 155;
	public const int _DENY = 156;
	public const int _OFF = 157;
	public const int _UPDATE = 158;
	public const int _DESC = 159;
	public const int _OFFSETS = 160;
	public const int _UPDATETEXT = 161;
	public const int _DISK = 162;
	public const int _ON = 163;
	public const int _USE = 164;
	public const int _DISTINCT = 165;
	public const int _OPEN = 166;
	public const int _USER = 167;
	public const int _DISTRIBUTED = 168;
	public const int _OPENDATASOURCE = 169;
	public const int _VALUES = 170;
	public const int _DOUBLE = 171;
	public const int _OPENQUERY = 172;
	public const int _VARYING = 173;
	public const int _DROP = 174;
	public const int _OPENROWSET = 175;
	public const int _VIEW = 176;
	public const int _DUMMY = 177;
	public const int _OPENXML = 178;
	public const int _WAITFOR = 179;
	public const int _DUMP = 180;
	public const int _OPTION = 181;
	public const int _WHEN = 182;
	public const int _ELSE = 183;
	public const int _OR = 184;
	public const int _WHERE = 185;
	public const int _ENDTOKEN = 186;
	public const int _ORDER = 187;
	public const int _WHILE = 188;
	public const int _ERRLVL = 189;
	public const int _OUTER = 190;
	public const int _WITH = 191;
	public const int _ESCAPE = 192;
	public const int _OVER = 193;
	public const int _WRITETEXT = 194;

	/// <summary>
	/// Fills the two character tables NextToken reads. The named token constants serve here only as
	/// integers: each index is a character code and each value is a state number in NextToken's
	/// switch.
	/// </summary>
	public override void InitInternal() {
		// Codes 1 through 32 (control characters and space) are skipped between tokens, but only
		// while AllowSpaces is set.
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

		// Characters with no entry of their own start in state 18, the plain identifier state,
		// because _VAR is 18. Letters, '#' and '_' begin identifiers this way.
		start.DefaultState = _VAR;

		// Codes 1 through 32 map to state 0, so when AllowSpaces is off, each space or control
		// character becomes its own one-character noSym token.
		start[_integer] = _EOF;
		start[_Real] = _EOF;
		start[_ODBCDateTime] = _EOF;
		start[_NonQuotedIdentifier] = _EOF;
		start[_QuotedIdentifier] = _EOF;
		start[_HexLiteral] = _EOF;
		start[_ASCIIStringLiteral] = _EOF;
		start[_UnicodeStringLiteral] = _EOF;
		start[_AVG] = _EOF;
		start[_SUM] = _EOF;
		start[_COUNT] = _EOF;
		start[_COUNTBIG] = _EOF;
		start[_CHECKSUMAGG] = _EOF;
		start[_MAX] = _EOF;
		start[_MIN] = _EOF;
		start[_STDEV] = _EOF;
		start[_STDEVP] = _EOF;
		start[_VAR] = _EOF;
		start[_VARP] = _EOF;
		start[_CHECKSUM] = _EOF;
		start[_BINARYCHECKSUM] = _EOF;
		start[_ADD] = _EOF;
		start[_EXCEPT] = _EOF;
		start[_PERCENT] = _EOF;
		start[_ALL] = _EOF;
		start[_EXEC] = _EOF;
		start[_PLAN] = _EOF;
		start[_ALTER] = _EOF;
		start[_EXECUTE] = _EOF;
		start[_PRECISION] = _EOF;
		start[_AND] = _EOF;
		start[_EXISTS] = _EOF;
		// Index 33, '!', goes to state 68, which accepts only a following '=', '>' or '<'.
		start[_PRIMARY] = _GOTO;
		// Index 34, the double quote, goes to state 20, which reads a quoted identifier up to the
		// next double quote.
		start[_ANYTOKEN] = _CHECKSUM;
		start[_PRINT] = _EOF;
		// From here to index 47, each single punctuation character maps to a state that fixes one
		// kind at once. For example, '%' is 37 and goes to state 54, which yields kind 234.
		start[_AS] = _READTEXT;
		start[_FETCH] = _BETWEEN;
		// Index 39, the apostrophe, goes to state 24, which reads an ASCII string literal.
		start[_PROC] = _PERCENT;
		start[_ASC] = _FILLFACTOR;
		start[_FILE] = _PUBLIC;
		start[_PROCEDURE] = _FOR;
		start[_AUTHORIZATION] = _FOREIGN;
		start[_FILLFACTOR] = _AUTHORIZATION;
		start[_PUBLIC] = _READ;
		// Index 46, '.', goes to state 65. That state can begin a fraction such as ".5", read ".*"
		// as kind 269, or stand alone as kind 285.
		start[_BACKUP] = _FUNCTION;
		start[_FOR] = _FREETEXT;
		// Index 48, '0', gets state 31 so that "0x" can begin a hex literal. The digits '1' to '9'
		// below all go to state 30, which reads plain numbers.
		start[_RAISERROR] = _AND;
		start[_BEGIN] = _PRECISION;
		start[_FOREIGN] = _PRECISION;
		start[_READ] = _PRECISION;
		start[_BETWEEN] = _PRECISION;
		start[_FREETEXT] = _PRECISION;
		start[_READTEXT] = _PRECISION;
		start[_BREAK] = _PRECISION;
		start[_FREETEXTTABLE] = _PRECISION;
		start[_RECONFIGURE] = _PRECISION;
		// Indexes 58 to 64 are ':', ';', '<', '=', '>', '?' and '@'. '<', '>' and '@' go to states
		// that look one character further for a two-character operator.
		start[_BROWSE] = _FREETEXTTABLE;
		start[_FROMTOKEN] = _PROCEDURE;
		start[_REFERENCES] = _CASCADE;
		start[_BULK] = _BACKUP;
		start[_FULL] = _RESTRICT;
		start[_REPLICATION] = _BREAK;
		start[_BY] = _RESTORE;
		// Index 91, '[', goes to state 19, which reads a bracketed identifier up to ']'.
		start[_IFTOKEN] = _VARP;
		start[_SAVE] = _EOF;
		start[_COMMIT] = _EOF;
		start[_IN] = _RAISERROR;
		start[_COMPUTE] = _EOF;
		// Only lowercase 'n' (110) gets state 32, where a following apostrophe begins a Unicode
		// string literal. Any other letter starts a plain identifier.
		start[_SHUTDOWN] = _EXISTS;
		// Index 123, '{', goes to state 8, the start of an ODBC date-time literal. '|' (124) goes
		// to state 49, which is kind 229.
		start[_CURRENTDATE] = _UnicodeStringLiteral;
		start[_LEFT] = _BEGIN;
		start[_TEXTSIZE] = _EOF;

	}

	/// <summary>
	/// Gives an identifier token a keyword or type kind when its text is one of the listed words.
	/// Any other word keeps the kind 4 that NextToken already set.
	/// </summary>
	public override void CheckLiteral(Token t) {
		// Matching works on a lower-cased copy, so "SELECT" and "select" both become kind 98.
		// t.val itself keeps the text as written.
		switch (t.val.ToLowerInvariant()) {
			case "avg": t.kind = 9; break;
			case "sum": t.kind = 10; break;
			case "count": t.kind = 11; break;
			case "count_big": t.kind = 12; break;
			case "checksum_agg": t.kind = 13; break;
			case "max": t.kind = 14; break;
			case "min": t.kind = 15; break;
			case "stdev": t.kind = 16; break;
			case "stdevp": t.kind = 17; break;
			case "var": t.kind = 18; break;
			case "varp": t.kind = 19; break;
			case "checksum": t.kind = 20; break;
			case "binary_checksum": t.kind = 21; break;
			case "add": t.kind = 22; break;
			case "except": t.kind = 23; break;
			case "percent": t.kind = 24; break;
			case "all": t.kind = 25; break;
			case "exec": t.kind = 26; break;
			case "plan": t.kind = 27; break;
			case "alter": t.kind = 28; break;
			case "execute": t.kind = 29; break;
			case "precision": t.kind = 30; break;
			case "and": t.kind = 31; break;
			case "exists": t.kind = 32; break;
			case "primary": t.kind = 33; break;
			case "any": t.kind = 34; break;
			case "exit": t.kind = 35; break;
			case "print": t.kind = 36; break;
			case "as": t.kind = 37; break;
			case "fetch": t.kind = 38; break;
			case "proc": t.kind = 39; break;
			case "asc": t.kind = 40; break;
			case "file": t.kind = 41; break;
			case "procedure": t.kind = 42; break;
			case "authorization": t.kind = 43; break;
			case "fillfactor": t.kind = 44; break;
			case "public": t.kind = 45; break;
			case "backup": t.kind = 46; break;
			case "for": t.kind = 47; break;
			case "raiserror": t.kind = 48; break;
			case "begin": t.kind = 49; break;
			case "foreign": t.kind = 50; break;
			case "read": t.kind = 51; break;
			case "between": t.kind = 52; break;
			case "freetext": t.kind = 53; break;
			case "readtext": t.kind = 54; break;
			case "break": t.kind = 55; break;
			case "freetexttable": t.kind = 56; break;
			case "reconfigure": t.kind = 57; break;
			case "browse": t.kind = 58; break;
			case "from": t.kind = 59; break;
			case "references": t.kind = 60; break;
			case "bulk": t.kind = 61; break;
			case "full": t.kind = 62; break;
			case "replication": t.kind = 63; break;
			case "by": t.kind = 64; break;
			case "function": t.kind = 65; break;
			case "restore": t.kind = 66; break;
			case "cascade": t.kind = 67; break;
			case "goto": t.kind = 68; break;
			case "restrict": t.kind = 69; break;
			case "case": t.kind = 70; break;
			case "grant": t.kind = 71; break;
			case "return": t.kind = 72; break;
			case "check": t.kind = 73; break;
			case "group": t.kind = 74; break;
			case "revoke": t.kind = 75; break;
			case "checkpoint": t.kind = 76; break;
			case "having": t.kind = 77; break;
			case "right": t.kind = 78; break;
			case "close": t.kind = 79; break;
			case "holdlock": t.kind = 80; break;
			case "rollback": t.kind = 81; break;
			case "clustered": t.kind = 82; break;
			case "identity": t.kind = 83; break;
			case "rowcount": t.kind = 84; break;
			case "identity_insert": t.kind = 85; break;
			case "rowguidcol": t.kind = 86; break;
			case "collate": t.kind = 87; break;
			case "identitycol": t.kind = 88; break;
			case "rule": t.kind = 89; break;
			case "column": t.kind = 90; break;
			case "if": t.kind = 91; break;
			case "save": t.kind = 92; break;
			case "commit": t.kind = 93; break;
			case "in": t.kind = 94; break;
			case "schema": t.kind = 95; break;
			case "compute": t.kind = 96; break;
			case "index": t.kind = 97; break;
			case "select": t.kind = 98; break;
			case "constraint": t.kind = 99; break;
			case "inner": t.kind = 100; break;
			case "session_user": t.kind = 101; break;
			case "contains": t.kind = 102; break;
			case "insert": t.kind = 103; break;
			case "set": t.kind = 104; break;
			case "containstable": t.kind = 105; break;
			case "intersect": t.kind = 106; break;
			case "setuser": t.kind = 107; break;
			case "continue": t.kind = 108; break;
			case "into": t.kind = 109; break;
			case "shutdown": t.kind = 110; break;
			case "convert": t.kind = 111; break;
			case "is": t.kind = 112; break;
			case "some": t.kind = 113; break;
			case "create": t.kind = 114; break;
			case "join": t.kind = 115; break;
			case "statistics": t.kind = 116; break;
			case "cross": t.kind = 117; break;
			case "key": t.kind = 118; break;
			case "system_user": t.kind = 119; break;
			case "current": t.kind = 120; break;
			case "kill": t.kind = 121; break;
			case "table": t.kind = 122; break;
			case "current_date": t.kind = 123; break;
			case "left": t.kind = 124; break;
			case "textsize": t.kind = 125; break;
			case "current_time": t.kind = 126; break;
			case "like": t.kind = 127; break;
			case "then": t.kind = 128; break;
			case "current_timestamp": t.kind = 129; break;
			case "lineno": t.kind = 130; break;
			case "to": t.kind = 131; break;
			case "current_user": t.kind = 132; break;
			case "load": t.kind = 133; break;
			case "top": t.kind = 134; break;
			case "cursor": t.kind = 135; break;
			case "national": t.kind = 136; break;
			case "tran": t.kind = 137; break;
			case "database": t.kind = 138; break;
			case "nocheck": t.kind = 139; break;
			case "transaction": t.kind = 140; break;
			case "dbcc": t.kind = 141; break;
			case "nonclustered": t.kind = 142; break;
			case "trigger": t.kind = 143; break;
			case "deallocate": t.kind = 144; break;
			case "not": t.kind = 145; break;
			case "truncate": t.kind = 146; break;
			case "declare": t.kind = 147; break;
			case "null": t.kind = 148; break;
			case "tsequal": t.kind = 149; break;
			case "default": t.kind = 150; break;
			case "nullif": t.kind = 151; break;
			case "union": t.kind = 152; break;
			case "delete": t.kind = 153; break;
			case "of": t.kind = 154; break;
			case "unique": t.kind = 155; break;
			case "deny": t.kind = 156; break;
			case "off": t.kind = 157; break;
			case "update": t.kind = 158; break;
			case "desc": t.kind = 159; break;
			case "offsets": t.kind = 160; break;
			case "updatetext": t.kind = 161; break;
			case "disk": t.kind = 162; break;
			case "on": t.kind = 163; break;
			case "use": t.kind = 164; break;
			case "distinct": t.kind = 165; break;
			case "open": t.kind = 166; break;
			case "user": t.kind = 167; break;
			case "distributed": t.kind = 168; break;
			case "opendatasource": t.kind = 169; break;
			case "values": t.kind = 170; break;
			case "double": t.kind = 171; break;
			case "openquery": t.kind = 172; break;
			case "varying": t.kind = 173; break;
			case "drop": t.kind = 174; break;
			case "openrowset": t.kind = 175; break;
			case "view": t.kind = 176; break;
			case "dummy": t.kind = 177; break;
			case "openxml": t.kind = 178; break;
			case "waitfor": t.kind = 179; break;
			case "dump": t.kind = 180; break;
			case "option": t.kind = 181; break;
			case "when": t.kind = 182; break;
			case "else": t.kind = 183; break;
			case "or": t.kind = 184; break;
			case "where": t.kind = 185; break;
			case "end": t.kind = 186; break;
			case "order": t.kind = 187; break;
			case "while": t.kind = 188; break;
			case "errlvl": t.kind = 189; break;
			case "outer": t.kind = 190; break;
			case "with": t.kind = 191; break;
			case "escape": t.kind = 192; break;
			case "over": t.kind = 193; break;
			case "writetext": t.kind = 194; break;
			// From here the kinds are no longer consecutive. The gaps (195, 197 to 199, 223, 227
			// to 238, 269, 270, 285 and 321 to 328) are punctuation kinds that NextToken sets
			// directly in states 42 to 69.
			case "go": t.kind = 196; break;
			case "ties": t.kind = 200; break;
			case "cube": t.kind = 201; break;
			case "rollup": t.kind = 202; break;
			case "hash": t.kind = 203; break;
			case "concat": t.kind = 204; break;
			case "merge": t.kind = 205; break;
			case "loop": t.kind = 206; break;
			case "fast": t.kind = 207; break;
			case "force": t.kind = 208; break;
			case "maxdop": t.kind = 209; break;
			case "robust": t.kind = 210; break;
			case "keep": t.kind = 211; break;
			case "keepfixed": t.kind = 212; break;
			case "expand": t.kind = 213; break;
			case "views": t.kind = 214; break;
			case "xml": t.kind = 215; break;
			case "raw": t.kind = 216; break;
			case "auto": t.kind = 217; break;
			case "explicit": t.kind = 218; break;
			case "xmldata": t.kind = 219; break;
			case "elements": t.kind = 220; break;
			case "binary": t.kind = 221; break;
			case "base64": t.kind = 222; break;
			case "true": t.kind = 224; break;
			case "false": t.kind = 225; break;
			case "unknown": t.kind = 226; break;
			// A token spelled "~" can reach this switch because code 126 counts as an identifier
			// character in states 18 and 32. A longer run such as "~a" does not match here and
			// stays kind 4.
			case "~": t.kind = 235; break;
			case "partition": t.kind = 239; break;
			case "bigint": t.kind = 240; break;
			case "int": t.kind = 241; break;
			case "integer": t.kind = 242; break;
			case "smallint": t.kind = 243; break;
			case "tinyint": t.kind = 244; break;
			case "bit": t.kind = 245; break;
			case "real": t.kind = 246; break;
			case "money": t.kind = 247; break;
			case "smallmoney": t.kind = 248; break;
			case "datetime": t.kind = 249; break;
			case "smalldatetime": t.kind = 250; break;
			case "text": t.kind = 251; break;
			case "ntext": t.kind = 252; break;
			case "image": t.kind = 253; break;
			case "sql_variant": t.kind = 254; break;
			case "timestamp": t.kind = 255; break;
			case "rowversion": t.kind = 256; break;
			case "uniqueidentifier": t.kind = 257; break;
			case "float": t.kind = 258; break;
			case "nchar": t.kind = 259; break;
			case "nvarchar": t.kind = 260; break;
			case "varchar": t.kind = 261; break;
			case "char": t.kind = 262; break;
			case "character": t.kind = 263; break;
			case "varbinary": t.kind = 264; break;
			case "decimal": t.kind = 265; break;
			case "dec": t.kind = 266; break;
			case "numeric": t.kind = 267; break;
			case "cast": t.kind = 268; break;
			case "remote": t.kind = 271; break;
			case "fastfirstrow": t.kind = 272; break;
			case "nolock": t.kind = 273; break;
			case "paglock": t.kind = 274; break;
			case "readcommitted": t.kind = 275; break;
			case "readpast": t.kind = 276; break;
			case "readuncommitted": t.kind = 277; break;
			case "repeatableread": t.kind = 278; break;
			case "rowlock": t.kind = 279; break;
			case "serializable": t.kind = 280; break;
			case "tablock": t.kind = 281; break;
			case "tablockx": t.kind = 282; break;
			case "updlock": t.kind = 283; break;
			case "xlock": t.kind = 284; break;
			// These words reach the switch only when written with the literal "f_" prefix, since
			// the identifier states accept '_' but '@' may not begin an identifier: '@' has its
			// own start state.
			case "f_connections": t.kind = 286; break;
			case "f_cpu_busy": t.kind = 287; break;
			case "f_cursor_rows": t.kind = 288; break;
			case "f_datefirst": t.kind = 289; break;
			case "f_dbts": t.kind = 290; break;
			case "f_error": t.kind = 291; break;
			case "f_fetch_status": t.kind = 292; break;
			case "f_identity": t.kind = 293; break;
			case "f_idle": t.kind = 294; break;
			case "f_io_busy": t.kind = 295; break;
			case "f_langid": t.kind = 296; break;
			case "f_language": t.kind = 297; break;
			case "f_lock_timeout": t.kind = 298; break;
			case "f_max_connections": t.kind = 299; break;
			case "f_max_precision": t.kind = 300; break;
			case "f_nestlevel": t.kind = 301; break;
			case "f_options": t.kind = 302; break;
			case "f_pack_received": t.kind = 303; break;
			case "f_pack_sent": t.kind = 304; break;
			case "f_packet_errors": t.kind = 305; break;
			case "f_procid": t.kind = 306; break;
			case "f_remserver": t.kind = 307; break;
			case "f_rowcount": t.kind = 308; break;
			case "f_servername": t.kind = 309; break;
			case "f_servicename": t.kind = 310; break;
			case "f_spid": t.kind = 311; break;
			case "f_textsize": t.kind = 312; break;
			case "f_timeticks": t.kind = 313; break;
			case "f_total_errors": t.kind = 314; break;
			case "f_total_read": t.kind = 315; break;
			case "f_total_write": t.kind = 316; break;
			case "f_trancount": t.kind = 317; break;
			case "f_version": t.kind = 318; break;
			// Both this spelling and "readcommitted" (275) are matched, each with its own kind.
			// The same holds for the next entry and 277.
			case "readcommited": t.kind = 319; break;
			case "readuncommited": t.kind = 320; break;
		}
	}

	/// <summary>
	/// Returns the next token, setting kind, val and position. It advances the shared reader one
	/// character past the token, so ch always holds the first character of the following token. At
	/// end of input it returns kind 0.
	/// </summary>
	public override Token NextToken() {
			
		// Skipping stops at end of input (-1) before indexing ignore, because -1 is not a valid
		// index.
		if (ch != -1 && AllowSpaces) {
			while (ch != -1 && ignore[ch]) NextCh();
		}

		if (AllowComments) {
			// A comment is dropped by scanning again from the text after it, so consecutive
			// comments recurse once each. When Comment0 or Comment1 finds no comment, it rewinds
			// and the '-' or '/' is scanned below as an operator. At an unclosed comment at the
			// end of input they return false with ch at -1, so an end-of-input token follows.
			if (ch == 45 /*'-'*/ && Comment0() ||ch == 47 /*'/'*/ && Comment1()) return NextToken();
		}

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		Token t = new Token();
		// Position is taken before the first character is consumed. The column is 1-based: pos 10
		// with lineStart 7 gives column 4.
		t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line; 

		int state;
		// State -1 exists only for end of input. Every other character gets its state from the
		// start table.
		if (ch == -1) state = -1; else state = (int)start[ch];
		// The first character is always appended and consumed before the switch, so each case sees
		// ch as the second character of the token.
		sb.Append(valCh); 
		NextCh();

		switch (state) {
			case -1:
				{
				 t.kind = 0;
				 break;
				}
			// A character mapped to state 0 becomes a one-character noSym token, and scanning
			// resumes after it.
			case 0:
				{
				 t.kind = noSym;
				 break;
				}
			// Reached from state 65 after ".digit". It reads the remaining fraction digits and
			// takes an optional exponent. For example, ".5" gives kind 2 and ".5e3" passes through
			// states 2 and 4. Only lowercase 'e' starts an exponent.
			case 1:
				{
					while (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); }
					if (ch == 101 /*'e'*/) {sb.Append(valCh); NextCh(); goto case 2;}
					else {t.kind = 2; break;}

				}

			// An exponent needs a digit, either at once or after one sign. Without it the text
			// read so far, such as ".5e", becomes noSym.
			case 2:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 4;}
					else if (ch == 43 /*'+'*/ || ch == 45 /*'-'*/ ) {sb.Append(valCh); NextCh(); goto case 3;}
					else {t.kind = noSym; break;}

				}

			case 3:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 4;}
					else {t.kind = noSym; break;}

				}

			case 4:
				{
					while (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); }
					t.kind = 2;
					break;

				}

			// Exponent states for an integer with no fraction, such as "12e3": '1' goes to state
			// 30, "2" is read there, 'e' leads here, and '3' leads to state 7, giving kind 2.
			case 5:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 7;}
					else if (ch == 43 /*'+'*/ || ch == 45 /*'-'*/ ) {sb.Append(valCh); NextCh(); goto case 6;}
					else {t.kind = noSym; break;}

				}

			case 6:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 7;}
					else {t.kind = noSym; break;}

				}

			case 7:
				{
					while (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); }
					t.kind = 2;
					break;

				}

			// ODBC literal after '{'. One optional whitespace character, then 'd' goes to state 10
			// and 't' goes to state 33.
			case 8:
				{
					if (ch >= 9 && ch <= 10 || ch == 13 || ch == 32) {sb.Append(valCh); NextCh(); goto case 9;}
					else if (ch == 116 /*'t'*/) {sb.Append(valCh); NextCh(); goto case 33;}
					else if (ch == 100 /*'d'*/) {sb.Append(valCh); NextCh(); goto case 10;}
					else {t.kind = noSym; break;}

				}

			case 9:
				{
					if (ch == 116 /*'t'*/) {sb.Append(valCh); NextCh(); goto case 33;}
					else if (ch == 100 /*'d'*/) {sb.Append(valCh); NextCh(); goto case 10;}
					else {t.kind = noSym; break;}

				}

			// After the type letter(s), one optional whitespace character, an optional 'n', then
			// the opening quote of the value.
			case 10:
				{
					if (ch >= 9 && ch <= 10 || ch == 13 || ch == 32) {sb.Append(valCh); NextCh(); goto case 11;}
					else if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 13;}
					else if (ch == 110 /*'n'*/) {sb.Append(valCh); NextCh(); goto case 12;}
					else {t.kind = noSym; break;}

				}

			case 11:
				{
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 13;}
					else if (ch == 110 /*'n'*/) {sb.Append(valCh); NextCh(); goto case 12;}
					else {t.kind = noSym; break;}

				}

			case 12:
				{
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 13;}
					else {t.kind = noSym; break;}

				}

			// Reads the quoted value to the closing apostrophe. Reaching end of input first gives
			// noSym.
			case 13:
				{
					while (ch != 39 /*'\''*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 14;}
					else {t.kind = noSym; break;}

				}

			// After a closing quote: '}' ends the literal, one whitespace character may come
			// first, and a second apostrophe reopens the value through state 16, so a doubled
			// quote stays part of it. Example: "{ts 'x'}" runs through states 8, 33, 10, 11, 13,
			// 14 and 17 and gives kind 3.
			case 14:
				{
					if (ch >= 9 && ch <= 10 || ch == 13 || ch == 32) {sb.Append(valCh); NextCh(); goto case 15;}
					else if (ch == 125 /*'}'*/) {sb.Append(valCh); NextCh(); goto case 17;}
					else if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 16;}
					else {t.kind = noSym; break;}

				}

			case 15:
				{
					if (ch == 125 /*'}'*/) {sb.Append(valCh); NextCh(); goto case 17;}
					else {t.kind = noSym; break;}

				}

			case 16:
				{
					while (ch != 39 /*'\''*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 14;}
					else {t.kind = noSym; break;}

				}

			case 17:
				{
					t.kind = 3;
					break;

				}

			// Plain identifier. It accepts '#', '$', digits, '@', ASCII letters, '_', code 0 and
			// every code from 126 up, and stops at anything else, including '.', so "dbo.t" yields
			// three tokens.
			case 18:
				{
					while (ch == 0 || ch >= 35 && ch <= 36 || ch >= 48 && ch <= 57 || ch >= 64 && ch <= 90 ||
ch == 95 || ch >= 97 && ch <= 122 || ch >= 126) {sb.Append(valCh); NextCh(); }
					// Returns early, so t.val has to be set here: CheckLiteral reads it to look
					// the word up.
					t.kind = 4; t.val = sb.ToString(); CheckLiteral(t); return t;

				}

			// Bracketed identifier. Everything up to the first ']' is kept, brackets included. An
			// unclosed '[' consumes the rest of the input and gives noSym.
			case 19:
				{
					while (ch != 93 /*']'*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 93 /*']'*/) {sb.Append(valCh); NextCh(); goto case 21;}
					else {t.kind = noSym; break;}

				}

			// Same as state 19, but delimited by double quotes. Both forms finish in state 21 with
			// kind 5.
			case 20:
				{
					while (ch != 34 /*'"'*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 34 /*'"'*/) {sb.Append(valCh); NextCh(); goto case 21;}
					else {t.kind = noSym; break;}

				}

			case 21:
				{
					t.kind = 5;
					break;

				}

			// Hex literal after "0x". At least one digit or lowercase 'a' to 'f' is required, so
			// "0x" alone gives noSym.
			case 22:
				{
					if (ch >= 48 && ch <= 57 || ch >= 97 && ch <= 102) {sb.Append(valCh); NextCh(); goto case 23;}
					else {t.kind = noSym; break;}

				}

			case 23:
				{
					while (ch >= 48 && ch <= 57 || ch >= 97 && ch <= 102) {sb.Append(valCh); NextCh(); }
					t.kind = 6;
					break;

				}

			// ASCII string literal. State 25 decides at each closing apostrophe: a second
			// apostrophe continues the string through state 26. For example, "'it''s'" keeps both
			// quotes in val and gives kind 7.
			case 24:
				{
					while (ch != 39 /*'\''*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 25;}
					else {t.kind = noSym; break;}

				}

			case 25:
				{
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 26;}
					else {t.kind = 7; break;}

				}

			case 26:
				{
					while (ch != 39 /*'\''*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 25;}
					else {t.kind = noSym; break;}

				}

			// The same three-state string loop for a Unicode literal begun by "n'", giving kind 8.
			case 27:
				{
					while (ch != 39 /*'\''*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 28;}
					else {t.kind = noSym; break;}

				}

			case 28:
				{
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 29;}
					else {t.kind = 8; break;}

				}

			case 29:
				{
					while (ch != 39 /*'\''*/ && ch != -1) {sb.Append(valCh); NextCh(); }
					if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 28;}
					else {t.kind = noSym; break;}

				}

			// Integer digits after '1' to '9'. A '.' moves to the fraction states and 'e' moves to
			// the exponent states. Otherwise the token is kind 1.
			case 30:
				{
					while (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); }
					if (ch == 46 /*'.'*/) {sb.Append(valCh); NextCh(); goto case 34;}
					else if (ch == 101 /*'e'*/) {sb.Append(valCh); NextCh(); goto case 5;}
					else {t.kind = 1; break;}

				}

			// After a leading '0', the only place 'x' can start a hex literal. "0" alone is kind
			// 1.
			case 31:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 30;}
					else if (ch == 46 /*'.'*/) {sb.Append(valCh); NextCh(); goto case 34;}
					else if (ch == 101 /*'e'*/) {sb.Append(valCh); NextCh(); goto case 5;}
					else if (ch == 120 /*'x'*/) {sb.Append(valCh); NextCh(); goto case 22;}
					else {t.kind = 1; break;}

				}

			// After a lowercase 'n': an apostrophe starts a Unicode string, and an identifier
			// character continues a plain identifier. Otherwise "n" alone goes through
			// CheckLiteral like any word.
			case 32:
				{
					if (ch == 0 || ch >= 35 && ch <= 36 || ch >= 48 && ch <= 57 || ch >= 64 && ch <= 90 ||
ch == 95 || ch >= 97 && ch <= 122 || ch >= 126) {sb.Append(valCh); NextCh(); goto case 18;}
					else if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 27;}
					else {t.kind = 4; t.val = sb.ToString(); CheckLiteral(t); return t;}

				}

			// After "{t": 's' gives the "{ts" form and goes to state 10. Otherwise the same
			// choices as state 10 follow, with whitespace, 'n' or the quote.
			case 33:
				{
					if (ch >= 9 && ch <= 10 || ch == 13 || ch == 32) {sb.Append(valCh); NextCh(); goto case 11;}
					else if (ch == 115 /*'s'*/) {sb.Append(valCh); NextCh(); goto case 10;}
					else if (ch == 39 /*'\''*/) {sb.Append(valCh); NextCh(); goto case 13;}
					else if (ch == 110 /*'n'*/) {sb.Append(valCh); NextCh(); goto case 12;}
					else {t.kind = noSym; break;}

				}

			// After "digits.": "12." with nothing more is already a real (kind 2). Digits continue
			// the fraction in state 35, and 'e' goes straight to an exponent.
			case 34:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 35;}
					else if (ch == 101 /*'e'*/) {sb.Append(valCh); NextCh(); goto case 36;}
					else {t.kind = 2; break;}

				}

			case 35:
				{
					while (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); }
					if (ch == 101 /*'e'*/) {sb.Append(valCh); NextCh(); goto case 37;}
					else {t.kind = 2; break;}

				}

			// Exponent states for reals with a dot, such as "12.5e-3": states 30, 34 and 35, then
			// 37 on 'e', 41 on '-', and 40 on '3', giving kind 2.
			case 36:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 38;}
					else if (ch == 43 /*'+'*/ || ch == 45 /*'-'*/) {sb.Append(valCh); NextCh(); goto case 39;}
					else {t.kind = noSym; break;}

				}

			case 37:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 40;}
					else if (ch == 43 /*'+'*/ || ch == 45 /*'-'*/) {sb.Append(valCh); NextCh(); goto case 41;}
					else {t.kind = noSym; break;}

				}

			case 38:
				{
					while (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); }
					t.kind = 2;
					break;

				}

			case 39:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 38;}
					else {t.kind = noSym; break;}

				}

			case 40:
				{
					while (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); }
					t.kind = 2;
					break;

				}

			case 41:
				{
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 40;}
					else {t.kind = noSym; break;}

				}

			// States 42 to 64 are fixed single- or two-character tokens. Each only records its
			// kind, and t.val is filled after the switch.
			case 42:
				{
					t.kind = 195;
					break;

				}

			case 43:
				{
					t.kind = 197;
					break;

				}

			case 44:
				{
					t.kind = 198;
					break;

				}

			case 45:
				{
					t.kind = 199;
					break;

				}

			case 46:
				{
					t.kind = 223;
					break;

				}

			case 47:
				{
					t.kind = 227;
					break;

				}

			case 48:
				{
					t.kind = 228;
					break;

				}

			case 49:
				{
					t.kind = 229;
					break;

				}

			case 50:
				{
					t.kind = 230;
					break;

				}

			case 51:
				{
					t.kind = 231;
					break;

				}

			case 52:
				{
					t.kind = 232;
					break;

				}

			case 53:
				{
					t.kind = 233;
					break;

				}

			case 54:
				{
					t.kind = 234;
					break;

				}

			case 55:
				{
					t.kind = 236;
					break;

				}

			case 56:
				{
					t.kind = 237;
					break;

				}

			case 57:
				{
					t.kind = 269;
					break;

				}

			case 58:
				{
					t.kind = 270;
					break;

				}

			case 59:
				{
					t.kind = 321;
					break;

				}

			case 60:
				{
					t.kind = 322;
					break;

				}

			case 61:
				{
					t.kind = 323;
					break;

				}

			case 62:
				{
					t.kind = 324;
					break;

				}

			case 63:
				{
					t.kind = 326;
					break;

				}

			case 64:
				{
					t.kind = 327;
					break;

				}

			case 65:
				{
					// After '.': a digit starts a fraction (state 1) and '*' makes ".*" kind 269.
					// A lone '.' is kind 285.
					if (ch >= 48 && ch <= 57) {sb.Append(valCh); NextCh(); goto case 1;}
					else if (ch == 42 /*'*'*/) {sb.Append(valCh); NextCh(); goto case 57;}
					else {t.kind = 285; break;}

				}

			case 66:
				{
					// "@@" is kind 270, and a single '@' is kind 238.
					if (ch == 64 /*'@'*/) {sb.Append(valCh); NextCh(); goto case 58;}
					else {t.kind = 238; break;}

				}

			case 67:
				{
					// After '<': "<>" is 321, "<=" is 323, and '<' alone is 325.
					if (ch == 62 /*'>'*/) {sb.Append(valCh); NextCh(); goto case 59;}
					else if (ch == 61 /*'='*/) {sb.Append(valCh); NextCh(); goto case 61;}
					else {t.kind = 325; break;}

				}

			case 68:
				{
					// After '!': "!=" is 322, "!>" is 324 and "!<" is 327. A lone '!' is noSym.
					if (ch == 61 /*'='*/) {sb.Append(valCh); NextCh(); goto case 60;}
					else if (ch == 62 /*'>'*/) {sb.Append(valCh); NextCh(); goto case 62;}
					else if (ch == 60 /*'<'*/) {sb.Append(valCh); NextCh(); goto case 64;}
					else {t.kind = noSym; break;}

				}

			case 69:
				{
					// After '>': ">=" is 326, and '>' alone is 328.
					if (ch == 61 /*'='*/) {sb.Append(valCh); NextCh(); goto case 63;}
					else {t.kind = 328; break;}

				}



			default: break;
		}
		// Every case that breaks leaves its text in sb, so val holds exactly the characters
		// consumed, including those of a noSym token.
		t.val = sb.ToString();
		return t;
	}
	/// <summary>
	/// Skips a line comment opened by two '-' characters and ending at the first line end.
	/// It returns true once the comment is consumed. oldEols records how many line breaks the
	/// comment crossed.
	/// </summary>
	protected bool Comment0() {
		// Saves the reader state so that a lone '-' can be given back. nested is 1 because a line
		// comment has only one level.
		int nested = 1; int ln = line; int lnSt = lineStart; int pp = pos; int bp = fBuffer.Pos; int c = ch; char vc = valCh;
		NextCh();
		// Two '-' characters are needed. After a single one, control falls to the rewind below.
		if (ch == 45 /*'-'*/) {
			NextCh();
			for(;;) {
				// '\r' or '\n' ends the comment.
				if (ch == 13 /*'\r'*/ || ch == 10 /*'\n'*/) {
					nested--;
					// nested starts at 1 and never rises here, so the first line end always ends
					// the comment.
					if (nested == 0) { oldEols = line - ln; NextCh(); return true; }
					// Not reached while nested starts at 1.
					NextCh();
				} else if (ch == -1) return false;
				else NextCh();
			}
		}
		// Undoes the line bookkeeping when the one character read ahead was a carriage return. The
		// next line then restores the rest of the saved state, so NextToken sees the '-' again.
		if (ch == 13 /*'\r'*/) {line--; lineStart = lnSt;}
		pos = pp; fBuffer.Pos = bp; ch = c; valCh = vc;
		return false;
	}

	protected bool Comment1() {
		int nested = 1; int ln = line; int lnSt = lineStart; int pp = pos; int bp = fBuffer.Pos; int c = ch; char vc = valCh;
		NextCh();
		if (ch == 42 /*'*'*/) {
			NextCh();
			for(;;) {
				if (ch == 42 /*'*'*/) {
					NextCh();
					if (ch == 47 /*'/'*/) {
						nested--;
						if (nested == 0) { oldEols = line - ln; NextCh(); return true; }
						NextCh();
					}
				} else if (ch == 47 /*'/'*/) {
					NextCh();
					if (ch == 42 /*'*'*/) {
						nested++; NextCh();
					}
				} else if (ch == -1) return false;
				else NextCh();
			}
		}
		// Reached only when '/' was not followed by '*'. It rewinds exactly as Comment0 does, so
		// '/' is then scanned as the kind-233 operator.
		if (ch == 13 /*'\r'*/) {line--; lineStart = lnSt;}
		pos = pp; fBuffer.Pos = bp; ch = c; valCh = vc;
		return false;
	}

}
}
