/*
 * Splits query text into tokens for a SQL-92 grammar. InitInternal fills two tables: the set of
 * characters to skip, and the start state chosen for each character. NextToken then runs a state
 * machine from that start state and builds one Token with its position, kind and text, and
 * CheckLiteral turns identifier text into keyword kinds. All methods share the scanner fields ch,
 * valCh, pos, line, lineStart and fBuffer.Pos; Comment0 and Comment1 save and restore them to back
 * out when the text is not a comment. The token-kind constants also serve, by numeric value, as
 * character codes in the tables and comparisons, so a constant's value, not its name, says which
 * character is tested.
 */
using System;
namespace lanleRa.PelroTec.Engine.QueryBuilder {
	internal class SQL92Scanner : BaseScanner {
	/// <summary>
	/// 65536 is the number of distinct 16-bit char values, so a table of this size has one slot for
	/// every character code.
	/// </summary>
	public const int charSetSize = 65536;
	/// <summary>
	/// maxT and noSym are both 259, one above the highest kind NextToken produces (258); NextToken
	/// gives noSym to text that matches no token.
	/// </summary>
	public const int maxT = 259;
	public const int noSym = 259;

	/// <summary>
	/// ch holds -1 at end of input. That value lies outside every char code, so it cannot be
	/// mistaken for a real character and must be tested before ch is used as a table index.
	/// </summary>
	const int EOF = -1;

	/// <summary>
	/// Kind 0 is returned when ch is already EOF at the start of a token.
	/// </summary>
	public const int _EOF = 0;
	/// <summary>
	/// Kinds 1 to 7 are the number, identifier and literal classes where NextToken's state machine
	/// stops; for example, states 33 and 34 end in _integer, and state 23 ends in _HexLiteral.
	/// </summary>
	public const int _integer = 1;
	public const int _Real = 2;
	public const int _ODBCDateTime = 3;
	public const int _NonQuotedIdentifier = 4;
	public const int _QuotedIdentifier = 5;
	public const int _HexLiteral = 6;
	public const int _ASCIIStringLiteral = 7;
	/// <summary>
	/// _DOT comes from state 67 when no digit or code 42 follows; _COMMA comes from state 27.
	/// </summary>
	public const int _DOT = 8;
	public const int _COMMA = 9;
	/// <summary>
	/// Kinds 10 to 236 are keywords, and only CheckLiteral assigns them. Many of these constants
	/// are also used by value as character codes, for example _COLLATE (47) is the code that makes
	/// NextToken try Comment0.
	/// </summary>
	public const int _AVG = 10;
	public const int _MIN = 11;
	public const int _MAX = 12;
	public const int _SUM = 13;
	public const int _COUNT = 14;
	public const int _ABSOLUTE = 15;
	public const int _ACTION = 16;
	public const int _ADD = 17;
	public const int _ALL = 18;
	public const int _ALLOCATE = 19;
	public const int _ALTER = 20;
	public const int _AND = 21;
	public const int _ANYTOKEN = 22;
	public const int _ARE = 23;
	public const int _AS = 24;
	public const int _ASC = 25;
	public const int _ASSERTION = 26;
	public const int _AT = 27;
	public const int _AUTHORIZATION = 28;
	public const int _BEGIN = 29;
	public const int _BETWEEN = 30;
	public const int _BIT = 31;
	public const int _BITLENGTH = 32;
	public const int _BOTH = 33;
	public const int _BY = 34;
	public const int _CASCADE = 35;
	public const int _CASCADED = 36;
	public const int _CASE = 37;
	public const int _CAST = 38;
	public const int _CATALOG = 39;
	public const int _CHAR = 40;
	public const int _CHARACTER = 41;
	public const int _CHARLENGTH = 42;
	public const int _CHARACTERLENGTH = 43;
	public const int _CHECK = 44;
	public const int _CLOSE = 45;
	public const int _COALESCE = 46;
	public const int _COLLATE = 47;
	public const int _COLLATION = 48;
	public const int _COLUMN = 49;
	public const int _COMMIT = 50;
	public const int _CONNECT = 51;
	public const int _CONNECTION = 52;
	public const int _CONSTRAINT = 53;
	public const int _CONSTRAINTS = 54;
	public const int _CONTINUE = 55;
	public const int _CONVERT = 56;
	public const int _CORRESPONDING = 57;
	public const int _CREATE = 58;
	public const int _CROSS = 59;
	public const int _CURRENT = 60;
	public const int _CURRENTDATE = 61;
	public const int _CURRENTTIME = 62;
	public const int _CURRENTTIMESTAMP = 63;
	public const int _CURRENTUSER = 64;
	public const int _CURSOR = 65;
	public const int _DATE = 66;
	public const int _DAY = 67;
	public const int _DEALLOCATE = 68;
	public const int _DEC = 69;
	public const int _DECIMAL = 70;
	public const int _DECLARE = 71;
	public const int _DEFAULT = 72;
	public const int _DEFERRABLE = 73;
	public const int _DEFERRED = 74;
	public const int _DELETE = 75;
	public const int _DESC = 76;
	public const int _DESCRIBE = 77;
	public const int _DESCRIPTOR = 78;
	public const int _DIAGNOSTICS = 79;
	public const int _DISCONNECT = 80;
	public const int _DISTINCT = 81;
	public const int _DOMAIN = 82;
	public const int _DOUBLE = 83;
	public const int _DROP = 84;
	public const int _ELSE = 85;
	public const int _ENDTOKEN = 86;
	public const int _ENDEXEC = 87;
	public const int _ESCAPE = 88;
	public const int _EXCEPT = 89;
	public const int _EXCEPTION = 90;
	public const int _EXEC = 91;
	public const int _EXECUTE = 92;
	public const int _EXISTS = 93;
	public const int _EXTERNAL = 94;
	public const int _EXTRACT = 95;
	public const int _FALSE = 96;
	public const int _FETCH = 97;
	public const int _FIRST = 98;
	public const int _FLOAT = 99;
	public const int _FOR = 100;
	public const int _FOREIGN = 101;
	public const int _FOUND = 102;
	public const int _FROMTOKEN = 103;
	public const int _FULL = 104;
	public const int _GET = 105;
	public const int _GLOBAL = 106;
	public const int _GO = 107;
	public const int _GOTO = 108;
	public const int _GRANT = 109;
	public const int _GROUP = 110;
	public const int _HAVING = 111;
	public const int _HOUR = 112;
	public const int _IDENTITY = 113;
	public const int _IMMEDIATE = 114;
	public const int _IN = 115;
	public const int _INDICATOR = 116;
	public const int _INITIALLY = 117;
	public const int _INNER = 118;
	public const int _INPUT = 119;
	public const int _INSENSITIVE = 120;
	public const int _INSERT = 121;
	public const int _INT = 122;
	public const int _INTEGERTOKEN = 123;
	public const int _INTERSECT = 124;
	public const int _INTERVAL = 125;
	public const int _INTO = 126;
	public const int _IS = 127;
	public const int _ISOLATION = 128;
	public const int _JOIN = 129;
	public const int _KEY = 130;
	public const int _LANGUAGE = 131;
	public const int _LAST = 132;
	public const int _LEADING = 133;
	public const int _LEFT = 134;
	public const int _LEVEL = 135;
	public const int _LIKE = 136;
	public const int _LOCAL = 137;
	public const int _LOWER = 138;
	public const int _MATCH = 139;
	public const int _MINUTE = 140;
	public const int _MODULE = 141;
	public const int _MONTH = 142;
	public const int _NAMES = 143;
	public const int _NATIONAL = 144;
	public const int _NATURAL = 145;
	public const int _NCHAR = 146;
	public const int _NEXT = 147;
	public const int _NO = 148;
	public const int _NOT = 149;
	public const int _NULL = 150;
	public const int _NULLIF = 151;
	public const int _NUMERIC = 152;
	public const int _OCTETLENGTH = 153;
	public const int _OF = 154;
	public const int _ON = 155;
	public const int _ONLY = 156;
	public const int _OPEN = 157;
	public const int _OPTION = 158;
	public const int _OR = 159;
	public const int _ORDER = 160;
	public const int _OUTER = 161;
	public const int _OUTPUT = 162;
	public const int _OVERLAPS = 163;
	public const int _PAD = 164;
	public const int _PARTIAL = 165;
	public const int _POSITION = 166;
	public const int _PRECISION = 167;
	public const int _PREPARE = 168;
	public const int _PRESERVE = 169;
	public const int _PRIMARY = 170;
	public const int _PRIOR = 171;
	public const int _PRIVILEGES = 172;
	public const int _PROCEDURE = 173;
	public const int _PUBLIC = 174;
	public const int _READ = 175;
	public const int _REALTOKEN = 176;
	public const int _REFERENCES = 177;
	public const int _RELATIVE = 178;
	public const int _RESTRICT = 179;
	public const int _REVOKE = 180;
	public const int _RIGHT = 181;
	public const int _ROLLBACK = 182;
	public const int _ROWS = 183;
	public const int _SCHEMA = 184;
	public const int _SCROLL = 185;
	public const int _SECOND = 186;
	public const int _SECTION = 187;
	public const int _SELECT = 188;
	public const int _SESSION = 189;
	public const int _SESSIONUSER = 190;
	public const int _SET = 191;
	public const int _SIZE = 192;
	public const int _SMALLINT = 193;
	public const int _SOME = 194;
	public const int _SPACE = 195;
	public const int _SQL = 196;
	public const int _SQLCODE = 197;
	public const int _SQLERROR = 198;
	public const int _SQLSTATE = 199;
	public const int _SUBSTRING = 200;
	public const int _SYSTEMUSER = 201;
	public const int _TABLE = 202;
	public const int _TEMPORARY = 203;
	public const int _THEN = 204;
	public const int _TIME = 205;
	public const int _TIMESTAMP = 206;
	public const int _TIMEZONEHOUR = 207;
	public const int _TIMEZONEMINUTE = 208;
	public const int _TOTOKEN = 209;
	public const int _TRAILING = 210;
	public const int _TRANSACTION = 211;
	public const int _TRANSLATE = 212;
	public const int _TRANSLATION = 213;
	public const int _TRIM = 214;
	public const int _TRUE = 215;
	public const int _UNION = 216;
	public const int _UNIQUE = 217;
	public const int _UNKNOWN = 218;
	public const int _UPDATE = 219;
	public const int _UPPER = 220;
	public const int _USAGE = 221;
	public const int _USER = 222;
	public const int _USING = 223;
	public const int _VALUE = 224;
	public const int _VALUES = 225;
	public const int _VARCHAR = 226;
	public const int _VARYING = 227;
	public const int _VIEW = 228;
	public const int _WHEN = 229;
	public const int _WHENEVER = 230;
	public const int _WHERE = 231;
	public const int _WITH = 232;
	public const int _WORK = 233;
	public const int _WRITE = 234;
	public const int _YEAR = 235;
	public const int _ZONE = 236;

