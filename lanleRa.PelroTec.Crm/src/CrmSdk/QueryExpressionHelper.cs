using System;
using System.Globalization;
using System.Xml;

namespace lanleRa.PelroTec.Crm.CrmSdk
{
    /// <summary>
    /// Gathers entity, columns, filter, orders, paging and joins, and turns them into a
    /// QueryExpression through Query or a fetch XML document through FetchXmlQuery. Both outputs
    /// are rebuilt from the helper collections on each read.
    /// </summary>
    public class QueryExpressionHelper
    {
        /// <summary>
        /// Entities linked (joined) to the querying entity.
        /// </summary>
        private LinkEntityHelperCollection _linkEntities;

        /// <summary>
        /// Filter to be applied to the querying entity.
        /// </summary>
        private FilterExpressionHelper _criteria;

        /// <summary>
        /// Order By clause of the query.
        /// </summary>
        private OrderExpressionCollection _orders;

        /// <summary>
        /// The list of columns/attributes that will be included in the query.
        /// </summary>
        private ColumnSetHelper _columns;

        /// <summary>
        /// Base class representing a query
        /// </summary>
        private QueryExpression _query;

        /// <summary>
        /// Fetch Xml Query
        /// </summary>
        private XmlDocument _fetchXml;

        /// <summary>
        /// Name of the Entity to be queried.
        /// </summary>
        public string EntityName
        {
            // EntityName, PageInfo and Distinct read and write _query, which every constructor
            // creates.
            get { return this._query.EntityName; }
            set { this._query.EntityName = value; }
        }

        /// <summary>
        /// Take the page number here to limit the query
        /// </summary>
        public PagingInfo PageInfo
        {
            get 
            {
                // Reading PageInfo attaches a new PagingInfo to the query when none exists, so
                // callers can set paging fields without a null check. The setter accepts null, and
                // the next read replaces it.
                if (this._query.PageInfo == null)
                {
                    this._query.PageInfo = new PagingInfo();
                }
                return this._query.PageInfo; 
            }
            set { this._query.PageInfo = value; }
        }

        /// <summary>
        /// Gets the link entities.
        /// </summary>
        /// <value>The link entities.</value>
        public LinkEntityHelperCollection LinkEntities
        {
            get { return _linkEntities; }
        }

        /// <summary>
        /// Criteria may be set to null, and both outputs then skip the top-level filter.
        /// </summary>
        public FilterExpressionHelper Criteria
        {
            get { return _criteria; }
            set { _criteria = value; }
        }

