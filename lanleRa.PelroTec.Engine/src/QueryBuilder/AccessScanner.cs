/*
 * Turns query text into Token objects, one per call. NextToken first skips ignorable characters
 * and comments. It then looks up the current character in the start table that InitInternal fills
 * and walks a hand-written state machine: each case is one state that either consumes a character
 * and jumps to the next state with goto, or settles the token's kind. Word-like tokens go through
 * CheckLiteral, which swaps the identifier kind for a keyword kind when the lowercased text
 * matches. The current character, position and line counters are shared with the base class, and
 * the two comment routines rewind them when the input turns out not to be a comment. InitInternal
 * has to run before the first NextToken call, because both the whitespace skip and the first state
 * come from the tables it fills.
 */
using System;
using System.CodeDom.Compiler;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
/// <summary>
/// Every field and helper this class reads or moves (ch, valCh, pos, line, lineStart, fBuffer,
/// ignore, start, NextCh, AllowSpaces, AllowComments) comes from BaseScanner, so a token's text and
/// position depend on that shared cursor state.
/// </summary>
internal class AccessScanner : BaseScanner
{
	/// <summary>
	/// Covers every 16-bit char value, so a table indexed by character code needs this many slots.
	/// </summary>
	public const int charSetSize = 65536;

	/// <summary>
	/// One past the highest token kind that NextToken produces, which is 329. noSym shares the
	/// value and is the kind given to any text no state accepts, including unterminated strings,
	/// brackets and dates.
	/// </summary>
	public const int maxT = 330;
	public const int noSym = 330;

