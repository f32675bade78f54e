// Stands in for Microsoft SQL Server: the built-in T-SQL functions (GETDATE, DATEADD, DATEDIFF, LEN,
// NEWID, CONVERT/CAST ...) as SQLite functions, and the type names the catalog views report.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class SqlFunctions
    {
        public static void Register()
        {
            foreach (Type t in typeof(SqlFunctions).GetNestedTypes(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
                if (typeof(SqliteFunction).IsAssignableFrom(t)) SqliteFunction.RegisterFunction(t);
        }

        public static DateTime ToDate(object v)
        {
            if (v is DateTime) return (DateTime)v;
            if (v is long || v is double || v is int) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
            return DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        static bool Null(object v) { return v == null || v is DBNull; }

        static string Unit(object u)
        {
            switch (Convert.ToString(u).ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "wk": case "ww": case "week": return "week";
                // dayofyear and its short forms are folded into day, so DATEPART(dayofyear, ...)
                // gives the day of the month here, whereas SQL Server gives the day of the year.
                case "dd": case "d": case "day": case "dy": case "y": case "dayofyear": return "day";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new ArgumentException("unknown date part " + u);
            }
        }

        [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
        class GetDate : SqliteFunction { public override object Invoke(object[] a) { return Database.FormatDate(DateTime.Now); } }

        [SqliteFunction(Name = "getutcdate", Arguments = 0, FuncType = FunctionType.Scalar)]
        class GetUtcDate : SqliteFunction { public override object Invoke(object[] a) { return Database.FormatDate(DateTime.UtcNow); } }

        [SqliteFunction(Name = "newid", Arguments = 0, FuncType = FunctionType.Scalar)]
        class NewId : SqliteFunction { public override object Invoke(object[] a) { return Guid.NewGuid().ToString(); } }

        [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Len : SqliteFunction { public override object Invoke(object[] a) { return Null(a[0]) ? (object)DBNull.Value : (long)Convert.ToString(a[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length; } }

        /// <summary>
        /// Takes no third start argument, which SQL Server's CHARINDEX accepts.
        /// </summary>
        [SqliteFunction(Name = "charindex", Arguments = 2, FuncType = FunctionType.Scalar)]
        class CharIndex : SqliteFunction { public override object Invoke(object[] a) { return Null(a[0]) || Null(a[1]) ? (object)DBNull.Value : (long)(Convert.ToString(a[1]).IndexOf(Convert.ToString(a[0]), StringComparison.OrdinalIgnoreCase) + 1); } }

        [SqliteFunction(Name = "serverproperty", Arguments = 1, FuncType = FunctionType.Scalar)]
        class ServerProperty : SqliteFunction { public override object Invoke(object[] a) { return Convert.ToString(a[0]).ToLowerInvariant() == "productversion" ? "11.0.2100.60" : (object)DBNull.Value; } }

        [SqliteFunction(Name = "assemblyproperty", Arguments = 2, FuncType = FunctionType.Scalar)]
        class AssemblyProperty : SqliteFunction { public override object Invoke(object[] a) { return DBNull.Value; } }

        [SqliteFunction(Name = "dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
        class DateAdd : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Null(a[1]) || Null(a[2])) return DBNull.Value;
                DateTime d = ToDate(a[2]);
                // n keeps its fraction for week, day, hour, minute, second and millisecond, so
                // DATEADD(hour, 1.5, d) adds 90 minutes here, whereas SQL Server truncates the
                // number to 1 hour.
                double n = Convert.ToDouble(a[1], CultureInfo.InvariantCulture);
                switch (Unit(a[0]))
                {
                    case "year": d = d.AddYears((int)n); break;
                    case "quarter": d = d.AddMonths(3 * (int)n); break;
                    case "month": d = d.AddMonths((int)n); break;
                    case "week": d = d.AddDays(7 * n); break;
                    case "hour": d = d.AddHours(n); break;
                    case "minute": d = d.AddMinutes(n); break;
                    case "second": d = d.AddSeconds(n); break;
                    case "millisecond": d = d.AddMilliseconds(n); break;
                    default: d = d.AddDays(n); break;
                }
                return Database.FormatDate(d);
            }
        }

        [SqliteFunction(Name = "datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
        class DateDiff : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Null(a[1]) || Null(a[2])) return DBNull.Value;
                DateTime x = ToDate(a[1]), y = ToDate(a[2]);
                switch (Unit(a[0]))
                {
                    case "year": return (long)(y.Year - x.Year);
                    case "quarter": return (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3);
                    case "month": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
                    case "week": return (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7);
                    // Hours, minutes and seconds are whole elapsed units here, while SQL Server
                    // counts boundaries crossed: from 10:59 to 11:01 this gives 0 hours, SQL
                    // Server 1.
                    case "hour": return (long)Math.Floor((y - x).TotalHours);
                    case "minute": return (long)Math.Floor((y - x).TotalMinutes);
                    case "second": return (long)Math.Floor((y - x).TotalSeconds);
                    case "millisecond": return (long)(y - x).TotalMilliseconds;
                    default: return (long)(y.Date - x.Date).TotalDays;
                }
            }
        }

        [SqliteFunction(Name = "datepart", Arguments = 2, FuncType = FunctionType.Scalar)]
        class DatePart : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Null(a[1])) return DBNull.Value;
                DateTime d = ToDate(a[1]);
                switch (Unit(a[0]))
                {
                    case "year": return (long)d.Year;
                    case "quarter": return (long)((d.Month - 1) / 3 + 1);
                    case "month": return (long)d.Month;
                    // Sunday is 1, as under SQL Server's default us_english setting, but SET
                    // DATEFIRST has no effect here.
                    case "weekday": return (long)d.DayOfWeek + 1;
                    case "hour": return (long)d.Hour;
                    case "minute": return (long)d.Minute;
                    case "second": return (long)d.Second;
                    default: return (long)d.Day;
                }
            }
        }

        [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Year : SqliteFunction { public override object Invoke(object[] a) { return Null(a[0]) ? (object)DBNull.Value : (long)ToDate(a[0]).Year; } }
        [SqliteFunction(Name = "month", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Month : SqliteFunction { public override object Invoke(object[] a) { return Null(a[0]) ? (object)DBNull.Value : (long)ToDate(a[0]).Month; } }
        [SqliteFunction(Name = "day", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Day : SqliteFunction { public override object Invoke(object[] a) { return Null(a[0]) ? (object)DBNull.Value : (long)ToDate(a[0]).Day; } }

        // CONVERT(type, value[, style]) and CAST(value AS type), rewritten to tds_convert('type', value[, style]).
        [SqliteFunction(Name = "tds_convert", Arguments = -1, FuncType = FunctionType.Scalar)]
        class TdsConvert : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                object v = a[1];
                if (Null(v)) return DBNull.Value;
                var col = new Column();
                Database.TypeFromDeclared(Convert.ToString(a[0]), col);
                var inv = CultureInfo.InvariantCulture;
                switch (col.Kind)
                {
                    case Kind.Int: case Kind.BigInt: case Kind.SmallInt: case Kind.TinyInt:
                        return v is string ? long.Parse(((string)v).Trim(), inv) : Convert.ToInt64(Math.Truncate(Convert.ToDouble(v, inv)));
                    case Kind.Bit: return Convert.ToDouble(v, inv) != 0 ? 1L : 0L;
                    case Kind.DateTime:
                        {
                            DateTime d = ToDate(v);
                            if (Convert.ToString(a[0]).Trim().ToLowerInvariant() == "date") d = d.Date;
                            return Database.FormatDate(d);
                        }
                    // Decimal targets come back as double with no rounding to the declared scale,
                    // so CAST(1.236 AS decimal(5,2)) gives 1.236 from this function, where SQL
                    // Server gives 1.24.
                    case Kind.Decimal: case Kind.Float: case Kind.Real: return Convert.ToDouble(v, inv);
                    case Kind.Guid: return new Guid(Convert.ToString(v)).ToString();
                    case Kind.VarBinary: return v is byte[] ? v : System.Text.Encoding.Unicode.GetBytes(Convert.ToString(v, inv));
                    default:
                        string s = v is double ? ((double)v).ToString("R", inv) : Convert.ToString(v, inv);
                        // Only styles 101, 103, 108 and 112 are applied; any other style leaves
                        // the text unchanged, while SQL Server formats many more.
                        if (a.Length > 2 && !Null(a[2]) && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d"))
                        {
                            DateTime d = ToDate(s);
                            switch (Convert.ToInt32(a[2]))
                            {
                                case 101: return d.ToString("MM/dd/yyyy", inv);
                                case 103: return d.ToString("dd/MM/yyyy", inv);
                                case 112: return d.ToString("yyyyMMdd", inv);
                                case 108: return d.ToString("HH:mm:ss", inv);
                            }
                        }
                        // Text is cut only when a length is given; SQL Server cuts CAST and
                        // CONVERT to a character type without a length at 30 characters.
                        Match m = Regex.Match(Convert.ToString(a[0]), @"\(\s*(\d+)\s*\)");
                        if (m.Success && s.Length > int.Parse(m.Groups[1].Value)) s = s.Substring(0, int.Parse(m.Groups[1].Value));
                        return s;
                }
            }
        }

        // Catalog views: the SQL Server type name, length, precision and scale of a declared column type.
        [SqliteFunction(Name = "tds_typename", Arguments = 1, FuncType = FunctionType.Scalar)]
        class TypeName : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string t = Convert.ToString(a[0]).ToLowerInvariant();
                if (t == "integer") return "int";
                Match m = Regex.Match(t, @"^\s*(\w+)");
                return m.Success ? m.Groups[1].Value : "nvarchar";
            }
        }

        [SqliteFunction(Name = "tds_xtype", Arguments = 1, FuncType = FunctionType.Scalar)]
        class XType : SqliteFunction
        {
            static readonly string[] Names = { "int", "bigint", "smallint", "tinyint", "bit", "datetime", "date", "decimal", "numeric", "float", "real", "money", "nvarchar", "varchar", "nchar", "char", "ntext", "text", "uniqueidentifier", "varbinary", "image", "xml" };
            static readonly long[] Ids = { 56, 127, 52, 48, 104, 61, 40, 106, 108, 62, 59, 60, 231, 167, 239, 175, 99, 35, 36, 165, 34, 241 };
            public override object Invoke(object[] a)
            {
                string t = Convert.ToString(a[0]).ToLowerInvariant();
                if (t == "integer") return 56L;
                Match m = Regex.Match(t, @"^\s*(\w+)");
                int i = Array.IndexOf(Names, m.Groups[1].Value);
                return i < 0 ? 231L : Ids[i];
            }
        }

        // OBJECT_ID('[dbo].[Name]') is rewritten to a look-up in sys_objects by the bare name this gives.
        [SqliteFunction(Name = "tds_objname", Arguments = -1, FuncType = FunctionType.Scalar)]
        class ObjName : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string n = Convert.ToString(a[0]);
                int dot = n.LastIndexOf('.');
                return (dot >= 0 ? n.Substring(dot + 1) : n).Trim('[', ']', '"');
            }
        }

        [SqliteFunction(Name = "tds_typelen", Arguments = 1, FuncType = FunctionType.Scalar)]
        class TypeLen : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string t = Convert.ToString(a[0]).ToLowerInvariant();
                if (!(t.Contains("char") || t.Contains("binary") || t.Contains("text") || t.Contains("image"))) return DBNull.Value;
                Match m = Regex.Match(t, @"\(\s*(\d+)\s*\)");
                // nvarchar(max) has no digits, so it reports 1 here, while SQL Server reports -1
                // for max types.
                if (!m.Success) return t.Contains("text") || t.Contains("image") ? 2147483647L : 1L;
                long n = long.Parse(m.Groups[1].Value);
                return n >= 2147483647 ? -1L : n;
            }
        }

        [SqliteFunction(Name = "tds_typeprec", Arguments = 1, FuncType = FunctionType.Scalar)]
        class TypePrec : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                var col = new Column();
                Database.TypeFromDeclared(Convert.ToString(a[0]), col);
                switch (col.Kind)
                {
                    case Kind.Int: return 10L;
                    case Kind.BigInt: return 19L;
                    case Kind.SmallInt: return 5L;
                    case Kind.TinyInt: return 3L;
                    case Kind.Float: return 53L;
                    case Kind.Real: return 24L;
                    case Kind.Decimal: return (long)col.Precision;
                    default: return DBNull.Value;
                }
            }
        }

        [SqliteFunction(Name = "tds_typescale", Arguments = 1, FuncType = FunctionType.Scalar)]
        class TypeScale : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                var col = new Column();
                Database.TypeFromDeclared(Convert.ToString(a[0]), col);
                return col.Kind == Kind.Decimal ? (long)col.Scale : col.Kind <= Kind.TinyInt ? 0L : (object)DBNull.Value;
            }
        }
    }
}
