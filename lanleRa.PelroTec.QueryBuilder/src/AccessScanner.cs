using System;
using System.Text;

namespace lanleRa.PelroTec.QueryBuilder {


internal class AccessScanner: BaseScanner {
	/// <summary>
	/// One entry for each 16-bit char value.
	/// </summary>
	public const int charSetSize = 65536;

/// <summary>
/// If these are renumbered, the numeric kinds used in NextToken and CheckLiteral must stay above
/// the last named kind and below noSym.
/// </summary>
public const int _EOF = 0;
public const int _integer = 1;
public const int _Real = 2;
public const int _NonQuotedIdentifier = 3;
public const int _QuotedIdentifier = 4;
public const int _HexLiteral = 5;
public const int _ASCIIStringLiteral = 6;
public const int _DateLiteral = 7;
public const int _AVG = 8;
public const int _MIN = 9;
public const int _MAX = 10;
public const int _SUM = 11;
public const int _COUNT = 12;
public const int _STDEV = 13;
public const int _STDEVP = 14;
public const int _VAR = 15;
public const int _VARP = 16;
public const int _ABSOLUTE = 17;
public const int _ACTION = 18;
public const int _ADD = 19;
public const int _ADMINDB = 20;
public const int _ALL = 21;
public const int _ALLOCATE = 22;
public const int _ALPHANUMERIC = 23;
public const int _ALTER = 24;
public const int _AND = 25;
public const int _ANYTOKEN = 26;
public const int _ARE = 27;
public const int _AS = 28;
public const int _ASC = 29;
public const int _ASSERTION = 30;
public const int _AT = 31;
public const int _AUTHORIZATION = 32;
public const int _AUTOINCREMENT = 33;
public const int _BAND = 34;
public const int _BEGIN = 35;
public const int _BETWEEN = 36;
public const int _BINARY = 37;
public const int _BIT = 38;
public const int _BITLENGTH = 39;
public const int _BNOT = 40;
public const int _BOR = 41;
public const int _BOTH = 42;
public const int _BXOR = 43;
public const int _BY = 44;
public const int _BYTE = 45;
public const int _CASCADE = 46;
public const int _CASCADED = 47;
public const int _CASE = 48;
public const int _CAST = 49;
public const int _CATALOG = 50;
public const int _CHAR = 51;
public const int _CHARACTER = 52;
public const int _CHARLENGTH = 53;
public const int _CHARACTERLENGTH = 54;
public const int _CHECK = 55;
public const int _CLOSE = 56;
public const int _COALESCE = 57;
public const int _COLLATE = 58;
public const int _COLLATION = 59;
public const int _COLUMN = 60;
public const int _COMMIT = 61;
public const int _COMP = 62;
public const int _COMPRESSION = 63;
public const int _CONNECT = 64;
public const int _CONNECTION = 65;
public const int _CONSTRAINT = 66;
public const int _CONSTRAINTS = 67;
public const int _CONTAINER = 68;
public const int _CONTINUE = 69;
public const int _CONVERT = 70;
public const int _CORRESPONDING = 71;
public const int _COUNTER = 72;
public const int _CREATE = 73;
public const int _CREATEDB = 74;
public const int _CROSS = 75;
public const int _CURRENCY = 76;
public const int _CURRENT = 77;
public const int _CURRENTDATE = 78;
public const int _CURRENTTIME = 79;
public const int _CURRENTTIMESTAMP = 80;
public const int _CURRENTUSER = 81;
public const int _CURSOR = 82;
public const int _DATABASE = 83;
public const int _DATE = 84;
public const int _DATETIME = 85;
public const int _DAY = 86;
public const int _DEALLOCATE = 87;
public const int _DEC = 88;
public const int _DECIMAL = 89;
public const int _DECLARE = 90;
public const int _DEFAULT = 91;
public const int _DEFERRABLE = 92;
public const int _DEFERRED = 93;
public const int _DELETE = 94;
public const int _DESC = 95;
public const int _DESCRIBE = 96;
public const int _DESCRIPTOR = 97;
public const int _DIAGNOSTICS = 98;
public const int _DISALLOW = 99;
public const int _DISCONNECT = 100;
public const int _DISTINCT = 101;
public const int _DOMAIN = 102;
public const int _DOUBLE = 103;
public const int _DROP = 104;
public const int _ELSE = 105;
public const int _ENDTOKEN = 106;
public const int _ENDEXEC = 107;
public const int _ESCAPE = 108;
public const int _EXCEPT = 109;
public const int _EXCEPTION = 110;
public const int _EXCLUSIVECONNECT = 111;
public const int _EXEC = 112;
public const int _EXECUTE = 113;
public const int _EXISTS = 114;
public const int _EXTERNAL = 115;
public const int _EXTRACT = 116;
public const int _FALSE = 117;
public const int _FETCH = 118;
public const int _FIRST = 119;
public const int _FLOAT = 120;
public const int _FLOAT4 = 121;
public const int _FLOAT8 = 122;
public const int _FOR = 123;
public const int _FOREIGN = 124;
public const int _FOUND = 125;
public const int _FROMTOKEN = 126;
public const int _FULL = 127;
public const int _GENERAL = 128;
public const int _GET = 129;
public const int _GLOBAL = 130;
public const int _GO = 131;
public const int _GOTO = 132;
public const int _GRANT = 133;
public const int _GROUP = 134;
public const int _GUID = 135;
public const int _HAVING = 136;
public const int _HOUR = 137;
public const int _IDENTITY = 138;
public const int _IEEEDOUBLE = 139;
public const int _IEEESINGLE = 140;
public const int _IGNORETOKEN = 141;
public const int _IMAGE = 142;
public const int _IMMEDIATE = 143;
public const int _ININDEX = 144;
public const int _INDICATOR = 145;
public const int _INHERITABLE = 146;
public const int _INITIALLY = 147;
public const int _INNER = 148;
public const int _INPUT = 149;
public const int _INSENSITIVE = 150;
public const int _INSERT = 151;
public const int _INT = 152;
public const int _INTEGER = 153;
public const int _INTEGER1 = 154;
public const int _INTEGER2 = 155;
public const int _INTEGER4 = 156;
public const int _INTERSECT = 157;
public const int _INTERVAL = 158;
public const int _INTO = 159;
public const int _IS = 160;
public const int _ISOLATION = 161;
public const int _JOIN = 162;
public const int _KEY = 163;
public const int _LANGUAGE = 164;
public const int _LAST = 165;
public const int _LEADING = 166;
public const int _LEFT = 167;
public const int _LEVEL = 168;
public const int _LIKE = 169;
public const int _LOCAL = 170;
public const int _LOGICAL = 171;
public const int _LOGICAL1 = 172;
public const int _LONG = 173;
public const int _LONGBINARY = 174;
public const int _LONGCHAR = 175;
public const int _LONGTEXT = 176;
public const int _LOWER = 177;
public const int _MATCH = 178;
public const int _MEMO = 179;
public const int _MINUTE = 180;
public const int _MODULE = 181;
public const int _MONEY = 182;
public const int _MONTH = 183;
public const int _NAMES = 184;
public const int _NATIONAL = 185;
public const int _NATURAL = 186;
public const int _NCHAR = 187;
public const int _NEXT = 188;
public const int _NO = 189;
public const int _NOT = 190;
public const int _NOTE = 191;
public const int _NULL = 192;
public const int _NULLIF = 193;
public const int _NUMBER = 194;
public const int _NUMERIC = 195;
public const int _OBJECT = 196;
public const int _OCTETLENGTH = 197;
public const int _OFOLEOBJECT = 198;
public const int _ONONLY = 199;
public const int _OPEN = 200;
public const int _OPTION = 201;
public const int _ORORDER = 202;
public const int _OUTER = 203;
public const int _OUTPUT = 204;
public const int _OVERLAPS = 205;
public const int _OWNERACCESS = 206;
public const int _PAD = 207;
public const int _PARAMETERS = 208;
public const int _PARTIAL = 209;
public const int _PASSWORD = 210;
public const int _PERCENT = 211;
public const int _PIVOT = 212;
public const int _POSITION = 213;
public const int _PRECISION = 214;
public const int _PREPARE = 215;
public const int _PRESERVE = 216;
public const int _PRIMARY = 217;
public const int _PRIOR = 218;
public const int _PRIVILEGES = 219;
public const int _PROC = 220;
public const int _PROCEDURE = 221;
public const int _PUBLIC = 222;
public const int _READ = 223;
public const int _REAL = 224;
public const int _REFERENCES = 225;
public const int _RELATIVE = 226;
public const int _RESTRICT = 227;
public const int _REVOKE = 228;
public const int _RIGHT = 229;
public const int _ROLLBACK = 230;
public const int _ROWS = 231;
public const int _SCHEMA = 232;
public const int _SCROLL = 233;
public const int _SECOND = 234;
public const int _SECTION = 235;
public const int _SELECT = 236;
public const int _SELECTSCHEMA = 237;
public const int _SELECTSECURITY = 238;
public const int _SESSION = 239;
public const int _SESSIONUSER = 240;
public const int _SET = 241;
public const int _SHORT = 242;
public const int _SINGLE = 243;
public const int _SIZE = 244;
public const int _SMALLINT = 245;
public const int _SOME = 246;
public const int _SPACE = 247;
public const int _SQL = 248;
public const int _SQLCODE = 249;
public const int _SQLERROR = 250;
public const int _SQLSTATE = 251;
public const int _STRING = 252;
public const int _SUBSTRING = 253;
public const int _SYSTEMUSER = 254;
public const int _TABLE = 255;
public const int _TABLEID = 256;
public const int _TEMPORARY = 257;
public const int _TEXT = 258;
public const int _THEN = 259;
public const int _TIME = 260;
public const int _TIMESTAMP = 261;
public const int _TIMEZONEHOUR = 262;
public const int _TIMEZONEMINUTE = 263;
public const int _TOTOKEN = 264;
public const int _TOP = 265;
public const int _TRAILING = 266;
public const int _TRANSACTION = 267;
public const int _TRANSFORM = 268;
public const int _TRANSLATE = 269;
public const int _TRANSLATION = 270;
public const int _TRIM = 271;
public const int _TRUE = 272;
public const int _UNION = 273;
public const int _UNIQUE = 274;
public const int _UNIQUEIDENTIFIER = 275;
public const int _UNKNOWN = 276;
public const int _UPDATE = 277;
public const int _UPDATEIDENTITY = 278;
public const int _UPDATEOWNER = 279;
public const int _UPDATESECURITY = 280;
public const int _UPPER = 281;
public const int _USAGE = 282;
public const int _USER = 283;
public const int _USING = 284;
public const int _VALUE = 285;
public const int _VALUES = 286;
public const int _VARBINARY = 287;
public const int _VARCHAR = 288;
public const int _VARYING = 289;
public const int _VIEW = 290;
public const int _WHEN = 291;
public const int _WHENEVER = 292;
public const int _WHERE = 293;
public const int _WITH = 294;
public const int _WORK = 295;
public const int _WRITE = 296;
public const int _YEAR = 297;
public const int _YES = 298;
public const int _YESNO = 299;
public const int _ZONE = 300;
/// <summary>
/// Kinds 301 to 329 have no names and appear only as numbers in NextToken and CheckLiteral. noSym
/// shares maxT's value 330 and marks text that forms no token.
/// </summary>
public const int maxT = 330;
public const int noSym = 330;


/// <summary>
/// Chars 1 to 32 (space and control chars) are marked ignorable. start maps each char to the state
/// NextToken begins in, and 0 there means the char starts no token.
/// </summary>
public override void InitInternal() {
	for (int i = 1; i <= ' '; i++) ignore[i] = true;
	start.DefaultState = 8;
	// Whitespace is normally skipped before this table is used. These entries matter only when
	// AllowSpaces is off, and then each such char becomes a noSym token.
	for (int i = 1; i <= ' '; i++) start[i] = 0;
	start[(int) '!'] = 58;
	start[(int) '"'] = 16;
	start[(int) '#'] = 19;
	// The explicit zeros matter. Without them '$', '%', ']', '`', '{', '|' and '}' would fall to
	// DefaultState 8 and start identifiers.
	start[(int) '$'] = 0;
	start[(int) '%'] = 0;
	start[(int) '&'] = 51;
	start[(int) '\''] = 13;
	start[(int) '('] = 41;
	start[(int) ')'] = 42;
	start[(int) '*'] = 43;
	start[(int) '+'] = 49;
	start[(int) ','] = 40;
	start[(int) '-'] = 50;
	start[(int) '.'] = 59;
	start[(int) '/'] = 52;
	start[(int) '0'] = 27;
	for (int i = '1'; i <= '9'; i++) start[i] = 26;
	start[(int) ':'] = 56;
	start[(int) ';'] = 39;
	start[(int) '<'] = 60;
	start[(int) '='] = 45;
	start[(int) '>'] = 61;
	start[(int) '?'] = 55;
	start[(int) '@'] = 57;
	start[(int) '['] = 9;
	start[(int) '\\'] = 53;
	start[(int) ']'] = 0;
	start[(int) '^'] = 54;
	start[(int) '`'] = 0;
	// Only lowercase 'e' gets its own state, for the "end-exec" path. 'E' starts in state 8 like
	// other letters, so "END-EXEC" scans as END and then '-'.
	start[(int) 'e'] = 28;
	start[(int) '{'] = 0;
	start[(int) '|'] = 0;
	start[(int) '}'] = 0;
}

/// <summary>
/// Changes an identifier's kind to a keyword kind when its text is a reserved word. It is called
/// only on identifier paths, so "[select]" stays a _QuotedIdentifier.
/// </summary>
public override void CheckLiteral(Token t) {
	// The text is lowered only for the comparison, so keywords match in any case while t.val keeps
	// the spelling as written. A word not listed keeps the kind it came in with.
	switch (t.val.ToLowerInvariant()) {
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
		// These words have no named constant. Their kinds lie above _ZONE (300) and below noSym
		// (330), in the range shared with the punctuation kinds set in NextToken. "on", "or" and
		// "order" land here, not on _ONONLY or _ORORDER.
		case "order": t.kind = 302; break;
		case "distinctrow": t.kind = 306; break;
		case "on": t.kind = 309; break;
		case "or": t.kind = 310; break;
		case "in": t.kind = 311; break;
		case "mod": t.kind = 324; break;
		default: break;
	}
}



/// <summary>
/// Scans one token. ch == -1 is tested before ignore[ch] so the table is never indexed with -1.
/// Identifier paths set t.val and call CheckLiteral before returning, because CheckLiteral reads
/// t.val. Every other path falls out of the switch and sets t.val at the end. The value keeps its
/// delimiters, so 'it''s' stays seven chars with all its quotes.
/// </summary>
public override Token NextToken() {
	while (ch != -1 && AllowSpaces && ignore[ch]) NextCh();
	if (AllowComments) {
		// After a comment is consumed, NextToken calls itself so that whitespace and further
		// comments are skipped too. Each back-to-back comment adds one stack frame. With
		// AllowComments on, "5--3" starts a line comment instead of reading as 5 minus -3.
		if (ch == '/' && Comment0() || ch == '-' && Comment1()) return NextToken();
	}
	StringBuilder val = new StringBuilder();
	Token t = new Token();
	// Columns are 1-based: the first char of a line, where pos equals lineStart, is column 1.
	t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line;
	int state;
	if (ch == -1) {
		state = -1;
	} else {
		// Chars missing from the start table take DefaultState 8, so letters, '_' and non-ASCII
		// chars begin an identifier.
		state = (int) start[ch];
	}
	// The first char is taken before the switch, so every state below already has one char in val.
	val.Append(valCh);
	NextCh();
	switch (state) {
		case -1: { t.kind = _EOF; break; }
// State 0: a char that cannot start any token is consumed and returned alone as noSym.
case 0: { t.kind = noSym; break; }
case 1:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 1;}
		else if (ch == 'e') {val.Append(valCh); NextCh(); goto case 2;}
		else {t.kind = _Real; break;}
case 2:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 4;}
		else if (ch == '+' || ch == '-') {val.Append(valCh); NextCh(); goto case 3;}
		else {t.kind = noSym; break;}
case 3:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 4;}
		else {t.kind = noSym; break;}
case 4:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 4;}
		else {t.kind = _Real; break;}
