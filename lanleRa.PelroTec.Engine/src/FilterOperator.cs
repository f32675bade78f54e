/*
 * Supplies the six OData comparison operators, eq, ne, lt, le, gt and ge, with display names and
 * help text for building filter expressions. GetAllOperators returns a new list on each call.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class FilterOperator
    {
        public string DisplayName { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Multi-line help text whose lines are joined with Environment.NewLine.
        /// </summary>
        public string Description { get; set; }

        /// <summary>Gets the entry operators.</summary>
        /// <returns>List of operators</returns>
        public static IList<FilterOperator> GetAllOperators()
        {
            // In each Format call {0} is the newline and {1} onward are the text lines. Equal
            // joins three lines. The others place a newline after both the example line and the
            // explanation, so their descriptions end with a line break.
            IList<FilterOperator> allOperators = new List<FilterOperator>();
            allOperators.Add(new FilterOperator
            {
                DisplayName = "Equal",
                Value = "eq",
                Description = string.Format(
                    "{1}{0}{2}{0}{3}",
                    Environment.NewLine,
                    "String values must be delimited by single quotation marks.",
                    "Numeric values require no delimiters.",
                    "DateTime values must be delimited by single quotation marks and preceded by the word datetime, such as datetime'2010-01-25T02:13:40.1374695Z'.")
            });
            // Value is the bare operator token that sits between a field name and a value, as in
            // Entry_No lt 610.
            allOperators.Add(new FilterOperator { DisplayName = "Not Equal", Value = "ne", Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: filter=VAT_Bus_Posting_Group ne 'EXPORT'", "Query on Customer service. Returns all customers with VAT_Bus_Posting_Group not equal to EXPORT.") });
            allOperators.Add(new FilterOperator { DisplayName = "Less Than", Value = "lt", Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: filter=Entry_No lt 610", "Query on GLEntry service. Returns entry numbers that are less than 610.") });
            allOperators.Add(new FilterOperator { DisplayName = "Less Than Equal To", Value = "le", Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: filter=Entry_No le 610", "Query on GLEntry service. Returns entry numbers up to and including 610.") });
            allOperators.Add(new FilterOperator { DisplayName = "Greater Than", Value = "gt", Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: filter= Entry_No gt 610", "Query on GLEntry service. Returns entry numbers 611 and higher.") });
            allOperators.Add(new FilterOperator { DisplayName = "Greater Than Equal To", Value = "ge", Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: filter=Entry_No ge 610", "Query on GLEntry service. Returns entry numbers 610 and higher.") });
            return allOperators;
        }
    }
}
