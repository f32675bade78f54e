/*
 * Splits input into tokens for a SQL grammar, using a table-driven state machine over character
 * values. InitInternal fills the two tables that NextToken reads, so it has to run before the
 * first token is requested: ignore holds the values skipped before a token, and start gives the
 * state that a token's first character enters. NextToken skips ignored values and passes a
 * possible comment to Comment0 or Comment1, scanning again once one is consumed. It then moves
 * between states with goto, appending each accepted character, until a state yields a kind or
 * fails with kind 329. Identifier text goes to CheckLiteral, which swaps kind 3 for a keyword kind
 * when the lower-cased text matches.
 */
namespace lanleRa.PelroTec.QueryBuilder {
	using System;
	using System.Text;

	internal class SQL2003Scanner : BaseScanner {
		/// <summary>
		/// Count of distinct character values, one for each 16-bit UTF-16 code unit a C# char can
		/// hold.
		/// </summary>
		public const int charSetSize = 65536;
		/// <summary>
		/// 329 is the kind that NextToken writes as a bare number when no token matches, including
		/// unfinished literals, so maxT and noSym share that value.
		/// </summary>
		public const int maxT = 329;
		public const int noSym = 329;
		/// <summary>
		/// Given by NextToken only when ch is -1 as a token starts, so no start-table lookup
		/// happens for end of input.
		/// </summary>
		public const int _EOF = 0;
		/// <summary>
		/// Kinds 1 to 8 come from accepting states in NextToken: 1 from state 23, 2 from the states
		/// that accept a fraction or exponent, 3 from the identifier states, 4 from state 10, and 5
		/// to 8 from states 28 to 31.
		/// </summary>
		public const int _UnsignedInteger = 1;
		public const int _Real = 2;
		public const int _NonQuotedIdentifier = 3;
		public const int _QuotedIdentifier = 4;
		public const int _CharacterStringLiteral = 5;
		public const int _NationalStringLiteral = 6;
		public const int _UnicodeStringLiteral = 7;
		public const int _BinaryStringLiteral = 8;
		/// <summary>
		/// Kind 9 is given by state 61 when the character after the start is neither in 48..57 nor
		/// 42, and kind 10 by the one-character state 17.
		/// </summary>
		public const int _DOT = 9;
		public const int _COMMA = 10;
		public const int _ABS = 11;
		public const int _ALL = 12;
		public const int _ALLOCATE = 13;
		public const int _ALTER = 14;
		public const int _AND = 15;
		/// <summary>
		/// CheckLiteral maps the word "any" to this kind.
		/// </summary>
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
		public const int _DATE = 78;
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
		/// <summary>
		/// CheckLiteral maps "end" to 98. Kind 99 has no word in CheckLiteral and is reached only
		/// through states 18 to 22 of NextToken.
		/// </summary>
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
		/// <summary>
		/// Separate from _Real (2): a word that CheckLiteral matches gives 206, while 2 comes only
		/// from the numeric states.
		/// </summary>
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
		/// <summary>
		/// Last named kind. Kinds 299 to 328 have no constant in this class and appear as bare
		/// numbers in CheckLiteral and NextToken.
		/// </summary>
		public const int _YEAR = 298;