	/// <summary>
	/// Fills the skip set and the start-state table that NextToken reads. It must run before
	/// scanning, because an unfilled start table would send every character to the same state.
	/// </summary>
	public override void InitInternal() {
		// Marks codes 1 through 32 as skippable; entries 10 to 32 are written through constants
		// with those values. NextToken skips these codes before a token only when AllowSpaces is
		// set.
		ignore[1] = true;
		ignore[2] = true;
		ignore[3] = true;
		ignore[4] = true;
		ignore[5] = true;
		ignore[6] = true;
		ignore[7] = true;
		ignore[8] = true;
		ignore[9] = true;
		ignore[_AVG] = true;
		ignore[_MIN] = true;
		ignore[_MAX] = true;
		ignore[_SUM] = true;
		ignore[_COUNT] = true;
		ignore[_ABSOLUTE] = true;
		ignore[_ACTION] = true;
		ignore[_ADD] = true;
		ignore[_ALL] = true;
		ignore[_ALLOCATE] = true;
		ignore[_ALTER] = true;
		ignore[_AND] = true;
		ignore[_ANYTOKEN] = true;
		ignore[_ARE] = true;
		ignore[_AS] = true;
		ignore[_ASC] = true;
		ignore[_ASSERTION] = true;
		ignore[_AT] = true;
		ignore[_AUTHORIZATION] = true;
		ignore[_BEGIN] = true;
		ignore[_BETWEEN] = true;
		ignore[_BIT] = true;
		ignore[_BITLENGTH] = true;

		// A code with no entry here takes DefaultState, which is 18 (the value of _ALL). State 18
		// is the identifier loop, so letters and other unlisted codes start a
		// _NonQuotedIdentifier.
		start.DefaultState = _ALL;
		// Start state 0 means noSym. When AllowSpaces is off, a skippable code such as 5 reaches
		// NextToken and comes back as a one-character noSym token.
		start[1] = 0;
		start[2] = 0;
		start[3] = 0;
		start[4] = 0;
		start[5] = 0;
		start[6] = 0;
		start[7] = 0;
		start[8] = 0;
		start[9] = 0;
		start[_AVG] = 0;
		start[_MIN] = 0;
		start[_MAX] = 0;
		start[_SUM] = 0;
		start[_COUNT] = 0;
		start[_ABSOLUTE] = 0;
		start[_ACTION] = 0;
		start[_ADD] = 0;
		start[_ALL] = 0;
		start[_ALLOCATE] = 0;
		start[_ALTER] = 0;
		start[_AND] = 0;
		start[_ANYTOKEN] = 0;
		start[_ARE] = 0;
		start[_AS] = 0;
		start[_ASC] = 0;
		start[_ASSERTION] = 0;
		start[_AT] = 0;
		start[_AUTHORIZATION] = 0;
		start[_BEGIN] = 0;
		start[_BETWEEN] = 0;
		start[_BIT] = 0;
		start[_BITLENGTH] = 0;
		// Example: code 33 starts in state 69, which looks for code 61, 62 or 60 after it to
		// produce kind 252, 254 or 257.
		start[_BOTH] = _DEC;
		// Code 34 starts state 19, a quoted identifier closed by another 34.
		start[_BY] = _ALLOCATE;
		start[_CASCADE] = 0;
		// Code 37 goes to state 58, which yields kind 247 with no further characters read.
		start[_CASE] = _CREATE;
		start[_CAST] = 0;
		// Code 39 starts state 24, an ASCII string literal closed by another 39.
		start[_CATALOG] = _AS;
		// Codes 40 to 47 (except 44 and 46) and codes 58, 59, 61 and 63 map to one-character
		// states in the range 47 to 63, each of which yields a fixed kind at once.
		start[_CHAR] = _COLLATION;
		start[_CHARACTER] = _COLUMN;
		start[_CHARLENGTH] = _COMMIT;
		start[_CHARACTERLENGTH] = _CONSTRAINT;
		// Code 44 maps to state 27, the comma.
		start[_CHECK] = _AT;
		start[_CLOSE] = _CONSTRAINTS;
		// Code 46 maps to state 67, which may become a real number with no leading digits, kind
		// 242 when code 42 follows, or a plain _DOT.
		start[_COALESCE] = _DAY;
		start[_COLLATE] = _CORRESPONDING;
		// Code 48 starts state 34 rather than 33, because only that leading code allows code 120
		// next to begin a hex literal.
		start[_COLLATION] = _BY;
		// Codes 49 through 57 start state 33, an integer that can grow into a real.
		start[_COLUMN] = _BOTH;
		start[_COMMIT] = _BOTH;
		start[_CONNECT] = _BOTH;
		start[_CONNECTION] = _BOTH;
		start[_CONSTRAINT] = _BOTH;
		start[_CONSTRAINTS] = _BOTH;
		start[_CONTINUE] = _BOTH;
		start[_CONVERT] = _BOTH;
		start[_CORRESPONDING] = _BOTH;
		start[_CREATE] = _CURRENT;
		start[_CROSS] = _COLLATE;
		// Code 60 starts state 68, which chooses between kinds 251, 253 and 255 by the next
		// character.
		start[_CURRENT] = _DEALLOCATE;
		start[_CURRENTDATE] = _CONNECT;
		// Code 62 starts state 70: kind 256 if code 61 follows, otherwise 258.
		start[_CURRENTTIME] = _DECIMAL;
		start[_CURRENTTIMESTAMP] = _CROSS;
		start[_CURRENTUSER] = 0;
		start[_EXEC] = 0;
		start[_EXECUTE] = 0;
		start[_EXISTS] = 0;
		start[_EXTERNAL] = 0;
		start[_FALSE] = 0;
		// Code 101 starts state 35. It scans like an identifier, but one exact sequence of
		// following codes yields _ENDEXEC instead.
		start[_FOREIGN] = _CASCADE;
		// Code 123 starts state 8, the opening of an ODBC date/time escape ending in code 125.
		start[_INTEGERTOKEN] = 8;
		// Code 124 starts state 55, which needs a second 124 to give kind 245.
		start[_INTERSECT] = _CONTINUE;
		start[_INTERVAL] = 0;
	}