case 5:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 7;}
		else if (ch == '+' || ch == '-') {val.Append(valCh); NextCh(); goto case 6;}
		else {t.kind = noSym; break;}
case 6:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 7;}
		else {t.kind = noSym; break;}
case 7:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 7;}
		else {t.kind = _Real; break;}
case 8:
		// Identifier chars are digits, ASCII letters, '_', char 0 and everything from '~' upward,
		// so non-ASCII letters stay inside one identifier. Keywords are found afterwards by
		// CheckLiteral, not by states.
		if (ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') {val.Append(valCh); NextCh(); goto case 8;}
		else {t.kind = _NonQuotedIdentifier; t.val = val.ToString(); CheckLiteral(t); return t;}
// Bracketed name, which runs to the first ']' with no escape, so a name cannot contain ']'. An
// unclosed bracket at end of input gives noSym.
case 9:
		if (ch == ']') {val.Append(valCh); NextCh(); goto case 10;}
		else if (ch == -1) {t.kind = noSym; break;}
		else {val.Append(valCh); NextCh(); goto case 9;}
case 10:
		{t.kind = _QuotedIdentifier; break;}
// Hex digits are lowercase only. "0xff" is a _HexLiteral, while "0xFF" gives noSym "0x" followed
// by the identifier FF.
case 11:
		if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {val.Append(valCh); NextCh(); goto case 12;}
		else {t.kind = noSym; break;}
case 12:
		if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') {val.Append(valCh); NextCh(); goto case 12;}
		else {t.kind = _HexLiteral; break;}
// Single-quoted string. States 14 and 15 treat a doubled quote as an escaped quote: a quote right
// after a closing quote goes back to reading text, so 'it''s' is one token. A string still open at
// end of input gives noSym with everything read so far.
case 13:
		if (ch == '\'') {val.Append(valCh); NextCh(); goto case 14;}
		else if (ch == -1) {t.kind = noSym; break;}
		else {val.Append(valCh); NextCh(); goto case 13;}
case 14:
		if (ch == '\'') {val.Append(valCh); NextCh(); goto case 15;}
		else {t.kind = _ASCIIStringLiteral; break;}
case 15:
		if (ch == '\'') {val.Append(valCh); NextCh(); goto case 14;}
		else if (ch == -1) {t.kind = noSym; break;}
		else {val.Append(valCh); NextCh(); goto case 15;}
// Double-quoted text follows the same doubled-quote rule and is also an _ASCIIStringLiteral, not a
// quoted name.
case 16:
		if (ch == '"') {val.Append(valCh); NextCh(); goto case 17;}
		else if (ch == -1) {t.kind = noSym; break;}
		else {val.Append(valCh); NextCh(); goto case 16;}
case 17:
		if (ch == '"') {val.Append(valCh); NextCh(); goto case 18;}
		else {t.kind = _ASCIIStringLiteral; break;}
case 18:
		if (ch == '"') {val.Append(valCh); NextCh(); goto case 17;}
		else if (ch == -1) {t.kind = noSym; break;}
		else {val.Append(valCh); NextCh(); goto case 18;}
// Date literal. Anything up to the next '#' is accepted, and the text is not checked as a date
// here. An unclosed '#' at end of input gives noSym.
case 19:
		if (ch == '#') {val.Append(valCh); NextCh(); goto case 20;}
		else if (ch == -1) {t.kind = noSym; break;}
		else {val.Append(valCh); NextCh(); goto case 19;}
case 20:
		{t.kind = _DateLiteral; break;}
case 21:
		if (ch == 'e') {val.Append(valCh); NextCh(); goto case 22;}
		else {t.kind = noSym; break;}
case 22:
		if (ch == 'x') {val.Append(valCh); NextCh(); goto case 23;}
		else {t.kind = noSym; break;}
case 23:
		if (ch == 'e') {val.Append(valCh); NextCh(); goto case 24;}
		else {t.kind = noSym; break;}
case 24:
		if (ch == 'c') {val.Append(valCh); NextCh(); goto case 25;}
		else {t.kind = noSym; break;}
case 25:
		{t.kind = _ENDEXEC; break;}
// Decimal digits. Only a lowercase 'e' starts an exponent, so "1E5" scans as the integer 1
// followed by the identifier E5. An 'e' with no digits after it, as in "12e", ends in noSym.
case 26:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 26;}
		else if (ch == '.') {val.Append(valCh); NextCh(); goto case 29;}
		else if (ch == 'e') {val.Append(valCh); NextCh(); goto case 5;}
		else {t.kind = _integer; break;}
