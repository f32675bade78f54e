/*
 * Holds the child filters of one filter node in order; when the query is built, each child becomes
 * a nested filter under its parent.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using System.Collections;

    /// <summary>
    /// Represents the class for a new FilterExpressionHelper collection
    /// </summary>
	public class FilterExpressionHelperCollection: CollectionBase
	{
        /// <summary>
        /// Gets a filterexpressionhelper instance at the especified collection index
        /// </summary>
        /// <param name="index"></param>
		public FilterExpressionHelper this[int index]
		{
			get { return (FilterExpressionHelper)List[index]; }
		}

        /// <summary>
        /// Adds a new FilterExpressionHelper instance to the collection
        /// </summary>
        /// <param name="childFilter"></param>
		public void AddFilter(FilterExpressionHelper childFilter)
		{
			// The same instance is stored; adding a filter beneath one of its own descendants
			// makes the builders recurse without end.
			List.Add(childFilter);
		}
	}
}