	/// <summary>
	/// Kinds 0 through 10 are the literal classes. NextToken assigns most of them as bare numbers
	/// (t.kind = 1 for an integer, 2 for a real and so on), so these values and the numbers in the
	/// state machine must stay in step.
	/// </summary>
	public const int _EOF = 0;
	public const int _integer = 1;
	public const int _Real = 2;
	public const int _NonQuotedIdentifier = 3;
	public const int _QuotedIdentifier = 4;
	public const int _HexLiteral = 5;
	public const int _ASCIIStringLiteral = 6;
	public const int _DateLiteral = 7;
	public const int _ParameterQuestion = 8;
	public const int _ParameterSemicolon = 9;
	public const int _ParameterAtSign = 10;
	/// <summary>
	/// Kinds 11 through 304 are keyword kinds. Only CheckLiteral assigns them, after an identifier
	/// has been scanned; the one exception is _ENDEXEC, which the state machine builds character by
	/// character.
	/// </summary>
	public const int _AVG = 11;
	public const int _MIN = 12;
	public const int _MAX = 13;
	public const int _SUM = 14;
	public const int _COUNT = 15;
	public const int _STDEV = 16;
	public const int _STDEVP = 17;
	public const int _VAR = 18;
	public const int _VARP = 19;
	public const int _ABSOLUTE = 20;
	public const int _ACTION = 21;
	public const int _ADD = 22;
	public const int _ADMINDB = 23;
	public const int _ALL = 24;
	public const int _ALLOCATE = 25;
	public const int _ALPHANUMERIC = 26;
	public const int _ALTER = 27;
	public const int _AND = 28;
	public const int _ANYTOKEN = 29;
	public const int _ARE = 30;
	public const int _AS = 31;
	public const int _ASC = 32;
	public const int _ASSERTION = 33;
	public const int _AT = 34;
	public const int _AUTHORIZATION = 35;
	public const int _AUTOINCREMENT = 36;
	public const int _BAND = 37;
	public const int _BEGIN = 38;
	public const int _BETWEEN = 39;
	public const int _BINARY = 40;
	public const int _BIT = 41;
	public const int _BITLENGTH = 42;
	public const int _BNOT = 43;
	public const int _BOR = 44;
	public const int _BOTH = 45;
	public const int _BXOR = 46;
	public const int _BY = 47;
	public const int _BYTE = 48;
	public const int _CASCADE = 49;
	public const int _CASCADED = 50;
	public const int _CASE = 51;
	public const int _CAST = 52;
	public const int _CATALOG = 53;
	public const int _CHAR = 54;
	public const int _CHARACTER = 55;
	public const int _CHARLENGTH = 56;
	public const int _CHARACTERLENGTH = 57;
	public const int _CHECK = 58;
	public const int _CLOSE = 59;
	public const int _COALESCE = 60;
	public const int _COLLATE = 61;
	public const int _COLLATION = 62;
	public const int _COLUMN = 63;
	public const int _COMMIT = 64;
	public const int _COMP = 65;
	public const int _COMPRESSION = 66;
	public const int _CONNECT = 67;
	public const int _CONNECTION = 68;
	public const int _CONSTRAINT = 69;
	public const int _CONSTRAINTS = 70;
	public const int _CONTAINER = 71;
	public const int _CONTINUE = 72;
	public const int _CONVERT = 73;
	public const int _CORRESPONDING = 74;
	public const int _COUNTER = 75;
	public const int _CREATE = 76;
	public const int _CREATEDB = 77;
	public const int _CROSS = 78;
	public const int _CURRENCY = 79;
	public const int _CURRENT = 80;
	public const int _CURRENTDATE = 81;
	public const int _CURRENTTIME = 82;
	public const int _CURRENTTIMESTAMP = 83;
	public const int _CURRENTUSER = 84;
	public const int _CURSOR = 85;
	public const int _DATABASE = 86;
	public const int _DATE = 87;
	public const int _DATETIME = 88;
	public const int _DAY = 89;
	public const int _DEALLOCATE = 90;
	public const int _DEC = 91;
	public const int _DECIMAL = 92;
	public const int _DECLARE = 93;
	public const int _DEFAULT = 94;
	public const int _DEFERRABLE = 95;
	public const int _DEFERRED = 96;
	public const int _DELETE = 97;
	public const int _DESC = 98;
	public const int _DESCRIBE = 99;
	public const int _DESCRIPTOR = 100;
	public const int _DIAGNOSTICS = 101;
	public const int _DISALLOW = 102;
	public const int _DISCONNECT = 103;
	public const int _DISTINCT = 104;
	public const int _DOMAIN = 105;
	public const int _DOUBLE = 106;
	public const int _DROP = 107;
	public const int _ELSE = 108;
	public const int _ENDTOKEN = 109;
	/// <summary>
	/// CheckLiteral never produces this kind. NextToken reaches it only through states 43, 45, 48
	/// and 33 to 37, which expect n, d, -, e, x, e, c after the character mapped to state 43.
	/// </summary>
	public const int _ENDEXEC = 110;
	public const int _ESCAPE = 111;
	public const int _EXCEPT = 112;
	public const int _EXCEPTION = 113;
	public const int _EXCLUSIVECONNECT = 114;
	public const int _EXEC = 115;
	public const int _EXECUTE = 116;
	public const int _EXISTS = 117;
	public const int _EXTERNAL = 118;
	public const int _EXTRACT = 119;
	public const int _FALSE = 120;
	public const int _FETCH = 121;
	public const int _FIRST = 122;
	public const int _FLOAT = 123;
	public const int _FLOAT4 = 124;
	public const int _FLOAT8 = 125;
	public const int _FOR = 126;
	public const int _FOREIGN = 127;
	public const int _FOUND = 128;
	public const int _FROMTOKEN = 129;
	public const int _FULL = 130;
	public const int _GENERAL = 131;
	public const int _GET = 132;
	public const int _GLOBAL = 133;
	public const int _GO = 134;
	public const int _GOTO = 135;
	public const int _GRANT = 136;
	public const int _GROUP = 137;
	public const int _GUID = 138;
	public const int _HAVING = 139;
	public const int _HOUR = 140;
	public const int _IDENTITY = 141;
	public const int _IEEEDOUBLE = 142;
	public const int _IEEESINGLE = 143;
	public const int _IGNORETOKEN = 144;
	public const int _IMAGE = 145;
	public const int _IMMEDIATE = 146;
	public const int _IN = 147;
	public const int _ININDEX = 148;
	public const int _INDICATOR = 149;
	public const int _INHERITABLE = 150;
	public const int _INITIALLY = 151;
	public const int _INNER = 152;
	public const int _INPUT = 153;
	public const int _INSENSITIVE = 154;
	public const int _INSERT = 155;
	public const int _INT = 156;
	public const int _INTEGER = 157;
	public const int _INTEGER1 = 158;
	public const int _INTEGER2 = 159;
	public const int _INTEGER4 = 160;
	public const int _INTERSECT = 161;
	public const int _INTERVAL = 162;
	public const int _INTO = 163;
	public const int _IS = 164;
	public const int _ISOLATION = 165;
	public const int _JOIN = 166;
	public const int _KEY = 167;
	public const int _LANGUAGE = 168;
	public const int _LAST = 169;
	public const int _LEADING = 170;
	public const int _LEFT = 171;
	public const int _LEVEL = 172;
	public const int _LIKE = 173;
	public const int _LOCAL = 174;
	public const int _LOGICAL = 175;
	public const int _LOGICAL1 = 176;
	public const int _LONG = 177;
	public const int _LONGBINARY = 178;
	public const int _LONGCHAR = 179;
	public const int _LONGTEXT = 180;
	public const int _LOWER = 181;
	public const int _MATCH = 182;
	public const int _MEMO = 183;
	public const int _MINUTE = 184;
	public const int _MODULE = 185;
	public const int _MONEY = 186;
	public const int _MONTH = 187;
	public const int _NAMES = 188;
	public const int _NATIONAL = 189;
	public const int _NATURAL = 190;
	public const int _NCHAR = 191;
	public const int _NEXT = 192;
	public const int _NO = 193;
	public const int _NOT = 194;
	public const int _NOTE = 195;
	public const int _NULL = 196;
	public const int _NULLIF = 197;
	public const int _NUMBER = 198;
	public const int _NUMERIC = 199;
	public const int _OBJECT = 200;
	public const int _OCTETLENGTH = 201;
	public const int _OFOLEOBJECT = 202;
	public const int _ONONLY = 203;
	public const int _OPEN = 204;
	public const int _OPTION = 205;
	public const int _ORORDER = 206;
	public const int _OUTER = 207;
	public const int _OUTPUT = 208;
	public const int _OVERLAPS = 209;
	public const int _OWNERACCESS = 210;
	public const int _PAD = 211;
	public const int _PARAMETERS = 212;
	public const int _PARTIAL = 213;
	public const int _PASSWORD = 214;
	public const int _PERCENT = 215;
	public const int _PIVOT = 216;
	public const int _POSITION = 217;
	public const int _PRECISION = 218;
	public const int _PREPARE = 219;
	public const int _PRESERVE = 220;
	public const int _PRIMARY = 221;
	public const int _PRIOR = 222;
	public const int _PRIVILEGES = 223;
	public const int _PROC = 224;
	public const int _PROCEDURE = 225;
	public const int _PUBLIC = 226;
	public const int _READ = 227;
	public const int _REAL = 228;
	public const int _REFERENCES = 229;
	public const int _RELATIVE = 230;
	public const int _RESTRICT = 231;
	public const int _REVOKE = 232;
	public const int _RIGHT = 233;
	public const int _ROLLBACK = 234;
	public const int _ROWS = 235;
	public const int _SCHEMA = 236;
	public const int _SCROLL = 237;
	public const int _SECOND = 238;
	public const int _SECTION = 239;
	public const int _SELECT = 240;
	public const int _SELECTSCHEMA = 241;
	public const int _SELECTSECURITY = 242;
	public const int _SESSION = 243;
	public const int _SESSIONUSER = 244;
	public const int _SET = 245;
	public const int _SHORT = 246;
	public const int _SINGLE = 247;
	public const int _SIZE = 248;
	public const int _SMALLINT = 249;
	public const int _SOME = 250;
	public const int _SPACE = 251;
	public const int _SQL = 252;
	public const int _SQLCODE = 253;
	public const int _SQLERROR = 254;
	public const int _SQLSTATE = 255;
	public const int _STRING = 256;
	public const int _SUBSTRING = 257;
	public const int _SYSTEMUSER = 258;
	public const int _TABLE = 259;
	public const int _TABLEID = 260;
	public const int _TEMPORARY = 261;
	public const int _TEXT = 262;
	public const int _THEN = 263;
	public const int _TIME = 264;
	public const int _TIMESTAMP = 265;
	public const int _TIMEZONEHOUR = 266;
	public const int _TIMEZONEMINUTE = 267;
	public const int _TOTOKEN = 268;
	public const int _TOP = 269;
	public const int _TRAILING = 270;
	public const int _TRANSACTION = 271;
	public const int _TRANSFORM = 272;
	public const int _TRANSLATE = 273;
	public const int _TRANSLATION = 274;
	public const int _TRIM = 275;
	public const int _TRUE = 276;
	public const int _UNION = 277;
	public const int _UNIQUE = 278;
	public const int _UNIQUEIDENTIFIER = 279;
	public const int _UNKNOWN = 280;
	public const int _UPDATE = 281;
	public const int _UPDATEIDENTITY = 282;
	public const int _UPDATEOWNER = 283;
	public const int _UPDATESECURITY = 284;
	public const int _UPPER = 285;
	public const int _USAGE = 286;
	public const int _USER = 287;
	public const int _USING = 288;
	public const int _VALUE = 289;
	public const int _VALUES = 290;
	public const int _VARBINARY = 291;
	public const int _VARCHAR = 292;
	public const int _VARYING = 293;
	public const int _VIEW = 294;
	public const int _WHEN = 295;
	public const int _WHENEVER = 296;
	public const int _WHERE = 297;
	public const int _WITH = 298;
	public const int _WORK = 299;
	public const int _WRITE = 300;
	public const int _YEAR = 301;
	public const int _YES = 302;
	public const int _YESNO = 303;
	public const int _ZONE = 304;