// A leading '0' also allows "x" for a hex literal. Only a single '0' right before the 'x'
// qualifies, because any further digit moves to state 26; "00x1" is the integer 00 and then the
// identifier x1.
case 27:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 26;}
		else if (ch == '.') {val.Append(valCh); NextCh(); goto case 29;}
		else if (ch == 'e') {val.Append(valCh); NextCh(); goto case 5;}
		else if (ch == 'x') {val.Append(valCh); NextCh(); goto case 11;}
		else {t.kind = _integer; break;}
// Reached only from a lowercase 'e'. States 28, 30 and 33 follow "e", "en" and "end" so that
// "end-exec" can become one _ENDEXEC token. Any other identifier char drops back to state 8.
// Stopping early still gives an identifier that CheckLiteral may turn into a keyword, such as
// "end" into _ENDTOKEN.
case 28:
		if (ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'm' || ch >= 'o' && ch <= 'z' || ch >= '~') {val.Append(valCh); NextCh(); goto case 8;}
		else if (ch == 'n') {val.Append(valCh); NextCh(); goto case 30;}
		else {t.kind = _NonQuotedIdentifier; t.val = val.ToString(); CheckLiteral(t); return t;}
// "1." with no digits after the point is already a _Real.
case 29:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 31;}
		else if (ch == 'e') {val.Append(valCh); NextCh(); goto case 32;}
		else {t.kind = _Real; break;}
