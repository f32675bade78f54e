/*
 * Turns SQL text into a stream of Token objects by running a hand-written state machine over the
 * characters that BaseScanner supplies through ch, valCh and NextCh. InitInternal must run before
 * the first NextToken call. It fills the ignore table of skipped characters and the start table,
 * which picks the first state for each leading character code. NextToken skips ignored characters
 * and comments (Comment0 for slash-star blocks, Comment1 for double-dash lines), then walks the
 * states, appending every accepted character to the token text. Identifier-shaped results go
 * through CheckLiteral, which turns reserved words into keyword kinds. GetKeywords hands the same
 * reserved words to callers as the static keywords array.
 */
using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	//-----------------------------------------------------------------------------------
	// SQL2003Scanner
	//-----------------------------------------------------------------------------------
	internal partial class SQL2003Scanner : BaseScanner
	{
		/// <summary>
		/// Number of distinct 16-bit char values, one slot per possible UTF-16 code unit.
		/// </summary>
		public const int charSetSize = 65536;

		/// <summary>
		/// Token kinds run from 0 up to but not including this value; kinds 299 to 331 have no
		/// named constant and are assigned as bare numbers in CheckLiteral and NextToken.
		/// </summary>
		public const int maxT = 332;
		/// <summary>
		/// Kind given to any character sequence no state accepts; it shares its value with maxT, so
		/// it sits just past the last real kind.
		/// </summary>
		public const int noSym = 332;

		/// <summary>
		/// Kinds 0 to 8 are token classes built from several characters; only the state machine in
		/// NextToken sets them, never CheckLiteral.
		/// </summary>
		public const int _EOF = 0;
		public const int _UnsignedInteger = 1;
		public const int _Real = 2;
		public const int _NonQuotedIdentifier = 3;
		public const int _QuotedIdentifier = 4;
		public const int _CharacterStringLiteral = 5;
		public const int _NationalStringLiteral = 6;
		public const int _UnicodeStringLiteral = 7;
		public const int _BinaryStringLiteral = 8;
		/// <summary>
		/// _DOT is produced by state 61 and _COMMA by state 17; each is a single character.
		/// </summary>
		public const int _DOT = 9;
		public const int _COMMA = 10;
		/// <summary>
		/// Kinds 11 to 298 are reserved words; CheckLiteral assigns them after matching the
		/// lowercased identifier text against its cases.
		/// </summary>
		public const int _ABS = 11;
		public const int _ALL = 12;
		public const int _ALLOCATE = 13;
		public const int _ALTER = 14;
		public const int _AND = 15;
		public const int _ANYTOKEN = 16;
		public const int _ARE = 17;
		public const int _ARRAY = 18;
		public const int _AS = 19;
		public const int _ASENSITIVE = 20;
		public const int _ASYMMETRIC = 21;
		public const int _AT = 22;
		public const int _ATOMIC = 23;
		public const int _AUTHORIZATION = 24;
		public const int _AVG = 25;
		public const int _BEGIN = 26;
		public const int _BETWEEN = 27;
		public const int _BIGINT = 28;
		public const int _BINARY = 29;
		public const int _BLOB = 30;
		public const int _BOOLEAN = 31;
		public const int _BOTH = 32;
		public const int _BY = 33;
		public const int _CALL = 34;
		public const int _CALLED = 35;
		public const int _CARDINALITY = 36;
		public const int _CASCADED = 37;
		public const int _CASE = 38;
		public const int _CAST = 39;
		public const int _CEIL = 40;
		public const int _CEILING = 41;
		public const int _CHAR = 42;
		public const int _CHARLENGTH = 43;
		public const int _CHARACTER = 44;
		public const int _CHARACTERLENGTH = 45;
		public const int _CHECK = 46;
		public const int _CLOB = 47;
		public const int _CLOSE = 48;
		public const int _COALESCE = 49;
		public const int _COLLATE = 50;
		public const int _COLLECT = 51;
		public const int _COLUMN = 52;
		public const int _COMMIT = 53;
		public const int _CONDITION = 54;
		public const int _CONNECT = 55;
		public const int _CONSTRAINT = 56;
		public const int _CONVERT = 57;
		public const int _CORR = 58;
		public const int _CORRESPONDING = 59;
		public const int _COUNT = 60;
		public const int _COVARPOP = 61;
		public const int _COVARSAMP = 62;
		public const int _CREATE = 63;
		public const int _CROSS = 64;
		public const int _CUBE = 65;
		public const int _CUMEDIST = 66;
		public const int _CURRENT = 67;
		public const int _CURRENTDATE = 68;
		public const int _CURRENTDEFAULTTRANSFORMGROUP = 69;
		public const int _CURRENTPATH = 70;
		public const int _CURRENTROLE = 71;
		public const int _CURRENTTIME = 72;
		public const int _CURRENTTIMESTAMP = 73;
		public const int _CURRENTTRANSFORMGROUPFORTYPE = 74;
		public const int _CURRENTUSER = 75;
		public const int _CURSOR = 76;
		public const int _CYCLE = 77;
		/// <summary>
		/// Names ending in TOKEN are spelled in CheckLiteral without the suffix: "end" gives
		/// _ENDTOKEN, and likewise "from", "to", "real" and "any".
		/// </summary>
		public const int _DATE = 78;
		/// <summary>
		/// CheckLiteral never sets this kind; only state 22 does, at the end of the character chain
		/// that begins in state 27.
		/// </summary>
		public const int _DAY = 79;
		public const int _DEALLOCATE = 80;
		public const int _DEC = 81;
		public const int _DECIMAL = 82;
		public const int _DECLARE = 83;
		public const int _DEFAULT = 84;
		public const int _DELETE = 85;
		public const int _DENSERANK = 86;
		public const int _DEREF = 87;
		public const int _DESCRIBE = 88;
		public const int _DETERMINISTIC = 89;
		public const int _DISCONNECT = 90;
		public const int _DISTINCT = 91;
		public const int _DOUBLE = 92;
		public const int _DROP = 93;
		public const int _DYNAMIC = 94;
		public const int _EACH = 95;
		public const int _ELEMENT = 96;
		public const int _ELSE = 97;
		public const int _ENDTOKEN = 98;
		public const int _ENDEXEC = 99;
		public const int _ESCAPE = 100;
		public const int _EVERY = 101;
		public const int _EXCEPT = 102;
		public const int _EXEC = 103;
		public const int _EXECUTE = 104;
		public const int _EXISTS = 105;
		public const int _EXP = 106;
		public const int _EXTERNAL = 107;
		public const int _EXTRACT = 108;
		public const int _FALSE = 109;
		public const int _FETCH = 110;
		public const int _FILTER = 111;
		public const int _FLOAT = 112;
		public const int _FLOOR = 113;
		public const int _FOR = 114;
		public const int _FOREIGN = 115;
		public const int _FREE = 116;
		public const int _FROMTOKEN = 117;
		public const int _FULL = 118;
		public const int _FUNCTION = 119;
		public const int _FUSION = 120;
		public const int _GET = 121;
		public const int _GLOBAL = 122;
		public const int _GRANT = 123;
		public const int _GROUP = 124;
		public const int _GROUPING = 125;
		public const int _HAVING = 126;
		public const int _HOLD = 127;
		public const int _HOUR = 128;
		public const int _IDENTITY = 129;
		public const int _IN = 130;
		public const int _INDICATOR = 131;
		public const int _INNER = 132;
		public const int _INOUT = 133;
		public const int _INSENSITIVE = 134;
		public const int _INSERT = 135;
		public const int _INT = 136;
		public const int _INTEGER = 137;
		public const int _INTERSECT = 138;
		public const int _INTERSECTION = 139;
		public const int _INTERVAL = 140;
		public const int _INTO = 141;
		public const int _IS = 142;
		public const int _JOIN = 143;
		public const int _LANGUAGE = 144;
		public const int _LARGE = 145;
		public const int _LATERAL = 146;
		public const int _LEADING = 147;
		public const int _LEFT = 148;
		public const int _LIKE = 149;
		public const int _LN = 150;
		public const int _LOCAL = 151;
		public const int _LOCALTIME = 152;
		public const int _LOCALTIMESTAMP = 153;
		public const int _LOWER = 154;
		public const int _MATCH = 155;
		public const int _MAX = 156;
		public const int _MEMBER = 157;
		public const int _MERGE = 158;
		public const int _METHOD = 159;
		public const int _MIN = 160;
		public const int _MINUTE = 161;
		public const int _MOD = 162;
		public const int _MODIFIES = 163;
		public const int _MODULE = 164;
		public const int _MONTH = 165;
		public const int _MULTISET = 166;
		public const int _NATIONAL = 167;
		public const int _NATURAL = 168;
		public const int _NCHAR = 169;
		public const int _NCLOB = 170;
		public const int _NEW = 171;
		public const int _NO = 172;
		public const int _NONE = 173;
		public const int _NORMALIZE = 174;
		public const int _NOT = 175;
		public const int _NULL = 176;
		public const int _NULLIF = 177;
		public const int _NUMERIC = 178;
		public const int _OCTETLENGTH = 179;
		public const int _OF = 180;
		public const int _OLD = 181;
		public const int _ON = 182;
		public const int _ONLY = 183;
		public const int _OPEN = 184;
		public const int _OR = 185;
		public const int _ORDER = 186;
		public const int _OUT = 187;
		public const int _OUTER = 188;
		public const int _OVER = 189;
		public const int _OVERLAPS = 190;
		public const int _OVERLAY = 191;
		public const int _PARAMETER = 192;
		public const int _PARTITION = 193;
		public const int _PERCENTRANK = 194;
		public const int _PERCENTILECONT = 195;
		public const int _PERCENTILEDISC = 196;
		public const int _POSITION = 197;
		public const int _POWER = 198;
		public const int _PRECISION = 199;
		public const int _PREPARE = 200;
		public const int _PRIMARY = 201;
		public const int _PROCEDURE = 202;
		public const int _RANGE = 203;
		public const int _RANK = 204;
		public const int _READS = 205;
		public const int _REALTOKEN = 206;
		public const int _RECURSIVE = 207;
		public const int _REF = 208;
		public const int _REFERENCES = 209;
		public const int _REFERENCING = 210;
		public const int _REGRAVGX = 211;
		public const int _REGRAVGY = 212;
		public const int _REGRCOUNT = 213;
		public const int _REGRINTERCEPT = 214;
		public const int _REGRR2 = 215;
		public const int _REGRSLOPE = 216;
		public const int _REGRSXX = 217;
		public const int _REGRSXY = 218;
		public const int _REGRSYY = 219;
		public const int _RELEASE = 220;
		public const int _RESULT = 221;
		public const int _RETURN = 222;
		public const int _RETURNS = 223;
		public const int _REVOKE = 224;
		public const int _RIGHT = 225;
		public const int _ROLLBACK = 226;
		public const int _ROLLUP = 227;
		public const int _ROW = 228;
		public const int _ROWNUMBER = 229;
		public const int _ROWS = 230;
		public const int _SAVEPOINT = 231;
		public const int _SCOPE = 232;
		public const int _SCROLL = 233;
		public const int _SEARCH = 234;
		public const int _SECOND = 235;
		public const int _SELECT = 236;
		public const int _SENSITIVE = 237;
		public const int _SESSIONUSER = 238;
		public const int _SET = 239;
		public const int _SIMILAR = 240;
		public const int _SMALLINT = 241;
		public const int _SOME = 242;
		public const int _SPECIFIC = 243;
		public const int _SPECIFICTYPE = 244;
		public const int _SQL = 245;
		public const int _SQLEXCEPTION = 246;
		public const int _SQLSTATE = 247;
		public const int _SQLWARNING = 248;
		public const int _SQRT = 249;
		public const int _START = 250;
		public const int _STATIC = 251;
		public const int _STDDEVPOP = 252;
		public const int _STDDEVSAMP = 253;
		public const int _SUBMULTISET = 254;
		public const int _SUBSTRING = 255;
		public const int _SUM = 256;
		public const int _SYMMETRIC = 257;
		public const int _SYSTEM = 258;
		public const int _SYSTEMUSER = 259;
		public const int _TABLE = 260;
		public const int _TABLESAMPLE = 261;
		public const int _THEN = 262;
		public const int _TIME = 263;
		public const int _TIMESTAMP = 264;
		public const int _TIMEZONEHOUR = 265;
		public const int _TIMEZONEMINUTE = 266;
		public const int _TOTOKEN = 267;
		public const int _TRAILING = 268;
		public const int _TRANSLATE = 269;
		public const int _TRANSLATION = 270;
		public const int _TREAT = 271;
		public const int _TRIGGER = 272;
		public const int _TRIM = 273;
		public const int _TRUE = 274;
		public const int _UESCAPE = 275;
		public const int _UNION = 276;
		public const int _UNIQUE = 277;
		public const int _UNKNOWN = 278;
		public const int _UNNEST = 279;
		public const int _UPDATE = 280;
		public const int _UPPER = 281;
		public const int _USER = 282;
		public const int _USING = 283;
		public const int _VALUE = 284;
		public const int _VALUES = 285;
		public const int _VARPOP = 286;
		public const int _VARSAMP = 287;
		public const int _VARCHAR = 288;
		public const int _VARYING = 289;
		public const int _WHEN = 290;
		public const int _WHENEVER = 291;
		public const int _WHERE = 292;
		public const int _WIDTHBUCKET = 293;
		public const int _WINDOW = 294;
		public const int _WITH = 295;
		public const int _WITHIN = 296;
		public const int _WITHOUT = 297;
		public const int _YEAR = 298;

		/// <summary>
		/// Builds the two lookup tables that NextToken reads, so it has to run before any token is
		/// requested. ignore marks characters skipped between tokens, and start maps a character
		/// code to the state NextToken enters for it.
		/// </summary>
		public override void InitInternal()
		{
			

			// Codes 1 to 9 are skipped; code 0 is left out, so a NUL character is scanned as part
			// of an identifier instead of being skipped.
			for (int i = 1; i < 10; ++i)
			{
				ignore[i] = true;
			}

			// Codes 10 to 32 cover line feed, carriage return and space, so line endings and
			// blanks never start a token while AllowSpaces is on.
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
			// Any code without its own entry starts in state 8, the identifier loop, so letters,
			// '$', '_' and non-ASCII characters all begin identifiers.
			start.DefaultState = 8;
			// Codes 1 to 32 map to state 0 (noSym); NextToken reaches these entries only when
			// AllowSpaces is off, because otherwise ignore skips these characters first.
			start[1] = 0;
			start[2] = 0;
			start[3] = 0;
			start[4] = 0;
			start[5] = 0;
			start[6] = 0;
			start[7] = 0;
			start[8] = 0;
			start[9] = 0;
			start[10] = 0;
			start[11] = 0;
			start[12] = 0;
			start[13] = 0;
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
			// From here on the indices and the values are token constants used only as numbers.
			// For example _BY is 33 and _CONVERT is 57, so character code 33 starts in state 57.
			start[_BY] = _CONVERT;
			// _CALL is 34, the double-quote code, and state 9 reads a quoted identifier up to the
			// next double quote.
			start[_CALL] = 9;
			start[_CALLED] = 0;
			// _CASCADED is 37 and _COMMIT is 53; state 53 produces kind 314 from that single
			// character.
			start[_CASCADED] = _COMMIT;
			start[_CASE] = 0;
			// _CAST is 39, the apostrophe code, and _ALL is 12, the state that reads a plain
			// character string literal.
			start[_CAST] = _ALL;
			start[_CEIL] = _CHARLENGTH;
			start[_CEILING] = _CHARACTER;
			start[_CHAR] = _CHARACTERLENGTH;
			start[_CHARLENGTH] = _CLOSE;
			start[_CHARACTER] = _ARE;
			start[_CHARACTERLENGTH] = _COALESCE;
			// _CHECK is 46, the period code, and _COVARPOP is 61, the state that tells a lone dot
			// from the start of a fractional number or a following '*'.
			start[_CHECK] = _COVARPOP;
			start[_CLOB] = _COLUMN;
			// _CLOSE through _CONVERT are 48 to 57, the digit codes, and _ATOMIC is 23, the
			// integer state, so every digit starts a number.
			start[_CLOSE] = _ATOMIC;
			start[_COALESCE] = _ATOMIC;
			start[_COLLATE] = _ATOMIC;
			start[_COLLECT] = _ATOMIC;
			start[_COLUMN] = _ATOMIC;
			start[_COMMIT] = _ATOMIC;
			start[_CONDITION] = _ATOMIC;
			start[_CONNECT] = _ATOMIC;
			start[_CONSTRAINT] = _ATOMIC;
			start[_CONVERT] = _ATOMIC;
			start[_CORR] = _CONNECT;
			start[_CORRESPONDING] = _CHAR;
			// _COUNT is 60 and _COVARSAMP is 62; state 62 gives 326 if '>' follows, 328 if '='
			// follows, and 329 otherwise.
			start[_COUNT] = _COVARSAMP;
			start[_COVARPOP] = _CHECK;
			// _COVARSAMP is 62 and _CREATE is 63; state 63 gives 330 if '=' follows and 331
			// otherwise.
			start[_COVARSAMP] = _CREATE;
			start[_CREATE] = _CONDITION;
			// These codes map to state 0, so each of them alone becomes a noSym token.
			start[_CROSS] = 0;
			start[_DISTINCT] = 0;
			start[_DOUBLE] = 0;
			start[_DROP] = 0;
			start[_DYNAMIC] = 0;
			start[_ELEMENT] = 0;
			// _EVERY is 101, lowercase 'e', and _BETWEEN is 27. State 27 stays an identifier
			// unless the characters n, d, -, e, x, e, c follow in turn, which ends as _ENDEXEC.
			start[_EVERY] = _BETWEEN;
			// _FETCH is 110, lowercase 'n', and state 24 (_AUTHORIZATION) turns a following
			// apostrophe into a national string literal; any other identifier character continues
			// a plain identifier.
			start[_FETCH] = _AUTHORIZATION;
			// _FROMTOKEN is 117, lowercase 'u', and state 25 (_AVG) expects '&' and then an
			// apostrophe for a Unicode string literal.
			start[_FROMTOKEN] = _AVG;
			// _FUSION is 120, lowercase 'x', and state 26 (_BEGIN) treats a following apostrophe
			// as the start of a binary string literal.
			start[_FUSION] = _BEGIN;
			start[_GRANT] = 0;
			// _GROUP is 124 and _COLLATE is 50; state 50 accepts the character only when a second
			// '|' follows and gives kind 312.
			start[_GROUP] = _COLLATE;
			start[_GROUPING] = 0;
		}

		/// <summary>
		/// Reclassifies an identifier token whose text is a reserved word. NextToken calls it from
		/// states 8, 24 to 27, 33 and 36 after t.val is set. Text that matches no case leaves
		/// t.kind as the caller set it, always _NonQuotedIdentifier.
		/// </summary>
		public override void CheckLiteral(Token t)
		{
			// Matching uses the lowercased copy, so "SELECT", "Select" and "select" all become
			// _SELECT, while t.val keeps the spelling as written.
			string str = t.val.ToLowerInvariant();
			// The whole token text must match a case exactly; "selects" or "select1" stays an
			// identifier because the identifier loop has already taken the trailing characters.
			switch (str)
			{
				case "abs":
					{
						t.kind = _ABS;
						break;
					}
				case "all":
					{
						t.kind = _ALL;
						break;
					}
				case "allocate":
					{
						t.kind = _ALLOCATE;
						break;
					}
				case "alter":
					{
						t.kind = _ALTER;
						break;
					}
				case "and":
					{
						t.kind = _AND;
						break;
					}
				case "any":
					{
						t.kind = _ANYTOKEN;
						break;
					}
				case "are":
					{
						t.kind = _ARE;
						break;
					}
				case "array":
					{
						t.kind = _ARRAY;
						break;
					}
				case "as":
					{
						t.kind = _AS;
						break;
					}
				case "asensitive":
					{
						t.kind = _ASENSITIVE;
						break;
					}
				case "asymmetric":
					{
						t.kind = _ASYMMETRIC;
						break;
					}
				case "at":
					{
						t.kind = _AT;
						break;
					}
				case "atomic":
					{
						t.kind = _ATOMIC;
						break;
					}
				case "authorization":
					{
						t.kind = _AUTHORIZATION;
						break;
					}
				case "avg":
					{
						t.kind = _AVG;
						break;
					}
				case "begin":
					{
						t.kind = _BEGIN;
						break;
					}
				case "between":
					{
						t.kind = _BETWEEN;
						break;
					}
				case "bigint":
					{
						t.kind = _BIGINT;
						break;
					}
				case "binary":
					{
						t.kind = _BINARY;
						break;
					}
				case "blob":
					{
						t.kind = _BLOB;
						break;
					}
				case "boolean":
					{
						t.kind = _BOOLEAN;
						break;
					}
				case "both":
					{
						t.kind = _BOTH;
						break;
					}
				case "by":
					{
						t.kind = _BY;
						break;
					}
				case "call":
					{
						t.kind = _CALL;
						break;
					}
				case "called":
					{
						t.kind = _CALLED;
						break;
					}
				case "cardinality":
					{
						t.kind = _CARDINALITY;
						break;
					}
				case "cascaded":
					{
						t.kind = _CASCADED;
						break;
					}
				case "case":
					{
						t.kind = _CASE;
						break;
					}
				case "cast":
					{
						t.kind = _CAST;
						break;
					}
				case "ceil":
					{
						t.kind = _CEIL;
						break;
					}
				case "ceiling":
					{
						t.kind = _CEILING;
						break;
					}
				case "char":
					{
						t.kind = _CHAR;
						break;
					}
				case "char_length":
					{
						t.kind = _CHARLENGTH;
						break;
					}
				case "character":
					{
						t.kind = _CHARACTER;
						break;
					}
				case "character_length":
					{
						t.kind = _CHARACTERLENGTH;
						break;
					}
				case "check":
					{
						t.kind = _CHECK;
						break;
					}
				case "clob":
					{
						t.kind = _CLOB;
						break;
					}
				case "close":
					{
						t.kind = _CLOSE;
						break;
					}
				case "coalesce":
					{
						t.kind = _COALESCE;
						break;
					}
				case "collate":
					{
						t.kind = _COLLATE;
						break;
					}
				case "collect":
					{
						t.kind = _COLLECT;
						break;
					}
				case "column":
					{
						t.kind = _COLUMN;
						break;
					}
				case "commit":
					{
						t.kind = _COMMIT;
						break;
					}
				case "condition":
					{
						t.kind = _CONDITION;
						break;
					}
				case "connect":
					{
						t.kind = _CONNECT;
						break;
					}
				case "constraint":
					{
						t.kind = _CONSTRAINT;
						break;
					}
				case "convert":
					{
						t.kind = _CONVERT;
						break;
					}
				case "corr":
					{
						t.kind = _CORR;
						break;
					}
				case "corresponding":
					{
						t.kind = _CORRESPONDING;
						break;
					}
				case "count":
					{
						t.kind = _COUNT;
						break;
					}
				case "covar_pop":
					{
						t.kind = _COVARPOP;
						break;
					}
				case "covar_samp":
					{
						t.kind = _COVARSAMP;
						break;
					}
				case "create":
					{
						t.kind = _CREATE;
						break;
					}
				case "cross":
					{
						t.kind = _CROSS;
						break;
					}
				case "cube":
					{
						t.kind = _CUBE;
						break;
					}
				case "cume_dist":
					{
						t.kind = _CUMEDIST;
						break;
					}
				case "current":
					{
						t.kind = _CURRENT;
						break;
					}
				case "current_date":
					{
						t.kind = _CURRENTDATE;
						break;
					}
				case "current_default_transform_group":
					{
						t.kind = _CURRENTDEFAULTTRANSFORMGROUP;
						break;
					}
				case "current_path":
					{
						t.kind = _CURRENTPATH;
						break;
					}
				case "current_role":
					{
						t.kind = _CURRENTROLE;
						break;
					}
				case "current_time":
					{
						t.kind = _CURRENTTIME;
						break;
					}
				case "current_timestamp":
					{
						t.kind = _CURRENTTIMESTAMP;
						break;
					}
				case "current_transform_group_for_type":
					{
						t.kind = _CURRENTTRANSFORMGROUPFORTYPE;
						break;
					}
				case "current_user":
					{
						t.kind = _CURRENTUSER;
						break;
					}
				case "cursor":
					{
						t.kind = _CURSOR;
						break;
					}
				case "cycle":
					{
						t.kind = _CYCLE;
						break;
					}
				case "date":
					{
						t.kind = _DATE;
						break;
					}
				case "day":
					{
						t.kind = _DAY;
						break;
					}
				case "deallocate":
					{
						t.kind = _DEALLOCATE;
						break;
					}
				case "dec":
					{
						t.kind = _DEC;
						break;
					}
				case "decimal":
					{
						t.kind = _DECIMAL;
						break;
					}
				case "declare":
					{
						t.kind = _DECLARE;
						break;
					}
				case "default":
					{
						t.kind = _DEFAULT;
						break;
					}
				case "delete":
					{
						t.kind = _DELETE;
						break;
					}
				case "dense_rank":
					{
						t.kind = _DENSERANK;
						break;
					}
				case "deref":
					{
						t.kind = _DEREF;
						break;
					}
				case "describe":
					{
						t.kind = _DESCRIBE;
						break;
					}
				case "deterministic":
					{
						t.kind = _DETERMINISTIC;
						break;
					}
				case "disconnect":
					{
						t.kind = _DISCONNECT;
						break;
					}
				case "distinct":
					{
						t.kind = _DISTINCT;
						break;
					}
				case "double":
					{
						t.kind = _DOUBLE;
						break;
					}
				case "drop":
					{
						t.kind = _DROP;
						break;
					}
				case "dynamic":
					{
						t.kind = _DYNAMIC;
						break;
					}
				case "each":
					{
						t.kind = _EACH;
						break;
					}
				case "element":
					{
						t.kind = _ELEMENT;
						break;
					}
				case "else":
					{
						t.kind = _ELSE;
						break;
					}
				// "end-exec" never reaches this case: state 36 sends '-' to state 18, so that
				// sequence is finished by the state machine and not here.
				case "end":
					{
						t.kind = _ENDTOKEN;
						break;
					}
				case "escape":
					{
						t.kind = _ESCAPE;
						break;
					}
				case "every":
					{
						t.kind = _EVERY;
						break;
					}
				case "except":
					{
						t.kind = _EXCEPT;
						break;
					}
				case "exec":
					{
						t.kind = _EXEC;
						break;
					}
				case "execute":
					{
						t.kind = _EXECUTE;
						break;
					}
				case "exists":
					{
						t.kind = _EXISTS;
						break;
					}
				case "exp":
					{
						t.kind = _EXP;
						break;
					}
				case "external":
					{
						t.kind = _EXTERNAL;
						break;
					}
				case "extract":
					{
						t.kind = _EXTRACT;
						break;
					}
				case "false":
					{
						t.kind = _FALSE;
						break;
					}
				case "fetch":
					{
						t.kind = _FETCH;
						break;
					}
				case "filter":
					{
						t.kind = _FILTER;
						break;
					}
				case "float":
					{
						t.kind = _FLOAT;
						break;
					}
				case "floor":
					{
						t.kind = _FLOOR;
						break;
					}
				case "for":
					{
						t.kind = _FOR;
						break;
					}
				case "foreign":
					{
						t.kind = _FOREIGN;
						break;
					}
				case "free":
					{
						t.kind = _FREE;
						break;
					}
				case "from":
					{
						t.kind = _FROMTOKEN;
						break;
					}
				case "full":
					{
						t.kind = _FULL;
						break;
					}
				case "function":
					{
						t.kind = _FUNCTION;
						break;
					}
				case "fusion":
					{
						t.kind = _FUSION;
						break;
					}
				case "get":
					{
						t.kind = _GET;
						break;
					}
				case "global":
					{
						t.kind = _GLOBAL;
						break;
					}
				case "grant":
					{
						t.kind = _GRANT;
						break;
					}
				case "group":
					{
						t.kind = _GROUP;
						break;
					}
				case "grouping":
					{
						t.kind = _GROUPING;
						break;
					}
				case "having":
					{
						t.kind = _HAVING;
						break;
					}
				case "hold":
					{
						t.kind = _HOLD;
						break;
					}
				case "hour":
					{
						t.kind = _HOUR;
						break;
					}
				case "identity":
					{
						t.kind = _IDENTITY;
						break;
					}
				case "in":
					{
						t.kind = _IN;
						break;
					}
				case "indicator":
					{
						t.kind = _INDICATOR;
						break;
					}
				case "inner":
					{
						t.kind = _INNER;
						break;
					}
				case "inout":
					{
						t.kind = _INOUT;
						break;
					}
				case "insensitive":
					{
						t.kind = _INSENSITIVE;
						break;
					}
				case "insert":
					{
						t.kind = _INSERT;
						break;
					}
				case "int":
					{
						t.kind = _INT;
						break;
					}
				case "integer":
					{
						t.kind = _INTEGER;
						break;
					}
				case "intersect":
					{
						t.kind = _INTERSECT;
						break;
					}
				case "intersection":
					{
						t.kind = _INTERSECTION;
						break;
					}
				case "interval":
					{
						t.kind = _INTERVAL;
						break;
					}
				case "into":
					{
						t.kind = _INTO;
						break;
					}
				case "is":
					{
						t.kind = _IS;
						break;
					}
				case "join":
					{
						t.kind = _JOIN;
						break;
					}
				case "language":
					{
						t.kind = _LANGUAGE;
						break;
					}
				case "large":
					{
						t.kind = _LARGE;
						break;
					}
				case "lateral":
					{
						t.kind = _LATERAL;
						break;
					}
				case "leading":
					{
						t.kind = _LEADING;
						break;
					}
				case "left":
					{
						t.kind = _LEFT;
						break;
					}
				case "like":
					{
						t.kind = _LIKE;
						break;
					}
				case "ln":
					{
						t.kind = _LN;
						break;
					}
				case "local":
					{
						t.kind = _LOCAL;
						break;
					}
				case "localtime":
					{
						t.kind = _LOCALTIME;
						break;
					}
				case "localtimestamp":
					{
						t.kind = _LOCALTIMESTAMP;
						break;
					}
				case "lower":
					{
						t.kind = _LOWER;
						break;
					}
				case "match":
					{
						t.kind = _MATCH;
						break;
					}
				case "max":
					{
						t.kind = _MAX;
						break;
					}
				case "member":
					{
						t.kind = _MEMBER;
						break;
					}
				case "merge":
					{
						t.kind = _MERGE;
						break;
					}
				case "method":
					{
						t.kind = _METHOD;
						break;
					}
				case "min":
					{
						t.kind = _MIN;
						break;
					}
				case "minute":
					{
						t.kind = _MINUTE;
						break;
					}
				case "mod":
					{
						t.kind = _MOD;
						break;
					}
				case "modifies":
					{
						t.kind = _MODIFIES;
						break;
					}
				case "module":
					{
						t.kind = _MODULE;
						break;
					}
				case "month":
					{
						t.kind = _MONTH;
						break;
					}
				case "multiset":
					{
						t.kind = _MULTISET;
						break;
					}
				case "national":
					{
						t.kind = _NATIONAL;
						break;
					}
				case "natural":
					{
						t.kind = _NATURAL;
						break;
					}
				case "nchar":
					{
						t.kind = _NCHAR;
						break;
					}
				case "nclob":
					{
						t.kind = _NCLOB;
						break;
					}
				case "new":
					{
						t.kind = _NEW;
						break;
					}
				case "no":
					{
						t.kind = _NO;
						break;
					}
				case "none":
					{
						t.kind = _NONE;
						break;
					}
				case "normalize":
					{
						t.kind = _NORMALIZE;
						break;
					}
				case "not":
					{
						t.kind = _NOT;
						break;
					}
				case "null":
					{
						t.kind = _NULL;
						break;
					}
				case "nullif":
					{
						t.kind = _NULLIF;
						break;
					}
				case "numeric":
					{
						t.kind = _NUMERIC;
						break;
					}
				case "octet_length":
					{
						t.kind = _OCTETLENGTH;
						break;
					}
				case "of":
					{
						t.kind = _OF;
						break;
					}
				case "old":
					{
						t.kind = _OLD;
						break;
					}
				case "on":
					{
						t.kind = _ON;
						break;
					}
				case "only":
					{
						t.kind = _ONLY;
						break;
					}
				case "open":
					{
						t.kind = _OPEN;
						break;
					}
				case "or":
					{
						t.kind = _OR;
						break;
					}
				case "order":
					{
						t.kind = _ORDER;
						break;
					}
				case "out":
					{
						t.kind = _OUT;
						break;
					}
				case "outer":
					{
						t.kind = _OUTER;
						break;
					}
				case "over":
					{
						t.kind = _OVER;
						break;
					}
				case "overlaps":
					{
						t.kind = _OVERLAPS;
						break;
					}
				case "overlay":
					{
						t.kind = _OVERLAY;
						break;
					}
				case "parameter":
					{
						t.kind = _PARAMETER;
						break;
					}
				case "partition":
					{
						t.kind = _PARTITION;
						break;
					}
				case "percent_rank":
					{
						t.kind = _PERCENTRANK;
						break;
					}
				case "percentile_cont":
					{
						t.kind = _PERCENTILECONT;
						break;
					}
				case "percentile_disc":
					{
						t.kind = _PERCENTILEDISC;
						break;
					}
				case "position":
					{
						t.kind = _POSITION;
						break;
					}
				case "power":
					{
						t.kind = _POWER;
						break;
					}
				case "precision":
					{
						t.kind = _PRECISION;
						break;
					}
				case "prepare":
					{
						t.kind = _PREPARE;
						break;
					}
				case "primary":
					{
						t.kind = _PRIMARY;
						break;
					}
				case "procedure":
					{
						t.kind = _PROCEDURE;
						break;
					}
				case "range":
					{
						t.kind = _RANGE;
						break;
					}
				case "rank":
					{
						t.kind = _RANK;
						break;
					}
				case "reads":
					{
						t.kind = _READS;
						break;
					}
				case "real":
					{
						t.kind = _REALTOKEN;
						break;
					}
				case "recursive":
					{
						t.kind = _RECURSIVE;
						break;
					}
				case "ref":
					{
						t.kind = _REF;
						break;
					}
				case "references":
					{
						t.kind = _REFERENCES;
						break;
					}
				case "referencing":
					{
						t.kind = _REFERENCING;
						break;
					}
				case "regr_avgx":
					{
						t.kind = _REGRAVGX;
						break;
					}
				case "regr_avgy":
					{
						t.kind = _REGRAVGY;
						break;
					}
				case "regr_count":
					{
						t.kind = _REGRCOUNT;
						break;
					}
				case "regr_intercept":
					{
						t.kind = _REGRINTERCEPT;
						break;
					}
				case "regr_r2":
					{
						t.kind = _REGRR2;
						break;
					}
				case "regr_slope":
					{
						t.kind = _REGRSLOPE;
						break;
					}
				case "regr_sxx":
					{
						t.kind = _REGRSXX;
						break;
					}
				case "regr_sxy":
					{
						t.kind = _REGRSXY;
						break;
					}
				case "regr_syy":
					{
						t.kind = _REGRSYY;
						break;
					}
				case "release":
					{
						t.kind = _RELEASE;
						break;
					}
				case "result":
					{
						t.kind = _RESULT;
						break;
					}
				case "return":
					{
						t.kind = _RETURN;
						break;
					}
				case "returns":
					{
						t.kind = _RETURNS;
						break;
					}
				case "revoke":
					{
						t.kind = _REVOKE;
						break;
					}
				case "right":
					{
						t.kind = _RIGHT;
						break;
					}
				case "rollback":
					{
						t.kind = _ROLLBACK;
						break;
					}
				case "rollup":
					{
						t.kind = _ROLLUP;
						break;
					}
				case "row":
					{
						t.kind = _ROW;
						break;
					}
				case "row_number":
					{
						t.kind = _ROWNUMBER;
						break;
					}
				case "rows":
					{
						t.kind = _ROWS;
						break;
					}
				case "savepoint":
					{
						t.kind = _SAVEPOINT;
						break;
					}
				case "scope":
					{
						t.kind = _SCOPE;
						break;
					}
				case "scroll":
					{
						t.kind = _SCROLL;
						break;
					}
				case "search":
					{
						t.kind = _SEARCH;
						break;
					}
				case "second":
					{
						t.kind = _SECOND;
						break;
					}
				case "select":
					{
						t.kind = _SELECT;
						break;
					}
				case "sensitive":
					{
						t.kind = _SENSITIVE;
						break;
					}
				case "session_user":
					{
						t.kind = _SESSIONUSER;
						break;
					}
				case "set":
					{
						t.kind = _SET;
						break;
					}
				case "similar":
					{
						t.kind = _SIMILAR;
						break;
					}
				case "smallint":
					{
						t.kind = _SMALLINT;
						break;
					}
				case "some":
					{
						t.kind = _SOME;
						break;
					}
				case "specific":
					{
						t.kind = _SPECIFIC;
						break;
					}
				case "specifictype":
					{
						t.kind = _SPECIFICTYPE;
						break;
					}
				case "sql":
					{
						t.kind = _SQL;
						break;
					}
				case "sqlexception":
					{
						t.kind = _SQLEXCEPTION;
						break;
					}
				case "sqlstate":
					{
						t.kind = _SQLSTATE;
						break;
					}
				case "sqlwarning":
					{
						t.kind = _SQLWARNING;
						break;
					}
				case "sqrt":
					{
						t.kind = _SQRT;
						break;
					}
				case "start":
					{
						t.kind = _START;
						break;
					}
				case "static":
					{
						t.kind = _STATIC;
						break;
					}
				case "stddev_pop":
					{
						t.kind = _STDDEVPOP;
						break;
					}
				case "stddev_samp":
					{
						t.kind = _STDDEVSAMP;
						break;
					}
				case "submultiset":
					{
						t.kind = _SUBMULTISET;
						break;
					}
				case "substring":
					{
						t.kind = _SUBSTRING;
						break;
					}
				case "sum":
					{
						t.kind = _SUM;
						break;
					}
				case "symmetric":
					{
						t.kind = _SYMMETRIC;
						break;
					}
				case "system":
					{
						t.kind = _SYSTEM;
						break;
					}
				case "system_user":
					{
						t.kind = _SYSTEMUSER;
						break;
					}
				case "table":
					{
						t.kind = _TABLE;
						break;
					}
				case "tablesample":
					{
						t.kind = _TABLESAMPLE;
						break;
					}
				case "then":
					{
						t.kind = _THEN;
						break;
					}
				case "time":
					{
						t.kind = _TIME;
						break;
					}
				case "timestamp":
					{
						t.kind = _TIMESTAMP;
						break;
					}
				case "timezone_hour":
					{
						t.kind = _TIMEZONEHOUR;
						break;
					}
				case "timezone_minute":
					{
						t.kind = _TIMEZONEMINUTE;
						break;
					}
				case "to":
					{
						t.kind = _TOTOKEN;
						break;
					}
				case "trailing":
					{
						t.kind = _TRAILING;
						break;
					}
				case "translate":
					{
						t.kind = _TRANSLATE;
						break;
					}
				case "translation":
					{
						t.kind = _TRANSLATION;
						break;
					}
				case "treat":
					{
						t.kind = _TREAT;
						break;
					}
				case "trigger":
					{
						t.kind = _TRIGGER;
						break;
					}
				case "trim":
					{
						t.kind = _TRIM;
						break;
					}
				case "true":
					{
						t.kind = _TRUE;
						break;
					}
				case "uescape":
					{
						t.kind = _UESCAPE;
						break;
					}
				case "union":
					{
						t.kind = _UNION;
						break;
					}
				case "unique":
					{
						t.kind = _UNIQUE;
						break;
					}
				case "unknown":
					{
						t.kind = _UNKNOWN;
						break;
					}
				case "unnest":
					{
						t.kind = _UNNEST;
						break;
					}
				case "update":
					{
						t.kind = _UPDATE;
						break;
					}
				case "upper":
					{
						t.kind = _UPPER;
						break;
					}
				case "user":
					{
						t.kind = _USER;
						break;
					}
				case "using":
					{
						t.kind = _USING;
						break;
					}
				case "value":
					{
						t.kind = _VALUE;
						break;
					}
				case "values":
					{
						t.kind = _VALUES;
						break;
					}
				case "var_pop":
					{
						t.kind = _VARPOP;
						break;
					}
				case "var_samp":
					{
						t.kind = _VARSAMP;
						break;
					}
				case "varchar":
					{
						t.kind = _VARCHAR;
						break;
					}
				case "varying":
					{
						t.kind = _VARYING;
						break;
					}
				case "when":
					{
						t.kind = _WHEN;
						break;
					}
				case "whenever":
					{
						t.kind = _WHENEVER;
						break;
					}
				case "where":
					{
						t.kind = _WHERE;
						break;
					}
				case "width_bucket":
					{
						t.kind = _WIDTHBUCKET;
						break;
					}
				case "window":
					{
						t.kind = _WINDOW;
						break;
					}
				case "with":
					{
						t.kind = _WITH;
						break;
					}
				case "within":
					{
						t.kind = _WITHIN;
						break;
					}
				case "without":
					{
						t.kind = _WITHOUT;
						break;
					}
				case "year":
					{
						t.kind = _YEAR;
						break;
					}
				// Words added after the SQL:2003 list have no named constant; their kinds are
				// numbered directly, from 302 to 306 here and from 318 to 325 below.
				case "asc":
					{
						t.kind = 302;
						break;
					}
				case "desc":
					{
						t.kind = 303;
						break;
					}
				case "nulls":
					{
						t.kind = 304;
						break;
					}
				case "first":
					{
						t.kind = 305;
						break;
					}
				case "last":
					{
						t.kind = 306;
						break;
					}
				// Identifier characters include every code from '~' upward, so a lone "~" is
				// scanned by state 8 and lands here as kind 315. "~x" is one longer identifier and
				// stays _NonQuotedIdentifier.
				case "~":
					{
						t.kind = 315;
						break;
					}
				case "object":
					{
						t.kind = 318;
						break;
					}
				// The single letters k, m and g are reclassified too, so a column or alias with
				// one of these names comes back with kind 319, 320 or 321 and not as an
				// identifier.
				case "k":
					{
						t.kind = 319;
						break;
					}
				case "m":
					{
						t.kind = 320;
						break;
					}
				case "g":
					{
						t.kind = 321;
						break;
					}
				case "characters":
					{
						t.kind = 322;
						break;
					}
				case "octets":
					{
						t.kind = 323;
						break;
					}
				case "zone":
					{
						t.kind = 324;
						break;
					}
				// "wthout" gets its own kind 325, separate from "without", which gives _WITHOUT.
				case "wthout":
					{
						t.kind = 325;
						break;
					}
			}
		}

		/// <summary>
		/// Returns the shared static keywords array itself, so a caller that changes its elements
		/// changes what every later caller sees.
		/// </summary>
		public override string[] GetKeywords()
		{
			return keywords;
		}

		/// <summary>
		/// Produces one token per call. Each state reads the current character, appends it and
		/// advances, or stops and fixes the kind. A token that fails part way still consumes the
		/// characters read so far and comes back as noSym, for example "1e" followed by a space.
		/// End of input gives Helpers.eofSym.
		/// </summary>
		public override Token NextToken()
		{
			// ch is checked against Helpers.EOF before it indexes ignore, so the end marker never
			// reaches the table lookup.
			while (ch != Helpers.EOF && AllowSpaces && ignore[ch])
				NextCh();
			
			// Short-circuit order matters: each Comment method is tried only when its first
			// character is current. When it returns false the reader is rewound, so the '/' or '-'
			// is scanned as an ordinary token. After a comment the method calls itself, so each
			// comment in a row of consecutive comments adds one nested call.
			if (AllowComments && (ch == '/' && Comment0() || ch == '-' && Comment1()))
				return NextToken();

			StringBuilder valueBuilder = new StringBuilder();
			Token t = new Token();
			// pos is the absolute offset from BaseScanner; col is made 1-based from lineStart, so
			// the first character of a line gives col 1.
			t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line;
			int state;

			if (ch == Helpers.EOF)
			{
				state = -1;
			}
			else
			{
				// The start entry for a character code picks the first state; codes without their
				// own entry fall back to DefaultState 8.
				state = (int)start[ch];
			}

			// The first character is appended and consumed before the switch in every case,
			// including EOF and noSym, so an unknown character becomes a one-character noSym token
			// and scanning moves past it.
			valueBuilder.Append(valCh);
			
			NextCh();
			
			switch (state)
			{
				// Once the input is used up, every further call ends here and returns the
				// end-of-input kind again.
				case -1: t.kind = Helpers.eofSym; break; // NextCh already done
				case 0: t.kind = noSym; break; // NextCh already done
				// Fraction digits after a leading period, reached from state 61; ".5" ends here as
				// _Real, and ".5e" moves to the exponent states.
				case 1:
			{

				while (ch >= '0' && ch <= '9')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				// Only lowercase 'e' starts an exponent in every number state, so "1.5E3" ends as
				// _Real "1.5" and then "E3" is scanned as an identifier.
				if (ch == 'e')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 2;
				}
				else
				{
					t.kind = _Real;
				}

				break;
			}
			// Just after the 'e' of a number that began with a period: a digit goes to state 4 and
			// a sign to state 3. Anything else leaves a noSym token, so ".5e" alone fails.
			case 2:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 4;
				}
				if ((ch == '+' || ch == '-'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 3;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// After the exponent sign a digit is required; ".5e-" with nothing after it is noSym.
			case 3:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 4;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// Takes the remaining exponent digits; ".5e-3" is traced as state 61, 1, 2, 3, 4 and
			// ends here as _Real.
			case 4:
			{

				while (ch >= '0' && ch <= '9')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				t.kind = _Real;
				break;
			}
			// Exponent on a whole number with no period, reached from state 23 on 'e'; "12e3" goes
			// through states 23, 5, 7 and ends as _Real.
			case 5:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 7;
				}
				if ((ch == '+' || ch == '-'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 6;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// Sign seen in a whole-number exponent; at least one digit must follow, or the token
			// is noSym.
			case 6:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 7;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// Same job as state 4 for exponents that follow an integer part; both paths give
			// _Real.
			case 7:
			{

				while (ch >= '0' && ch <= '9')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				t.kind = _Real;
				break;
			}
			// The identifier loop. It accepts NUL, '$', digits, letters, '_' and every code from
			// '~' upward, which includes all non-ASCII characters. It returns straight away after
			// CheckLiteral, so the t.val assignment at the end of the method is skipped on this
			// path.
			case 8:
			{

				while (ch == '\0' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				t.kind = _NonQuotedIdentifier;
				t.val = valueBuilder.ToString();
				CheckLiteral(t);
				return t; 			
			}
			// Body of a double-quoted identifier: everything up to the next double quote is kept,
			// line breaks included. End of input before a closing quote gives noSym with all the
			// text read so far.
			case 9:
			{

				while (ch != '"' && ch != Helpers.EOF)
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == '"')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 10;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// After a closing double quote, a second double quote means an embedded quote, and
			// scanning continues in state 11. For "a""b" the states run 9, 10, 11, 10, and it ends
			// as _QuotedIdentifier with both quote characters kept in t.val.
			case 10:
			{
				if ((ch == '"'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 11;
				}
				else
				{
					t.kind = _QuotedIdentifier;
				}

				break;
			}
			// Continues the quoted identifier after a doubled quote; it works like state 9 but
			// returns to state 10 at the next quote.
			case 11:
			{

				while (ch != '"' && ch != Helpers.EOF)
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == '"')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 10;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// Body of a plain string literal; like the quoted identifier it spans lines and fails
			// as noSym at end of input.
			case 12:
			{

				while (ch != '\'' && ch != Helpers.EOF)
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 28;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// Body of a national string literal, reached from state 24 once the apostrophe follows
			// the prefix letter.
			case 13:
			{

				while (ch != '\'' && ch != Helpers.EOF)
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 29;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// The '&' of a Unicode prefix must be followed right away by an apostrophe; otherwise
			// the prefix letter and '&' become one noSym token.
			case 14:
			{
				if ((ch == '\''))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 15;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// Body of a Unicode string literal; its closing quote goes to state 30.
			case 15:
			{

				while (ch != '\'' && ch != Helpers.EOF)
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 30;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// Body of a binary string literal; its closing quote goes to state 31. Any characters
			// are accepted here, not only hex digits.
			case 16:
			{

				while (ch != '\'' && ch != Helpers.EOF)
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == '\'')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 31;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// One character with no lookahead.
			case 17:
			{
				t.kind = _COMMA;
				break;
			}
			// States 18 to 21 each demand one fixed character in order, e, x, e, c, after the "-"
			// taken in state 36. A mismatch gives noSym that holds everything read so far, for
			// example "end-ex".
			case 18:
			{
				if ((ch == 'e'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 19;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			case 19:
			{
				if ((ch == 'x'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 20;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			case 20:
			{
				if ((ch == 'e'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 21;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			case 21:
			{
				if ((ch == 'c'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 22;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// The full chain has been matched, so the token is _ENDEXEC and is not passed to
			// CheckLiteral.
			case 22:
			{
				t.kind = _ENDEXEC;
				break;
			}
			// Integer part of a number. A following period moves to state 32 and 'e' to state 5.
			// Otherwise the digits form _UnsignedInteger, so "42" is an integer while "42." is a
			// _Real.
			case 23:
			{

				while (ch >= '0' && ch <= '9')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == '.')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 32;
				}
				else
				{
					if (ch == 'e')
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 5;
					}
					else
					{
						t.kind = _UnsignedInteger;
					}
				}

				break;
			}
			// The single prefix letter has been read. An identifier character continues a normal
			// identifier in state 8, and an apostrophe opens a national string. Anything else
			// makes the lone letter an identifier passed through CheckLiteral.
			case 24:
			{
				if ((ch == '\0' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 8;
				}
				else
				{
					if ((ch == '\''))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 13;
					}
					else
					{
						t.kind = _NonQuotedIdentifier;
						t.val = valueBuilder.ToString();
						CheckLiteral(t);
						return t; 					
					}
				}
			}
			// Same as state 24, except that '&' leads to state 14 for a Unicode literal.
			case 25:
			{
				if ((ch == '\0' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 8;
				}
				else
				{
					if ((ch == '&'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 14;
					}
					else
					{
						t.kind = _NonQuotedIdentifier;
						t.val = valueBuilder.ToString();
						CheckLiteral(t);
						return t; 					
					}
				}
			}
			// Same as state 24, except that the apostrophe leads to state 16 for a binary literal.
			case 26:
			{
				if ((ch == '\0' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 8;
				}
				else
				{
					if ((ch == '\''))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 16;
					}
					else
					{
						t.kind = _NonQuotedIdentifier;
						t.val = valueBuilder.ToString();
						CheckLiteral(t);
						return t; 					
					}
				}
			}
			// 'n' is cut out of the identifier range here so it can branch to state 33; every
			// other identifier character simply continues the identifier. A lone letter stays an
			// identifier.
			case 27:
			{
				if ((ch == '\0' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'm') || (ch >= 'o' && ch <= 'z') || ch >= '~'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 8;
				}
				else
				{
					if ((ch == 'n'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 33;
					}
					else
					{
						t.kind = _NonQuotedIdentifier;
						t.val = valueBuilder.ToString();
						CheckLiteral(t);
						return t; 					
					}
				}
			}
			// A second apostrophe right after the closing one is an escaped quote, and scanning
			// goes back to the string body. So 'it''s' is one _CharacterStringLiteral with both
			// apostrophes kept in t.val.
			case 28:
			{
				if ((ch == '\''))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 12;
				}
				else
				{
					t.kind = _CharacterStringLiteral;
				}

				break;
			}
			// Doubled-quote rule for national literals, which cycle between states 13 and 29.
			case 29:
			{
				if ((ch == '\''))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 13;
				}
				else
				{
					t.kind = _NationalStringLiteral;
				}

				break;
			}
			// Doubled-quote rule for Unicode literals, which cycle between states 15 and 30.
			case 30:
			{
				if ((ch == '\''))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 15;
				}
				else
				{
					t.kind = _UnicodeStringLiteral;
				}

				break;
			}
			// Doubled-quote rule for binary literals, which cycle between states 16 and 31.
			case 31:
			{
				if ((ch == '\''))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 16;
				}
				else
				{
					t.kind = _BinaryStringLiteral;
				}

				break;
			}
			// Just after the period of "digits." : more digits go to state 34, 'e' goes to the
			// exponent in state 35, and anything else leaves "12." as _Real.
			case 32:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 34;
				}
				else
				{
					if ((ch == 'e'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 35;
					}
					else
					{
						t.kind = _Real;
					}
				}

				break;
			}
			// 'd' is cut out of the identifier range so the chain can continue. At this point the
			// text is the prefix letter plus "n", which CheckLiteral can still turn into a keyword
			// if the chain stops here.
			case 33:
			{
				if ((ch == '\0' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'c') || (ch >= 'e' && ch <= 'z') || ch >= '~'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 8;
				}
				else
				{
					if ((ch == 'd'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 36;
					}
					else
					{
						t.kind = _NonQuotedIdentifier;
						t.val = valueBuilder.ToString();
						CheckLiteral(t);
						return t; 					
					}
				}
			}
			// Fraction digits after "digits."; "12.5" ends here as _Real, and "12.5e" moves to
			// state 37.
			case 34:
			{

				while (ch >= '0' && ch <= '9')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				if (ch == 'e')
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 37;
				}
				else
				{
					t.kind = _Real;
				}

				break;
			}
			// Exponent directly after "digits.", as in "12.e3"; a digit goes to state 38, a sign
			// to state 39, and anything else is noSym.
			case 35:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 38;
				}
				else
				{
					if ((ch == '+' || ch == '-'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 39;
					}
					else
					{
						t.kind = noSym;
					}
				}

				break;
			}
			// Three letters are matched and checked as a word if no '-' follows. A '-' leaves
			// identifier scanning for the fixed tail in states 18 to 21, so the hyphen is never
			// part of an identifier.
			case 36:
			{
				if ((ch == '\0' || ch == '$' || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= '~'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 8;
				}
				else
				{
					if ((ch == '-'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 18;
					}
					else
					{
						t.kind = _NonQuotedIdentifier;
						t.val = valueBuilder.ToString();
						CheckLiteral(t);
						return t; 					
					}
				}
			}
			// Exponent after a full "digits.digits" number; "12.5e-3" goes through states 23, 32,
			// 34, 37, 41, 40 and ends as _Real.
			case 37:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 40;
				}
				else
				{
					if ((ch == '+' || ch == '-'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 41;
					}
					else
					{
						t.kind = noSym;
					}
				}

				break;
			}
			// States 38 and 40 take the remaining exponent digits; both end as _Real, because a
			// sign in states 39 and 41 must be followed by a digit first.
			case 38:
			{

				while (ch >= '0' && ch <= '9')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				t.kind = _Real;
				break;
			}
			case 39:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 38;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			case 40:
			{

				while (ch >= '0' && ch <= '9')
				{
					valueBuilder.Append(valCh);
					NextCh();
				}
				t.kind = _Real;
				break;
			}
			case 41:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 40;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			// States 42 to 49 each end a one-character token with a fixed numbered kind and no
			// lookahead.
			case 42:
			{
				t.kind = 299;
				break;
			}
			case 43:
			{
				t.kind = 300;
				break;
			}
			case 44:
			{
				t.kind = 301;
				break;
			}
			case 45:
			{
				t.kind = 307;
				break;
			}
			case 46:
			{
				t.kind = 308;
				break;
			}
			case 47:
			{
				t.kind = 309;
				break;
			}
			case 48:
			{
				t.kind = 310;
				break;
			}
			case 49:
			{
				t.kind = 311;
				break;
			}
			// The first '|' cannot stand alone: only a doubled one becomes kind 312, and a single
			// '|' is a noSym token.
			case 50:
			{
				if ((ch == '|'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 51;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			case 51:
			{
				t.kind = 312;
				break;
			}
			case 52:
			{
				t.kind = 313;
				break;
			}
			case 53:
			{
				t.kind = 314;
				break;
			}
			case 54:
			{
				t.kind = 316;
				break;
			}
			case 55:
			{
				t.kind = 317;
				break;
			}
			// States 56, 58, 59 and 60 finish two-character tokens whose second character was
			// checked in the state before.
			case 56:
			{
				t.kind = 326;
				break;
			}
			// This character is valid only before '='; the pair gives kind 327 and the character
			// alone is noSym.
			case 57:
			{
				if ((ch == '='))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 58;
				}
				else
				{
					t.kind = noSym;
				}

				break;
			}
			case 58:
			{
				t.kind = 327;
				break;
			}
			case 59:
			{
				t.kind = 328;
				break;
			}
			case 60:
			{
				t.kind = 330;
				break;
			}
			// A period followed by a digit starts a fraction number in state 1, a period followed
			// by '*' ends as kind 309 through state 47, and otherwise the period is _DOT.
			case 61:
			{
				if ((ch >= '0' && ch <= '9'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 1;
				}
				else
				{
					if ((ch == '*'))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 47;
					}
					else
					{
						t.kind = _DOT;
					}
				}

				break;
			}
			// One-character lookahead after the first symbol: '>' makes kind 326, '=' makes 328,
			// and the symbol alone is 329.
			case 62:
			{
				if ((ch == '>'))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 56;
				}
				else
				{
					if ((ch == '='))
					{
						valueBuilder.Append(valCh);
						NextCh();
						goto case 59;
					}
					else
					{
						t.kind = 329;
					}
				}

				break;
			}
			// '=' after the first symbol gives kind 330, and the symbol alone is 331.
			case 63:
			{
				if ((ch == '='))
				{
					valueBuilder.Append(valCh);
					NextCh();
					goto case 60;
				}
				else
				{
					t.kind = 331;
				}

				break;
			}

			}
			// Every path that breaks out of the switch gets its text here, including noSym tokens;
			// identifier paths have already returned with t.val set.
			t.val = valueBuilder.ToString();
			return t;
		}

		protected bool Comment0() {
			// Saves the reader's position, line and buffer offset so a failed match can be undone
			// exactly; level starts at 1 and is only ever decremented, so comments do not nest.
			int level = 1, line0 = line, lineStart0 = lineStart, apx = fBuffer.Pos, pos0 = pos;
			int ch_ = ch;
			char valCh_ = valCh;
			NextCh();
			// NextCh has already moved past the '/', so a second character that is not '*' falls
			// through to the rewind below.
			if (ch == '*') {
				NextCh();
				for(;;) {
					if (ch == '*') {
						NextCh();
						if (ch == '/') {
							level--;
							if (level == 0) {
								oldEols = line - line0;
								NextCh();
								return true;
							} else {
								NextCh();
							}
						}
					} else if (ch == Helpers.EOF) return false;
					else NextCh();
				}
			} else if (ch == Helpers.EOL) {
				// Reading the lookahead character moved the line counter past a line break, so
				// line and lineStart are put back before the buffer is rewound.
				line--;
				lineStart = lineStart0;
			}
			// Restores the buffer offset and the current character so the '/' is seen again. End
			// of input inside a comment returns false without this rewind, so the next token is
			// end of input.
			pos = pos0; fBuffer.Pos = apx; ch = ch_; valCh = valCh_;
			return false;
		}

		/// <summary>
		/// Tries to skip a comment that starts with "--" at the current '-'. It follows the same
		/// save-and-rewind pattern as Comment0, and a single '-' is handed back to NextToken.
		/// </summary>
		protected bool Comment1() {
			int level = 1, line0 = line, lineStart0 = lineStart, apx = fBuffer.Pos, pos0 = pos;
			int ch_ = ch;
			char valCh_ = valCh;
			NextCh();
			// The second '-' must follow directly; "- -" with a space is not a comment.
			if (ch == '-') {
				NextCh();
				for(;;) {
					// A carriage return or a line feed ends the comment, and it is consumed; a line
					// feed following a carriage return is left for the ignore table to skip.
					if (ch == '\r' || ch == '\n') {
						level--;
						if (level == 0) {
							// Counts line breaks seen inside the comment, just as Comment0 does.
							oldEols = line - line0;
							NextCh();
							return true;
						} else NextCh();
					} else if (ch == Helpers.EOF) return false;
					else NextCh();
				}
			} else if (ch == Helpers.EOL) {
				line--;
				lineStart = lineStart0;
			}
			// Rewinds to the first '-' so it is scanned as a token; a comment still open at end of
			// input returns false earlier without this rewind.
			pos = pos0; fBuffer.Pos = apx; ch = ch_; valCh = valCh_;
			return false;
		}

		/// <summary>
		/// Reserved words handed out by GetKeywords. It holds the same strings that CheckLiteral
		/// matches, in lowercase, including the words added after "year" that have numbered kinds.
		/// </summary>
		static string[] keywords = {
		"abs", 
		"all", 
		"allocate", 
		"alter", 
		"and", 
		"any", 
		"are", 
		"array", 
		"as", 
		"asensitive", 
		"asymmetric", 
		"at", 
		"atomic", 
		"authorization", 
		"avg", 
		"begin", 
		"between", 
		"bigint", 
		"binary", 
		"blob", 
		"boolean", 
		"both", 
		"by", 
		"call", 
		"called", 
		"cardinality", 
		"cascaded", 
		"case", 
		"cast", 
		"ceil", 
		"ceiling", 
		"char", 
		"char_length", 
		"character", 
		"character_length", 
		"check", 
		"clob", 
		"close", 
		"coalesce", 
		"collate", 
		"collect", 
		"column", 
		"commit", 
		"condition", 
		"connect", 
		"constraint", 
		"convert", 
		"corr", 
		"corresponding", 
		"count", 
		"covar_pop", 
		"covar_samp", 
		"create", 
		"cross", 
		"cube", 
		"cume_dist", 
		"current", 
		"current_date", 
		"current_default_transform_group", 
		"current_path", 
		"current_role", 
		"current_time", 
		"current_timestamp", 
		"current_transform_group_for_type", 
		"current_user", 
		"cursor", 
		"cycle", 
		"date", 
		"day", 
		"deallocate", 
		"dec", 
		"decimal", 
		"declare", 
		"default", 
		"delete", 
		"dense_rank", 
		"deref", 
		"describe", 
		"deterministic", 
		"disconnect", 
		"distinct", 
		"double", 
		"drop", 
		"dynamic", 
		"each", 
		"element", 
		"else", 
		"end", 
		"escape", 
		"every", 
		"except", 
		"exec", 
		"execute", 
		"exists", 
		"exp", 
		"external", 
		"extract", 
		"false", 
		"fetch", 
		"filter", 
		"float", 
		"floor", 
		"for", 
		"foreign", 
		"free", 
		"from", 
		"full", 
		"function", 
		"fusion", 
		"get", 
		"global", 
		"grant", 
		"group", 
		"grouping", 
		"having", 
		"hold", 
		"hour", 
		"identity", 
		"in", 
		"indicator", 
		"inner", 
		"inout", 
		"insensitive", 
		"insert", 
		"int", 
		"integer", 
		"intersect", 
		"intersection", 
		"interval", 
		"into", 
		"is", 
		"join", 
		"language", 
		"large", 
		"lateral", 
		"leading", 
		"left", 
		"like", 
		"ln", 
		"local", 
		"localtime", 
		"localtimestamp", 
		"lower", 
		"match", 
		"max", 
		"member", 
		"merge", 
		"method", 
		"min", 
		"minute", 
		"mod", 
		"modifies", 
		"module", 
		"month", 
		"multiset", 
		"national", 
		"natural", 
		"nchar", 
		"nclob", 
		"new", 
		"no", 
		"none", 
		"normalize", 
		"not", 
		"null", 
		"nullif", 
		"numeric", 
		"octet_length", 
		"of", 
		"old", 
		"on", 
		"only", 
		"open", 
		"or", 
		"order", 
		"out", 
		"outer", 
		"over", 
		"overlaps", 
		"overlay", 
		"parameter", 
		"partition", 
		"percent_rank", 
		"percentile_cont", 
		"percentile_disc", 
		"position", 
		"power", 
		"precision", 
		"prepare", 
		"primary", 
		"procedure", 
		"range", 
		"rank", 
		"reads", 
		"real", 
		"recursive", 
		"ref", 
		"references", 
		"referencing", 
		"regr_avgx", 
		"regr_avgy", 
		"regr_count", 
		"regr_intercept", 
		"regr_r2", 
		"regr_slope", 
		"regr_sxx", 
		"regr_sxy", 
		"regr_syy", 
		"release", 
		"result", 
		"return", 
		"returns", 
		"revoke", 
		"right", 
		"rollback", 
		"rollup", 
		"row", 
		"row_number", 
		"rows", 
		"savepoint", 
		"scope", 
		"scroll", 
		"search", 
		"second", 
		"select", 
		"sensitive", 
		"session_user", 
		"set", 
		"similar", 
		"smallint", 
		"some", 
		"specific", 
		"specifictype", 
		"sql", 
		"sqlexception", 
		"sqlstate", 
		"sqlwarning", 
		"sqrt", 
		"start", 
		"static", 
		"stddev_pop", 
		"stddev_samp", 
		"submultiset", 
		"substring", 
		"sum", 
		"symmetric", 
		"system", 
		"system_user", 
		"table", 
		"tablesample", 
		"then", 
		"time", 
		"timestamp", 
		"timezone_hour", 
		"timezone_minute", 
		"to", 
		"trailing", 
		"translate", 
		"translation", 
		"treat", 
		"trigger", 
		"trim", 
		"true", 
		"uescape", 
		"union", 
		"unique", 
		"unknown", 
		"unnest", 
		"update", 
		"upper", 
		"user", 
		"using", 
		"value", 
		"values", 
		"var_pop", 
		"var_samp", 
		"varchar", 
		"varying", 
		"when", 
		"whenever", 
		"where", 
		"width_bucket", 
		"window", 
		"with", 
		"within", 
		"without", 
		"year", 
		
		// ADD THESE FOR ORDER CLAUSES
		"asc", 
		"desc", 
		"nulls", 
		"first", 
		"last",

        "object",
        "k",
        "m",
        "g",
        
        "characters",
        "octets",
        "zone",
        "wthout",
        
		};
	} // end SQL2003Scanner
}
