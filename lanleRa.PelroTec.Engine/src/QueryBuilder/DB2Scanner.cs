/*
 * Turns SQL text into tokens with a table-driven state machine. InitInternal fills the base class
 * tables: ignore marks character codes 1 to 32 as skippable, and start maps a token's first
 * character to a state, with DefaultState 18 covering characters that have no entry. NextToken
 * skips those characters and comments (Comment0, Comment1), takes the start state and walks its
 * switch, appending each consumed character until a state fixes the kind, so both tables must be
 * filled before it runs. Identifiers pass through CheckLiteral, which lowercases them and swaps in
 * a keyword kind. Kinds 508 to 567 appear only as numbers, and 568 is noSym.
 */
using System;
using System.Linq;
using System.Text;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Provides capabilities for converting DB2 SQL data into token objects.
    /// </summary>
    internal class DB2Scanner : BaseScanner
    {
        /// <summary>
        /// The total number of characters in the generated character set, if applicable.
        /// </summary>
        public const int charSetSize = 65536;
        /// <summary>
        /// The total number of unique terminal symbols recognized by the parser.
        /// </summary>
        public const int maxT = 568;
        /// <summary>
        /// The token kind assigned to input that is not recognized.
        /// </summary>
        public const int noSym = 568;
        /// <summary>
        ///  Represents the terminal "EOF" (the end of the file) object.
        /// </summary>
        public const int _EOF = 0;
        /// <summary>
        ///  Represents the terminal "integer" object.
        /// </summary>
        public const int _integer = 1;
        /// <summary>
        ///  Represents the terminal "Real" object.
        /// </summary>
        public const int _Real = 2;
        /// <summary>
        ///  Represents the terminal "ODBCDateTime" object.
        /// </summary>
        public const int _ODBCDateTime = 3;
        /// <summary>
        ///  Represents the terminal "NonQuotedIdentifier" object.
        /// </summary>
        public const int _NonQuotedIdentifier = 4;
        /// <summary>
        ///  Represents the terminal "QuotedIdentifier" object.
        /// </summary>
        public const int _QuotedIdentifier = 5;
        /// <summary>
        ///  Represents the terminal "HexLiteral" object.
        /// </summary>
        public const int _HexLiteral = 6;
        /// <summary>
        ///  Represents the terminal "ASCIIStringLiteral" object.
        /// </summary>
        public const int _ASCIIStringLiteral = 7;
        /// <summary>
        ///  Represents the terminal "DOT" object.
        /// </summary>
        public const int _DOT = 8;
        /// <summary>
        ///  Represents the terminal "COMMA" object.
        /// </summary>
        public const int _COMMA = 9;
        /// <summary>
        ///  Represents the terminal "AVG" object.
        /// </summary>
        public const int _AVG = 10;
        /// <summary>
        ///  Represents the terminal "CORR" object.
        /// </summary>
        public const int _CORR = 11;
        /// <summary>
        ///  Represents the terminal "CORRELATION" object.
        /// </summary>
        public const int _CORRELATION = 12;
        /// <summary>
        ///  Represents the terminal "COUNT" object.
        /// </summary>
        public const int _COUNT = 13;
        /// <summary>
        ///  Represents the terminal "COUNTBIG" object.
        /// </summary>
        public const int _COUNTBIG = 14;
        /// <summary>
        ///  Represents the terminal "COVAR" object.
        /// </summary>
        public const int _COVAR = 15;
        /// <summary>
        ///  Represents the terminal "COVARIANCE" object.
        /// </summary>
        public const int _COVARIANCE = 16;
        /// <summary>
        ///  Represents the terminal "GROUPING" object.
        /// </summary>
        public const int _GROUPING = 17;
        /// <summary>
        ///  Represents the terminal "MAX" object.
        /// </summary>
        public const int _MAX = 18;
        /// <summary>
        ///  Represents the terminal "MIN" object.
        /// </summary>
        public const int _MIN = 19;
        /// <summary>
        ///  Represents the terminal "XMLAGG" object.
        /// </summary>
        public const int _XMLAGG = 20;
        /// <summary>
        ///  Represents the terminal "REGR_AVGX" object.
        /// </summary>
        public const int _REGRAVGX = 21;
        /// <summary>
        ///  Represents the terminal "REGR_AVGY" object.
        /// </summary>
        public const int _REGRAVGY = 22;
        /// <summary>
        ///  Represents the terminal "REGR_COUNT" object.
        /// </summary>
        public const int _REGRCOUNT = 23;
        /// <summary>
        ///  Represents the terminal "REGR_INTERCEPT" object.
        /// </summary>
        public const int _REGRINTERCEPT = 24;
        /// <summary>
        ///  Represents the terminal "REGR_ICPT" object.
        /// </summary>
        public const int _REGRICPT = 25;
        /// <summary>
        ///  Represents the terminal "REGR_R2" object.
        /// </summary>
        public const int _REGRR2 = 26;
        /// <summary>
        ///  Represents the terminal "REGR_SLOPE" object.
        /// </summary>
        public const int _REGRSLOPE = 27;
        /// <summary>
        ///  Represents the terminal "REGR_SXX" object.
        /// </summary>
        public const int _REGRSXX = 28;
        /// <summary>
        ///  Represents the terminal "REGR_SXY" object.
        /// </summary>
        public const int _REGRSXY = 29;
        /// <summary>
        ///  Represents the terminal "REGR_SYY" object.
        /// </summary>
        public const int _REGRSYY = 30;
        /// <summary>
        ///  Represents the terminal "STDDEV" object.
        /// </summary>
        public const int _STDDEV = 31;
        /// <summary>
        ///  Represents the terminal "SUM" object.
        /// </summary>
        public const int _SUM = 32;
        /// <summary>
        ///  Represents the terminal "VAR" object.
        /// </summary>
        public const int _VAR = 33;
        /// <summary>
        ///  Represents the terminal "VARIANCE" object.
        /// </summary>
        public const int _VARIANCE = 34;
        /// <summary>
        ///  Represents the terminal "ACTIVATE" object.
        /// </summary>
        public const int _ACTIVATE = 35;
        /// <summary>
        ///  Represents the terminal "ADD" object.
        /// </summary>
        public const int _ADD = 36;
        /// <summary>
        ///  Represents the terminal "AFTER" object.
        /// </summary>
        public const int _AFTER = 37;
        /// <summary>
        ///  Represents the terminal "ALIAS" object.
        /// </summary>
        public const int _ALIAS = 38;
        /// <summary>
        ///  Represents the terminal "ALL" object.
        /// </summary>
        public const int _ALL = 39;
        /// <summary>
        ///  Represents the terminal "ALLOCATE" object.
        /// </summary>
        public const int _ALLOCATE = 40;
        /// <summary>
        ///  Represents the terminal "ALLOW" object.
        /// </summary>
        public const int _ALLOW = 41;
        /// <summary>
        ///  Represents the terminal "ALTER" object.
        /// </summary>
        public const int _ALTER = 42;
        /// <summary>
        ///  Represents the terminal "AND" object.
        /// </summary>
        public const int _AND = 43;
        /// <summary>
        ///  Represents the terminal "ANYTOKEN" object.
        /// </summary>
        public const int _ANYTOKEN = 44;
        /// <summary>
        ///  Represents the terminal "AS" object.
        /// </summary>
        public const int _AS = 45;
        /// <summary>
        ///  Represents the terminal "ASENSITIVE" object.
        /// </summary>
        public const int _ASENSITIVE = 46;
        /// <summary>
        ///  Represents the terminal "ASSOCIATE" object.
        /// </summary>
        public const int _ASSOCIATE = 47;
        /// <summary>
        ///  Represents the terminal "ASUTIME" object.
        /// </summary>
        public const int _ASUTIME = 48;
        /// <summary>
        ///  Represents the terminal "AT" object.
        /// </summary>
        public const int _AT = 49;
        /// <summary>
        ///  Represents the terminal "ATTRIBUTES" object.
        /// </summary>
        public const int _ATTRIBUTES = 50;
        /// <summary>
        ///  Represents the terminal "AUDIT" object.
        /// </summary>
        public const int _AUDIT = 51;
        /// <summary>
        ///  Represents the terminal "AUTHORIZATION" object.
        /// </summary>
        public const int _AUTHORIZATION = 52;
        /// <summary>
        ///  Represents the terminal "AUX" object.
        /// </summary>
        public const int _AUX = 53;
        /// <summary>
        ///  Represents the terminal "AUXILIARY" object.
        /// </summary>
        public const int _AUXILIARY = 54;
        /// <summary>
        ///  Represents the terminal "BEFORE" object.
        /// </summary>
        public const int _BEFORE = 55;
        /// <summary>
        ///  Represents the terminal "BEGIN" object.
        /// </summary>
        public const int _BEGIN = 56;
        /// <summary>
        ///  Represents the terminal "BETWEEN" object.
        /// </summary>
        public const int _BETWEEN = 57;
        /// <summary>
        ///  Represents the terminal "BINARY" object.
        /// </summary>
        public const int _BINARY = 58;
        /// <summary>
        ///  Represents the terminal "BUFFERPOOL" object.
        /// </summary>
        public const int _BUFFERPOOL = 59;
        /// <summary>
        ///  Represents the terminal "BY" object.
        /// </summary>
        public const int _BY = 60;
        /// <summary>
        ///  Represents the terminal "CACHE" object.
        /// </summary>
        public const int _CACHE = 61;
        /// <summary>
        ///  Represents the terminal "CALL" object.
        /// </summary>
        public const int _CALL = 62;
        /// <summary>
        ///  Represents the terminal "CALLED" object.
        /// </summary>
        public const int _CALLED = 63;
        /// <summary>
        ///  Represents the terminal "CAPTURE" object.
        /// </summary>
        public const int _CAPTURE = 64;
        /// <summary>
        ///  Represents the terminal "CARDINALITY" object.
        /// </summary>
        public const int _CARDINALITY = 65;
        /// <summary>
        ///  Represents the terminal "CASCADED" object.
        /// </summary>
        public const int _CASCADED = 66;
        /// <summary>
        ///  Represents the terminal "CASE" object.
        /// </summary>
        public const int _CASE = 67;
        /// <summary>
        ///  Represents the terminal "CAST" object.
        /// </summary>
        public const int _CAST = 68;
        /// <summary>
        ///  Represents the terminal "CCSID" object.
        /// </summary>
        public const int _CCSID = 69;
        /// <summary>
        ///  Represents the terminal "CHAR" object.
        /// </summary>
        public const int _CHAR = 70;
        /// <summary>
        ///  Represents the terminal "CHARACTER" object.
        /// </summary>
        public const int _CHARACTER = 71;
        /// <summary>
        ///  Represents the terminal "CHECK" object.
        /// </summary>
        public const int _CHECK = 72;
        /// <summary>
        ///  Represents the terminal "CLOSE" object.
        /// </summary>
        public const int _CLOSE = 73;
        /// <summary>
        ///  Represents the terminal "CLUSTER" object.
        /// </summary>
        public const int _CLUSTER = 74;
        /// <summary>
        ///  Represents the terminal "COLLECTION" object.
        /// </summary>
        public const int _COLLECTION = 75;
        /// <summary>
        ///  Represents the terminal "COLLID" object.
        /// </summary>
        public const int _COLLID = 76;
        /// <summary>
        ///  Represents the terminal "COLUMN" object.
        /// </summary>
        public const int _COLUMN = 77;
        /// <summary>
        ///  Represents the terminal "COMMENT" object.
        /// </summary>
        public const int _COMMENT = 78;
        /// <summary>
        ///  Represents the terminal "COMMIT" object.
        /// </summary>
        public const int _COMMIT = 79;
        /// <summary>
        ///  Represents the terminal "CONCAT" object.
        /// </summary>
        public const int _CONCAT = 80;
        /// <summary>
        ///  Represents the terminal "CONDITION" object.
        /// </summary>
        public const int _CONDITION = 81;
        /// <summary>
        ///  Represents the terminal "CONNECT" object.
        /// </summary>
        public const int _CONNECT = 82;
        /// <summary>
        ///  Represents the terminal "CONNECTION" object.
        /// </summary>
        public const int _CONNECTION = 83;
        /// <summary>
        ///  Represents the terminal "CONSTRAINT" object.
        /// </summary>
        public const int _CONSTRAINT = 84;
        /// <summary>
        ///  Represents the terminal "CONTAINS" object.
        /// </summary>
        public const int _CONTAINS = 85;
        /// <summary>
        ///  Represents the terminal "CONTINUE" object.
        /// </summary>
        public const int _CONTINUE = 86;
        /// <summary>
        ///  Represents the terminal "CREATE" object.
        /// </summary>
        public const int _CREATE = 87;
        /// <summary>
        ///  Represents the terminal "CROSS" object.
        /// </summary>
        public const int _CROSS = 88;
        /// <summary>
        ///  Represents the terminal "CURRENT" object.
        /// </summary>
        public const int _CURRENT = 89;
        /// <summary>
        ///  Represents the terminal "CURRENTDATE" object.
        /// </summary>
        public const int _CURRENTDATE = 90;
        /// <summary>
        ///  Represents the terminal "CURRENTLCCTYPE" object.
        /// </summary>
        public const int _CURRENTLCCTYPE = 91;
        /// <summary>
        ///  Represents the terminal "CURRENTPATH" object.
        /// </summary>
        public const int _CURRENTPATH = 92;
        /// <summary>
        ///  Represents the terminal "CURRENTSCHEMA" object.
        /// </summary>
        public const int _CURRENTSCHEMA = 93;
        /// <summary>
        ///  Represents the terminal "CURRENTSERVER" object.
        /// </summary>
        public const int _CURRENTSERVER = 94;
        /// <summary>
        ///  Represents the terminal "CURRENTTIME" object.
        /// </summary>
        public const int _CURRENTTIME = 95;
        /// <summary>
        ///  Represents the terminal "CURRENTTIMESTAMP" object.
        /// </summary>
        public const int _CURRENTTIMESTAMP = 96;
        /// <summary>
        ///  Represents the terminal "CURRENTTIMEZONE" object.
        /// </summary>
        public const int _CURRENTTIMEZONE = 97;
        /// <summary>
        ///  Represents the terminal "CURRENTUSER" object.
        /// </summary>
        public const int _CURRENTUSER = 98;
        /// <summary>
        ///  Represents the terminal "CURSOR" object.
        /// </summary>
        public const int _CURSOR = 99;
        /// <summary>
        ///  Represents the terminal "CYCLE" object.
        /// </summary>
        public const int _CYCLE = 100;
        /// <summary>
        ///  Represents the terminal "DATA" object.
        /// </summary>
        public const int _DATA = 101;
        /// <summary>
        ///  Represents the terminal "DATABASE" object.
        /// </summary>
        public const int _DATABASE = 102;
        /// <summary>
        ///  Represents the terminal "DATAPARTITIONNAME" object.
        /// </summary>
        public const int _DATAPARTITIONNAME = 103;
        /// <summary>
        ///  Represents the terminal "DATAPARTITIONNUM" object.
        /// </summary>
        public const int _DATAPARTITIONNUM = 104;
        /// <summary>
        ///  Represents the terminal "DATE" object.
        /// </summary>
        public const int _DATE = 105;
        /// <summary>
        ///  Represents the terminal "DAY" object.
        /// </summary>
        public const int _DAY = 106;
        /// <summary>
        ///  Represents the terminal "DAYS" object.
        /// </summary>
        public const int _DAYS = 107;
        /// <summary>
        ///  Represents the terminal "DB2GENERAL" object.
        /// </summary>
        public const int _DB2GENERAL = 108;
        /// <summary>
        ///  Represents the terminal "DB2GENRL" object.
        /// </summary>
        public const int _DB2GENRL = 109;
        /// <summary>
        ///  Represents the terminal "DB2SQL" object.
        /// </summary>
        public const int _DB2SQL = 110;
        /// <summary>
        ///  Represents the terminal "DBINFO" object.
        /// </summary>
        public const int _DBINFO = 111;
        /// <summary>
        ///  Represents the terminal "DBPARTITIONNAME" object.
        /// </summary>
        public const int _DBPARTITIONNAME = 112;
        /// <summary>
        ///  Represents the terminal "DBPARTITIONNUM" object.
        /// </summary>
        public const int _DBPARTITIONNUM = 113;
        /// <summary>
        ///  Represents the terminal "DEALLOCATE" object.
        /// </summary>
        public const int _DEALLOCATE = 114;
        /// <summary>
        ///  Represents the terminal "DECLARE" object.
        /// </summary>
        public const int _DECLARE = 115;
        /// <summary>
        ///  Represents the terminal "DEFAULT" object.
        /// </summary>
        public const int _DEFAULT = 116;
        /// <summary>
        ///  Represents the terminal "DEFAULTS" object.
        /// </summary>
        public const int _DEFAULTS = 117;
        /// <summary>
        ///  Represents the terminal "DEFINITION" object.
        /// </summary>
        public const int _DEFINITION = 118;
        /// <summary>
        ///  Represents the terminal "DELETE" object.
        /// </summary>
        public const int _DELETE = 119;
        /// <summary>
        ///  Represents the terminal "DENSERANK1" object.
        /// </summary>
        public const int _DENSERANK1 = 120;
        /// <summary>
        ///  Represents the terminal "DENSERANK2" object.
        /// </summary>
        public const int _DENSERANK2 = 121;
        /// <summary>
        ///  Represents the terminal "DESCRIBE" object.
        /// </summary>
        public const int _DESCRIBE = 122;
        /// <summary>
        ///  Represents the terminal "DESCRIPTOR" object.
        /// </summary>
        public const int _DESCRIPTOR = 123;
        /// <summary>
        ///  Represents the terminal "DETERMINISTIC" object.
        /// </summary>
        public const int _DETERMINISTIC = 124;
        /// <summary>
        ///  Represents the terminal "DIAGNOSTICS" object.
        /// </summary>
        public const int _DIAGNOSTICS = 125;
        /// <summary>
        ///  Represents the terminal "DISABLE" object.
        /// </summary>
        public const int _DISABLE = 126;
        /// <summary>
        ///  Represents the terminal "DISALLOW" object.
        /// </summary>
        public const int _DISALLOW = 127;
        /// <summary>
        ///  Represents the terminal "DISCONNECT" object.
        /// </summary>
        public const int _DISCONNECT = 128;
        /// <summary>
        ///  Represents the terminal "DISTINCT" object.
        /// </summary>
        public const int _DISTINCT = 129;
        /// <summary>
        ///  Represents the terminal "DO" object.
        /// </summary>
        public const int _DO = 130;
        /// <summary>
        ///  Represents the terminal "DOUBLE" object.
        /// </summary>
        public const int _DOUBLE = 131;
        /// <summary>
        ///  Represents the terminal "DROP" object.
        /// </summary>
        public const int _DROP = 132;
        /// <summary>
        ///  Represents the terminal "DSSIZE" object.
        /// </summary>
        public const int _DSSIZE = 133;
        /// <summary>
        ///  Represents the terminal "DYNAMIC" object.
        /// </summary>
        public const int _DYNAMIC = 134;
        /// <summary>
        ///  Represents the terminal "EACH" object.
        /// </summary>
        public const int _EACH = 135;
        /// <summary>
        ///  Represents the terminal "EDITPROC" object.
        /// </summary>
        public const int _EDITPROC = 136;
        /// <summary>
        ///  Represents the terminal "ELSE" object.
        /// </summary>
        public const int _ELSE = 137;
        /// <summary>
        ///  Represents the terminal "ELSEIF" object.
        /// </summary>
        public const int _ELSEIF = 138;
        /// <summary>
        ///  Represents the terminal "ENABLE" object.
        /// </summary>
        public const int _ENABLE = 139;
        /// <summary>
        ///  Represents the terminal "ENCODING" object.
        /// </summary>
        public const int _ENCODING = 140;
        /// <summary>
        ///  Represents the terminal "ENCRYPTION" object.
        /// </summary>
        public const int _ENCRYPTION = 141;
        /// <summary>
        ///  Represents the terminal "ENDTOKEN" object.
        /// </summary>
        public const int _ENDTOKEN = 142;
        /// <summary>
        ///  Represents the terminal "ENDEXEC" object.
        /// </summary>
        public const int _ENDEXEC = 143;
        /// <summary>
        ///  Represents the terminal "ENDING" object.
        /// </summary>
        public const int _ENDING = 144;
        /// <summary>
        ///  Represents the terminal "ERASE" object.
        /// </summary>
        public const int _ERASE = 145;
        /// <summary>
        ///  Represents the terminal "ESCAPE" object.
        /// </summary>
        public const int _ESCAPE = 146;
        /// <summary>
        ///  Represents the terminal "EVERY" object.
        /// </summary>
        public const int _EVERY = 147;
        /// <summary>
        ///  Represents the terminal "EXCEPT" object.
        /// </summary>
        public const int _EXCEPT = 148;
        /// <summary>
        ///  Represents the terminal "EXCEPTION" object.
        /// </summary>
        public const int _EXCEPTION = 149;
        /// <summary>
        ///  Represents the terminal "EXCLUDING" object.
        /// </summary>
        public const int _EXCLUDING = 150;
        /// <summary>
        ///  Represents the terminal "EXCLUSIVE" object.
        /// </summary>
        public const int _EXCLUSIVE = 151;
        /// <summary>
        ///  Represents the terminal "EXECUTE" object.
        /// </summary>
        public const int _EXECUTE = 152;
        /// <summary>
        ///  Represents the terminal "EXISTS" object.
        /// </summary>
        public const int _EXISTS = 153;
        /// <summary>
        ///  Represents the terminal "EXIT" object.
        /// </summary>
        public const int _EXIT = 154;
        /// <summary>
        ///  Represents the terminal "EXPLAIN" object.
        /// </summary>
        public const int _EXPLAIN = 155;
        /// <summary>
        ///  Represents the terminal "EXTERNAL" object.
        /// </summary>
        public const int _EXTERNAL = 156;
        /// <summary>
        ///  Represents the terminal "EXTRACT" object.
        /// </summary>
        public const int _EXTRACT = 157;
        /// <summary>
        ///  Represents the terminal "FENCED" object.
        /// </summary>
        public const int _FENCED = 158;
        /// <summary>
        ///  Represents the terminal "FETCH" object.
        /// </summary>
        public const int _FETCH = 159;
        /// <summary>
        ///  Represents the terminal "FIELDPROC" object.
        /// </summary>
        public const int _FIELDPROC = 160;
        /// <summary>
        ///  Represents the terminal "FILE" object.
        /// </summary>
        public const int _FILE = 161;
        /// <summary>
        ///  Represents the terminal "FINAL" object.
        /// </summary>
        public const int _FINAL = 162;
        /// <summary>
        ///  Represents the terminal "FOR" object.
        /// </summary>
        public const int _FOR = 163;
        /// <summary>
        ///  Represents the terminal "FOREIGN" object.
        /// </summary>
        public const int _FOREIGN = 164;
        /// <summary>
        ///  Represents the terminal "FREE" object.
        /// </summary>
        public const int _FREE = 165;
        /// <summary>
        ///  Represents the terminal "FROM" object.
        /// </summary>
        public const int _FROMTOKEN = 166;
        /// <summary>
        ///  Represents the terminal "FULL" object.
        /// </summary>
        public const int _FULL = 167;
        /// <summary>
        ///  Represents the terminal "FUNCTION" object.
        /// </summary>
        public const int _FUNCTION = 168;
        /// <summary>
        ///  Represents the terminal "GENERAL" object.
        /// </summary>
        public const int _GENERAL = 169;
        /// <summary>
        ///  Represents the terminal "GENERATED" object.
        /// </summary>
        public const int _GENERATED = 170;
        /// <summary>
        ///  Represents the terminal "GET" object.
        /// </summary>
        public const int _GET = 171;
        /// <summary>
        ///  Represents the terminal "GLOBAL" object.
        /// </summary>
        public const int _GLOBAL = 172;
        /// <summary>
        ///  Represents the terminal "GO" object.
        /// </summary>
        public const int _GO = 173;
        /// <summary>
        ///  Represents the terminal "GOTO" object.
        /// </summary>
        public const int _GOTO = 174;
        /// <summary>
        ///  Represents the terminal "GRANT" object.
        /// </summary>
        public const int _GRANT = 175;
        /// <summary>
        ///  Represents the terminal "GRAPHIC" object.
        /// </summary>
        public const int _GRAPHIC = 176;
        /// <summary>
        ///  Represents the terminal "GROUP" object.
        /// </summary>
        public const int _GROUP = 177;
        /// <summary>
        ///  Represents the terminal "HANDLER" object.
        /// </summary>
        public const int _HANDLER = 178;
        /// <summary>
        ///  Represents the terminal "HASH" object.
        /// </summary>
        public const int _HASH = 179;
        /// <summary>
        ///  Represents the terminal "HASHEDVALUE" object.
        /// </summary>
        public const int _HASHEDVALUE = 180;
        /// <summary>
        ///  Represents the terminal "HAVING" object.
        /// </summary>
        public const int _HAVING = 181;
        /// <summary>
        ///  Represents the terminal "HINT" object.
        /// </summary>
        public const int _HINT = 182;
        /// <summary>
        ///  Represents the terminal "HOLD" object.
        /// </summary>
        public const int _HOLD = 183;
        /// <summary>
        ///  Represents the terminal "HOUR" object.
        /// </summary>
        public const int _HOUR = 184;
        /// <summary>
        ///  Represents the terminal "HOURS" object.
        /// </summary>
        public const int _HOURS = 185;
        /// <summary>
        ///  Represents the terminal "IDENTITY" object.
        /// </summary>
        public const int _IDENTITY = 186;
        /// <summary>
        ///  Represents the terminal "IF" object.
        /// </summary>
        public const int _IFTOKEN = 187;
        /// <summary>
        ///  Represents the terminal "IMMEDIATE" object.
        /// </summary>
        public const int _IMMEDIATE = 188;
        /// <summary>
        ///  Represents the terminal "IN" object.
        /// </summary>
        public const int _IN = 189;
        /// <summary>
        ///  Represents the terminal "INCLUDING" object.
        /// </summary>
        public const int _INCLUDING = 190;
        /// <summary>
        ///  Represents the terminal "INCLUSIVE" object.
        /// </summary>
        public const int _INCLUSIVE = 191;
        /// <summary>
        ///  Represents the terminal "INCREMENT" object.
        /// </summary>
        public const int _INCREMENT = 192;
        /// <summary>
        ///  Represents the terminal "INDEX" object.
        /// </summary>
        public const int _INDEX = 193;
        /// <summary>
        ///  Represents the terminal "INDICATOR" object.
        /// </summary>
        public const int _INDICATOR = 194;
        /// <summary>
        ///  Represents the terminal "INHERIT" object.
        /// </summary>
        public const int _INHERIT = 195;
        /// <summary>
        ///  Represents the terminal "INNER" object.
        /// </summary>
        public const int _INNER = 196;
        /// <summary>
        ///  Represents the terminal "INOUT" object.
        /// </summary>
        public const int _INOUT = 197;
        /// <summary>
        ///  Represents the terminal "INSENSITIVE" object.
        /// </summary>
        public const int _INSENSITIVE = 198;
        /// <summary>
        ///  Represents the terminal "INSERT" object.
        /// </summary>
        public const int _INSERT = 199;
        /// <summary>
        ///  Represents the terminal "INTEGRITY" object.
        /// </summary>
        public const int _INTEGRITY = 200;
        /// <summary>
        ///  Represents the terminal "INTERSECT" object.
        /// </summary>
        public const int _INTERSECT = 201;
        /// <summary>
        ///  Represents the terminal "INTO" object.
        /// </summary>
        public const int _INTO = 202;
        /// <summary>
        ///  Represents the terminal "IS" object.
        /// </summary>
        public const int _IS = 203;
        /// <summary>
        ///  Represents the terminal "ISOBID" object.
        /// </summary>
        public const int _ISOBID = 204;
        /// <summary>
        ///  Represents the terminal "ISOLATION" object.
        /// </summary>
        public const int _ISOLATION = 205;
        /// <summary>
        ///  Represents the terminal "ITERATE" object.
        /// </summary>
        public const int _ITERATE = 206;
        /// <summary>
        ///  Represents the terminal "JAR" object.
        /// </summary>
        public const int _JAR = 207;
        /// <summary>
        ///  Represents the terminal "JAVA" object.
        /// </summary>
        public const int _JAVA = 208;
        /// <summary>
        ///  Represents the terminal "JOIN" object.
        /// </summary>
        public const int _JOIN = 209;
        /// <summary>
        ///  Represents the terminal "KEY" object.
        /// </summary>
        public const int _KEY = 210;
        /// <summary>
        ///  Represents the terminal "LABEL" object.
        /// </summary>
        public const int _LABEL = 211;
        /// <summary>
        ///  Represents the terminal "LANGUAGE" object.
        /// </summary>
        public const int _LANGUAGE = 212;
        /// <summary>
        ///  Represents the terminal "LATERAL" object.
        /// </summary>
        public const int _LATERAL = 213;
        /// <summary>
        ///  Represents the terminal "LCCTYPE" object.
        /// </summary>
        public const int _LCCTYPE = 214;
        /// <summary>
        ///  Represents the terminal "LEAVE" object.
        /// </summary>
        public const int _LEAVE = 215;
        /// <summary>
        ///  Represents the terminal "LEFT" object.
        /// </summary>
        public const int _LEFT = 216;
        /// <summary>
        ///  Represents the terminal "LIKE" object.
        /// </summary>
        public const int _LIKE = 217;
        /// <summary>
        ///  Represents the terminal "LINKTYPE" object.
        /// </summary>
        public const int _LINKTYPE = 218;
        /// <summary>
        ///  Represents the terminal "LOCAL" object.
        /// </summary>
        public const int _LOCAL = 219;
        /// <summary>
        ///  Represents the terminal "LOCALDATE" object.
        /// </summary>
        public const int _LOCALDATE = 220;
        /// <summary>
        ///  Represents the terminal "LOCALE" object.
        /// </summary>
        public const int _LOCALE = 221;
        /// <summary>
        ///  Represents the terminal "LOCALTIME" object.
        /// </summary>
        public const int _LOCALTIME = 222;
        /// <summary>
        ///  Represents the terminal "LOCALTIMESTAMP" object.
        /// </summary>
        public const int _LOCALTIMESTAMP = 223;
        /// <summary>
        ///  Represents the terminal "LOCATOR" object.
        /// </summary>
        public const int _LOCATOR = 224;
        /// <summary>
        ///  Represents the terminal "LOCATORS" object.
        /// </summary>
        public const int _LOCATORS = 225;
        /// <summary>
        ///  Represents the terminal "LOCK" object.
        /// </summary>
        public const int _LOCK = 226;
        /// <summary>
        ///  Represents the terminal "LOCKMAX" object.
        /// </summary>
        public const int _LOCKMAX = 227;
        /// <summary>
        ///  Represents the terminal "LOCKSIZE" object.
        /// </summary>
        public const int _LOCKSIZE = 228;
        /// <summary>
        ///  Represents the terminal "LONG" object.
        /// </summary>
        public const int _LONG = 229;
        /// <summary>
        ///  Represents the terminal "LOOP" object.
        /// </summary>
        public const int _LOOP = 230;
        /// <summary>
        ///  Represents the terminal "MAINTAINED" object.
        /// </summary>
        public const int _MAINTAINED = 231;
        /// <summary>
        ///  Represents the terminal "MATERIALIZED" object.
        /// </summary>
        public const int _MATERIALIZED = 232;
        /// <summary>
        ///  Represents the terminal "MAXVALUE" object.
        /// </summary>
        public const int _MAXVALUE = 233;
        /// <summary>
        ///  Represents the terminal "MICROSECOND" object.
        /// </summary>
        public const int _MICROSECOND = 234;
        /// <summary>
        ///  Represents the terminal "MICROSECONDS" object.
        /// </summary>
        public const int _MICROSECONDS = 235;
        /// <summary>
        ///  Represents the terminal "MINUTE" object.
        /// </summary>
        public const int _MINUTE = 236;
        /// <summary>
        ///  Represents the terminal "MINUTES" object.
        /// </summary>
        public const int _MINUTES = 237;
        /// <summary>
        ///  Represents the terminal "MINVALUE" object.
        /// </summary>
        public const int _MINVALUE = 238;
        /// <summary>
        ///  Represents the terminal "MODE" object.
        /// </summary>
        public const int _MODE = 239;
        /// <summary>
        ///  Represents the terminal "MODIFIES" object.
        /// </summary>
        public const int _MODIFIES = 240;
        /// <summary>
        ///  Represents the terminal "MONTH" object.
        /// </summary>
        public const int _MONTH = 241;
        /// <summary>
        ///  Represents the terminal "MONTHS" object.
        /// </summary>
        public const int _MONTHS = 242;
        /// <summary>
        ///  Represents the terminal "NEW" object.
        /// </summary>
        public const int _NEW = 243;
        /// <summary>
        ///  Represents the terminal "NEW_TABLE" object.
        /// </summary>
        public const int _NEWTABLE = 244;
        /// <summary>
        ///  Represents the terminal "NEXTVAL" object.
        /// </summary>
        public const int _NEXTVAL = 245;
        /// <summary>
        ///  Represents the terminal "NO" object.
        /// </summary>
        public const int _NO = 246;
        /// <summary>
        ///  Represents the terminal "NOCACHE" object.
        /// </summary>
        public const int _NOCACHE = 247;
        /// <summary>
        ///  Represents the terminal "NOCYCLE" object.
        /// </summary>
        public const int _NOCYCLE = 248;
        /// <summary>
        ///  Represents the terminal "NODENAME" object.
        /// </summary>
        public const int _NODENAME = 249;
        /// <summary>
        ///  Represents the terminal "NODENUMBER" object.
        /// </summary>
        public const int _NODENUMBER = 250;
        /// <summary>
        ///  Represents the terminal "NOMAXVALUE" object.
        /// </summary>
        public const int _NOMAXVALUE = 251;
        /// <summary>
        ///  Represents the terminal "NOMINVALUE" object.
        /// </summary>
        public const int _NOMINVALUE = 252;
        /// <summary>
        ///  Represents the terminal "NONE" object.
        /// </summary>
        public const int _NONE = 253;
        /// <summary>
        ///  Represents the terminal "NOORDER" object.
        /// </summary>
        public const int _NOORDER = 254;
        /// <summary>
        ///  Represents the terminal "NORMALIZED" object.
        /// </summary>
        public const int _NORMALIZED = 255;
        /// <summary>
        ///  Represents the terminal "NOT" object.
        /// </summary>
        public const int _NOT = 256;
        /// <summary>
        ///  Represents the terminal "NULL" object.
        /// </summary>
        public const int _NULL = 257;
        /// <summary>
        ///  Represents the terminal "NULLS" object.
        /// </summary>
        public const int _NULLS = 258;
        /// <summary>
        ///  Represents the terminal "NUMPARTS" object.
        /// </summary>
        public const int _NUMPARTS = 259;
        /// <summary>
        ///  Represents the terminal "OBID" object.
        /// </summary>
        public const int _OBID = 260;
        /// <summary>
        ///  Represents the terminal "OF" object.
        /// </summary>
        public const int _OF = 261;
        /// <summary>
        ///  Represents the terminal "OLD" object.
        /// </summary>
        public const int _OLD = 262;
        /// <summary>
        ///  Represents the terminal "OLD_TABLE" object.
        /// </summary>
        public const int _OLDTABLE = 263;
        /// <summary>
        ///  Represents the terminal "ON" object.
        /// </summary>
        public const int _ON = 264;
        /// <summary>
        ///  Represents the terminal "OPEN" object.
        /// </summary>
        public const int _OPEN = 265;
        /// <summary>
        ///  Represents the terminal "OPTIMIZATION" object.
        /// </summary>
        public const int _OPTIMIZATION = 266;
        /// <summary>
        ///  Represents the terminal "OPTIMIZE" object.
        /// </summary>
        public const int _OPTIMIZE = 267;
        /// <summary>
        ///  Represents the terminal "OPTION" object.
        /// </summary>
        public const int _OPTION = 268;
        /// <summary>
        ///  Represents the terminal "OR" object.
        /// </summary>
        public const int _OR = 269;
        /// <summary>
        ///  Represents the terminal "ORDER" object.
        /// </summary>
        public const int _ORDER = 270;
        /// <summary>
        ///  Represents the terminal "OUT" object.
        /// </summary>
        public const int _OUT = 271;
        /// <summary>
        ///  Represents the terminal "OUTER" object.
        /// </summary>
        public const int _OUTER = 272;
        /// <summary>
        ///  Represents the terminal "OVER" object.
        /// </summary>
        public const int _OVER = 273;
        /// <summary>
        ///  Represents the terminal "OVERRIDING" object.
        /// </summary>
        public const int _OVERRIDING = 274;
        /// <summary>
        ///  Represents the terminal "PACKAGE" object.
        /// </summary>
        public const int _PACKAGE = 275;
        /// <summary>
        ///  Represents the terminal "PADDED" object.
        /// </summary>
        public const int _PADDED = 276;
        /// <summary>
        ///  Represents the terminal "PAGESIZE" object.
        /// </summary>
        public const int _PAGESIZE = 277;
        /// <summary>
        ///  Represents the terminal "PARAMETER" object.
        /// </summary>
        public const int _PARAMETER = 278;
        /// <summary>
        ///  Represents the terminal "PART" object.
        /// </summary>
        public const int _PART = 279;
        /// <summary>
        ///  Represents the terminal "PARTITION" object.
        /// </summary>
        public const int _PARTITION = 280;
        /// <summary>
        ///  Represents the terminal "PARTITIONED" object.
        /// </summary>
        public const int _PARTITIONED = 281;
        /// <summary>
        ///  Represents the terminal "PARTITIONING" object.
        /// </summary>
        public const int _PARTITIONING = 282;
        /// <summary>
        ///  Represents the terminal "PARTITIONS" object.
        /// </summary>
        public const int _PARTITIONS = 283;
        /// <summary>
        ///  Represents the terminal "PASSWORD" object.
        /// </summary>
        public const int _PASSWORD = 284;
        /// <summary>
        ///  Represents the terminal "PATH" object.
        /// </summary>
        public const int _PATH = 285;
        /// <summary>
        ///  Represents the terminal "PIECESIZE" object.
        /// </summary>
        public const int _PIECESIZE = 286;
        /// <summary>
        ///  Represents the terminal "PLAN" object.
        /// </summary>
        public const int _PLAN = 287;
        /// <summary>
        ///  Represents the terminal "POSITION" object.
        /// </summary>
        public const int _POSITION = 288;
        /// <summary>
        ///  Represents the terminal "PRECISION" object.
        /// </summary>
        public const int _PRECISION = 289;
        /// <summary>
        ///  Represents the terminal "PREPARE" object.
        /// </summary>
        public const int _PREPARE = 290;
        /// <summary>
        ///  Represents the terminal "PREVVAL" object.
        /// </summary>
        public const int _PREVVAL = 291;
        /// <summary>
        ///  Represents the terminal "PRIMARY" object.
        /// </summary>
        public const int _PRIMARY = 292;
        /// <summary>
        ///  Represents the terminal "PRIQTY" object.
        /// </summary>
        public const int _PRIQTY = 293;
        /// <summary>
        ///  Represents the terminal "PRIVILEGES" object.
        /// </summary>
        public const int _PRIVILEGES = 294;
        /// <summary>
        ///  Represents the terminal "PROCEDURE" object.
        /// </summary>
        public const int _PROCEDURE = 295;
        /// <summary>
        ///  Represents the terminal "PROGRAM" object.
        /// </summary>
        public const int _PROGRAM = 296;
        /// <summary>
        ///  Represents the terminal "PSID" object.
        /// </summary>
        public const int _PSID = 297;
        /// <summary>
        ///  Represents the terminal "QUERY" object.
        /// </summary>
        public const int _QUERY = 298;
        /// <summary>
        ///  Represents the terminal "QUERYNO" object.
        /// </summary>
        public const int _QUERYNO = 299;
        /// <summary>
        ///  Represents the terminal "RANGE" object.
        /// </summary>
        public const int _RANGE = 300;
        /// <summary>
        ///  Represents the terminal "RANK" object.
        /// </summary>
        public const int _RANK = 301;
        /// <summary>
        ///  Represents the terminal "READ" object.
        /// </summary>
        public const int _READ = 302;
        /// <summary>
        ///  Represents the terminal "READS" object.
        /// </summary>
        public const int _READS = 303;
        /// <summary>
        ///  Represents the terminal "RECOVERY" object.
        /// </summary>
        public const int _RECOVERY = 304;
        /// <summary>
        ///  Represents the terminal "REFERENCES" object.
        /// </summary>
        public const int _REFERENCES = 305;
        /// <summary>
        ///  Represents the terminal "REFERENCING" object.
        /// </summary>
        public const int _REFERENCING = 306;
        /// <summary>
        ///  Represents the terminal "REFRESH" object.
        /// </summary>
        public const int _REFRESH = 307;
        /// <summary>
        ///  Represents the terminal "RELEASE" object.
        /// </summary>
        public const int _RELEASE = 308;
        /// <summary>
        ///  Represents the terminal "RENAME" object.
        /// </summary>
        public const int _RENAME = 309;
        /// <summary>
        ///  Represents the terminal "REPEAT" object.
        /// </summary>
        public const int _REPEAT = 310;
        /// <summary>
        ///  Represents the terminal "RESET" object.
        /// </summary>
        public const int _RESET = 311;
        /// <summary>
        ///  Represents the terminal "RESIGNAL" object.
        /// </summary>
        public const int _RESIGNAL = 312;
        /// <summary>
        ///  Represents the terminal "RESTART" object.
        /// </summary>
        public const int _RESTART = 313;
        /// <summary>
        ///  Represents the terminal "RESTRICT" object.
        /// </summary>
        public const int _RESTRICT = 314;
        /// <summary>
        ///  Represents the terminal "RESULT" object.
        /// </summary>
        public const int _RESULT = 315;
        /// <summary>
        ///  Represents the terminal "RESULT_SET_LOCATOR" object.
        /// </summary>
        public const int _RESULTSETLOCATOR = 316;
        /// <summary>
        ///  Represents the terminal "RETURN" object.
        /// </summary>
        public const int _RETURN = 317;
        /// <summary>
        ///  Represents the terminal "RETURNS" object.
        /// </summary>
        public const int _RETURNS = 318;
        /// <summary>
        ///  Represents the terminal "REVOKE" object.
        /// </summary>
        public const int _REVOKE = 319;
        /// <summary>
        ///  Represents the terminal "RIGHT" object.
        /// </summary>
        public const int _RIGHT = 320;
        /// <summary>
        ///  Represents the terminal "ROLLBACK" object.
        /// </summary>
        public const int _ROLLBACK = 321;
        /// <summary>
        ///  Represents the terminal "ROUTINE" object.
        /// </summary>
        public const int _ROUTINE = 322;
        /// <summary>
        ///  Represents the terminal "ROW" object.
        /// </summary>
        public const int _ROW = 323;
        /// <summary>
        ///  Represents the terminal "ROWNUMBER1" object.
        /// </summary>
        public const int _ROWNUMBER1 = 324;
        /// <summary>
        ///  Represents the terminal "ROWNUMBER2" object.
        /// </summary>
        public const int _ROWNUMBER2 = 325;
        /// <summary>
        ///  Represents the terminal "ROWS" object.
        /// </summary>
        public const int _ROWS = 326;
        /// <summary>
        ///  Represents the terminal "ROWSET" object.
        /// </summary>
        public const int _ROWSET = 327;
        /// <summary>
        ///  Represents the terminal "RRN" object.
        /// </summary>
        public const int _RRN = 328;
        /// <summary>
        ///  Represents the terminal "RUN" object.
        /// </summary>
        public const int _RUN = 329;
        /// <summary>
        ///  Represents the terminal "SAVEPOINT" object.
        /// </summary>
        public const int _SAVEPOINT = 330;
        /// <summary>
        ///  Represents the terminal "SCHEMA" object.
        /// </summary>
        public const int _SCHEMA = 331;
        /// <summary>
        ///  Represents the terminal "SCRATCHPAD" object.
        /// </summary>
        public const int _SCRATCHPAD = 332;
        /// <summary>
        ///  Represents the terminal "SCROLL" object.
        /// </summary>
        public const int _SCROLL = 333;
        /// <summary>
        ///  Represents the terminal "SEARCH" object.
        /// </summary>
        public const int _SEARCH = 334;
        /// <summary>
        ///  Represents the terminal "SECOND" object.
        /// </summary>
        public const int _SECOND = 335;
        /// <summary>
        ///  Represents the terminal "SECONDS" object.
        /// </summary>
        public const int _SECONDS = 336;
        /// <summary>
        ///  Represents the terminal "SECQTY" object.
        /// </summary>
        public const int _SECQTY = 337;
        /// <summary>
        ///  Represents the terminal "SECURITY" object.
        /// </summary>
        public const int _SECURITY = 338;
        /// <summary>
        ///  Represents the terminal "SELECT" object.
        /// </summary>
        public const int _SELECT = 339;
        /// <summary>
        ///  Represents the terminal "SENSITIVE" object.
        /// </summary>
        public const int _SENSITIVE = 340;
        /// <summary>
        ///  Represents the terminal "SEQUENCE" object.
        /// </summary>
        public const int _SEQUENCE = 341;
        /// <summary>
        ///  Represents the terminal "SESSION" object.
        /// </summary>
        public const int _SESSION = 342;
        /// <summary>
        ///  Represents the terminal "SESSION_USER" object.
        /// </summary>
        public const int _SESSIONUSER = 343;
        /// <summary>
        ///  Represents the terminal "SET" object.
        /// </summary>
        public const int _SET = 344;
        /// <summary>
        ///  Represents the terminal "SIGNAL" object.
        /// </summary>
        public const int _SIGNAL = 345;
        /// <summary>
        ///  Represents the terminal "SIMPLE" object.
        /// </summary>
        public const int _SIMPLE = 346;
        /// <summary>
        ///  Represents the terminal "SOME" object.
        /// </summary>
        public const int _SOME = 347;
        /// <summary>
        ///  Represents the terminal "SOURCE" object.
        /// </summary>
        public const int _SOURCE = 348;
        /// <summary>
        ///  Represents the terminal "SPECIFIC" object.
        /// </summary>
        public const int _SPECIFIC = 349;
        /// <summary>
        ///  Represents the terminal "SQL" object.
        /// </summary>
        public const int _SQL = 350;
        /// <summary>
        ///  Represents the terminal "SQLID" object.
        /// </summary>
        public const int _SQLID = 351;
        /// <summary>
        ///  Represents the terminal "STACKED" object.
        /// </summary>
        public const int _STACKED = 352;
        /// <summary>
        ///  Represents the terminal "STANDARD" object.
        /// </summary>
        public const int _STANDARD = 353;
        /// <summary>
        ///  Represents the terminal "START" object.
        /// </summary>
        public const int _START = 354;
        /// <summary>
        ///  Represents the terminal "STARTING" object.
        /// </summary>
        public const int _STARTING = 355;
        /// <summary>
        ///  Represents the terminal "STATEMENT" object.
        /// </summary>
        public const int _STATEMENT = 356;
        /// <summary>
        ///  Represents the terminal "STATIC" object.
        /// </summary>
        public const int _STATIC = 357;
        /// <summary>
        ///  Represents the terminal "STAY" object.
        /// </summary>
        public const int _STAY = 358;
        /// <summary>
        ///  Represents the terminal "STOGROUP" object.
        /// </summary>
        public const int _STOGROUP = 359;
        /// <summary>
        ///  Represents the terminal "STORES" object.
        /// </summary>
        public const int _STORES = 360;
        /// <summary>
        ///  Represents the terminal "STYLE" object.
        /// </summary>
        public const int _STYLE = 361;
        /// <summary>
        ///  Represents the terminal "SUBSTRING" object.
        /// </summary>
        public const int _SUBSTRING = 362;
        /// <summary>
        ///  Represents the terminal "SUMMARY" object.
        /// </summary>
        public const int _SUMMARY = 363;
        /// <summary>
        ///  Represents the terminal "SYNONYM" object.
        /// </summary>
        public const int _SYNONYM = 364;
        /// <summary>
        ///  Represents the terminal "SYSTEM" object.
        /// </summary>
        public const int _SYSTEM = 365;
        /// <summary>
        ///  Represents the terminal "SYSTEM_USER" object.
        /// </summary>
        public const int _SYSTEMUSER = 366;
        /// <summary>
        ///  Represents the terminal "TABLE" object.
        /// </summary>
        public const int _TABLE = 367;
        /// <summary>
        ///  Represents the terminal "TABLESPACE" object.
        /// </summary>
        public const int _TABLESPACE = 368;
        /// <summary>
        ///  Represents the terminal "THEN" object.
        /// </summary>
        public const int _THEN = 369;
        /// <summary>
        ///  Represents the terminal "TIME" object.
        /// </summary>
        public const int _TIME = 370;
        /// <summary>
        ///  Represents the terminal "TIMESTAMP" object.
        /// </summary>
        public const int _TIMESTAMP = 371;
        /// <summary>
        ///  Represents the terminal "TO" object.
        /// </summary>
        public const int _TOTOKEN = 372;
        /// <summary>
        ///  Represents the terminal "TRANSACTION" object.
        /// </summary>
        public const int _TRANSACTION = 373;
        /// <summary>
        ///  Represents the terminal "TRIGGER" object.
        /// </summary>
        public const int _TRIGGER = 374;
        /// <summary>
        ///  Represents the terminal "TRIM" object.
        /// </summary>
        public const int _TRIM = 375;
        /// <summary>
        ///  Represents the terminal "TYPE" object.
        /// </summary>
        public const int _TYPE = 376;
        /// <summary>
        ///  Represents the terminal "UNDO" object.
        /// </summary>
        public const int _UNDO = 377;
        /// <summary>
        ///  Represents the terminal "UNION" object.
        /// </summary>
        public const int _UNION = 378;
        /// <summary>
        ///  Represents the terminal "UNIQUE" object.
        /// </summary>
        public const int _UNIQUE = 379;
        /// <summary>
        ///  Represents the terminal "UNTIL" object.
        /// </summary>
        public const int _UNTIL = 380;
        /// <summary>
        ///  Represents the terminal "UPDATE" object.
        /// </summary>
        public const int _UPDATE = 381;
        /// <summary>
        ///  Represents the terminal "USAGE" object.
        /// </summary>
        public const int _USAGE = 382;
        /// <summary>
        ///  Represents the terminal "USER" object.
        /// </summary>
        public const int _USER = 383;
        /// <summary>
        ///  Represents the terminal "USING" object.
        /// </summary>
        public const int _USING = 384;
        /// <summary>
        ///  Represents the terminal "VALIDPROC" object.
        /// </summary>
        public const int _VALIDPROC = 385;
        /// <summary>
        ///  Represents the terminal "VALUE" object.
        /// </summary>
        public const int _VALUE = 386;
        /// <summary>
        ///  Represents the terminal "VALUES" object.
        /// </summary>
        public const int _VALUES = 387;
        /// <summary>
        ///  Represents the terminal "VARIABLE" object.
        /// </summary>
        public const int _VARIABLE = 388;
        /// <summary>
        ///  Represents the terminal "VARIANT" object.
        /// </summary>
        public const int _VARIANT = 389;
        /// <summary>
        ///  Represents the terminal "VCAT" object.
        /// </summary>
        public const int _VCAT = 390;
        /// <summary>
        ///  Represents the terminal "VERSION" object.
        /// </summary>
        public const int _VERSION = 391;
        /// <summary>
        ///  Represents the terminal "VIEW" object.
        /// </summary>
        public const int _VIEW = 392;
        /// <summary>
        ///  Represents the terminal "VOLATILE" object.
        /// </summary>
        public const int _VOLATILE = 393;
        /// <summary>
        ///  Represents the terminal "VOLUMES" object.
        /// </summary>
        public const int _VOLUMES = 394;
        /// <summary>
        ///  Represents the terminal "WHEN" object.
        /// </summary>
        public const int _WHEN = 395;
        /// <summary>
        ///  Represents the terminal "WHENEVER" object.
        /// </summary>
        public const int _WHENEVER = 396;
        /// <summary>
        ///  Represents the terminal "WHERE" object.
        /// </summary>
        public const int _WHERE = 397;
        /// <summary>
        ///  Represents the terminal "WHILE" object.
        /// </summary>
        public const int _WHILE = 398;
        /// <summary>
        ///  Represents the terminal "WITH" object.
        /// </summary>
        public const int _WITH = 399;
        /// <summary>
        ///  Represents the terminal "WITHOUT" object.
        /// </summary>
        public const int _WITHOUT = 400;
        /// <summary>
        ///  Represents the terminal "WLM" object.
        /// </summary>
        public const int _WLM = 401;
        /// <summary>
        ///  Represents the terminal "WRITE" object.
        /// </summary>
        public const int _WRITE = 402;
        /// <summary>
        ///  Represents the terminal "XMLELEMENT" object.
        /// </summary>
        public const int _XMLELEMENT = 403;
        /// <summary>
        ///  Represents the terminal "YEAR" object.
        /// </summary>
        public const int _YEAR = 404;
        /// <summary>
        ///  Represents the terminal "YEARS" object.
        /// </summary>
        public const int _YEARS = 405;
        /// <summary>
        ///  Represents the terminal "ABS" object.
        /// </summary>
        public const int _ABS = 406;
        /// <summary>
        ///  Represents the terminal "ARE" object.
        /// </summary>
        public const int _ARE = 407;
        /// <summary>
        ///  Represents the terminal "ARRAY" object.
        /// </summary>
        public const int _ARRAY = 408;
        /// <summary>
        ///  Represents the terminal "ASYMMETRIC" object.
        /// </summary>
        public const int _ASYMMETRIC = 409;
        /// <summary>
        ///  Represents the terminal "ATOMIC" object.
        /// </summary>
        public const int _ATOMIC = 410;
        /// <summary>
        ///  Represents the terminal "BIGINT" object.
        /// </summary>
        public const int _BIGINT = 411;
        /// <summary>
        ///  Represents the terminal "BLOB" object.
        /// </summary>
        public const int _BLOB = 412;
        /// <summary>
        ///  Represents the terminal "BOOLEAN" object.
        /// </summary>
        public const int _BOOLEAN = 413;
        /// <summary>
        ///  Represents the terminal "BOTH" object.
        /// </summary>
        public const int _BOTH = 414;
        /// <summary>
        ///  Represents the terminal "CEIL" object.
        /// </summary>
        public const int _CEIL = 415;
        /// <summary>
        ///  Represents the terminal "CEILING" object.
        /// </summary>
        public const int _CEILING = 416;
        /// <summary>
        ///  Represents the terminal "CHAR_LENGTH" object.
        /// </summary>
        public const int _CHARLENGTH = 417;
        /// <summary>
        ///  Represents the terminal "CHARACTER_LENGTH" object.
        /// </summary>
        public const int _CHARACTERLENGTH = 418;
        /// <summary>
        ///  Represents the terminal "CLOB" object.
        /// </summary>
        public const int _CLOB = 419;
        /// <summary>
        ///  Represents the terminal "COALESCE" object.
        /// </summary>
        public const int _COALESCE = 420;
        /// <summary>
        ///  Represents the terminal "COLLATE" object.
        /// </summary>
        public const int _COLLATE = 421;
        /// <summary>
        ///  Represents the terminal "COLLECT" object.
        /// </summary>
        public const int _COLLECT = 422;
        /// <summary>
        ///  Represents the terminal "CONVERT" object.
        /// </summary>
        public const int _CONVERT = 423;
        /// <summary>
        ///  Represents the terminal "CORRESPONDING" object.
        /// </summary>
        public const int _CORRESPONDING = 424;
        /// <summary>
        ///  Represents the terminal "COVAR_POP" object.
        /// </summary>
        public const int _COVARPOP = 425;
        /// <summary>
        ///  Represents the terminal "COVAR_SAMP" object.
        /// </summary>
        public const int _COVARSAMP = 426;
        /// <summary>
        ///  Represents the terminal "CUBE" object.
        /// </summary>
        public const int _CUBE = 427;
        /// <summary>
        ///  Represents the terminal "CUME_DIST" object.
        /// </summary>
        public const int _CUMEDIST = 428;
        /// <summary>
        ///  Represents the terminal "CURRENT_DEFAULT_TRANSFORM_GROUP" object.
        /// </summary>
        public const int _CURRENTDEFAULTTRANSFORMGROUP = 429;
        /// <summary>
        ///  Represents the terminal "CURRENT_ROLE" object.
        /// </summary>
        public const int _CURRENTROLE = 430;
        /// <summary>
        ///  Represents the terminal "CURRENT_TRANSFORM_GROUP_FOR_TYPE" object.
        /// </summary>
        public const int _CURRENTTRANSFORMGROUPFORTYPE = 431;
        /// <summary>
        ///  Represents the terminal "DEC" object.
        /// </summary>
        public const int _DEC = 432;
        /// <summary>
        ///  Represents the terminal "DECIMAL" object.
        /// </summary>
        public const int _DECIMAL = 433;
        /// <summary>
        ///  Represents the terminal "DEREF" object.
        /// </summary>
        public const int _DEREF = 434;
        /// <summary>
        ///  Represents the terminal "ELEMENT" object.
        /// </summary>
        public const int _ELEMENT = 435;
        /// <summary>
        ///  Represents the terminal "EXEC" object.
        /// </summary>
        public const int _EXEC = 436;
        /// <summary>
        ///  Represents the terminal "EXP" object.
        /// </summary>
        public const int _EXP = 437;
        /// <summary>
        ///  Represents the terminal "FALSE" object.
        /// </summary>
        public const int _FALSE = 438;
        /// <summary>
        ///  Represents the terminal "FILTER" object.
        /// </summary>
        public const int _FILTER = 439;
        /// <summary>
        ///  Represents the terminal "FLOAT" object.
        /// </summary>
        public const int _FLOAT = 440;
        /// <summary>
        ///  Represents the terminal "FLOOR" object.
        /// </summary>
        public const int _FLOOR = 441;
        /// <summary>
        ///  Represents the terminal "FUSION" object.
        /// </summary>
        public const int _FUSION = 442;
        /// <summary>
        ///  Represents the terminal "INT" object.
        /// </summary>
        public const int _INT = 443;
        /// <summary>
        ///  Represents the terminal "INTEGER" object.
        /// </summary>
        public const int _INTEGERTOKEN = 444;
        /// <summary>
        ///  Represents the terminal "INTERSECTION" object.
        /// </summary>
        public const int _INTERSECTION = 445;
        /// <summary>
        ///  Represents the terminal "INTERVAL" object.
        /// </summary>
        public const int _INTERVAL = 446;
        /// <summary>
        ///  Represents the terminal "LARGE" object.
        /// </summary>
        public const int _LARGE = 447;
        /// <summary>
        ///  Represents the terminal "LEADING" object.
        /// </summary>
        public const int _LEADING = 448;
        /// <summary>
        ///  Represents the terminal "LN" object.
        /// </summary>
        public const int _LN = 449;
        /// <summary>
        ///  Represents the terminal "LOWER" object.
        /// </summary>
        public const int _LOWER = 450;
        /// <summary>
        ///  Represents the terminal "MATCH" object.
        /// </summary>
        public const int _MATCH = 451;
        /// <summary>
        ///  Represents the terminal "MEMBER" object.
        /// </summary>
        public const int _MEMBER = 452;
        /// <summary>
        ///  Represents the terminal "MERGE" object.
        /// </summary>
        public const int _MERGE = 453;
        /// <summary>
        ///  Represents the terminal "METHOD" object.
        /// </summary>
        public const int _METHOD = 454;
        /// <summary>
        ///  Represents the terminal "MOD" object.
        /// </summary>
        public const int _MOD = 455;
        /// <summary>
        ///  Represents the terminal "MODULE" object.
        /// </summary>
        public const int _MODULE = 456;
        /// <summary>
        ///  Represents the terminal "MULTISET" object.
        /// </summary>
        public const int _MULTISET = 457;
        /// <summary>
        ///  Represents the terminal "NATIONAL" object.
        /// </summary>
        public const int _NATIONAL = 458;
        /// <summary>
        ///  Represents the terminal "NATURAL" object.
        /// </summary>
        public const int _NATURAL = 459;
        /// <summary>
        ///  Represents the terminal "NCHAR" object.
        /// </summary>
        public const int _NCHAR = 460;
        /// <summary>
        ///  Represents the terminal "NCLOB" object.
        /// </summary>
        public const int _NCLOB = 461;
        /// <summary>
        ///  Represents the terminal "NORMALIZE" object.
        /// </summary>
        public const int _NORMALIZE = 462;
        /// <summary>
        ///  Represents the terminal "NULLIF" object.
        /// </summary>
        public const int _NULLIF = 463;
        /// <summary>
        ///  Represents the terminal "NUMERIC" object.
        /// </summary>
        public const int _NUMERIC = 464;
        /// <summary>
        ///  Represents the terminal "OCTET_LENGTH" object.
        /// </summary>
        public const int _OCTETLENGTH = 465;
        /// <summary>
        ///  Represents the terminal "ONLY" object.
        /// </summary>
        public const int _ONLY = 466;
        /// <summary>
        ///  Represents the terminal "OVERLAPS" object.
        /// </summary>
        public const int _OVERLAPS = 467;
        /// <summary>
        ///  Represents the terminal "OVERLAY" object.
        /// </summary>
        public const int _OVERLAY = 468;
        /// <summary>
        ///  Represents the terminal "PERCENT_RANK" object.
        /// </summary>
        public const int _PERCENTRANK = 469;
        /// <summary>
        ///  Represents the terminal "PERCENTILE_CONT" object.
        /// </summary>
        public const int _PERCENTILECONT = 470;
        /// <summary>
        ///  Represents the terminal "PERCENTILE_DISC" object.
        /// </summary>
        public const int _PERCENTILEDISC = 471;
        /// <summary>
        ///  Represents the terminal "POWER" object.
        /// </summary>
        public const int _POWER = 472;
        /// <summary>
        ///  Represents the terminal "REAL" object.
        /// </summary>
        public const int _REALTOKEN = 473;
        /// <summary>
        ///  Represents the terminal "RECURSIVE" object.
        /// </summary>
        public const int _RECURSIVE = 474;
        /// <summary>
        ///  Represents the terminal "REF" object.
        /// </summary>
        public const int _REF = 475;
        /// <summary>
        ///  Represents the terminal "ROLLUP" object.
        /// </summary>
        public const int _ROLLUP = 476;
        /// <summary>
        ///  Represents the terminal "SCOPE" object.
        /// </summary>
        public const int _SCOPE = 477;
        /// <summary>
        ///  Represents the terminal "SIMILAR" object.
        /// </summary>
        public const int _SIMILAR = 478;
        /// <summary>
        ///  Represents the terminal "SMALLINT" object.
        /// </summary>
        public const int _SMALLINT = 479;
        /// <summary>
        ///  Represents the terminal "SPECIFICTYPE" object.
        /// </summary>
        public const int _SPECIFICTYPE = 480;
        /// <summary>
        ///  Represents the terminal "SQLEXCEPTION" object.
        /// </summary>
        public const int _SQLEXCEPTION = 481;
        /// <summary>
        ///  Represents the terminal "SQLSTATE" object.
        /// </summary>
        public const int _SQLSTATE = 482;
        /// <summary>
        ///  Represents the terminal "SQLWARNING" object.
        /// </summary>
        public const int _SQLWARNING = 483;
        /// <summary>
        ///  Represents the terminal "SQRT" object.
        /// </summary>
        public const int _SQRT = 484;
        /// <summary>
        ///  Represents the terminal "STDDEV_POP" object.
        /// </summary>
        public const int _STDDEVPOP = 485;
        /// <summary>
        ///  Represents the terminal "STDDEV_SAMP" object.
        /// </summary>
        public const int _STDDEVSAMP = 486;
        /// <summary>
        ///  Represents the terminal "SUBMULTISET" object.
        /// </summary>
        public const int _SUBMULTISET = 487;
        /// <summary>
        ///  Represents the terminal "SYMMETRIC" object.
        /// </summary>
        public const int _SYMMETRIC = 488;
        /// <summary>
        ///  Represents the terminal "TABLESAMPLE" object.
        /// </summary>
        public const int _TABLESAMPLE = 489;
        /// <summary>
        ///  Represents the terminal "TIMEZONE_HOUR" object.
        /// </summary>
        public const int _TIMEZONEHOUR = 490;
        /// <summary>
        ///  Represents the terminal "TIMEZONE_MINUTE" object.
        /// </summary>
        public const int _TIMEZONEMINUTE = 491;
        /// <summary>
        ///  Represents the terminal "TRAILING" object.
        /// </summary>
        public const int _TRAILING = 492;
        /// <summary>
        ///  Represents the terminal "TRANSLATE" object.
        /// </summary>
        public const int _TRANSLATE = 493;
        /// <summary>
        ///  Represents the terminal "TRANSLATION" object.
        /// </summary>
        public const int _TRANSLATION = 494;
        /// <summary>
        ///  Represents the terminal "TREAT" object.
        /// </summary>
        public const int _TREAT = 495;
        /// <summary>
        ///  Represents the terminal "TRUE" object.
        /// </summary>
        public const int _TRUE = 496;
        /// <summary>
        ///  Represents the terminal "UESCAPE" object.
        /// </summary>
        public const int _UESCAPE = 497;
        /// <summary>
        ///  Represents the terminal "UNKNOWN" object.
        /// </summary>
        public const int _UNKNOWN = 498;
        /// <summary>
        ///  Represents the terminal "UNNEST" object.
        /// </summary>
        public const int _UNNEST = 499;
        /// <summary>
        ///  Represents the terminal "UPPER" object.
        /// </summary>
        public const int _UPPER = 500;
        /// <summary>
        ///  Represents the terminal "VAR_POP" object.
        /// </summary>
        public const int _VARPOP = 501;
        /// <summary>
        ///  Represents the terminal "VAR_SAMP" object.
        /// </summary>
        public const int _VARSAMP = 502;
        /// <summary>
        ///  Represents the terminal "VARCHAR" object.
        /// </summary>
        public const int _VARCHAR = 503;
        /// <summary>
        ///  Represents the terminal "VARYING" object.
        /// </summary>
        public const int _VARYING = 504;
        /// <summary>
        ///  Represents the terminal "WIDTH_BUCKET" object.
        /// </summary>
        public const int _WIDTHBUCKET = 505;
        /// <summary>
        ///  Represents the terminal "WINDOW" object.
        /// </summary>
        public const int _WINDOW = 506;
        /// <summary>
        ///  Represents the terminal "WITHIN" object.
        /// </summary>
        public const int _WITHIN = 507;

        /// <summary>
        /// The list of keywords recognized by the scanner.
        /// </summary>
        private static string[] keywords = new string[]
        {
            "avg", "corr", "correlation", "count", "count_big", "covar", "covariance", "grouping",
            "max", "min", "xmlagg", "regr_avgx", "regr_avgy", "regr_count", "regr_intercept", "regr_icpt",
            "regr_r2", "regr_slope", "regr_sxx", "regr_sxy", "regr_syy", "stddev", "sum", "var",
            "variance", "activate", "add", "after", "alias", "all", "allocate", "allow",
            "alter", "and", "any", "as", "asensitive", "associate", "asutime", "at",
            "attributes", "audit", "authorization", "aux", "auxiliary", "before", "begin", "between",
            "binary", "bufferpool", "by", "cache", "call", "called", "capture", "cardinality",
            "cascaded", "case", "cast", "ccsid", "char", "character", "check", "close",
            "cluster", "collection", "collid", "column", "comment", "commit", "concat", "condition",
            "connect", "connection", "constraint", "contains", "continue", "create", "cross", "current",
            "current_date", "current_lc_ctype", "current_path", "current_schema", "current_server", "current_time", "current_timestamp", "current_timezone",
            "current_user", "cursor", "cycle", "data", "database", "datapartitionname", "datapartitionnum", "date",
            "day", "days", "db2general", "db2genrl", "db2sql", "dbinfo", "dbpartitionname", "dbpartitionnum",
            "deallocate", "declare", "default", "defaults", "definition", "delete", "dense_rank", "denserank",
            "describe", "descriptor", "deterministic", "diagnostics", "disable", "disallow", "disconnect", "distinct",
            "do", "double", "drop", "dssize", "dynamic", "each", "editproc", "else",
            "elseif", "enable", "encoding", "encryption", "end", "ending", "erase", "escape",
            "every", "except", "exception", "excluding", "exclusive", "execute", "exists", "exit",
            "explain", "external", "extract", "fenced", "fetch", "fieldproc", "file", "final",
            "for", "foreign", "free", "from", "full", "function", "general", "generated",
            "get", "global", "go", "goto", "grant", "graphic", "group", "handler",
            "hash", "hashed_value", "having", "hint", "hold", "hour", "hours", "identity",
            "if", "immediate", "in", "including", "inclusive", "increment", "index", "indicator",
            "inherit", "inner", "inout", "insensitive", "insert", "integrity", "intersect", "into",
            "is", "isobid", "isolation", "iterate", "jar", "java", "join", "key",
            "label", "language", "lateral", "lc_ctype", "leave", "left", "like", "linktype",
            "local", "localdate", "locale", "localtime", "localtimestamp", "locator", "locators", "lock",
            "lockmax", "locksize", "long", "loop", "maintained", "materialized", "maxvalue", "microsecond",
            "microseconds", "minute", "minutes", "minvalue", "mode", "modifies", "month", "months",
            "new", "new_table", "nextval", "no", "nocache", "nocycle", "nodename", "nodenumber",
            "nomaxvalue", "nominvalue", "none", "noorder", "normalized", "not", "null", "nulls",
            "numparts", "obid", "of", "old", "old_table", "on", "open", "optimization",
            "optimize", "option", "or", "order", "out", "outer", "over", "overriding",
            "package", "padded", "pagesize", "parameter", "part", "partition", "partitioned", "partitioning",
            "partitions", "password", "path", "piecesize", "plan", "position", "precision", "prepare",
            "prevval", "primary", "priqty", "privileges", "procedure", "program", "psid", "query",
            "queryno", "range", "rank", "read", "reads", "recovery", "references", "referencing",
            "refresh", "release", "rename", "repeat", "reset", "resignal", "restart", "restrict",
            "result", "result_set_locator", "return", "returns", "revoke", "right", "rollback", "routine",
            "row", "row_number", "rownumber", "rows", "rowset", "rrn", "run", "savepoint",
            "schema", "scratchpad", "scroll", "search", "second", "seconds", "secqty", "security",
            "select", "sensitive", "sequence", "session", "session_user", "set", "signal", "simple",
            "some", "source", "specific", "sql", "sqlid", "stacked", "standard", "start",
            "starting", "statement", "static", "stay", "stogroup", "stores", "style", "substring",
            "summary", "synonym", "system", "system_user", "table", "tablespace", "then", "time",
            "timestamp", "to", "transaction", "trigger", "trim", "type", "undo", "union",
            "unique", "until", "update", "usage", "user", "using", "validproc", "value",
            "values", "variable", "variant", "vcat", "version", "view", "volatile", "volumes",
            "when", "whenever", "where", "while", "with", "without", "wlm", "write",
            "xmlelement", "year", "years", "abs", "are", "array", "asymmetric", "atomic",
            "bigint", "blob", "boolean", "both", "ceil", "ceiling", "char_length", "character_length",
            "clob", "coalesce", "collate", "collect", "convert", "corresponding", "covar_pop", "covar_samp",
            "cube", "cume_dist", "current_default_transform_group", "current_role", "current_transform_group_for_type", "dec", "decimal", "deref",
            "element", "exec", "exp", "false", "filter", "float", "floor", "fusion",
            "int", "integer", "intersection", "interval", "large", "leading", "ln", "lower",
            "match", "member", "merge", "method", "mod", "module", "multiset", "national",
            "natural", "nchar", "nclob", "normalize", "nullif", "numeric", "octet_length", "only",
            "overlaps", "overlay", "percent_rank", "percentile_cont", "percentile_disc", "power", "real", "recursive",
            "ref", "rollup", "scope", "similar", "smallint", "specifictype", "sqlexception", "sqlstate",
            "sqlwarning", "sqrt", "stddev_pop", "stddev_samp", "submultiset", "symmetric", "tablesample", "timezone_hour",
            "timezone_minute", "trailing", "translate", "translation", "treat", "true", "uescape", "unknown",
            "unnest", "upper", "var_pop", "var_samp", "varchar", "varying", "width_bucket", "window",
            "within", "rr", "rs", "cs", "ur", "use", "keep", "share",
            "locks", "asc", "desc", "first", "last", "federated", "sqlcode", "bernoulli",
            "repeatable", "bit", "zone", "client_acctng", "client_applname", "client_userid", "client_wrkstnname", "transform",
            "degree", "snapshot", "asynchrony", "implicit", "xmlparse", "timeout", "types", "age",
            "server", "timezone", "client", "acctng", "applname", "userid", "wrkstnname"
        };

        /// <summary>
        /// Initializes internal data structures for the <see cref="DB2Scanner"/> class.
        /// </summary>
        public override void InitInternal()
        {
            // Configure the ignored characters
            ignore[1] = true;
            // The indexes in this block are character codes, not token kinds. Codes 1 to 9 are
            // written as numbers, and the lines after them borrow terminal constants only for
            // their values, which run from 10 to 32. Together they mark every code from 1 through
            // 32 as skippable, covering control characters, tab, line feed, carriage return and
            // space. Code 0 is not set here.
            ignore[2] = true;
            ignore[3] = true;
            ignore[4] = true;
            ignore[5] = true;
            ignore[6] = true;
            ignore[7] = true;
            ignore[8] = true;
            // Code 9 is the tab character.
            ignore[9] = true;
            // _AVG has the value 10, the line feed code. NextToken skips it only while AllowSpaces
            // is on; with AllowSpaces off, the start table sends it to state 0 instead.
            ignore[_AVG] = true;
            ignore[_CORR] = true;
            ignore[_CORRELATION] = true;
            // _COUNT has the value 13, carriage return. Comment1 ends a double-dash comment on
            // this character, and any line feed after it is then skipped as whitespace by
            // NextToken when AllowSpaces is on.
            ignore[_COUNT] = true;
            ignore[_COUNTBIG] = true;
            ignore[_COVAR] = true;
            ignore[_COVARIANCE] = true;
            ignore[_GROUPING] = true;
            ignore[_MAX] = true;
            ignore[_MIN] = true;
            ignore[_XMLAGG] = true;
            ignore[_REGRAVGX] = true;
            ignore[_REGRAVGY] = true;
            ignore[_REGRCOUNT] = true;
            ignore[_REGRINTERCEPT] = true;
            ignore[_REGRICPT] = true;
            ignore[_REGRR2] = true;
            ignore[_REGRSLOPE] = true;
            ignore[_REGRSXX] = true;
            ignore[_REGRSXY] = true;
            ignore[_REGRSYY] = true;
            ignore[_STDDEV] = true;
            // _SUM has the value 32, the space character and the last skippable code, so every
            // printable character from 33 up starts or continues a token.
            ignore[_SUM] = true;

            // Configure the starting states
            start.DefaultState = _MAX;
            // Codes 1 to 32 start state 0. When AllowSpaces is off and whitespace reaches the
            // switch, each such character therefore becomes a one-character noSym token, instead
            // of falling to DefaultState 18 and being read as an identifier.
            start[1] = 0;
            start[2] = 0;
            start[3] = 0;
            start[4] = 0;
            start[5] = 0;
            start[6] = 0;
            start[7] = 0;
            start[8] = 0;
            start[9] = 0;
            // _AVG here is again just the code 10, and the lines down to _SUM give codes 10 to 32
            // the same state 0.
            start[_AVG] = 0;
            start[_CORR] = 0;
            start[_CORRELATION] = 0;
            start[_COUNT] = 0;
            start[_COUNTBIG] = 0;
            start[_COVAR] = 0;
            start[_COVARIANCE] = 0;
            start[_GROUPING] = 0;
            start[_MAX] = 0;
            start[_MIN] = 0;
            start[_XMLAGG] = 0;
            start[_REGRAVGX] = 0;
            start[_REGRAVGY] = 0;
            start[_REGRCOUNT] = 0;
            start[_REGRINTERCEPT] = 0;
            start[_REGRICPT] = 0;
            start[_REGRR2] = 0;
            start[_REGRSLOPE] = 0;
            start[_REGRSXX] = 0;
            start[_REGRSXY] = 0;
            start[_REGRSYY] = 0;
            start[_STDDEV] = 0;
            start[_SUM] = 0;
            // _VAR is code 33, the exclamation mark, and _CCSID is state 69, which pairs it with a
            // following equals, greater-than or less-than sign. A lone exclamation mark ends as
            // noSym.
            start[_VAR] = DB2Scanner._CCSID;
            // Code 34, the double quote, starts state 19 (_MIN), which reads a quoted identifier
            // up to its closing quote.
            start[_VARIANCE] = DB2Scanner._MIN;
            // Code 37, the percent sign, goes to state 58 (_BINARY), which yields kind 534 without
            // reading further input.
            start[_AFTER] = DB2Scanner._BINARY;
            // Code 38, the ampersand, has no token of its own, so state 0 makes it a one-character
            // noSym token.
            start[_ALIAS] = 0;
            // Code 39, the single quote, starts state 24 (_REGRINTERCEPT), the string literal
            // reader.
            start[_ALL] = DB2Scanner._REGRINTERCEPT;
            // Code 40, the opening parenthesis, goes to state 48 (_ASUTIME), which gives kind 517.
            start[_ALLOCATE] = DB2Scanner._ASUTIME;
            // Code 41, the closing parenthesis, goes to state 49 (_AT), which gives kind 518.
            start[_ALLOW] = DB2Scanner._AT;
            // Code 42, the asterisk, goes to state 50 (_ATTRIBUTES), which gives kind 523. An
            // asterisk directly after a dot is read as part of the dot token instead.
            start[_ALTER] = DB2Scanner._ATTRIBUTES;
            // Code 43, the plus sign, goes to state 53 (_AUX), kind 530. A sign in front of a
            // number is its own token; only a sign inside an exponent becomes part of a number.
            start[_AND] = DB2Scanner._AUX;
            // Code 44, the comma, goes to state 27 (_REGRSLOPE), which sets _COMMA.
            start[_ANYTOKEN] = DB2Scanner._REGRSLOPE;
            // Code 45, the minus sign, goes to state 54 (_AUXILIARY), kind 531. It reaches this
            // table only when Comment1 found no second minus or when AllowComments is off.
            start[_AS] = DB2Scanner._AUXILIARY;
            // Code 46, the dot, starts state 67 (_CASE), which decides between a plain dot, a
            // dot-asterisk and a real number such as .5.
            start[_ASENSITIVE] = DB2Scanner._CASE;
            // Code 47, the slash, goes to state 57 (_BETWEEN), kind 533, once Comment0 has
            // rejected it as the start of a block comment.
            start[_ASSOCIATE] = DB2Scanner._BETWEEN;
            // Code 48, the digit zero, starts state 34 (_VARIANCE) rather than 33, because only a
            // leading zero may be followed by x to form a hex literal.
            start[_ASUTIME] = DB2Scanner._VARIANCE;
            // Codes 49 to 57, the digits 1 to 9, all start state 33 (_VAR), the decimal number
            // reader. For example, 42 stays in state 33 and ends as _integer.
            start[_AT] = DB2Scanner._VAR;
            start[_ATTRIBUTES] = DB2Scanner._VAR;
            start[_AUDIT] = DB2Scanner._VAR;
            start[_AUTHORIZATION] = DB2Scanner._VAR;
            start[_AUX] = DB2Scanner._VAR;
            start[_AUXILIARY] = DB2Scanner._VAR;
            start[_BEFORE] = DB2Scanner._VAR;
            start[_BEGIN] = DB2Scanner._VAR;
            // Code 57 is the digit 9, the last entry of the digit range.
            start[_BETWEEN] = DB2Scanner._VAR;
            // Code 58, the colon, goes to state 60 (_BY), kind 537.
            start[_BINARY] = DB2Scanner._BY;
            // Code 59, the semicolon, goes to state 47 (_ASSOCIATE), kind 508.
            start[_BUFFERPOOL] = DB2Scanner._ASSOCIATE;
            // Code 60, less-than, starts state 68 (_CAST), which checks for a following
            // greater-than or equals sign.
            start[_BY] = DB2Scanner._CAST;
            // Code 61, the equals sign, goes to state 51 (_AUDIT), kind 524. An equals sign is
            // never combined with the next character.
            start[_CACHE] = DB2Scanner._AUDIT;
            // Code 62, greater-than, starts state 70 (_CHAR), which checks for a following equals
            // sign.
            start[_CALL] = DB2Scanner._CHAR;
            // Code 63, the question mark, goes to state 59 (_BUFFERPOOL), kind 536.
            start[_CALLED] = DB2Scanner._BUFFERPOOL;
            // Codes 91 to 94 (opening bracket, backslash, closing bracket and caret) all map to
            // state 0 and come out as one-character noSym tokens.
            start[_CURRENTLCCTYPE] = 0;
            start[_CURRENTPATH] = 0;
            start[_CURRENTSCHEMA] = 0;
            start[_CURRENTSERVER] = 0;
            // Code 96, the backtick, maps to state 0. Code 95, the underscore, is left out of this
            // list, so it falls to DefaultState 18 and can begin an identifier.
            start[_CURRENTTIMESTAMP] = 0;
            // Code 101, lowercase e, starts state 35 (_ACTIVATE) instead of the plain identifier
            // state. A word starting with e may be end-exec, which contains a minus sign that the
            // identifier state would not accept.
            start[_DATA] = DB2Scanner._ACTIVATE;
            // Code 123, the opening brace, starts state 8, the reader for brace escapes such as
            // {ts 'a'} that end as _ODBCDateTime.
            start[_DESCRIPTOR] = 8;
            // Code 124, the vertical bar, starts state 55 (_BEFORE), which accepts only a doubled
            // bar.
            start[_DETERMINISTIC] = DB2Scanner._BEFORE;
            // Code 125, the closing brace, maps to state 0. Codes with no entry use DefaultState
            // 18: uppercase letters, lowercase letters other than e, @, #, $, the tilde and every
            // code from 127 up.
            start[_DIAGNOSTICS] = 0;
        }

        /// <summary>
        /// Checks the specified text to see if it represents a keyword.
        /// </summary>
        /// <param name="t">Contains the <see cref="Token"/> object to check.</param>
        public override void CheckLiteral(Token t)
        {
            // Only this local copy is lowercased, so matching ignores case while t.val keeps the
            // spelling from the source. For example, SeLeCt matches the select case and gets kind
            // 339, but its text still reads SeLeCt.
            string val = t.val.ToLowerInvariant();
            // This is a whole-token match: the identifier states read greedily, so covariance
            // arrives as one word and is never split into covar plus the rest. A value with no
            // case leaves the kind as _NonQuotedIdentifier. Only the identifier states call this
            // method, so quoted identifiers never become keywords.
            switch (val)
            {
                // The first keyword kind is 10, right after _COMMA at 9. In the keywords array,
                // avg sits at index 0 and any at index 34, matching kinds 10 and 44.
                case "avg":
                    t.kind = DB2Scanner._AVG;
                    break;
                // corr and correlation are separate cases with separate kinds. The longer word is
                // never read as corr followed by more text, because the identifier state consumes
                // every identifier character before this method runs.
                case "corr":
                    t.kind = DB2Scanner._CORR;
                    break;
                case "correlation":
                    t.kind = DB2Scanner._CORRELATION;
                    break;
                // count and count_big are matched separately. The underscore is an identifier
                // character, so count_big reaches here as one word.
                case "count":
                    t.kind = DB2Scanner._COUNT;
                    break;
                // The input must contain the underscore, even though the constant name drops it.
                // countbig without an underscore matches nothing and stays an identifier.
                case "count_big":
                    t.kind = DB2Scanner._COUNTBIG;
                    break;
                // covar, covariance, covar_pop and covar_samp are four distinct kinds, so each
                // spelling must be handled on its own.
                case "covar":
                    t.kind = DB2Scanner._COVAR;
                    break;
                case "covariance":
                    t.kind = DB2Scanner._COVARIANCE;
                    break;
                case "grouping":
                    t.kind = DB2Scanner._GROUPING;
                    break;
                // _MAX is 18, the same number that InitInternal uses for the identifier state it
                // sets as the start table default. The two uses share only the value.
                case "max":
                    t.kind = DB2Scanner._MAX;
                    break;
                // _MIN is 19, which InitInternal also uses as the state for the double quote. That
                // shared value is the only link between the two.
                case "min":
                    t.kind = DB2Scanner._MIN;
                    break;
                // xmlagg and xmlelement are separate kinds, 20 and 403, far apart in the
                // numbering.
                case "xmlagg":
                    t.kind = DB2Scanner._XMLAGG;
                    break;
                // The regr_ family keeps its underscore in the input, while the constant names
                // drop it. regravgx without the underscore stays an identifier.
                case "regr_avgx":
                    t.kind = DB2Scanner._REGRAVGX;
                    break;
                case "regr_avgy":
                    t.kind = DB2Scanner._REGRAVGY;
                    break;
                case "regr_count":
                    t.kind = DB2Scanner._REGRCOUNT;
                    break;
                case "regr_intercept":
                    t.kind = DB2Scanner._REGRINTERCEPT;
                    break;
                // regr_icpt and regr_intercept get distinct kinds, 25 and 24, so code that treats
                // them alike must check both.
                case "regr_icpt":
                    t.kind = DB2Scanner._REGRICPT;
                    break;
                case "regr_r2":
                    t.kind = DB2Scanner._REGRR2;
                    break;
                case "regr_slope":
                    t.kind = DB2Scanner._REGRSLOPE;
                    break;
                case "regr_sxx":
                    t.kind = DB2Scanner._REGRSXX;
                    break;
                case "regr_sxy":
                    t.kind = DB2Scanner._REGRSXY;
                    break;
                case "regr_syy":
                    t.kind = DB2Scanner._REGRSYY;
                    break;
                case "stddev":
                    t.kind = DB2Scanner._STDDEV;
                    break;
                case "sum":
                    t.kind = DB2Scanner._SUM;
                    break;
                // _VAR is 33. InitInternal uses that value both as the character code of the
                // exclamation mark and as the state for the digits 1 to 9; as a kind, it marks
                // only the word var.
                case "var":
                    t.kind = DB2Scanner._VAR;
                    break;
                case "variance":
                    t.kind = DB2Scanner._VARIANCE;
                    break;
                case "activate":
                    t.kind = DB2Scanner._ACTIVATE;
                    break;
                case "add":
                    t.kind = DB2Scanner._ADD;
                    break;
                case "after":
                    t.kind = DB2Scanner._AFTER;
                    break;
                case "alias":
                    t.kind = DB2Scanner._ALIAS;
                    break;
                // all is matched only as the whole word; allocate and allow have their own cases.
                case "all":
                    t.kind = DB2Scanner._ALL;
                    break;
                case "allocate":
                    t.kind = DB2Scanner._ALLOCATE;
                    break;
                case "allow":
                    t.kind = DB2Scanner._ALLOW;
                    break;
                case "alter":
                    t.kind = DB2Scanner._ALTER;
                    break;
                case "and":
                    t.kind = DB2Scanner._AND;
                    break;
                // The word any maps to _ANYTOKEN, a constant whose name differs from the keyword.
                case "any":
                    t.kind = DB2Scanner._ANYTOKEN;
                    break;
                // Short words such as as, at, by, in, is, of, on, or and to are matched exactly.
                // Longer words that begin with them, like asc or into, either have their own cases
                // or stay identifiers.
                case "as":
                    t.kind = DB2Scanner._AS;
                    break;
                case "asensitive":
                    t.kind = DB2Scanner._ASENSITIVE;
                    break;
                case "associate":
                    t.kind = DB2Scanner._ASSOCIATE;
                    break;
                case "asutime":
                    t.kind = DB2Scanner._ASUTIME;
                    break;
                case "at":
                    t.kind = DB2Scanner._AT;
                    break;
                case "attributes":
                    t.kind = DB2Scanner._ATTRIBUTES;
                    break;
                case "audit":
                    t.kind = DB2Scanner._AUDIT;
                    break;
                case "authorization":
                    t.kind = DB2Scanner._AUTHORIZATION;
                    break;
                case "aux":
                    t.kind = DB2Scanner._AUX;
                    break;
                case "auxiliary":
                    t.kind = DB2Scanner._AUXILIARY;
                    break;
                case "before":
                    t.kind = DB2Scanner._BEFORE;
                    break;
                case "begin":
                    t.kind = DB2Scanner._BEGIN;
                    break;
                case "between":
                    t.kind = DB2Scanner._BETWEEN;
                    break;
                case "binary":
                    t.kind = DB2Scanner._BINARY;
                    break;
                case "bufferpool":
                    t.kind = DB2Scanner._BUFFERPOOL;
                    break;
                case "by":
                    t.kind = DB2Scanner._BY;
                    break;
                case "cache":
                    t.kind = DB2Scanner._CACHE;
                    break;
                // call and called have separate kinds, and the full word read by the identifier
                // state decides which one applies.
                case "call":
                    t.kind = DB2Scanner._CALL;
                    break;
                case "called":
                    t.kind = DB2Scanner._CALLED;
                    break;
                case "capture":
                    t.kind = DB2Scanner._CAPTURE;
                    break;
                case "cardinality":
                    t.kind = DB2Scanner._CARDINALITY;
                    break;
                case "cascaded":
                    t.kind = DB2Scanner._CASCADED;
                    break;
                case "case":
                    t.kind = DB2Scanner._CASE;
                    break;
                case "cast":
                    t.kind = DB2Scanner._CAST;
                    break;
                case "ccsid":
                    t.kind = DB2Scanner._CCSID;
                    break;
                // char, character, char_length and character_length each have their own case and
                // kind, and the complete word decides which one applies.
                case "char":
                    t.kind = DB2Scanner._CHAR;
                    break;
                case "character":
                    t.kind = DB2Scanner._CHARACTER;
                    break;
                case "check":
                    t.kind = DB2Scanner._CHECK;
                    break;
                case "close":
                    t.kind = DB2Scanner._CLOSE;
                    break;
                case "cluster":
                    t.kind = DB2Scanner._CLUSTER;
                    break;
                case "collection":
                    t.kind = DB2Scanner._COLLECTION;
                    break;
                case "collid":
                    t.kind = DB2Scanner._COLLID;
                    break;
                case "column":
                    t.kind = DB2Scanner._COLUMN;
                    break;
                case "comment":
                    t.kind = DB2Scanner._COMMENT;
                    break;
                case "commit":
                    t.kind = DB2Scanner._COMMIT;
                    break;
                case "concat":
                    t.kind = DB2Scanner._CONCAT;
                    break;
                case "condition":
                    t.kind = DB2Scanner._CONDITION;
                    break;
                case "connect":
                    t.kind = DB2Scanner._CONNECT;
                    break;
                case "connection":
                    t.kind = DB2Scanner._CONNECTION;
                    break;
                case "constraint":
                    t.kind = DB2Scanner._CONSTRAINT;
                    break;
                case "contains":
                    t.kind = DB2Scanner._CONTAINS;
                    break;
                case "continue":
                    t.kind = DB2Scanner._CONTINUE;
                    break;
                case "create":
                    t.kind = DB2Scanner._CREATE;
                    break;
                case "cross":
                    t.kind = DB2Scanner._CROSS;
                    break;
                // current on its own gets kind 89. Joined forms such as current_date arrive as
                // single words and match their own cases.
                case "current":
                    t.kind = DB2Scanner._CURRENT;
                    break;
                // Compound names such as current_date match only with the underscore. Written as
                // current date, they arrive as two tokens, current and date, each matched on its
                // own.
                case "current_date":
                    t.kind = DB2Scanner._CURRENTDATE;
                    break;
                case "current_lc_ctype":
                    t.kind = DB2Scanner._CURRENTLCCTYPE;
                    break;
                case "current_path":
                    t.kind = DB2Scanner._CURRENTPATH;
                    break;
                case "current_schema":
                    t.kind = DB2Scanner._CURRENTSCHEMA;
                    break;
                case "current_server":
                    t.kind = DB2Scanner._CURRENTSERVER;
                    break;
                case "current_time":
                    t.kind = DB2Scanner._CURRENTTIME;
                    break;
                case "current_timestamp":
                    t.kind = DB2Scanner._CURRENTTIMESTAMP;
                    break;
                case "current_timezone":
                    t.kind = DB2Scanner._CURRENTTIMEZONE;
                    break;
                case "current_user":
                    t.kind = DB2Scanner._CURRENTUSER;
                    break;
                case "cursor":
                    t.kind = DB2Scanner._CURSOR;
                    break;
                case "cycle":
                    t.kind = DB2Scanner._CYCLE;
                    break;
                case "data":
                    t.kind = DB2Scanner._DATA;
                    break;
                case "database":
                    t.kind = DB2Scanner._DATABASE;
                    break;
                case "datapartitionname":
                    t.kind = DB2Scanner._DATAPARTITIONNAME;
                    break;
                case "datapartitionnum":
                    t.kind = DB2Scanner._DATAPARTITIONNUM;
                    break;
                // The bare word date is a keyword here. The brace form {d 'a'} never reaches this
                // method, because state 8 reads it as one _ODBCDateTime token.
                case "date":
                    t.kind = DB2Scanner._DATE;
                    break;
                case "day":
                    t.kind = DB2Scanner._DAY;
                    break;
                // Plural forms such as days have their own kinds (107, against 106 for day) and
                // are matched only when the full word is present.
                case "days":
                    t.kind = DB2Scanner._DAYS;
                    break;
                // Digits may follow letters inside an identifier, so db2general is read as one
                // word and matched here. A word cannot begin with a digit, because digits start
                // the number states.
                case "db2general":
                    t.kind = DB2Scanner._DB2GENERAL;
                    break;
                case "db2genrl":
                    t.kind = DB2Scanner._DB2GENRL;
                    break;
                case "db2sql":
                    t.kind = DB2Scanner._DB2SQL;
                    break;
                case "dbinfo":
                    t.kind = DB2Scanner._DBINFO;
                    break;
                case "dbpartitionname":
                    t.kind = DB2Scanner._DBPARTITIONNAME;
                    break;
                case "dbpartitionnum":
                    t.kind = DB2Scanner._DBPARTITIONNUM;
                    break;
                case "deallocate":
                    t.kind = DB2Scanner._DEALLOCATE;
                    break;
                case "declare":
                    t.kind = DB2Scanner._DECLARE;
                    break;
                case "default":
                    t.kind = DB2Scanner._DEFAULT;
                    break;
                case "defaults":
                    t.kind = DB2Scanner._DEFAULTS;
                    break;
                case "definition":
                    t.kind = DB2Scanner._DEFINITION;
                    break;
                case "delete":
                    t.kind = DB2Scanner._DELETE;
                    break;
                // dense_rank and denserank are two spellings given two kinds, _DENSERANK1 and
                // _DENSERANK2, so code that consumes them must accept both.
                case "dense_rank":
                    t.kind = DB2Scanner._DENSERANK1;
                    break;
                case "denserank":
                    t.kind = DB2Scanner._DENSERANK2;
                    break;
                case "describe":
                    t.kind = DB2Scanner._DESCRIBE;
                    break;
                case "descriptor":
                    t.kind = DB2Scanner._DESCRIPTOR;
                    break;
                case "deterministic":
                    t.kind = DB2Scanner._DETERMINISTIC;
                    break;
                case "diagnostics":
                    t.kind = DB2Scanner._DIAGNOSTICS;
                    break;
                case "disable":
                    t.kind = DB2Scanner._DISABLE;
                    break;
                case "disallow":
                    t.kind = DB2Scanner._DISALLOW;
                    break;
                case "disconnect":
                    t.kind = DB2Scanner._DISCONNECT;
                    break;
                case "distinct":
                    t.kind = DB2Scanner._DISTINCT;
                    break;
                // do is matched only as the whole word; double and drop have their own cases.
                case "do":
                    t.kind = DB2Scanner._DO;
                    break;
                case "double":
                    t.kind = DB2Scanner._DOUBLE;
                    break;
                case "drop":
                    t.kind = DB2Scanner._DROP;
                    break;
                case "dssize":
                    t.kind = DB2Scanner._DSSIZE;
                    break;
                case "dynamic":
                    t.kind = DB2Scanner._DYNAMIC;
                    break;
                // Words beginning with lowercase e, like each, start in state 35 and move to state
                // 18 after the first letter. They therefore reach this method the same way as
                // other identifiers.
                case "each":
                    t.kind = DB2Scanner._EACH;
                    break;
                case "editproc":
                    t.kind = DB2Scanner._EDITPROC;
                    break;
                case "else":
                    t.kind = DB2Scanner._ELSE;
                    break;
                case "elseif":
                    t.kind = DB2Scanner._ELSEIF;
                    break;
                case "enable":
                    t.kind = DB2Scanner._ENABLE;
                    break;
                case "encoding":
                    t.kind = DB2Scanner._ENCODING;
                    break;
                case "encryption":
                    t.kind = DB2Scanner._ENCRYPTION;
                    break;
                // end gets _ENDTOKEN (142). The neighbouring kind _ENDEXEC (143) is never set
                // here; only states 28 to 32 produce it, for the text end-exec.
                case "end":
                    t.kind = DB2Scanner._ENDTOKEN;
                    break;
                case "ending":
                    t.kind = DB2Scanner._ENDING;
                    break;
                case "erase":
                    t.kind = DB2Scanner._ERASE;
                    break;
                case "escape":
                    t.kind = DB2Scanner._ESCAPE;
                    break;
                case "every":
                    t.kind = DB2Scanner._EVERY;
                    break;
                case "except":
                    t.kind = DB2Scanner._EXCEPT;
                    break;
                case "exception":
                    t.kind = DB2Scanner._EXCEPTION;
                    break;
                case "excluding":
                    t.kind = DB2Scanner._EXCLUDING;
                    break;
                case "exclusive":
                    t.kind = DB2Scanner._EXCLUSIVE;
                    break;
                case "execute":
                    t.kind = DB2Scanner._EXECUTE;
                    break;
                case "exists":
                    t.kind = DB2Scanner._EXISTS;
                    break;
                case "exit":
                    t.kind = DB2Scanner._EXIT;
                    break;
                case "explain":
                    t.kind = DB2Scanner._EXPLAIN;
                    break;
                case "external":
                    t.kind = DB2Scanner._EXTERNAL;
                    break;
                case "extract":
                    t.kind = DB2Scanner._EXTRACT;
                    break;
                case "fenced":
                    t.kind = DB2Scanner._FENCED;
                    break;
                case "fetch":
                    t.kind = DB2Scanner._FETCH;
                    break;
                case "fieldproc":
                    t.kind = DB2Scanner._FIELDPROC;
                    break;
                case "file":
                    t.kind = DB2Scanner._FILE;
                    break;
                case "final":
                    t.kind = DB2Scanner._FINAL;
                    break;
                case "for":
                    t.kind = DB2Scanner._FOR;
                    break;
                case "foreign":
                    t.kind = DB2Scanner._FOREIGN;
                    break;
                case "free":
                    t.kind = DB2Scanner._FREE;
                    break;
                // from maps to _FROMTOKEN; like if, to and end, its constant carries a TOKEN
                // suffix.
                case "from":
                    t.kind = DB2Scanner._FROMTOKEN;
                    break;
                case "full":
                    t.kind = DB2Scanner._FULL;
                    break;
                case "function":
                    t.kind = DB2Scanner._FUNCTION;
                    break;
                case "general":
                    t.kind = DB2Scanner._GENERAL;
                    break;
                case "generated":
                    t.kind = DB2Scanner._GENERATED;
                    break;
                case "get":
                    t.kind = DB2Scanner._GET;
                    break;
                case "global":
                    t.kind = DB2Scanner._GLOBAL;
                    break;
                // go and goto are separate kinds, and the full word decides which one applies.
                case "go":
                    t.kind = DB2Scanner._GO;
                    break;
                case "goto":
                    t.kind = DB2Scanner._GOTO;
                    break;
                case "grant":
                    t.kind = DB2Scanner._GRANT;
                    break;
                case "graphic":
                    t.kind = DB2Scanner._GRAPHIC;
                    break;
                case "group":
                    t.kind = DB2Scanner._GROUP;
                    break;
                case "handler":
                    t.kind = DB2Scanner._HANDLER;
                    break;
                // hash and hashed_value have separate kinds; the underscore form arrives as one
                // word.
                case "hash":
                    t.kind = DB2Scanner._HASH;
                    break;
                case "hashed_value":
                    t.kind = DB2Scanner._HASHEDVALUE;
                    break;
                case "having":
                    t.kind = DB2Scanner._HAVING;
                    break;
                case "hint":
                    t.kind = DB2Scanner._HINT;
                    break;
                case "hold":
                    t.kind = DB2Scanner._HOLD;
                    break;
                case "hour":
                    t.kind = DB2Scanner._HOUR;
                    break;
                case "hours":
                    t.kind = DB2Scanner._HOURS;
                    break;
                case "identity":
                    t.kind = DB2Scanner._IDENTITY;
                    break;
                // if maps to _IFTOKEN.
                case "if":
                    t.kind = DB2Scanner._IFTOKEN;
                    break;
                case "immediate":
                    t.kind = DB2Scanner._IMMEDIATE;
                    break;
                case "in":
                    t.kind = DB2Scanner._IN;
                    break;
                case "including":
                    t.kind = DB2Scanner._INCLUDING;
                    break;
                case "inclusive":
                    t.kind = DB2Scanner._INCLUSIVE;
                    break;
                case "increment":
                    t.kind = DB2Scanner._INCREMENT;
                    break;
                case "index":
                    t.kind = DB2Scanner._INDEX;
                    break;
                case "indicator":
                    t.kind = DB2Scanner._INDICATOR;
                    break;
                case "inherit":
                    t.kind = DB2Scanner._INHERIT;
                    break;
                case "inner":
                    t.kind = DB2Scanner._INNER;
                    break;
                case "inout":
                    t.kind = DB2Scanner._INOUT;
                    break;
                case "insensitive":
                    t.kind = DB2Scanner._INSENSITIVE;
                    break;
                case "insert":
                    t.kind = DB2Scanner._INSERT;
                    break;
                case "integrity":
                    t.kind = DB2Scanner._INTEGRITY;
                    break;
                case "intersect":
                    t.kind = DB2Scanner._INTERSECT;
                    break;
                case "into":
                    t.kind = DB2Scanner._INTO;
                    break;
                case "is":
                    t.kind = DB2Scanner._IS;
                    break;
                case "isobid":
                    t.kind = DB2Scanner._ISOBID;
                    break;
                case "isolation":
                    t.kind = DB2Scanner._ISOLATION;
                    break;
                case "iterate":
                    t.kind = DB2Scanner._ITERATE;
                    break;
                case "jar":
                    t.kind = DB2Scanner._JAR;
                    break;
                case "java":
                    t.kind = DB2Scanner._JAVA;
                    break;
                case "join":
                    t.kind = DB2Scanner._JOIN;
                    break;
                case "key":
                    t.kind = DB2Scanner._KEY;
                    break;
                case "label":
                    t.kind = DB2Scanner._LABEL;
                    break;
                case "language":
                    t.kind = DB2Scanner._LANGUAGE;
                    break;
                case "lateral":
                    t.kind = DB2Scanner._LATERAL;
                    break;
                // lc_ctype is a separate kind from current_lc_ctype, and each matches only its
                // exact spelling.
                case "lc_ctype":
                    t.kind = DB2Scanner._LCCTYPE;
                    break;
                case "leave":
                    t.kind = DB2Scanner._LEAVE;
                    break;
                case "left":
                    t.kind = DB2Scanner._LEFT;
                    break;
                case "like":
                    t.kind = DB2Scanner._LIKE;
                    break;
                case "linktype":
                    t.kind = DB2Scanner._LINKTYPE;
                    break;
                case "local":
                    t.kind = DB2Scanner._LOCAL;
                    break;
                case "localdate":
                    t.kind = DB2Scanner._LOCALDATE;
                    break;
                case "locale":
                    t.kind = DB2Scanner._LOCALE;
                    break;
                case "localtime":
                    t.kind = DB2Scanner._LOCALTIME;
                    break;
                // localtimestamp is one word with no underscore, unlike current_timestamp; each
                // spelling matches only as written.
                case "localtimestamp":
                    t.kind = DB2Scanner._LOCALTIMESTAMP;
                    break;
                case "locator":
                    t.kind = DB2Scanner._LOCATOR;
                    break;
                case "locators":
                    t.kind = DB2Scanner._LOCATORS;
                    break;
                case "lock":
                    t.kind = DB2Scanner._LOCK;
                    break;
                case "lockmax":
                    t.kind = DB2Scanner._LOCKMAX;
                    break;
                case "locksize":
                    t.kind = DB2Scanner._LOCKSIZE;
                    break;
                case "long":
                    t.kind = DB2Scanner._LONG;
                    break;
                case "loop":
                    t.kind = DB2Scanner._LOOP;
                    break;
                case "maintained":
                    t.kind = DB2Scanner._MAINTAINED;
                    break;
                case "materialized":
                    t.kind = DB2Scanner._MATERIALIZED;
                    break;
                case "maxvalue":
                    t.kind = DB2Scanner._MAXVALUE;
                    break;
                case "microsecond":
                    t.kind = DB2Scanner._MICROSECOND;
                    break;
                case "microseconds":
                    t.kind = DB2Scanner._MICROSECONDS;
                    break;
                case "minute":
                    t.kind = DB2Scanner._MINUTE;
                    break;
                case "minutes":
                    t.kind = DB2Scanner._MINUTES;
                    break;
                case "minvalue":
                    t.kind = DB2Scanner._MINVALUE;
                    break;
                case "mode":
                    t.kind = DB2Scanner._MODE;
                    break;
                case "modifies":
                    t.kind = DB2Scanner._MODIFIES;
                    break;
                case "month":
                    t.kind = DB2Scanner._MONTH;
                    break;
                case "months":
                    t.kind = DB2Scanner._MONTHS;
                    break;
                case "new":
                    t.kind = DB2Scanner._NEW;
                    break;
                // new_table matches as one word. The parts new and table, written apart, get their
                // own kinds.
                case "new_table":
                    t.kind = DB2Scanner._NEWTABLE;
                    break;
                case "nextval":
                    t.kind = DB2Scanner._NEXTVAL;
                    break;
                case "no":
                    t.kind = DB2Scanner._NO;
                    break;
                case "nocache":
                    t.kind = DB2Scanner._NOCACHE;
                    break;
                case "nocycle":
                    t.kind = DB2Scanner._NOCYCLE;
                    break;
                case "nodename":
                    t.kind = DB2Scanner._NODENAME;
                    break;
                case "nodenumber":
                    t.kind = DB2Scanner._NODENUMBER;
                    break;
                case "nomaxvalue":
                    t.kind = DB2Scanner._NOMAXVALUE;
                    break;
                case "nominvalue":
                    t.kind = DB2Scanner._NOMINVALUE;
                    break;
                case "none":
                    t.kind = DB2Scanner._NONE;
                    break;
                case "noorder":
                    t.kind = DB2Scanner._NOORDER;
                    break;
                case "normalized":
                    t.kind = DB2Scanner._NORMALIZED;
                    break;
                case "not":
                    t.kind = DB2Scanner._NOT;
                    break;
                // null is an ordinary keyword kind, 257, and involves no null reference.
                case "null":
                    t.kind = DB2Scanner._NULL;
                    break;
                case "nulls":
                    t.kind = DB2Scanner._NULLS;
                    break;
                case "numparts":
                    t.kind = DB2Scanner._NUMPARTS;
                    break;
                case "obid":
                    t.kind = DB2Scanner._OBID;
                    break;
                case "of":
                    t.kind = DB2Scanner._OF;
                    break;
                case "old":
                    t.kind = DB2Scanner._OLD;
                    break;
                case "old_table":
                    t.kind = DB2Scanner._OLDTABLE;
                    break;
                case "on":
                    t.kind = DB2Scanner._ON;
                    break;
                case "open":
                    t.kind = DB2Scanner._OPEN;
                    break;
                case "optimization":
                    t.kind = DB2Scanner._OPTIMIZATION;
                    break;
                case "optimize":
                    t.kind = DB2Scanner._OPTIMIZE;
                    break;
                case "option":
                    t.kind = DB2Scanner._OPTION;
                    break;
                case "or":
                    t.kind = DB2Scanner._OR;
                    break;
                case "order":
                    t.kind = DB2Scanner._ORDER;
                    break;
                case "out":
                    t.kind = DB2Scanner._OUT;
                    break;
                case "outer":
                    t.kind = DB2Scanner._OUTER;
                    break;
                case "over":
                    t.kind = DB2Scanner._OVER;
                    break;
                case "overriding":
                    t.kind = DB2Scanner._OVERRIDING;
                    break;
                case "package":
                    t.kind = DB2Scanner._PACKAGE;
                    break;
                case "padded":
                    t.kind = DB2Scanner._PADDED;
                    break;
                case "pagesize":
                    t.kind = DB2Scanner._PAGESIZE;
                    break;
                case "parameter":
                    t.kind = DB2Scanner._PARAMETER;
                    break;
                case "part":
                    t.kind = DB2Scanner._PART;
                    break;
                case "partition":
                    t.kind = DB2Scanner._PARTITION;
                    break;
                case "partitioned":
                    t.kind = DB2Scanner._PARTITIONED;
                    break;
                case "partitioning":
                    t.kind = DB2Scanner._PARTITIONING;
                    break;
                case "partitions":
                    t.kind = DB2Scanner._PARTITIONS;
                    break;
                case "password":
                    t.kind = DB2Scanner._PASSWORD;
                    break;
                case "path":
                    t.kind = DB2Scanner._PATH;
                    break;
                case "piecesize":
                    t.kind = DB2Scanner._PIECESIZE;
                    break;
                case "plan":
                    t.kind = DB2Scanner._PLAN;
                    break;
                case "position":
                    t.kind = DB2Scanner._POSITION;
                    break;
                case "precision":
                    t.kind = DB2Scanner._PRECISION;
                    break;
                case "prepare":
                    t.kind = DB2Scanner._PREPARE;
                    break;
                case "prevval":
                    t.kind = DB2Scanner._PREVVAL;
                    break;
                case "primary":
                    t.kind = DB2Scanner._PRIMARY;
                    break;
                case "priqty":
                    t.kind = DB2Scanner._PRIQTY;
                    break;
                case "privileges":
                    t.kind = DB2Scanner._PRIVILEGES;
                    break;
                case "procedure":
                    t.kind = DB2Scanner._PROCEDURE;
                    break;
                case "program":
                    t.kind = DB2Scanner._PROGRAM;
                    break;
                case "psid":
                    t.kind = DB2Scanner._PSID;
                    break;
                case "query":
                    t.kind = DB2Scanner._QUERY;
                    break;
                case "queryno":
                    t.kind = DB2Scanner._QUERYNO;
                    break;
                case "range":
                    t.kind = DB2Scanner._RANGE;
                    break;
                case "rank":
                    t.kind = DB2Scanner._RANK;
                    break;
                case "read":
                    t.kind = DB2Scanner._READ;
                    break;
                case "reads":
                    t.kind = DB2Scanner._READS;
                    break;
                case "recovery":
                    t.kind = DB2Scanner._RECOVERY;
                    break;
                case "references":
                    t.kind = DB2Scanner._REFERENCES;
                    break;
                case "referencing":
                    t.kind = DB2Scanner._REFERENCING;
                    break;
                case "refresh":
                    t.kind = DB2Scanner._REFRESH;
                    break;
                case "release":
                    t.kind = DB2Scanner._RELEASE;
                    break;
                case "rename":
                    t.kind = DB2Scanner._RENAME;
                    break;
                case "repeat":
                    t.kind = DB2Scanner._REPEAT;
                    break;
                case "reset":
                    t.kind = DB2Scanner._RESET;
                    break;
                case "resignal":
                    t.kind = DB2Scanner._RESIGNAL;
                    break;
                case "restart":
                    t.kind = DB2Scanner._RESTART;
                    break;
                case "restrict":
                    t.kind = DB2Scanner._RESTRICT;
                    break;
                case "result":
                    t.kind = DB2Scanner._RESULT;
                    break;
                // result_set_locator matches only as the full joined word; written with spaces, it
                // becomes three tokens: result, set and an identifier.
                case "result_set_locator":
                    t.kind = DB2Scanner._RESULTSETLOCATOR;
                    break;
                case "return":
                    t.kind = DB2Scanner._RETURN;
                    break;
                case "returns":
                    t.kind = DB2Scanner._RETURNS;
                    break;
                case "revoke":
                    t.kind = DB2Scanner._REVOKE;
                    break;
                case "right":
                    t.kind = DB2Scanner._RIGHT;
                    break;
                case "rollback":
                    t.kind = DB2Scanner._ROLLBACK;
                    break;
                case "routine":
                    t.kind = DB2Scanner._ROUTINE;
                    break;
                case "row":
                    t.kind = DB2Scanner._ROW;
                    break;
                // row_number and rownumber, like the dense rank pair, are two spellings with two
                // kinds, _ROWNUMBER1 and _ROWNUMBER2.
                case "row_number":
                    t.kind = DB2Scanner._ROWNUMBER1;
                    break;
                case "rownumber":
                    t.kind = DB2Scanner._ROWNUMBER2;
                    break;
                case "rows":
                    t.kind = DB2Scanner._ROWS;
                    break;
                case "rowset":
                    t.kind = DB2Scanner._ROWSET;
                    break;
                case "rrn":
                    t.kind = DB2Scanner._RRN;
                    break;
                case "run":
                    t.kind = DB2Scanner._RUN;
                    break;
                case "savepoint":
                    t.kind = DB2Scanner._SAVEPOINT;
                    break;
                case "schema":
                    t.kind = DB2Scanner._SCHEMA;
                    break;
                case "scratchpad":
                    t.kind = DB2Scanner._SCRATCHPAD;
                    break;
                case "scroll":
                    t.kind = DB2Scanner._SCROLL;
                    break;
                case "search":
                    t.kind = DB2Scanner._SEARCH;
                    break;
                case "second":
                    t.kind = DB2Scanner._SECOND;
                    break;
                case "seconds":
                    t.kind = DB2Scanner._SECONDS;
                    break;
                case "secqty":
                    t.kind = DB2Scanner._SECQTY;
                    break;
                case "security":
                    t.kind = DB2Scanner._SECURITY;
                    break;
                case "select":
                    t.kind = DB2Scanner._SELECT;
                    break;
                case "sensitive":
                    t.kind = DB2Scanner._SENSITIVE;
                    break;
                case "sequence":
                    t.kind = DB2Scanner._SEQUENCE;
                    break;
                case "session":
                    t.kind = DB2Scanner._SESSION;
                    break;
                // session_user is one word; the separate word session gets kind 342 instead of
                // 343.
                case "session_user":
                    t.kind = DB2Scanner._SESSIONUSER;
                    break;
                case "set":
                    t.kind = DB2Scanner._SET;
                    break;
                case "signal":
                    t.kind = DB2Scanner._SIGNAL;
                    break;
                case "simple":
                    t.kind = DB2Scanner._SIMPLE;
                    break;
                case "some":
                    t.kind = DB2Scanner._SOME;
                    break;
                case "source":
                    t.kind = DB2Scanner._SOURCE;
                    break;
                case "specific":
                    t.kind = DB2Scanner._SPECIFIC;
                    break;
                // sql, sqlid, sqlstate, sqlexception, sqlwarning and sqlcode all have their own
                // cases; sqlcode is one of the kinds assigned as a bare number.
                case "sql":
                    t.kind = DB2Scanner._SQL;
                    break;
                case "sqlid":
                    t.kind = DB2Scanner._SQLID;
                    break;
                case "stacked":
                    t.kind = DB2Scanner._STACKED;
                    break;
                case "standard":
                    t.kind = DB2Scanner._STANDARD;
                    break;
                case "start":
                    t.kind = DB2Scanner._START;
                    break;
                case "starting":
                    t.kind = DB2Scanner._STARTING;
                    break;
                case "statement":
                    t.kind = DB2Scanner._STATEMENT;
                    break;
                case "static":
                    t.kind = DB2Scanner._STATIC;
                    break;
                case "stay":
                    t.kind = DB2Scanner._STAY;
                    break;
                case "stogroup":
                    t.kind = DB2Scanner._STOGROUP;
                    break;
                case "stores":
                    t.kind = DB2Scanner._STORES;
                    break;
                case "style":
                    t.kind = DB2Scanner._STYLE;
                    break;
                case "substring":
                    t.kind = DB2Scanner._SUBSTRING;
                    break;
                case "summary":
                    t.kind = DB2Scanner._SUMMARY;
                    break;
                case "synonym":
                    t.kind = DB2Scanner._SYNONYM;
                    break;
                case "system":
                    t.kind = DB2Scanner._SYSTEM;
                    break;
                // system_user is one word and differs from system (365) and user (383).
                case "system_user":
                    t.kind = DB2Scanner._SYSTEMUSER;
                    break;
                case "table":
                    t.kind = DB2Scanner._TABLE;
                    break;
                case "tablespace":
                    t.kind = DB2Scanner._TABLESPACE;
                    break;
                case "then":
                    t.kind = DB2Scanner._THEN;
                    break;
                case "time":
                    t.kind = DB2Scanner._TIME;
                    break;
                // timestamp is a keyword here. The brace form beginning {ts is read by states 8,
                // 36 and 10 and never reaches this method.
                case "timestamp":
                    t.kind = DB2Scanner._TIMESTAMP;
                    break;
                // to maps to _TOTOKEN.
                case "to":
                    t.kind = DB2Scanner._TOTOKEN;
                    break;
                case "transaction":
                    t.kind = DB2Scanner._TRANSACTION;
                    break;
                case "trigger":
                    t.kind = DB2Scanner._TRIGGER;
                    break;
                case "trim":
                    t.kind = DB2Scanner._TRIM;
                    break;
                case "type":
                    t.kind = DB2Scanner._TYPE;
                    break;
                case "undo":
                    t.kind = DB2Scanner._UNDO;
                    break;
                case "union":
                    t.kind = DB2Scanner._UNION;
                    break;
                case "unique":
                    t.kind = DB2Scanner._UNIQUE;
                    break;
                case "until":
                    t.kind = DB2Scanner._UNTIL;
                    break;
                case "update":
                    t.kind = DB2Scanner._UPDATE;
                    break;
                case "usage":
                    t.kind = DB2Scanner._USAGE;
                    break;
                case "user":
                    t.kind = DB2Scanner._USER;
                    break;
                case "using":
                    t.kind = DB2Scanner._USING;
                    break;
                case "validproc":
                    t.kind = DB2Scanner._VALIDPROC;
                    break;
                case "value":
                    t.kind = DB2Scanner._VALUE;
                    break;
                case "values":
                    t.kind = DB2Scanner._VALUES;
                    break;
                case "variable":
                    t.kind = DB2Scanner._VARIABLE;
                    break;
                case "variant":
                    t.kind = DB2Scanner._VARIANT;
                    break;
                case "vcat":
                    t.kind = DB2Scanner._VCAT;
                    break;
                case "version":
                    t.kind = DB2Scanner._VERSION;
                    break;
                case "view":
                    t.kind = DB2Scanner._VIEW;
                    break;
                case "volatile":
                    t.kind = DB2Scanner._VOLATILE;
                    break;
                case "volumes":
                    t.kind = DB2Scanner._VOLUMES;
                    break;
                case "when":
                    t.kind = DB2Scanner._WHEN;
                    break;
                case "whenever":
                    t.kind = DB2Scanner._WHENEVER;
                    break;
                case "where":
                    t.kind = DB2Scanner._WHERE;
                    break;
                case "while":
                    t.kind = DB2Scanner._WHILE;
                    break;
                case "with":
                    t.kind = DB2Scanner._WITH;
                    break;
                case "without":
                    t.kind = DB2Scanner._WITHOUT;
                    break;
                case "wlm":
                    t.kind = DB2Scanner._WLM;
                    break;
                case "write":
                    t.kind = DB2Scanner._WRITE;
                    break;
                // xmlelement has kind 403; its relation to xmlagg, if any, is not reflected in the
                // numbering.
                case "xmlelement":
                    t.kind = DB2Scanner._XMLELEMENT;
                    break;
                case "year":
                    t.kind = DB2Scanner._YEAR;
                    break;
                case "years":
                    t.kind = DB2Scanner._YEARS;
                    break;
                case "abs":
                    t.kind = DB2Scanner._ABS;
                    break;
                case "are":
                    t.kind = DB2Scanner._ARE;
                    break;
                case "array":
                    t.kind = DB2Scanner._ARRAY;
                    break;
                case "asymmetric":
                    t.kind = DB2Scanner._ASYMMETRIC;
                    break;
                case "atomic":
                    t.kind = DB2Scanner._ATOMIC;
                    break;
                case "bigint":
                    t.kind = DB2Scanner._BIGINT;
                    break;
                case "blob":
                    t.kind = DB2Scanner._BLOB;
                    break;
                case "boolean":
                    t.kind = DB2Scanner._BOOLEAN;
                    break;
                case "both":
                    t.kind = DB2Scanner._BOTH;
                    break;
                case "ceil":
                    t.kind = DB2Scanner._CEIL;
                    break;
                case "ceiling":
                    t.kind = DB2Scanner._CEILING;
                    break;
                case "char_length":
                    t.kind = DB2Scanner._CHARLENGTH;
                    break;
                case "character_length":
                    t.kind = DB2Scanner._CHARACTERLENGTH;
                    break;
                case "clob":
                    t.kind = DB2Scanner._CLOB;
                    break;
                case "coalesce":
                    t.kind = DB2Scanner._COALESCE;
                    break;
                case "collate":
                    t.kind = DB2Scanner._COLLATE;
                    break;
                case "collect":
                    t.kind = DB2Scanner._COLLECT;
                    break;
                case "convert":
                    t.kind = DB2Scanner._CONVERT;
                    break;
                case "corresponding":
                    t.kind = DB2Scanner._CORRESPONDING;
                    break;
                case "covar_pop":
                    t.kind = DB2Scanner._COVARPOP;
                    break;
                case "covar_samp":
                    t.kind = DB2Scanner._COVARSAMP;
                    break;
                case "cube":
                    t.kind = DB2Scanner._CUBE;
                    break;
                case "cume_dist":
                    t.kind = DB2Scanner._CUMEDIST;
                    break;
                // This is the longest keyword, and it matches only if every underscore is present.
                case "current_default_transform_group":
                    t.kind = DB2Scanner._CURRENTDEFAULTTRANSFORMGROUP;
                    break;
                case "current_role":
                    t.kind = DB2Scanner._CURRENTROLE;
                    break;
                case "current_transform_group_for_type":
                    t.kind = DB2Scanner._CURRENTTRANSFORMGROUPFORTYPE;
                    break;
                case "dec":
                    t.kind = DB2Scanner._DEC;
                    break;
                case "decimal":
                    t.kind = DB2Scanner._DECIMAL;
                    break;
                case "deref":
                    t.kind = DB2Scanner._DEREF;
                    break;
                case "element":
                    t.kind = DB2Scanner._ELEMENT;
                    break;
                // exec and execute are separate kinds. exec starts in state 35, leaves it at the x
                // for state 18, and arrives here as a four-letter word.
                case "exec":
                    t.kind = DB2Scanner._EXEC;
                    break;
                case "exp":
                    t.kind = DB2Scanner._EXP;
                    break;
                // false and true are keyword kinds found by name; no state in NextToken treats
                // them as literals.
                case "false":
                    t.kind = DB2Scanner._FALSE;
                    break;
                case "filter":
                    t.kind = DB2Scanner._FILTER;
                    break;
                case "float":
                    t.kind = DB2Scanner._FLOAT;
                    break;
                case "floor":
                    t.kind = DB2Scanner._FLOOR;
                    break;
                case "fusion":
                    t.kind = DB2Scanner._FUSION;
                    break;
                case "int":
                    t.kind = DB2Scanner._INT;
                    break;
                // The word integer gets _INTEGERTOKEN (444), which is not _integer (1). Kind 1 is
                // the numeric literal produced by states 33 and 34, for example 42.
                case "integer":
                    t.kind = DB2Scanner._INTEGERTOKEN;
                    break;
                case "intersection":
                    t.kind = DB2Scanner._INTERSECTION;
                    break;
                case "interval":
                    t.kind = DB2Scanner._INTERVAL;
                    break;
                case "large":
                    t.kind = DB2Scanner._LARGE;
                    break;
                case "leading":
                    t.kind = DB2Scanner._LEADING;
                    break;
                // ln is one of several two-letter keywords, and the whole word must match exactly.
                case "ln":
                    t.kind = DB2Scanner._LN;
                    break;
                case "lower":
                    t.kind = DB2Scanner._LOWER;
                    break;
                case "match":
                    t.kind = DB2Scanner._MATCH;
                    break;
                case "member":
                    t.kind = DB2Scanner._MEMBER;
                    break;
                case "merge":
                    t.kind = DB2Scanner._MERGE;
                    break;
                case "method":
                    t.kind = DB2Scanner._METHOD;
                    break;
                case "mod":
                    t.kind = DB2Scanner._MOD;
                    break;
                case "module":
                    t.kind = DB2Scanner._MODULE;
                    break;
                case "multiset":
                    t.kind = DB2Scanner._MULTISET;
                    break;
                case "national":
                    t.kind = DB2Scanner._NATIONAL;
                    break;
                case "natural":
                    t.kind = DB2Scanner._NATURAL;
                    break;
                case "nchar":
                    t.kind = DB2Scanner._NCHAR;
                    break;
                case "nclob":
                    t.kind = DB2Scanner._NCLOB;
                    break;
                case "normalize":
                    t.kind = DB2Scanner._NORMALIZE;
                    break;
                case "nullif":
                    t.kind = DB2Scanner._NULLIF;
                    break;
                case "numeric":
                    t.kind = DB2Scanner._NUMERIC;
                    break;
                // octet_length matches only with the underscore.
                case "octet_length":
                    t.kind = DB2Scanner._OCTETLENGTH;
                    break;
                case "only":
                    t.kind = DB2Scanner._ONLY;
                    break;
                case "overlaps":
                    t.kind = DB2Scanner._OVERLAPS;
                    break;
                case "overlay":
                    t.kind = DB2Scanner._OVERLAY;
                    break;
                case "percent_rank":
                    t.kind = DB2Scanner._PERCENTRANK;
                    break;
                case "percentile_cont":
                    t.kind = DB2Scanner._PERCENTILECONT;
                    break;
                case "percentile_disc":
                    t.kind = DB2Scanner._PERCENTILEDISC;
                    break;
                case "power":
                    t.kind = DB2Scanner._POWER;
                    break;
                // The word real gets _REALTOKEN (473). This is distinct from _Real (2), the kind
                // of number literals with a fraction or exponent, such as 1.5.
                case "real":
                    t.kind = DB2Scanner._REALTOKEN;
                    break;
                case "recursive":
                    t.kind = DB2Scanner._RECURSIVE;
                    break;
                case "ref":
                    t.kind = DB2Scanner._REF;
                    break;
                case "rollup":
                    t.kind = DB2Scanner._ROLLUP;
                    break;
                case "scope":
                    t.kind = DB2Scanner._SCOPE;
                    break;
                case "similar":
                    t.kind = DB2Scanner._SIMILAR;
                    break;
                case "smallint":
                    t.kind = DB2Scanner._SMALLINT;
                    break;
                case "specifictype":
                    t.kind = DB2Scanner._SPECIFICTYPE;
                    break;
                case "sqlexception":
                    t.kind = DB2Scanner._SQLEXCEPTION;
                    break;
                case "sqlstate":
                    t.kind = DB2Scanner._SQLSTATE;
                    break;
                case "sqlwarning":
                    t.kind = DB2Scanner._SQLWARNING;
                    break;
                case "sqrt":
                    t.kind = DB2Scanner._SQRT;
                    break;
                case "stddev_pop":
                    t.kind = DB2Scanner._STDDEVPOP;
                    break;
                case "stddev_samp":
                    t.kind = DB2Scanner._STDDEVSAMP;
                    break;
                case "submultiset":
                    t.kind = DB2Scanner._SUBMULTISET;
                    break;
                case "symmetric":
                    t.kind = DB2Scanner._SYMMETRIC;
                    break;
                case "tablesample":
                    t.kind = DB2Scanner._TABLESAMPLE;
                    break;
                case "timezone_hour":
                    t.kind = DB2Scanner._TIMEZONEHOUR;
                    break;
                case "timezone_minute":
                    t.kind = DB2Scanner._TIMEZONEMINUTE;
                    break;
                case "trailing":
                    t.kind = DB2Scanner._TRAILING;
                    break;
                case "translate":
                    t.kind = DB2Scanner._TRANSLATE;
                    break;
                case "translation":
                    t.kind = DB2Scanner._TRANSLATION;
                    break;
                case "treat":
                    t.kind = DB2Scanner._TREAT;
                    break;
                case "true":
                    t.kind = DB2Scanner._TRUE;
                    break;
                case "uescape":
                    t.kind = DB2Scanner._UESCAPE;
                    break;
                case "unknown":
                    t.kind = DB2Scanner._UNKNOWN;
                    break;
                case "unnest":
                    t.kind = DB2Scanner._UNNEST;
                    break;
                case "upper":
                    t.kind = DB2Scanner._UPPER;
                    break;
                case "var_pop":
                    t.kind = DB2Scanner._VARPOP;
                    break;
                case "var_samp":
                    t.kind = DB2Scanner._VARSAMP;
                    break;
                case "varchar":
                    t.kind = DB2Scanner._VARCHAR;
                    break;
                case "varying":
                    t.kind = DB2Scanner._VARYING;
                    break;
                case "width_bucket":
                    t.kind = DB2Scanner._WIDTHBUCKET;
                    break;
                case "window":
                    t.kind = DB2Scanner._WINDOW;
                    break;
                // within, kind 507, is the last keyword with a named constant. The cases after it
                // assign bare numbers, which must stay in step with the numbers the parser
                // expects.
                case "within":
                    t.kind = DB2Scanner._WITHIN;
                    break;
                // Kind 508 is not a keyword: state 47 assigns it to the semicolon, so the numbered
                // keywords begin at 509.
                case "rr":
                    t.kind = 509;
                    break;
                // Two-letter words such as rs, cs and ur get kinds 510 to 512 only when they stand
                // alone as a whole identifier.
                case "rs":
                    t.kind = 510;
                    break;
                case "cs":
                    t.kind = 511;
                    break;
                case "ur":
                    t.kind = 512;
                    break;
                // use, kind 513, is a separate word from using (384) and usage (382).
                case "use":
                    t.kind = 513;
                    break;
                case "keep":
                    t.kind = 514;
                    break;
                case "share":
                    t.kind = 515;
                    break;
                // Kinds 517 and 518 are skipped here because states 48 and 49 give them to the
                // opening and closing parentheses.
                case "locks":
                    t.kind = 516;
                    break;
                case "asc":
                    t.kind = 519;
                    break;
                case "desc":
                    t.kind = 520;
                    break;
                case "first":
                    t.kind = 521;
                    break;
                // After 522, the next keyword kind is 526, because 523, 524 and 525 belong to the
                // asterisk, the equals sign and dot-asterisk.
                case "last":
                    t.kind = 522;
                    break;
                case "federated":
                    t.kind = 526;
                    break;
                // sqlcode, kind 527, is separate from sqlstate, which has the named constant
                // _SQLSTATE.
                case "sqlcode":
                    t.kind = 527;
                    break;
                case "bernoulli":
                    t.kind = 528;
                    break;
                // After 529, kinds 530 to 534 go to plus, minus, double bar, slash and percent, so
                // the next case here uses 535.
                case "repeatable":
                    t.kind = 529;
                    break;
                // The tilde has no start table entry, so DefaultState 18 reads it as an identifier
                // and it lands here as the one-character text ~. Identifier characters written
                // directly after it join the same token, which then matches no case and stays
                // _NonQuotedIdentifier.
                case "~":
                    t.kind = 535;
                    break;
                // Kinds 536 and 537 belong to the question mark and the colon, so bit resumes at
                // 538.
                case "bit":
                    t.kind = 538;
                    break;
                case "zone":
                    t.kind = 539;
                    break;
                // client_acctng and its parts, client and acctng, are listed separately. Both the
                // joined form and the separated words are recognised, each with its own kind.
                case "client_acctng":
                    t.kind = 540;
                    break;
                case "client_applname":
                    t.kind = 541;
                    break;
                case "client_userid":
                    t.kind = 542;
                    break;
                case "client_wrkstnname":
                    t.kind = 543;
                    break;
                case "transform":
                    t.kind = 544;
                    break;
                case "degree":
                    t.kind = 545;
                    break;
                // snapshot, kind 546, is among the keywords that have no named constant.
                case "snapshot":
                    t.kind = 546;
                    break;
                case "asynchrony":
                    t.kind = 547;
                    break;
                case "implicit":
                    t.kind = 548;
                    break;
                case "xmlparse":
                    t.kind = 549;
                    break;
                case "timeout":
                    t.kind = 550;
                    break;
                case "types":
                    t.kind = 551;
                    break;
                case "age":
                    t.kind = 552;
                    break;
                case "server":
                    t.kind = 553;
                    break;
                // timezone, kind 554, is separate from current_timezone (97) and from
                // timezone_hour and timezone_minute, each of which matches only its own spelling.
                case "timezone":
                    t.kind = 554;
                    break;
                // client, kind 555, is the standalone form of the prefix used in client_acctng and
                // its siblings.
                case "client":
                    t.kind = 555;
                    break;
                case "acctng":
                    t.kind = 556;
                    break;
                case "applname":
                    t.kind = 557;
                    break;
                case "userid":
                    t.kind = 558;
                    break;
                // wrkstnname, 559, is the last keyword kind. Kinds 560 to 567 come from comparison
                // operators built in states 61 to 70, and 568 is noSym.
                case "wrkstnname":
                    t.kind = 559;
                    break;
            }
        }

        /// <summary>
        /// Retrieves the list of literals, if applicable.
        /// </summary>
        /// <returns>A list of strings representing the literals.</returns>
        public override string[] GetKeywords()
        {
            // Returns the single static array, not a copy, so every caller shares it and a change
            // made by one caller is seen by all scanners. The entries are the lowercase spellings
            // that CheckLiteral matches; the tilde is not among them.
            return keywords;
        }

        /// <summary>
        /// Returns the next token.
        /// </summary>
        /// <returns>A <see cref="Token"/> object that represents the next token.</returns>
        public override Token NextToken()
        {
            // Whitespace is skipped only when AllowSpaces is set; otherwise it reaches the start
            // table, where codes 1 to 32 become noSym tokens. The -1 test keeps ignore from being
            // indexed with a negative value at the end of input.
            if (ch != -1 && AllowSpaces)
            {
                while (ch != -1 && ignore[ch]) NextCh();
            }
            // With AllowComments off, a slash or minus is always scanned as an operator, and
            // double-dash text becomes a pair of minus tokens of kind 531.
            if (AllowComments)
            {
                // Because && binds tighter than ||, Comment0 is tried only on a slash and Comment1
                // only on a minus. When one of them consumes a comment, the method calls itself to
                // skip any whitespace and further comments after it. When both decline, the
                // lookahead has been rewound and the character is scanned normally.
                if (ch == '/' && Comment0() || ch == '-' && Comment1()) return NextToken();
            }
            // Collects the characters of the token as stored in valCh, while the state decisions
            // below test ch.
            StringBuilder valBuilder = new StringBuilder();
            // A fresh Token is made on each call. Its kind is set by exactly one path below, and
            // its text is set either in the identifier states or after the switch.
            Token t = new Token();
            // The position is taken after skipping, so it marks the token's first character. The
            // column is 1-based: for example, pos 104 with lineStart 100 gives column 5.
            t.pos.pos = pos; t.pos.col = pos - lineStart + 1; t.pos.line = line;
            int state;
            // State -1 is reserved for the end of input. Any other character is looked up in
            // start, which gives state 18 for characters that have no entry.
            if (ch == Helpers.EOF)
                state = -1;
            else
                state = (int)start[ch];
            // The first character is always stored before any state test. Every non-end token
            // therefore holds at least one character, even when it ends as noSym.
            valBuilder.Append(valCh);
            // Advancing here makes ch the lookahead character that the switch tests; the start
            // table has already decided what the first character means.
            NextCh();

            // Each case either appends the current character, advances and jumps with goto case to
            // the next state, or sets the kind and breaks. A state that fails partway through a
            // pattern jumps to case 0, which keeps everything read so far as a noSym token.
            switch (state)
            {
                // The end of input gets Helpers.eofSym, and nothing further is read.
                case -1: { t.kind = Helpers.eofSym; break; }
                // noSym (568) covers both characters that start no token, such as the ampersand,
                // and partial patterns abandoned by later states. For example, 0x followed by a
                // character that is not a hex digit yields noSym with the text 0x.
                case 0: { t.kind = noSym; break; }
                // Reached only from state 67, after a dot and a digit. These are the fraction
                // digits of a number written without an integer part, such as .5, which ends as
                // _Real.
                case 1:
                    // Only lowercase e opens an exponent here; any other character closes the
                    // token as _Real.
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 1; }
                    else if (ch == 'e') { valBuilder.Append(valCh); NextCh(); goto case 2; }
                    else { t.kind = _Real; break; }
                // This is the exponent start after text such as .5e: a digit goes straight to
                // state 4, and a sign goes to state 3. Anything else abandons the token, so .5e
                // followed by a semicolon yields noSym with the text .5e.
                case 2:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 4; }
                    else if (ch == '+' || ch == '-') { valBuilder.Append(valCh); NextCh(); goto case 3; }
                    else { goto case 0; }
                // A sign has been read, so at least one digit must follow; .5e-x falls to noSym.
                case 3:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 4; }
                    else { goto case 0; }
                // Exponent digits loop here, and the first non-digit ends the token as _Real. For
                // example, .5e-12 ends with the text .5e-12.
                case 4:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 4; }
                    else { t.kind = _Real; break; }
                // This is the exponent start for an integer part with no dot, reached from states
                // 33 and 34. For example, 7e2 takes the digit branch to state 7, while 7e+2 goes
                // through state 6.
                case 5:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 7; }
                    else if (ch == '+' || ch == '-') { valBuilder.Append(valCh); NextCh(); goto case 6; }
                    else { goto case 0; }
                // A sign has been read after the e, so a digit is required next.
                case 6:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 7; }
                    else { goto case 0; }
                // These are the exponent digits of a number like 7e2; a non-digit ends the token
                // as _Real.
                case 7:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 7; }
                    else { t.kind = _Real; break; }
                // After the opening brace, one whitespace character may come before the letter. t
                // leads to state 36 (the t and ts forms), and d leads to state 10. Any other
                // character leaves a noSym token holding the brace.
                case 8:
                    if (ch == '\t' || ch == '\n' || ch == '\r' || ch == ' ') { valBuilder.Append(valCh); NextCh(); goto case 9; }
                    else if (ch == 't') { valBuilder.Append(valCh); NextCh(); goto case 36; }
                    else if (ch == 'd') { valBuilder.Append(valCh); NextCh(); goto case 10; }
                    else { goto case 0; }
                // Only one whitespace character is allowed before the letter; a second one fails
                // to noSym.
                case 9:
                    if (ch == 't') { valBuilder.Append(valCh); NextCh(); goto case 36; }
                    else if (ch == 'd') { valBuilder.Append(valCh); NextCh(); goto case 10; }
                    else { goto case 0; }
                // After d, or after ts via state 36, there is one optional whitespace character,
                // followed by either the opening quote or an n directly before the quote.
                case 10:
                    if (ch == '\t' || ch == '\n' || ch == '\r' || ch == ' ') { valBuilder.Append(valCh); NextCh(); goto case 11; }
                    else if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == 'n') { valBuilder.Append(valCh); NextCh(); goto case 12; }
                    else { goto case 0; }
                // The single whitespace character has been read, so a quote or n must come next.
                case 11:
                    if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == 'n') { valBuilder.Append(valCh); NextCh(); goto case 12; }
                    else { goto case 0; }
                // After the n prefix, the opening quote must follow directly.
                case 12:
                    if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 13; }
                    else { goto case 0; }
                // Reads the literal body up to the next single quote. Reaching the end of input
                // first abandons the token as noSym.
                case 13:
                    if (ch != '\'' && ch != Helpers.EOF) { valBuilder.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 14; }
                    else { goto case 0; }
                // After a closing quote, a second quote continues the body through state 16, so a
                // doubled quote is kept inside the literal. Otherwise, one optional whitespace
                // character and then the closing brace end the token.
                case 14:
                    if (ch == '\t' || ch == '\n' || ch == '\r' || ch == ' ') { valBuilder.Append(valCh); NextCh(); goto case 15; }
                    else if (ch == '}') { valBuilder.Append(valCh); NextCh(); goto case 17; }
                    else if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 16; }
                    else { goto case 0; }
                // Only the closing brace may follow that whitespace character.
                case 15:
                    if (ch == '}') { valBuilder.Append(valCh); NextCh(); goto case 17; }
                    else { goto case 0; }
                // Body text after a doubled quote. The next quote returns to state 14 to test
                // again for another doubling or the closing brace.
                case 16:
                    if (ch != '\'' && ch != Helpers.EOF) { valBuilder.Append(valCh); NextCh(); goto case 16; }
                    else if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 14; }
                    else { goto case 0; }
                // The escape is complete. For {ts 'a'}, the states visited are 8, 36, 10, 11, 13,
                // 13, 14 and 17, and the text kept includes both braces.
                case 17:
                    { t.kind = _ODBCDateTime; break; }
                // The identifier loop, also used as DefaultState. It accepts code 0, #, $, digits,
                // @ and uppercase A to Z, underscore, lowercase letters and every code from 127
                // up; the first other character ends the word.
                case 18:
                    // When the word ends, the text is set before CheckLiteral because that method
                    // reads t.val. The method then returns here directly, so the shared assignment
                    // after the switch is not reached.
                    if (ch == 0 || ch >= '#' && ch <= '$' || ch >= '0' && ch <= '9' || ch >= '@' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= 127) { valBuilder.Append(valCh); NextCh(); goto case 18; }
                    else { t.kind = _NonQuotedIdentifier; t.val = valBuilder.ToString(); CheckLiteral(t); return t; }
                // Quoted identifier body after the opening double quote. Reaching the end of input
                // before a closing quote leaves a noSym token holding the partial text.
                case 19:
                    if (ch != '"' && ch != Helpers.EOF) { valBuilder.Append(valCh); NextCh(); goto case 19; }
                    else if (ch == '"') { valBuilder.Append(valCh); NextCh(); goto case 20; }
                    else { goto case 0; }
                // A second double quote right after a closing one is an escaped quote and
                // continues the body in state 21. Any other character ends the token as
                // _QuotedIdentifier, with both quotes kept in its text.
                case 20:
                    if (ch == '"') { valBuilder.Append(valCh); NextCh(); goto case 21; }
                    else { t.kind = _QuotedIdentifier; break; }
                // Body after an escaped quote. For "a""b", the states visited are 19, 19, 20, 21,
                // 21 and 20, and the final text is the whole quoted form.
                case 21:
                    if (ch != '"' && ch != Helpers.EOF) { valBuilder.Append(valCh); NextCh(); goto case 21; }
                    else if (ch == '"') { valBuilder.Append(valCh); NextCh(); goto case 20; }
                    else { goto case 0; }
                // After 0x, at least one hex digit is required, and only digits and lowercase a to
                // f count.
                case 22:
                    if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') { valBuilder.Append(valCh); NextCh(); goto case 23; }
                    else { goto case 0; }
                // Reads the remaining hex digits; the first other character ends the token as
                // _HexLiteral, for example 0x1f.
                case 23:
                    if (ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f') { valBuilder.Append(valCh); NextCh(); goto case 23; }
                    else { t.kind = _HexLiteral; break; }
                // String literal body after the opening single quote. Reaching the end of input
                // before the closing quote gives noSym.
                case 24:
                    if (ch != '\'' && ch != Helpers.EOF) { valBuilder.Append(valCh); NextCh(); goto case 24; }
                    else if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 25; }
                    else { goto case 0; }
                // The same doubling rule as for quoted identifiers applies: 'it''s' stays one
                // _ASCIIStringLiteral token, quotes included, and no unescaping is done.
                case 25:
                    if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 26; }
                    else { t.kind = _ASCIIStringLiteral; break; }
                // Body after a doubled quote; the next quote goes back to state 25.
                case 26:
                    if (ch != '\'' && ch != Helpers.EOF) { valBuilder.Append(valCh); NextCh(); goto case 26; }
                    else if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 25; }
                    else { goto case 0; }
                // A comma needs no lookahead.
                case 27:
                    { t.kind = _COMMA; break; }
                // States 28 to 31 spell exec after end-. Any mismatch turns the whole text read so
                // far into a noSym token.
                case 28:
                    if (ch == 'e') { valBuilder.Append(valCh); NextCh(); goto case 29; }
                    else { goto case 0; }
                case 29:
                    if (ch == 'x') { valBuilder.Append(valCh); NextCh(); goto case 30; }
                    else { goto case 0; }
                case 30:
                    if (ch == 'e') { valBuilder.Append(valCh); NextCh(); goto case 31; }
                    else { goto case 0; }
                case 31:
                    if (ch == 'c') { valBuilder.Append(valCh); NextCh(); goto case 32; }
                    else { goto case 0; }
                // The full text end-exec was read, so the token is _ENDEXEC rather than an
                // identifier, and CheckLiteral is not called.
                case 32:
                    { t.kind = _ENDEXEC; break; }
                // Decimal integer digits, for tokens starting with 1 to 9 and for a leading zero
                // followed by a digit. A dot moves to the fraction state 37, lowercase e moves to
                // exponent state 5, and anything else ends an _integer such as 42.
                case 33:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 33; }
                    else if (ch == '.') { valBuilder.Append(valCh); NextCh(); goto case 37; }
                    else if (ch == 'e') { valBuilder.Append(valCh); NextCh(); goto case 5; }
                    else { t.kind = _integer; break; }
                // A leading zero, handled as in state 33 except that x starts a hex literal. 0
                // alone ends as _integer, and 07 continues in state 33.
                case 34:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 33; }
                    else if (ch == '.') { valBuilder.Append(valCh); NextCh(); goto case 37; }
                    else if (ch == 'e') { valBuilder.Append(valCh); NextCh(); goto case 5; }
                    else if (ch == 'x') { valBuilder.Append(valCh); NextCh(); goto case 22; }
                    else { t.kind = _integer; break; }
                // The first character was lowercase e. An n may be the start of end and moves to
                // state 38; any other identifier character leaves the end-exec path for state 18.
                // A non-identifier character ends the one-letter word e.
                case 35:
                    if (ch == 0 || ch >= '#' && ch <= '$' || ch >= '0' && ch <= '9' || ch >= '@' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'm' || ch >= 'o' && ch <= 'z' || ch >= 127) { valBuilder.Append(valCh); NextCh(); goto case 18; }
                    else if (ch == 'n') { valBuilder.Append(valCh); NextCh(); goto case 38; }
                    else { t.kind = _NonQuotedIdentifier; t.val = valBuilder.ToString(); CheckLiteral(t); return t; }
                // {t has been seen. An s makes it ts and joins the d path at state 10; whitespace,
                // a quote or n continue the t form through states 11, 13 and 12.
                case 36:
                    if (ch == '\t' || ch == '\n' || ch == '\r' || ch == ' ') { valBuilder.Append(valCh); NextCh(); goto case 11; }
                    else if (ch == 's') { valBuilder.Append(valCh); NextCh(); goto case 10; }
                    else if (ch == '\'') { valBuilder.Append(valCh); NextCh(); goto case 13; }
                    else if (ch == 'n') { valBuilder.Append(valCh); NextCh(); goto case 12; }
                    else { goto case 0; }
                // A dot after integer digits: 3. on its own is already a _Real. Digits go to state
                // 39, and e goes to exponent state 40.
                case 37:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 39; }
                    else if (ch == 'e') { valBuilder.Append(valCh); NextCh(); goto case 40; }
                    else { t.kind = _Real; break; }
                // en has been seen. A d moves to state 41, while other identifier characters
                // continue an ordinary word such as enable.
                case 38:
                    if (ch == 0 || ch >= '#' && ch <= '$' || ch >= '0' && ch <= '9' || ch >= '@' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'c' || ch >= 'e' && ch <= 'z' || ch >= 127) { valBuilder.Append(valCh); NextCh(); goto case 18; }
                    else if (ch == 'd') { valBuilder.Append(valCh); NextCh(); goto case 41; }
                    else { t.kind = _NonQuotedIdentifier; t.val = valBuilder.ToString(); CheckLiteral(t); return t; }
                // Fraction digits, for example 3.14; an e moves to exponent state 42.
                case 39:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 39; }
                    else if (ch == 'e') { valBuilder.Append(valCh); NextCh(); goto case 42; }
                    else { t.kind = _Real; break; }
                // An exponent directly after the dot, as in 3.e2; a sign goes through state 44.
                case 40:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 43; }
                    else if (ch == '+' || ch == '-') { valBuilder.Append(valCh); NextCh(); goto case 44; }
                    else { goto case 0; }
                // end has been seen. A minus may start end-exec (state 28), and other identifier
                // characters give a longer word such as ending. Otherwise end is finished, and
                // CheckLiteral turns it into _ENDTOKEN.
                case 41:
                    if (ch == 0 || ch >= '#' && ch <= '$' || ch >= '0' && ch <= '9' || ch >= '@' && ch <= 'Z' || ch == '_' || ch >= 'a' && ch <= 'z' || ch >= 127) { valBuilder.Append(valCh); NextCh(); goto case 18; }
                    else if (ch == '-') { valBuilder.Append(valCh); NextCh(); goto case 28; }
                    else { t.kind = _NonQuotedIdentifier; t.val = valBuilder.ToString(); CheckLiteral(t); return t; }
                // An exponent after fraction digits, as in 3.14e5 or 3.14e-5; a sign goes through
                // state 46.
                case 42:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 45; }
                    else if (ch == '+' || ch == '-') { valBuilder.Append(valCh); NextCh(); goto case 46; }
                    else { goto case 0; }
                // Exponent digits after 3.e; the token ends as _Real.
                case 43:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 43; }
                    else { t.kind = _Real; break; }
                // A sign has been read after 3.e, so a digit is required.
                case 44:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 43; }
                    else { goto case 0; }
                // Exponent digits after a fraction; the token ends as _Real, for example 3.14e-5.
                case 45:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 45; }
                    else { t.kind = _Real; break; }
                // A sign has been read after the fraction's e, so a digit is required.
                case 46:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 45; }
                    else { goto case 0; }
                // State 47 and the fixed states after it set a kind without reading further:
                // semicolon 508 here, then the opening and closing parentheses 517 and 518,
                // asterisk 523, equals 524, plus 530 and minus 531. The following character is
                // left for the next call.
                case 47:
                    { t.kind = 508; break; }
                case 48:
                    { t.kind = 517; break; }
                case 49:
                    { t.kind = 518; break; }
                case 50:
                    { t.kind = 523; break; }
                case 51:
                    { t.kind = 524; break; }
                // A dot followed by an asterisk, as in t.*, becomes one token of kind 525.
                case 52:
                    { t.kind = 525; break; }
                case 53:
                    { t.kind = 530; break; }
                case 54:
                    { t.kind = 531; break; }
                // A bar must be doubled: || becomes kind 532, and a single bar falls to noSym with
                // the text |.
                case 55:
                    if (ch == '|') { valBuilder.Append(valCh); NextCh(); goto case 56; }
                    else { goto case 0; }
                case 56:
                    { t.kind = 532; break; }
                // Slash is 533 here, followed by percent 534, question mark 536 and colon 537 in
                // states 58 to 60.
                case 57:
                    { t.kind = 533; break; }
                case 58:
                    { t.kind = 534; break; }
                case 59:
                    { t.kind = 536; break; }
                case 60:
                    { t.kind = 537; break; }
                // States 61 to 66 finish the two-character comparisons: <> is 560, != is 561, <=
                // is 562, !> is 563, >= is 565 and !< is 566.
                case 61:
                    { t.kind = 560; break; }
                case 62:
                    { t.kind = 561; break; }
                case 63:
                    { t.kind = 562; break; }
                case 64:
                    { t.kind = 563; break; }
                case 65:
                    { t.kind = 565; break; }
                case 66:
                    { t.kind = 566; break; }
                // After a dot, a digit makes a real number such as .5 through state 1, and an
                // asterisk makes dot-asterisk. Anything else gives a plain _DOT, as in a.b.
                case 67:
                    if (ch >= '0' && ch <= '9') { valBuilder.Append(valCh); NextCh(); goto case 1; }
                    else if (ch == '*') { valBuilder.Append(valCh); NextCh(); goto case 52; }
                    else { t.kind = _DOT; break; }
                // After less-than, a > or = joins into one token; anything else leaves a lone
                // less-than of kind 564. Whitespace between the two characters gives two separate
                // tokens.
                case 68:
                    if (ch == '>') { valBuilder.Append(valCh); NextCh(); goto case 61; }
                    else if (ch == '=') { valBuilder.Append(valCh); NextCh(); goto case 63; }
                    else { t.kind = 564; break; }
                // After an exclamation mark, one of =, > or < must follow; a lone exclamation mark
                // falls to noSym.
                case 69:
                    if (ch == '=') { valBuilder.Append(valCh); NextCh(); goto case 62; }
                    else if (ch == '>') { valBuilder.Append(valCh); NextCh(); goto case 64; }
                    else if (ch == '<') { valBuilder.Append(valCh); NextCh(); goto case 66; }
                    else { goto case 0; }
                // After greater-than, an = gives >= (565), and anything else gives a lone
                // greater-than (567).
                case 70:
                    if (ch == '=') { valBuilder.Append(valCh); NextCh(); goto case 65; }
                    else { t.kind = 567; break; }
            }
            // Every path that breaks out of the switch reaches this point. The text holds every
            // character consumed, including the partial text of a noSym token.
            t.val = valBuilder.ToString();
            return t;
        }

        /// <summary>
        /// Checks to see if the next portion of text represents the start of a multi-line comment.
        /// </summary>
        /// <returns>TRUE if this is a comment; FALSE otherwise.</returns>
        protected bool Comment0()
        {
            // Records the line counters and position before looking past the slash, so the method
            // can rewind when the next character does not open a comment. level starts at 1 and is
            // only ever decremented, so the first closing star-slash ends the comment, and an
            // inner slash-star is not counted.
            int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos;
            // Saved so that the read position of fBuffer can be put back together with the other
            // counters.
            int oldPos_ = fBuffer.Pos;
            // The current character and its stored form are saved so that the slash is the current
            // character again after a rewind.
            int ch_ = ch;
            char valCh_ = valCh;
            // Steps past the slash to peek at the next character.
            NextCh();
            // Only a slash followed by a star opens a comment.
            if (ch == '*')
            {
                NextCh();
                // Runs until the closing star-slash or the end of input.
                for (; ; )
                {
                    if (ch == '*')
                    {
                        NextCh();
                        if (ch == '/')
                        {
                            level--;
                            if (level == 0) { oldEols = line - line0; NextCh(); return true; }
                            NextCh();
                        }
                    }
                    else { if (ch == Helpers.EOF) return false; else NextCh(); }
                }
            }
            else
            {
                // The peek may have read a line break and advanced the line count, so the count is
                // wound back here together with lineStart.
                if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
                // Restores the position, the buffer and the current character, so the slash is
                // scanned as division, kind 533.
                pos = pos0; fBuffer.Pos = oldPos_; ch = ch_;
                valCh = valCh_;
                // Returning false lets NextToken go on to scan the slash as a normal token.
                return false;
            }
        }

        /// <summary>
        /// Checks to see if the next portion of text represents the start of a single-line comment.
        /// </summary>
        /// <returns>TRUE if this is a comment; FALSE otherwise.</returns>
        protected bool Comment1()
        {
            // Saves the same counters as Comment0, for the rewind when only a single minus is
            // present.
            int level = 1, line0 = line, lineStart0 = lineStart, pos0 = pos;
            int oldPos_ = fBuffer.Pos;
            int ch_ = ch;
            char valCh_ = valCh;
            // Peeks past the first minus.
            NextCh();
            // A second minus opens a line comment. A single minus followed by anything else is
            // rewound and becomes kind 531.
            if (ch == '-')
            {
                // Skips the second minus, so the comment body starts here.
                NextCh();
                for (; ; )
                {
                    // A carriage return or a line feed ends the comment, and reaching the end of
                    // input first makes the method return false.
                    if (ch == '\r' || ch == '\n')
                    {
                        level--;
                        // NextCh steps past the line end. Any line feed after a carriage return is
                        // left for NextToken, whose skip loop treats code 10 as whitespace when
                        // AllowSpaces is on.
                        if (level == 0) { oldEols = line - line0; NextCh(); return true; }
                        NextCh();
                    }
                    else { if (ch == Helpers.EOF) return false; else NextCh(); }
                }
            }
            else
            {
                // Undoes any line count the peek may have caused, as in Comment0.
                if (ch == Helpers.EOL) { line--; lineStart = lineStart0; }
                // Rewinds so that the minus is scanned as an operator.
                pos = pos0; fBuffer.Pos = oldPos_; ch = ch_;
                valCh = valCh_;
                return false;
            }
        }
    } 
}