case 30:
		if (ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'c' || ch >= 'e' && ch <= 'z' || ch >= '~') {val.Append(valCh); NextCh(); goto case 8;}
		else if (ch == 'd') {val.Append(valCh); NextCh(); goto case 33;}
		else {t.kind = _NonQuotedIdentifier; t.val = val.ToString(); CheckLiteral(t); return t;}
case 31:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 31;}
		else if (ch == 'e') {val.Append(valCh); NextCh(); goto case 34;}
		else {t.kind = _Real; break;}
case 32:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 35;}
		else if (ch == '+' || ch == '-') {val.Append(valCh); NextCh(); goto case 36;}
		else {t.kind = noSym; break;}
case 33:
		// Once "end-" is read there is no way back. Anything other than "exec" ends in noSym
		// holding the text read so far, so "end-1" gives noSym "end-" and then the integer 1.
		if (ch == 0 || ch >= '0' && ch <= '9' || ch >= 'A' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= '~') {val.Append(valCh); NextCh(); goto case 8;}
		else if (ch == '-') {val.Append(valCh); NextCh(); goto case 21;}
		else {t.kind = _NonQuotedIdentifier; t.val = val.ToString(); CheckLiteral(t); return t;}
case 34:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 37;}
		else if (ch == '+' || ch == '-') {val.Append(valCh); NextCh(); goto case 38;}
		else {t.kind = noSym; break;}
