/*
 * Stands in for the Salesforce query engine behind the partner API stand-in: a small SOQL
 * evaluator over LocalOrg's records. It takes SELECT field[, Relationship.field] FROM object
 * [WHERE conditions with AND/OR/NOT, parentheses, = != <> < > <= >= LIKE IN/NOT IN] [ORDER BY
 * field [ASC|DESC], ...] [LIMIT n] [OFFSET n]; anything else is a MALFORMED_QUERY fault.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;

namespace lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService
{
    public static class Soql
    {
        private class Literal { public string Text; }

        private static List<object> Tokens(string query)
        {
            var tokens = new List<object>();
            for (int i = 0; i < query.Length;)
            {
                char c = query[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'')
                {
                    var text = new StringBuilder();
                    for (i++; i < query.Length && query[i] != '\''; i++)
                        text.Append(query[i] == '\\' && i + 1 < query.Length ? query[++i] : query[i]);
                    if (i++ >= query.Length)
                        throw Malformed("unterminated string");
                    tokens.Add(new Literal { Text = text.ToString() });
                    continue;
                }
                var op = Regex.Match(query.Substring(i), @"^(<=|>=|!=|<>|[=<>(),])");
                if (op.Success) { tokens.Add(op.Value); i += op.Length; continue; }
                var word = Regex.Match(query.Substring(i), @"^[A-Za-z0-9_.:+\-]+");
                if (!word.Success)
                    throw Malformed("unexpected '" + c + "'");
                tokens.Add(word.Value);
                i += word.Length;
            }
            return tokens;
        }

        private static SoapException Malformed(string why) => new SoapException("MALFORMED_QUERY: " + why, SoapException.ClientFaultCode);

        public static List<LocalOrg.Record> Run(string query, out string type, out List<string> fields)
        {
            var t = Tokens(query);
            int p = 0;
            Func<string, bool> isWord = w => p < t.Count && t[p] is string s && string.Equals(s, w, StringComparison.OrdinalIgnoreCase);
            Action<string> expect = w => { if (!isWord(w)) throw Malformed("expecting " + w); p++; };
            expect("select");
            fields = new List<string>();
            do
            {
                if (p < t.Count && t[p] as string == ",") p++;
                // Subqueries and aggregate functions such as COUNT() are rejected with a fault
                // here, though SOQL accepts them.
                if (p >= t.Count || !(t[p] is string f) || f == "(" || isWord("from"))
                    throw Malformed("subqueries and functions are not supported");
                fields.Add(f);
                p++;
                if (isWord("(")) throw Malformed("functions are not supported");
            } while (isWord(","));
            expect("from");
            var table = LocalOrg.Table(p < t.Count ? t[p++] as string : null);
            type = table.Name;
            fields = fields.Select(f => f.StartsWith(table.Name + ".", StringComparison.OrdinalIgnoreCase) && !table.Fields.Any(r => r.referenceTo != null && string.Equals(r.relationshipName, table.Name, StringComparison.OrdinalIgnoreCase)) ? f.Substring(table.Name.Length + 1) : f).ToList();
            var rows = table.Records.AsEnumerable();
            if (isWord("where"))
            {
                p++;
                var condition = Or(t, ref p, table);
                rows = rows.Where(condition).ToList();
            }
            if (isWord("order"))
            {
                p++;
                expect("by");
                IOrderedEnumerable<LocalOrg.Record> ordered = null;
                do
                {
                    if (isWord(",")) p++;
                    string path = (string)t[p++];
                    bool desc = isWord("desc");
                    // NULLS FIRST and NULLS LAST are not read here and end in an unexpected-token
                    // fault, though SOQL accepts them.
                    if (desc || isWord("asc")) p++;
                    Func<LocalOrg.Record, string> key = r => LocalOrg.Resolve(table, r, path);
                    var comparer = Comparer<string>.Create(Compare);
                    ordered = ordered == null ? (desc ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer))
                                              : (desc ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
                } while (isWord(","));
                rows = ordered.ToList();
            }
            int limit = int.MaxValue, offset = 0;
            while (isWord("limit") || isWord("offset"))
            {
                bool isLimit = isWord("limit");
                p++;
                if (p >= t.Count || !int.TryParse(t[p++] as string, out int n))
                    throw Malformed("expecting a number");
                if (isLimit) limit = n; else offset = n;
            }
            if (p < t.Count)
                throw Malformed("unexpected token '" + (t[p] as string ?? ((Literal)t[p]).Text) + "'");
            foreach (var f in fields)
                if (table.Records.Count > 0) LocalOrg.Resolve(table, table.Records[0], f);
                else if (!f.Contains(".") && table.Field(f) == null) throw new SoapException("INVALID_FIELD: No such column '" + f + "' on entity '" + table.Name + "'", SoapException.ClientFaultCode);
            return rows.Skip(offset).Take(limit).ToList();
        }

        private static Func<LocalOrg.Record, bool> Or(List<object> t, ref int p, LocalOrg.SObjectTable table)
        {
            var left = And(t, ref p, table);
            while (p < t.Count && string.Equals(t[p] as string, "or", StringComparison.OrdinalIgnoreCase))
            {
                p++;
                var l = left; var r = And(t, ref p, table);
                left = x => l(x) || r(x);
            }
            return left;
        }

        private static Func<LocalOrg.Record, bool> And(List<object> t, ref int p, LocalOrg.SObjectTable table)
        {
            var left = Not(t, ref p, table);
            while (p < t.Count && string.Equals(t[p] as string, "and", StringComparison.OrdinalIgnoreCase))
            {
                p++;
                var l = left; var r = Not(t, ref p, table);
                left = x => l(x) && r(x);
            }
            return left;
        }

        private static Func<LocalOrg.Record, bool> Not(List<object> t, ref int p, LocalOrg.SObjectTable table)
        {
            if (p < t.Count && string.Equals(t[p] as string, "not", StringComparison.OrdinalIgnoreCase))
            {
                p++;
                var inner = Not(t, ref p, table);
                return x => !inner(x);
            }
            if (p < t.Count && t[p] as string == "(")
            {
                p++;
                var inner = Or(t, ref p, table);
                if (p >= t.Count || t[p++] as string != ")") throw Malformed("expecting )");
                return inner;
            }
            if (p + 2 > t.Count || !(t[p] is string path)) throw Malformed("expecting a field");
            p++;
            string op = ((t[p] as string) ?? "").ToLowerInvariant();
            p++;
            if (op == "not" && string.Equals(t[p] as string, "in", StringComparison.OrdinalIgnoreCase)) { op = "not in"; p++; }
            if (op == "in" || op == "not in")
            {
                if (t[p++] as string != "(") throw Malformed("expecting (");
                var set = new List<string>();
                while (p < t.Count && t[p] as string != ")")
                {
                    if (t[p] as string != ",") set.Add(Value(t[p]));
                    p++;
                }
                p++;
                bool negate = op == "not in";
                return x => set.Any(v => Compare(LocalOrg.Resolve(table, x, path), v) == 0) != negate;
            }
            if (p >= t.Count) throw Malformed("expecting a value");
            string value = Value(t[p++]);
            switch (op)
            {
                case "=": return x => Compare(LocalOrg.Resolve(table, x, path), value) == 0;
                case "!=": case "<>": return x => Compare(LocalOrg.Resolve(table, x, path), value) != 0;
                case "<": return x => Ordered(LocalOrg.Resolve(table, x, path), value, c => c < 0);
                case ">": return x => Ordered(LocalOrg.Resolve(table, x, path), value, c => c > 0);
                case "<=": return x => Ordered(LocalOrg.Resolve(table, x, path), value, c => c <= 0);
                case ">=": return x => Ordered(LocalOrg.Resolve(table, x, path), value, c => c >= 0);
                case "like":
                    var like = new Regex("^" + Regex.Escape(value ?? "").Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    return x => { var v = LocalOrg.Resolve(table, x, path); return v != null && like.IsMatch(v); };
                // INCLUDES and EXCLUDES, which SOQL provides for multi-select picklists, fall to
                // this fault in the stub.
                default: throw Malformed("unknown operator '" + op + "'");
            }
        }

        private static string Value(object token)
        {
            if (token is Literal literal) return literal.Text;
            var word = (string)token;
            // Date literals such as TODAY or LAST_N_DAYS:7 come through as plain words and are
            // compared as text, not as the date ranges SOQL gives them.
            return string.Equals(word, "null", StringComparison.OrdinalIgnoreCase) ? null : word;
        }

        private static bool Ordered(string a, string b, Func<int, bool> test) => a != null && b != null && test(Compare(a, b));

        /// <summary>Numbers and dates compare by value, other text ignoring case; null equals only null.</summary>
        private static int Compare(string a, string b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            // Two strings that both parse as numbers compare as numbers whatever the field type,
            // so '9' sorts before '10' even on a text field, where real SOQL compares text.
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out double x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
                return x.CompareTo(y);
            if (Regex.IsMatch(a, @"^\d{4}-\d\d-\d\d") && DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime d) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime e))
                return d.CompareTo(e);
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
