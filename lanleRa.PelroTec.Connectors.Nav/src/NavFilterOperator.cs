/*
 * Supplies the fixed set of filter operators a user can pick for a service query, each with a
 * label, the token written into the filter and a help text. GetAllOperators builds a new list on
 * every call, so a caller can change its copy without affecting other callers.
 */
using System;
using System.Collections.Generic;


namespace lanleRa.PelroTec.Connectors.Nav
{
    public class NavFilterOperator
    {

        public string DisplayName { get; set; }

        /// <summary>
        /// Token placed in the query. eq, ne and lt are OData comparison operators, while
        /// ServiceKey marks a lookup by key values instead of a comparison.
        /// </summary>
        public string Value { get; set; }

        public string Description { get; set; }

        public static IList<NavFilterOperator> GetAllOperators()
        {

            IList<NavFilterOperator> operators = new List<NavFilterOperator>();

            // In each help text, placeholder 0 is Environment.NewLine and the others are lines of
            // text. So {1}{0}{2}{0} gives two lines, each ending in a line break, while Equal
            // joins three lines and ends without one.
            operators.Add(new NavFilterOperator()
            {
                DisplayName = "Key",
                Value = "ServiceKey",
                Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: (Document_Type='Order',No='101005')", "This will retrieve a single sales order where the order number is 101005"),
            });

            operators.Add(new NavFilterOperator()
            {
                DisplayName = "Equal",
                Value = "eq",
                Description = string.Format("{1}{0}{2}{0}{3}", Environment.NewLine, "String values must be delimited by single quotation marks."
                , "Numeric values require no delimiters.", "DateTime values must be delimited by single quotation marks and preceded by the word datetime, such as datetime'2010-01-25T02:13:40.1374695Z'."),
            });

            operators.Add(new NavFilterOperator()
            {
                DisplayName = "Not Equal",
                Value = "ne",
                Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: filter=VAT_Bus_Posting_Group ne 'EXPORT'", "Query on Customer service. Returns all customers with VAT_Bus_Posting_Group not equal to EXPORT."),
            });

            operators.Add(new NavFilterOperator()
            {
                DisplayName = "Less Than",
                Value = "lt",
                Description = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Example: filter=Entry_No lt 610", "Query on GLEntry service. Returns entry numbers that are less than 610."),
            });

            return operators;

        }

    }
}
