/*
 * Stands in for the Kendo UI for ASP.NET MVC server library (Kendo.Mvc.dll), which NuGet does not
 * serve: only the members that the web app calls. DataSourceRequest is bound by
 * [DataSourceRequest] from the grid's posted fields page, pageSize, sort ("Name-asc~Date-desc")
 * and filter ("Name~contains~'ab'~and~(Age~gt~5~or~Age~lt~2)", dates as datetime'2024-01-31T13-05-00').
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Web.Mvc;

namespace Kendo.Mvc
{
    public interface IFilterDescriptor
    {
    }

    /// <summary>
    /// Only ten operators are listed here, while the library's enum also has others, such as
    /// IsNull, IsNotNull, IsEmpty and IsContainedIn. The parser below throws FormatException on any
    /// keyword outside its table.
    /// </summary>
    public enum FilterOperator
    {
        IsLessThan, IsLessThanOrEqualTo, IsEqualTo, IsNotEqualTo, IsGreaterThanOrEqualTo, IsGreaterThan,
        StartsWith, EndsWith, Contains, DoesNotContain
    }

    public enum FilterCompositionLogicalOperator
    {
        And, Or
    }

    public class FilterDescriptor : IFilterDescriptor
    {
        public string Member { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        public object ConvertedValue { get { return Value; } }
    }

    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        public CompositeFilterDescriptor() { FilterDescriptors = new List<IFilterDescriptor>(); }
        public FilterCompositionLogicalOperator LogicalOperator { get; set; }
        public IList<IFilterDescriptor> FilterDescriptors { get; private set; }
    }

    public class SortDescriptor
    {
        public string Member { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    /// <summary>Reads the grid's sort and filter texts into descriptors.</summary>
    public static class DataSourceDescriptorParser
    {
        static readonly Dictionary<string, FilterOperator> Operators = new Dictionary<string, FilterOperator>(StringComparer.OrdinalIgnoreCase)
        {
            { "lt", FilterOperator.IsLessThan }, { "lte", FilterOperator.IsLessThanOrEqualTo },
            { "eq", FilterOperator.IsEqualTo }, { "neq", FilterOperator.IsNotEqualTo },
            { "gte", FilterOperator.IsGreaterThanOrEqualTo }, { "gt", FilterOperator.IsGreaterThan },
            { "startswith", FilterOperator.StartsWith }, { "endswith", FilterOperator.EndsWith },
            { "contains", FilterOperator.Contains }, { "doesnotcontain", FilterOperator.DoesNotContain }
        };

        public static IList<SortDescriptor> ParseSorts(string text)
        {
            var sorts = new List<SortDescriptor>();
            if (string.IsNullOrEmpty(text)) return sorts;
            foreach (string part in text.Split('~'))
            {
                int dash = part.LastIndexOf('-');
                string member = dash < 0 ? part : part.Substring(0, dash);
                bool desc = dash >= 0 && part.Substring(dash + 1).Equals("desc", StringComparison.OrdinalIgnoreCase);
                sorts.Add(new SortDescriptor { Member = member, SortDirection = desc ? ListSortDirection.Descending : ListSortDirection.Ascending });
            }
            return sorts;
        }

        /// <summary>The filter as one descriptor, as the library's binder gives it: a list joined by
        /// "and" or "or" is one composite descriptor.</summary>
        public static IList<IFilterDescriptor> ParseFilters(string text)
        {
            var list = new List<IFilterDescriptor>();
            if (string.IsNullOrEmpty(text)) return list;
            int pos = 0;
            list.Add(ParseExpression(text, ref pos));
            return list;
        }

        static IFilterDescriptor ParseExpression(string text, ref int pos)
        {
            var items = new List<IFilterDescriptor>();
            var logical = FilterCompositionLogicalOperator.And;
            while (pos < text.Length)
            {
                if (text[pos] == '(')
                {
                    pos++;
                    items.Add(ParseExpression(text, ref pos));
                }
                else
                {
                    string member = ReadToken(text, ref pos);
                    string op = ReadToken(text, ref pos);
                    FilterOperator filterOperator;
                    if (!Operators.TryGetValue(op, out filterOperator))
                        throw new FormatException("Unknown filter operator: " + op);
                    items.Add(new FilterDescriptor { Member = member, Operator = filterOperator, Value = ReadValue(text, ref pos) });
                }
                if (pos < text.Length && text[pos] == ')') { pos++; break; }
                if (pos < text.Length && text[pos] == '~') pos++;
                if (pos >= text.Length) break;
                string word = ReadToken(text, ref pos);
                logical = word.Equals("or", StringComparison.OrdinalIgnoreCase) ? FilterCompositionLogicalOperator.Or : FilterCompositionLogicalOperator.And;
            }
            if (items.Count == 1) return items[0];
            var composite = new CompositeFilterDescriptor { LogicalOperator = logical };
            foreach (var item in items) composite.FilterDescriptors.Add(item);
            return composite;
        }

        static string ReadToken(string text, ref int pos)
        {
            int end = text.IndexOf('~', pos);
            if (end < 0) end = text.Length;
            string token = text.Substring(pos, end - pos);
            pos = Math.Min(end + 1, text.Length);
            return token;
        }

        static object ReadValue(string text, ref int pos)
        {
            bool isDate = text.Substring(pos).StartsWith("datetime'", StringComparison.Ordinal);
            if (isDate) pos += "datetime".Length;
            if (pos < text.Length && text[pos] == '\'')
            {
                var value = new System.Text.StringBuilder();
                pos++;
                while (pos < text.Length)
                {
                    if (text[pos] == '\'' && pos + 1 < text.Length && text[pos + 1] == '\'') { value.Append('\''); pos += 2; }
                    else if (text[pos] == '\'') { pos++; break; }
                    else value.Append(text[pos++]);
                }
                DateTime date;
                if (isDate && DateTime.TryParseExact(value.ToString(), "yyyy-MM-dd'T'HH-mm-ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date;
                if (isDate)
                    return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                return value.ToString();
            }
            int end = pos;
            while (end < text.Length && text[end] != '~' && text[end] != ')') end++;
            string raw = text.Substring(pos, end - pos);
            pos = end;
            decimal number;
            if (raw == "true" || raw == "false") return raw == "true";
            if (raw == "null") return null;
            if (decimal.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
            return raw;
        }
    }
}

namespace Kendo.Mvc.UI
{
    /// <summary>
    /// Holds only page, page size, sorts and filters. The library's DataSourceRequest also carries
    /// Groups and Aggregates, which do not exist in this stub.
    /// </summary>
    public class DataSourceRequest
    {
        public DataSourceRequest()
        {
            Page = 1;
            Filters = new List<IFilterDescriptor>();
            Sorts = new List<SortDescriptor>();
        }

        public int Page { get; set; }
        public int PageSize { get; set; }
        public IList<IFilterDescriptor> Filters { get; set; }
        public IList<SortDescriptor> Sorts { get; set; }
    }

    /// <summary>Binds a DataSourceRequest from the grid's fields page, pageSize, sort and filter.</summary>
    public class DataSourceRequestAttribute : CustomModelBinderAttribute
    {
        public override IModelBinder GetBinder() { return new DataSourceRequestModelBinder(); }
    }

    public class DataSourceRequestModelBinder : IModelBinder
    {
        /// <summary>
        /// Reads only the page, pageSize, sort and filter fields. The group and aggregate fields,
        /// which the library's binder also reads, are ignored here.
        /// </summary>
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            var request = new DataSourceRequest();
            int number;
            if (int.TryParse(Read(bindingContext, "page"), out number)) request.Page = number;
            if (int.TryParse(Read(bindingContext, "pageSize"), out number)) request.PageSize = number;
            request.Sorts = DataSourceDescriptorParser.ParseSorts(Read(bindingContext, "sort"));
            request.Filters = DataSourceDescriptorParser.ParseFilters(Read(bindingContext, "filter"));
            return request;
        }

        static string Read(ModelBindingContext context, string key)
        {
            ValueProviderResult value = context.ValueProvider.GetValue(key);
            return value == null ? null : value.AttemptedValue;
        }
    }
}
