/*
 * Stands in for the CRM server's query processing: evaluates a QueryExpression (criteria with
 * nested filters, link entities as inner/outer joins with aliased columns, orders, top count and
 * paging) over the in-memory records, and turns FetchXml into a QueryExpression as the
 * FetchXmlToQueryExpression message does (fetch/entity/attribute/all-attributes/order/filter/
 * condition/value/link-entity).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace CrmStub
{
    class QueryEvaluator
    {
        readonly Func<string, IEnumerable<Entity>> table;

        public QueryEvaluator(Func<string, IEnumerable<Entity>> table)
        {
            this.table = table;
        }

        // One result row: the record of each alias ("" for the query's own entity) and the columns returned.
        class Row
        {
            public Dictionary<string, Entity> Sources = new Dictionary<string, Entity>();
            public Entity Result;
        }

        public EntityCollection Evaluate(QueryExpression query)
        {
            IEnumerable<Row> rows = table(query.EntityName).Select(r => new Row
            {
                Sources = { { "", r } },
                Result = OrganizationService.Project(r, query.ColumnSet)
            }).ToList();
            foreach (var link in query.LinkEntities) rows = Join(rows, link, "");
            rows = rows.Where(r => Matches(query.Criteria, r, "")).ToList();
            foreach (var order in query.Orders.Reverse())
            {
                var o = order;
                var sorted = rows.OrderBy(r => Normalize(Get(r, "", o.AttributeName)), Comparer.Instance);
                rows = (o.OrderType == OrderType.Descending ? rows.OrderByDescending(r => Normalize(Get(r, "", o.AttributeName)), Comparer.Instance) : sorted).ToList();
            }
            var list = rows.Select(r => r.Result).ToList();
            if (query.Distinct) list = list.GroupBy(e => string.Join("|", e.Attributes.Select(a => a.Key + "=" + Normalize(a.Value)))).Select(g => g.First()).ToList();
            if (query.TopCount.HasValue) list = list.Take(query.TopCount.Value).ToList();
            var collection = new EntityCollection { EntityName = query.EntityName };
            if (query.PageInfo != null && query.PageInfo.Count > 0)
            {
                int page = Math.Max(query.PageInfo.PageNumber, 1);
                collection.MoreRecords = list.Count > page * query.PageInfo.Count;
                // Unlike the CRM server, whose paging cookie is an XML cookie element, this stub
                // gives only the page number as text.
                collection.PagingCookie = page.ToString(CultureInfo.InvariantCulture);
                list = list.Skip((page - 1) * query.PageInfo.Count).Take(query.PageInfo.Count).ToList();
            }
            collection.Entities.AddRange(list);
            // The count here is the number of rows on this page, while the CRM server gives -1
            // unless the query asks for the total record count and then counts every matching
            // record.
            collection.TotalRecordCount = list.Count;
            return collection;
        }

        IEnumerable<Row> Join(IEnumerable<Row> rows, LinkEntity link, string parentAlias)
        {
            string alias = link.EntityAlias ?? link.LinkToEntityName;
            var result = new List<Row>();
            var candidates = table(link.LinkToEntityName).ToList();
            foreach (var row in rows)
            {
                object key = Normalize(Get(row, parentAlias, link.LinkFromAttributeName));
                var matches = new List<Row>();
                foreach (var candidate in candidates.Where(c => key != null && Equals(Normalize(c.Contains(link.LinkToAttributeName) ? c[link.LinkToAttributeName] : null), key)))
                {
                    var joined = new Row { Sources = new Dictionary<string, Entity>(row.Sources), Result = Copy(row.Result) };
                    joined.Sources[alias] = candidate;
                    if (!Matches(link.LinkCriteria, joined, alias)) continue;
                    foreach (var a in OrganizationService.Project(candidate, link.Columns).Attributes)
                        joined.Result[alias + "." + a.Key] = new AliasedValue(link.LinkToEntityName, a.Key, a.Value);
                    IEnumerable<Row> nested = new[] { joined };
                    foreach (var child in link.LinkEntities) nested = Join(nested, child, alias);
                    matches.AddRange(nested);
                }
                if (matches.Count > 0) result.AddRange(matches);
                else if (link.JoinOperator == JoinOperator.LeftOuter) result.Add(row);
            }
            return result;
        }

        static Entity Copy(Entity e)
        {
            var copy = new Entity(e.LogicalName, e.Id);
            foreach (var a in e.Attributes) copy[a.Key] = a.Value;
            return copy;
        }

        static object Get(Row row, string alias, string attribute)
        {
            Entity source;
            if (!row.Sources.TryGetValue(alias, out source) || !source.Contains(attribute)) return null;
            return source[attribute];
        }

        bool Matches(FilterExpression filter, Row row, string alias)
        {
            if (filter == null) return true;
            var results = filter.Conditions.Select(c => Matches(c, row, c.EntityName ?? alias))
                .Concat(filter.Filters.Select(f => Matches(f, row, alias)));
            return filter.FilterOperator == LogicalOperator.Or ? !results.Any() || results.Any(r => r) : results.All(r => r);
        }

        static bool Matches(ConditionExpression condition, Row row, string alias)
        {
            object value = Normalize(Get(row, alias, condition.AttributeName));
            var values = condition.Values.Cast<object>().SelectMany(v => v is IEnumerable && !(v is string) ? ((IEnumerable)v).Cast<object>() : new[] { v }).Select(v => Convert(Normalize(v), value)).ToList();
            object first = values.FirstOrDefault();
            string text = value == null ? null : System.Convert.ToString(value, CultureInfo.InvariantCulture);
            string pattern = first == null ? null : System.Convert.ToString(first, CultureInfo.InvariantCulture);
            switch (condition.Operator)
            {
                case ConditionOperator.Null: return value == null;
                case ConditionOperator.NotNull: return value != null;
                case ConditionOperator.Equal: return value != null && Comparer.Instance.Compare(value, first) == 0;
                case ConditionOperator.NotEqual: return value != null && Comparer.Instance.Compare(value, first) != 0;
                case ConditionOperator.In: return value != null && values.Any(v => Comparer.Instance.Compare(value, v) == 0);
                case ConditionOperator.NotIn: return value != null && values.All(v => Comparer.Instance.Compare(value, v) != 0);
                case ConditionOperator.GreaterThan: return value != null && Comparer.Instance.Compare(value, first) > 0;
                case ConditionOperator.GreaterEqual: return value != null && Comparer.Instance.Compare(value, first) >= 0;
                case ConditionOperator.LessThan: return value != null && Comparer.Instance.Compare(value, first) < 0;
                case ConditionOperator.LessEqual: return value != null && Comparer.Instance.Compare(value, first) <= 0;
                case ConditionOperator.Like: return text != null && Like(text, pattern);
                case ConditionOperator.NotLike: return text != null && !Like(text, pattern);
                case ConditionOperator.BeginsWith: return text != null && text.StartsWith(pattern, StringComparison.OrdinalIgnoreCase);
                case ConditionOperator.EndsWith: return text != null && text.EndsWith(pattern, StringComparison.OrdinalIgnoreCase);
                // Operators not listed above, such as Between, On or Today, throw here, while the
                // CRM server evaluates them.
                default: throw OrganizationService.Fault("The condition operator {0} is not handled by this organization.", condition.Operator);
            }
        }

        static bool Like(string text, string pattern)
        {
            // Only % and _ act as wildcards here, because Regex.Escape makes square brackets match
            // themselves, while the SQL LIKE behind the CRM server reads [ ] as a character set.
            string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(text, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }

        /// <summary>Unwraps SDK value types to the plain value that queries compare.</summary>
        internal static object Normalize(object value)
        {
            if (value is AliasedValue) return Normalize(((AliasedValue)value).Value);
            if (value is EntityReference) return ((EntityReference)value).Id;
            if (value is OptionSetValue) return ((OptionSetValue)value).Value;
            if (value is Money) return ((Money)value).Value;
            if (value is BooleanManagedProperty) return ((BooleanManagedProperty)value).Value;
            return value;
        }

        // A condition value given as text (as FetchXml gives every value) takes the type of the attribute.
        static object Convert(object value, object like)
        {
            var text = value as string;
            if (text == null || like == null || like is string) return value;
            if (like is Guid) { Guid g; return Guid.TryParse(text, out g) ? (object)g : value; }
            if (like is bool) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (like is DateTime) { DateTime d; return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out d) ? (object)d : value; }
            try { return System.Convert.ChangeType(text, like.GetType(), CultureInfo.InvariantCulture); }
            catch (FormatException) { return value; }
        }

        class Comparer : IComparer<object>, IComparer
        {
            public static readonly Comparer Instance = new Comparer();

            public int Compare(object x, object y)
            {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                if (x is string || y is string) return string.Compare(System.Convert.ToString(x, CultureInfo.InvariantCulture), System.Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                if (IsNumber(x) && IsNumber(y)) return System.Convert.ToDecimal(x).CompareTo(System.Convert.ToDecimal(y));
                if (x.GetType() == y.GetType() && x is IComparable) return ((IComparable)x).CompareTo(y);
                return string.Compare(x.ToString(), y.ToString(), StringComparison.OrdinalIgnoreCase);
            }

            static bool IsNumber(object o)
            {
                return o is int || o is long || o is decimal || o is double || o is float || o is short;
            }
        }
    }

    public static class FetchXml
    {
        /// <summary>
        /// Only these operator names are read, and any other makes this stub throw, while the CRM
        /// server also accepts many more, such as between, on or today.
        /// </summary>
        static readonly Dictionary<string, ConditionOperator> operators = new Dictionary<string, ConditionOperator>
        {
            { "eq", ConditionOperator.Equal }, { "ne", ConditionOperator.NotEqual }, { "neq", ConditionOperator.NotEqual },
            { "null", ConditionOperator.Null }, { "not-null", ConditionOperator.NotNull },
            { "in", ConditionOperator.In }, { "not-in", ConditionOperator.NotIn },
            { "gt", ConditionOperator.GreaterThan }, { "ge", ConditionOperator.GreaterEqual },
            { "lt", ConditionOperator.LessThan }, { "le", ConditionOperator.LessEqual },
            { "like", ConditionOperator.Like }, { "not-like", ConditionOperator.NotLike },
            { "begins-with", ConditionOperator.BeginsWith }, { "ends-with", ConditionOperator.EndsWith },
        };

        public static QueryExpression ToQueryExpression(string fetchXml)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(fetchXml);
            XmlElement fetch = doc.DocumentElement;
            XmlElement entity = fetch == null || fetch.Name != "fetch" ? null : fetch["entity"];
            if (entity == null) throw OrganizationService.Fault("Invalid FetchXml: a fetch element holding an entity element is expected.");
            var query = new QueryExpression(entity.GetAttribute("name")) { ColumnSet = new ColumnSet(), Distinct = fetch.GetAttribute("distinct") == "true" };
            if (fetch.HasAttribute("top")) query.TopCount = int.Parse(fetch.GetAttribute("top"), CultureInfo.InvariantCulture);
            if (fetch.HasAttribute("count"))
                query.PageInfo = new PagingInfo { Count = int.Parse(fetch.GetAttribute("count"), CultureInfo.InvariantCulture), PageNumber = fetch.HasAttribute("page") ? int.Parse(fetch.GetAttribute("page"), CultureInfo.InvariantCulture) : 1 };
            foreach (XmlElement child in entity.ChildNodes.OfType<XmlElement>())
            {
                // Elements other than these are skipped without error, while the CRM server checks
                // FetchXml against its schema and rejects elements it does not know.
                switch (child.Name)
                {
                    case "attribute": query.ColumnSet.AddColumn(child.GetAttribute("name")); break;
                    case "all-attributes": query.ColumnSet.AllColumns = true; break;
                    case "order": query.Orders.Add(new OrderExpression(child.GetAttribute("attribute"), child.GetAttribute("descending") == "true" ? OrderType.Descending : OrderType.Ascending)); break;
                    case "filter": query.Criteria.Filters.Add(Filter(child)); break;
                    case "link-entity": query.LinkEntities.Add(Link(query.EntityName, child)); break;
                }
            }
            return query;
        }

        static LinkEntity Link(string parent, XmlElement element)
        {
            var link = new LinkEntity(parent, element.GetAttribute("name"), element.GetAttribute("to"), element.GetAttribute("from"),
                element.GetAttribute("link-type") == "outer" ? JoinOperator.LeftOuter : JoinOperator.Inner) { Columns = new ColumnSet() };
            if (element.HasAttribute("alias")) link.EntityAlias = element.GetAttribute("alias");
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                switch (child.Name)
                {
                    case "attribute": link.Columns.AddColumn(child.GetAttribute("name")); break;
                    case "all-attributes": link.Columns.AllColumns = true; break;
                    case "filter": link.LinkCriteria.Filters.Add(Filter(child)); break;
                    case "link-entity": link.LinkEntities.Add(Link(link.LinkToEntityName, child)); break;
                }
            }
            return link;
        }

        static FilterExpression Filter(XmlElement element)
        {
            var filter = new FilterExpression(element.GetAttribute("type") == "or" ? LogicalOperator.Or : LogicalOperator.And);
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "filter") filter.Filters.Add(Filter(child));
                if (child.Name != "condition") continue;
                ConditionOperator op;
                if (!operators.TryGetValue(child.GetAttribute("operator"), out op))
                    throw OrganizationService.Fault("The condition operator {0} is not handled by this organization.", child.GetAttribute("operator"));
                var values = child.HasAttribute("value") ? new object[] { child.GetAttribute("value") }
                    : child.ChildNodes.OfType<XmlElement>().Where(v => v.Name == "value").Select(v => (object)v.InnerText).ToArray();
                var condition = new ConditionExpression(child.GetAttribute("attribute"), op, values);
                if (child.HasAttribute("entityname")) condition.EntityName = child.GetAttribute("entityname");
                filter.Conditions.Add(condition);
            }
            return filter;
        }
    }
}