		/// <summary>
		/// Fills the ignore and start tables by character value. Several token-kind constants stand
		/// here only for their numbers, so _COMMA is 10 and _BOTH is 32.
		/// </summary>
		public override void InitInternal() {
			// Values 1 to 32 inclusive are marked as skippable. Value 0 is not, and it falls
			// through to the identifier state instead.
			ignore[1] = true;
			ignore[2] = true;
			ignore[3] = true;
			ignore[4] = true;
			ignore[5] = true;
			ignore[6] = true;
			ignore[7] = true;
			ignore[8] = true;
			ignore[9]=true;
			ignore[_COMMA] = true;
			ignore[_ABS] = true;
			ignore[_ALL] = true;
			ignore[_ALLOCATE] = true;
			ignore[_ALTER] = true;
			ignore[_AND] = true;
			ignore[_ANYTOKEN] = true;
			ignore[_ARE] = true;
			ignore[_ARRAY] = true;
			ignore[_AS] = true;
			ignore[_ASENSITIVE] = true;
			ignore[_ASYMMETRIC] = true;
			ignore[_AT] = true;
			ignore[_ATOMIC] = true;
			ignore[_AUTHORIZATION] = true;
			ignore[_AVG] = true;
			ignore[_BEGIN] = true;
			ignore[_BETWEEN] = true;
			ignore[_BIGINT] = true;
			ignore[_BINARY] = true;
			ignore[_BLOB] = true;
			ignore[_BOOLEAN] = true;
			ignore[_BOTH] = true;

			// Any value without an explicit entry starts in state 8. These default values are 0,
			// 36, 65..90, 95, 97..122 apart from 101, 110, 117 and 120, and 126 upward, which is
			// exactly the set that state 8 continues on.
			start.DefaultState = 8;
			// Values 1 to 32 map to state 0 (kind 329). They reach that state only when
			// AllowSpaces is false, because otherwise NextToken skips them before the lookup.
			start[(int)1] = (int)0;
			start[(int)2] = (int)0;
			start[(int)3] = (int)0;
			start[(int)4] = (int)0;
			start[(int)5] = (int)0;
			start[(int)6] = (int)0;
			start[(int)7] = (int)0;
			start[(int)8] = (int)0;
			start[(int)9] = (int)0;
			start[(int)_COMMA] = (int)0;
			start[(int)_ABS] = (int)0;
			start[(int)_ALL] = (int)0;
			start[(int)_ALLOCATE] = (int)0;
			start[(int)_ALTER] = (int)0;
			start[(int)_AND] = (int)0;
			start[(int)_ANYTOKEN] = (int)0;
			start[(int)_ARE] = (int)0;
			start[(int)_ARRAY] = (int)0;
			start[(int)_AS] = (int)0;
			start[(int)_ASENSITIVE] = (int)0;
			start[(int)_ASYMMETRIC] = (int)0;
			start[(int)_AT] = (int)0;
			start[(int)_ATOMIC] = (int)0;
			start[(int)_AUTHORIZATION] = (int)0;
			start[(int)_AVG] = (int)0;
			start[(int)_BEGIN] = (int)0;
			start[(int)_BETWEEN] = (int)0;
			start[(int)_BIGINT] = (int)0;
			start[(int)_BINARY] = (int)0;
			start[(int)_BLOB] = (int)0;
			start[(int)_BOOLEAN] = (int)0;
			start[(int)_BOTH] = (int)0;
			// Value 33 enters state 57, and value 34 enters state 9, where the quoted-identifier
			// loop starts.
			start[(int)_BY] = (int)_CONVERT;
			start[(int)_CALL] = (int)9;
			start[(int)_CALLED] = (int)0;
			// Value 37 enters state 53 (kind 311), and value 39 enters state 12, where the kind-5
			// string body starts.
			start[(int)_CASCADED] = (int)_COMMIT;
			start[(int)_CASE] = (int)0;
			start[(int)_CAST] = (int)_ALL;
			// Values 40 to 45 go to one-character states, except 44, which goes to state 17 and
			// yields kind 10.
			start[(int)_CEIL] = (int)_CHARLENGTH;
			start[(int)_CEILING] = (int)_CHARACTER;
			start[(int)_CHAR] = (int)_CHARACTERLENGTH;
			// Value 46 enters state 61, and value 47 enters state 52. A 47 reaches the table only
			// after Comment0 has declined it.
			start[(int)_CHARLENGTH] = (int)_CLOSE;
			start[(int)_CHARACTER] = (int)_ARE;
			start[(int)_CHARACTERLENGTH] = (int)_COALESCE;
			start[(int)_CHECK] = (int)_COVARPOP;
			start[(int)_CLOB] = (int)_COLUMN;
			// Values 48 through 57 all enter state 23, the integer loop.
			start[(int)_CLOSE] = (int)_ATOMIC;
			start[(int)_COALESCE] = (int)_ATOMIC;
			start[(int)_COLLATE] = (int)_ATOMIC;
			start[(int)_COLLECT] = (int)_ATOMIC;
			start[(int)_COLUMN] = (int)_ATOMIC;
			start[(int)_COMMIT] = (int)_ATOMIC;
			start[(int)_CONDITION] = (int)_ATOMIC;
			start[(int)_CONNECT] = (int)_ATOMIC;
			start[(int)_CONSTRAINT] = (int)_ATOMIC;
			start[(int)_CONVERT] = (int)_ATOMIC;
			// Values 58 to 63 go to states 55, 42, 62, 46, 63 and 54 in that order. States 62 and
			// 63 look one character further ahead.
			start[(int)_CORR] = (int)_CONNECT;
			start[(int)_CORRESPONDING] = (int)_CHAR;
			start[(int)_COUNT] = (int)_COVARSAMP;
			start[(int)_COVARPOP] = (int)_CHECK;
			start[(int)_COVARSAMP] = (int)_CREATE;
			start[(int)_CREATE] = (int)_CONDITION;
			// Value 64, values 91 to 94 and value 96 produce kind 329 straight away.
			start[(int)_CROSS] = (int)0;
			start[(int)_DISTINCT] = (int)0;
			start[(int)_DOUBLE] = (int)0;
			start[(int)_DROP] = (int)0;
			start[(int)_DYNAMIC] = (int)0;
			start[(int)_ELEMENT] = (int)0;
			// These four values start identifiers that can turn into something else. Value 101 can
			// lead to the kind-99 sequence, 110 and 120 can prefix a 39-quoted literal, and 117
			// can prefix a 38 then 39 pair.
			start[(int)_EVERY] = (int)_BETWEEN;
			start[(int)_FETCH] = (int)_AUTHORIZATION;
			start[(int)_FROMTOKEN] = (int)_AVG;
			start[(int)_FUSION] = (int)_BEGIN;
			start[(int)_GRANT] = (int)0;
			// Value 124 enters state 50, which needs a second 124. Values 123 and 125 give kind
			// 329.
			start[(int)_GROUP] = (int)_COLLATE;
			start[(int)_GROUPING] = (int)0;
		}