	/// <summary>
	/// Lowercase spellings of the words CheckLiteral turns into keyword kinds, listed in the order
	/// of its cases. The last five, order through mod, map to kinds that have no named constant.
	/// GetKeywords hands out this shared static array itself.
	/// </summary>
	static private string[] keywords = 
	{
		"avg", "min", "max", "sum", "count", "stdev", "stdevp", "var", "varp", "absolute", "action", "add", "admindb", 
		"all", "allocate", "alphanumeric", "alter", "and", "any", "are", "as", "asc", "assertion", "at", "authorization", 
		"autoincrement", "band", "begin", "between", "binary", "bit", "bit_length", "bnot", "bor", "both", "bxor", "by", 
		"byte", "cascade", "cascaded", "case", "cast", "catalog", "char", "character", "char_length", "character_length", 
		"check", "close", "coalesce", "collate", "collation", "column", "commit", "comp", "compression", "connect", 
		"connection", "constraint", "constraints", "container", "continue", "convert", "corresponding", "counter", 
		"create", "createdb", "cross", "currency", "current", "current_date", "current_time", "current_timestamp", 
		"current_user", "cursor", "database", "date", "datetime", "day", "deallocate", "dec", "decimal", "declare", 
		"default", "deferrable", "deferred", "delete", "desc", "describe", "descriptor", "diagnostics", "disallow", 
		"disconnect", "distinct", "domain", "double", "drop", "else", "end", "escape", "except", "exception", "exclusiveconnect", 
		"exec", "execute", "exists", "external", "extract", "false", "fetch", "first", "float", "float4", "float8", 
		"for", "foreign", "found", "from", "full", "general", "get", "global", "go", "goto", "grant", "group", "guid", 
		"having", "hour", "identity", "ieeedouble", "ieeesingle", "ignore", "image", "immediate", "in", "inindex", "indicator", 
		"inheritable", "initially", "inner", "input", "insensitive", "insert", "int", "integer", "integer1", "integer2", 
		"integer4", "intersect", "interval", "into", "is", "isolation", "join", "key", "language", "last", "leading", 
		"left", "level", "like", "local", "logical", "logical1", "long", "longbinary", "longchar", "longtext", "lower", 
		"match", "memo", "minute", "module", "money", "month", "names", "national", "natural", "nchar", "next", "no", 
		"not", "note", "null", "nullif", "number", "numeric", "object", "octet_length", "ofoleobject", "ononly", "open", 
		"option", "ororder", "outer", "output", "overlaps", "owneraccess", "pad", "parameters", "partial", "password", 
		"percent", "pivot", "position", "precision", "prepare", "preserve", "primary", "prior", "privileges", "proc", 
		"procedure", "public", "read", "real", "references", "relative", "restrict", "revoke", "right", "rollback", "rows", 
		"schema", "scroll", "second", "section", "select", "selectschema", "selectsecurity", "session", "session_user", 
		"set", "short", "single", "size", "smallint", "some", "space", "sql", "sqlcode", "sqlerror", "sqlstate", "string", 
		"substring", "system_user", "table", "tableid", "temporary", "text", "then", "time", "timestamp", "timezone_hour", 
		"timezone_minute", "to", "top", "trailing", "transaction", "transform", "translate", "translation", "trim", "true", 
		"union", "unique", "uniqueidentifier", "unknown", "update", "updateidentity", "updateowner", "updatesecurity", 
		"upper", "usage", "user", "using", "value", "values", "varbinary", "varchar", "varying", "view", "when", "whenever", 
		"where", "with", "work", "write", "year", "yes", "yesno", "zone", "order", "distinctrow", "on", "or", 
		"mod",
	};

