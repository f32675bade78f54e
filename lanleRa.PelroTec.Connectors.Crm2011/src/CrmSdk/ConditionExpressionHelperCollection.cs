/*
 * Holds the conditions of one filter level in the order they were added. The AddCondition
 * overloads either build a ConditionExpressionHelper from raw parts or store a ready one, and the
 * query builders enumerate the items to produce SDK or FetchXML conditions.
 * ToConditionExpressionArray instead exposes the wrapped SDK objects directly.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using System.Collections;

	using Microsoft.Xrm.Sdk.Query;

    /// <summary>
    /// Represents the class for a new Collection of ConditionExpressionsHelper
    /// </summary>
    public class ConditionExpressionHelperCollection : CollectionBase
	{
        /// <summary>
        /// Gets a new ConditionExpressionHelper at the especified index
        /// </summary>
        /// <param name="index"></param>
        public ConditionExpressionHelper this[int index]
		{
			// The cast assumes every item is a ConditionExpressionHelper, which holds as long as
			// items are added only through the AddCondition methods.
			get { return (ConditionExpressionHelper)List[index]; }
		}

        /// <summary>
        /// Add a new ConditionExepressionHelper instance to the collection with the 
        /// speciefied attribute name and condition operator
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="conditionOperator"></param>
        public void AddCondition(string attributeName, ConditionOperator conditionOperator)
		{
			var conditionExpressionHelper = new ConditionExpressionHelper(attributeName, conditionOperator);
			List.Add(conditionExpressionHelper);
		}

        /// <summary>
        /// Add a new ConditionExepressionHelper instance to the collection with the 
        /// speciefied attribute name and condition operator and value
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="conditionOperator"></param>
        /// <param name="value"></param>
        public void AddCondition(string attributeName, ConditionOperator conditionOperator, object value)
		{
			// The operator and the number of values are not checked against each other; for
			// example, Between with a single value is stored as given.
			var conditionExpressionHelper = new ConditionExpressionHelper(attributeName, conditionOperator, value);
			List.Add(conditionExpressionHelper);
		}

        /// <summary>
        /// Add a new ConditionExepressionHelper instance to the collection with the 
        /// speciefied attribute name, condition operator, and values
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="conditionOperator"></param>
        /// <param name="values"></param>
        public void AddCondition(string attributeName, ConditionOperator conditionOperator, object[] values)
		{
			var conditionExpressionHelper = new ConditionExpressionHelper(attributeName, conditionOperator, values);
			List.Add(conditionExpressionHelper);
		}

        /// <summary>
        /// Add a new ConditionExpressionHelper instance to the collection with the values
        /// of an existing instance
        /// </summary>
        /// <param name="condition"></param>
        public void AddCondition(ConditionExpressionHelper condition)
        {
            // The same instance is stored, not a copy, so later changes to that helper's name or
            // operator show in this collection; adding it twice gives two entries that share one
            // condition.
            List.Add(condition);
        }

        /// <summary>
        /// Convert current collection items to condition expression array
        /// </summary>
        /// <returns>A ConditionExpressionObject array with the current collection items</returns>
        internal ConditionExpression[] ToConditionExpressionArray()
		{
			ConditionExpression[] ary = new ConditionExpression[List.Count];
			for (int i = 0; i < ary.Length; i++)
			{
                // Returns the wrapped SDK objects themselves, so the array and the helpers stay
                // linked: changing a helper's operator after this call also changes the array's
                // element.
                ary[i] = ((ConditionExpressionHelper)List[i])._conditionExpression;
			}

			return ary;
		}
	}
}