	/// <summary>
	/// Called only for tokens NextToken has scanned as a _NonQuotedIdentifier. Matching uses the
	/// lower-invariant form, so keywords are case-insensitive: "Select" becomes "select" and gets
	/// kind 188, while t.val keeps its original spelling. Text that matches no case leaves the kind
	/// as _NonQuotedIdentifier. Some spellings map to kinds with different names, such as "end" to
	/// _ENDTOKEN and "from" to _FROMTOKEN, and "int" and "integer" get separate kinds.
	/// </summary>
	public override void CheckLiteral(Token t) {
		switch (t.val.ToLowerInvariant()) {
			case "avg": t.kind = _AVG; break;
			case "min": t.kind = _MIN; break;
			case "max": t.kind = _MAX; break;
			case "sum": t.kind = _SUM; break;
			case "count": t.kind = _COUNT; break;
			case "absolute": t.kind = _ABSOLUTE; break;
			case "action": t.kind = _ACTION; break;
			case "add": t.kind = _ADD; break;
			case "all": t.kind = _ALL; break;
			case "allocate": t.kind = _ALLOCATE; break;
			case "alter": t.kind = _ALTER; break;
			case "and": t.kind = _AND; break;
			case "any": t.kind = _ANYTOKEN; break;
			case "are": t.kind = _ARE; break;
			case "as": t.kind = _AS; break;
			case "asc": t.kind = _ASC; break;
			case "assertion": t.kind = _ASSERTION; break;
			case "at": t.kind = _AT; break;
			case "authorization": t.kind = _AUTHORIZATION; break;
			case "begin": t.kind = _BEGIN; break;
			case "between": t.kind = _BETWEEN; break;
			case "bit": t.kind = _BIT; break;
			case "bit_length": t.kind = _BITLENGTH; break;
			case "both": t.kind = _BOTH; break;
			case "by": t.kind = _BY; break;
			case "cascade": t.kind = _CASCADE; break;
			case "cascaded": t.kind = _CASCADED; break;
			case "case": t.kind = _CASE; break;
			case "cast": t.kind = _CAST; break;
			case "catalog": t.kind = _CATALOG; break;
			case "char": t.kind = _CHAR; break;
			case "character": t.kind = _CHARACTER; break;
			case "char_length": t.kind = _CHARLENGTH; break;
			case "character_length": t.kind = _CHARACTERLENGTH; break;
			case "check": t.kind = _CHECK; break;
			case "close": t.kind = _CLOSE; break;
			case "coalesce": t.kind = _COALESCE; break;
			case "collate": t.kind = _COLLATE; break;
			case "collation": t.kind = _COLLATION; break;
			case "column": t.kind = _COLUMN; break;
			case "commit": t.kind = _COMMIT; break;
			case "connect": t.kind = _CONNECT; break;
			case "connection": t.kind = _CONNECTION; break;
			case "constraint": t.kind = _CONSTRAINT; break;
			case "constraints": t.kind = _CONSTRAINTS; break;
			case "continue": t.kind = _CONTINUE; break;
			case "convert": t.kind = _CONVERT; break;
			case "corresponding": t.kind = _CORRESPONDING; break;
			case "create": t.kind = _CREATE; break;
			case "cross": t.kind = _CROSS; break;
			case "current": t.kind = _CURRENT; break;
			case "current_date": t.kind = _CURRENTDATE; break;
			case "current_time": t.kind = _CURRENTTIME; break;
			case "current_timestamp": t.kind = _CURRENTTIMESTAMP; break;
			case "current_user": t.kind = _CURRENTUSER; break;
			case "cursor": t.kind = _CURSOR; break;
			case "date": t.kind = _DATE; break;
			case "day": t.kind = _DAY; break;
			case "deallocate": t.kind = _DEALLOCATE; break;
			case "dec": t.kind = _DEC; break;
			case "decimal": t.kind = _DECIMAL; break;
			case "declare": t.kind = _DECLARE; break;
			case "default": t.kind = _DEFAULT; break;
			case "deferrable": t.kind = _DEFERRABLE; break;
			case "deferred": t.kind = _DEFERRED; break;
			case "delete": t.kind = _DELETE; break;
			case "desc": t.kind = _DESC; break;
			case "describe": t.kind = _DESCRIBE; break;
			case "descriptor": t.kind = _DESCRIPTOR; break;
			case "diagnostics": t.kind = _DIAGNOSTICS; break;
			case "disconnect": t.kind = _DISCONNECT; break;
			case "distinct": t.kind = _DISTINCT; break;
			case "domain": t.kind = _DOMAIN; break;
			case "double": t.kind = _DOUBLE; break;
			case "drop": t.kind = _DROP; break;
			case "else": t.kind = _ELSE; break;
			case "end": t.kind = _ENDTOKEN; break;
			case "escape": t.kind = _ESCAPE; break;
			case "except": t.kind = _EXCEPT; break;
			case "exception": t.kind = _EXCEPTION; break;
			case "exec": t.kind = _EXEC; break;
			case "execute": t.kind = _EXECUTE; break;
			case "exists": t.kind = _EXISTS; break;
			case "external": t.kind = _EXTERNAL; break;
			case "extract": t.kind = _EXTRACT; break;
			case "false": t.kind = _FALSE; break;
			case "fetch": t.kind = _FETCH; break;
			case "first": t.kind = _FIRST; break;
			case "float": t.kind = _FLOAT; break;
			case "for": t.kind = _FOR; break;
			case "foreign": t.kind = _FOREIGN; break;
			case "found": t.kind = _FOUND; break;
			case "from": t.kind = _FROMTOKEN; break;
			case "full": t.kind = _FULL; break;
			case "get": t.kind = _GET; break;
			case "global": t.kind = _GLOBAL; break;
			case "go": t.kind = _GO; break;
			case "goto": t.kind = _GOTO; break;
			case "grant": t.kind = _GRANT; break;
			case "group": t.kind = _GROUP; break;
			case "having": t.kind = _HAVING; break;
			case "hour": t.kind = _HOUR; break;
			case "identity": t.kind = _IDENTITY; break;
			case "immediate": t.kind = _IMMEDIATE; break;
			case "in": t.kind = _IN; break;
			case "indicator": t.kind = _INDICATOR; break;
			case "initially": t.kind = _INITIALLY; break;
			case "inner": t.kind = _INNER; break;
			case "input": t.kind = _INPUT; break;
			case "insensitive": t.kind = _INSENSITIVE; break;
			case "insert": t.kind = _INSERT; break;
			case "int": t.kind = _INT; break;
			case "integer": t.kind = _INTEGERTOKEN; break;
			case "intersect": t.kind = _INTERSECT; break;
			case "interval": t.kind = _INTERVAL; break;
			case "into": t.kind = _INTO; break;
			case "is": t.kind = _IS; break;
			case "isolation": t.kind = _ISOLATION; break;
			case "join": t.kind = _JOIN; break;
			case "key": t.kind = _KEY; break;
			case "language": t.kind = _LANGUAGE; break;
			case "last": t.kind = _LAST; break;
			case "leading": t.kind = _LEADING; break;
			case "left": t.kind = _LEFT; break;
			case "level": t.kind = _LEVEL; break;
			case "like": t.kind = _LIKE; break;
			case "local": t.kind = _LOCAL; break;
			case "lower": t.kind = _LOWER; break;
			case "match": t.kind = _MATCH; break;
			case "minute": t.kind = _MINUTE; break;
			case "module": t.kind = _MODULE; break;
			case "month": t.kind = _MONTH; break;
			case "names": t.kind = _NAMES; break;
			case "national": t.kind = _NATIONAL; break;
			case "natural": t.kind = _NATURAL; break;
			case "nchar": t.kind = _NCHAR; break;
			case "next": t.kind = _NEXT; break;
			case "no": t.kind = _NO; break;
			case "not": t.kind = _NOT; break;
			case "null": t.kind = _NULL; break;
			case "nullif": t.kind = _NULLIF; break;
			case "numeric": t.kind = _NUMERIC; break;
			case "octet_length": t.kind = _OCTETLENGTH; break;
			case "of": t.kind = _OF; break;
			case "on": t.kind = _ON; break;
			case "only": t.kind = _ONLY; break;
			case "open": t.kind = _OPEN; break;
			case "option": t.kind = _OPTION; break;
			case "or": t.kind = _OR; break;
			case "order": t.kind = _ORDER; break;
			case "outer": t.kind = _OUTER; break;
			case "output": t.kind = _OUTPUT; break;
			case "overlaps": t.kind = _OVERLAPS; break;
			case "pad": t.kind = _PAD; break;
			case "partial": t.kind = _PARTIAL; break;
			case "position": t.kind = _POSITION; break;
			case "precision": t.kind = _PRECISION; break;
			case "prepare": t.kind = _PREPARE; break;
			case "preserve": t.kind = _PRESERVE; break;
			case "primary": t.kind = _PRIMARY; break;
			case "prior": t.kind = _PRIOR; break;
			case "privileges": t.kind = _PRIVILEGES; break;
			case "procedure": t.kind = _PROCEDURE; break;
			case "public": t.kind = _PUBLIC; break;
			case "read": t.kind = _READ; break;
			case "real": t.kind = _REALTOKEN; break;
			case "references": t.kind = _REFERENCES; break;
			case "relative": t.kind = _RELATIVE; break;
			case "restrict": t.kind = _RESTRICT; break;
			case "revoke": t.kind = _REVOKE; break;
			case "right": t.kind = _RIGHT; break;
			case "rollback": t.kind = _ROLLBACK; break;
			case "rows": t.kind = _ROWS; break;
			case "schema": t.kind = _SCHEMA; break;
			case "scroll": t.kind = _SCROLL; break;
			case "second": t.kind = _SECOND; break;
			case "section": t.kind = _SECTION; break;
			case "select": t.kind = _SELECT; break;
			case "session": t.kind = _SESSION; break;
			case "session_user": t.kind = _SESSIONUSER; break;
			case "set": t.kind = _SET; break;
			case "size": t.kind = _SIZE; break;
			case "smallint": t.kind = _SMALLINT; break;
			case "some": t.kind = _SOME; break;
			case "space": t.kind = _SPACE; break;
			case "sql": t.kind = _SQL; break;
			case "sqlcode": t.kind = _SQLCODE; break;
			case "sqlerror": t.kind = _SQLERROR; break;
			case "sqlstate": t.kind = _SQLSTATE; break;
			case "substring": t.kind = _SUBSTRING; break;
			case "system_user": t.kind = _SYSTEMUSER; break;
			case "table": t.kind = _TABLE; break;
			case "temporary": t.kind = _TEMPORARY; break;
			case "then": t.kind = _THEN; break;
			case "time": t.kind = _TIME; break;
			case "timestamp": t.kind = _TIMESTAMP; break;
			case "timezone_hour": t.kind = _TIMEZONEHOUR; break;
			case "timezone_minute": t.kind = _TIMEZONEMINUTE; break;
			case "to": t.kind = _TOTOKEN; break;
			case "trailing": t.kind = _TRAILING; break;
			case "transaction": t.kind = _TRANSACTION; break;
			case "translate": t.kind = _TRANSLATE; break;
			case "translation": t.kind = _TRANSLATION; break;
			case "trim": t.kind = _TRIM; break;
			case "true": t.kind = _TRUE; break;
			case "union": t.kind = _UNION; break;
			case "unique": t.kind = _UNIQUE; break;
			case "unknown": t.kind = _UNKNOWN; break;
			case "update": t.kind = _UPDATE; break;
			case "upper": t.kind = _UPPER; break;
			case "usage": t.kind = _USAGE; break;
			case "user": t.kind = _USER; break;
			case "using": t.kind = _USING; break;
			case "value": t.kind = _VALUE; break;
			case "values": t.kind = _VALUES; break;
			case "varchar": t.kind = _VARCHAR; break;
			case "varying": t.kind = _VARYING; break;
			case "view": t.kind = _VIEW; break;
			case "when": t.kind = _WHEN; break;
			case "whenever": t.kind = _WHENEVER; break;
			case "where": t.kind = _WHERE; break;
			case "with": t.kind = _WITH; break;
			case "work": t.kind = _WORK; break;
			case "write": t.kind = _WRITE; break;
			case "year": t.kind = _YEAR; break;
			case "zone": t.kind = _ZONE; break;
			// "~" has no named constant; it gets kind 248, a number that none of NextToken's fixed
			// states produce.
			case "~": t.kind = 248; break;
			default: break;
		}
	}