	/// <summary>
	/// Fills the two tables NextToken depends on. ignore marks which character codes the whitespace
	/// loop skips, and start gives the first state for each character code, falling back to
	/// DefaultState for any code not listed.
	/// </summary>
	public override void InitInternal() {
		// The indices are character codes. The constants used here have values 10 through 32, so
		// together with the literal 1 to 9, every code from 1 to 32 is marked, and with
		// AllowSpaces set NextToken skips exactly those codes.
		ignore[1] = true;  ignore[2] = true;  ignore[3] = true;  ignore[4] = true;  ignore[5] = true;  ignore[6] = true; 
		ignore[7] = true;  ignore[8] = true; ignore[9] = true; ignore[_ParameterAtSign] = true; ignore[_AVG] = true; 
		ignore[_MIN] = true; ignore[_MAX] = true; ignore[_SUM] = true; ignore[_COUNT] = true; ignore[_STDEV] = true; 
		ignore[_STDEVP] = true; ignore[_VAR] = true; ignore[_VARP] = true; ignore[_ABSOLUTE] = true; ignore[_ACTION] = true; 
		ignore[_ADD] = true; ignore[_ADMINDB] = true; ignore[_ALL] = true; ignore[_ALLOCATE] = true; ignore[_ALPHANUMERIC] = true; 
		ignore[_ALTER] = true; ignore[_AND] = true; ignore[_ANYTOKEN] = true; ignore[_ARE] = true; ignore[_AS] = true; 
		ignore[_ASC] = true; 

		// Any character code not listed below, including code 0 and every code above 125, starts
		// in state 8, the identifier state, so most word characters and all non-ASCII text begin
		// an identifier.
		start.DefaultState = 8;
		// State 0 makes a one-character noSym token. Codes 1 to 32 reach it only when AllowSpaces
		// is off, because otherwise the skip loop consumes them first; each such character then
		// becomes its own noSym token, as do the other codes mapped to 0 below.
		start[1] = 0;  start[2] = 0;  start[3] = 0;  start[4] = 0;  start[5] = 0;  start[6] = 0;  start[7] = 0;  start[8] = 0; 
		start[9] = 0;  start[10] = 0; start[11] = 0; start[12] = 0; start[13] = 0; start[14] = 0; start[15] = 0; start[16] = 0; 
		start[17] = 0; start[18] = 0; start[19] = 0; start[20] = 0; start[21] = 0; start[22] = 0; start[23] = 0; start[24] = 0; 
		start[25] = 0; start[26] = 0; start[27] = 0; start[28] = 0; start[29] = 0; start[30] = 0; start[31] = 0; start[32] = 0; 
		// States 54 to 70 each settle a kind between 305 and 329 without reading further, so the
		// mapped character alone is the token.
		start[33] = 70;
		// State 16 reads a string closed by a double quote; cases 16 to 18 keep a doubled quote
		// inside the string.
		start[34] = 16;
		// State 19 reads everything up to the next # and yields a date literal, kind 7, without
		// checking what lies between.
		start[35] = 19;
		start[36] = 0;
		start[37] = 0;
		start[38] = 66;
		// State 13 opens a single-quoted string, kind 6.
		start[39] = 13;
		start[40] = 56;
		start[41] = 57;
		start[42] = 58;
		start[43] = 64;
		start[44] = 55;
		start[45] = 65;
		// State 71 has three outcomes: a following digit continues a real in state 1, a following
		// * gives kind 312, and anything else gives kind 328.
		start[46] = 71;
		start[47] = 67;
		// Only this index reaches state 39, which is state 38 plus an x branch into the
		// hexadecimal states. Indices 49 to 57 start in the plain number state 38.
		start[48] = 39;
		start[49] = 38;
		start[50] = 38;
		start[51] = 38;
		start[52] = 38;
		start[53] = 38;
		start[54] = 38;
		start[55] = 38;
		start[56] = 38;
		start[57] = 38;
		// States 40, 41 and 42 begin the three parameter forms, kinds 8, 9 and 10. Each form is
		// either a bare word or a bracketed name.
		start[58] = 41;
		start[59] = 54;
		// State 72 looks one character ahead for > or = to build a two-character operator.
		start[60] = 72;
		start[61] = 60;
		// State 73 looks one character ahead for = to build a two-character operator.
		start[62] = 73;
		start[63] = 40;
		start[64] = 42;
		// State 9 reads a bracketed quoted identifier up to the first ].
		start[91] = 9;
		start[92] = 68;
		start[93] = 0;
		start[94] = 69;
		start[96] = 0;
		// State 43 behaves like identifier state 8, except that it watches for the n, d, -exec
		// sequence that yields _ENDEXEC.
		start[101] = 43;
		start[123] = 0;
		start[124] = 0;
		start[125] = 0;
	}