        /// <summary>
        /// Gets the orders.
        /// </summary>
        /// <value>The orders.</value>
        public OrderExpressionCollection Orders
        {
            get { return _orders; }
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public ColumnSetHelper Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// Indicates whether or not the query will return all columns, or only distinct columns.
        /// </summary>
        /// <value><c>true</c> if distinct; otherwise, <c>false</c>.</value>
        public bool Distinct
        {
            get { return _query.Distinct; }
            set { _query.Distinct = value; }
        }

        /// <summary>
        /// Gets the query.
        /// </summary>
        /// <value>The query.</value>
        public QueryExpression Query
        {
            get
            {
                // Every read copies the helper's columns, orders, filter and links onto the same
                // _query and returns it. Orders and filter are cleared when empty; columns and
                // links are written only when non-empty, so emptying those after an earlier read
                // leaves the earlier value on _query.
                SetColumns();
                SetOrders();
                SetFilter();
                SetLinkEntities();
                return this._query;
            }
        }

        /// <summary>
        /// Builds from the helper collections directly, not from _query, so it does not depend on
        /// Query being read first.
        /// </summary>
        public XmlDocument FetchXmlQuery
        {
            get
            {
                // A new document is built on every read, and _fetchXml must be replaced before the
                // helpers below run, because System.Xml only appends nodes to the document that
                // created them. Documents returned by earlier reads are left unchanged.
                _fetchXml = new XmlDocument();
                //Create Fetch Node
                XmlNode fetchNode = _fetchXml.CreateNode(XmlNodeType.Element, "fetch", null);
                XmlAttribute mapping = _fetchXml.CreateAttribute("mapping");
                mapping.InnerText = "logical";
                fetchNode.Attributes.Append(mapping);
                if (this._query.Distinct)
                {
                    XmlAttribute distinct = _fetchXml.CreateAttribute("distinct");
                    distinct.InnerText = "true";
                    fetchNode.Attributes.Append(distinct);
                }
                SetPagingXml(fetchNode);
                _fetchXml.AppendChild(fetchNode);

                //Create Entity node
                XmlNode entityNode = _fetchXml.CreateNode(XmlNodeType.Element, "entity", null);
                XmlAttribute entityName = _fetchXml.CreateAttribute("name");
                entityName.InnerText = this._query.EntityName;
                entityNode.Attributes.Append(entityName);
                // The entity node is attached first, and columns, orders, filter and link-entity
                // elements are then appended to it in that order.
                fetchNode.AppendChild(entityNode);

                //Add Columns
                SetColumnsXml(this._columns, entityNode);

                //Add Orders
                SetOrdersXml(entityNode);

                //Add Filters
                SetFilterXml(entityNode);

                //Add Link-entity tags
                SetLinkEntitiesXml(entityNode);
                return _fetchXml;
            }
        }

        #region FetchXml Methods

        /// <summary>
        /// Sets the columns/attributes to return for the query.
        /// </summary>
        private void SetColumns()
        {
            if (this._columns != null)
            {
                //If all columns are enables, then return all columns
                if (this._columns.AllColumns)
                {
                    // AllColumns takes precedence over any listed attributes, and the list is
                    // ignored.
                    this._query.ColumnSet = new AllColumns();
                }
                else
                {
                    // With AllColumns off and no attributes listed, ColumnSet is left as it is on
                    // _query.
                    if (this._columns.Attributes.Count > 0)
                    {
                        ColumnSet columnSet = new ColumnSet();
                        columnSet.Attributes = this._columns.ToStringArray();
                        this._query.ColumnSet = columnSet;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the columns xml.
        /// </summary>
        /// <param name="columns">The columns.</param>
        /// <param name="entityNode">The entity node.</param>
        private void SetColumnsXml(ColumnSetHelper columns, XmlNode entityNode)
        {
            if (columns != null)
            {
                //If all columns are enables, then return all columns
                if (columns.AllColumns)
                {
                    // As in SetColumns, all-attributes replaces any listed attribute elements.
                    XmlNode attributeNode = this._fetchXml.CreateNode(XmlNodeType.Element, "all-attributes", null);
                    entityNode.AppendChild(attributeNode);
                 }
                else
                {
                    if (columns.Attributes.Count > 0)
                    {
                        foreach (string column in columns.Attributes)
                        {
                            XmlNode attributeNode = this._fetchXml.CreateNode(XmlNodeType.Element, "attribute", null);
                            XmlAttribute attribute = this._fetchXml.CreateAttribute("name");
                            attribute.InnerText = column;
                            attributeNode.Attributes.Append(attribute);

                            entityNode.AppendChild(attributeNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the orders.
        /// </summary>
        private void SetOrders()
        {
            this._query.Orders = null;
            //Convert to array
            if (this._orders != null && this._orders.Count > 0)
            {
                // ToArray copies the current entries, so orders added after this read appear only
                // on the next read of Query.
                this._query.Orders = this._orders.ToArray();
            }
        }

        /// <summary>
        /// Sets the orders xml.
        /// </summary>
        /// <param name="entityNode">The entity node.</param>
        private void SetOrdersXml(XmlNode entityNode)
        {
            if (this._orders != null && this._orders.Count > 0)
            {
                foreach (OrderExpression order in this._orders.ToArray())
                {
                    XmlNode orderNode = this._fetchXml.CreateNode(XmlNodeType.Element, "order", null);
                    XmlAttribute attribute = this._fetchXml.CreateAttribute("attribute");
                    attribute.InnerText = order.AttributeName;
                    orderNode.Attributes.Append(attribute);
                    XmlAttribute descending = this._fetchXml.CreateAttribute("descending");
                    descending.InnerText = order.OrderType == OrderType.Descending ? "true" : "false";
                    orderNode.Attributes.Append(descending);
                    entityNode.AppendChild(orderNode);
                }
            }
        }

        /// <summary>
        /// Sets the paging attributes on the fetch node.
        /// </summary>
        /// <param name="fetchNode">The fetch node.</param>
        private void SetPagingXml(XmlNode fetchNode)
        {
            PagingInfo pageInfo = this._query.PageInfo;
            if (pageInfo != null && pageInfo.Count > 0)
            {
                XmlAttribute count = this._fetchXml.CreateAttribute("count");
                count.InnerText = pageInfo.Count.ToString(CultureInfo.InvariantCulture);
                fetchNode.Attributes.Append(count);
                if (pageInfo.PageNumber > 0)
                {
                    XmlAttribute page = this._fetchXml.CreateAttribute("page");
                    page.InnerText = pageInfo.PageNumber.ToString(CultureInfo.InvariantCulture);
                    fetchNode.Attributes.Append(page);
                }
            }
        }

        /// <summary>
        /// Formats a condition value for fetch XML in the invariant culture.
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
        /// Sets the filter.
        /// </summary>
        private void SetFilter()
        {
            // A null Criteria, or one with no conditions and no child filters, adds nothing, and
            // the query's Criteria is cleared.
            this._query.Criteria = null;
            if (this._criteria != null)
            {
                //Handle conditions at the first level
                if (this._criteria.Conditions.Count > 0 || this._criteria.Filters.Count > 0)
                {
                    this._query.Criteria = this.BuildFilter(this._criteria);
                }
            }
        }

        /// <summary>
        /// Sets the filter xml.
        /// </summary>
        /// <param name="entityNode">The entity node.</param>
        private void SetFilterXml(XmlNode entityNode)
        {
            // Same rule as SetFilter: a null or empty top-level filter writes no filter element.
            if (this._criteria != null)
            {
                //Handle conditions at the first level
                if (this._criteria.Conditions.Count > 0 || this._criteria.Filters.Count > 0)
                {
                    this.BuildFilterXml(this._criteria, entityNode);
                }
            }
        }

        /// <summary>
        /// Builds the filter xml.
        /// </summary>
        /// <param name="helperFilter">The helper filter.</param>
        /// <param name="entityNode">The entity node.</param>
        private void BuildFilterXml(FilterExpressionHelper helperFilter, XmlNode entityNode)
        {
            FilterExpression filter = new FilterExpression();
            filter.FilterOperator = helperFilter.FilterOperator;
            filter.Conditions = helperFilter.Conditions.ToConditionExpressionArray();

            XmlNode filterNode = this._fetchXml.CreateNode(XmlNodeType.Element, "filter", null);
            XmlAttribute filterType = this._fetchXml.CreateAttribute("type");
            // The filter type is the operator's enum name in lower case, so And becomes "and" and
            // Or becomes "or".
            filterType.InnerText = helperFilter.FilterOperator.ToString().ToLower();
            filterNode.Attributes.Append(filterType);

            entityNode.AppendChild(filterNode);

            //Add Condition Nodes
            foreach (ConditionExpressionHelper conditionHelper in helperFilter.Conditions)
            {
                XmlNode conditionNode = this._fetchXml.CreateNode(XmlNodeType.Element, "condition", null);
                XmlAttribute attribute = this._fetchXml.CreateAttribute("attribute");
                attribute.InnerText = conditionHelper.AttributeName;
                conditionNode.Attributes.Append(attribute);

                XmlAttribute attrOperator = this._fetchXml.CreateAttribute("operator");
                attrOperator.InnerText = this.ConditionStringForFetchXml(conditionHelper.ConditionOperator);
                conditionNode.Attributes.Append(attrOperator);
                // Exactly one value becomes a value attribute, and several become child value
                // elements. A null or empty array writes neither, as operators such as Null or
                // Today need. Each value is written in the invariant culture, dates in sortable
                // form, and a null element throws.
                if (conditionHelper.Values != null && conditionHelper.Values.Length == 1)
                {
                    XmlAttribute attrValue = this._fetchXml.CreateAttribute("value");
                    attrValue.InnerText = FormatFetchValue(conditionHelper.Values[0]);
                    conditionNode.Attributes.Append(attrValue);
                }
                else if (conditionHelper.Values != null && conditionHelper.Values.Length > 1)
                {
                    foreach (object value in conditionHelper.Values)
                    {
                        XmlNode valueNode = this._fetchXml.CreateNode(XmlNodeType.Element, "value", null);
                        valueNode.InnerText = FormatFetchValue(value);
                        conditionNode.AppendChild(valueNode);
                    }
                }
                filterNode.AppendChild(conditionNode);
            }

            if (helperFilter.Filters != null && helperFilter.Filters.Count > 0)
            {
                FilterExpression[] childFilters = new FilterExpression[helperFilter.Filters.Count];
                for (int i = 0; i < childFilters.Length; i++)
                {
                    // Child filters nest inside this filter element in list order. Unlike the top
                    // level, an empty child still writes a filter element.
                    BuildFilterXml(helperFilter.Filters[i], filterNode);
                }
            }
        }

        /// <summary>
        /// Conditions to their equivalents in Fetch XML.
        /// </summary>
        /// <param name="queryExpressionOperator">The query expression operator.</param>
        /// <returns></returns>
        public string ConditionStringForFetchXml(ConditionOperator queryExpressionOperator)
        {
            // Operators without a case fall back to "eq", so an unmapped operator becomes an
            // equality test.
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
                    return "eq";
            }
        }

        /// <summary>
        /// Links the type string for fetch XML.
        /// </summary>
        /// <param name="joinOperator">The join operator.</param>
        /// <returns></returns>
        public string LinkTypeStringForFetchXml(JoinOperator joinOperator)
        {
            // LeftOuter is written as "outer", and any operator without a case becomes "inner".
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

        #endregion

        #region QueryExpression Methods
        /// <summary>
        /// Builds the filter.
        /// </summary>
        /// <param name="helperFilter">The helper filter.</param>
        /// <returns></returns>
        private FilterExpression BuildFilter(FilterExpressionHelper helperFilter)
        {
            FilterExpression filter = new FilterExpression();
            filter.FilterOperator = helperFilter.FilterOperator;
            filter.Conditions = helperFilter.Conditions.ToConditionExpressionArray();

            if (helperFilter.Filters != null && helperFilter.Filters.Count > 0)
            {
                FilterExpression[] childFilters = new FilterExpression[helperFilter.Filters.Count];
                for (int i = 0; i < childFilters.Length; i++)
                {
                    childFilters[i] = BuildFilter(helperFilter.Filters[i]);
                }
                filter.Filters = childFilters;
            }

            return filter;
        }

        /// <summary>
        /// Sets the link entities.
        /// </summary>
        private void SetLinkEntities()
        {
            if (this._linkEntities != null && this._linkEntities.Count > 0)
            {
                // A new array replaces any earlier links on every read, with one entry per helper
                // in the same order.
                this._query.LinkEntities = new LinkEntity[this._linkEntities.Count];
                for (int i = 0; i < this._query.LinkEntities.Length; i++)
                {
                    this._query.LinkEntities[i] = this.BuildLinkEntity(this._linkEntities[i]);
                }
            }
        }

        /// <summary>
        /// Sets the link entities xml.
        /// </summary>
        /// <param name="entityNode">The entity node.</param>
        private void SetLinkEntitiesXml(XmlNode entityNode)
        {
            if (this._linkEntities != null && this._linkEntities.Count > 0)
            {
                foreach (LinkEntityHelper helperLinkEntity in this._linkEntities)
                {
                    this.BuildLinkEntityXml(helperLinkEntity, entityNode);
                }
            }
        }

        /// <summary>
        /// Builds the link entity.
        /// </summary>
        /// <param name="helperLinkEntity">The helper link entity.</param>
        /// <returns></returns>
        private LinkEntity BuildLinkEntity(LinkEntityHelper helperLinkEntity)
        {
            LinkEntity linkEntity = new LinkEntity();
            linkEntity.LinkFromEntityName = helperLinkEntity.FromEntityName;
            linkEntity.LinkFromAttributeName = helperLinkEntity.FromAttributeName;
            linkEntity.LinkToEntityName = helperLinkEntity.ToEntityName;
            linkEntity.LinkToAttributeName = helperLinkEntity.ToAttributeName;
            linkEntity.JoinOperator = helperLinkEntity.JoinOperator;
            // Link criteria are always built, even with no conditions, so Criteria on every link
            // helper must be non-null. BuildFilter reads its members without a check.
            linkEntity.LinkCriteria = this.BuildFilter(helperLinkEntity.Criteria);

            if (helperLinkEntity.LinkEntities != null && helperLinkEntity.LinkEntities.Count > 0)
            {
                LinkEntity[] nestedEntities = new LinkEntity[helperLinkEntity.LinkEntities.Count];
                for (int i = 0; i < nestedEntities.Length; i++)
                {
                    // Nested links are built recursively into the parent's LinkEntities, matching
                    // the helper tree.
                    nestedEntities[i] = this.BuildLinkEntity(helperLinkEntity.LinkEntities[i]);
                }
                linkEntity.LinkEntities = nestedEntities;
            }

            return linkEntity;
        }

        /// <summary>
        /// Builds the link entity xml.
        /// </summary>
        /// <param name="helperLinkEntity">The helper link entity.</param>
        /// <param name="entityNode">The entity node.</param>
        private void BuildLinkEntityXml(LinkEntityHelper helperLinkEntity, XmlNode entityNode)
        {
            //Create Entity node
            XmlNode linkEntityNode = this._fetchXml.CreateNode(XmlNodeType.Element, "link-entity", null);
            XmlAttribute name = this._fetchXml.CreateAttribute("name");
            name.InnerText = helperLinkEntity.ToEntityName;
            linkEntityNode.Attributes.Append(name);

            // In fetch XML, "from" names the join attribute on the linked entity and "to" names
            // the attribute on the parent, so the helper's To/From attribute pair is swapped here.
            // For example, ToEntityName "contact", ToAttributeName "parentcustomerid" and
            // FromAttributeName "accountid" give <link-entity name="contact"
            // from="parentcustomerid" to="accountid">.
            XmlAttribute from = this._fetchXml.CreateAttribute("from");
            from.InnerText = helperLinkEntity.ToAttributeName;
            linkEntityNode.Attributes.Append(from);

            XmlAttribute to = this._fetchXml.CreateAttribute("to");
            to.InnerText = helperLinkEntity.FromAttributeName;
            linkEntityNode.Attributes.Append(to);

            XmlAttribute aliasAttribute = this._fetchXml.CreateAttribute("alias");
            aliasAttribute.InnerText = helperLinkEntity.Alias;
            linkEntityNode.Attributes.Append(aliasAttribute);

            XmlAttribute linkType = this._fetchXml.CreateAttribute("link-type");
            linkType.InnerText = this.LinkTypeStringForFetchXml(helperLinkEntity.JoinOperator);
            linkEntityNode.Attributes.Append(linkType);

            this.SetColumnsXml(helperLinkEntity.Columns, linkEntityNode);

            // Unlike the top-level filter, a filter element is written for every link entity,
            // empty or not, and Criteria must be non-null here too.
            this.BuildFilterXml(helperLinkEntity.Criteria, linkEntityNode);

            // The link element is attached to its parent after its own columns and filter, and
            // nested link entities go inside it, so the document mirrors the helper tree.
            entityNode.AppendChild(linkEntityNode);

            if (helperLinkEntity.LinkEntities != null && helperLinkEntity.LinkEntities.Count > 0)
            {
                foreach (LinkEntityHelper childLinkEntity in helperLinkEntity.LinkEntities)
                {
                    this.BuildLinkEntityXml(childLinkEntity, linkEntityNode);
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates an instance of the QueryExpressionHelper class.
        /// </summary>
        public QueryExpressionHelper()
            : this(null)
        {
        }

        /// <summary>
        /// Creates an instance of the QueryExpressionHelper class.
        /// </summary>
        /// <param name="name">The name.</param>
        public QueryExpressionHelper(EntityName name)
            : this(name.ToString())
        {
        }

        /// <summary>
        /// Creates an instance of the QueryExpressionHelper class.
        /// </summary>
        /// <param name="entityName">Name of the entity.</param>
        public QueryExpressionHelper(string entityName)
        {
            // _query must exist first, because the link collection below is given the entity name
            // read back from it.
            this._query = new QueryExpression();
            this._query.EntityName = entityName;
            this._columns = new ColumnSetHelper();
            this._criteria = new FilterExpressionHelper();
            this._orders = new OrderExpressionCollection();
            this._linkEntities = new LinkEntityHelperCollection(this._query.EntityName);
        }



    }
}
