/*
 * Supplies a fixed list of OData string-function filter templates for a filter builder. In each
 * Value, REPLACE_COLUMN, INPUT_VALUE_STR and INPUT_VALUE_INT mark where the column name and a
 * string or integer input belong. Nothing in this class replaces those tokens.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class FilterFunction
    {
        public string DisplayName { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Empty for templates that form a whole boolean call. Templates ending in an eq comparison
        /// carry a note that the operator can be swapped.
        /// </summary>
        public string Description { get; set; }

        /// <summary>Gets the functions.</summary>
        /// <returns>List of functions</returns>
        public static IList<FilterFunction> GetAllFunctions()
        {
            // A fresh list is built on every call, so callers may change it without affecting
            // others. Example: for Length, with column Name and integer 5, the template reads
            // length(Name) eq 5 once its tokens are replaced.
            var allFunctions = new List<FilterFunction>();
            allFunctions.Add(new FilterFunction { DisplayName = "Starts With", Value = "startswith(REPLACE_COLUMN, 'INPUT_VALUE_STR')", Description = string.Empty });
            allFunctions.Add(new FilterFunction { DisplayName = "Ends With", Value = "endswith(REPLACE_COLUMN, 'INPUT_VALUE_STR')", Description = string.Empty });
            allFunctions.Add(new FilterFunction { DisplayName = "Substring", Value = "substring(REPLACE_COLUMN, INPUT_VALUE_INT) eq 'INPUT_VALUE_STR'", Description = "Can be used in conjunction with any operator." });
            allFunctions.Add(new FilterFunction { DisplayName = "Substring Of", Value = "substringof(REPLACE_COLUMN, 'INPUT_VALUE_STR')", Description = string.Empty });
            allFunctions.Add(new FilterFunction { DisplayName = "Length", Value = "length(REPLACE_COLUMN) eq INPUT_VALUE_INT", Description = "Can be used in conjunction with any operator." });
            allFunctions.Add(new FilterFunction { DisplayName = "Indexof", Value = "indexof(REPLACE_COLUMN, 'INPUT_VALUE_STR') eq INPUT_VALUE_INT", Description = "Can be used in conjunction with any operator." });
            allFunctions.Add(new FilterFunction { DisplayName = "To Lower", Value = "tolower(REPLACE_COLUMN) eq 'INPUT_VALUE_STR'", Description = "Can be used in conjunction with any operator." });
            allFunctions.Add(new FilterFunction { DisplayName = "To Upper", Value = "toupper(REPLACE_COLUMN) eq 'INPUT_VALUE_STR'", Description = "Can be used in conjunction with any operator." });
            allFunctions.Add(new FilterFunction { DisplayName = "Trim", Value = "trim(REPLACE_COLUMN) eq 'INPUT_VALUE_STR'", Description = "Can be used in conjunction with any operator." });
            return allFunctions;
        }
    }
}