	/// <summary>
	/// NextToken calls this once an identifier-shaped token is complete and t.val is set. It
	/// overwrites t.kind when the lowercased text is a keyword and otherwise leaves the identifier
	/// kind 3 untouched. Matching is whole-word, so selects stays an identifier while SELECT
	/// becomes _SELECT, kind 240.
	/// </summary>
	public override void CheckLiteral(Token t) {
		// Lowercasing only the compared copy makes keyword matching ignore letter case, while
		// t.val keeps the text as written.
		string val = t.val.ToLowerInvariant();
		switch (val) {
		case "avg": t.kind = _AVG; break;
		case "min": t.kind = _MIN; break;
		case "max": t.kind = _MAX; break;
		case "sum": t.kind = _SUM; break;
		case "count": t.kind = _COUNT; break;
		case "stdev": t.kind = _STDEV; break;
		case "stdevp": t.kind = _STDEVP; break;
		case "var": t.kind = _VAR; break;
		case "varp": t.kind = _VARP; break;
		case "absolute": t.kind = _ABSOLUTE; break;
		case "action": t.kind = _ACTION; break;
		case "add": t.kind = _ADD; break;
		case "admindb": t.kind = _ADMINDB; break;
		case "all": t.kind = _ALL; break;
		case "allocate": t.kind = _ALLOCATE; break;
		case "alphanumeric": t.kind = _ALPHANUMERIC; break;
		case "alter": t.kind = _ALTER; break;
		case "and": t.kind = _AND; break;
		case "any": t.kind = _ANYTOKEN; break;
		case "are": t.kind = _ARE; break;
		case "as": t.kind = _AS; break;
		case "asc": t.kind = _ASC; break;
		case "assertion": t.kind = _ASSERTION; break;
		case "at": t.kind = _AT; break;
		case "authorization": t.kind = _AUTHORIZATION; break;
		case "autoincrement": t.kind = _AUTOINCREMENT; break;
		case "band": t.kind = _BAND; break;
		case "begin": t.kind = _BEGIN; break;
		case "between": t.kind = _BETWEEN; break;
		case "binary": t.kind = _BINARY; break;
		case "bit": t.kind = _BIT; break;
		case "bit_length": t.kind = _BITLENGTH; break;
		case "bnot": t.kind = _BNOT; break;
		case "bor": t.kind = _BOR; break;
		case "both": t.kind = _BOTH; break;
		case "bxor": t.kind = _BXOR; break;
		case "by": t.kind = _BY; break;
		case "byte": t.kind = _BYTE; break;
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
		case "comp": t.kind = _COMP; break;
		case "compression": t.kind = _COMPRESSION; break;
		case "connect": t.kind = _CONNECT; break;
		case "connection": t.kind = _CONNECTION; break;
		case "constraint": t.kind = _CONSTRAINT; break;
		case "constraints": t.kind = _CONSTRAINTS; break;
		case "container": t.kind = _CONTAINER; break;
		case "continue": t.kind = _CONTINUE; break;
		case "convert": t.kind = _CONVERT; break;
		case "corresponding": t.kind = _CORRESPONDING; break;
		case "counter": t.kind = _COUNTER; break;
		case "create": t.kind = _CREATE; break;
		case "createdb": t.kind = _CREATEDB; break;
		case "cross": t.kind = _CROSS; break;
		case "currency": t.kind = _CURRENCY; break;
		case "current": t.kind = _CURRENT; break;
		case "current_date": t.kind = _CURRENTDATE; break;
		case "current_time": t.kind = _CURRENTTIME; break;
		case "current_timestamp": t.kind = _CURRENTTIMESTAMP; break;
		case "current_user": t.kind = _CURRENTUSER; break;
		case "cursor": t.kind = _CURSOR; break;
		case "database": t.kind = _DATABASE; break;
		case "date": t.kind = _DATE; break;
		case "datetime": t.kind = _DATETIME; break;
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
		case "disallow": t.kind = _DISALLOW; break;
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
		case "exclusiveconnect": t.kind = _EXCLUSIVECONNECT; break;
		case "exec": t.kind = _EXEC; break;
		case "execute": t.kind = _EXECUTE; break;
		case "exists": t.kind = _EXISTS; break;
		case "external": t.kind = _EXTERNAL; break;
		case "extract": t.kind = _EXTRACT; break;
		case "false": t.kind = _FALSE; break;
		case "fetch": t.kind = _FETCH; break;
		case "first": t.kind = _FIRST; break;
		case "float": t.kind = _FLOAT; break;
		case "float4": t.kind = _FLOAT4; break;
		case "float8": t.kind = _FLOAT8; break;
		case "for": t.kind = _FOR; break;
		case "foreign": t.kind = _FOREIGN; break;
		case "found": t.kind = _FOUND; break;
		case "from": t.kind = _FROMTOKEN; break;
		case "full": t.kind = _FULL; break;
		case "general": t.kind = _GENERAL; break;
		case "get": t.kind = _GET; break;
		case "global": t.kind = _GLOBAL; break;
		case "go": t.kind = _GO; break;
		case "goto": t.kind = _GOTO; break;
		case "grant": t.kind = _GRANT; break;
		case "group": t.kind = _GROUP; break;
		case "guid": t.kind = _GUID; break;
		case "having": t.kind = _HAVING; break;
		case "hour": t.kind = _HOUR; break;
		case "identity": t.kind = _IDENTITY; break;
		case "ieeedouble": t.kind = _IEEEDOUBLE; break;
		case "ieeesingle": t.kind = _IEEESINGLE; break;
		case "ignore": t.kind = _IGNORETOKEN; break;
		case "image": t.kind = _IMAGE; break;
		case "immediate": t.kind = _IMMEDIATE; break;
		case "in": t.kind = _IN; break;
		case "inindex": t.kind = _ININDEX; break;
		case "indicator": t.kind = _INDICATOR; break;
		case "inheritable": t.kind = _INHERITABLE; break;
		case "initially": t.kind = _INITIALLY; break;
		case "inner": t.kind = _INNER; break;
		case "input": t.kind = _INPUT; break;
		case "insensitive": t.kind = _INSENSITIVE; break;
		case "insert": t.kind = _INSERT; break;
		case "int": t.kind = _INT; break;
		case "integer": t.kind = _INTEGER; break;
		case "integer1": t.kind = _INTEGER1; break;
		case "integer2": t.kind = _INTEGER2; break;
		case "integer4": t.kind = _INTEGER4; break;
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
		case "logical": t.kind = _LOGICAL; break;
		case "logical1": t.kind = _LOGICAL1; break;
		case "long": t.kind = _LONG; break;
		case "longbinary": t.kind = _LONGBINARY; break;
		case "longchar": t.kind = _LONGCHAR; break;
		case "longtext": t.kind = _LONGTEXT; break;
		case "lower": t.kind = _LOWER; break;
		case "match": t.kind = _MATCH; break;
		case "memo": t.kind = _MEMO; break;
		case "minute": t.kind = _MINUTE; break;
		case "module": t.kind = _MODULE; break;
		case "money": t.kind = _MONEY; break;
		case "month": t.kind = _MONTH; break;
		case "names": t.kind = _NAMES; break;
		case "national": t.kind = _NATIONAL; break;
		case "natural": t.kind = _NATURAL; break;
		case "nchar": t.kind = _NCHAR; break;
		case "next": t.kind = _NEXT; break;
		case "no": t.kind = _NO; break;
		case "not": t.kind = _NOT; break;
		case "note": t.kind = _NOTE; break;
		case "null": t.kind = _NULL; break;
		case "nullif": t.kind = _NULLIF; break;
		case "number": t.kind = _NUMBER; break;
		case "numeric": t.kind = _NUMERIC; break;
		case "object": t.kind = _OBJECT; break;
		case "octet_length": t.kind = _OCTETLENGTH; break;
		case "ofoleobject": t.kind = _OFOLEOBJECT; break;
		case "ononly": t.kind = _ONONLY; break;
		case "open": t.kind = _OPEN; break;
		case "option": t.kind = _OPTION; break;
		case "ororder": t.kind = _ORORDER; break;
		case "outer": t.kind = _OUTER; break;
		case "output": t.kind = _OUTPUT; break;
		case "overlaps": t.kind = _OVERLAPS; break;
		case "owneraccess": t.kind = _OWNERACCESS; break;
		case "pad": t.kind = _PAD; break;
		case "parameters": t.kind = _PARAMETERS; break;
		case "partial": t.kind = _PARTIAL; break;
		case "password": t.kind = _PASSWORD; break;
		case "percent": t.kind = _PERCENT; break;
		case "pivot": t.kind = _PIVOT; break;
		case "position": t.kind = _POSITION; break;
		case "precision": t.kind = _PRECISION; break;
		case "prepare": t.kind = _PREPARE; break;
		case "preserve": t.kind = _PRESERVE; break;
		case "primary": t.kind = _PRIMARY; break;
		case "prior": t.kind = _PRIOR; break;
		case "privileges": t.kind = _PRIVILEGES; break;
		case "proc": t.kind = _PROC; break;
		case "procedure": t.kind = _PROCEDURE; break;
		case "public": t.kind = _PUBLIC; break;
		case "read": t.kind = _READ; break;
		case "real": t.kind = _REAL; break;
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
		case "selectschema": t.kind = _SELECTSCHEMA; break;
		case "selectsecurity": t.kind = _SELECTSECURITY; break;
		case "session": t.kind = _SESSION; break;
		case "session_user": t.kind = _SESSIONUSER; break;
		case "set": t.kind = _SET; break;
		case "short": t.kind = _SHORT; break;
		case "single": t.kind = _SINGLE; break;
		case "size": t.kind = _SIZE; break;
		case "smallint": t.kind = _SMALLINT; break;
		case "some": t.kind = _SOME; break;
		case "space": t.kind = _SPACE; break;
		case "sql": t.kind = _SQL; break;
		case "sqlcode": t.kind = _SQLCODE; break;
		case "sqlerror": t.kind = _SQLERROR; break;
		case "sqlstate": t.kind = _SQLSTATE; break;
		case "string": t.kind = _STRING; break;
		case "substring": t.kind = _SUBSTRING; break;
		case "system_user": t.kind = _SYSTEMUSER; break;
		case "table": t.kind = _TABLE; break;
		case "tableid": t.kind = _TABLEID; break;
		case "temporary": t.kind = _TEMPORARY; break;
		case "text": t.kind = _TEXT; break;
		case "then": t.kind = _THEN; break;
		case "time": t.kind = _TIME; break;
		case "timestamp": t.kind = _TIMESTAMP; break;
		case "timezone_hour": t.kind = _TIMEZONEHOUR; break;
		case "timezone_minute": t.kind = _TIMEZONEMINUTE; break;
		case "to": t.kind = _TOTOKEN; break;
		case "top": t.kind = _TOP; break;
		case "trailing": t.kind = _TRAILING; break;
		case "transaction": t.kind = _TRANSACTION; break;
		case "transform": t.kind = _TRANSFORM; break;
		case "translate": t.kind = _TRANSLATE; break;
		case "translation": t.kind = _TRANSLATION; break;
		case "trim": t.kind = _TRIM; break;
		case "true": t.kind = _TRUE; break;
		case "union": t.kind = _UNION; break;
		case "unique": t.kind = _UNIQUE; break;
		case "uniqueidentifier": t.kind = _UNIQUEIDENTIFIER; break;
		case "unknown": t.kind = _UNKNOWN; break;
		case "update": t.kind = _UPDATE; break;
		case "updateidentity": t.kind = _UPDATEIDENTITY; break;
		case "updateowner": t.kind = _UPDATEOWNER; break;
		case "updatesecurity": t.kind = _UPDATESECURITY; break;
		case "upper": t.kind = _UPPER; break;
		case "usage": t.kind = _USAGE; break;
		case "user": t.kind = _USER; break;
		case "using": t.kind = _USING; break;
		case "value": t.kind = _VALUE; break;
		case "values": t.kind = _VALUES; break;
		case "varbinary": t.kind = _VARBINARY; break;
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
		case "yes": t.kind = _YES; break;
		case "yesno": t.kind = _YESNO; break;
		case "zone": t.kind = _ZONE; break;
		// These five words get kinds with no named constant: 306, 310, 313, 314 and 327. They sit
		// among the kinds 305 to 329 that NextToken also assigns by number, so any consumer must
		// compare against the same raw values.
		case "order": t.kind = 306; break;
		case "distinctrow": t.kind = 310; break;
		case "on": t.kind = 313; break;
		case "or": t.kind = 314; break;
		case "mod": t.kind = 327; break;
		}
	}