		/// <summary>
		/// Called only on kind-3 tokens, after t.val is set. Kind is overwritten only on an exact
		/// match, so other text stays kind 3 and t.val keeps its original casing. For example
		/// "SeLeCt" gets kind 236 with val unchanged.
		/// </summary>
		public override void CheckLiteral(Token t) {
			// ToLowerInvariant ignores the current culture, so the comparison does not depend on
			// the culture of the thread.
			switch (t.val.ToLowerInvariant()) {
				// Kinds 11 to 298 match the named constants in order, one word for each kind
				// except 99.
				case "abs": t.kind = 11; break;
				case "all": t.kind = 12; break;
				case "allocate": t.kind = 13; break;
				case "alter": t.kind = 14; break;
				case "and": t.kind = 15; break;
				case "any": t.kind = 16; break;
				case "are": t.kind = 17; break;
				case "array": t.kind = 18; break;
				case "as": t.kind = 19; break;
				case "asensitive": t.kind = 20; break;
				case "asymmetric": t.kind = 21; break;
				case "at": t.kind = 22; break;
				case "atomic": t.kind = 23; break;
				case "authorization": t.kind = 24; break;
				case "avg": t.kind = 25; break;
				case "begin": t.kind = 26; break;
				case "between": t.kind = 27; break;
				case "bigint": t.kind = 28; break;
				case "binary": t.kind = 29; break;
				case "blob": t.kind = 30; break;
				case "boolean": t.kind = 31; break;
				case "both": t.kind = 32; break;
				case "by": t.kind = 33; break;
				case "call": t.kind = 34; break;
				case "called": t.kind = 35; break;
				case "cardinality": t.kind = 36; break;
				case "cascaded": t.kind = 37; break;
				case "case": t.kind = 38; break;
				case "cast": t.kind = 39; break;
				case "ceil": t.kind = 40; break;
				case "ceiling": t.kind = 41; break;
				case "char": t.kind = 42; break;
				case "char_length": t.kind = 43; break;
				case "character": t.kind = 44; break;
				case "character_length": t.kind = 45; break;
				case "check": t.kind = 46; break;
				case "clob": t.kind = 47; break;
				case "close": t.kind = 48; break;
				case "coalesce": t.kind = 49; break;
				case "collate": t.kind = 50; break;
				case "collect": t.kind = 51; break;
				case "column": t.kind = 52; break;
				case "commit": t.kind = 53; break;
				case "condition": t.kind = 54; break;
				case "connect": t.kind = 55; break;
				case "constraint": t.kind = 56; break;
				case "convert": t.kind = 57; break;
				case "corr": t.kind = 58; break;
				case "corresponding": t.kind = 59; break;
				case "count": t.kind = 60; break;
				case "covar_pop": t.kind = 61; break;
				case "covar_samp": t.kind = 62; break;
				case "create": t.kind = 63; break;
				case "cross": t.kind = 64; break;
				case "cube": t.kind = 65; break;
				case "cume_dist": t.kind = 66; break;
				case "current": t.kind = 67; break;
				case "current_date": t.kind = 68; break;
				case "current_default_transform_group": t.kind = 69; break;
				case "current_path": t.kind = 70; break;
				case "current_role": t.kind = 71; break;
				case "current_time": t.kind = 72; break;
				case "current_timestamp": t.kind = 73; break;
				case "current_transform_group_for_type": t.kind = 74; break;
				case "current_user": t.kind = 75; break;
				case "cursor": t.kind = 76; break;
				case "cycle": t.kind = 77; break;
				case "date": t.kind = 78; break;
				case "day": t.kind = 79; break;
				case "deallocate": t.kind = 80; break;
				case "dec": t.kind = 81; break;
				case "decimal": t.kind = 82; break;
				case "declare": t.kind = 83; break;
				case "default": t.kind = 84; break;
				case "delete": t.kind = 85; break;
				case "dense_rank": t.kind = 86; break;
				case "deref": t.kind = 87; break;
				case "describe": t.kind = 88; break;
				case "deterministic": t.kind = 89; break;
				case "disconnect": t.kind = 90; break;
				case "distinct": t.kind = 91; break;
				case "double": t.kind = 92; break;
				case "drop": t.kind = 93; break;
				case "dynamic": t.kind = 94; break;
				case "each": t.kind = 95; break;
				case "element": t.kind = 96; break;
				case "else": t.kind = 97; break;
				case "end": t.kind = 98; break;
				case "escape": t.kind = 100; break;
				case "every": t.kind = 101; break;
				case "except": t.kind = 102; break;
				case "exec": t.kind = 103; break;
				case "execute": t.kind = 104; break;
				case "exists": t.kind = 105; break;
				case "exp": t.kind = 106; break;
				case "external": t.kind = 107; break;
				case "extract": t.kind = 108; break;
				case "false": t.kind = 109; break;
				case "fetch": t.kind = 110; break;
				case "filter": t.kind = 111; break;
				case "float": t.kind = 112; break;
				case "floor": t.kind = 113; break;
				case "for": t.kind = 114; break;
				case "foreign": t.kind = 115; break;
				case "free": t.kind = 116; break;
				case "from": t.kind = 117; break;
				case "full": t.kind = 118; break;
				case "function": t.kind = 119; break;
				case "fusion": t.kind = 120; break;
				case "get": t.kind = 121; break;
				case "global": t.kind = 122; break;
				case "grant": t.kind = 123; break;
				case "group": t.kind = 124; break;
				case "grouping": t.kind = 125; break;
				case "having": t.kind = 126; break;
				case "hold": t.kind = 127; break;
				case "hour": t.kind = 128; break;
				case "identity": t.kind = 129; break;
				case "in": t.kind = 130; break;
				case "indicator": t.kind = 131; break;
				case "inner": t.kind = 132; break;
				case "inout": t.kind = 133; break;
				case "insensitive": t.kind = 134; break;
				case "insert": t.kind = 135; break;
				case "int": t.kind = 136; break;
				case "integer": t.kind = 137; break;
				case "intersect": t.kind = 138; break;
				case "intersection": t.kind = 139; break;
				case "interval": t.kind = 140; break;
				case "into": t.kind = 141; break;
				case "is": t.kind = 142; break;
				case "join": t.kind = 143; break;
				case "language": t.kind = 144; break;
				case "large": t.kind = 145; break;
				case "lateral": t.kind = 146; break;
				case "leading": t.kind = 147; break;
				case "left": t.kind = 148; break;
				case "like": t.kind = 149; break;
				case "ln": t.kind = 150; break;
				case "local": t.kind = 151; break;
				case "localtime": t.kind = 152; break;
				case "localtimestamp": t.kind = 153; break;
				case "lower": t.kind = 154; break;
				case "match": t.kind = 155; break;
				case "max": t.kind = 156; break;
				case "member": t.kind = 157; break;
				case "merge": t.kind = 158; break;
				case "method": t.kind = 159; break;
				case "min": t.kind = 160; break;
				case "minute": t.kind = 161; break;
				case "mod": t.kind = 162; break;
				case "modifies": t.kind = 163; break;
				case "module": t.kind = 164; break;
				case "month": t.kind = 165; break;
				case "multiset": t.kind = 166; break;
				case "national": t.kind = 167; break;
				case "natural": t.kind = 168; break;
				case "nchar": t.kind = 169; break;
				case "nclob": t.kind = 170; break;
				case "new": t.kind = 171; break;
				case "no": t.kind = 172; break;
				case "none": t.kind = 173; break;
				case "normalize": t.kind = 174; break;
				case "not": t.kind = 175; break;
				case "null": t.kind = 176; break;
				case "nullif": t.kind = 177; break;
				case "numeric": t.kind = 178; break;
				case "octet_length": t.kind = 179; break;
				case "of": t.kind = 180; break;
				case "old": t.kind = 181; break;
				case "on": t.kind = 182; break;
				case "only": t.kind = 183; break;
				case "open": t.kind = 184; break;
				case "or": t.kind = 185; break;
				case "order": t.kind = 186; break;
				case "out": t.kind = 187; break;
				case "outer": t.kind = 188; break;
				case "over": t.kind = 189; break;
				case "overlaps": t.kind = 190; break;
				case "overlay": t.kind = 191; break;
				case "parameter": t.kind = 192; break;
				case "partition": t.kind = 193; break;
				case "percent_rank": t.kind = 194; break;
				case "percentile_cont": t.kind = 195; break;
				case "percentile_disc": t.kind = 196; break;
				case "position": t.kind = 197; break;
				case "power": t.kind = 198; break;
				case "precision": t.kind = 199; break;
				case "prepare": t.kind = 200; break;
				case "primary": t.kind = 201; break;
				case "procedure": t.kind = 202; break;
				case "range": t.kind = 203; break;
				case "rank": t.kind = 204; break;
				case "reads": t.kind = 205; break;
				case "real": t.kind = 206; break;
				case "recursive": t.kind = 207; break;
				case "ref": t.kind = 208; break;
				case "references": t.kind = 209; break;
				case "referencing": t.kind = 210; break;
				case "regr_avgx": t.kind = 211; break;
				case "regr_avgy": t.kind = 212; break;
				case "regr_count": t.kind = 213; break;
				case "regr_intercept": t.kind = 214; break;
				case "regr_r2": t.kind = 215; break;
				case "regr_slope": t.kind = 216; break;
				case "regr_sxx": t.kind = 217; break;
				case "regr_sxy": t.kind = 218; break;
				case "regr_syy": t.kind = 219; break;
				case "release": t.kind = 220; break;
				case "result": t.kind = 221; break;
				case "return": t.kind = 222; break;
				case "returns": t.kind = 223; break;
				case "revoke": t.kind = 224; break;
				case "right": t.kind = 225; break;
				case "rollback": t.kind = 226; break;
				case "rollup": t.kind = 227; break;
				case "row": t.kind = 228; break;
				case "row_number": t.kind = 229; break;
				case "rows": t.kind = 230; break;
				case "savepoint": t.kind = 231; break;
				case "scope": t.kind = 232; break;
				case "scroll": t.kind = 233; break;
				case "search": t.kind = 234; break;
				case "second": t.kind = 235; break;
				case "select": t.kind = 236; break;
				case "sensitive": t.kind = 237; break;
				case "session_user": t.kind = 238; break;
				case "set": t.kind = 239; break;
				case "similar": t.kind = 240; break;
				case "smallint": t.kind = 241; break;
				case "some": t.kind = 242; break;
				case "specific": t.kind = 243; break;
				case "specifictype": t.kind = 244; break;
				case "sql": t.kind = 245; break;
				case "sqlexception": t.kind = 246; break;
				case "sqlstate": t.kind = 247; break;
				case "sqlwarning": t.kind = 248; break;
				case "sqrt": t.kind = 249; break;
				case "start": t.kind = 250; break;
				case "static": t.kind = 251; break;
				case "stddev_pop": t.kind = 252; break;
				case "stddev_samp": t.kind = 253; break;
				case "submultiset": t.kind = 254; break;
				case "substring": t.kind = 255; break;
				case "sum": t.kind = 256; break;
				case "symmetric": t.kind = 257; break;
				case "system": t.kind = 258; break;
				case "system_user": t.kind = 259; break;
				case "table": t.kind = 260; break;
				case "tablesample": t.kind = 261; break;
				case "then": t.kind = 262; break;
				case "time": t.kind = 263; break;
				case "timestamp": t.kind = 264; break;
				case "timezone_hour": t.kind = 265; break;
				case "timezone_minute": t.kind = 266; break;
				case "to": t.kind = 267; break;
				case "trailing": t.kind = 268; break;
				case "translate": t.kind = 269; break;
				case "translation": t.kind = 270; break;
				case "treat": t.kind = 271; break;
				case "trigger": t.kind = 272; break;
				case "trim": t.kind = 273; break;
				case "true": t.kind = 274; break;
				case "uescape": t.kind = 275; break;
				case "union": t.kind = 276; break;
				case "unique": t.kind = 277; break;
				case "unknown": t.kind = 278; break;
				case "unnest": t.kind = 279; break;
				case "update": t.kind = 280; break;
				case "upper": t.kind = 281; break;
				case "user": t.kind = 282; break;
				case "using": t.kind = 283; break;
				case "value": t.kind = 284; break;
				case "values": t.kind = 285; break;
				case "var_pop": t.kind = 286; break;
				case "var_samp": t.kind = 287; break;
				case "varchar": t.kind = 288; break;
				case "varying": t.kind = 289; break;
				case "when": t.kind = 290; break;
				case "whenever": t.kind = 291; break;
				case "where": t.kind = 292; break;
				case "width_bucket": t.kind = 293; break;
				case "window": t.kind = 294; break;
				case "with": t.kind = 295; break;
				case "within": t.kind = 296; break;
				case "without": t.kind = 297; break;
				case "year": t.kind = 298; break;

				// Kinds 302, 303 and 312 through 322 come only from here, because no state in
				// NextToken yields them.
				case "asc": t.kind = 302; break;
				case "desc": t.kind = 303; break;
				case "~": t.kind = 312; break;

				case "object": t.kind = 315; break;
				// Single letters match too, so an unquoted identifier that is exactly k, m or g,
				// in either case, stops being kind 3.
				case "k": t.kind = 316; break;
				case "m": t.kind = 317; break;
				case "g": t.kind = 318; break;
				case "characters": t.kind = 319; break;
				case "octets": t.kind = 320; break;
				case "zone": t.kind = 321; break;
				case "wthout": t.kind = 322; break;
				default: break;
			}
		}

