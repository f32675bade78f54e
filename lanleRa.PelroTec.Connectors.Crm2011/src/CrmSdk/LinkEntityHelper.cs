/*
 * Describes a join from one entity to a related one: the join attributes and join type, an alias,
 * the columns to return from the related entity, a filter on it, and further joins that start from
 * it. The query builder turns each instance into an SDK LinkEntity or a link-entity element and
 * recurses through LinkEntities. A whole join tree is therefore described by nesting these
 * objects.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using Microsoft.Xrm.Sdk.Query;

    /// <summary>
    /// Represents the class for a new instance of LinkEntity Hepler
    /// </summary>
    public class LinkEntityHelper
    {
        /// <summary>
        /// Instantiates a new LinkEntityHelper object
        /// </summary>
        /// <param name="fromEntityName"></param>
        /// <param name="fromAttributeName"></param>
        /// <param name="toEntityName"></param>
        /// <param name="toAttributeName"></param>
        /// <param name="joinOperator"></param>
        /// <param name="alias"></param>
        public LinkEntityHelper(string fromEntityName, string fromAttributeName, string toEntityName, string toAttributeName, JoinOperator joinOperator, string alias)
        {
            _fromEntityName = fromEntityName;
            _fromAttributeName = fromAttributeName;
            _toEntityName = toEntityName;
            _toAttributeName = toAttributeName;
            _joinOperator = joinOperator;
            _alias = alias;
            _criteria = new FilterExpressionHelper();
            // Child links are rooted at the related entity, so a join added here starts from
            // _toEntityName; for example, the children of an account-to-contact link join from
            // contact.
            _linkEntities = new LinkEntityHelperCollection(_toEntityName);
        }

        private string _fromEntityName;
        private string _fromAttributeName;
        private string _toEntityName;
        private string _toAttributeName;
        /// <summary>
        /// May be left null or empty; when the SDK query is built, SetLinkEntities then derives an
        /// alias for top-level links from the linked entity name.
        /// </summary>
        private string _alias;
        /// <summary>
        /// The shorter AddLink overload in the collection creates links with Inner.
        /// </summary>
        private JoinOperator _joinOperator;
        private FilterExpressionHelper _criteria;
        private LinkEntityHelperCollection _linkEntities;

        /// <summary>
        /// Gets the FromEntityName of the current instance
        /// </summary>
        public string FromEntityName
        {
            get { return _fromEntityName; }
        }

        /// <summary>
        /// Gets or sets the Alias of the current instance
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// Starts empty and not in all-columns mode; callers add the related entity's attribute
        /// names here.
        /// </summary>
        private ColumnSetHelper _columns = new ColumnSetHelper();
        /// <summary>
        /// Gets the Columns object of the current instance
        /// </summary>
        public ColumnSetHelper Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// Gets the FromAttributeName of the current instance
        /// </summary>
        public string FromAttributeName
        {
            get { return _fromAttributeName; }
        }

        /// <summary>
        /// Gets the ToEntityName of the current instance
        /// </summary>
        public string ToEntityName
        {
            get { return _toEntityName; }
        }

        /// <summary>
        /// Gets the ToAttributeName of the current instance
        /// </summary>
        public string ToAttributeName
        {
            get { return _toAttributeName; }
        }

        /// <summary>
        /// Gets the joinOperator of the current instance
        /// </summary>
        public JoinOperator JoinOperator
        {
            get { return _joinOperator; }
        }

        /// <summary>
        /// Gets or sets the criteria of the current instance
        /// </summary>
        public FilterExpressionHelper Criteria
        {
            get { return _criteria; }
            // The builders always read this, so it must not be set to null; an empty filter still
            // produces an empty filter in both the SDK and the FetchXML output.
            set { _criteria = value; }
        }

        /// <summary>
        /// Gets the LinkEntities child of the current instance
        /// </summary>
        public LinkEntityHelperCollection LinkEntities
        {
            get { return _linkEntities; }
        }
    }
}
