/*
 * Turns query text into a stream of Token objects whose kind numbers a parser built on BaseScanner
 * consumes. InitInternal fills the inherited ignore and start tables, which map character codes to
 * "skip" flags and to first states. NextToken then skips ignored characters and comments, picks a
 * state from the first character and walks a hand-coded state machine until the token ends. Word
 * tokens go through CheckLiteral, which relabels reserved words with keyword kinds, and
 * GetKeywords exposes the same word list. Characters are tested through ch but stored through
 * valCh, and the comment readers save and restore the shared read position when a '-' or '/' turns
 * out not to open a comment.
 */
using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Firebird scanner.
	/// </summary>
	internal class FirebirdScanner : BaseScanner
	{
		/// <summary>
		/// Covers every UTF-16 code unit, so any char value fits an index into a table of this
		/// size.
		/// </summary>
		public const int charSetSize = 65536;	// source text charset size

		/// <summary>
		/// Both are 344, one more than the highest kind NextToken produces (343, for "!="); any
		/// text that no state accepts gets noSym.
		/// </summary>
		public const int maxT = 344;      public const int noSym = 344;
		public const int _EOF = 0;
		/// <summary>
		/// Kinds 1 to 8 are assigned inside NextToken as bare numbers: 1 integer, 2 number with a
		/// point or exponent, 3 ODBC escape, 4 unquoted word, 5 double-quoted identifier, 6 "0x"
		/// hex number, 7 single-quoted string, 8 x-prefixed string.
		/// </summary>
		public const int _integer = 1;
		public const int _Real = 2;
		public const int _ODBCDateTime = 3;
		public const int _NonQuotedIdentifier = 4;
		public const int _QuotedIdentifier = 5;
		public const int _HexLiteral = 6;
		public const int _ASCIIStringLiteral = 7;
		public const int _BinaryStringLiteral = 8;
		/// <summary>
		/// Keyword kinds run from 9 to 308. The _TOKEN suffix marks the words "any", "end", "from",
		/// "if" and "to", as CheckLiteral shows.
		/// </summary>
		public const int _ACTION = 9;
		public const int _ACTIVE = 10;
		public const int _ADD = 11;
		public const int _ADMIN = 12;
		public const int _AFTER = 13;
		public const int _ALL = 14;
		public const int _ALTER = 15;
		public const int _AND = 16;
		public const int _ANYTOKEN = 17;
		public const int _AS = 18;
		public const int _ASC = 19;
		public const int _ASCENDING = 20;
		public const int _AT = 21;
		public const int _AUTO = 22;
		public const int _AUTODDL = 23;
		public const int _AVG = 24;
		public const int _BASED = 25;
		public const int _BASENAME = 26;
		public const int _BASENAME2 = 27;
		public const int _BEFORE = 28;
		public const int _BEGIN = 29;
		public const int _BETWEEN = 30;
		public const int _BLOB = 31;
		public const int _BLOBEDIT = 32;
		public const int _BUFFER = 33;
		public const int _BY = 34;
		public const int _CACHE = 35;
		public const int _CASCADE = 36;
		public const int _CAST = 37;
		public const int _CHAR = 38;
		public const int _CHARACTER = 39;
		public const int _CHARACTERLENGTH = 40;
		public const int _CHARLENGTH = 41;
		public const int _CHECK = 42;
		public const int _CHECKPOINTLEN = 43;
		public const int _CHECKPOINTLENGTH = 44;
		public const int _COLLATE = 45;
		public const int _COLLATION = 46;
		public const int _COLUMN = 47;
		public const int _COMMIT = 48;
		public const int _COMMITTED = 49;
		public const int _COMPILETIME = 50;
		public const int _COMPUTED = 51;
		public const int _CLOSE = 52;
		public const int _CONDITIONAL = 53;
		public const int _CONNECT = 54;
		public const int _CONSTRAINT = 55;
		public const int _CONTAINING = 56;
		public const int _CONTINUE = 57;
		public const int _COUNT = 58;
		public const int _CREATE = 59;
		public const int _CSTRING = 60;
		public const int _CURRENT = 61;
		public const int _CURRENTDATE = 62;
		public const int _CURRENTTIME = 63;
		public const int _CURRENTTIMESTAMP = 64;
		public const int _CURSOR = 65;
		public const int _DATABASE = 66;
		public const int _DATE = 67;
		public const int _DAY = 68;
		public const int _DBKEY = 69;
		public const int _DEBUG = 70;
		public const int _DEC = 71;
		public const int _DECIMAL = 72;
		public const int _DECLARE = 73;
		public const int _DEFAULT = 74;
		public const int _DELETE = 75;
		public const int _DESC = 76;
		public const int _DESCENDING = 77;
		public const int _DESCRIBE = 78;
		public const int _DESCRIPTOR = 79;
		public const int _DISCONNECT = 80;
		public const int _DISPLAY = 81;
		public const int _DISTINCT = 82;
		public const int _DO = 83;
		public const int _DOMAIN = 84;
		public const int _DOUBLE = 85;
		public const int _DROP = 86;
		public const int _ECHO = 87;
		public const int _EDIT = 88;
		public const int _ELSE = 89;
		public const int _ENDTOKEN = 90;
		public const int _ENTRYPOINT = 91;
		public const int _ESCAPE = 92;
		public const int _EVENT = 93;
		public const int _EXCEPTION = 94;
		public const int _EXECUTE = 95;
		public const int _EXISTS = 96;
		public const int _EXIT = 97;
		public const int _EXTERN = 98;
		public const int _EXTERNAL = 99;
		public const int _EXTRACT = 100;
		public const int _FETCH = 101;
		public const int _FILE = 102;
		public const int _FILTER = 103;
		public const int _FLOAT = 104;
		public const int _FOR = 105;
		public const int _FOREIGN = 106;
		public const int _FOUND = 107;
		public const int _FREEIT = 108;
		public const int _FROMTOKEN = 109;
		public const int _FULL = 110;
		public const int _FUNCTION = 111;
		public const int _GDSCODE = 112;
		public const int _GENERATOR = 113;
		public const int _GENID = 114;
		public const int _GLOBAL = 115;
		public const int _GOTO = 116;
		public const int _GRANT = 117;
		public const int _GROUP = 118;
		public const int _GROUPCOMMITWAIT = 119;
		public const int _GROUPCOMMITWAITTIME = 120;
		public const int _HAVING = 121;
		public const int _HELP = 122;
		public const int _HOUR = 123;
		public const int _IFTOKEN = 124;
		public const int _IMMEDIATE = 125;
		public const int _IN = 126;
		public const int _INACTIVE = 127;
		public const int _INDEX = 128;
		public const int _INDICATOR = 129;
		public const int _INIT = 130;
		public const int _INNER = 131;
		public const int _INPUT = 132;
		public const int _INPUTTYPE = 133;
		public const int _INSERT = 134;
		public const int _INT = 135;
		public const int _INTEGER = 136;
		public const int _INTO = 137;
		public const int _IS = 138;
		public const int _ISOLATION = 139;
		public const int _ISQL = 140;
		public const int _JOIN = 141;
		public const int _KEY = 142;
		public const int _LCMESSAGES = 143;
		public const int _LCTYPE = 144;
		public const int _LEFT = 145;
		public const int _LENGTH = 146;
		public const int _LEV = 147;
		public const int _LEVEL = 148;
		public const int _LIKE = 149;
		public const int _LOGFILE = 150;
		public const int _LOGBUFFERSIZE = 151;
		public const int _LOGBUFSIZE = 152;
		public const int _LONG = 153;
		public const int _MANUAL = 154;
		public const int _MAX = 155;
		public const int _MAXIMUM = 156;
		public const int _MAXIMUMSEGMENT = 157;
		public const int _MAXSEGMENT = 158;
		public const int _MERGE = 159;
		public const int _MESSAGE = 160;
		public const int _MIN = 161;
		public const int _MINIMUM = 162;
		public const int _MINUTE = 163;
		public const int _MODULENAME = 164;
		public const int _MONTH = 165;
		public const int _NAMES = 166;
		public const int _NATIONAL = 167;
		public const int _NATURAL = 168;
		public const int _NCHAR = 169;
		public const int _NO = 170;
		public const int _NOAUTO = 171;
		public const int _NOT = 172;
		public const int _NULL = 173;
		public const int _NUMERIC = 174;
		public const int _NUMLOGBUFS = 175;
		public const int _NUMLOGBUFFERS = 176;
		public const int _OCTETLENGTH = 177;
		public const int _OF = 178;
		public const int _ON = 179;
		public const int _ONLY = 180;
		public const int _OPEN = 181;
		public const int _OPTION = 182;
		public const int _OR = 183;
		public const int _ORDER = 184;
		public const int _OUTER = 185;
		public const int _OUTPUT = 186;
		public const int _OUTPUTTYPE = 187;
		public const int _OVERFLOW = 188;
		public const int _PAGE = 189;
		public const int _PAGELENGTH = 190;
		public const int _PAGES = 191;
		public const int _PAGESIZE = 192;
		public const int _PARAMETER = 193;
		public const int _PASSWORD = 194;
		public const int _PLAN = 195;
		public const int _POSITION = 196;
		public const int _POSTEVENT = 197;
		public const int _PRECISION = 198;
		public const int _PREPARE = 199;
		public const int _PROCEDURE = 200;
		public const int _PROTECTED = 201;
		public const int _PRIMARY = 202;
		public const int _PRIVILEGES = 203;
		public const int _PUBLIC = 204;
		public const int _QUIT = 205;
		public const int _RAWPARTITIONS = 206;
		public const int _RDBDBKEY = 207;
		public const int _READ = 208;
		public const int _REAL = 209;
		public const int _RECORDVERSION = 210;
		public const int _REFERENCES = 211;
		public const int _RELEASE = 212;
		public const int _RESERV = 213;
		public const int _RESERVING = 214;
		public const int _RESTRICT = 215;
		public const int _RETAIN = 216;
		public const int _RETURN = 217;
		public const int _RETURNINGVALUES = 218;
		public const int _RETURNS = 219;
		public const int _REVOKE = 220;
		public const int _RIGHT = 221;
		public const int _ROLE = 222;
		public const int _ROLLBACK = 223;
		public const int _RUNTIME = 224;
		public const int _SCHEMA = 225;
		public const int _SECOND = 226;
		public const int _SEGMENT = 227;
		public const int _SELECT = 228;
		public const int _SET = 229;
		public const int _SHADOW = 230;
		public const int _SHARED = 231;
		public const int _SHELL = 232;
		public const int _SHOW = 233;
		public const int _SINGULAR = 234;
		public const int _SIZE = 235;
		public const int _SMALLINT = 236;
		public const int _SNAPSHOT = 237;
		public const int _SOME = 238;
		public const int _SORT = 239;
		public const int _SQLCODE = 240;
		public const int _SQLERROR = 241;
		public const int _SQLWARNING = 242;
		public const int _STABILITY = 243;
		public const int _STARTING = 244;
		public const int _STARTS = 245;
		public const int _STATEMENT = 246;
		public const int _STATIC = 247;
		public const int _STATISTICS = 248;
		public const int _SUBTYPE = 249;
		public const int _SUM = 250;
		public const int _SUSPEND = 251;
		public const int _TABLE = 252;
		public const int _TERMINATOR = 253;
		public const int _THEN = 254;
		public const int _TIME = 255;
		public const int _TIMESTAMP = 256;
		public const int _TOTOKEN = 257;
		public const int _TRANSACTION = 258;
		public const int _TRANSLATE = 259;
		public const int _TRANSLATION = 260;
		public const int _TRIGGER = 261;
		public const int _TRIM = 262;
		public const int _TYPE = 263;
		public const int _UNCOMMITTED = 264;
		public const int _UNION = 265;
		public const int _UNIQUE = 266;
		public const int _UPDATE = 267;
		public const int _UPPER = 268;
		public const int _USER = 269;
		public const int _USING = 270;
		public const int _VALUE = 271;
		public const int _VALUES = 272;
		public const int _VARCHAR = 273;
		public const int _VARIABLE = 274;
		public const int _VARYING = 275;
		public const int _VERSION = 276;
		public const int _VIEW = 277;
		public const int _WAIT = 278;
		public const int _WEEKDAY = 279;
		public const int _WHEN = 280;
		public const int _WHENEVER = 281;
		public const int _WHERE = 282;
		public const int _WHILE = 283;
		public const int _WITH = 284;
		public const int _WORK = 285;
		public const int _WRITE = 286;
		public const int _YEAR = 287;
		public const int _YEARDAY = 288;
		public const int _BIGINT = 289;
		public const int _BITLENGTH = 290;
		public const int _BOTH = 291;
		public const int _CASE = 292;
		public const int _CROSS = 293;
		public const int _CURRENTCONNECTION = 294;
		public const int _CURRENTROLE = 295;
		public const int _CURRENTTRANSACTION = 296;
		public const int _CURRENTUSER = 297;
		public const int _INSENSITIVE = 298;
		public const int _LEADING = 299;
		public const int _LOWER = 300;
		public const int _RECREATE = 301;
		public const int _RECURSIVE = 302;
		public const int _ROWCOUNT = 303;
		public const int _ROWS = 304;
		public const int _SAVEPOINT = 305;
		public const int _SENSITIVE = 306;
		public const int _START = 307;
		/// <summary>
		/// Kinds 309 to 343 have no named constant; NextToken and CheckLiteral write them as
		/// numbers for punctuation, operators and later keywords such as "nulls" (313) and
		/// "substring" (334).
		/// </summary>
		public const int _TRAILING = 308;

		/// <summary>
		/// Lower-case reserved words handed out by GetKeywords. Up to "trailing" they follow the
		/// order of the constants _ACTION to _TRAILING. The words after it are the CheckLiteral
		/// cases whose kinds are bare numbers between 313 and 334.
		/// </summary>
		private static string [] keywords =
				{"action", "active", "add", "admin", "after", "all", "alter", "and", "any", "as", "asc",
				"ascending", "at", "auto", "autoddl", "avg", "based", "basename", "base_name", "before",
				"begin", "between", "blob", "blobedit", "buffer", "by", "cache", "cascade", "cast",
				"char", "character", "character_length", "char_length", "check", "check_point_len",
				"check_point_length", "collate", "collation", "column", "commit", "committed", "compiletime",
				"computed", "close", "conditional", "connect", "constraint", "containing", "continue",
				"count", "create", "cstring", "current", "current_date", "current_time", "current_timestamp",
				"cursor", "database", "date", "day", "db_key", "debug", "dec", "decimal", "declare", "default",
				"delete", "desc", "descending", "describe", "descriptor", "disconnect", "display", "distinct",
				"do", "domain", "double", "drop", "echo", "edit", "else", "end", "entry_point", "escape",
				"event", "exception", "execute", "exists", "exit", "extern", "external", "extract",
				"fetch", "file", "filter", "float", "for", "foreign", "found", "free_it", "from",
				"full", "function", "gdscode", "generator", "gen_id", "global", "goto", "grant",
				"group", "group_commit_wait", "group_commit_wait_time", "having", "help", "hour",
				"if", "immediate", "in", "inactive", "index", "indicator", "init", "inner", "input",
				"input_type", "insert", "int", "integer", "into", "is", "isolation", "isql", "join",
				"key", "lc_messages", "lc_type", "left", "length", "lev", "level", "like", "logfile",
				"log_buffer_size", "log_buf_size", "long", "manual", "max", "maximum", "maximum_segment",
				"max_segment", "merge", "message", "min", "minimum", "minute", "module_name", "month",
				"names", "national", "natural", "nchar", "no", "noauto", "not", "null", "numeric",
				"num_log_bufs", "num_log_buffers", "octet_length", "of", "on", "only", "open",
				"option", "or", "order", "outer", "output", "output_type", "overflow", "page",
				"pagelength", "pages", "page_size", "parameter", "password", "plan", "position",
				"post_event", "precision", "prepare", "procedure", "protected", "primary", "privileges",
				"public", "quit", "raw_partitions", "rdb$db_key", "read", "real", "record_version",
				"references", "release", "reserv", "reserving", "restrict", "retain", "return",
				"returning_values", "returns", "revoke", "right", "role", "rollback", "runtime", "schema",
				"second", "segment", "select", "set", "shadow", "shared", "shell", "show",
				"singular", "size", "smallint", "snapshot", "some", "sort", "sqlcode", "sqlerror",
				"sqlwarning", "stability", "starting", "starts", "statement", "static",
				"statistics", "sub_type", "sum", "suspend", "table", "terminator", "then", "time",
				"timestamp", "to", "transaction", "translate", "translation", "trigger", "trim", "type",
				"uncommitted", "union", "unique", "update", "upper", "user", "using", "value",
				"values", "varchar", "variable", "varying", "version", "view", "wait", "weekday",
				"when", "whenever", "where", "while", "with", "work", "write", "year", "yearday",
				"bigint", "bit_length", "both", "case", "cross", "current_connection", "current_role",
				"current_transaction", "current_user", "insensitive", "leading", "lower", "recreate",
				"recursive", "row_count", "rows", "savepoint", "sensitive", "start", "trailing", "nulls",
				"first", "last", "skip", "true", "false", "similar", "timezone_hour", "timezone_minute",
				"iif", "substring"};

		/// <summary>
		/// Fills the inherited ignore and start tables, both indexed by character code, that
		/// NextToken reads on every call, so it has to run before the first token is requested.
		/// Codes not given a start entry here fall back to DefaultState.
		/// </summary>
		public override void InitInternal()
		{
			// Codes 1 to 8 are treated as whitespace before a token.
			ignore[1] = true;
			ignore[2] = true;
			ignore[3] = true;
			ignore[4] = true;
			ignore[5] = true;
			ignore[6] = true;
			ignore[7] = true;
			ignore[8] = true;
			// Tab is code 9, which closes the gap between the entries above and the ones below.
			ignore[(int) '\t'] = true;
			// _ACTIVE to _BLOBEDIT hold the values 10 to 32, so these lines mark codes 10 to 32 as
			// ignored. Together with the lines above, every code from 1 to 32, including line feed
			// (10), carriage return (13) and space (32), is skipped when AllowSpaces is set.
			ignore[_ACTIVE] = true;
			ignore[_ADD] = true;
			ignore[_ADMIN] = true;
			ignore[_AFTER] = true;
			ignore[_ALL] = true;
			ignore[_ALTER] = true;
			ignore[_AND] = true;
			ignore[_ANYTOKEN] = true;
			ignore[_AS] = true;
			ignore[_ASC] = true;
			ignore[_ASCENDING] = true;
			ignore[_AT] = true;
			ignore[_AUTO] = true;
			ignore[_AUTODDL] = true;
			ignore[_AVG] = true;
			ignore[_BASED] = true;
			ignore[_BASENAME] = true;
			ignore[_BASENAME2] = true;
			ignore[_BEFORE] = true;
			ignore[_BEGIN] = true;
			ignore[_BETWEEN] = true;
			ignore[_BLOB] = true;
			ignore[_BLOBEDIT] = true;
			// A character with no entry maps to state 0, which NextToken turns into a
			// one-character noSym token. As values of ch, 'A' to 'Z', '_', '$' and the codes from
			// 1 to 32 have no entry, so they never begin any other token.
			start.DefaultState = 0;
			// Keys and values here reuse the token constants as plain numbers: the key is a
			// character code and the value a NextToken state. This line sends '!' (33) to state
			// 66, which reads "!<", "!>" or "!=".
			start[_BUFFER] = _DATABASE;
			// '"' (34) opens a quoted identifier in state 19.
			start[_BY] = _ASC;
			// The single quote (39) opens a string literal in state 23.
			start[_CHARACTER] = _AUTODDL;
			// The punctuation from '(' to '/' (40 to 47) maps in turn to states 43, 44, 50, 46,
			// 42, 47, 63 and 51. For example, '(' goes to 43 and '.' goes to 63.
			start[_CHARACTERLENGTH] = _CHECKPOINTLEN;
			start[_CHARLENGTH] = _CHECKPOINTLENGTH;
			start[_CHECK] = _COMPILETIME;
			start[_CHECKPOINTLEN] = _COLLATION;
			start[_CHECKPOINTLENGTH] = _CHECK;
			start[_COLLATE] = _COLUMN;
			start[_COLLATION] = _CURRENTTIME;
			start[_COLUMN] = _COMPUTED;
			// '0' (48) goes to state 30, the only start from which a "0x" hex number can be read.
			start[_COMMIT] = _BETWEEN;
			// The digits '1' to '9' (49 to 57) all go to state 29, which reads a decimal integer.
			start[_COMMITTED] = _BEGIN;
			start[_COMPILETIME] = _BEGIN;
			start[_COMPUTED] = _BEGIN;
			start[_CLOSE] = _BEGIN;
			start[_CONDITIONAL] = _BEGIN;
			start[_CONNECT] = _BEGIN;
			start[_CONSTRAINT] = _BEGIN;
			start[_CONTAINING] = _BEGIN;
			start[_CONTINUE] = _BEGIN;
			// ':' (58) goes to state 54, and ';' (59) on the next line goes to 41.
			start[_COUNT] = _CONNECT;
			start[_CREATE] = _CHARLENGTH;
			// '<' (60) goes to state 64, which can extend the token to "<=" or "<>".
			start[_CSTRING] = _CURRENTTIMESTAMP;
			// '=' (61) goes to 45. On the following lines, '>' (62) goes to state 65 for ">" or
			// ">=", '?' (63) goes to 53 and '@' (64) goes to 55.
			start[_CURRENT] = _COLLATE;
			start[_CURRENTDATE] = _CURSOR;
			start[_CURRENTTIME] = _CONDITIONAL;
			start[_CURRENTTIMESTAMP] = _CONSTRAINT;
			// The lower-case letters 'a' (97) to 'z' (122) all go to word state 18, except 'x',
			// which is mapped separately below.
			start[_EXIT] = _AS;
			start[_EXTERN] = _AS;
			start[_EXTERNAL] = _AS;
			start[_EXTRACT] = _AS;
			start[_FETCH] = _AS;
			start[_FILE] = _AS;
			start[_FILTER] = _AS;
			start[_FLOAT] = _AS;
			start[_FOR] = _AS;
			start[_FOREIGN] = _AS;
			start[_FOUND] = _AS;
			start[_FREEIT] = _AS;
			start[_FROMTOKEN] = _AS;
			start[_FULL] = _AS;
			start[_FUNCTION] = _AS;
			start[_GDSCODE] = _AS;
			start[_GENERATOR] = _AS;
			start[_GENID] = _AS;
			start[_GLOBAL] = _AS;
			start[_GOTO] = _AS;
			start[_GRANT] = _AS;
			start[_GROUP] = _AS;
			start[_GROUPCOMMITWAIT] = _AS;
			// 'x' (120) goes to state 31, so that x followed by a quoted string can become a
			// binary string literal.
			start[_GROUPCOMMITWAITTIME] = _BLOB;
			start[_HAVING] = _AS;
			start[_HELP] = _AS;
			// '{' (123) begins an ODBC escape in state 8.
			start[_HOUR] = 8;
			// '|' (124) goes to state 48, which accepts only "||".
			start[_IFTOKEN] = _COMMIT;
			// '~' (126) goes to state 52, a one-character token.
			start[_IN] = _CLOSE;
		}

		/// <summary>
		/// Relabels a word token whose text, lower-cased, is a reserved word, so the match ignores
		/// case. For example, "Select" becomes "select" and gets kind 228. Text that matches
		/// nothing keeps the kind the caller set, which is 4 on every call in NextToken.
		/// </summary>
		public override void CheckLiteral(Token t)
		{
			// NextToken sets t.val just before each call, so there is always text to lower-case.
			switch ((t.val).ToLowerInvariant()) {
			case "action":
				t.kind = _ACTION;
				break;
			case "active":
				t.kind = _ACTIVE;
				break;
			case "add":
				t.kind = _ADD;
				break;
			case "admin":
				t.kind = _ADMIN;
				break;
			case "after":
				t.kind = _AFTER;
				break;
			case "all":
				t.kind = _ALL;
				break;
			case "alter":
				t.kind = _ALTER;
				break;
			case "and":
				t.kind = _AND;
				break;
			case "any":
				t.kind = _ANYTOKEN;
				break;
			case "as":
				t.kind = _AS;
				break;
			case "asc":
				t.kind = _ASC;
				break;
			case "ascending":
				t.kind = _ASCENDING;
				break;
			case "at":
				t.kind = _AT;
				break;
			case "auto":
				t.kind = _AUTO;
				break;
			case "autoddl":
				t.kind = _AUTODDL;
				break;
			case "avg":
				t.kind = _AVG;
				break;
			case "based":
				t.kind = _BASED;
				break;
			case "basename":
				t.kind = _BASENAME;
				break;
			case "base_name":
				t.kind = _BASENAME2;
				break;
			case "before":
				t.kind = _BEFORE;
				break;
			case "begin":
				t.kind = _BEGIN;
				break;
			case "between":
				t.kind = _BETWEEN;
				break;
			case "blob":
				t.kind = _BLOB;
				break;
			case "blobedit":
				t.kind = _BLOBEDIT;
				break;
			case "buffer":
				t.kind = _BUFFER;
				break;
			case "by":
				t.kind = _BY;
				break;
			case "cache":
				t.kind = _CACHE;
				break;
			case "cascade":
				t.kind = _CASCADE;
				break;
			case "cast":
				t.kind = _CAST;
				break;
			case "char":
				t.kind = _CHAR;
				break;
			case "character":
				t.kind = _CHARACTER;
				break;
			case "character_length":
				t.kind = _CHARACTERLENGTH;
				break;
			case "char_length":
				t.kind = _CHARLENGTH;
				break;
			case "check":
				t.kind = _CHECK;
				break;
			case "check_point_len":
				t.kind = _CHECKPOINTLEN;
				break;
			case "check_point_length":
				t.kind = _CHECKPOINTLENGTH;
				break;
			case "collate":
				t.kind = _COLLATE;
				break;
			case "collation":
				t.kind = _COLLATION;
				break;
			case "column":
				t.kind = _COLUMN;
				break;
			case "commit":
				t.kind = _COMMIT;
				break;
			case "committed":
				t.kind = _COMMITTED;
				break;
			case "compiletime":
				t.kind = _COMPILETIME;
				break;
			case "computed":
				t.kind = _COMPUTED;
				break;
			case "close":
				t.kind = _CLOSE;
				break;
			case "conditional":
				t.kind = _CONDITIONAL;
				break;
			case "connect":
				t.kind = _CONNECT;
				break;
			case "constraint":
				t.kind = _CONSTRAINT;
				break;
			case "containing":
				t.kind = _CONTAINING;
				break;
			case "continue":
				t.kind = _CONTINUE;
				break;
			case "count":
				t.kind = _COUNT;
				break;
			case "create":
				t.kind = _CREATE;
				break;
			case "cstring":
				t.kind = _CSTRING;
				break;
			case "current":
				t.kind = _CURRENT;
				break;
			case "current_date":
				t.kind = _CURRENTDATE;
				break;
			case "current_time":
				t.kind = _CURRENTTIME;
				break;
			case "current_timestamp":
				t.kind = _CURRENTTIMESTAMP;
				break;
			case "cursor":
				t.kind = _CURSOR;
				break;
			case "database":
				t.kind = _DATABASE;
				break;
			case "date":
				t.kind = _DATE;
				break;
			case "day":
				t.kind = _DAY;
				break;
			case "db_key":
				t.kind = _DBKEY;
				break;
			case "debug":
				t.kind = _DEBUG;
				break;
			case "dec":
				t.kind = _DEC;
				break;
			case "decimal":
				t.kind = _DECIMAL;
				break;
			case "declare":
				t.kind = _DECLARE;
				break;
			case "default":
				t.kind = _DEFAULT;
				break;
			case "delete":
				t.kind = _DELETE;
				break;
			case "desc":
				t.kind = _DESC;
				break;
			case "descending":
				t.kind = _DESCENDING;
				break;
			case "describe":
				t.kind = _DESCRIBE;
				break;
			case "descriptor":
				t.kind = _DESCRIPTOR;
				break;
			case "disconnect":
				t.kind = _DISCONNECT;
				break;
			case "display":
				t.kind = _DISPLAY;
				break;
			case "distinct":
				t.kind = _DISTINCT;
				break;
			case "do":
				t.kind = _DO;
				break;
			case "domain":
				t.kind = _DOMAIN;
				break;
			case "double":
				t.kind = _DOUBLE;
				break;
			case "drop":
				t.kind = _DROP;
				break;
			case "echo":
				t.kind = _ECHO;
				break;
			case "edit":
				t.kind = _EDIT;
				break;
			case "else":
				t.kind = _ELSE;
				break;
			case "end":
				t.kind = _ENDTOKEN;
				break;
			case "entry_point":
				t.kind = _ENTRYPOINT;
				break;
			case "escape":
				t.kind = _ESCAPE;
				break;
			case "event":
				t.kind = _EVENT;
				break;
			case "exception":
				t.kind = _EXCEPTION;
				break;
			case "execute":
				t.kind = _EXECUTE;
				break;
			case "exists":
				t.kind = _EXISTS;
				break;
			case "exit":
				t.kind = _EXIT;
				break;
			case "extern":
				t.kind = _EXTERN;
				break;
			case "external":
				t.kind = _EXTERNAL;
				break;
			case "extract":
				t.kind = _EXTRACT;
				break;
			case "fetch":
				t.kind = _FETCH;
				break;
			case "file":
				t.kind = _FILE;
				break;
			case "filter":
				t.kind = _FILTER;
				break;
			case "float":
				t.kind = _FLOAT;
				break;
			case "for":
				t.kind = _FOR;
				break;
			case "foreign":
				t.kind = _FOREIGN;
				break;
			case "found":
				t.kind = _FOUND;
				break;
			case "free_it":
				t.kind = _FREEIT;
				break;
			case "from":
				t.kind = _FROMTOKEN;
				break;
			case "full":
				t.kind = _FULL;
				break;
			case "function":
				t.kind = _FUNCTION;
				break;
			case "gdscode":
				t.kind = _GDSCODE;
				break;
			case "generator":
				t.kind = _GENERATOR;
				break;
			case "gen_id":
				t.kind = _GENID;
				break;
			case "global":
				t.kind = _GLOBAL;
				break;
			case "goto":
				t.kind = _GOTO;
				break;
			case "grant":
				t.kind = _GRANT;
				break;
			case "group":
				t.kind = _GROUP;
				break;
			case "group_commit_wait":
				t.kind = _GROUPCOMMITWAIT;
				break;
			case "group_commit_wait_time":
				t.kind = _GROUPCOMMITWAITTIME;
				break;
			case "having":
				t.kind = _HAVING;
				break;
			case "help":
				t.kind = _HELP;
				break;
			case "hour":
				t.kind = _HOUR;
				break;
			case "if":
				t.kind = _IFTOKEN;
				break;
			case "immediate":
				t.kind = _IMMEDIATE;
				break;
			case "in":
				t.kind = _IN;
				break;
			case "inactive":
				t.kind = _INACTIVE;
				break;
			case "index":
				t.kind = _INDEX;
				break;
			case "indicator":
				t.kind = _INDICATOR;
				break;
			case "init":
				t.kind = _INIT;
				break;
			case "inner":
				t.kind = _INNER;
				break;
			case "input":
				t.kind = _INPUT;
				break;
			case "input_type":
				t.kind = _INPUTTYPE;
				break;
			case "insert":
				t.kind = _INSERT;
				break;
			case "int":
				t.kind = _INT;
				break;
			case "integer":
				t.kind = _INTEGER;
				break;
			case "into":
				t.kind = _INTO;
				break;
			case "is":
				t.kind = _IS;
				break;
			case "isolation":
				t.kind = _ISOLATION;
				break;
			case "isql":
				t.kind = _ISQL;
				break;
			case "join":
				t.kind = _JOIN;
				break;
			case "key":
				t.kind = _KEY;
				break;
			case "lc_messages":
				t.kind = _LCMESSAGES;
				break;
			case "lc_type":
				t.kind = _LCTYPE;
				break;
			case "left":
				t.kind = _LEFT;
				break;
			case "length":
				t.kind = _LENGTH;
				break;
			case "lev":
				t.kind = _LEV;
				break;
			case "level":
				t.kind = _LEVEL;
				break;
			case "like":
				t.kind = _LIKE;
				break;
			case "logfile":
				t.kind = _LOGFILE;
				break;
			case "log_buffer_size":
				t.kind = _LOGBUFFERSIZE;
				break;
			case "log_buf_size":
				t.kind = _LOGBUFSIZE;
				break;
			case "long":
				t.kind = _LONG;
				break;
			case "manual":
				t.kind = _MANUAL;
				break;
			case "max":
				t.kind = _MAX;
				break;
			case "maximum":
				t.kind = _MAXIMUM;
				break;
			case "maximum_segment":
				t.kind = _MAXIMUMSEGMENT;
				break;
			case "max_segment":
				t.kind = _MAXSEGMENT;
				break;
			case "merge":
				t.kind = _MERGE;
				break;
			case "message":
				t.kind = _MESSAGE;
				break;
			case "min":
				t.kind = _MIN;
				break;
			case "minimum":
				t.kind = _MINIMUM;
				break;
			case "minute":
				t.kind = _MINUTE;
				break;
			case "module_name":
				t.kind = _MODULENAME;
				break;
			case "month":
				t.kind = _MONTH;
				break;
			case "names":
				t.kind = _NAMES;
				break;
			case "national":
				t.kind = _NATIONAL;
				break;
			case "natural":
				t.kind = _NATURAL;
				break;
			case "nchar":
				t.kind = _NCHAR;
				break;
			case "no":
				t.kind = _NO;
				break;
			case "noauto":
				t.kind = _NOAUTO;
				break;
			case "not":
				t.kind = _NOT;
				break;
			case "null":
				t.kind = _NULL;
				break;
			case "numeric":
				t.kind = _NUMERIC;
				break;
			case "num_log_bufs":
				t.kind = _NUMLOGBUFS;
				break;
			case "num_log_buffers":
				t.kind = _NUMLOGBUFFERS;
				break;
			case "octet_length":
				t.kind = _OCTETLENGTH;
				break;
			case "of":
				t.kind = _OF;
				break;
			case "on":
				t.kind = _ON;
				break;
			case "only":
				t.kind = _ONLY;
				break;
			case "open":
				t.kind = _OPEN;
				break;
			case "option":
				t.kind = _OPTION;
				break;
			case "or":
				t.kind = _OR;
				break;
			case "order":
				t.kind = _ORDER;
				break;
			case "outer":
				t.kind = _OUTER;
				break;
			case "output":
				t.kind = _OUTPUT;
				break;
			case "output_type":
				t.kind = _OUTPUTTYPE;
				break;
			case "overflow":
				t.kind = _OVERFLOW;
				break;
			case "page":
				t.kind = _PAGE;
				break;
			case "pagelength":
				t.kind = _PAGELENGTH;
				break;
			case "pages":
				t.kind = _PAGES;
				break;
			case "page_size":
				t.kind = _PAGESIZE;
				break;
			case "parameter":
				t.kind = _PARAMETER;
				break;
			case "password":
				t.kind = _PASSWORD;
				break;
			case "plan":
				t.kind = _PLAN;
				break;
			case "position":
				t.kind = _POSITION;
				break;
			case "post_event":
				t.kind = _POSTEVENT;
				break;
			case "precision":
				t.kind = _PRECISION;
				break;
			case "prepare":
				t.kind = _PREPARE;
				break;
			case "procedure":
				t.kind = _PROCEDURE;
				break;
			case "protected":
				t.kind = _PROTECTED;
				break;
			case "primary":
				t.kind = _PRIMARY;
				break;
			case "privileges":
				t.kind = _PRIVILEGES;
				break;
			case "public":
				t.kind = _PUBLIC;
				break;
			case "quit":
				t.kind = _QUIT;
				break;
			case "raw_partitions":
				t.kind = _RAWPARTITIONS;
				break;
			case "rdb$db_key":
				t.kind = _RDBDBKEY;
				break;
			case "read":
				t.kind = _READ;
				break;
			case "real":
				t.kind = _REAL;
				break;
			case "record_version":
				t.kind = _RECORDVERSION;
				break;
			case "references":
				t.kind = _REFERENCES;
				break;
			case "release":
				t.kind = _RELEASE;
				break;
			case "reserv":
				t.kind = _RESERV;
				break;
			case "reserving":
				t.kind = _RESERVING;
				break;
			case "restrict":
				t.kind = _RESTRICT;
				break;
			case "retain":
				t.kind = _RETAIN;
				break;
			case "return":
				t.kind = _RETURN;
				break;
			case "returning_values":
				t.kind = _RETURNINGVALUES;
				break;
			case "returns":
				t.kind = _RETURNS;
				break;
			case "revoke":
				t.kind = _REVOKE;
				break;
			case "right":
				t.kind = _RIGHT;
				break;
			case "role":
				t.kind = _ROLE;
				break;
			case "rollback":
				t.kind = _ROLLBACK;
				break;
			case "runtime":
				t.kind = _RUNTIME;
				break;
			case "schema":
				t.kind = _SCHEMA;
				break;
			case "second":
				t.kind = _SECOND;
				break;
			case "segment":
				t.kind = _SEGMENT;
				break;
			case "select":
				t.kind = _SELECT;
				break;
			case "set":
				t.kind = _SET;
				break;
			case "shadow":
				t.kind = _SHADOW;
				break;
			case "shared":
				t.kind = _SHARED;
				break;
			case "shell":
				t.kind = _SHELL;
				break;
			case "show":
				t.kind = _SHOW;
				break;
			case "singular":
				t.kind = _SINGULAR;
				break;
			case "size":
				t.kind = _SIZE;
				break;
			case "smallint":
				t.kind = _SMALLINT;
				break;
			case "snapshot":
				t.kind = _SNAPSHOT;
				break;
			case "some":
				t.kind = _SOME;
				break;
			case "sort":
				t.kind = _SORT;
				break;
			case "sqlcode":
				t.kind = _SQLCODE;
				break;
			case "sqlerror":
				t.kind = _SQLERROR;
				break;
			case "sqlwarning":
				t.kind = _SQLWARNING;
				break;
			case "stability":
				t.kind = _STABILITY;
				break;
			case "starting":
				t.kind = _STARTING;
				break;
			case "starts":
				t.kind = _STARTS;
				break;
			case "statement":
				t.kind = _STATEMENT;
				break;
			case "static":
				t.kind = _STATIC;
				break;
			case "statistics":
				t.kind = _STATISTICS;
				break;
			case "sub_type":
				t.kind = _SUBTYPE;
				break;
			case "sum":
				t.kind = _SUM;
				break;
			case "suspend":
				t.kind = _SUSPEND;
				break;
			case "table":
				t.kind = _TABLE;
				break;
			case "terminator":
				t.kind = _TERMINATOR;
				break;
			case "then":
				t.kind = _THEN;
				break;
			case "time":
				t.kind = _TIME;
				break;
			case "timestamp":
				t.kind = _TIMESTAMP;
				break;
			case "to":
				t.kind = _TOTOKEN;
				break;
			case "transaction":
				t.kind = _TRANSACTION;
				break;
			case "translate":
				t.kind = _TRANSLATE;
				break;
			case "translation":
				t.kind = _TRANSLATION;
				break;
			case "trigger":
				t.kind = _TRIGGER;
				break;
			case "trim":
				t.kind = _TRIM;
				break;
			case "type":
				t.kind = _TYPE;
				break;
			case "uncommitted":
				t.kind = _UNCOMMITTED;
				break;
			case "union":
				t.kind = _UNION;
				break;
			case "unique":
				t.kind = _UNIQUE;
				break;
			case "update":
				t.kind = _UPDATE;
				break;
			case "upper":
				t.kind = _UPPER;
				break;
			case "user":
				t.kind = _USER;
				break;
			case "using":
				t.kind = _USING;
				break;
			case "value":
				t.kind = _VALUE;
				break;
			case "values":
				t.kind = _VALUES;
				break;
			case "varchar":
				t.kind = _VARCHAR;
				break;
			case "variable":
				t.kind = _VARIABLE;
				break;
			case "varying":
				t.kind = _VARYING;
				break;
			case "version":
				t.kind = _VERSION;
				break;
			case "view":
				t.kind = _VIEW;
				break;
			case "wait":
				t.kind = _WAIT;
				break;
			case "weekday":
				t.kind = _WEEKDAY;
				break;
			case "when":
				t.kind = _WHEN;
				break;
			case "whenever":
				t.kind = _WHENEVER;
				break;
			case "where":
				t.kind = _WHERE;
				break;
			case "while":
				t.kind = _WHILE;
				break;
			case "with":
				t.kind = _WITH;
				break;
			case "work":
				t.kind = _WORK;
				break;
			case "write":
				t.kind = _WRITE;
				break;
			case "year":
				t.kind = _YEAR;
				break;
			case "yearday":
				t.kind = _YEARDAY;
				break;
			case "bigint":
				t.kind = _BIGINT;
				break;
			case "bit_length":
				t.kind = _BITLENGTH;
				break;
			case "both":
				t.kind = _BOTH;
				break;
			case "case":
				t.kind = _CASE;
				break;
			case "cross":
				t.kind = _CROSS;
				break;
			case "current_connection":
				t.kind = _CURRENTCONNECTION;
				break;
			case "current_role":
				t.kind = _CURRENTROLE;
				break;
			case "current_transaction":
				t.kind = _CURRENTTRANSACTION;
				break;
			case "current_user":
				t.kind = _CURRENTUSER;
				break;
			case "insensitive":
				t.kind = _INSENSITIVE;
				break;
			case "leading":
				t.kind = _LEADING;
				break;
			case "lower":
				t.kind = _LOWER;
				break;
			case "recreate":
				t.kind = _RECREATE;
				break;
			case "recursive":
				t.kind = _RECURSIVE;
				break;
			case "row_count":
				t.kind = _ROWCOUNT;
				break;
			case "rows":
				t.kind = _ROWS;
				break;
			case "savepoint":
				t.kind = _SAVEPOINT;
				break;
			case "sensitive":
				t.kind = _SENSITIVE;
				break;
			case "start":
				t.kind = _START;
				break;
			case "trailing":
				t.kind = _TRAILING;
				break;
			// These keywords have no named constant. Their numbers leave gaps (309 to 312, 317,
			// 321 to 329, 333) that NextToken uses for punctuation and operators.
			case "nulls":
				t.kind = 313;
				break;
			case "first":
				t.kind = 314;
				break;
			case "last":
				t.kind = 315;
				break;
			case "skip":
				t.kind = 316;
				break;
			case "true":
				t.kind = 318;
				break;
			case "false":
				t.kind = 319;
				break;
			case "similar":
				t.kind = 320;
				break;
			case "timezone_hour":
				t.kind = 330;
				break;
			case "timezone_minute":
				t.kind = 331;
				break;
			case "iif":
				t.kind = 332;
				break;
			case "substring":
				t.kind = 334;
				break;
			// Unmatched text keeps its identifier kind.
			default:
				break;
			}
		}

		/// <summary>
		/// Returns the static array itself, not a copy, so every scanner instance and every caller
		/// shares the same list.
		/// </summary>
		public override string[] GetKeywords()
		{
			return keywords;
		}

		/// <summary>
		/// Reads one token starting at the current character and leaves ch on the first character
		/// after it, where the next call begins. Whitespace and comments are skipped first, then
		/// the start position is recorded and start[ch] picks a state. Each state appends valCh,
		/// advances with NextCh, and then either jumps to another case with goto or sets a kind and
		/// breaks. Word tokens return early through CheckLiteral, and all other tokens share the
		/// ending after the switch.
		/// </summary>
		public override Token NextToken()
		{
			// Skipping happens only with AllowSpaces. Without it, a whitespace character reaches
			// the start table and, having no entry, becomes a noSym token. The -1 test keeps the
			// end marker from being used as an ignore index.
			if (ch != -1 && AllowSpaces)
			{
				while (ch != -1 && ignore[ch])
					NextCh();
			}
			if (AllowComments)
			{
				// A comment reader returns true only after it has consumed a whole comment. The
				// recursive call then skips any whitespace and further comments that follow. When
				// the second character does not open a comment, the reader has already restored
				// the read position, so the '-' or '/' is scanned below as an operator.
				if (ch == '-' && Comment0() || ch == '/' && Comment1()) return NextToken();
			}

			int state;
			// A fresh buffer and token per call. Only the reader position carries over from the
			// previous token.
			StringBuilder buf = new StringBuilder();
			Token t = new Token();
			// Column is 1-based from the start of the current line: with lineStart 10 and pos 13,
			// the column is 4.
			t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line;
			// End of input selects state -1, which becomes the end-of-file token.
			if (ch == Helpers.EOF)
				state = -1;
			else
				state = (int) start[ch];

			// The first character is taken before the switch, so every state begins with it
			// already in buf and ch already on the next character.
			buf.Append(valCh);
			NextCh();

			switch (state)
			{
			case -1:
				{ t.kind = Helpers.eofSym; break; }
			// State 0 comes from the start table's default and makes the single unmatched
			// character a noSym token.
			case 0:
				{ t.kind = noSym; break; }
			// States 1 to 4 read the rest of a number that began with '.' and a digit. ".5" ends
			// here as kind 2, and ".5e+3" passes through states 2, 3 and 4 to the same kind. An
			// 'e' with no digits after it, as in ".5e", gives noSym.
			case 1:
				while (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
				}
				// Only a lower-case 'e' in ch starts an exponent, here and in every other number
				// state.
				if (ch == 'e')
				{
					buf.Append(valCh);
					NextCh();
					goto case 2;
				}
				else
					{ t.kind = 2; break; }
			// A sign after 'e' goes through state 3, which demands a digit; a digit directly after
			// 'e' goes straight to state 4.
			case 2:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 4;
				}
				else if (ch == '+' || ch == '-')
				{
					buf.Append(valCh);
					NextCh();
					goto case 3;
				}
				else
					{ t.kind = noSym; break; }
			case 3:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 4;
				}
				else
					{ t.kind = noSym; break; }
			case 4:
				while (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
				}
				{ t.kind = 2; break; }
			// States 5 to 7 read the exponent of a number with no decimal point. "1e5" runs
			// through 29, 5 and 7 and ends as kind 2, while "1e" or "1e+" ends as noSym.
			case 5:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 7;
				}
				else if (ch == '+' || ch == '-')
				{
					buf.Append(valCh);
					NextCh();
					goto case 6;
				}
				else
					{ t.kind = noSym; break; }
			case 6:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 7;
				}
				else
					{ t.kind = noSym; break; }
			case 7:
				while (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
				}
				{ t.kind = 2; break; }
			// States 8 to 17 read an ODBC escape that starts with '{'. The order is: at most one
			// whitespace character, then 'd', 't' or "ts", at most one whitespace, an optional
			// 'n', a quoted value, and '}' with at most one whitespace before it. For "{d 'abc'}"
			// the path is 8, 10, 11, 13, 14, 17, giving kind 3 with the braces kept in the text.
			case 8:
				if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')
				{
					buf.Append(valCh);
					NextCh();
					goto case 9;
				}
				else if (ch == 't')
				{
					buf.Append(valCh);
					NextCh();
					goto case 32;
				}
				else if (ch == 'd')
				{
					buf.Append(valCh);
					NextCh();
					goto case 10;
				}
				else
					{ t.kind = noSym; break; }
			// State 9 follows a single whitespace character after '{'. A second whitespace
			// character is not accepted and gives noSym.
			case 9:
				if (ch == 't')
				{
					buf.Append(valCh);
					NextCh();
					goto case 32;
				}
				else if (ch == 'd')
				{
					buf.Append(valCh);
					NextCh();
					goto case 10;
				}
				else
					{ t.kind = noSym; break; }
			// State 10 follows 'd' or "ts". Next may come one whitespace character, an 'n' prefix
			// or the opening quote.
			case 10:
				if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')
				{
					buf.Append(valCh);
					NextCh();
					goto case 11;
				}
				else if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 13;
				}
				else if (ch == 'n')
				{
					buf.Append(valCh);
					NextCh();
					goto case 12;
				}
				else
					{ t.kind = noSym; break; }
			case 11:
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 13;
				}
				else if (ch == 'n')
				{
					buf.Append(valCh);
					NextCh();
					goto case 12;
				}
				else
					{ t.kind = noSym; break; }
			// After 'n', the opening quote must follow at once, or the token is noSym.
			case 12:
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 13;
				}
				else
					{ t.kind = noSym; break; }
			// Reads the quoted value up to the next quote. Reaching end of input first gives
			// noSym, with the text read so far kept in the token.
			case 13:
				while (ch != '\'' && ch != Helpers.EOF)
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 14;
				}
				else
					{ t.kind = noSym; break; }
			// Reached after a closing quote. A second quote at once stands for a quote inside the
			// value: state 16 reads on and comes back here. '}', or one whitespace character and
			// then '}', ends the escape.
			case 14:
				if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')
				{
					buf.Append(valCh);
					NextCh();
					goto case 15;
				}
				else if (ch == '}')
				{
					buf.Append(valCh);
					NextCh();
					goto case 17;
				}
				else if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 16;
				}
				else
					{ t.kind = noSym; break; }
			case 15:
				if (ch == '}')
				{
					buf.Append(valCh);
					NextCh();
					goto case 17;
				}
				else
					{ t.kind = noSym; break; }
			case 16:
				while (ch != '\'' && ch != Helpers.EOF)
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 14;
				}
				else
					{ t.kind = noSym; break; }
			case 17:
				{ t.kind = 3; break; }
			// Collects lower-case letters, digits, '_' and '$', so "rdb$db_key" is read as one
			// word and CheckLiteral gives it kind 207. It returns immediately and sets t.val
			// itself, because the shared ending after the switch is skipped.
			case 18:
				while (ch == '$' || ch >= '0' && ch <= '9' || ch == '_' || ch >= 'a' && ch <= 'z')
				{
					buf.Append(valCh);
					NextCh();
				}
				{
					t.kind = 4;
					t.val = buf.ToString();
					CheckLiteral(t);
					return t;
				}
			// Reads to the next '"' and keeps both quotes in the text, so "a b" in double quotes
			// gives kind 5. No end quote before end of input gives noSym.
			case 19:
				while (ch != '"' && ch != Helpers.EOF)
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '"')
				{
					buf.Append(valCh);
					NextCh();
					goto case 20;
				}
				else
					{ t.kind = noSym; break; }
			case 20:
				{ t.kind = 5; break; }
			// States 21 and 22 follow "0x" and need at least one digit or a letter from 'a' to
			// 'f'. "0x1f" ends as kind 6, while "0x" followed by anything else is noSym.
			case 21:
				if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')
				{
					buf.Append(valCh);
					NextCh();
					goto case 22;
				}
				else
					{ t.kind = noSym; break; }
			case 22:
				while (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f')
				{
					buf.Append(valCh);
					NextCh();
				}
				{ t.kind = 6; break; }
			// States 23 to 25 read a single-quoted string in which two quotes in a row stand for
			// one quote. For 'it''s' the path is 23 (reads it), 24 (sees the second quote), 25
			// (reads s) and 24 again. Since no quote follows, the kind is 7, with the text kept
			// exactly as written.
			case 23:
				while (ch != '\'' && ch != Helpers.EOF)
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 24;
				}
				else
					{ t.kind = noSym; break; }
			case 24:
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 25;
				}
				else
					{ t.kind = 7; break; }
			case 25:
				while (ch != '\'' && ch != Helpers.EOF)
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 24;
				}
				else
					{ t.kind = noSym; break; }
			// States 26 to 28 work the same way for the string after a leading x and give kind 8.
			// The x and all quotes stay in the text.
			case 26:
				while (ch != '\'' && ch != Helpers.EOF)
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 27;
				}
				else
					{ t.kind = noSym; break; }
			case 27:
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 28;
				}
				else
					{ t.kind = 8; break; }
			case 28:
				while (ch != '\'' && ch != Helpers.EOF)
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 27;
				}
				else
					{ t.kind = noSym; break; }
			// State 29 reads the rest of an integer that starts with '1' to '9'. A '.' leads to
			// the fraction states and an 'e' to the exponent states; otherwise "42" ends as kind
			// 1.
			case 29:
				while (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == '.')
				{
					buf.Append(valCh);
					NextCh();
					goto case 33;
				}
				else if (ch == 'e')
				{
					buf.Append(valCh);
					NextCh();
					goto case 5;
				}
				else
					{ t.kind = 1; break; }
			// State 30 handles a leading '0'. Further digits continue as an ordinary integer, 'x'
			// switches to hex, and "0" alone is kind 1.
			case 30:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 29;
				}
				else if (ch == '.')
				{
					buf.Append(valCh);
					NextCh();
					goto case 33;
				}
				else if (ch == 'e')
				{
					buf.Append(valCh);
					NextCh();
					goto case 5;
				}
				else if (ch == 'x')
				{
					buf.Append(valCh);
					NextCh();
					goto case 21;
				}
				else
					{ t.kind = 1; break; }
			// State 31 follows a leading 'x'. A word character continues a normal word, so "xml"
			// is an identifier; a quote begins a binary string. Anything else leaves the
			// one-letter word "x" for CheckLiteral.
			case 31:
				if (ch == '$' || ch >= '0' && ch <= '9' || ch == '_' || ch >= 'a' && ch <= 'z')
				{
					buf.Append(valCh);
					NextCh();
					goto case 18;
				}
				else if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 26;
				}
				else
					{ t.kind = 4; t.val = buf.ToString(); CheckLiteral(t); return t; }
			// State 32 follows 't' in an ODBC escape. An 's' makes "ts" and moves to state 10,
			// while whitespace, 'n' or a quote continue exactly as they do after 'd'.
			case 32:
				if (ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')
				{
					buf.Append(valCh);
					NextCh();
					goto case 11;
				}
				else if (ch == 's')
				{
					buf.Append(valCh);
					NextCh();
					goto case 10;
				}
				else if (ch == '\'')
				{
					buf.Append(valCh);
					NextCh();
					goto case 13;
				}
				else if (ch == 'n')
				{
					buf.Append(valCh);
					NextCh();
					goto case 12;
				}
				else
					{ t.kind = noSym; break; }
			// States 33 to 40 follow a decimal point after digits. "12." alone is already kind 2,
			// and "12.5" adds a fraction. An 'e' after either must be followed by digits,
			// optionally signed, or the token is noSym. "12.5e-3" runs through 29, 33, 34, 36, 40
			// and 39.
			case 33:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 34;
				}
				else if (ch == 'e')
				{
					buf.Append(valCh);
					NextCh();
					goto case 35;
				}
				else
					{ t.kind = 2; break; }
			case 34:
				while (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
				}
				if (ch == 'e')
				{
					buf.Append(valCh);
					NextCh();
					goto case 36;
				}
				else
					{ t.kind = 2; break; }
			case 35:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 37;
				}
				else if (ch == '+' || ch == '-')
				{
					buf.Append(valCh);
					NextCh();
					goto case 38;
				}
				else
					{ t.kind = noSym; break; }
			case 36:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 39;
				}
				else if (ch == '+' || ch == '-')
				{
					buf.Append(valCh);
					NextCh();
					goto case 40;
				}
				else
					{ t.kind = noSym; break; }
			case 37:
				while (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
				}
				{ t.kind = 2; break; }
			case 38:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 37;
				}
				else
					{ t.kind = noSym; break; }
			case 39:
				while (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
				}
				{ t.kind = 2; break; }
			case 40:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 39;
				}
				else
					{ t.kind = noSym; break; }
			// States 41 to 62 end punctuation and operators with fixed kinds from 309 to 343. For
			// example, ';' gives 309, '(' gives 311 and '=' gives 317.
			case 41:
				{ t.kind = 309; break; }
			case 42:
				{ t.kind = 310; break; }
			case 43:
				{ t.kind = 311; break; }
			case 44:
				{ t.kind = 312; break; }
			case 45:
				{ t.kind = 317; break; }
			case 46:
				{ t.kind = 321; break; }
			case 47:
				{ t.kind = 322; break; }
			// State 48 follows '|' and accepts only a second '|', giving 323. A lone '|' is noSym.
			case 48:
				if (ch == '|')
				{
					buf.Append(valCh);
					NextCh();
					goto case 49;
				}
				else
					{ t.kind = noSym; break; }
			case 49:
				{ t.kind = 323; break; }
			case 50:
				{ t.kind = 324; break; }
			case 51:
				{ t.kind = 325; break; }
			case 52:
				{ t.kind = 326; break; }
			case 53:
				{ t.kind = 327; break; }
			case 54:
				{ t.kind = 328; break; }
			case 55:
				{ t.kind = 329; break; }
			case 56:
				{ t.kind = 333; break; }
			case 57:
				{ t.kind = 338; break; }
			case 58:
				{ t.kind = 339; break; }
			case 59:
				{ t.kind = 340; break; }
			case 60:
				{ t.kind = 341; break; }
			case 61:
				{ t.kind = 342; break; }
			case 62:
				{ t.kind = 343; break; }
			// State 63 follows '.'. A digit starts a number such as ".5", '*' forms ".*" with kind
			// 333, and a lone '.' is kind 335.
			case 63:
				if (ch >= '0' && ch <= '9')
				{
					buf.Append(valCh);
					NextCh();
					goto case 1;
				}
				else if (ch == '*')
				{
					buf.Append(valCh);
					NextCh();
					goto case 56;
				}
				else
					{ t.kind = 335; break; }
			// State 64 follows '<': "<=" gives 338, "<>" gives 342, and a lone '<' gives 336.
			case 64:
				if (ch == '=')
				{
					buf.Append(valCh);
					NextCh();
					goto case 57;
				}
				else if (ch == '>')
				{
					buf.Append(valCh);
					NextCh();
					goto case 61;
				}
				else
					{ t.kind = 336; break; }
			// State 65 follows '>': ">=" gives 339, and a lone '>' gives 337.
			case 65:
				if (ch == '=')
				{
					buf.Append(valCh);
					NextCh();
					goto case 58;
				}
				else
					{ t.kind = 337; break; }
			// State 66 follows '!' and needs a second character: "!<" gives 340, "!>" gives 341
			// and "!=" gives 343. A lone '!' is noSym.
			case 66:
				if (ch == '<')
				{
					buf.Append(valCh);
					NextCh();
					goto case 59;
				}
				else if (ch == '>')
				{
					buf.Append(valCh);
					NextCh();
					goto case 60;
				}
				else if (ch == '=')
				{
					buf.Append(valCh);
					NextCh();
					goto case 62;
				}
				else
					{ t.kind = noSym; break; }
			default:
				break;
			} // end switch
			// Every path that breaks out of the switch stores the collected text, noSym tokens
			// included, so a failed token still shows what was read.
			t.val = buf.ToString();
			return t;
		} // NextToken

		/// <summary>
		/// Tries to read a "--" comment that starts at the current '-'. It saves line, lineStart,
		/// pos, the buffer position, ch and valCh first, because it has to look one character ahead
		/// and undo that look when the second character is not '-'. The comment ends at the first
		/// carriage return or line feed, which is consumed with it. A line feed after a carriage
		/// return is left for the whitespace skip in NextToken.
		/// </summary>
		protected bool Comment0()
		{
			int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos;
			int apx0 = fBuffer.Pos;
			int ch0 = ch;
			char valch0 = valCh;
			// Steps onto the second character to see whether it is '-'.
			NextCh();
			if (ch == '-')
			{
				NextCh();
				// level starts at 1, so the first '\r' or '\n' ends the comment, and oldEols
				// records how far the line counter moved while reading it. End of input before any
				// line end returns false with ch at the end, and NextToken then produces the
				// end-of-file token.
				for(;;) {
					if (ch == '\r' || ch == '\n') { level--;
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh(); }
					else if (ch == Helpers.EOF) return false;
					else NextCh();
				}
			} else {
				// Puts every saved field back so that the '-' is scanned again as the start of the
				// next token. When the peeked character is Helpers.EOL, line is reduced by one and
				// lineStart restored as well, keeping the counters matched to the restored
				// position.
				if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
				pos = pos0; fBuffer.Pos = apx0; this.ch = ch0; valCh = valch0;
			}
			return false;
		}

		protected bool Comment1()
		{
			int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos;
			int apx0 = fBuffer.Pos;
			int ch0 = ch;
			char valch0 = valCh;
			NextCh();
			if (ch == '*')
			{
				NextCh();
				for(;;) {
					if (ch == '*') {
						NextCh();
						if (ch == '/') { level--; if (level == 0) { oldEols = line - line0; NextCh(); return true; } NextCh(); }
					} else if (ch == '/') {
						NextCh();
						if (ch == '*') { level++; NextCh(); }
					} else if (ch == Helpers.EOF) return false;
					else NextCh();
				}
			} else {
				// The same restore as in Comment0, so the '/' is scanned again and becomes the
				// one-character token with kind 325.
				if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
				pos = pos0; fBuffer.Pos = apx0; this.ch = ch0; valCh = valch0;
			}
			return false;
		}
	} // end Scanner
} // end namespace