case 35:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 35;}
		else {t.kind = _Real; break;}
case 36:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 35;}
		else {t.kind = noSym; break;}
case 37:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 37;}
		else {t.kind = _Real; break;}
case 38:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 37;}
		else {t.kind = noSym; break;}
case 39:
		{t.kind = 301; break;}
case 40:
		{t.kind = 303; break;}
case 41:
		{t.kind = 304; break;}
case 42:
		{t.kind = 305; break;}
case 43:
		{t.kind = 307; break;}
case 44:
		{t.kind = 308; break;}
case 45:
		{t.kind = 312; break;}
case 46:
		{t.kind = 313; break;}
case 47:
		{t.kind = 315; break;}
case 48:
		{t.kind = 317; break;}
case 49:
		{t.kind = 318; break;}
case 50:
		{t.kind = 319; break;}
case 51:
		{t.kind = 320; break;}
case 52:
		{t.kind = 321; break;}
case 53:
		{t.kind = 322; break;}
case 54:
		{t.kind = 323; break;}
case 55:
		{t.kind = 325; break;}
case 56:
		{t.kind = 326; break;}
case 57:
		{t.kind = 327; break;}
case 58:
		{t.kind = 329; break;}
// A '.' followed by a digit starts a real such as .5. ".*" becomes kind 308, and a lone '.' is
// kind 328.
case 59:
		if (ch >= '0' && ch <= '9') {val.Append(valCh); NextCh(); goto case 1;}
		else if (ch == '*') {val.Append(valCh); NextCh(); goto case 44;}
		else {t.kind = 328; break;}
