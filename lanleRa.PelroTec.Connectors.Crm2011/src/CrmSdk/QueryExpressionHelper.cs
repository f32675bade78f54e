/*
 * Collects a record query through helper objects (columns, a filter tree, sort orders and a join
 * tree) and renders it in two ways. Reading Query copies the helpers' state into one SDK
 * QueryExpression, which this object keeps and returns. Reading FetchXmlQuery builds a fresh
 * FetchXML document from the same helpers. BuildFilter and BuildLinkEntity walk the trees
 * recursively for the SDK object, and BuildFilterXml and BuildLinkEntityXml do the same for the
 * XML, writing through the shared _fetchXml field. Callers change the helpers first and then read
 * Query or FetchXmlQuery; later changes show only on the next read.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Xml.Serialization;
    using System.Xml;

    using Microsoft.Xrm.Sdk.Query;

    /// <summary>
    /// Represents the class for a new instance to a Query Expression Helper
    /// </summary>
    public class QueryExpressionHelper
    {
        /// <summary>
        /// Instantiate a new QueryExpressionHelper
        /// </summary>
        public QueryExpressionHelper()
            : this(null)
        {
        }

        /// <summary>
        /// Instantiate a new QueryExpressionHelper that contains an espfeicied EntityName
        /// </summary>
        /// <param name="entityName"></param>
        public QueryExpressionHelper(string entityName)
        {
            // This constructor creates the query and every helper that the other members read; the
            // parameterless one calls it with no entity name.
            _query = new QueryExpression();
            _query.EntityName = entityName;
            _columns = new ColumnSetHelper();
            _criteria = new FilterExpressionHelper();
            _orders = new OrderExpressionCollection();
            // The root join collection captures the entity name now, so links added to it start
            // from this entity.
            _linkEntities = new LinkEntityHelperCollection(_query.EntityName);
        }

        private LinkEntityHelperCollection _linkEntities;
        private FilterExpressionHelper _criteria;
        private OrderExpressionCollection _orders;
        private ColumnSetHelper _columns;
        /// <summary>
        /// Holds the entity name, Distinct and paging directly, and receives columns, orders,
        /// criteria and links each time Query is read.
        /// </summary>
        private QueryExpression _query;
        /// <summary>
        /// Replaced on every FetchXmlQuery read; the private XML builders create their nodes with
        /// it, so they only work during that read.
        /// </summary>
        private XmlDocument _fetchXml;

        /// <summary>
        /// Gets or sets the EtityName of the current instance
        /// </summary>
        public string EntityName
        {
            // Setting this changes only the query; the root LinkEntities collection keeps the
            // entity name it was given at construction.
            get { return _query.EntityName; }
            set { _query.EntityName = value; }
        }

        /// <summary>
        /// Gets an existing or new instance of a PageinfoObject
        /// </summary>
        public PagingInfo PageInfo
        {
            get
            {
                // Created on first read so callers can set the page number and count without
                // building a PagingInfo themselves; assigning null clears it, and the next read
                // makes a new one.
                if (_query.PageInfo == null)
                {
                    _query.PageInfo = new PagingInfo();
                }

                return _query.PageInfo;
            }
            set
            {
                _query.PageInfo = value;
            }
        }

        /// <summary>
        /// Gets the current instance LinkedEntities
        /// </summary>
        public LinkEntityHelperCollection LinkEntities
        {
            get { return _linkEntities; }
        }

        /// <summary>
        /// Gets or sets the criteria of the current instance
        /// </summary>
        public FilterExpressionHelper Criteria
        {
            get { return _criteria; }
            set { _criteria = value; }
        }

        /// <summary>
        /// Gets the collection of sort orders
        /// </summary>
        public OrderExpressionCollection Orders
        {
            get { return _orders; }
        }

        /// <summary>
        /// Gets the current instance columns
        /// </summary>
        public ColumnSetHelper Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// Gets or sets if the query returns distinct values
        /// </summary>
        public bool Distinct
        {
            // Stored on the query directly, so it takes effect without the Query getter rebuilding
            // anything.
            get { return _query.Distinct; }
            set { _query.Distinct = value; }
        }

        /// <summary>
        /// Gets the querystring for the current instance of querydefinition
        /// </summary>
        public QueryExpression Query
        {
            get
            {
                // The same _query is updated and returned on every read, so two reads give the
                // same object. Orders and filter are cleared when empty; columns and links are
                // written only when non-empty, so emptying those after an earlier read leaves the
                // earlier value in place.
                SetColumns();
                SetOrders();
                SetFilter();
                SetLinkEntities();

                return _query;
            }
        }

        public XmlDocument FetchXmlQuery
        {
            get
            {
                // A new document is made on each read, so documents returned earlier are not
                // changed by later reads.
                _fetchXml = new XmlDocument();
                XmlNode fetchNode = _fetchXml.CreateNode(XmlNodeType.Element, "fetch", null);
                XmlAttribute mappingAttrib = _fetchXml.CreateAttribute("mapping");
                mappingAttrib.InnerText = "logical";
                fetchNode.Attributes.Append(mappingAttrib);
                if (_query.Distinct)
                {
                    XmlAttribute distinctAttrib = _fetchXml.CreateAttribute("distinct");
                    distinctAttrib.InnerText = "true";
                    fetchNode.Attributes.Append(distinctAttrib);
                }
                if (_query.PageInfo != null && _query.PageInfo.Count > 0)
                {
                    XmlAttribute countAttrib = _fetchXml.CreateAttribute("count");
                    countAttrib.InnerText = _query.PageInfo.Count.ToString(CultureInfo.InvariantCulture);
                    fetchNode.Attributes.Append(countAttrib);
                    if (_query.PageInfo.PageNumber > 0)
                    {
                        XmlAttribute pageAttrib = _fetchXml.CreateAttribute("page");
                        pageAttrib.InnerText = _query.PageInfo.PageNumber.ToString(CultureInfo.InvariantCulture);
                        fetchNode.Attributes.Append(pageAttrib);
                    }
                }
                _fetchXml.AppendChild(fetchNode);

                XmlNode entityNode = _fetchXml.CreateNode(XmlNodeType.Element, "entity", null);
                XmlAttribute nameAttrib = _fetchXml.CreateAttribute("name");
                nameAttrib.InnerText = _query.EntityName;
                entityNode.Attributes.Append(nameAttrib);
                fetchNode.AppendChild(entityNode);
                // Children are written in order: attributes, then orders, then the filter, then
                // link-entity elements. For example, entity account with column name and an And condition
                // statecode Equal 0 gives a fetch element with mapping logical. It holds an entity
                // element named account, containing an attribute element named name and then a
                // filter element of type and. That filter holds one condition with attribute
                // statecode, operator eq and value 0.
                SetColumnsXml(_columns, entityNode);
                SetOrdersXml(entityNode);

                SetFilterXml(entityNode);
                SetLinkEntitiesXml(entityNode);

                return _fetchXml;
            }
        }

        #region private methods

        private void SetColumns()
        {
            // All-columns mode wins over any listed names; when neither applies, ColumnSet is left
            // as it was.
            if (_columns != null && _columns.AllColumns)
            {
                _query.ColumnSet = new ColumnSet(true);
                return;
            }
            if (_columns != null && _columns.Attributes.Count > 0)
            {
                ColumnSet columnSet = new ColumnSet();

                foreach (string column in _columns.ToStringArray())
                {
                    // Square brackets are removed, so "[name]" becomes "name"; the helper's stored
                    // names keep them.
                    columnSet.AddColumn(column.Replace("[", "").Replace("]", ""));
                }

                _query.ColumnSet = columnSet;
            }
        }

        private void SetColumnsXml(ColumnSetHelper columns, XmlNode entityNode)
        {
            if (columns != null && columns.AllColumns)
            {
                // An all-attributes element takes the place of attribute elements, so none are
                // written in this mode.
                XmlNode attrNode = _fetchXml.CreateNode(XmlNodeType.Element, "all-attributes", null);
                entityNode.AppendChild(attrNode);
                return;
            }
            if (columns != null && columns.Attributes.Count > 0)
            {
                // Names are written as stored, in insertion order.
                foreach (string attribute in columns.Attributes)
                {
                    XmlNode attrNode = _fetchXml.CreateNode(XmlNodeType.Element, "attribute", null);
                    XmlAttribute nameAttrib = _fetchXml.CreateAttribute("name");
                    nameAttrib.InnerText = attribute;
                    attrNode.Attributes.Append(nameAttrib);
                    entityNode.AppendChild(attrNode);
                }
            }
        }

        private void SetOrders()
        {
            // Cleared first so that repeated reads of Query neither add the same orders twice nor
            // keep orders removed since; the OrderExpression instances are shared with the helper
            // collection.
            _query.Orders.Clear();
            if (_orders != null && _orders.Count > 0)
            {
                foreach (OrderExpression orderExpression in _orders)
                {
                    _query.Orders.Add(orderExpression);
                }
            }
        }

        private void SetOrdersXml(XmlNode entityNode)
        {
            if (_orders != null && _orders.Count > 0)
            {
                foreach (OrderExpression orderExpression in _orders)
                {
                    XmlNode orderNode = _fetchXml.CreateNode(XmlNodeType.Element, "order", null);
                    XmlAttribute attributeAttrib = _fetchXml.CreateAttribute("attribute");
                    attributeAttrib.InnerText = orderExpression.AttributeName;
                    orderNode.Attributes.Append(attributeAttrib);
                    XmlAttribute descendingAttrib = _fetchXml.CreateAttribute("descending");
                    descendingAttrib.InnerText = orderExpression.OrderType == OrderType.Descending ? "true" : "false";
                    orderNode.Attributes.Append(descendingAttrib);
                    entityNode.AppendChild(orderNode);
                }
            }
        }

        private void SetFilter()
        {
            // An empty or null root filter leaves Criteria as a new empty filter, so no earlier
            // filter stays on the query.
            _query.Criteria = new FilterExpression();
            if (_criteria != null)
            {
                if (_criteria.Conditions.Count > 0 || _criteria.Filters.Count > 0)
                {
                    _query.Criteria = BuildFilter(_criteria);
                }
            }
        }

        private void SetFilterXml(XmlNode entityNode)
        {
            if (_criteria != null)
            {
                // With no conditions and no child filters, no filter element is written for the
                // main entity.
                if (_criteria.Conditions.Count > 0 || _criteria.Filters.Count > 0)
                {
                    BuildFilterXml(_criteria, entityNode);
                }
            }
        }

        private void BuildFilterXml(FilterExpressionHelper helperFilter, XmlNode entityNode)
        {
            FilterExpression filterExpression = new FilterExpression();
            filterExpression.FilterOperator = helperFilter.FilterOperator;
            filterExpression.Conditions.Clear();

            foreach (ConditionExpressionHelper helperCondition in helperFilter.Conditions)
            {
                filterExpression.Conditions.Add(new ConditionExpression(helperCondition.AttributeName, helperCondition.ConditionOperator, helperCondition.Values));
            }

            XmlNode filterNode = _fetchXml.CreateNode(XmlNodeType.Element, "filter", null);
            XmlAttribute filterAttrib = _fetchXml.CreateAttribute("type");
            // The LogicalOperator name is lowered: And gives "and" and Or gives "or".
            filterAttrib.InnerText = helperFilter.FilterOperator.ToString().ToLower();
            filterNode.Attributes.Append(filterAttrib);
            entityNode.AppendChild(filterNode);

            // conditions
            foreach (ConditionExpressionHelper helperCondition in helperFilter.Conditions)
            {
                XmlNode conditionNode = _fetchXml.CreateNode(XmlNodeType.Element, "condition", null);
                XmlAttribute nameAttrib = _fetchXml.CreateAttribute("attribute");
                nameAttrib.InnerText = helperCondition.AttributeName;
                conditionNode.Attributes.Append(nameAttrib);
                XmlAttribute operatorAttrib = _fetchXml.CreateAttribute("operator");
                // Operators with no entry in ConditionStringForFetchXml are written as "eq".
                operatorAttrib.InnerText = ConditionStringForFetchXml(helperCondition.ConditionOperator);
                conditionNode.Attributes.Append(operatorAttrib);

                // values
                if (helperCondition.Values != null && helperCondition.Values.Length == 1)
                {
                    // A single value goes into a value attribute, for example value 0. With no
                    // values, as for Null, neither the attribute nor any child elements are
                    // written.
                    XmlAttribute valueAttrib = _fetchXml.CreateAttribute("value");
                    valueAttrib.InnerText = FormatFetchValue(helperCondition.Values[0]);
                    conditionNode.Attributes.Append(valueAttrib);
                }
                else if(helperCondition.Values != null && helperCondition.Values.Length > 1)
                {
                    // Two or more values become child value elements; for example, In with 1 and 2
                    // gives one value element holding 1 and another holding 2. Each value is
                    // written in the invariant culture, so a null value throws here.
                    foreach (object value in helperCondition.Values)
                    {
                        XmlNode valueNode = _fetchXml.CreateNode(XmlNodeType.Element, "value", null);
                        valueNode.InnerText = FormatFetchValue(value);
                        conditionNode.AppendChild(valueNode);
                    }
                }
                filterNode.AppendChild(conditionNode);
            }

            // add sub filters
            if (helperFilter.Filters != null && helperFilter.Filters.Count > 0)
            {
                FilterExpression[] subfilters = new FilterExpression[helperFilter.Filters.Count];
                for (int i = 0; i < subfilters.Length; i++)
                {
                    // Child filters nest inside this filter element, so the XML tree mirrors the
                    // helper tree.
                    BuildFilterXml(helperFilter.Filters[i], filterNode);
                }
            }
        }

        /// <summary>
        /// Formats a condition value for fetch XML in the invariant culture, dates in sortable form.
        /// </summary>
        private static string FormatFetchValue(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            }
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        /// <summary>
        /// Maps SDK operators to FetchXML operator names; for example, GreaterEqual gives "ge" and
        /// Last7Days gives "last-seven-days".
        /// </summary>
        public string ConditionStringForFetchXml(ConditionOperator queryExpressionOperator)
        {
            switch (queryExpressionOperator)
            {
                case ConditionOperator.Between:
                    return "between";
                case ConditionOperator.Equal:
                    return "eq";
                case ConditionOperator.EqualBusinessId:
                    return "eq-businessid";
                case ConditionOperator.EqualUserId:
                    return "eq-userid";
                case ConditionOperator.EqualUserLanguage:
                    return "eq-userlanguage";
                case ConditionOperator.GreaterEqual:
                    return "ge";
                case ConditionOperator.GreaterThan:
                    return "gt";
                case ConditionOperator.In:
                    return "in";
                case ConditionOperator.Last7Days:
                    return "last-seven-days";
                case ConditionOperator.LastMonth:
                    return "last-month";
                case ConditionOperator.LastWeek:
                    return "last-week";
                case ConditionOperator.LastXDays:
                    return "last-x-days";
                case ConditionOperator.LastXHours:
                    return "last-x-hours";
                case ConditionOperator.LastXMonths:
                    return "last-x-months";
                case ConditionOperator.LastXWeeks:
                    return "last-x-weeks";
                case ConditionOperator.LastXYears:
                    return "last-x-years";
                case ConditionOperator.LastYear:
                    return "last-year";
                case ConditionOperator.LessEqual:
                    return "le";
                case ConditionOperator.LessThan:
                    return "lt";
                case ConditionOperator.Like:
                    return "like";
                case ConditionOperator.Next7Days:
                    return "next-seven-days";
                case ConditionOperator.NextMonth:
                    return "next-month";
                case ConditionOperator.NextWeek:
                    return "next-week";
                case ConditionOperator.NextXDays:
                    return "next-x-days";
                case ConditionOperator.NextXHours:
                    return "next-x-hours";
                case ConditionOperator.NextXMonths:
                    return "next-x-months";
                case ConditionOperator.NextXWeeks:
                    return "next-x-weeks";
                case ConditionOperator.NextXYears:
                    return "next-x-years";
                case ConditionOperator.NextYear:
                    return "next-year";
                case ConditionOperator.NotBetween:
                    return "not-between";
                case ConditionOperator.NotEqual:
                    return "ne";
                case ConditionOperator.NotEqualBusinessId:
                    return "ne-businessid";
                case ConditionOperator.NotEqualUserId:
                    return "ne-userid";
                case ConditionOperator.NotIn:
                    return "not-in";
                case ConditionOperator.NotLike:
                    return "not-like";
                case ConditionOperator.NotNull:
                    return "not-null";
                case ConditionOperator.NotOn:
                    return "ne";
                case ConditionOperator.Null:
                    return "null";
                case ConditionOperator.OlderThanXMonths:
                    return "olderthan-x-months";
                case ConditionOperator.On:
                    return "on";
                case ConditionOperator.OnOrAfter:
                    return "on-or-after";
                case ConditionOperator.OnOrBefore:
                    return "on-or-before";
                case ConditionOperator.ThisMonth:
                    return "this-month";
                case ConditionOperator.ThisWeek:
                    return "this-week";
                case ConditionOperator.ThisYear:
                    return "this-year";
                case ConditionOperator.Today:
                    return "today";
                case ConditionOperator.Tomorrow:
                    return "tomorrow";
                case ConditionOperator.Yesterday:
                    return "yesterday";
                default:
                    // Operators not listed above, such as BeginsWith, are written as eq.
                    return "eq";     // "Equals"
            }
        }

        /// <summary>
        /// Maps the SDK join type to the FetchXML link-type value: LeftOuter gives "outer", Natural
        /// gives "natural", and anything else gives "inner".
        /// </summary>
        public string LinkTypeStringForFetchXml(JoinOperator joinOperator)
        {
            switch (joinOperator)
            {
                case JoinOperator.Inner:
                    return "inner";
                case JoinOperator.LeftOuter:
                    return "outer";
                case JoinOperator.Natural:
                    return "natural";
                default:
                    return "inner";
            }
        }

        /// <summary>
        /// Recursively copies one helper filter node into a new SDK FilterExpression. Each
        /// condition is a new ConditionExpression built from the helper's name, operator and
        /// values, so the result shares no conditions with the helpers.
        /// </summary>
        private FilterExpression BuildFilter(FilterExpressionHelper helperFilter)
        {
            FilterExpression filterExpression = new FilterExpression();
            filterExpression.FilterOperator = helperFilter.FilterOperator;
            filterExpression.Conditions.Clear();

            foreach (ConditionExpressionHelper helperCondition in helperFilter.Conditions)
            {
                filterExpression.Conditions.Add(new ConditionExpression(helperCondition.AttributeName, helperCondition.ConditionOperator, helperCondition.Values));
            }

            // add sub filters
            if (helperFilter.Filters != null && helperFilter.Filters.Count > 0)
            {
                // Children are built depth-first before they are attached; an And filter with one
                // Or child becomes an And FilterExpression holding one nested Or FilterExpression.
                FilterExpression[] subfilters = new FilterExpression[helperFilter.Filters.Count];
                for (int i = 0; i < subfilters.Length; i++)
                {
                    subfilters[i] = BuildFilter(helperFilter.Filters[i]);
                }
                filterExpression.Filters.Clear();
                foreach (FilterExpression subfilter in subfilters)
                {
                    filterExpression.Filters.Add(subfilter);
                }
            }
            return filterExpression;
        }

        private void SetLinkEntities()
        {
            if (_linkEntities != null && _linkEntities.Count > 0)
            {
                // Cleared first so that each read of Query rebuilds the link list instead of
                // appending to it.
                _query.LinkEntities.Clear();

                for (int i = 0; i < _linkEntities.Count; i++)
                {
                    LinkEntity linkEntity = BuildLinkEntity(_linkEntities[i]);
                    // Counts the links already added to the same entity, which picks the alias
                    // suffix: three unaliased links to contact become contact, contact1 and
                    // contact2. Links with their own alias still count, so after one aliased c,
                    // the next unaliased contact link is named contact1. Only top-level links are
                    // named here; nested links keep the alias they were given.
                    int order = _query.LinkEntities.Where(x => x.LinkToEntityName == linkEntity.LinkToEntityName).Count();
                    if(string.IsNullOrEmpty(linkEntity.EntityAlias))
                        linkEntity.EntityAlias = order == 0 ? linkEntity.LinkToEntityName : linkEntity.LinkToEntityName + (order);
                    _query.LinkEntities.Add(linkEntity);
                }
            }
        }

        private void SetLinkEntitiesXml(XmlNode entityNode)
        {
            if (_linkEntities != null && _linkEntities.Count > 0)
            {
                foreach (LinkEntityHelper linkEntity in _linkEntities)
                {
                    // Each top-level link becomes a link-entity element directly under the entity
                    // element.
                    BuildLinkEntityXml(linkEntity, entityNode);
                }
            }
        }

        private LinkEntity BuildLinkEntity(LinkEntityHelper helperLinkEntity)
        {
            LinkEntity linkEntity = new LinkEntity();
            linkEntity.LinkFromEntityName = helperLinkEntity.FromEntityName;
            linkEntity.LinkFromAttributeName = helperLinkEntity.FromAttributeName;
            linkEntity.LinkToEntityName = helperLinkEntity.ToEntityName;
            linkEntity.LinkToAttributeName = helperLinkEntity.ToAttributeName;
            linkEntity.JoinOperator = helperLinkEntity.JoinOperator;
            // LinkCriteria is always assigned, even from an empty filter, so Criteria must not be
            // null.
            linkEntity.LinkCriteria = BuildFilter(helperLinkEntity.Criteria);
            // Copies the listed attribute names in order.
            linkEntity.Columns.AddColumns(helperLinkEntity.Columns.ToStringArray());
            // Copied as given, possibly null; SetLinkEntities fills it in afterwards for top-level
            // links.
            linkEntity.EntityAlias = helperLinkEntity.Alias;

            // sub links
            if (helperLinkEntity.LinkEntities != null && helperLinkEntity.LinkEntities.Count > 0)
            {
                LinkEntity[] subLinks = new LinkEntity[helperLinkEntity.LinkEntities.Count];
                for (int i = 0; i < subLinks.Length; i++)
                {
                    // The recursion follows the helper tree, so nested joins come out nested under
                    // their parent link.
                    subLinks[i] = BuildLinkEntity(helperLinkEntity.LinkEntities[i]);
                }
                linkEntity.LinkEntities.Clear();
                foreach (LinkEntity subLink in subLinks)
                {
                    linkEntity.LinkEntities.Add(subLink);
                }
            }
            return linkEntity;
        }

        private void BuildLinkEntityXml(LinkEntityHelper helperLinkEntity, XmlNode entityNode)
        {
            XmlNode linkNode = _fetchXml.CreateNode(XmlNodeType.Element, "link-entity", null);
            XmlAttribute nameAttrib = _fetchXml.CreateAttribute("name");
            nameAttrib.InnerText = helperLinkEntity.ToEntityName;
            linkNode.Attributes.Append(nameAttrib);
            XmlAttribute fromAttrib = _fetchXml.CreateAttribute("from");
            // In FetchXML, from names the attribute on the linked entity and to names the
            // attribute on the entity it joins from, so ToAttributeName goes into from and
            // FromAttributeName into to.
            fromAttrib.InnerText = helperLinkEntity.ToAttributeName;
            linkNode.Attributes.Append(fromAttrib);
            XmlAttribute toAttrib = _fetchXml.CreateAttribute("to");
            toAttrib.InnerText = helperLinkEntity.FromAttributeName;
            linkNode.Attributes.Append(toAttrib);
            XmlAttribute aliasAttrib = _fetchXml.CreateAttribute("alias");
            aliasAttrib.InnerText = helperLinkEntity.Alias;
            linkNode.Attributes.Append(aliasAttrib);
            XmlAttribute linkAttrib = _fetchXml.CreateAttribute("link-type");
            linkAttrib.InnerText = LinkTypeStringForFetchXml(helperLinkEntity.JoinOperator);
            linkNode.Attributes.Append(linkAttrib);

            SetColumnsXml(helperLinkEntity.Columns, linkNode);

            // A filter element is always written, so a new link with an empty Criteria gets an
            // empty filter of type and.
            BuildFilterXml(helperLinkEntity.Criteria, linkNode);


            // The link node is attached before its child links are built; the order does not
            // matter, since the children go into linkNode itself.
            entityNode.AppendChild(linkNode);

            // sub links
            if (helperLinkEntity.LinkEntities != null && helperLinkEntity.LinkEntities.Count > 0)
            {
                foreach (LinkEntityHelper childLinkEntity in helperLinkEntity.LinkEntities)
                {
                    // Child links nest inside their parent's link-entity element.
                    BuildLinkEntityXml(childLinkEntity, linkNode);
                }
            }
        }
        #endregion
    }
}
