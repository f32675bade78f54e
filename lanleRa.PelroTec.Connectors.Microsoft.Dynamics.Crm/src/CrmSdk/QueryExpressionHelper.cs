/*
 * Written for the build (the part's CRM 4 SDK helper files are missing; Crm holds an older copy of
 * the same helpers under lanleRa.PelroTec.Crm, whose logic this follows): a query on one entity
 * with its columns, criteria and joins, given out as a QueryExpression or as fetch XML.
 * CrmQueryBuilderHelper fills it from the visual query builder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk
{
    public class ColumnSetHelper
    {
        /// <summary>
        /// Holds attribute names in the order they are added, with no check for duplicates or null.
        /// </summary>
        private readonly List<string> _attributes = new List<string>();

        /// <summary>
        /// Returns the live list, so callers can add or remove names directly as well as through
        /// AddColumn.
        /// </summary>
        public List<string> Attributes
        {
            get { return _attributes; }
        }

        public void AddColumn(string attributeName)
        {
            _attributes.Add(attributeName);
        }
    }

    /// <summary>
    /// One node of a criteria tree: its conditions and child filters are combined by
    /// FilterOperator, and child filters can nest to any depth.
    /// </summary>
    public class FilterExpressionHelper
    {
        private readonly List<ConditionExpression> _conditions = new List<ConditionExpression>();
        private readonly List<FilterExpressionHelper> _filters = new List<FilterExpressionHelper>();

        /// <summary>
        /// Defaults to the enum's zero value until set; fetch XML writes this value's name in lower
        /// case as the filter type.
        /// </summary>
        public LogicalOperator FilterOperator { get; set; }

        public List<ConditionExpression> Conditions
        {
            get { return _conditions; }
        }

        public List<FilterExpressionHelper> Filters
        {
            get { return _filters; }
        }

        /// <summary>
        /// Recursive: a filter counts as empty when it has no conditions and every child is empty
        /// too, so a filter with no children and no conditions is empty. For example, an "or"
        /// filter whose only child is an "and" filter with no conditions is still empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return _conditions.Count == 0 && _filters.All(f => f.IsEmpty); }
        }

        /// <summary>
        /// Child filters that are empty by the same recursive test are dropped, so only filters
        /// that hold a condition somewhere beneath them are kept. Conditions are copied into a new
        /// array, so later list changes do not reach the returned expression.
        /// </summary>
        public FilterExpression ToFilterExpression()
        {
            return new FilterExpression
            {
                FilterOperator = FilterOperator,
                Conditions = _conditions.ToArray(),
                Filters = _filters.Where(f => !f.IsEmpty).Select(f => f.ToFilterExpression()).ToArray()
            };
        }
    }

    /// <summary>
    /// One join from a parent entity to a target entity. It carries its own columns, criteria and
    /// nested joins, and both output paths walk it recursively.
    /// </summary>
    public class LinkEntityHelper
    {
        public LinkEntityHelper(string fromEntityName, string fromAttributeName, string toEntityName, string toAttributeName, JoinOperator joinOperator)
        {
            FromEntityName = fromEntityName;
            FromAttributeName = fromAttributeName;
            ToEntityName = toEntityName;
            ToAttributeName = toAttributeName;
            JoinOperator = joinOperator;
            Criteria = new FilterExpressionHelper();
            Columns = new ColumnSetHelper();
            // Nested joins start from this link's target entity, so a link added here joins onward
            // from ToEntityName rather than from the root entity.
            LinkEntities = new LinkEntityHelperCollection(toEntityName);
        }

        public string FromEntityName { get; private set; }
        public string FromAttributeName { get; private set; }
        public string ToEntityName { get; private set; }
        public string ToAttributeName { get; private set; }
        public JoinOperator JoinOperator { get; set; }
        /// <summary>
        /// Left unset unless a caller assigns it. Only the fetch XML path writes it, as the
        /// link-entity alias.
        /// </summary>
        public string Alias { get; set; }
        public ColumnSetHelper Columns { get; private set; }
        public FilterExpressionHelper Criteria { get; set; }
        public LinkEntityHelperCollection LinkEntities { get; private set; }
    }

    public class LinkEntityHelperCollection : List<LinkEntityHelper>
    {
        /// <summary>
        /// Every link created through AddLink takes this entity as its from-entity, so callers pass
        /// only the attribute and target.
        /// </summary>
        public LinkEntityHelperCollection(string fromEntityName)
        {
            FromEntityName = fromEntityName;
        }

        public string FromEntityName { get; private set; }

        /// <summary>
        /// Appends the new link and returns it, so the caller can then fill its columns, criteria
        /// and nested joins.
        /// </summary>
        public LinkEntityHelper AddLink(string fromAttributeName, string toEntityName, string toAttributeName, JoinOperator joinOperator)
        {
            var link = new LinkEntityHelper(FromEntityName, fromAttributeName, toEntityName, toAttributeName, joinOperator);
            Add(link);
            return link;
        }
    }

    public class QueryExpressionHelper
    {
        public QueryExpressionHelper(string entityName)
        {
            EntityName = entityName;
            Columns = new ColumnSetHelper();
            Criteria = new FilterExpressionHelper();
            // The root join collection starts from the query's entity. Changing EntityName later
            // does not change the from-entity of links already created.
            LinkEntities = new LinkEntityHelperCollection(entityName);
        }

        public string EntityName { get; set; }
        public ColumnSetHelper Columns { get; private set; }
        public FilterExpressionHelper Criteria { get; set; }
        public LinkEntityHelperCollection LinkEntities { get; private set; }

        /// <summary>
        /// Built anew on every read from the helper's columns, criteria and joins.
        /// </summary>
        public QueryExpression Query
        {
            get
            {
                // No named columns means every column, through AllColumns. An empty criteria tree
                // becomes null instead of an empty filter.
                return new QueryExpression
                {
                    EntityName = EntityName,
                    ColumnSet = Columns.Attributes.Count > 0 ? (ColumnSetBase)new ColumnSet { Attributes = Columns.Attributes.ToArray() } : new AllColumns(),
                    Criteria = Criteria.IsEmpty ? null : Criteria.ToFilterExpression(),
                    LinkEntities = LinkEntities.Select(BuildLinkEntity).ToArray()
                };
            }
        }

        /// <summary>
        /// The same query as fetch XML: fetch, entity, attributes, filter and link-entity nodes.
        /// </summary>
        public XmlDocument FetchXmlQuery
        {
            get
            {
                // Built as a new document on every read. Inside the entity element, children come
                // in this order: attributes, then the filter, then link-entity elements.
                var fetchXml = new XmlDocument();
                XmlElement fetchNode = fetchXml.CreateElement("fetch");
                fetchNode.SetAttribute("mapping", "logical");
                fetchXml.AppendChild(fetchNode);
                XmlElement entityNode = fetchXml.CreateElement("entity");
                entityNode.SetAttribute("name", EntityName);
                fetchNode.AppendChild(entityNode);
                AppendColumns(Columns, entityNode);
                AppendFilter(Criteria, entityNode);
                foreach (LinkEntityHelper link in LinkEntities)
                {
                    AppendLink(link, entityNode);
                }
                return fetchXml;
            }
        }

        /// <summary>
        /// Recursive mirror of the helper tree. Empty link criteria become null. A link's Columns
        /// and Alias are not carried into the LinkEntity.
        /// </summary>
        private static LinkEntity BuildLinkEntity(LinkEntityHelper link)
        {
            return new LinkEntity
            {
                LinkFromEntityName = link.FromEntityName,
                LinkFromAttributeName = link.FromAttributeName,
                LinkToEntityName = link.ToEntityName,
                LinkToAttributeName = link.ToAttributeName,
                JoinOperator = link.JoinOperator,
                LinkCriteria = link.Criteria.IsEmpty ? null : link.Criteria.ToFilterExpression(),
                LinkEntities = link.LinkEntities.Select(BuildLinkEntity).ToArray()
            };
        }

        /// <summary>
        /// With no named columns, a single all-attributes element takes the place of attribute
        /// elements, matching AllColumns in the QueryExpression path.
        /// </summary>
        private static void AppendColumns(ColumnSetHelper columns, XmlElement parent)
        {
            if (columns.Attributes.Count == 0)
            {
                parent.AppendChild(parent.OwnerDocument.CreateElement("all-attributes"));
                return;
            }
            foreach (string column in columns.Attributes)
            {
                XmlElement attribute = parent.OwnerDocument.CreateElement("attribute");
                attribute.SetAttribute("name", column);
                parent.AppendChild(attribute);
            }
        }

        private static void AppendFilter(FilterExpressionHelper filter, XmlElement parent)
        {
            // The recursive IsEmpty check means empty nested filters write no element, which
            // matches the pruning in ToFilterExpression.
            if (filter.IsEmpty)
            {
                return;
            }
            XmlElement filterNode = parent.OwnerDocument.CreateElement("filter");
            // An enum value such as And or Or turns into "and" or "or".
            filterNode.SetAttribute("type", filter.FilterOperator.ToString().ToLower());
            foreach (ConditionExpression condition in filter.Conditions)
            {
                XmlElement conditionNode = parent.OwnerDocument.CreateElement("condition");
                conditionNode.SetAttribute("attribute", condition.AttributeName);
                conditionNode.SetAttribute("operator", ConditionStringForFetchXml(condition.Operator));
                // Null Values counts as no values, so a condition such as Null writes neither a
                // value attribute nor value elements.
                object[] values = condition.Values ?? new object[0];
                // Exactly one value goes into the value attribute. Zero, two or more values become
                // child value elements. For example, In with three values gives three value
                // elements, and Between with two gives two.
                if (values.Length == 1)
                {
                    conditionNode.SetAttribute("value", values[0].ToString());
                }
                else
                {
                    foreach (object value in values)
                    {
                        XmlElement valueNode = parent.OwnerDocument.CreateElement("value");
                        valueNode.InnerText = value.ToString();
                        conditionNode.AppendChild(valueNode);
                    }
                }
                filterNode.AppendChild(conditionNode);
            }
            // Child filters nest inside this filter element and go through the same empty check.
            foreach (FilterExpressionHelper child in filter.Filters)
            {
                AppendFilter(child, filterNode);
            }
            // The filter element is attached to its parent only after all of its conditions and
            // child filters have been written.
            parent.AppendChild(filterNode);
        }

        private static void AppendLink(LinkEntityHelper link, XmlElement parent)
        {
            XmlElement linkNode = parent.OwnerDocument.CreateElement("link-entity");
            linkNode.SetAttribute("name", link.ToEntityName);
            // Fetch XML reverses the link's fields: "from" names the attribute on the linked
            // entity and "to" names the attribute on the parent. A link from a parent's
            // primarycontactid to contact.contactid therefore writes from="contactid" and
            // to="primarycontactid".
            linkNode.SetAttribute("from", link.ToAttributeName);
            linkNode.SetAttribute("to", link.FromAttributeName);
            linkNode.SetAttribute("alias", link.Alias);
            // LeftOuter maps to "outer" and Natural to "natural". Any other join operator is
            // written as "inner".
            linkNode.SetAttribute("link-type", link.JoinOperator == JoinOperator.LeftOuter ? "outer" : link.JoinOperator == JoinOperator.Natural ? "natural" : "inner");
            AppendColumns(link.Columns, linkNode);
            AppendFilter(link.Criteria, linkNode);
            parent.AppendChild(linkNode);
            // Nested links go inside this link-entity element, after its attributes and filter, so
            // the XML nesting follows the helper tree.
            foreach (LinkEntityHelper child in link.LinkEntities)
            {
                AppendLink(child, linkNode);
            }
        }

        /// <summary>
        /// Maps each listed operator to its fetch XML name. Equal, and any operator without its own
        /// case, falls through to "eq".
        /// </summary>
        private static string ConditionStringForFetchXml(ConditionOperator conditionOperator)
        {
            switch (conditionOperator)
            {
                case ConditionOperator.NotEqual: return "ne";
                case ConditionOperator.GreaterThan: return "gt";
                case ConditionOperator.GreaterEqual: return "ge";
                case ConditionOperator.LessThan: return "lt";
                case ConditionOperator.LessEqual: return "le";
                case ConditionOperator.Like: return "like";
                case ConditionOperator.NotLike: return "not-like";
                case ConditionOperator.In: return "in";
                case ConditionOperator.NotIn: return "not-in";
                case ConditionOperator.Between: return "between";
                case ConditionOperator.NotBetween: return "not-between";
                case ConditionOperator.Null: return "null";
                case ConditionOperator.NotNull: return "not-null";
                default: return "eq";
            }
        }
    }
}
