// Stands in for Microsoft SQL Server: one database (initial catalog) kept in a SQLite file, with the
// catalog views (INFORMATION_SCHEMA, sys.*) the program and NHibernate read, and typed result sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    class Database : IDisposable
    {
        readonly SqliteConnection _conn;
        readonly string _dir, _name;
        long _tranId;
        readonly HashSet<string> _attached = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static long _nextTran;
        public static bool Verbose = Environment.GetEnvironmentVariable("SQLSTANDIN_VERBOSE") == "1";

        static readonly object OpenLock = new object();

        public Database(string dir, string name)
        {
            Monitor.Enter(OpenLock);
            try { _conn = Open(dir, name); }
            finally { Monitor.Exit(OpenLock); }
            _dir = dir;
            _name = name;
        }

        SqliteConnection Open(string dir, string name)
        {
            var conn = new SqliteConnection("Data Source=" + Path.Combine(dir, name + ".sqlite") + ";Version=3;Default Timeout=30;Journal Mode=Wal");
            conn.Open();
            Action<string> Run = sql => { using (var c = conn.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); } };
            Run("PRAGMA busy_timeout=30000");
            Run("PRAGMA journal_mode=WAL");
            Run(@"CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT '" + name.Replace("'", "''") + @"' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
                  CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'");
            // CHARACTER_OCTET_LENGTH is doubled for every character type here, while SQL Server
            // doubles it only for the n types, so varchar(10) reports 20 instead of 10.
            Run(@"CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT '" + name.Replace("'", "''") + @"' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME,
                  p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE WHEN p.""notnull"" = 0 AND p.pk = 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE,
                  tds_typename(p.type) AS DATA_TYPE, tds_typelen(p.type) AS CHARACTER_MAXIMUM_LENGTH, tds_typelen(p.type) * 2 AS CHARACTER_OCTET_LENGTH,
                  tds_typeprec(p.type) AS NUMERIC_PRECISION, 10 AS NUMERIC_PRECISION_RADIX, tds_typescale(p.type) AS NUMERIC_SCALE, NULL AS DATETIME_PRECISION,
                  NULL AS CHARACTER_SET_CATALOG, NULL AS CHARACTER_SET_SCHEMA, NULL AS CHARACTER_SET_NAME, NULL AS COLLATION_CATALOG, NULL AS COLLATION_SCHEMA, NULL AS COLLATION_NAME,
                  NULL AS DOMAIN_CATALOG, NULL AS DOMAIN_SCHEMA, NULL AS DOMAIN_NAME
                  FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view') AND m.name NOT LIKE 'sqlite%'");
            Run(@"CREATE TEMP VIEW sys_objects AS SELECT rowid AS object_id, name, 1 AS schema_id, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type,
                  CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype, rowid AS id, 1 AS uid FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'");
            Run("CREATE TEMP VIEW sys_tables AS SELECT * FROM sys_objects WHERE type = 'U'");
            Run("CREATE TEMP VIEW sysobjects AS SELECT * FROM sys_objects");
            Run("CREATE TEMP VIEW sys_schemas AS SELECT 'dbo' AS name, 1 AS schema_id");
            // is_identity is 1 only for an INTEGER primary key here, whereas SQL Server sets it
            // for any column declared IDENTITY, whatever its type.
            Run(@"CREATE TEMP VIEW sys_columns AS SELECT o.object_id, p.name, p.cid + 1 AS column_id, tds_xtype(p.type) AS system_type_id, tds_xtype(p.type) AS user_type_id,
                  ifnull(tds_typelen(p.type) * (CASE WHEN lower(p.type) LIKE 'n%' THEN 2 ELSE 1 END), 8) AS max_length, ifnull(tds_typeprec(p.type), 0) AS precision,
                  ifnull(tds_typescale(p.type), 0) AS scale, CASE WHEN p.""notnull"" = 0 AND p.pk = 0 THEN 1 ELSE 0 END AS is_nullable,
                  CASE WHEN p.pk = 1 AND upper(p.type) = 'INTEGER' THEN 1 ELSE 0 END AS is_identity, 0 AS is_computed, o.name AS table_name
                  FROM sys_objects o JOIN pragma_table_info(o.name) p");
            Run(@"CREATE TEMP VIEW syscolumns AS SELECT object_id AS id, name, system_type_id AS xtype, user_type_id AS xusertype, column_id AS colid, max_length AS length, is_nullable AS isnullable FROM sys_columns");
            Run(@"CREATE TEMP VIEW systypes AS SELECT column1 AS name, column2 AS xtype, column2 AS xusertype, column2 AS system_type_id, column2 AS user_type_id FROM (VALUES
                  ('int',56),('bigint',127),('smallint',52),('tinyint',48),('bit',104),('datetime',61),('date',40),('decimal',106),('numeric',108),('float',62),('real',59),
                  ('money',60),('nvarchar',231),('varchar',167),('nchar',239),('char',175),('ntext',99),('text',35),('uniqueidentifier',36),('varbinary',165),('image',34),('xml',241))");
            Run("CREATE TEMP VIEW sys_systypes AS SELECT * FROM systypes");
            Run("CREATE TEMP VIEW sys_types AS SELECT name, 1 AS is_nullable, 8 AS max_length, 0 AS is_table_type, user_type_id, system_type_id, 4 AS schema_id FROM systypes");
            // The key is named PK_ plus the table name here, not the name SQL Server stores, which
            // is either the declared one or a generated one.
            Run(@"CREATE TEMP VIEW sys_key_constraints AS SELECT 'PK_' || o.name AS name, o.object_id AS parent_object_id, 1 AS unique_index_id, 'PK' AS type FROM sys_objects o
                  WHERE o.type = 'U' AND EXISTS (SELECT 1 FROM pragma_table_info(o.name) p WHERE p.pk > 0)");
            Run(@"CREATE TEMP VIEW sys_index_columns AS SELECT o.object_id, 1 AS index_id, p.cid + 1 AS column_id, p.pk AS key_ordinal, 0 AS is_included_column
                  FROM sys_objects o JOIN pragma_table_info(o.name) p WHERE p.pk > 0");
            Run("CREATE TEMP VIEW sys_assemblies AS SELECT NULL AS name, NULL AS assembly_id WHERE 0");
            Run("CREATE TEMP VIEW sys_assembly_types AS SELECT NULL AS assembly_id, NULL AS assembly_class, NULL AS is_nullable, NULL AS is_fixed_length, NULL AS max_length WHERE 0");
            // Always empty here, while SQL Server lists each primary key, foreign key, unique and
            // check constraint.
            Run(@"CREATE TEMP VIEW INFORMATION_SCHEMA_TABLE_CONSTRAINTS AS SELECT NULL AS CONSTRAINT_CATALOG, NULL AS CONSTRAINT_SCHEMA, NULL AS CONSTRAINT_NAME, NULL AS TABLE_CATALOG,
                  NULL AS TABLE_SCHEMA, NULL AS TABLE_NAME, NULL AS CONSTRAINT_TYPE, 'NO' AS IS_DEFERRABLE, 'NO' AS INITIALLY_DEFERRED WHERE 0");
            Run("CREATE TEMP TABLE sys_databases (name TEXT, database_id INTEGER)");
            return conn;
        }

        void Run(string sql)
        {
            using (var c = _conn.CreateCommand()) { c.CommandText = sql; c.ExecuteNonQuery(); }
        }

        public void Dispose() { _conn.Dispose(); }

        public void Reset()
        {
            if (_tranId != 0) Rollback();
        }

        public long Begin()
        {
            // A second BEGIN is ignored and the first COMMIT ends the transaction, unlike SQL
            // Server, where BEGIN TRANSACTION nests by raising @@TRANCOUNT and only the outermost
            // COMMIT commits.
            if (_tranId == 0) { Run("BEGIN"); _tranId = Interlocked.Increment(ref _nextTran); }
            return _tranId;
        }

        public long Commit()
        {
            long id = _tranId;
            if (id != 0) { _tranId = 0; Run("COMMIT"); }
            return id;
        }

        public long Rollback()
        {
            long id = _tranId;
            if (id != 0) { _tranId = 0; Run("ROLLBACK"); }
            return id;
        }

        public static string FormatDate(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); }

        public StatementResult Execute(string statement, Dictionary<string, object> args, TokenWriter w)
        {
            string test, then;
            if (SqlTranslator.SplitIf(statement, out test, out then))
            {
                StatementResult t = Execute(test, args, w);
                return Convert.ToInt32(t.Rows[0][0]) == 1 && then.Trim().Length > 0 ? Execute(then, args, w) : new StatementResult();
            }
            SqlTranslator.Kind kind;
            string sql = SqlTranslator.Translate(statement, out kind);
            if (Verbose) Console.Error.WriteLine("T-SQL: " + statement.Trim() + "\n  ->  " + sql);
            var result = new StatementResult();
            switch (kind)
            {
                case SqlTranslator.Kind.None: return result;
                case SqlTranslator.Kind.Begin: w.TranEnv(8, Begin()); return result;
                case SqlTranslator.Kind.Commit: w.TranEnv(9, Commit()); return result;
                case SqlTranslator.Kind.Rollback: w.TranEnv(10, Rollback()); return result;
            }
            foreach (string other in SqlTranslator.Other)
                if (!_attached.Contains(other) && !other.Equals(_name, StringComparison.OrdinalIgnoreCase))
                    using (var c = _conn.CreateCommand())
                    {
                        c.CommandText = "ATTACH DATABASE @f AS \"" + other + "\"";
                        c.Parameters.AddWithValue("@f", Path.Combine(_dir, other + ".sqlite"));
                        c.ExecuteNonQuery();
                        _attached.Add(other);
                    }
            if (SqlTranslator.Other.Any(x => x.Equals(_name, StringComparison.OrdinalIgnoreCase)))
                sql = sql.Replace("\"" + SqlTranslator.Other.First(x => x.Equals(_name, StringComparison.OrdinalIgnoreCase)) + "\".", "main.");
            if (sql.IndexOf("sys_databases", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Rebuilt from the .sqlite files in the data folder, numbered from 1 in name
                // order, so the system databases SQL Server always lists are absent and ids shift
                // when files are added.
                Run("DELETE FROM sys_databases");
                int n = 1;
                foreach (string f in Directory.GetFiles(_dir, "*.sqlite").OrderBy(x => x))
                    using (var c = _conn.CreateCommand())
                    {
                        c.CommandText = "INSERT INTO sys_databases VALUES (@n, @i)";
                        c.Parameters.AddWithValue("@n", Path.GetFileNameWithoutExtension(f));
                        c.Parameters.AddWithValue("@i", n++);
                        c.ExecuteNonQuery();
                    }
            }
            using (var cmd = _conn.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (var a in args)
                    if (Regex.IsMatch(sql, Regex.Escape(a.Key) + @"\b", RegexOptions.IgnoreCase))
                        cmd.Parameters.AddWithValue(a.Key, a.Value);
                using (var r = cmd.ExecuteReader())
                {
                    if (r.FieldCount == 0)
                    {
                        r.Close();
                        string verb = Regex.Match(sql, @"^\s*\w+").Value.Trim().ToLowerInvariant();
                        if (verb == "insert" || verb == "update" || verb == "delete")
                            using (var c = _conn.CreateCommand()) { c.CommandText = "SELECT changes()"; result.RowCount = Convert.ToInt64(c.ExecuteScalar()); }
                        return result;
                    }
                    result.Rows = new List<object[]>();
                    var decl = new string[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++) decl[i] = r.GetDataTypeName(i);
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            try { row[i] = r.GetValue(i); }
                            catch (Exception) { row[i] = r.GetString(i); }
                        }
                        result.Rows.Add(row);
                    }
                    result.Columns = new List<Column>();
                    for (int i = 0; i < r.FieldCount; i++) result.Columns.Add(MakeColumn(r.GetName(i), decl[i], result.Rows, i));
                    result.RowCount = result.Rows.Count;
                }
            }
            return result;
        }

        static readonly Regex DateText = new Regex(@"^\d{4}-\d\d-\d\d( \d\d:\d\d(:\d\d(\.\d+)?)?)?$");

        static readonly Regex GuidText = new Regex(@"^[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}$");

        static Column MakeColumn(string name, string decl, List<object[]> rows, int i)
        {
            var col = new Column { Name = name };
            if (name == "#decimal") { col.Name = ""; col.Kind = Kind.Decimal; }
            else if (!string.IsNullOrEmpty(decl)) TypeFromDeclared(decl, col);
            else
            {
                if (name.Contains("(") || name.Contains(" ")) col.Name = "";
                var values = rows.Select(x => x[i]).Where(x => x != null && !(x is DBNull)).ToList();
                // With no declared type, the result type is guessed from the returned values, so
                // an all-NULL column comes back as nvarchar and the same expression can change
                // type between queries, whereas SQL Server types an expression from its operands.
                if (values.Count == 0) col.Kind = Kind.NVarChar;
                else if (values.All(x => x is long || x is int)) col.Kind = values.All(x => Convert.ToInt64(x) >= int.MinValue && Convert.ToInt64(x) <= int.MaxValue) ? Kind.Int : Kind.BigInt;
                else if (values.All(x => x is long || x is int || x is double)) col.Kind = Kind.Float;
                else if (values.All(x => x is byte[])) col.Kind = Kind.VarBinary;
                else if (values.All(x => x is string && DateText.IsMatch((string)x))) col.Kind = Kind.DateTime;
                else if (values.All(x => x is string && GuidText.IsMatch((string)x))) col.Kind = Kind.Guid;
                else col.Kind = Kind.NVarChar;
            }
            foreach (object[] row in rows) row[i] = ConvertValue(row[i], col);
            return col;
        }

        internal static void TypeFromDeclared(string decl, Column col)
        {
            string t = decl.ToLowerInvariant();
            Match m = Regex.Match(t, @"\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)");
            // date, datetime2 and datetimeoffset all become datetime here, and time, varchar, char
            // and text fall to nvarchar, so the types a client sees differ from the ones SQL
            // Server returns.
            if (t.StartsWith("bigint")) col.Kind = Kind.BigInt;
            else if (t.StartsWith("smallint")) col.Kind = Kind.SmallInt;
            else if (t.StartsWith("tinyint")) col.Kind = Kind.TinyInt;
            else if (t.StartsWith("int")) col.Kind = Kind.Int;
            else if (t.StartsWith("bit")) col.Kind = Kind.Bit;
            else if (t.StartsWith("date") || t.StartsWith("smalldatetime")) col.Kind = Kind.DateTime;
            else if (t.StartsWith("decimal") || t.StartsWith("numeric") || t.Contains("money"))
            {
                col.Kind = Kind.Decimal;
                col.Precision = 18; col.Scale = 0;
                if (t.Contains("money")) { col.Precision = 19; col.Scale = 4; }
                if (m.Success) { col.Precision = byte.Parse(m.Groups[1].Value); col.Scale = m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)0; }
            }
            else if (t.StartsWith("float") || t.StartsWith("double")) col.Kind = Kind.Float;
            else if (t.StartsWith("real")) col.Kind = Kind.Real;
            else if (t.StartsWith("uniqueidentifier")) col.Kind = Kind.Guid;
            else if (t.Contains("binary") || t.StartsWith("image") || t.StartsWith("blob") || t.StartsWith("timestamp") || t.StartsWith("rowversion")) col.Kind = Kind.VarBinary;
            else col.Kind = Kind.NVarChar;
        }

        static object ConvertValue(object v, Column col)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            var inv = CultureInfo.InvariantCulture;
            switch (col.Kind)
            {
                case Kind.Int: return Convert.ToInt32(v, inv);
                case Kind.BigInt: return Convert.ToInt64(v, inv);
                case Kind.SmallInt: return Convert.ToInt16(v, inv);
                case Kind.TinyInt: return Convert.ToByte(v, inv);
                case Kind.Bit: return v is string ? ((string)v == "1" || ((string)v).ToLowerInvariant() == "true") : Convert.ToBoolean(v, inv);
                case Kind.DateTime: return v is DateTime ? v : SqlFunctions.ToDate(v);
                case Kind.Decimal: return v is string ? decimal.Parse((string)v, NumberStyles.Float, inv) : Convert.ToDecimal(v, inv);
                case Kind.Float: return Convert.ToDouble(v, inv);
                case Kind.Real: return Convert.ToSingle(v, inv);
                case Kind.Guid: return v is Guid ? v : v is byte[] ? new Guid((byte[])v) : new Guid(v.ToString());
                case Kind.VarBinary: return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(v.ToString());
                default:
                    if (v is DateTime) return FormatDate((DateTime)v);
                    if (v is double) return ((double)v).ToString("R", inv);
                    if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                    return Convert.ToString(v, inv);
            }
        }
    }
}
