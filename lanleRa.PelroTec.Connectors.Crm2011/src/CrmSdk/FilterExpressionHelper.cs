/*
 * Describes one node of a filter tree: a logical operator, the node's own conditions and nested
 * child filters. The query builders walk this tree recursively, so a filter must never contain
 * itself at any depth.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using Microsoft.Xrm.Sdk.Query;

    /// <summary>
    /// Represents the class for anew FilterExpressionHelper instance
    /// </summary>
    public class FilterExpressionHelper
	{
        /// <summary>
        /// Create a new instance of FilterExpressionHelper class
        /// </summary>
        public FilterExpressionHelper()
		{
			// And is the default, so every condition added without changing FilterOperator must
			// hold; set Or to match records where any one holds.
			_filterOperator = LogicalOperator.And;
			_conditions = new ConditionExpressionHelperCollection();
			_filters = new FilterExpressionHelperCollection();
		}

		private LogicalOperator _filterOperator;
		private ConditionExpressionHelperCollection _conditions;
		private FilterExpressionHelperCollection _filters;

        /// <summary>
        /// Gets and sets the logical operator of the current instance
        /// </summary>
        public LogicalOperator FilterOperator
		{
			get { return _filterOperator; }
			set { _filterOperator = value;}
		}

        /// <summary>
        /// Gets the current instance conditions
        /// </summary>
        public ConditionExpressionHelperCollection Conditions
		{
			// Both collections are created once in the constructor and exposed only through
			// getters, so they are never null.
			get { return _conditions; }
		}

        /// <summary>
        /// Gets the current instance childs
        /// </summary>
        public FilterExpressionHelperCollection Filters
		{
			get { return _filters; }
		}
	}
}
