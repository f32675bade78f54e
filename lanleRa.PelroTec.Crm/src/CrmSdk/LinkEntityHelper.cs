/*
 * Describes a join tree for QueryExpressionHelper. Each link names its parent entity and
 * attribute, the related entity and attribute, the join type and alias, and has its own columns,
 * filter and child links. The collection stamps its own entity name as the from side of every link
 * it creates, so links added under a link start from that link's related entity.
 */
namespace lanleRa.PelroTec.Crm.CrmSdk
{
    using System.Collections;

    /// <summary>
    /// A join from one entity to a related one, with the columns and filter on the related entity
    /// and further joins starting from it.
    /// </summary>
    public class LinkEntityHelper
    {
        public LinkEntityHelper(string fromEntityName, string fromAttributeName, string toEntityName, string toAttributeName, JoinOperator joinOperator, string alias)
        {
            FromEntityName = fromEntityName;
            FromAttributeName = fromAttributeName;
            ToEntityName = toEntityName;
            ToAttributeName = toAttributeName;
            JoinOperator = joinOperator;
            Alias = alias;
            // Criteria and Columns start non-empty because QueryExpressionHelper builds a filter
            // for every link and reads Criteria without a null check. Replacing Criteria with null
            // therefore breaks that step.
            Criteria = new FilterExpressionHelper();
            Columns = new ColumnSetHelper();
            // Child links are given the related entity's name, so their from side is this link's
            // to entity.
            LinkEntities = new LinkEntityHelperCollection(toEntityName);
        }

        public string FromEntityName { get; private set; }
        public string FromAttributeName { get; private set; }
        public string ToEntityName { get; private set; }
        public string ToAttributeName { get; private set; }
        public JoinOperator JoinOperator { get; set; }
        public string Alias { get; set; }
        public ColumnSetHelper Columns { get; private set; }
        public FilterExpressionHelper Criteria { get; set; }
        public LinkEntityHelperCollection LinkEntities { get; private set; }
    }

    public class LinkEntityHelperCollection : CollectionBase
    {
        private string _fromEntityName;

        public LinkEntityHelperCollection(string fromEntityName)
        {
            _fromEntityName = fromEntityName;
        }

        public string FromEntityName
        {
            get { return _fromEntityName; }
        }

        public LinkEntityHelper this[int index]
        {
            get { return (LinkEntityHelper)List[index]; }
        }

        public LinkEntityHelper AddLink(string fromAttributeName, string toEntityName, string toAttributeName, string alias)
        {
            // Without an explicit operator the join is Inner.
            return AddLink(fromAttributeName, toEntityName, toAttributeName, JoinOperator.Inner, alias);
        }

        public LinkEntityHelper AddLink(string fromAttributeName, string toEntityName, string toAttributeName, JoinOperator joinOperator, string alias)
        {
            // The new link takes the collection's entity as its from entity, and it is returned so
            // the caller can add its columns, criteria and nested links.
            LinkEntityHelper link = new LinkEntityHelper(_fromEntityName, fromAttributeName, toEntityName, toAttributeName, joinOperator, alias);
            List.Add(link);
            return link;
        }
    }
}
