// Stands in for Microsoft SQL Server: rewrites the T-SQL that the program and NHibernate's SQL Server
// dialect send into SQLite's dialect (names, TOP, date functions, CONVERT/CAST, IDENTITY, catalog views).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class SqlTranslator
    {
        static readonly Regex Tok = new Regex(@"\s+|--[^\n]*|/\*.*?\*/|[Nn]?'(?:[^']|'')*'|\[[^\]]*\]|""[^""]*""|@@?\w+|\d+(?:\.\d+)?|\w+|.", RegexOptions.Singleline);

        public static List<string> Tokens(string sql)
        {
            var list = new List<string>();
            foreach (Match m in Tok.Matches(sql))
            {
                string t = m.Value;
                if (t.StartsWith("--") || t.StartsWith("/*")) t = " ";
                else if (char.IsWhiteSpace(t[0])) t = " ";
                else if ((t[0] == 'N' || t[0] == 'n') && t.Length > 1 && t[1] == '\'') t = t.Substring(1);
                if (t == " " && list.Count > 0 && list[list.Count - 1] == " ") continue;
                list.Add(t);
            }
            return list;
        }

        // Splits a batch at semicolons and GO lines outside strings and parentheses.
        public static List<string> Split(string sql)
        {
            var result = new List<string>();
            var cur = new StringBuilder();
            int depth = 0;
            foreach (Match m in Tok.Matches(sql))
            {
                string t = m.Value;
                if (t == "(") depth++;
                else if (t == ")") depth--;
                if ((t == ";" && depth <= 0) || (Is(t, "go") && cur.ToString().TrimEnd(' ', '\t').EndsWith("\n") ))
                {
                    if (cur.ToString().Trim().Length > 0) result.Add(cur.ToString());
                    cur.Clear();
                    continue;
                }
                cur.Append(t);
            }
            if (cur.ToString().Trim().Length > 0) result.Add(cur.ToString());
            return result;
        }

        static bool Is(string t, string word) { return string.Equals(t, word, StringComparison.OrdinalIgnoreCase); }
        static bool IsString(string t) { return t.Length > 1 && t[0] == '\''; }

        static int Next(List<string> t, int i) { i++; while (i < t.Count && t[i] == " ") i++; return i; }
        static int Prev(List<string> t, int i) { i--; while (i >= 0 && t[i] == " ") i--; return i; }
        static string At(List<string> t, int i) { return i >= 0 && i < t.Count ? t[i] : ""; }

        static int Close(List<string> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")" && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        public enum Kind { Sql, None, Begin, Commit, Rollback }

        // IF [NOT] EXISTS (query) statement: gives the test as a SELECT and the statement to run when it holds.
        public static bool SplitIf(string sql, out string test, out string then)
        {
            test = then = null;
            if (!Regex.IsMatch(sql, @"^\s*if\s+(not\s+)?exists\s*\(", RegexOptions.IgnoreCase)) return false;
            List<string> t = Tokens(sql);
            int open = t.IndexOf("("), close = Close(t, open);
            string head = string.Concat(t.GetRange(0, open)).Trim();
            test = "SELECT CASE WHEN " + head.Substring(2).Trim() + string.Concat(t.GetRange(open, close - open + 1)) + " THEN 1 ELSE 0 END";
            then = string.Concat(t.GetRange(close + 1, t.Count - close - 1));
            return true;
        }

        // Databases named by db..table in the last statement translated on this thread.
        [ThreadStatic] public static List<string> Other;

        public static string Translate(string sql, out Kind kind)
        {
            kind = Kind.Sql;
            Other = new List<string>();
            List<string> t = Tokens(sql);
            while (t.Count > 0 && t[0] == " ") t.RemoveAt(0);
            string first = At(t, 0).ToLowerInvariant();
            string second = At(t, Next(t, 0)).ToLowerInvariant();
            if (first == "set" || first == "use" || first == "print") { kind = Kind.None; return null; }
            if (first == "begin" && (second == "tran" || second == "transaction")) { kind = Kind.Begin; return null; }
            if (first == "commit") { kind = Kind.Commit; return null; }
            if (first == "rollback") { kind = Kind.Rollback; return null; }
            Match exec = Regex.Match(sql, @"^\s*exec(?:ute)?\s+(?:\[?sys\]?\s*\.\s*)?\[?(\w+)\]?\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (exec.Success)
            {
                // The catalog procedures SqlConnection.GetSchema runs (NHibernate's SchemaUpdate reads columns and indexes).
                string[] a = exec.Groups[2].Value.Split(',').Select(x => x.Trim()).ToArray();
                switch (exec.Groups[1].Value.ToLowerInvariant())
                {
                    case "sp_columns_managed":
                        return "SELECT TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, CHARACTER_OCTET_LENGTH, " +
                            "NUMERIC_PRECISION, NUMERIC_PRECISION_RADIX, NUMERIC_SCALE, DATETIME_PRECISION, CHARACTER_SET_CATALOG, CHARACTER_SET_SCHEMA, CHARACTER_SET_NAME, COLLATION_CATALOG, " +
                            "0 AS IS_SPARSE, 0 AS IS_COLUMN_SET, 0 AS IS_FILESTREAM FROM INFORMATION_SCHEMA_COLUMNS WHERE " +
                            "(" + a[0] + " IS NULL OR TABLE_CATALOG = " + a[0] + ") AND (" + a[1] + " IS NULL OR TABLE_SCHEMA = " + a[1] + ") AND (" + a[2] + " IS NULL OR TABLE_NAME = " + a[2] +
                            ") AND (" + a[3] + " IS NULL OR COLUMN_NAME = " + a[3] + ") ORDER BY TABLE_NAME, ORDINAL_POSITION";
                    case "sp_indexes_managed":
                        return "SELECT NULL AS constraint_catalog, NULL AS constraint_schema, NULL AS constraint_name, NULL AS table_catalog, NULL AS table_schema, NULL AS table_name, NULL AS index_name, NULL AS type_desc WHERE 0";
                    case "sp_indexcolumns_managed":
                        return "SELECT NULL AS constraint_catalog, NULL AS constraint_schema, NULL AS constraint_name, NULL AS table_catalog, NULL AS table_schema, NULL AS table_name, NULL AS column_name, NULL AS ordinal_position, NULL AS KeyType, NULL AS index_name WHERE 0";
                }
                throw new InvalidOperationException("Could not find stored procedure '" + exec.Groups[1].Value + "'.");
            }
            if (first == "alter" && second == "table")
            {
                int add = Next(t, Next(t, Next(t, 0)));
                string what = At(t, Next(t, add)).ToLowerInvariant();
                string verb = At(t, add).ToLowerInvariant();
                // SQLite keeps no added constraints and no column type changes; those statements do nothing here.
                if ((verb == "add" && (what == "constraint" || what == "foreign" || what == "primary" || what == "unique")) ||
                    (verb == "drop" && what == "constraint") || verb == "alter" || verb == "check" || verb == "nocheck" || verb == "with")
                { kind = Kind.None; return null; }
            }

            for (int i = 0; i < t.Count; i++)
            {
                string w = t[i];
                string lw = w.ToLowerInvariant();
                // dbo. and db.. prefixes
                if ((lw == "dbo" || lw == "[dbo]") && At(t, i + 1) == ".") { t.RemoveRange(i, 2); i--; continue; }
                if (At(t, i + 1) == "." && At(t, i + 2) == "." && Regex.IsMatch(w, @"^\[?\w+\]?$"))
                {
                    // db..table names a table of another database: that database's file is attached under its name.
                    string db = w.Trim('[', ']');
                    if (!Other.Contains(db, StringComparer.OrdinalIgnoreCase)) Other.Add(db);
                    t[i] = "\"" + db + "\"";
                    t.RemoveAt(i + 2);
                    continue;
                }
                if ((lw == "sys" || lw == "information_schema") && At(t, i + 1) == ".")
                { t[i] = lw == "sys" ? "sys_" + t[i + 2].Trim('[', ']') : "INFORMATION_SCHEMA_" + t[i + 2].Trim('[', ']'); t.RemoveRange(i + 1, 2); continue; }
                if (lw == "object_id" && At(t, Next(t, i)) == "(" && At(t, i - 1) != ".")
                {
                    t.Insert(Close(t, Next(t, i)) + 1, ")");
                    t[i] = "(SELECT object_id FROM sys_objects WHERE name = tds_objname";
                }
                else if (lw == "isnull" && At(t, Next(t, i)) == "(") t[i] = "ifnull";
                else if (lw == "substring") t[i] = "substr";
                else if (lw == "datalength") t[i] = "length";
                else if (lw == "scope_identity" || lw == "@@identity")
                {
                    int end = lw == "@@identity" ? i : Close(t, Next(t, i));
                    t.RemoveRange(i, end - i + 1);
                    string after = At(t, i < t.Count && t[i] == " " ? i + 1 : i);
                    string alias = Is(At(t, Prev(t, i)), "select") && (after == "" || after == ";" || Is(after, "from")) ? " AS \"#decimal\"" : "";
                    t.Insert(i, "last_insert_rowid()" + alias);
                }
                else if (lw == "getdate" && At(t, Next(t, i)) == "(")
                {
                    int close = Close(t, Next(t, i));
                    int minus = Next(t, close), num = Next(t, minus);
                    if (At(t, minus) == "-" && (Regex.IsMatch(At(t, num), @"^\d") || At(t, num).StartsWith("@")))
                    {
                        string days = t[num];
                        t.RemoveRange(i, num - i + 1);
                        t.Insert(i, "dateadd('day', -(" + days + "), getdate())");
                    }
                }
                else if ((lw == "dateadd" || lw == "datediff" || lw == "datepart" || lw == "datename") && At(t, Next(t, i)) == "(")
                {
                    int u = Next(t, Next(t, i));
                    if (!IsString(At(t, u))) t[u] = "'" + t[u] + "'";
                }
                else if (lw == "convert" && At(t, Next(t, i)) == "(")
                {
                    int open = Next(t, i), comma = open;
                    int depth = 0;
                    for (int k = open; k < t.Count; k++)
                    {
                        if (t[k] == "(") depth++; else if (t[k] == ")") depth--;
                        if (t[k] == "," && depth == 1) { comma = k; break; }
                    }
                    string type = string.Concat(t.GetRange(open + 1, comma - open - 1)).Trim();
                    t.RemoveRange(open + 1, comma - open - 1);
                    t.Insert(open + 1, "'" + type + "'");
                    t[i] = "tds_convert";
                }
                else if (lw == "cast" && At(t, Next(t, i)) == "(")
                {
                    int open = Next(t, i), close = Close(t, open), depth = 0, asAt = -1;
                    for (int k = open; k < close; k++)
                    {
                        if (t[k] == "(") depth++; else if (t[k] == ")") depth--;
                        if (depth == 1 && Is(t[k], "as")) asAt = k;
                    }
                    if (asAt > 0)
                    {
                        string type = string.Concat(t.GetRange(asAt + 1, close - asAt - 1)).Trim();
                        t.RemoveRange(asAt, close - asAt);
                        t.Insert(open + 1, "'" + type + "'");
                        t.Insert(open + 2, ",");
                        t[i] = "tds_convert";
                    }
                }
                else if (lw == "top" && (Is(At(t, Prev(t, i)), "select") || Is(At(t, Prev(t, i)), "distinct")))
                {
                    int n = Next(t, i), nEnd = n;
                    if (t[n] == "(") nEnd = Close(t, n);
                    string count = string.Concat(t.GetRange(n, nEnd - n + 1));
                    t.RemoveRange(i, nEnd - i + 1);
                    int depth = 0, k = i;
                    for (; k < t.Count; k++)
                    {
                        if (t[k] == "(") depth++;
                        else if (t[k] == ")" && --depth < 0) break;
                    }
                    t.Insert(k, " LIMIT " + count + " ");
                }
                else if (w == "+" && (IsString(At(t, Prev(t, i))) || IsString(At(t, Next(t, i))))) t[i] = "||";
            }
            if (first == "create" && second == "table") CreateTable(t);
            if (first == "select") { OrderByListNames(t); JoinLimit(t); }
            return string.Concat(t);
        }

        // SQL Server binds an ORDER BY name to the select list first: "SELECT e.MapId ... ORDER BY MapId" orders
        // by e.MapId, where SQLite would find MapId ambiguous between the joined tables.
        static void OrderByListNames(List<string> t)
        {
            int depth = 0, from = -1;
            var listed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")") depth--;
                else if (depth != 0) continue;
                else if (from < 0 && Is(t[i], "from")) from = i;
                else if (from < 0 && At(t, i + 1) == "." && Regex.IsMatch(At(t, i + 2), @"^(\w+|\[[^\]]*\])$") &&
                         (At(t, Next(t, i + 2)) == "," || Is(At(t, Next(t, i + 2)), "from")))
                    listed[t[i + 2].Trim('[', ']')] = t[i] + "." + t[i + 2];
                else if (from > 0 && Is(t[i], "order") && Is(At(t, Next(t, i)), "by"))
                    for (int k = Next(t, Next(t, i)); k < t.Count && t[k] != ")"; k++)
                        if (At(t, k - 1) != "." && At(t, k + 1) != "." && listed.ContainsKey(t[k].Trim('[', ']')))
                            t[k] = listed[t[k].Trim('[', ']')];
            }
        }

        // SQLite joins at most 64 tables, SQL Server 256 (NHibernate's outer joins over the subclass tables of all
        // connectors pass 64): a left join that only the select list reads becomes one subquery per column read.
        static void JoinLimit(List<string> t)
        {
            var joins = new List<int[]>();
            int depth = 0, from = -1, end = t.Count;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")") depth--;
                else if (depth != 0 || t[i] == " ") continue;
                else if (from < 0) { if (Is(t[i], "from")) from = i; }
                else if (Is(t[i], "join") || Is(t[i], "left") || Is(t[i], "inner") || Is(t[i], "where") || Is(t[i], "order") || Is(t[i], "group"))
                {
                    if (joins.Count > 0 && joins[joins.Count - 1][3] < 0) joins[joins.Count - 1][3] = i;
                    if (Is(t[i], "where") || Is(t[i], "order") || Is(t[i], "group")) { end = i; break; }
                    if (Is(t[i], "left") && Is(At(t, Next(t, i)), "outer") && Is(At(t, Next(t, Next(t, i))), "join"))
                    {
                        int table = Next(t, Next(t, Next(t, i))), alias = Next(t, table), on = Next(t, alias);
                        if (Is(At(t, on), "on")) joins.Add(new[] { i, table, alias, -1 });
                        i = on;
                    }
                    else joins.Add(new[] { i, -1, -1, -1 });
                }
            }
            if (joins.Count > 0 && joins[joins.Count - 1][3] < 0) joins[joins.Count - 1][3] = end;
            for (int j = joins.Count - 1; j >= 0 && joins.Count >= 64; j--)
            {
                int[] join = joins[j];
                if (join[1] < 0) continue;
                string alias = t[join[2]];
                bool elsewhere = false;
                for (int k = 0; k < t.Count && !elsewhere; k++)
                    elsewhere = (k > from && t[k] == alias && At(t, k + 1) == "." && (k < join[0] || k > join[3])) ||
                                (k < from && t[k].StartsWith("(SELECT ") && Regex.IsMatch(t[k], @"\b" + alias + @"\."));
                if (elsewhere) continue;
                string table = t[join[1]], condition = string.Concat(t.GetRange(Next(t, join[2]) + 1, join[3] - Next(t, join[2]) - 1)).Trim();
                t.RemoveRange(join[0], join[3] - join[0]);
                // each column read becomes its subquery in place: the list keeps its length, the places found above stay
                for (int k = 0; k < from; k++)
                    if (t[k] == alias && At(t, k + 1) == ".")
                    {
                        t[k] = "(SELECT " + alias + "." + t[k + 2] + " FROM " + table + " " + alias + " WHERE " + condition + ")";
                        t[k + 1] = t[k + 2] = "";
                    }
                joins.RemoveAt(j);
            }
        }

        // Column types: IDENTITY becomes SQLite's autoincrement key; (MAX) becomes a length; text compares without case.
        static void CreateTable(List<string> t)
        {
            int open = t.IndexOf("("), close = Close(t, open);
            var items = new List<List<string>>();
            var cur = new List<string>();
            int depth = 0;
            for (int k = open + 1; k < close; k++)
            {
                if (t[k] == "(") depth++; else if (t[k] == ")") depth--;
                if (t[k] == "," && depth == 0) { items.Add(cur); cur = new List<string>(); continue; }
                cur.Add(t[k]);
            }
            items.Add(cur);
            string identity = null;
            foreach (var item in items)
            {
                for (int k = 0; k < item.Count; k++)
                {
                    string lw = item[k].ToLowerInvariant();
                    if (lw == "max" && At(item, k - 1) == "(") item[k] = "2147483647";
                    else if (lw == "clustered" || lw == "nonclustered") item[k] = "";
                    else if (lw == "identity")
                    {
                        int end = k;
                        int n = Next(item, k);
                        if (At(item, n) == "(") end = Close(item, n);
                        item.RemoveRange(k, end - k + 1);
                        identity = item.First(x => x.Trim().Length > 0);
                        int type = Next(item, item.IndexOf(identity));
                        item[type] = "INTEGER PRIMARY KEY AUTOINCREMENT";
                        int typeEnd = Next(item, type);
                        if (At(item, typeEnd) == "(") item.RemoveRange(typeEnd, Close(item, typeEnd) - typeEnd + 1);
                        for (int p = type + 1; p < item.Count; p++)
                            if (Is(item[p], "primary") && Is(At(item, Next(item, p)), "key")) { item.RemoveRange(p, Next(item, p) - p + 1); break; }
                    }
                }
                string first = item.FirstOrDefault(x => x.Trim().Length > 0) ?? "";
                if (!Is(first, "primary") && !Is(first, "constraint") && !Is(first, "unique") && !Is(first, "foreign") && item.Count > 2)
                {
                    int type = Next(item, item.IndexOf(first));
                    if (Regex.IsMatch(first, @"^\w+$")) item[item.IndexOf(first)] = "\"" + first + "\"";
                    string lt = At(item, type).ToLowerInvariant();
                    if (lt.Contains("char") || lt.Contains("text") || lt == "uniqueidentifier")
                    {
                        int after = Next(item, type);
                        if (At(item, after) == "(") after = Close(item, after) + 1;
                        item.Insert(after, " COLLATE NOCASE ");
                    }
                }
            }
            if (identity != null)
                items.RemoveAll(item =>
                {
                    string s = string.Concat(item).ToLowerInvariant();
                    return Regex.IsMatch(s, @"^\s*(constraint\s+\S+\s+)?primary\s+key\s*\(\s*" + Regex.Escape(identity.ToLowerInvariant()) + @"\s*\)\s*$");
                });
            var body = string.Join(",", items.Select(x => string.Concat(x)));
            t.RemoveRange(open + 1, close - open - 1);
            t.Insert(open + 1, body);
        }
    }
}
