using System;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class OracleScanner : BaseScanner
	{
		/// <summary>
		/// Size of the character-code range. ignore[ch] and start[ch] are indexed by the current
		/// character, so codes run from 0 to 65535.
		/// </summary>
		public const int charSetSize = 65536;
		public const int maxT = 266;
		/// <summary>
		/// Kind given to any character sequence that no state accepts, such as a lone '#' or "1e"
		/// with no exponent digits.
		/// </summary>
		public const int noSym =266;
		public const int _EOF =0;
		/// <summary>
		/// Token kinds 1 to 8 are the literal and identifier classes that NextToken's end states
		/// assign directly. Keyword kinds begin at 9 and are only assigned by CheckLiteral.
		/// </summary>
		public const int _integer =1;
		public const int _Real =2;
		public const int _ODBCDateTime =3;
		public const int _NonQuotedIdentifier =4;
		public const int _QuotedIdentifier =5;
		public const int _HexLiteral =6;
		public const int _ASCIIStringLiteral =7;
		public const int _UnicodeStringLiteral =8;
		public const int _AVG =9;
		public const int _SUM =10;
		public const int _COUNT =11;
		public const int _MAX =12;
		public const int _MIN =13;
		public const int _STDEV =14;
		public const int _STDEVP =15;
		public const int _VAR =16;
		public const int _VARP =17;
		public const int _ACCESS =18;
		public const int _ADD =19;
		public const int _ALL =20;
		public const int _ALTER =21;
		public const int _AND =22;
		public const int _ANYTOKEN =23;
		public const int _AS =24;
		public const int _ASC =25;
		public const int _AUDIT =26;
		public const int _BETWEEN =27;
		public const int _BY =28;
		public const int _CHAR =29;
		public const int _CHECK =30;
		public const int _CLUSTER =31;
		public const int _COLUMN =32;
		public const int _COMMENT =33;
		public const int _COMPRESS =34;
		public const int _CONNECT =35;
		public const int _CREATE =36;
		public const int _CURRENT =37;
		public const int _DATE =38;
		public const int _DECIMAL =39;
		public const int _DEFAULT =40;
		public const int _DELETE =41;
		public const int _DESC =42;
		public const int _DISTINCT =43;
		public const int _DROP =44;
		public const int _ELSE =45;
		public const int _EXCLUSIVE =46;
		public const int _EXISTS =47;
		public const int _FILE =48;
		public const int _FLOAT =49;
		public const int _FOR =50;
		public const int _FROMTOKEN =51;
		public const int _GRANT =52;
		public const int _GROUP =53;
		public const int _HAVING =54;
		public const int _IDENTIFIED =55;
		public const int _IMMEDIATE =56;
		public const int _IN =57;
		public const int _INCREMENT =58;
		public const int _INDEX =59;
		public const int _INITIAL =60;
		public const int _INSERT =61;
		public const int _INTEGER =62;
		public const int _INTERSECT =63;
		public const int _INTO =64;
		public const int _IS =65;
		public const int _LEVEL =66;
		public const int _LIKE =67;
		public const int _LOCK =68;
		public const int _LONG =69;
		public const int _MAXEXTENTS =70;
		public const int _MINUS =71;
		public const int _MLSLABEL =72;
		public const int _MODE =73;
		public const int _MODIFY =74;
		public const int _NOAUDIT =75;
		public const int _NOCOMPRESS =76;
		public const int _NOT =77;
		public const int _NOWAIT =78;
		public const int _NULL =79;
		public const int _NUMBER =80;
		public const int _OF =81;
		public const int _OFFLINE =82;
		public const int _ON =83;
		public const int _ONLINE =84;
		public const int _OPTION =85;
		public const int _OR =86;
		public const int _ORDER =87;
		public const int _PCTFREE =88;
		public const int _PRIOR =89;
		public const int _PRIVILEGES =90;
		public const int _PUBLIC =91;
		public const int _RAW =92;
		public const int _RENAME =93;
		public const int _RESOURCE =94;
		public const int _REVOKE =95;
		public const int _ROW =96;
		public const int _ROWS =97;
		public const int _SELECT =98;
		public const int _SESSION =99;
		public const int _SET =100;
		public const int _SHARE =101;
		public const int _SIZE =102;
		public const int _SMALLINT =103;
		public const int _START =104;
		public const int _SUCCESSFUL =105;
		public const int _SYNONYM =106;
		public const int _SYSDATE =107;
		public const int _TABLE =108;
		public const int _THEN =109;
		public const int _TOTOKEN =110;
		public const int _TRIGGER =111;
		public const int _UID =112;
		public const int _UNION =113;
		public const int _UNIQUE =114;
		public const int _UPDATE =115;
		public const int _USER =116;
		public const int _VALIDATE =117;
		public const int _VALUES =118;
		public const int _VARCHAR =119;
		public const int _VARCHAR2 =120;
		public const int _VIEW =121;
		public const int _WHENEVER =122;
		public const int _WHERE =123;
		public const int _WITH =124;
		
		public override void InitInternal()
		{
			// ignore is indexed by character code, not token kind. The named constants here only
			// supply the numbers 1 to 32, so these lines mark every control character and the
			// space as skippable before a token. Code 0 is not marked.
			ignore[1]=true;	ignore[2]=true;	ignore[3]=true;	ignore[4]=true;
			ignore[5]=true;	ignore[6]=true;	ignore[7]=true;	ignore[8]=true;
			ignore[9]=true;	ignore[_SUM]=true;	ignore[_COUNT]=true;	ignore[_MAX]=true;
			ignore[_MIN]=true;	ignore[_STDEV]=true;	ignore[_STDEVP]=true;	ignore[_VAR]=true;
			ignore[_VARP]=true;	ignore[_ACCESS]=true;	ignore[_ADD]=true;	ignore[_ALL]=true;
			ignore[_ALTER]=true;	ignore[_AND]=true;	ignore[_ANYTOKEN]=true;	ignore[_AS]=true;
			ignore[_ASC]=true;	ignore[_AUDIT]=true;	ignore[_BETWEEN]=true;	ignore[_BY]=true;
			ignore[_CHAR]=true;	ignore[_CHECK]=true;	ignore[_CLUSTER]=true;	ignore[_COLUMN]=true;
			// start is also keyed by character code, and each value is a NextToken state.
			// DefaultState is set to 18 (the value of _ACCESS), which is the identifier loop.
			// Letters and other characters without an entry below therefore begin identifiers.
			start.DefaultState = _ACCESS;
			// State 0 makes NextToken return noSym after one character. For codes 1 to 32 this is
			// only reached when AllowSpaces is false, because otherwise they are skipped first.
			start[1] = 0; 
			start[2] = 0; 
			start[3] = 0; 
			start[4] = 0; 
			start[5] = 0; 
			start[6] = 0; 
			start[7] = 0; 
			start[8] = 0; 
			start[9] = 0; 
			start[_SUM] = 0; 
			start[_COUNT] = 0; 
			start[_MAX] = 0; 
			start[_MIN] = 0; 
			start[_STDEV] = 0; 
			start[_STDEVP] = 0; 
			start[_VAR] = 0; 
			start[_VARP] = 0; 
			start[_ACCESS] = 0; 
			start[_ADD] = 0; 
			start[_ALL] = 0; 
			start[_ALTER] = 0; 
			start[_AND] = 0; 
			start[_ANYTOKEN] = 0; 
			start[_AS] = 0; 
			start[_ASC] = 0; 
			start[_AUDIT] = 0; 
			start[_BETWEEN] = 0; 
			start[_BY] = 0; 
			start[_CHAR] = 0; 
			start[_CHECK] = 0; 
			start[_CLUSTER] = 0; 
			start[_COLUMN] = 0; 
			// Code 33 '!' enters state 66, which accepts only "!=", "!>" or "!<". A '!' on its own
			// yields noSym.
			start[_COMMENT] = _LEVEL; 
			// Code 34 '"' enters state 20, a double-quoted identifier that runs to the next '"'.
			start[_COMPRESS] = _ALL; 
			// '#', '$', '%' and '&' (codes 35 to 38) cannot start a token and yield noSym.
			start[_CONNECT] = 0; 
			start[_CREATE] = 0; 
			start[_CURRENT] = 0; 
			start[_DATE] = 0; 
			// Code 39, the single quote, enters state 24, the plain string literal with '' as an
			// embedded quote.
			start[_DECIMAL] = _AS; 
			// Codes 40 to 45 and 47 ('(' ')' '*' '+' ',' '-' '/') go to states that each end at
			// once with one fixed kind. For example, '(' becomes kind 127 through state 44.
			start[_DEFAULT] = _DROP; 
			start[_DELETE] = _ELSE; 
			start[_DESC] = _GRANT; 
			start[_DISTINCT] = _FILE; 
			start[_DROP] = _DISTINCT; 
			start[_ELSE] = _FLOAT; 
			start[_EXCLUSIVE] = _INTERSECT; 
			start[_EXISTS] = _GROUP; 
			// '0' enters state 31 rather than 30, because only a leading zero may be followed by
			// the 'x' of a hex literal. Digits 1 to 9 go to state 30 below.
			start[_FILE] = _CLUSTER; 
			start[_FLOAT] = _CHECK; 
			start[_FOR] = _CHECK; 
			start[_FROMTOKEN] = _CHECK; 
			start[_GRANT] = _CHECK; 
			start[_GROUP] = _CHECK; 
			start[_HAVING] = _CHECK; 
			start[_IDENTIFIED] = _CHECK; 
			start[_IMMEDIATE] = _CHECK; 
			start[_IN] = _CHECK; 
			// ':' becomes kind 162 through state 55, and ';' (code 59, the _DESC entry) becomes
			// kind 125 through state 42.
			start[_INCREMENT] = _IDENTIFIED; 
			start[_INDEX] = _DESC; 
			// '<' enters state 65, which also reads "<>" and "<=". '=' (code 61) goes to state 46
			// and kind 138.
			start[_INITIAL] = _IS; 
			start[_INSERT] = _EXCLUSIVE; 
			// '>' enters state 67, which also reads ">=". '?' (code 63) goes to state 47 and kind
			// 140.
			start[_INTEGER] = _LIKE; 
			start[_INTERSECT] = _HAVING; 
			// '@' (code 64) yields noSym.
			start[_INTO] = 0; 
			// '[' (code 91) enters state 64, a bracket-quoted identifier. If input ends right
			// after the '[', the token gets kind 139 instead.
			start[_PUBLIC] = _INTO; 
			start[_RAW] = 0; 
			start[_RENAME] = _EXISTS; 
			// '^', '_' and '`' (codes 94 to 96) yield noSym, so an identifier cannot begin with an
			// underscore even though state 18 accepts one later.
			start[_RESOURCE] = 0; 
			start[_REVOKE] = 0; 
			start[_ROW] = 0; 
			// 'n' (code 110) enters state 32 instead of the default. This lets "n'...'" become a
			// national string while "n" followed by identifier characters stays an identifier.
			start[_TOTOKEN] = _COLUMN; 
			// '{' (code 123) enters state 8, the brace-delimited date/time escape that ends in
			// kind 3.
			start[_WHERE] = 8; 
			// '|' (code 124) enters state 50. Only "||" forms a token (kind 158), and a single '|'
			// gives noSym.
			start[_WITH] = _FOR; 
			// '}' (code 125) yields noSym when it starts a token. It is only accepted as the
			// closing brace inside state 14 or 15.
			start[125]= 0;
		}
		/// <summary>
		/// Runs on identifier text only: NextToken calls it from states 18 and 32 after setting
		/// kind 4. Matching is case-insensitive through ToLowerInvariant, so "Select" and "SELECT"
		/// both become _SELECT. A word with no case keeps kind 4.
		/// </summary>
		public override void CheckLiteral(Token t) {
			switch (t.val.ToLowerInvariant()) {
				case "avg":
	t.kind = 9;
	break;
				case "sum":
	t.kind = _SUM;
	break;
				case "count":
	t.kind = _COUNT;
	break;
				case "max":
	t.kind = _MAX;
	break;
				case "min":
	t.kind = _MIN;
	break;
				case "stdev":
	t.kind = _STDEV;
	break;
				case "stdevp":
	t.kind = _STDEVP;
	break;
				case "var":
	t.kind = _VAR;
	break;
				case "varp":
	t.kind = _VARP;
	break;
				case "access":
	t.kind = _ACCESS;
	break;
				case "add":
	t.kind = _ADD;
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
				case "audit":
	t.kind = _AUDIT;
	break;
				case "between":
	t.kind = _BETWEEN;
	break;
				case "by":
	t.kind = _BY;
	break;
				case "char":
	t.kind = _CHAR;
	break;
				case "check":
	t.kind = _CHECK;
	break;
				case "cluster":
	t.kind = _CLUSTER;
	break;
				case "column":
	t.kind = _COLUMN;
	break;
				case "comment":
	t.kind = _COMMENT;
	break;
				case "compress":
	t.kind = _COMPRESS;
	break;
				case "connect":
	t.kind = _CONNECT;
	break;
				case "create":
	t.kind = _CREATE;
	break;
				case "current":
	t.kind = _CURRENT;
	break;
				case "date":
	t.kind = _DATE;
	break;
				case "decimal":
	t.kind = _DECIMAL;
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
				case "distinct":
	t.kind = _DISTINCT;
	break;
				case "drop":
	t.kind = _DROP;
	break;
				case "else":
	t.kind = _ELSE;
	break;
				case "exclusive":
	t.kind = _EXCLUSIVE;
	break;
				case "exists":
	t.kind = _EXISTS;
	break;
				case "file":
	t.kind = _FILE;
	break;
				case "float":
	t.kind = _FLOAT;
	break;
				case "for":
	t.kind = _FOR;
	break;
				case "from":
	t.kind = _FROMTOKEN;
	break;
				case "grant":
	t.kind = _GRANT;
	break;
				case "group":
	t.kind = _GROUP;
	break;
				case "having":
	t.kind = _HAVING;
	break;
				case "identified":
	t.kind = _IDENTIFIED;
	break;
				case "immediate":
	t.kind = _IMMEDIATE;
	break;
				case "in":
	t.kind = _IN;
	break;
				case "increment":
	t.kind = _INCREMENT;
	break;
				case "index":
	t.kind = _INDEX;
	break;
				case "initial":
	t.kind = _INITIAL;
	break;
				case "insert":
	t.kind = _INSERT;
	break;
				case "integer":
	t.kind = _INTEGER;
	break;
				case "intersect":
	t.kind = _INTERSECT;
	break;
				case "into":
	t.kind = _INTO;
	break;
				case "is":
	t.kind = _IS;
	break;
				case "level":
	t.kind = _LEVEL;
	break;
				case "like":
	t.kind = _LIKE;
	break;
				case "lock":
	t.kind = _LOCK;
	break;
				case "long":
	t.kind = _LONG;
	break;
				case "maxextents":
	t.kind = _MAXEXTENTS;
	break;
				case "minus":
	t.kind = _MINUS;
	break;
				case "mlslabel":
	t.kind = _MLSLABEL;
	break;
				case "mode":
	t.kind = _MODE;
	break;
				case "modify":
	t.kind = _MODIFY;
	break;
				case "noaudit":
	t.kind = _NOAUDIT;
	break;
				case "nocompress":
	t.kind = _NOCOMPRESS;
	break;
				case "not":
	t.kind = _NOT;
	break;
				case "nowait":
	t.kind = _NOWAIT;
	break;
				case "null":
	t.kind = _NULL;
	break;
				case "number":
	t.kind = _NUMBER;
	break;
				case "of":
	t.kind = _OF;
	break;
				case "offline":
	t.kind = _OFFLINE;
	break;
				case "on":
	t.kind = _ON;
	break;
				case "online":
	t.kind = _ONLINE;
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
				case "pctfree":
	t.kind = _PCTFREE;
	break;
				case "prior":
	t.kind = _PRIOR;
	break;
				case "privileges":
	t.kind = _PRIVILEGES;
	break;
				case "public":
	t.kind = _PUBLIC;
	break;
				case "raw":
	t.kind = _RAW;
	break;
				case "rename":
	t.kind = _RENAME;
	break;
				case "resource":
	t.kind = _RESOURCE;
	break;
				case "revoke":
	t.kind = _REVOKE;
	break;
				case "row":
	t.kind = _ROW;
	break;
				case "rows":
	t.kind = _ROWS;
	break;
				case "select":
	t.kind = _SELECT;
	break;
				case "session":
	t.kind = _SESSION;
	break;
				case "set":
	t.kind = _SET;
	break;
				case "share":
	t.kind = _SHARE;
	break;
				case "size":
	t.kind = _SIZE;
	break;
				case "smallint":
	t.kind = _SMALLINT;
	break;
				case "start":
	t.kind = _START;
	break;
				case "successful":
	t.kind = _SUCCESSFUL;
	break;
				case "synonym":
	t.kind = _SYNONYM;
	break;
				case "sysdate":
	t.kind = _SYSDATE;
	break;
				case "table":
	t.kind = _TABLE;
	break;
				case "then":
	t.kind = _THEN;
	break;
				case "to":
	t.kind = _TOTOKEN;
	break;
				case "trigger":
	t.kind = _TRIGGER;
	break;
				case "uid":
	t.kind = _UID;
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
				case "user":
	t.kind = _USER;
	break;
				case "validate":
	t.kind = _VALIDATE;
	break;
				case "values":
	t.kind = _VALUES;
	break;
				case "varchar":
	t.kind = _VARCHAR;
	break;
				case "varchar2":
	t.kind = _VARCHAR2;
	break;
				case "view":
	t.kind = _VIEW;
	break;
				case "whenever":
	t.kind = _WHENEVER;
	break;
				case "where":
	t.kind = _WHERE;
	break;
				case "with":
	t.kind = _WITH;
	break;
				// From here on, kinds have no named constants. The numbers skipped in this list
				// (125 to 128, 138 to 140, 156 to 162, 202, 221, 258 to 265) are the punctuation
				// and operator kinds that NextToken assigns.
				case "nocycle":
					t.kind = 129;
					break;
				case "model":
					t.kind = 130;
					break;
				case "main":
					t.kind = 131;
					break;
				case "rules":
					t.kind = 132;
					break;
				case "upsert":
					t.kind = 133;
					break;
				case "automatic":
					t.kind = 134;
					break;
				case "sequential":
					t.kind = 135;
					break;
				case "iterate":
					t.kind = 136;
					break;
				case "until":
					t.kind = 137;
					break;
				case "reference":
					t.kind = 141;
					break;
				case "dimension":
					t.kind = 142;
					break;
				case "measures":
					t.kind = 143;
					break;
				case "partition":
					t.kind = 144;
					break;
				case "return":
					t.kind = 145;
					break;
				case "updated":
					t.kind = 146;
					break;
				case "ignore":
					t.kind = 147;
					break;
				case "nav":
					t.kind = 148;
					break;
				case "keep":
					t.kind = 149;
					break;
				case "single":
					t.kind = 150;
					break;
				case "wait":
					t.kind = 151;
					break;
				case "true":
					t.kind = 152;
					break;
				case "false":
					t.kind = 153;
					break;
				case "escape":
					t.kind = 154;
					break;
				case "some":
					t.kind = 155;
					break;
				case "over":
					t.kind = 163;
					break;
				case "range":
					t.kind = 164;
					break;
				case "unbounded":
					t.kind = 165;
					break;
				case "preceding":
					t.kind = 166;
					break;
				case "following":
					t.kind = 167;
					break;
				case "byte":
					t.kind = 168;
					break;
				case "nvarchar2":
					t.kind = 169;
					break;
				case "binary_float":
					t.kind = 170;
					break;
				case "binary_double":
					t.kind = 171;
					break;
				case "long_raw":
					t.kind = 172;
					break;
				case "rowid":
					t.kind = 173;
					break;
				case "urowid":
					t.kind = 174;
					break;
				case "nchar":
					t.kind = 175;
					break;
				case "clob":
					t.kind = 176;
					break;
				case "nclob":
					t.kind = 177;
					break;
				case "blob":
					t.kind = 178;
					break;
				case "bfile":
					t.kind = 179;
					break;
				case "int":
					t.kind = 180;
					break;
				case "real":
					t.kind = 181;
					break;
				case "double":
					t.kind = 182;
					break;
				case "precision":
					t.kind = 183;
					break;
				case "national":
					t.kind = 184;
					break;
				case "character":
					t.kind = 185;
					break;
				case "varying":
					t.kind = 186;
					break;
				case "bit":
					t.kind = 187;
					break;
				case "dec":
					t.kind = 188;
					break;
				case "numeric":
					t.kind = 189;
					break;
				case "time":
					t.kind = 190;
					break;
				case "timestamp":
					t.kind = 191;
					break;
				case "local":
					t.kind = 192;
					break;
				case "zone":
					t.kind = 193;
					break;
				case "interval":
					t.kind = 194;
					break;
				case "second":
					t.kind = 195;
					break;
				case "year":
					t.kind = 196;
					break;
				case "month":
					t.kind = 197;
					break;
				case "day":
					t.kind = 198;
					break;
				case "hour":
					t.kind = 199;
					break;
				case "minute":
					t.kind = 200;
					break;
				case "cast":
					t.kind = 201;
					break;
				case "only":
					t.kind = 203;
					break;
				case "read":
					t.kind = 204;
					break;
				case "constraint":
					t.kind = 205;
					break;
				case "subpartition":
					t.kind = 206;
					break;
				case "sample":
					t.kind = 207;
					break;
				case "block":
					t.kind = 208;
					break;
				case "seed":
					t.kind = 209;
					break;
				case "cross":
					t.kind = 210;
					break;
				case "join":
					t.kind = 211;
					break;
				case "inner":
					t.kind = 212;
					break;
				case "left":
					t.kind = 213;
					break;
				case "right":
					t.kind = 214;
					break;
				case "full":
					t.kind = 215;
					break;
				case "outer":
					t.kind = 216;
					break;
				case "substring":
					t.kind = 217;
					break;
				case "case":
					t.kind = 218;
					break;
				case "when":
					t.kind = 219;
					break;
				case "end":
					t.kind = 220;
					break;
				case "rownum":
					t.kind = 222;
					break;
				case "auto":
					t.kind = 223;
					break;
				case "base64":
					t.kind = 224;
					break;
				case "binary":
					t.kind = 225;
					break;
				case "concat":
					t.kind = 226;
					break;
				case "cube":
					t.kind = 227;
					break;
				case "elements":
					t.kind = 228;
					break;
				case "expand":
					t.kind = 229;
					break;
				case "explicit":
					t.kind = 230;
					break;
				case "fast":
					t.kind = 231;
					break;
				case "fastfirstrow":
					t.kind = 232;
					break;
				case "force":
					t.kind = 233;
					break;
				case "hash":
					t.kind = 234;
					break;
				case "keepfixed":
					t.kind = 235;
					break;
				case "loop":
					t.kind = 236;
					break;
				case "maxdop":
					t.kind = 237;
					break;
				case "merge":
					t.kind = 238;
					break;
				case "nolock":
					t.kind = 239;
					break;
				case "paglock":
					t.kind = 240;
					break;
				case "readcommited":
					t.kind = 241;
					break;
				case "readpast":
					t.kind = 242;
					break;
				case "readuncommited":
					t.kind = 243;
					break;
				case "remote":
					t.kind = 244;
					break;
				case "repeatableread":
					t.kind = 245;
					break;
				case "robust":
					t.kind = 246;
					break;
				case "rollup":
					t.kind = 247;
					break;
				case "rowlock":
					t.kind = 248;
					break;
				case "serializable":
					t.kind = 249;
					break;
				case "tablock":
					t.kind = 250;
					break;
				case "tablockx":
					t.kind = 251;
					break;
				case "ties":
					t.kind = 252;
					break;
				case "updlock":
					t.kind = 253;
					break;
				case "views":
					t.kind = 254;
					break;
				case "xlock":
					t.kind = 255;
					break;
				case "xml":
					t.kind = 256;
					break;
				case "xmldata":
					t.kind = 257;
					break;
			}
		}
		/// <summary>
		/// Returns one token per call and advances the shared read position past it. Each state
		/// appends the current character to tokenval and reads the next one before jumping, so the
		/// loop ends on the first character the state cannot take. That character is left in ch for
		/// the next call.
		/// </summary>
		public override Token NextToken() {
			// A -1 check comes first because ch == -1 marks end of input and cannot index ignore.
			while (ch != -1 && AllowSpaces && ignore[ch])
				NextCh();
			// A comment is consumed and scanning restarts by recursion, so consecutive comments
			// and the whitespace between them are all skipped. If Comment0 or Comment1 returns
			// false with ch back at '-' or '/', that character is scanned as an ordinary token.
			if (AllowComments && ((ch=='-' && Comment0()) || (ch=='/' && Comment1()))) return NextToken();
			System.Text.StringBuilder tokenval = new System.Text.StringBuilder();
			Token t = new Token();
			// The position is taken after skipping, so pos, col and line refer to the token's
			// first character. col is 1-based: a token at lineStart gets column 1.
			t.pos.pos = pos;
			t.pos.col = pos - lineStart + 1;
			t.pos.line = line;
			int state;
			if (ch == -1) state = -1;
			else state = (int) start[ch];
			// The first character is appended before the state is known, so noSym tokens still
			// carry the offending character as their text.
			tokenval.Append(valCh);
			NextCh();
			switch (state) {
				case -1: { t.kind = _EOF; break; } // NextCh already done
				case 0: { t.kind = noSym; break; } // NextCh already done
				// Reached from '.' plus a digit: fraction digits of a number with no integer part,
				// such as ".5", which ends as kind 2.
				case 1:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 1;}
					else if ((ch == 'e')) {tokenval.Append(valCh); NextCh(); goto case 2;}
					else {t.kind = 2; break;}
				// State 2 follows an 'e' after fraction-only digits. The exponent must have a
				// digit, optionally after one sign, or the token becomes noSym.
				case 2:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 4;}
					else if ((ch == '+' || ch == '-')) {tokenval.Append(valCh); NextCh(); goto case 3;}
					else {t.kind = noSym; break;}
				case 3:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 4;}
					else {t.kind = noSym; break;}
				case 4:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 4;}
					else {t.kind = 2; break;}
				// States 5 to 7 read the exponent of a number with no '.'. For example, "3e+2"
				// goes 30, 5, 6, 7 and ends as kind 2. Only a lowercase 'e' starts an exponent, as
				// ch is tested here.
				case 5:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 7;}
					else if ((ch == '+' || ch == '-')) {tokenval.Append(valCh); NextCh(); goto case 6;}
					else {t.kind = noSym; break;}
				case 6:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 7;}
					else {t.kind = noSym; break;}
				case 7:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 7;}
					else {t.kind = 2; break;}
				// States 8 to 17 read the brace escape. For example, "{ts 'x'}" runs 8 ('t'), 33
				// ('s'), 10, 11 (space), 13 (quote), 13 ('x'), 14 (quote), 17 ('}'), and becomes
				// kind 3.
				case 8:
					if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tokenval.Append(valCh); NextCh(); goto case 9;}
					else if ((ch == 't')) {tokenval.Append(valCh); NextCh(); goto case 33;}
					else if ((ch == 'd')) {tokenval.Append(valCh); NextCh(); goto case 10;}
					else {t.kind = noSym; break;}
				case 9:
					if ((ch == 't')) {tokenval.Append(valCh); NextCh(); goto case 33;}
					else if ((ch == 'd')) {tokenval.Append(valCh); NextCh(); goto case 10;}
					else {t.kind = noSym; break;}
				case 10:
					if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tokenval.Append(valCh); NextCh(); goto case 11;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 13;}
					else if ((ch == 'n')) {tokenval.Append(valCh); NextCh(); goto case 12;}
					else {t.kind = noSym; break;}
				case 11:
					if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 13;}
					else if ((ch == 'n')) {tokenval.Append(valCh); NextCh(); goto case 12;}
					else {t.kind = noSym; break;}
				case 12:
					if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 13;}
					else {t.kind = noSym; break;}
				// Any character but a quote belongs to the quoted value. End of input inside the
				// quotes gives noSym.
				case 13:
					if ((ch != '\'' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 13;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 14;}
					else {t.kind = noSym; break;}
				// After a closing quote, one optional whitespace character may come before '}'.
				// Another quote leads to state 16, which loops back here, so '' inside the value
				// is taken as part of it.
				case 14:
					if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tokenval.Append(valCh); NextCh(); goto case 15;}
					else if ((ch == '}')) {tokenval.Append(valCh); NextCh(); goto case 17;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 16;}
					else {t.kind = noSym; break;}
				case 15:
					if ((ch == '}')) {tokenval.Append(valCh); NextCh(); goto case 17;}
					else {t.kind = noSym; break;}
				case 16:
					if ((ch != '\'' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 16;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 14;}
					else {t.kind = noSym; break;}
				// State 17 is reached only after the closing '}' has been appended.
				case 17:
					{t.kind = 3; break;}
				case 18:
					// Identifier body: char 0, '#', '$', digits, ASCII letters, '_' and any code
					// of 126 or above (which takes in '~' and all non-ASCII characters).
					if ((ch == 0 || (ch >= '#' && ch <= '$') || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= 126)) {tokenval.Append(valCh); NextCh(); goto case 18;}
					else {t.kind = 4; t.val = tokenval.ToString(); CheckLiteral(t); return t;}
				case 19:
					// A bracket identifier runs to the first ']'. It has no escape for a ']'
					// inside, and end of input first gives noSym.
					if ((ch != ']' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 19;}
					else if ((ch == ']')) {tokenval.Append(valCh); NextCh(); goto case 21;}
					else {t.kind = noSym; break;}
				// A double-quoted identifier has no escape either: the first '"' closes it, and
				// both quotes remain in the token text.
				case 20:
					if ((ch != '"' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 20;}
					else if ((ch == '"')) {tokenval.Append(valCh); NextCh(); goto case 21;}
					else {t.kind = noSym; break;}
				case 21:
					{t.kind = 5; break;}
				case 22:
					// At least one hex digit must follow "0x", so "0x" alone is noSym. Only
					// lowercase 'a' to 'f' are accepted, as ch is tested.
					if ((ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f')) {tokenval.Append(valCh); NextCh(); goto case 23;}
					else {t.kind = noSym; break;}
				case 23:
					if ((ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f')) {tokenval.Append(valCh); NextCh(); goto case 23;}
					else {t.kind = 6; break;}
				case 24:
					// Plain string literal body, running up to the next quote.
					if ((ch != '\'' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 24;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 25;}
					else {t.kind = noSym; break;}
				case 25:
					// A quote right after the closing quote is an escaped quote, and scanning of
					// the body resumes. For example, "'it''s'" visits 24, 25, 26 and 25, then
					// becomes kind 7 with every quote kept in the text.
					if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 26;}
					else {t.kind = 7; break;}
				case 26:
					if ((ch != '\'' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 26;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 25;}
					else {t.kind = noSym; break;}
				case 27:
					// States 27 to 29 mirror 24 to 26 for the "n'...'" form and end with kind 8.
					if ((ch != '\'' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 27;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 28;}
					else {t.kind = noSym; break;}
				case 28:
					if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 29;}
					else {t.kind = 8; break;}
				case 29:
					if ((ch != '\'' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 29;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 28;}
					else {t.kind = noSym; break;}
				case 30:
					// Decimal digits. A '.' switches to fraction state 34, an 'e' to exponent
					// state 5, and any other character ends kind 1 (integer).
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 30;}
					else if ((ch == '.')) {tokenval.Append(valCh); NextCh(); goto case 34;}
					else if ((ch == 'e')) {tokenval.Append(valCh); NextCh(); goto case 5;}
					else {t.kind = 1; break;}
				case 31:
					// Same as state 30 plus the 'x' branch. Further digits move to state 30, so
					// "007" is an ordinary integer.
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 30;}
					else if ((ch == '.')) {tokenval.Append(valCh); NextCh(); goto case 34;}
					else if ((ch == 'e')) {tokenval.Append(valCh); NextCh(); goto case 5;}
					else if ((ch == 'x')) {tokenval.Append(valCh); NextCh(); goto case 22;}
					else {t.kind = 1; break;}
				case 32:
					// A leading 'n' followed by an identifier character continues in state 18. If
					// nothing follows that could extend it, "n" is returned alone as an
					// identifier.
					if ((ch == 0 || (ch >= '#' && ch <= '$') || (ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '_' || (ch >= 'a' && ch <= 'z') || ch >= 126)) {tokenval.Append(valCh); NextCh(); goto case 18;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 27;}
					else {t.kind = 4; t.val = tokenval.ToString(); CheckLiteral(t); return t;}
				case 33:
					// State 33 follows "{t" and accepts 's' for the "ts" form. It also allows
					// whitespace or an immediate quote.
					if ((ch >= '\t' && ch <= '\n' || ch == '\r' || ch == ' ')) {tokenval.Append(valCh); NextCh(); goto case 11;}
					else if ((ch == 's')) {tokenval.Append(valCh); NextCh(); goto case 10;}
					else if ((ch == '\'')) {tokenval.Append(valCh); NextCh(); goto case 13;}
					else if ((ch == 'n')) {tokenval.Append(valCh); NextCh(); goto case 12;}
					else {t.kind = noSym; break;}
				// A trailing '.' with no digits still makes a real: "1." ends as kind 2. For
				// example, "12.5e-3" runs 30, 30, 34, 35, 37, 41, 40 and ends as kind 2.
				case 34:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 35;}
					else if ((ch == 'e')) {tokenval.Append(valCh); NextCh(); goto case 36;}
					else {t.kind = 2; break;}
				case 35:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 35;}
					else if ((ch == 'e')) {tokenval.Append(valCh); NextCh(); goto case 37;}
					else {t.kind = 2; break;}
				// States 36 to 41 read the exponent after a '.'. A sign without a digit, as in
				// "1.5e+", gives noSym.
				case 36:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 38;}
					else if ((ch == '+' || ch == '-')) {tokenval.Append(valCh); NextCh(); goto case 39;}
					else {t.kind = noSym; break;}
				case 37:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 40;}
					else if ((ch == '+' || ch == '-')) {tokenval.Append(valCh); NextCh(); goto case 41;}
					else {t.kind = noSym; break;}
				case 38:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 38;}
					else {t.kind = 2; break;}
				case 39:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 38;}
					else {t.kind = noSym; break;}
				case 40:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 40;}
					else {t.kind = 2; break;}
				case 41:
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 40;}
					else {t.kind = noSym; break;}
				// States 42 to 62 end immediately with a fixed operator or punctuation kind. The
				// character that led here is already in tokenval.
				case 42:
					{t.kind = 125; break;}
				case 43:
					{t.kind = 126; break;}
				case 44:
					{t.kind = 127; break;}
				case 45:
					{t.kind = 128; break;}
				case 46:
					{t.kind = 138; break;}
				case 47:
					{t.kind = 140; break;}
				case 48:
					{t.kind = 156; break;}
				case 49:
					{t.kind = 157; break;}
				case 50:
					// The second '|' is required. "|x" yields a noSym token whose text is the
					// single '|'.
					if ((ch == '|')) {tokenval.Append(valCh); NextCh(); goto case 51;}
					else {t.kind = noSym; break;}
				case 51:
					{t.kind = 158; break;}
				case 52:
					{t.kind = 159; break;}
				case 53:
					{t.kind = 160; break;}
				case 54:
					{t.kind = 161; break;}
				case 55:
					{t.kind = 162; break;}
				case 56:
					{t.kind = 202; break;}
				case 57:
					{t.kind = 258; break;}
				case 58:
					{t.kind = 259; break;}
				case 59:
					{t.kind = 260; break;}
				case 60:
					{t.kind = 261; break;}
				case 61:
					{t.kind = 263; break;}
				case 62:
					{t.kind = 264; break;}
				case 63:
					// '.' followed by a digit becomes a number. ".*" becomes kind 202, and a bare
					// '.' becomes kind 221.
					if ((ch >= '0' && ch <= '9')) {tokenval.Append(valCh); NextCh(); goto case 1;}
					else if ((ch == '*')) {tokenval.Append(valCh); NextCh(); goto case 56;}
					else {t.kind = 221; break;}
				case 64:
					// State 64 differs from 19 only in the fallback kind 139, which is used when
					// input ends right after '['.
					if ((ch != ']' && ch != -1)) {tokenval.Append(valCh); NextCh(); goto case 19;}
					else if ((ch == ']')) {tokenval.Append(valCh); NextCh(); goto case 21;}
					else {t.kind = 139; break;}
				case 65:
					// '<' may extend to "<>" (kind 258) or "<=". Otherwise it stands alone as kind
					// 262.
					if ((ch == '>')) {tokenval.Append(valCh); NextCh(); goto case 57;}
					else if ((ch == '=')) {tokenval.Append(valCh); NextCh(); goto case 59;}
					else {t.kind = 262; break;}
				case 66:
					// The three forms "!=", "!>" and "!<" give kinds 259, 261 and 264.
					if ((ch == '=')) {tokenval.Append(valCh); NextCh(); goto case 58;}
					else if ((ch == '>')) {tokenval.Append(valCh); NextCh(); goto case 60;}
					else if ((ch == '<')) {tokenval.Append(valCh); NextCh(); goto case 62;}
					else {t.kind = noSym; break;}
				case 67:
					// ">=" gives kind 263, and a lone '>' gives kind 265.
					if ((ch == '=')) {tokenval.Append(valCh); NextCh(); goto case 61;}
					else {t.kind = 265; break;}
			}
			// Every state that breaks out of the switch shares this assignment, including noSym
			// and end of input. States 18 and 32 returned earlier.
			t.val = tokenval.ToString();
			return t;
		}
		/// <summary>
		/// Line comment "--" up to a '\r' or '\n'. level starts at 1 and is only decremented, so the
		/// first '\r' or '\n' always ends the comment. A comment that runs to end of input returns false.
		/// </summary>
		protected bool Comment0() {
			// line, lineStart, pos, the buffer position, ch and valCh are saved so that a lone '-'
			// can be put back exactly as it was.
			int level = 1, line0 = line, lineStart0 = lineStart;
			int oldPos = pos;
			int oldBuffer = fBuffer.Pos; int oldCh = ch; char valch = valCh;
			// ch is '-' on entry, so this reads the character after it.
			NextCh();
			if (ch == '-') {
				NextCh();
				for(;;) {
					if (ch == '\r' || ch == '\n') {
						level--;
						// oldEols records how many lines the comment spanned. The newline is
						// consumed so the next token starts on the following line.
						if (level == 0) { oldEols = line - line0; NextCh(); return true; }
						NextCh();
					} else if (ch == -1) return false;
					else NextCh();
				}
			} else {
				// If the character read ahead was '\r', NextCh has moved the line counter forward.
				// Undoing that here keeps line numbers right after the rewind.
				if (ch == '\r') {line--; lineStart = lineStart0;}
				pos = oldPos;
				fBuffer.Pos = oldBuffer; ch = oldCh; valCh = valch;
				return false;
			}
		}
		protected bool Comment1() {
			int level = 1, line0 = line, lineStart0 = lineStart;
			int oldPos = pos;
			int oldBuffer = fBuffer.Pos; int oldCh = ch; char valch = valCh;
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
				// This branch undoes the single read-ahead when '/' is not followed by '*', as in
				// Comment0. The '/' is then scanned as a division token.
				if (ch == '\r') {line--; lineStart = lineStart0;}
				pos = oldPos;
				fBuffer.Pos = oldBuffer; ch = oldCh; valCh = valch;
				return false;
			}
		}
	} // end Scanner
}