// '<' looks one char ahead: "<>" is 313, "<=" is 315, otherwise 314. '>' works the same way, with
// ">=" as 317 and '>' alone as 316.
case 60:
		if (ch == '>') {val.Append(valCh); NextCh(); goto case 46;}
		else if (ch == '=') {val.Append(valCh); NextCh(); goto case 47;}
		else {t.kind = 314; break;}
case 61:
		if (ch == '=') {val.Append(valCh); NextCh(); goto case 48;}
		else {t.kind = 316; break;}
default: break;
	}
	t.val = val.ToString();
	return t;
}

protected bool Comment0() {
	int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos, bufPos = fBuffer.Pos;
	int ch0 = ch; char valCh0 = valCh; NextCh();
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
			} else {
				if (ch == -1) return false;
				NextCh();
			}
		}
	} else {
		// Looking ahead landed on a '\r', which NextCh is treated as having counted as a new line.
		// Roll back line and lineStart too, or the token after the '/' would be reported one line
		// too far down.
		if (ch == '\r') {line--; lineStart = lineStart0;}
		// Restore every piece of reader state saved on entry so the '/' is scanned again as the
		// division operator (kind 321).
		pos = pos0; fBuffer.Pos = bufPos; ch = ch0; valCh = valCh0;
	}
	return false;
}

/// <summary>
/// Recognises a '--' comment, which ends at the next '\r' or '\n'. A comment that runs on to the
/// end of the input makes the loop return false without restoring anything, so ch stays -1 and the
/// caller produces _EOF. If the second char is not '-', the saved reader state is put back so the
/// '-' scans as the minus operator.
/// </summary>
protected bool Comment1() {
	int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos, bufPos = fBuffer.Pos;
	int ch0 = ch; char valCh0 = valCh; NextCh();
	if (ch == '-') {
		NextCh();
		for(;;) {
			// A '\r' or a '\n' ends a line comment. It is consumed, and a '\n' after a '\r' is left
			// for the whitespace skip.
			if (ch == '\r' || ch == '\n') {
				level--;
				if (level == 0) { oldEols = line - line0; NextCh(); return true; }
				NextCh();
			} else {
				if (ch == -1) return false;
				NextCh();
			}
		}
	} else {
		// Same rollback as in Comment0, here for a '-' that turns out to be the minus operator
		// (kind 319).
		if (ch == '\r') {line--; lineStart = lineStart0;}
		pos = pos0; fBuffer.Pos = bufPos; ch = ch0; valCh = valCh0;
	}
	return false;
}

}

}