	/// <summary>
	/// Returns the static array itself, not a copy, so a caller that changes an entry changes it
	/// for every AccessScanner.
	/// </summary>
	public override string[] GetKeywords() {
		return keywords;
	}

	/// <summary>
	/// Produces one token per call by consuming input, returning Helpers.eofSym as the kind once
	/// the end is reached. The first character is always consumed, so even an unrecognised
	/// character moves the scanner forward and repeated calls cannot stall on it.
	/// </summary>
	public override Token NextToken() {
		// The ch != -1 test keeps the end-of-input value out of the ignore lookup. The loop then
		// skips every code marked in InitInternal.
		if (ch != -1 && AllowSpaces) {
			while (ch != -1 && ignore[ch]) NextCh();
		}
		if (AllowComments) {
			// A successful comment consumes itself and the call restarts, so whitespace and
			// further comments after it are skipped too. A lone / or - is rewound by the comment
			// routine and then scans as an ordinary character below.
			if (ch == '/' && Comment0() || ch == '-' && Comment1()) return NextToken();
		}
		StringBuilder literalString = new StringBuilder();
		Token t = new Token();
		// Position is taken before the first character is consumed, so it marks where the token
		// starts. col is 1-based: pos 10 with lineStart 4 gives column 7.
		t.pos.pos = pos;  t.pos.col = pos - lineStart + 1;  t.pos.line = line;
		int state;
		// -1 selects the end-of-file case directly, since start cannot be indexed with the end
		// marker.
		if (ch == Helpers.EOF) {
			state = -1;
		} else { 
			state = (int)start[ch];
		}
		// The first character is appended and consumed before any state runs, which is why every
		// state below tests the character after it.
		literalString.Append(valCh);
		NextCh();
		switch (state) {
		case -1: { t.kind = Helpers.eofSym; break; } // NextCh already done
		// The one character already consumed becomes a noSym token with that character as its
		// text.
		case 0: {
			t.kind = noSym;
			break;
		}
		// Reached only from state 71 after a digit. Fraction digits loop here, a lowercase e moves
		// to exponent state 2, and anything else ends a real, kind 2.
		case 1: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 1;}
			else if ( ch == 'e' ) {literalString.Append(valCh); NextCh(); goto case 2;}
			else {t.kind = 2; break;}
		// States 2 to 4 need an optional sign and then at least one digit. An e followed by
		// neither ends here as noSym, keeping everything consumed so far; once digits start, state
		// 4 loops until a non-digit ends the real.
		case 2: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 4;}
			else if ( ch == '+' || ch == '-' ) {literalString.Append(valCh); NextCh(); goto case 3;}
			else {t.kind = noSym; break;}
		case 3: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 4;}
			else {t.kind = noSym; break;}
		case 4: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 4;}
			else {t.kind = 2; break;}
		// These are the exponent states for numbers without a point, entered from state 38 or 39.
		// 12e5 runs 38, 5, 7 and 12e-5 runs 38, 5, 6, 7, both ending as kind 2; 12e followed by a
		// space becomes noSym.
		case 5: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 7;}
			else if ( ch == '+' || ch == '-' ) {literalString.Append(valCh); NextCh(); goto case 6;}
			else {t.kind = noSym; break;}
		case 6: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 7;}
			else {t.kind = noSym; break;}
		case 7: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 7;}
			else {t.kind = 2; break;}
		// Letters, digits, underscore, code 0 and every code from ~ upward continue the word, so
		// accented and other non-ASCII characters stay inside it. This path returns directly after
		// CheckLiteral instead of using the shared ending, because CheckLiteral needs t.val set
		// first.
		case 8: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 8;}
			else {t.kind = 3; t.val = literalString.ToString(); CheckLiteral(t); return t;}
		// Everything up to the first ] is kept, brackets included, so [Unit Price] becomes one
		// kind 4 token. End of input before the ] gives noSym.
		case 9: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 10;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 9;}
		case 10: 
			{t.kind = 4; break;}
		// After the x, at least one digit or lowercase a to f is needed, otherwise the token is
		// noSym. An uppercase hex letter ends the literal, and that letter starts the next token.
		case 11: 
			if ( ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f' ) {literalString.Append(valCh); NextCh(); goto case 12;}
			else {t.kind = noSym; break;}
		case 12: 
			if ( ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f' ) {literalString.Append(valCh); NextCh(); goto case 12;}
			else {t.kind = 5; break;}
		// Reads the text up to the next single quote; state 14 then decides whether the string
		// really ended.
		case 13: 
			if ( ch == '\'' ) {literalString.Append(valCh); NextCh(); goto case 14;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 13;}
		// A quote right after a closing quote is a doubled quote inside the string, so scanning
		// resumes in state 15. For 'it''s' the states run 13, 14, 15, 14, and the token is kind 6
		// holding the whole text with its quotes and the doubled quote.
		case 14: 
			if ( ch == '\'' ) {literalString.Append(valCh); NextCh(); goto case 15;}
			else {t.kind = 6; break;}
		// Works like state 13 after a doubled quote. End of input before the closing quote gives
		// noSym.
		case 15: 
			if ( ch == '\'' ) {literalString.Append(valCh); NextCh(); goto case 14;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 15;}
		// Double-quoted text follows the same scheme as states 13 to 15 and also yields kind 6, a
		// string literal, not a quoted identifier.
		case 16: 
			if ( ch == '"' ) {literalString.Append(valCh); NextCh(); goto case 17;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 16;}
		case 17: 
			if ( ch == '"' ) {literalString.Append(valCh); NextCh(); goto case 18;}
			else {t.kind = 6; break;}
		case 18: 
			if ( ch == '"' ) {literalString.Append(valCh); NextCh(); goto case 17;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 18;}
		// # delimits the literal and its contents are not validated. A missing closing # runs to
		// end of input and gives noSym.
		case 19: 
			if ( ch == '#' ) {literalString.Append(valCh); NextCh(); goto case 20;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 19;}
		case 20: 
			{t.kind = 7; break;}
		// Bare parameter name: word characters as in state 8, ending with kind 8. Unlike
		// identifiers it is never passed to CheckLiteral, so a keyword spelled here stays a
		// parameter.
		case 21: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 21;}
			else {t.kind = 8; break;}
		// Bracketed parameter name, where ]] stands for one ] and does not end the name. [a]]b]
		// runs 22, 23, 24, 23 and ends as one kind 8 token; end of input inside the brackets gives
		// noSym.
		case 22: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 23;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 22;}
		case 23: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 24;}
			else {t.kind = 8; break;}
		case 24: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 23;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 24;}
		// States 25 to 28 repeat 21 to 24 but end with kind 9, and only state 41 enters them.
		// States 21 to 32 must change together to keep the three parameter forms consistent.
		case 25: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 25;}
			else {t.kind = 9; break;}
		case 26: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 27;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 26;}
		case 27: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 28;}
			else {t.kind = 9; break;}
		case 28: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 27;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 28;}
		// States 29 to 32 repeat 21 to 24 but end with _ParameterAtSign, and only state 42 enters
		// them.
		case 29: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 29;}
			else {t.kind = _ParameterAtSign; break;}
		case 30: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 31;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 30;}
		case 31: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 32;}
			else {t.kind = _ParameterAtSign; break;}
		case 32: 
			if ( ch == ']' ) {literalString.Append(valCh); NextCh(); goto case 31;}
			else if ( ch == Helpers.EOF ) {t.kind = noSym; break;}
			else {literalString.Append(valCh); NextCh(); goto case 32;}
		// States 33 to 37 finish the -exec part of _ENDEXEC. Any other character on the way ends
		// the token as noSym holding everything read so far, - included, because the scanner never
		// steps back.
		case 33: 
			if ( ch == 'e' ) {literalString.Append(valCh); NextCh(); goto case 34;}
			else {t.kind = noSym; break;}
		case 34: 
			if ( ch == 'x' ) {literalString.Append(valCh); NextCh(); goto case 35;}
			else {t.kind = noSym; break;}
		case 35: 
			if ( ch == 'e' ) {literalString.Append(valCh); NextCh(); goto case 36;}
			else {t.kind = noSym; break;}
		case 36: 
			if ( ch == 'c' ) {literalString.Append(valCh); NextCh(); goto case 37;}
			else {t.kind = noSym; break;}
		case 37: 
			{t.kind = _ENDEXEC; break;}
		// Integer digits loop here; a . moves to real state 44 and a lowercase e to exponent state
		// 5. Only lowercase e counts, so 12E5 ends as integer 12, and E5 scans next as an
		// identifier.
		case 38: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 38;}
			else if ( ch == '.' ) {literalString.Append(valCh); NextCh(); goto case 44;}
			else if ( ch == 'e' ) {literalString.Append(valCh); NextCh(); goto case 5;}
			else {t.kind = 1; break;}
		// Same as state 38 plus an x branch into hex states 11 and 12, so only the character at
		// start index 48 can begin a hex literal (kind 5).
		case 39: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 38;}
			else if ( ch == '.' ) {literalString.Append(valCh); NextCh(); goto case 44;}
			else if ( ch == 'e' ) {literalString.Append(valCh); NextCh(); goto case 5;}
			else if ( ch == 'x' ) {literalString.Append(valCh); NextCh(); goto case 11;}
			else {t.kind = 1; break;}
		// A word character leads to bare-name state 21, [ to bracketed state 22, and anything else
		// ends a one-character kind 8 token.
		case 40: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 21;}
			else if ( ch == '[' ) {literalString.Append(valCh); NextCh(); goto case 22;}
			else {t.kind = 8; break;}
		// Same three-way split as state 40, leading to states 25 and 26 or ending as kind 9.
		case 41: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 25;}
			else if ( ch == '[' ) {literalString.Append(valCh); NextCh(); goto case 26;}
			else {t.kind = 9; break;}
		// Same three-way split as state 40, leading to states 29 and 30 or ending as
		// _ParameterAtSign.
		case 42: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 29;}
			else if ( ch == '[' ) {literalString.Append(valCh); NextCh(); goto case 30;}
			else {t.kind = _ParameterAtSign; break;}
		// Behaves like identifier state 8, except that n moves on to state 45. A word ending here
		// still runs through CheckLiteral.
		case 43: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'm' || ch >= 'o' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 8;}
			else if ( ch == 'n' ) {literalString.Append(valCh); NextCh(); goto case 45;}
			else {t.kind = 3; t.val = literalString.ToString(); CheckLiteral(t); return t;}
		// After the point, digits go to state 46 and e goes to exponent state 47. With neither,
		// 12. alone is already a real.
		case 44: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 46;}
			else if ( ch == 'e' ) {literalString.Append(valCh); NextCh(); goto case 47;}
			else {t.kind = 2; break;}
		// d leads to state 48, and any other word character drops back to plain identifier state
		// 8.
		case 45: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'c' || ch >= 'e' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 8;}
			else if ( ch == 'd' ) {literalString.Append(valCh); NextCh(); goto case 48;}
			else {t.kind = 3; t.val = literalString.ToString(); CheckLiteral(t); return t;}
		// States 46 to 53 cover digits after the point and an optional signed exponent. 1.5e-3
		// runs 38, 44, 46, 49, 53, 52 and ends as kind 2, while 1.5e+ with no digit after it ends
		// as noSym.
		case 46: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 46;}
			else if ( ch == 'e' ) {literalString.Append(valCh); NextCh(); goto case 49;}
			else {t.kind = 2; break;}
		case 47: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 50;}
			else if ( ch == '+' || ch == '-' ) {literalString.Append(valCh); NextCh(); goto case 51;}
			else {t.kind = noSym; break;}
		// A word ending here goes through CheckLiteral like any identifier, while a - continues to
		// state 33 toward _ENDEXEC.
		case 48: 
			if ( ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~' ) {literalString.Append(valCh); NextCh(); goto case 8;}
			else if ( ch == '-' ) {literalString.Append(valCh); NextCh(); goto case 33;}
			else {t.kind = 3; t.val = literalString.ToString(); CheckLiteral(t); return t;}
		case 49: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 52;}
			else if ( ch == '+' || ch == '-' ) {literalString.Append(valCh); NextCh(); goto case 53;}
			else {t.kind = noSym; break;}
		case 50: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 50;}
			else {t.kind = 2; break;}
		case 51: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 50;}
			else {t.kind = noSym; break;}
		case 52: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 52;}
			else {t.kind = 2; break;}
		case 53: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 52;}
			else {t.kind = noSym; break;}
		// States 54 to 70 complete a one-character token and only set its kind; the kinds are raw
		// numbers shared with whatever consumes the tokens.
		case 54: 
			{t.kind = 305; break;}
		case 55: 
			{t.kind = 307; break;}
		case 56: 
			{t.kind = 308; break;}
		case 57: 
			{t.kind = 309; break;}
		case 58: 
			{t.kind = 311; break;}
		case 59: 
			{t.kind = 312; break;}
		case 60: 
			{t.kind = 315; break;}
		case 61: 
			{t.kind = 316; break;}
		case 62: 
			{t.kind = 318; break;}
		case 63: 
			{t.kind = 320; break;}
		case 64: 
			{t.kind = 321; break;}
		case 65: 
			{t.kind = 322; break;}
		case 66: 
			{t.kind = 323; break;}
		case 67: 
			{t.kind = 324; break;}
		case 68: 
			{t.kind = 325; break;}
		case 69: 
			{t.kind = 326; break;}
		case 70: 
			{t.kind = 329; break;}
		// Reads one character past the first. A digit begins a real with no integer part via state
		// 1, * makes the two-character kind 312, and anything else leaves the first character
		// alone as kind 328.
		case 71: 
			if ( ch >= '0' && ch <= '9' ) {literalString.Append(valCh); NextCh(); goto case 1;}
			else if ( ch == '*' ) {literalString.Append(valCh); NextCh(); goto case 59;}
			else {t.kind = 328; break;}
		// Longest match applies: the second character is taken only when it forms kind 316 or 318.
		// Otherwise the single character is kind 317 and the next character is left for the next
		// call.
		case 72: 
			if ( ch == '>' ) {literalString.Append(valCh); NextCh(); goto case 61;}
			else if ( ch == '=' ) {literalString.Append(valCh); NextCh(); goto case 62;}
			else {t.kind = 317; break;}
		// = forms the two-character kind 320; anything else leaves the single character as kind
		// 319.
		case 73: 
			if ( ch == '=' ) {literalString.Append(valCh); NextCh(); goto case 63;}
			else {t.kind = 319; break;}
		}
		// Every path that breaks out of the switch shares this ending, so noSym tokens also carry
		// the text consumed before the failure.
		t.val = literalString.ToString();
		return t;
	}

	protected bool Comment0() {
	int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart;
	// The buffer position, the current character and its value are all captured, because the
	// NextCh below moves every one of them.
	int oldPos = fBuffer.Pos;
	int oldCh = ch;
	char oldVal = valCh;
	NextCh();
	if (ch == '*') {
		NextCh();
		while (true) {
			if (ch == '*') {
				NextCh();
				if (ch == '/') {
					level--;
					// oldEols records how many line breaks the comment spanned, as line minus the
					// saved line, and NextCh steps past the closing /.
					if (level == 0) { oldEols = line - line0; NextCh(); return true; }
					NextCh();
				}
			} else if (ch == Helpers.EOF) return false;
			else NextCh();
		}
	} else {
		// When the peeked character was a line break, the line counter is stepped back by one and
		// lineStart restored, so both match the position being rewound to.
		if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
		// Restoring pos, the buffer position, ch and valCh together leaves the scanner exactly on
		// the / again. Leaving any of them out would make the token text disagree with its
		// recorded position.
		pos = pos0; fBuffer.Pos = oldPos; ch = oldCh; valCh = oldVal;
		return false;
	}
}


	/// <summary>
	/// Uses the same save-and-rewind scheme as Comment0, for a -- comment that runs to the end of
	/// the line. A single - is rewound so it reaches its entry in the start table and becomes an
	/// ordinary one-character token.
	/// </summary>
	protected bool Comment1() {
	int level = 1, pos0 = pos, line0 = line, lineStart0 = lineStart;
	int oldPos = fBuffer.Pos;
	int oldCh = ch;
	char oldVal = valCh;
	NextCh();
	if (ch == '-') {
		NextCh();
		while (true) {
			// A carriage return or a line feed ends the comment. A line feed right after the
			// carriage return is left for NextToken's whitespace skip.
			if (ch == '\r' || ch == '\n') {
				level--;
				if (level == 0) { oldEols = line - line0; NextCh(); return true; }
				NextCh();
			} else if (ch == Helpers.EOF) return false;
			else NextCh();
		}
	} else {
		// The rewind matches Comment0's, including the line roll-back when the peeked character
		// was a line break.
		if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
		pos = pos0; fBuffer.Pos = oldPos; ch = oldCh; valCh = oldVal;
		return false;
	}
}


} // end AccessScanner
}
