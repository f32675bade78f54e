/*
 * Holds the joins that start from one entity and creates them, stamping each one with that entity
 * as the join's source. A QueryExpressionHelper owns one for its main entity, and every
 * LinkEntityHelper owns one for its related entity. That is how nested joins know which entity
 * they begin from.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using System.Collections;

	using Microsoft.Xrm.Sdk.Query;

    /// <summary>
    /// Represents the class for a new LinkEntityCollection instance
    /// </summary>
	public class LinkEntityHelperCollection : CollectionBase
	{
        /// <summary>
        /// Instantiates a new LinkEntityCollection
        /// </summary>
        /// <param name="fromEntityName"></param>
		public LinkEntityHelperCollection(string fromEntityName)
        {
            // Fixed at construction; changing the owner's entity name afterwards does not change
            // the source entity of links added here.
            _fromEntityName = fromEntityName;
        }

        private string _fromEntityName;
        
        /// <summary>
        /// Gets the FromEntityName of the current instance
        /// </summary>
        public string FromEntityName
        {
            get { return _fromEntityName; }
        }

        /// <summary>
        /// Gets in instace of LinkEntityHelper to an specifieid instance index
        /// </summary>
        /// <param name="index"></param>
        public LinkEntityHelper this[int index]
        {
            get { return (LinkEntityHelper)List[index]; }
        }   

        /// <summary>
        /// Adds a new link entity to the collection
        /// </summary>
        /// <param name="fromAttributeName"></param>
        /// <param name="toEntityName"></param>
        /// <param name="toAttributeName"></param>
        /// <param name="alias"></param>
        /// <returns>A linkEntityHelper instance associated to the collection</returns>
		public LinkEntityHelper AddLink(string fromAttributeName, string toEntityName, string toAttributeName, string alias)
		{
			// Defaults to an inner join, so only main records that have a matching related record
			// are returned.
			return AddLink(fromAttributeName, toEntityName, toAttributeName, JoinOperator.Inner, alias);
		}

        /// <summary>
        /// Adds a nwe link entit to the collectin
        /// </summary>
        /// <param name="fromAttributeName"></param>
        /// <param name="toEntityName"></param>
        /// <param name="toAttributeName"></param>
        /// <param name="joinOperator"></param>
        /// <param name="alias"></param>
        /// <returns>A LinkEntityHelper instance associated to teh collection</returns>
		public LinkEntityHelper AddLink(string fromAttributeName, string toEntityName, string toAttributeName, JoinOperator joinOperator, string alias)
		{
			// Duplicates are allowed: two links to the same entity are both kept.
			LinkEntityHelper linkEntity = new LinkEntityHelper(this._fromEntityName, fromAttributeName, toEntityName, toAttributeName, joinOperator, alias);
			List.Add(linkEntity);

			// Returns the new link so callers can go on to add its columns, criteria and child
			// links.
			return linkEntity;
		}
	}
}
