/*
 * Builds a filter tree for QueryExpressionHelper. Each filter holds conditions and child filters
 * joined by one logical operator, and each condition wraps a ConditionExpression that is exported
 * as it is. The file also holds a list of sort orders. Each collection is a typed CollectionBase
 * list that keeps insertion order and is copied into arrays when the query is built.
 */
namespace lanleRa.PelroTec.Crm.CrmSdk
{
    using System.Collections;

    /// <summary>
    /// A filter: its conditions and child filters, joined by the filter operator (And unless set).
    /// </summary>
    public class FilterExpressionHelper
    {
        /// <summary>
        /// A filter created without setting an operator joins its parts with And.
        /// </summary>
        private LogicalOperator _filterOperator = LogicalOperator.And;
        private ConditionExpressionHelperCollection _conditions = new ConditionExpressionHelperCollection();
        private FilterExpressionHelperCollection _filters = new FilterExpressionHelperCollection();

        public LogicalOperator FilterOperator
        {
            get { return _filterOperator; }
            set { _filterOperator = value; }
        }

        public ConditionExpressionHelperCollection Conditions
        {
            get { return _conditions; }
        }

        public FilterExpressionHelperCollection Filters
        {
            get { return _filters; }
        }
    }

    public class FilterExpressionHelperCollection : CollectionBase
    {
        public FilterExpressionHelper this[int index]
        {
            get { return (FilterExpressionHelper)List[index]; }
        }

        public void AddFilter(FilterExpressionHelper childFilter)
        {
            // Child filters nest to any depth. QueryExpressionHelper walks them recursively, in
            // this list's order.
            List.Add(childFilter);
        }
    }

    public class ConditionExpressionHelperCollection : CollectionBase
    {
        public ConditionExpressionHelper this[int index]
        {
            get { return (ConditionExpressionHelper)List[index]; }
        }

        public void AddCondition(string attributeName, ConditionOperator conditionOperator)
        {
            // The overloads differ only in the value they pass to the ConditionExpressionHelper
            // constructor: none, one object or an array.
            List.Add(new ConditionExpressionHelper(attributeName, conditionOperator));
        }

        public void AddCondition(string attributeName, ConditionOperator conditionOperator, object value)
        {
            List.Add(new ConditionExpressionHelper(attributeName, conditionOperator, value));
        }

        public void AddCondition(string attributeName, ConditionOperator conditionOperator, object[] values)
        {
            List.Add(new ConditionExpressionHelper(attributeName, conditionOperator, values));
        }

        public void AddCondition(ConditionExpressionHelper condition)
        {
            List.Add(condition);
        }

        internal ConditionExpression[] ToConditionExpressionArray()
        {
            ConditionExpression[] ary = new ConditionExpression[List.Count];
            for (int i = 0; i < ary.Length; i++)
            {
                // The array holds the wrapped ConditionExpression objects themselves, not copies,
                // so a later change to one of them also shows in the array.
                ary[i] = ((ConditionExpressionHelper)List[i])._conditionExpression;
            }
            return ary;
        }
    }

    /// <summary>
    /// The sort orders keep the order in which they were added. QueryExpressionHelper writes them
    /// in that same order, both as Orders and as order elements.
    /// </summary>
    public class OrderExpressionCollection : CollectionBase
    {
        public OrderExpression this[int index]
        {
            get { return (OrderExpression)List[index]; }
        }

        public void Add(string attributeName, OrderType orderType)
        {
            // Each call builds a new OrderExpression, so adding the same attribute twice gives two
            // entries.
            OrderExpression orderExpression = new OrderExpression();
            orderExpression.AttributeName = attributeName;
            orderExpression.OrderType = orderType;
            List.Add(orderExpression);
        }

        internal OrderExpression[] ToArray()
        {
            OrderExpression[] ary = new OrderExpression[List.Count];
            List.CopyTo(ary, 0);
            return ary;
        }
    }
}
