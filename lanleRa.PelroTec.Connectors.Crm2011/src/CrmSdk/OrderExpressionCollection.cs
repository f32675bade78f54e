/*
 * Holds a query's sort orders as SDK OrderExpression objects in the order they were added, which
 * is the order in which the sorts apply.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using System.Collections;

	using Microsoft.Xrm.Sdk.Query;

    /// <summary>
    /// Represents the class for a new OrderExpression collection
    /// </summary>
    public class OrderExpressionCollection: CollectionBase
	{
        /// <summary>
        /// Gets a OrderExpressione at the especified collection index
        /// </summary>
        /// <param name="index"></param>
		public OrderExpression this[int index]
		{
			// Returns the stored object itself, so changing its OrderType changes the query's
			// sort.
			get { return (OrderExpression)List[index]; }
		}

        /// <summary>
        /// Adds a new OrderExpression object to the current collection
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="orderType"></param>
        public void Add(string attributeName, OrderType orderType)
		{
			// Adding the same attribute twice keeps both entries; nothing is deduplicated.
			OrderExpression orderExpression = new OrderExpression();
			orderExpression.AttributeName = attributeName;
			orderExpression.OrderType = orderType;
			List.Add(orderExpression);
		}

        /// <summary>
        /// Convert current collection items to ordere expression array
        /// </summary>
        /// <returns>A order expression array of the exisitng items</returns>
		internal OrderExpression[] ToArray()
		{
			OrderExpression[] ary = new OrderExpression[List.Count];
			for (int i = 0; i < ary.Length; i++)
			{
				// The array holds the same OrderExpression instances as the collection, not
				// copies.
				ary[i] = (OrderExpression)List[i];
			}

			return ary;
		}
	}
}