	/// <summary>
	/// Produces the next token by skipping ignored characters and comments, then following
	/// start[ch] through the states below. The loop exits by leaving the switch with t.kind set and
	/// then breaking out of the for loop. The identifier states instead return directly after
	/// setting t.val and calling CheckLiteral, so keyword lookup happens only there.
	/// </summary>
	public override Token NextToken() {
		// EOF is tested before ignore[ch] so that -1 is never used as an index.
		if (ch!=EOF && AllowSpaces) while (ch!=EOF && ignore[ch]) NextCh();
		if (AllowComments) {
		// A comment that is consumed restarts the whole method, so skipping and comment handling
		// repeat; each comment in a row adds one level of recursion. If the comment check fails,
		// the reader has been rewound and the code 47 or 45 is scanned as an ordinary token.
		if (ch == _COLLATE && Comment0() ||ch == _CLOSE && Comment1()) return NextToken();
		}
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		Token t = new Token();
		// The position is taken before the first character is consumed. col is 1-based: with pos
		// 25 and lineStart 20, col is 6.
		t.pos.pos   = pos;
		t.pos.col   = pos - lineStart + 1;
		t.pos.line  = line;
		int state;
		if (ch == EOF) {
			state = -1;
		} else {
			// The start table holds the state for every char code, with DefaultState for codes
			// InitInternal did not set.
			state = (int) start[ch];
		}
		// The first character is always appended and consumed before any state is checked, so
		// every state below sees the second character in ch, and a noSym token from state 0 holds
		// exactly that one character.
		sb.Append(valCh);
		NextCh();
		if (state == -1) {
			t.kind = _EOF;
		} else if (state == 0) {
			t.kind = noSym;
		} else {
			// Each case either appends valCh, advances and continues with a new state, or sets a
			// final kind and falls to the break after the switch. Characters already appended stay
			// in the token even when the final kind is noSym.
			for (;;) {
				switch (state) {
					// Digits after a leading code 46. Code 101 then starts an exponent in state 2;
					// otherwise the token is a _Real.
					case 1:
						while (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _FOREIGN) {
							sb.Append(valCh); NextCh(); state = 2; continue;
						}
						t.kind = _Real; break;
					// The exponent needs at least one digit, optionally after one sign code (43 or
					// 45). Without that digit the token is noSym.
					case 2:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 4; continue;
						} else if (ch == _CHARACTERLENGTH || ch == _CLOSE) {
							sb.Append(valCh); NextCh(); state = 3; continue;
						}
						t.kind = noSym; break;
					case 3:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 4; continue;
						}
						t.kind = noSym; break;
					case 4:
						while (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh);
							NextCh();
						}
						t.kind = _Real; break;
					// Exponent states 5, 6 and 7 for an integer with no fraction. For example,
					// digits, then 101, then a digit reach state 7 and end as _Real.
					case 5:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 7; continue;
						} else if (ch == _CHARACTERLENGTH || ch == _CLOSE) {
							sb.Append(valCh); NextCh(); state = 6; continue;
						}
						t.kind = noSym; break;
					case 6:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 7; continue;
						}
						t.kind = noSym; break;
					case 7:
						while (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh);
							NextCh();
						}
						t.kind = _Real; break;
					// ODBC date/time escape: an optional separator (code 9, 10, 13 or 32), an
					// optional 116, then code 100 or 115 to reach state 10, with more optional
					// separators before the quoted body.
					case 8:
						if (ch >= 9 && ch <= _AVG || ch == _SUM || ch == _BITLENGTH) {
							sb.Append(valCh); NextCh(); state = 9; continue;
						} else if (ch == _INDICATOR) {
							sb.Append(valCh); NextCh(); state = 36; continue;
						} else if (ch == _FOR) {
							sb.Append(valCh); NextCh(); state = 10; continue;
						}
						t.kind = noSym; break;
					case 9:
						if (ch == _INDICATOR) {
							sb.Append(valCh); NextCh(); state = 36; continue;
						} else if (ch == _FOR) {
							sb.Append(valCh); NextCh(); state = 10; continue;
						}
						t.kind = noSym; break;
					// From here the body must open with code 39; code 110 may come just before it
					// (state 12).
					case 10:
						if (ch >= 9 && ch <= _AVG || ch == _SUM || ch == _BITLENGTH) {
							sb.Append(valCh); NextCh(); state = 11; continue;
						} else if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 13; continue;
						} else if (ch == _GROUP) {
							sb.Append(valCh); NextCh(); state = 12; continue;
						}
						t.kind = noSym; break;
					case 11:
						if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 13; continue;
						} else if (ch == _GROUP) {
							sb.Append(valCh); NextCh(); state = 12; continue;
						}
						t.kind = noSym; break;
					case 12:
						if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 13; continue;
						}
						t.kind = noSym; break;
					// Reads the body up to the next code 39. Reaching EOF first ends the token as
					// noSym with everything read so far.
					case 13:
						while (ch != _CATALOG && ch != EOF) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 14; continue;
						}
						t.kind = noSym; break;
					// After a closing 39: a second 39 (state 16) keeps a literal delimiter and
					// goes back to the body, while code 125, with an optional separator before it,
					// completes the escape in state 17.
					case 14:
						if (ch >= 9 && ch <= _AVG || ch == _SUM || ch == _BITLENGTH) {
							sb.Append(valCh); NextCh(); state = 15; continue;
						} else if (ch == _INTERVAL) {
							sb.Append(valCh); NextCh(); state = 17; continue;
						} else if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 16; continue;
						}
						t.kind = noSym; break;
					case 15:
						if (ch == _INTERVAL) {
							sb.Append(valCh); NextCh(); state = 17; continue;
						}
						t.kind = noSym; break;
					case 16:
						while (ch != _CATALOG && ch != EOF) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 14; continue;
						}
						t.kind = noSym; break;
					case 17:
						t.kind = _ODBCDateTime; break;
					// Identifier continuation: codes 0, 36, 48–57, 65–90, 95, 97–122 and 126 or
					// above. The loop stops at the first other code, and the token ends without
					// consuming it.
					case 18:
						while (ch == 0 || ch == _CASCADED ||
							ch >= _COLLATION && ch <= _CORRESPONDING ||
							ch >= _CURSOR && ch <= _EXCEPTION ||
							ch == _EXTRACT || ch >= _FETCH && ch <= _INT || ch >= _INTO) {
							sb.Append(valCh);
							NextCh();
						}
						{t.kind = _NonQuotedIdentifier; t.val = sb.ToString(); CheckLiteral(t); return t;}
					// Quoted identifier: everything up to the closing 34 is kept, including the
					// delimiters. A doubled 34 (state 21) continues the name, and EOF before the
					// closing 34 gives noSym.
					case 19:
						while (ch != _BY && ch != EOF) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _BY) {
							sb.Append(valCh); NextCh(); state = 20; continue;
						}
						t.kind = noSym; break;
					case 20:
						if (ch == _BY) {
							sb.Append(valCh); NextCh(); state = 21; continue;
						}
						t.kind = _QuotedIdentifier; break;
					case 21:
						while (ch != _BY && ch != EOF) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _BY) {
							sb.Append(valCh); NextCh(); state = 20; continue;
						}
						t.kind = noSym; break;
					// Hex literal after a leading code 48 and 120: at least one code in 48–57 or
					// 97–102 is needed, otherwise noSym.
					case 22:
						if (ch >= _COLLATION && ch <= _CORRESPONDING ||
							ch >= _FETCH && ch <= _FOUND) {
							sb.Append(valCh); NextCh(); state = 23; continue;
						}
						t.kind = noSym; break;
					case 23:
						while (ch >= _COLLATION && ch <= _CORRESPONDING ||
							ch >= _FETCH && ch <= _FOUND) {
							sb.Append(valCh);
							NextCh();
						}
						t.kind = _HexLiteral; break;
					// String literal built like the quoted identifier but with delimiter 39. A
					// doubled 39 passes through state 26 and stays in the text.
					case 24:
						while (ch != _CATALOG && ch != EOF) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 25; continue;
						}
						t.kind = noSym; break;
					case 25:
						if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 26; continue;
						}
						t.kind = _ASCIIStringLiteral; break;
					case 26:
						while (ch != _CATALOG && ch != EOF) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 25; continue;
						}
						t.kind = noSym; break;
					case 27:
						t.kind = _COMMA; break;
					// States 28 to 31 each need one exact code (101, 120, 101, 99). A mismatch
					// ends the token as noSym, holding all the characters consumed so far.
					case 28:
						if (ch == _FOREIGN) {
							sb.Append(valCh); NextCh(); state = 29; continue;
						}
						t.kind = noSym; break;
					case 29:
						if (ch == _INSENSITIVE) {
							sb.Append(valCh); NextCh(); state = 30; continue;
						}
						t.kind = noSym; break;
					case 30:
						if (ch == _FOREIGN) {
							sb.Append(valCh); NextCh(); state = 31; continue;
						}
						t.kind = noSym; break;
					case 31:
						if (ch == _FLOAT) {
							sb.Append(valCh); NextCh(); state = 32; continue;
						}
						t.kind = noSym; break;
					case 32:
						t.kind = _ENDEXEC; break;
					// Integer digits. Code 46 moves to a fraction (state 37) and 101 to an
					// exponent (state 5); anything else ends the _integer.
					case 33:
						while (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _COALESCE) {
							sb.Append(valCh); NextCh(); state = 37; continue;
						} else if (ch == _FOREIGN) {
							sb.Append(valCh); NextCh(); state = 5; continue;
						}
						t.kind = _integer; break;
					// Same as state 33 for the second character after a leading 48, plus code 120
					// to start a hex literal.
					case 34:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 33; continue;
						} else if (ch == _COALESCE) {
							sb.Append(valCh); NextCh(); state = 37; continue;
						} else if (ch == _FOREIGN) {
							sb.Append(valCh); NextCh(); state = 5; continue;
						} else if (ch == _INSENSITIVE) {
							sb.Append(valCh); NextCh(); state = 22; continue;
						}
						t.kind = _integer; break;
					// Second character after code 101. Any identifier code except 110 drops to the
					// plain identifier loop; 110 continues the path toward _ENDEXEC in state 38.
					case 35:
						if (ch == 0 || ch == _CASCADED ||
							ch >= _COLLATION && ch <= _CORRESPONDING ||
							ch >= _CURSOR && ch <= _EXCEPTION ||
							ch == _EXTRACT || ch >= _FETCH && ch <= _GRANT ||
							ch >= _HAVING && ch <= _INT || ch >= _INTO) {
							sb.Append(valCh); NextCh(); state = 18; continue;
						} else if (ch == _GROUP) {
							sb.Append(valCh); NextCh(); state = 38; continue;
						}
						{t.kind = _NonQuotedIdentifier; t.val = sb.ToString(); CheckLiteral(t); return t;}
					case 36:
						if (ch >= 9 && ch <= _AVG || ch == _SUM || ch == _BITLENGTH) {
							sb.Append(valCh); NextCh(); state = 11; continue;
						} else if (ch == _IN) {
							sb.Append(valCh); NextCh(); state = 10; continue;
						} else if (ch == _CATALOG) {
							sb.Append(valCh); NextCh(); state = 13; continue;
						} else if (ch == _GROUP) {
							sb.Append(valCh); NextCh(); state = 12; continue;
						}
						t.kind = noSym; break;
					// After integer digits and a code 46 the token is already a _Real, even with
					// no digits after it. Digits go to state 39, and 101 starts an exponent in
					// state 40.
					case 37:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 39; continue;
						} else if (ch == _FOREIGN) {
							sb.Append(valCh); NextCh(); state = 40; continue;
						}
						t.kind = _Real; break;
					// Third character: identifier codes other than 100 fall back to state 18; 100
					// moves to state 41.
					case 38:
						if (ch == 0 || ch == _CASCADED ||
							ch >= _COLLATION && ch <= _CORRESPONDING ||
							ch >= _CURSOR && ch <= _EXCEPTION ||
							ch == _EXTRACT || ch >= _FETCH && ch <= _FLOAT ||
							ch >= _FOREIGN && ch <= _INT || ch >= _INTO) {
							sb.Append(valCh); NextCh(); state = 18; continue;
						} else if (ch == _FOR) {
							sb.Append(valCh); NextCh(); state = 41; continue;
						}
						{t.kind = _NonQuotedIdentifier; t.val = sb.ToString(); CheckLiteral(t); return t;}
					case 39:
						while (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh);
							NextCh();
						}
						if (ch == _FOREIGN) {
							sb.Append(valCh); NextCh(); state = 42; continue;
						}
						t.kind = _Real; break;
					case 40:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 43; continue;
						} else if (ch == _CHARACTERLENGTH || ch == _CLOSE) {
							sb.Append(valCh); NextCh(); state = 44; continue;
						}
						t.kind = noSym; break;
					// Code 45 is not an identifier character, so it is tested separately; only
					// here does it lead toward _ENDEXEC through state 28.
					case 41:
						if (ch == 0 || ch == _CASCADED ||
							ch >= _COLLATION && ch <= _CORRESPONDING ||
							ch >= _CURSOR && ch <= _EXCEPTION ||
							ch == _EXTRACT || ch >= _FETCH && ch <= _INT || ch >= _INTO) {
							sb.Append(valCh); NextCh(); state = 18; continue;
						} else if (ch == _CLOSE) {
							sb.Append(valCh); NextCh(); state = 28; continue;
						}
						{t.kind = _NonQuotedIdentifier; t.val = sb.ToString(); CheckLiteral(t); return t;}
					// Exponent after a fraction: one optional sign, then at least one digit is
					// required (states 42, 46, 45).
					case 42:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 45; continue;
						} else if (ch == _CHARACTERLENGTH || ch == _CLOSE) {
							sb.Append(valCh); NextCh(); state = 46; continue;
						}
						t.kind = noSym; break;
					case 43:
						while (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh);
							NextCh();
						}
						t.kind = _Real; break;
					case 44:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 43; continue;
						}
						t.kind = noSym; break;
					case 45:
						while (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh);
							NextCh();
						}
						t.kind = _Real; break;
					case 46:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 45; continue;
						}
						t.kind = noSym; break;
					// States 47 to 66 each end a fixed token with no further reading. Their kinds,
					// 237 to 258, have no named constants; 248 and 255 are assigned elsewhere.
					case 47: t.kind = 237; break;
					case 48: t.kind = 238; break;
					case 49: t.kind = 239; break;
					case 50: t.kind = 240; break;
					case 51: t.kind = 241; break;
					case 52: t.kind = 242; break;
					case 53: t.kind = 243; break;
					case 54: t.kind = 244; break;
					// A lone 124 has no kind of its own and becomes noSym.
					case 55:
						if (ch == _INTERSECT) {
							sb.Append(valCh); NextCh(); state = 56; continue;
						}
						t.kind = noSym; break;
					case 56: t.kind = 245; break;
					case 57: t.kind = 246; break;
					case 58: t.kind = 247; break;
					case 59: t.kind = 249; break;
					case 60: t.kind = 250; break;
					case 61: t.kind = 251; break;
					case 62: t.kind = 252; break;
					case 63: t.kind = 253; break;
					case 64: t.kind = 254; break;
					case 65: t.kind = 256; break;
					case 66: t.kind = 257; break;
					// After a leading 46: a digit makes a real number with no integer part, code
					// 42 gives kind 242, and otherwise the token is _DOT.
					case 67:
						if (ch >= _COLLATION && ch <= _CORRESPONDING) {
							sb.Append(valCh); NextCh(); state = 1; continue;
						} else if (ch == _CHARLENGTH) {
							sb.Append(valCh); NextCh(); state = 52; continue;
						}
						t.kind = _DOT; break;
					// Two-character forms after a leading 60: a following 62 gives 251 and 61
					// gives 253; alone it is 255.
					case 68:
						if (ch == _CURRENTTIME) {
							sb.Append(valCh); NextCh(); state = 61; continue;
						} else if (ch == _CURRENTDATE) {
							sb.Append(valCh); NextCh(); state = 63; continue;
						}
						t.kind = 255; break;
					// After a leading 33, only codes 61, 62 or 60 form a token; a lone 33 is
					// noSym.
					case 69:
						if (ch == _CURRENTDATE) {
							sb.Append(valCh); NextCh(); state = 62; continue;
						} else if (ch == _CURRENTTIME) {
							sb.Append(valCh); NextCh(); state = 64; continue;
						} else if (ch == _CURRENT) {
							sb.Append(valCh); NextCh(); state = 66; continue;
						}
						t.kind = noSym; break;
					case 70:
						if (ch == _CURRENTDATE) {
							sb.Append(valCh); NextCh(); state = 65; continue;
						}
						t.kind = 258; break;
					default: break;
				}
				break;
			}
		}
		// Non-identifier tokens get their text here, after the loop, including noSym and _EOF
		// tokens.
		t.val = sb.ToString();
		return t;
	}

	/// <summary>
	/// Tries to read a block comment opened by code 47 followed by 42. It saves the reader state
	/// first so it can rewind when the second character does not match. The level counter starts at
	/// 1 and is only ever decremented, so the first closing pair ends the comment and comments do
	/// not nest.
	/// </summary>
	protected bool Comment0() {
		int level = 1, line0 = line, lineStart0 = lineStart, apx = pos;
		int oldRecoverPos = fBuffer.Pos;
		int oldCh = ch;
		char oldVal = valCh;
		// Looks one character ahead; the saved values allow this to be undone.
		NextCh();
		if (ch == _CHARLENGTH) {
			NextCh();
			// Scans until 42 followed by 47. If the character after a 42 is not 47 it is not
			// consumed, so a run such as 42, 42, 47 still closes the comment. Reaching EOF returns
			// false without rewinding, so NextToken then sees EOF and returns _EOF.
			for (;;) {
				if (ch == _CHARLENGTH) {
					NextCh();
					if (ch == _COLLATE) {
						level--;
						// oldEols records how many line breaks the comment spanned (line minus
						// line0), and the closing 47 is consumed before returning.
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					}
				} else if (ch == EOF) return false;
				else NextCh();
			}
		} else if (ch == _SUM) { line--; lineStart = lineStart0; }
		// Restores pos, buffer position, ch and valCh, so the opening 47 is scanned again as a
		// normal token. When the lookahead was code 13, the branch just above has already
		// decremented line and restored lineStart, undoing the line bookkeeping for that
		// character.
		pos = apx; fBuffer.Pos = oldRecoverPos; ch = oldCh; valCh = oldVal;
		return false;
	}

	/// <summary>
	/// Tries to read a line comment opened by two 45 codes, with the same save-and-rewind pattern
	/// as Comment0. The comment ends at the first code 13 or 10, which is consumed. A single 45 is
	/// rewound and scanned as a normal token, and EOF inside the comment returns false with the
	/// reader at EOF.
	/// </summary>
	protected bool Comment1() {
		int level = 1, line0 = line, lineStart0 = lineStart, apx = pos;
		int oldRecoverPos = fBuffer.Pos;
		int oldCh = ch;
		char oldVal = valCh;
		NextCh();
		if (ch == _CLOSE) {
			NextCh();
			for (;;) {
				if (ch == _SUM || ch == _AVG) {
					level--;
					if (level == 0) { oldEols = line - line0; NextCh(); return true; }
					NextCh();
				} else if (ch == EOF) return false;
				else NextCh();
			}
		} else if (ch == _SUM) { line--; lineStart = lineStart0; }
		// This rewind path runs only when the second character was not 45.
		pos = apx; fBuffer.Pos = oldRecoverPos; ch = oldCh; valCh = oldVal;
		return false;
	}

	} // end SQL92Scanner
} // namespace
