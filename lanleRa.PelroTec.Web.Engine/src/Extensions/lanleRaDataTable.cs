/*
 * Extends DataTable with a Select that turns a Kendo grid request into a DataView sort and row
 * filter, then takes one page from the filtered and sorted copy. Sort descriptors become a
 * comma-separated list of bracketed column names, each followed by ASC or DESC. Filter descriptors
 * become DataView expressions through GetFilter, with column names and values escaped first. Rows
 * come back as dictionaries that map each column name to its trimmed string value.
 */
namespace lanleRa.PelroTec.Web.Engine.Extensions
{
    using System.Collections.Generic;
    using Kendo.Mvc;
    using Kendo.Mvc.UI;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Text;

    public class lanleRaDataTable : DataTable
    {
        /// <summary>
        /// Selects the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public List<Dictionary<string, object>> Select(DataSourceRequest request)
        {
            var reponseList = new List<Dictionary<string, object>>();

            var filterString = new StringBuilder();
            foreach (var filter in request.Filters)
            {
                if (filter is CompositeFilterDescriptor)
                    filterString.Append(GetCompositeFilter((CompositeFilterDescriptor)filter));
                else
                    filterString.Append(GetFilter((FilterDescriptor)filter));
            }

            var sortString = new StringBuilder();
            foreach (var sort in request.Sorts)
            {
                // The first sort gets an empty separator and later ones a comma: Name ascending
                // then Date descending gives " [Name] ASC, [Date] DESC".
                sortString.AppendFormat("{0} [{1}] {2}", sortString.Length == 0 ? "" : ",", EscapeColumnName(sort.Member), sort.SortDirection == ListSortDirection.Ascending ? "ASC" : "DESC");
            }

            // DefaultView keeps its Sort and RowFilter from one call to the next, and an empty
            // list here leaves the previous setting in place.
            if (sortString.Length > 0)
            {
                this.DefaultView.Sort = sortString.ToString();
            }

            if (filterString.Length > 0)
            {
                this.DefaultView.RowFilter = filterString.ToString();
            }

            // ToTable copies only the rows visible through the view, in sorted order, so the page
            // indexes below count against the filtered result.
            var tbl = this.DefaultView.ToTable();
            // Page is 1-based: page 3 with PageSize 20 gives skip 40, so rows 40 to 59 are read.
            var skip = request.Page * request.PageSize - request.PageSize;

            // The page ends at the last row, so a short last page or one past the data holds
            // only the rows there are.
            for (int i = skip; i < skip + request.PageSize && i < tbl.Rows.Count; i++)
            {
                var column = new Dictionary<string, object>();
                foreach (DataColumn col in tbl.Columns)
                {
                    column.Add(col.ColumnName, tbl.Rows[i][col].ToString().Trim());
                }

                reponseList.Add(column);
            }

            return reponseList;
        }

        private string GetCompositeFilter(CompositeFilterDescriptor filters)
        {
            var filterString = new StringBuilder();
            foreach (var filter in filters.FilterDescriptors)
            {
                // The operator goes between every two filters, and a nested group is bracketed too:
                // "(a OR b OR (c AND d))".
                var item = filter as FilterDescriptor;
                filterString.AppendFormat("{0}{1}", filterString.Length == 0 ? "(" : " " + filters.LogicalOperator.ToString().ToUpper() + " ", item != null ? GetFilter(item) : GetCompositeFilter((CompositeFilterDescriptor)filter));
            }

            return filterString.Append(")").ToString();
        }

        private string GetFilter(FilterDescriptor filter)
        {
            var filterBuilder = new StringBuilder();
            // Wrapping the member in brackets lets names with spaces work, and EscapeColumnName
            // deals with backslashes and ] inside the brackets.
            filterBuilder.AppendFormat("[{0}]", EscapeColumnName(filter.Member));
            var value = EscapeValue(filter.ConvertedValue);
            switch (filter.Operator)
            {
                case FilterOperator.Contains:
                    return filterBuilder.AppendFormat(" LIKE '*{0}*'", value).ToString();
                case FilterOperator.DoesNotContain:
                    return filterBuilder.AppendFormat(" NOT LIKE '*{0}*'", value).ToString();
                case FilterOperator.EndsWith:
                    return filterBuilder.AppendFormat(" LIKE '*{0}'", value).ToString();
                case FilterOperator.IsEqualTo:
                    return filterBuilder.AppendFormat(" = '{0}'", value).ToString();
                case FilterOperator.IsGreaterThan:
                    return filterBuilder.AppendFormat(" > '{0}'", value).ToString();
                case FilterOperator.IsGreaterThanOrEqualTo:
                    return filterBuilder.AppendFormat(" >= '{0}'", value).ToString();
                case FilterOperator.IsLessThan:
                    return filterBuilder.AppendFormat(" < '{0}'", value).ToString();
                case FilterOperator.IsLessThanOrEqualTo:
                    return filterBuilder.AppendFormat(" <= '{0}'", value).ToString();
                case FilterOperator.IsNotEqualTo:
                    return filterBuilder.AppendFormat(" <> '{0}'", value).ToString();
                case FilterOperator.StartsWith:
                    return filterBuilder.AppendFormat(" LIKE '{0}*'", value).ToString();
                // An operator with no case here yields an empty string, which adds nothing to the
                // filter text.
                default:
                    return string.Empty;
            }
        }

        private static string EscapeColumnName(string name)
        {
            // Backslashes are doubled before ] is escaped so the added escape is not doubled
            // again: a]b becomes a\]b. The other order would turn it into a\\]b.
            return (name ?? string.Empty).Replace("\\", "\\\\").Replace("]", "\\]");
        }

        private static string EscapeValue(object value)
        {
            // Doubling single quotes keeps the value inside its quoted literal, so it's becomes
            // it''s; a null value becomes an empty string.
            return (Convert.ToString(value) ?? string.Empty).Replace("'", "''");
        }
    }
}