		/// <summary>
		/// Returns one token per call and advances the shared reading position past it. Identifier
		/// tokens return early with val already set, and every other path sets val from the buffer
		/// at the end.
		/// </summary>
		public override Token NextToken() {
			while (ch!= -1 && AllowSpaces && ignore[ch]) NextCh();
			// Each comment reader returns true only after consuming a whole comment. The method
			// then calls itself to scan what follows, so consecutive comments nest one call per
			// comment.
			if (AllowComments) {
				if (ch== _CLOB && Comment0() ) return NextToken();
				if (ch== _CHARACTERLENGTH && Comment1() ) return NextToken();
			}
			// buf gathers the token text one valCh at a time. Each state appends the current
			// character before NextCh moves on.
			StringBuilder buf = new StringBuilder();
			Token t = new Token();
			// The position is taken after whitespace and comments are skipped, so it marks the
			// token's first character. The column is 1-based: with lineStart 10 and pos 14, col is
			// 5.
			t.pos.pos = pos;  t.pos.col = pos-lineStart+1;  t.pos.line = line;
			int state;
			// End of input gets state -1 before any start lookup, so start is never indexed with
			// -1.
			if (ch == -1) state = -1;
			 else state = (int) start[ch];
			// The first character is consumed before the switch, so every token other than end of
			// input covers at least one character, even a kind-329 error, and scanning keeps
			// moving forward.
			buf.Append(valCh); NextCh();
			if (state == -1) { t.kind = _EOF; }
			else {
			 switch (state) {
				// State 0 accepts nothing more, so the single consumed character becomes a
				// kind-329 token.
				case 0: t.kind = 329; break;
				// Digits after a leading 46: more of 48..57 stay here, and 101 moves to exponent
				// state 2. For example 46,53 gives kind 2.
				case 1:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 1;}
					else if (ch == _EVERY) { buf.Append(valCh); NextCh(); goto case 2; }
					else { t.kind = 2; break; }
				// After 101 the scanner needs a digit, or a 43 or 45 sign and then a digit.
				// Otherwise the token text so far becomes kind 329, with no backing up.
				case 2:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 4;}
					else if (ch == _CHARLENGTH || ch == _CHARACTERLENGTH) {buf.Append(valCh); NextCh(); goto case 3;}
					else {t.kind = 329; break;}
				// A sign has been read, so a digit is required.
				case 3:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 4;}
					else {t.kind = 329; break;}
				// Exponent digits loop until a non-digit, then kind 2.
				case 4:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 4;}
					else {t.kind = 2; break;}
				// Reached from the integer state 23 on 101. Like state 2, it needs a sign and
				// digit or a digit: 49,101,43,50 passes through 23, 5, 6 and 7 and gives kind 2,
				// while 49,101 followed by anything else gives kind 329 covering both.
				case 5:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 7;}
					else if (ch == _CHARLENGTH || ch == _CHARACTERLENGTH) {buf.Append(valCh); NextCh(); goto case 6;}
					else {t.kind = 329; break;}
				case 6:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 7;}
					else {t.kind = 329; break;}
				case 7:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 7;}
					else {t.kind = 2; break;}
				// Identifier loop. It keeps consuming any value in the default start set, then
				// sets val and runs CheckLiteral so that keywords get their own kind.
				case 8:
					if (ch == 0 || ch == _CARDINALITY || ch >= _CLOSE && ch <= _CONVERT || ch >= _CUBE && ch <= _DISCONNECT || ch == _EACH || ch >= _ELSE && ch <= _GLOBAL || ch >= _HAVING) {buf.Append(valCh); NextCh(); goto case 8;}
					else {t.kind = 3; t.val = buf.ToString(); CheckLiteral(t); return t;}
				// Quoted identifier body: anything except 34 and end of input is taken. End of
				// input before a closing 34 gives kind 329.
				case 9:
					if (ch != _CALL && ch != -1) {buf.Append(valCh); NextCh(); goto case 9;}
					else if (ch == _CALL) { buf.Append(valCh); NextCh(); goto case 10; }
					else {t.kind = 329; break;}
				// After a closing 34, a second 34 returns to the body as a doubled delimiter, and
				// anything else ends the token as kind 4. Trace 34,65,34,34,66,34: states 9, 9,
				// 10, 11, 11, 10, then kind 4, with the doubled pair kept in val.
				case 10:
					if (ch == _CALL) { buf.Append(valCh); NextCh(); goto case 11; }
					else {t.kind = 4; break;}
				// Repeats state 9 for the part after a doubled delimiter.
				case 11:
					if (ch != _CALL && ch != -1) {buf.Append(valCh); NextCh(); goto case 11;}
					else if (ch == _CALL) { buf.Append(valCh); NextCh(); goto case 10; }
					else {t.kind = 329; break;}
				// String body opened by 39. A 39 moves to state 28, which decides between closing
				// and a doubled 39.
				case 12:
					if (ch != _CAST && ch != -1) {buf.Append(valCh); NextCh(); goto case 12;}
					else if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 28; }
					else {t.kind = 329; break;}
				// Same body for a literal prefixed by 110 (entered from state 24), closing through
				// state 29 to kind 6.
				case 13:
					if (ch != _CAST && ch != -1) {buf.Append(valCh); NextCh(); goto case 13;}
					else if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 29; }
					else {t.kind = 329; break;}
				// After the 117 then 38 prefix, a 39 is required to open the body. Without it the
				// text becomes kind 329.
				case 14:
					if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 15; }
					else {t.kind = 329; break;}
				// Body for the 117-prefixed literal, closing through state 30 to kind 7.
				case 15:
					if (ch != _CAST && ch != -1) {buf.Append(valCh); NextCh(); goto case 15;}
					else if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 30; }
					else {t.kind = 329; break;}
				// Body for the 120-prefixed literal, closing through state 31 to kind 8.
				case 16:
					if (ch != _CAST && ch != -1) {buf.Append(valCh); NextCh(); goto case 16;}
					else if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 31; }
					else {t.kind = 329; break;}
				// Value 44 alone yields kind 10.
				case 17:
					{t.kind = _COMMA; break;}
				// States 18 to 22 need exactly 101, 120, 101, 99 after 101,110,100,45, and then
				// give kind 99. Any other value at any step gives kind 329 covering everything
				// read so far.
				case 18:
					if (ch == _EVERY) { buf.Append(valCh); NextCh(); goto case 19; }
					else {t.kind = 329; break;}
				case 19:
					if (ch == _FUSION) { buf.Append(valCh); NextCh(); goto case 20; }
					else {t.kind = 329; break;}
				case 20:
					if (ch == _EVERY) { buf.Append(valCh); NextCh(); goto case 21; }
					else {t.kind = 329; break;}
				case 21:
					if (ch == _ENDEXEC) { buf.Append(valCh); NextCh(); goto case 22; }
					else {t.kind = 329; break;}
				case 22:
					{t.kind = _ENDEXEC; break;}
				// Integer loop. 46 moves to the fraction state 32, 101 moves to exponent state 5,
				// and anything else ends the token as kind 1.
				case 23:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 23;}
					else if (ch == _CHECK) {buf.Append(valCh); NextCh(); goto case 32;}
					else if (ch == _EVERY) { buf.Append(valCh); NextCh(); goto case 5; }
					else {t.kind = 1; break;}
				// An identifier that began with 110. Identifier values continue in state 8, while
				// a 39 turns the token into a kind-6 literal.
				case 24:
					if (ch == 0 || ch == _CARDINALITY || ch >= _CLOSE && ch <= _CONVERT || ch >= _CUBE && ch <= _DISCONNECT || ch == _EACH || ch >= _ELSE && ch <= _GLOBAL || ch >= _HAVING) {buf.Append(valCh); NextCh(); goto case 8;}
					else if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 13; }
					else {t.kind = 3; t.val = buf.ToString(); CheckLiteral(t); return t;}
				// An identifier that began with 117. A 38 moves to state 14, which then expects
				// 39.
				case 25:
					if (ch == 0 || ch == _CARDINALITY || ch >= _CLOSE && ch <= _CONVERT || ch >= _CUBE && ch <= _DISCONNECT || ch == _EACH || ch >= _ELSE && ch <= _GLOBAL || ch >= _HAVING) {buf.Append(valCh); NextCh(); goto case 8;}
					else if (ch == _CASE) { buf.Append(valCh); NextCh(); goto case 14; }
					else {t.kind = 3; t.val = buf.ToString(); CheckLiteral(t); return t;}
				// An identifier that began with 120. A 39 starts the kind-8 literal body.
				case 26:
					if (ch == 0 || ch == _CARDINALITY || ch >= _CLOSE && ch <= _CONVERT || ch >= _CUBE && ch <= _DISCONNECT || ch == _EACH || ch >= _ELSE && ch <= _GLOBAL || ch >= _HAVING) {buf.Append(valCh); NextCh(); goto case 8;}
					else if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 16; }
					else {t.kind = 3; t.val = buf.ToString(); CheckLiteral(t); return t;}
				// An identifier that began with 101. Value 110 is left out of the identifier
				// ranges here so that it can go to state 33 and follow the kind-99 sequence.
				case 27:
					if (ch == 0 || ch == _CARDINALITY || ch >= _CLOSE && ch <= _CONVERT || ch >= _CUBE && ch <= _DISCONNECT || ch == _EACH || ch >= _ELSE && ch <= _FALSE || ch >= _FILTER && ch <= _GLOBAL || ch >= _HAVING) {buf.Append(valCh); NextCh(); goto case 8;}
					else if (ch == _FETCH) { buf.Append(valCh); NextCh(); goto case 33; }
					else {t.kind = 3; t.val = buf.ToString(); CheckLiteral(t); return t;}
				// A 39 right after the closing 39 goes back into the body as a doubled quote.
				// Anything else ends the token as kind 5.
				case 28:
					if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 12; }
					else {t.kind = 5; break;}
				// States 29 to 31 close the prefixed literals in the same way as state 28, giving
				// kinds 6, 7 and 8.
				case 29:
					if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 13; }
					else {t.kind = 6; break;}
				case 30:
					if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 15; }
					else {t.kind = 7; break;}
				case 31:
					if (ch == _CAST) { buf.Append(valCh); NextCh(); goto case 16; }
					else {t.kind = 8; break;}
				// Integer followed by 46. More digits go to 34 and 101 goes to the exponent, but
				// the token is already kind 2 with no digits after the 46: 49,46 gives kind 2.
				case 32:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 34;}
					else if (ch == _EVERY) { buf.Append(valCh); NextCh(); goto case 35; }
					else {t.kind = 2; break;}
				// Value 100 is left out of the identifier ranges so that 101,110,100 can reach
				// state 36.
				case 33:
					if (ch == 0 || ch == _CARDINALITY || ch >= _CLOSE && ch <= _CONVERT || ch >= _CUBE && ch <= _DISCONNECT || ch == _EACH || ch >= _ELSE && ch <= _ENDEXEC || ch >= _EVERY && ch <= _GLOBAL || ch >= _HAVING) {buf.Append(valCh); NextCh(); goto case 8;}
					else if (ch == _ESCAPE) { buf.Append(valCh); NextCh(); goto case 36; }
					else {t.kind = 3; t.val = buf.ToString(); CheckLiteral(t); return t;}
				// Fraction digits. The next 101 moves to the exponent states 37, 40 and 41.
				case 34:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 34;}
					else if (ch == _EVERY) { buf.Append(valCh); NextCh(); goto case 37; }
					else {t.kind = 2; break;}
				// Exponent right after an integer and 46, with the same sign-then-digit rule as
				// state 2.
				case 35:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 38;}
					else if (ch == _CHARLENGTH || ch == _CHARACTERLENGTH) {buf.Append(valCh); NextCh(); goto case 39;}
					else {t.kind = 329; break;}
				// Only a 45 here continues toward kind 99. Identifier values still fall back to
				// state 8, so 101,110,100,95 is an ordinary identifier.
				case 36:
					if (ch == 0 || ch == _CARDINALITY || ch >= _CLOSE && ch <= _CONVERT || ch >= _CUBE && ch <= _DISCONNECT || ch == _EACH || ch >= _ELSE && ch <= _GLOBAL || ch >= _HAVING) {buf.Append(valCh); NextCh(); goto case 8;}
					else if (ch == _CHARACTERLENGTH) { buf.Append(valCh); NextCh(); goto case 18; }
					else {t.kind = 3; t.val = buf.ToString(); CheckLiteral(t); return t;}
				// Exponent after fraction digits: a digit or a signed digit is required, otherwise
				// kind 329.
				case 37:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 40;}
					else if (ch == _CHARLENGTH || ch == _CHARACTERLENGTH) {buf.Append(valCh); NextCh(); goto case 41;}
					else {t.kind = 329; break;}
				case 38:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 38;}
					else {t.kind = 2; break;}
				case 39:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 38;}
					else {t.kind = 329; break;}
				case 40:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 40;}
					else {t.kind = 2; break;}
				case 41:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 40;}
					else {t.kind = 329; break;}
				// States 42 to 49 and the other single-step states below yield a fixed kind as
				// soon as their one character is consumed.
				case 42:
					{t.kind = 299; break;}
				case 43:
					{t.kind = 300; break;}
				case 44:
					{t.kind = 301; break;}
				case 45:
					{t.kind = 304; break;}
				case 46:
					{t.kind = 305; break;}
				case 47:
					{t.kind = 306; break;}
				case 48:
					{t.kind = 307; break;}
				case 49:
					{t.kind = 308; break;}
				// A second 124 is needed for kind 309. A lone 124 gives kind 329.
				case 50:
					if (ch == _GROUP) { buf.Append(valCh); NextCh(); goto case 51; }
					else {t.kind = 329; break;}
				case 51:
					{t.kind = 309; break;}
				case 52:
					{t.kind = 310; break;}
				case 53:
					{t.kind = 311; break;}
				case 54:
					{t.kind = 313; break;}
				case 55:
					{t.kind = 314; break;}
				case 56:
					{t.kind = 323; break;}
				// Value 33 alone gives kind 329. Only 33 followed by 61 gives kind 324.
				case 57:
					if (ch == _COVARPOP) { buf.Append(valCh); NextCh(); goto case 58; }
					else {t.kind = 329; break;}
				case 58:
					{t.kind = 324; break;}
				case 59:
					{t.kind = 325; break;}
				case 60:
					{t.kind = 327; break;}
				// After a 46, a digit makes a fractional number starting in state 1, a 42 gives
				// kind 306, and anything else gives kind 9.
				case 61:
					if (ch >= _CLOSE && ch <= _CONVERT) {buf.Append(valCh); NextCh(); goto case 1;}
					else if (ch == _CHAR) { buf.Append(valCh); NextCh(); goto case 47; }
					else {t.kind = 9; break;}
				// After a 60, a 62 gives 323, a 61 gives 325, and anything else leaves the single
				// character as kind 326.
				case 62:
					if (ch == _COVARSAMP) { buf.Append(valCh); NextCh(); goto case 56; }
					else if (ch == _COVARPOP) { buf.Append(valCh); NextCh(); goto case 59; }
					else {t.kind = 326; break;}
				// After a 62, a 61 gives 327, and anything else gives 328.
				case 63:
					if (ch == _COVARPOP) {buf.Append(valCh); NextCh(); goto case 60;}
					else {t.kind = 328; break;}
			}
			}
			// Reached by every kind except 3, which returns earlier with val set before
			// CheckLiteral.
			t.val = buf.ToString();
			return t;
		}

		/// <summary>
		/// Reads a block comment that opens with 47 then 42 and closes at the first 42 then 47.
		/// Returns true once the closing pair is consumed.
		/// </summary>
		protected bool Comment0() {
			// The position, buffer offset and current characters are saved first so that a failed
			// peek at the second character can be undone completely.
			int level = 1, line0 = line, lineStart0 = lineStart;
			int oldPos = pos;
			int oldBufferPos = fBuffer.Pos;
			int oldCh = ch;
			char oldValCh = valCh;
			// Peeks at the character after the 47. Only a 42 commits to reading a comment.
			NextCh();
			if (ch == _CHAR) {
				NextCh();
				for(;;) {
					// A 42 not followed by 47 is not consumed a second time. The loop checks the
					// current character again, so a run such as 42,42,47 still closes the comment.
					if (ch == _CHAR ) {
						NextCh();
						if (ch == _CLOB){
							// level starts at 1 and nothing raises it, so the first closing pair
							// ends the comment and block comments do not nest.
							level--;
							// oldEols records how many lines the comment advanced, then the
							// closing 47 is consumed.
							if (level == 0) { oldEols = line - line0; NextCh(); return true; }
							NextCh();
						}
					} else if (ch == -1) return false;
					else NextCh();
				}
			} else {
				// On a failed peek at 13, line is decremented and lineStart put back alongside the
				// restored position.
				if (ch == _ALLOCATE) {line--; lineStart = lineStart0;}
				// Restores the position, buffer offset, ch and valCh, so NextToken scans the 47 as
				// an ordinary token through start (state 52, kind 310). When end of input ends the
				// loop instead, nothing is restored and NextToken goes on to produce the
				// end-of-input token.
				pos = oldPos;
				fBuffer.Pos = oldBufferPos; ch = oldCh; valCh = oldValCh;
				return false;
			}
		}

		/// <summary>
		/// Reads a line comment opened by '-' '-' and ending at the first carriage return (code
		/// 13) or line feed (code 10), which is consumed. End of input before it returns false. A file
		/// ending in a line comment with no final line break therefore does not count as a skipped
		/// comment.
		/// </summary>
		protected bool Comment1() {
			// The same saved values as in Comment0 let a single 45 be handed back untouched.
			int level = 1, line0 = line, lineStart0 = lineStart;
			int oldPos = pos;
			int oldBufferPos = fBuffer.Pos;
			int oldCh = ch;
			char oldValCh = valCh;
			NextCh();
			// Only a second 45 commits to a line comment. Otherwise the first 45 is restored and
			// scanned as the one-character kind 308.
			if (ch == _CHARACTERLENGTH) {
				NextCh();
				for(;;) {
					if (ch == _ALLOCATE || ch == 10) {
						level--;
						// The first line break ends the comment because level starts at 1. oldEols
						// records the lines passed and the break itself is consumed.
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					} else if (ch == -1) return false;
					else NextCh();
				}
			} else {
				// Same undo as in Comment0: line and lineStart are adjusted when the peeked value
				// is 13, then the saved reading state is restored.
				if (ch == _ALLOCATE) {line--; lineStart = lineStart0;}
				pos = oldPos;
				fBuffer.Pos = oldBufferPos; ch = oldCh; valCh = oldValCh;
				return false;
			}
		}

	} // end Scanner
}
