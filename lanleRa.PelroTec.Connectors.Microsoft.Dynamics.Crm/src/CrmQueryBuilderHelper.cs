/*
 * Turns a SQL statement from the visual query builder into a CRM query expression and FetchXML,
 * runs it through the helper, and reshapes the XML results into tables. The SQL constructor parses
 * the statement, asks the helper for entity and attribute metadata of every object it uses, then
 * parses again so the fields bind. The second constructor takes a builder that is already filled.
 * The first read of QueryExpression or FetchXml triggers CreateQueryBuilder, which picks the root
 * entity, adds its output columns, walks the joins recursively into link entities and copies the
 * WHERE filters. The FetchXML text and the raw result string are cached once they have been
 * created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.Properties;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.QueryBuilder;
using DataSourceObject = lanleRa.PelroTec.Engine.QueryBuilder.DataSourceObject;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public partial class CrmQueryBuilderHelper
    {
        #region -- Fields --

        private readonly QueryBuilder _queryBuilder;
        /// <summary>
        /// Built by CreateQueryBuilder and null until QueryExpression, FetchXml or GetSchema
        /// triggers the build.
        /// </summary>
        private QueryExpressionHelper _queryExpressionHelper;
        /// <summary>
        /// FetchXML text, taken from the expression helper on the first read of FetchXml and
        /// returned from here afterwards.
        /// </summary>
        private string _fetchXml;
        /// <summary>
        /// Raw result string, fetched once by FetchXmlResultsToString and reused by
        /// FetchXmlResultsToDataSet.
        /// </summary>
        private string _fetchXmlResults;
        /// <summary>
        /// Only the SQL constructor sets this; the query-builder constructor leaves it null.
        /// </summary>
        private readonly String _metaDataUrl;
        private readonly HelperBase _helper;
        private readonly String _organisation;

        #endregion

        #region -- Properties --

        /// <summary>
        /// Builds the expression on first access, so errors from building, such as a field missing
        /// on an object, are thrown from this getter.
        /// </summary>
        public QueryExpression QueryExpression
        {
            get
            {
                if(_queryExpressionHelper == null)
                {
                    CreateQueryBuilder();
                }

                if(_queryExpressionHelper != null)
                {
                    return _queryExpressionHelper.Query;
                }

                return null;
            }
        }

        /// <summary>
        /// Builds the expression if needed, then turns its FetchXML document into inner XML text
        /// once and returns that cached string on later reads.
        /// </summary>
        public String FetchXml
        {
            get
            {
                if(_queryExpressionHelper == null)
                {
                    CreateQueryBuilder();
                }

                if(_fetchXml == null && _queryExpressionHelper != null)
                {
                    _fetchXml = _queryExpressionHelper.FetchXmlQuery.InnerXml;
                }

                return _fetchXml;
            }
        }

        #endregion

        #region -- Constructors --

        public CrmQueryBuilderHelper(String organisation, String sql, String metaDataUrl, HelperBase helper)
        {
            _organisation = organisation;
            _queryBuilder = new QueryBuilder(true)
                           {
                               SyntaxProvider = new MSSQLSyntaxProvider()
                           };
            _metaDataUrl = metaDataUrl;

            // The query builder does not contain the needed information
            // to parse the sql statement, therefore we have to define the
            // meta data container
            _queryBuilder.SQL = sql;
            // The helper must be assigned before FillMetadataContainer, which asks it for entity
            // and attribute metadata.
            _helper = helper;
            FillMetadataContainer();
            // Setting the text to empty before assigning the same SQL again makes the builder
            // parse it a second time, now against the filled container, so columns resolve to
            // metadata fields.
            _queryBuilder.SQL = String.Empty;
            _queryBuilder.SQL = sql;
        }

        /// <summary>
        /// Uses a builder that already has its metadata, so no lookups are made here.
        /// </summary>
        public CrmQueryBuilderHelper(String organisation, QueryBuilder querybuilder, HelperBase helper)
        {
            _organisation = organisation;
            _queryBuilder = querybuilder;
            _helper = helper;
        }

        #endregion

        #region -- Methods --

        /// <summary>
        /// Each database object found by the first parse is looked up as an organisation entity.
        /// Objects with no table or no row in the answer are skipped and stay unknown to the
        /// builder. Only the first row supplies the entity's technical name and display name, and
        /// every attribute row becomes a field of that entity.
        /// </summary>
        private void FillMetadataContainer()
        {
            for(var i = _queryBuilder.QueryStatistics.UsedDatabaseObjects.Count - 1; i != -1; i--)
            {
                var qualifiedNameForServer = _queryBuilder.QueryStatistics.UsedDatabaseObjects[i].FullName.NonQualifiedNameNames;
                var entityDetails = _helper.RetrieveOrganizationEntity(_organisation, _metaDataUrl, qualifiedNameForServer);

                if(entityDetails == null || entityDetails.Tables.Count == 0 || entityDetails.Tables[0].Rows.Count == 0)
                {
                    continue;
                }

                var tableObject = AddCrmEntityToMetaData(_queryBuilder.MetadataContainer, entityDetails.Tables[0].Rows[0]["Entity Name"].ToString(), entityDetails.Tables[0].Rows[0]["Display Name"].ToString());
                var entityAttributes = _helper.RetrieveEntityAttributes(_organisation, _metaDataUrl, entityDetails.Tables[0].Rows[0]["Entity Name"].ToString());

                foreach(DataRow row in entityAttributes.Tables[0].Rows)
                {
                    AddCrmAttributeToTable(tableObject, row["Attribute"].ToString(), row["Name"].ToString());
                }
            }
        }

        /// <summary>
        /// Adds one metadata table for each row. The rows need Entity Name and Display Name
        /// columns.
        /// </summary>
        public static void FillMetaDataContainer(MetadataContainer container, DataTable table)
        {
            foreach(DataRow row in table.Rows)
            {
                AddCrmEntityToMetaData(container, row["Entity Name"].ToString(), row["Display Name"].ToString());
            }
        }

        /// <summary>
        /// The entity name becomes the table name, and the display name, trimmed, becomes its
        /// alternate name.
        /// </summary>
        public static MetadataTable AddCrmEntityToMetaData(MetadataContainer container, String entityName, String displayName)
        {
            var tableObject = container.AddTable(String.Empty, entityName, false, null);
            tableObject.AltName = displayName.Trim();
            return tableObject;
        }

        /// <summary>
        /// Sorts the rows by the table's second column before adding them, so the fields appear in
        /// that order. The table must have Attribute and Name columns.
        /// </summary>
        public static void FillMetaDataTable(MetadataObject metaDataTable, DataTable table)
        {
            RoutineHelper.SortDataTable(table, table.Columns[1].ColumnName);

            foreach(DataRow row in table.Rows)
            {
                AddCrmAttributeToTable(metaDataTable, row["Attribute"].ToString(), row["Name"].ToString());
            }
        }

        /// <summary>
        /// The technical attribute becomes the field name and the readable name becomes its
        /// alternate name.
        /// </summary>
        public static MetadataField AddCrmAttributeToTable(MetadataObject table, String attribute, String attributeName)
        {
            var fieldObject = table.Fields.AddField(attribute);
            fieldObject.AltName = attributeName;
            return fieldObject;
        }

        /// <summary>
        /// The root entity is the last FROM item of the first subquery that has no join kind. Its
        /// alias is the SQL alias given to it in the FROM clause.
        /// </summary>
        private void CreateQueryBuilder()
        {
            var querystat = _queryBuilder.QueryStatistics;
            var objectName = string.Empty;
            var objectAlias = string.Empty;

            foreach(var source in _queryBuilder.SubQueries[0].ActiveUnionSubquery.FromClause.Items)
            {
                if(source.JoinKind == null)
                {
                    objectName = source.FromSource.MetadataObject.FullName.QualifiedNameForServer.Trim();
                    objectAlias = source.FromSource.Alias == null ? string.Empty : source.FromSource.Alias.Alias.Token.Trim();
                }
            }

            // This fallback applies when every FROM item has a join kind; the first used database
            // object then becomes the root.
            if(string.IsNullOrEmpty(objectName))
            {
                objectName = querystat.UsedDatabaseObjects[0].FullName.QualifiedNameForServer.Trim();
            }

            //The select is always Query Expression
            _queryExpressionHelper = new QueryExpressionHelper(objectName);

            //From Query Statistics, get the colums
            for(var i = querystat.OutputColumns.Count - 1; i != -1; i--)
            {
                // Only columns of the root entity are added here. They must match the object name
                // and have either the root alias or no alias. Columns of joined entities are added
                // later as link-entity columns in LoadLinks.
                var columnResultName = querystat.OutputColumns[i].ObjectName.Trim();
                var columnTableAlias = querystat.OutputColumns[i].ObjectAlias.Trim();

                if(columnResultName == objectName && (columnTableAlias == objectAlias || columnTableAlias == string.Empty))
                {
                    // Any failure while adding a column is thrown again as a new exception that
                    // names the field and the object, and the original exception is dropped.
                    try
                    {
                        _queryExpressionHelper.Columns.AddColumn(querystat.OutputColumns[i].MetadataField.Name.QualifiedNameForServer);
                    }
                    catch(Exception)
                    {
                        throw new Exception("Field " + querystat.OutputColumns[i].ColumnName + " is missing on object " + querystat.OutputColumns[i].ObjectName);
                    }
                }
            }

            //From Query Builder, get the Links
            var query = _queryBuilder.Query;

            // Joins are read only when the query is one union group; otherwise the expression gets
            // no link entities.
            if(query.Count == 1 && query[0] is UnionSubQuery)
            {
                UnionSubQuery selectQueryGroup = (UnionSubQuery)query[0];
                if(selectQueryGroup.FromClause.Count > 0)
                {
                    var dataSourceGroup = selectQueryGroup.FromClause;

                    // The join tree starts from links whose left side is the root entity with no
                    // alias. LoadLinks then recurses from each joined entity.
                    var foundlinks = FindLinkByLeftObject(_queryExpressionHelper.LinkEntities.FromEntityName, string.Empty, dataSourceGroup.Links);

                    LoadLinks(_queryExpressionHelper.LinkEntities, foundlinks, dataSourceGroup.Links);
                }
            }

            //From Query Builder, get the Fitlers
            var qBranch = FindFirstSelect(_queryBuilder.ResultQueryAST);
            // Filters come only from the first plain SELECT in the result tree, so later union
            // parts add no criteria.
            if(qBranch.Where != null)
            {
                LoadFilter(_queryExpressionHelper.Criteria, qBranch.Where, objectName, objectAlias);
            }
        }

        /// <summary>
        /// Rebuilds the expression on every call. Root columns come first, then the link-entity
        /// columns depth-first, each named with its prefix, an underscore and the attribute. For
        /// example, root attributes name and accountid plus a link aliased c with fullname give
        /// name, accountid, c_fullname.
        /// </summary>
        public DataTable GetSchema()
        {
            CreateQueryBuilder();

            var schema = new DataTable();

            foreach(var attribute in _queryExpressionHelper.Columns.Attributes)
            {
                schema.Columns.Add(attribute);
            }

            AddLinkEntityAttributes(ref schema, _queryExpressionHelper.LinkEntities);

            RoutineHelper.ReplaceInvalidColumnName(schema);

            return schema;
        }

        /// <summary>
        /// When a link has no alias, its target entity name is the prefix. The recursion places a
        /// nested link's columns after its parent's. Two columns with the same prefixed name make
        /// DataTable.Columns.Add throw.
        /// </summary>
        private void AddLinkEntityAttributes(ref DataTable table, LinkEntityHelperCollection linkedEntities)
        {
            foreach(var linkInfo in linkedEntities)
            {
                foreach(var attribute in linkInfo.Columns.Attributes)
                {
                    if(!string.IsNullOrEmpty(linkInfo.Alias))
                    {
                        table.Columns.Add(linkInfo.Alias + "_" + attribute);
                    }
                    else
                    {
                        table.Columns.Add(linkInfo.ToEntityName + "_" + attribute);
                    }
                }
                AddLinkEntityAttributes(ref table, linkInfo.LinkEntities);
            }
        }

        /// <summary>
        /// Runs the FetchXML against the organisation only once per instance; later calls return
        /// the stored string.
        /// </summary>
        public String FetchXmlResultsToString()
        {
            if(_fetchXmlResults == null)
            {
                _fetchXmlResults = _helper.RetrieveFetchXmlResults(_organisation, FetchXml);
            }

            return _fetchXmlResults;
        }

        /// <summary>
        /// Makes sure the result string is loaded and then converts it from the field.
        /// </summary>
        public DataSet FetchXmlResultsToDataSet()
        {
            FetchXmlResultsToString();
            return TransFormFetchXmlResults(_fetchXmlResults);
        }

        /// <summary>
        /// Applies the XSLT stored in the resources to the raw result XML, producing XML that
        /// DataSet.ReadXml can read. DTD processing is prohibited on the result, so a result that
        /// carries a DTD makes the transform throw.
        /// </summary>
        public static DataSet TransFormFetchXmlResults(string fetchXmlResults)
        {
            var data = new DataSet();

            var msCrmTransformXslt = new StringReader(Resources.xsltcrmqueryresult);
            var xmlQueryresult = new StringReader(fetchXmlResults);
            XmlReader sCrmTransformXsltReader = new XmlTextReader(msCrmTransformXslt);
            XmlReader xmlQueryresultReader = new XmlTextReader(xmlQueryresult) { DtdProcessing = DtdProcessing.Prohibit };
            var sw = new StringWriter();
            var xslt = new XslCompiledTransform();
            xslt.Load(sCrmTransformXsltReader);
            xslt.Transform(xmlQueryresultReader, null, sw);

            // The DataSet has no schema, so ReadXml infers its tables and columns from the
            // transformed XML.
            data.ReadXml(new StringReader(sw.ToString()));

            RoutineHelper.ReplaceInvalidColumnName(data);

            return data;
        }

        /// <summary>
        /// Keeps links whose left side is a database object with the given name; names are compared
        /// after trimming, and left sides of other kinds are skipped. The alias must match exactly,
        /// or the left side has no alias and the searched alias is either empty or equal to the
        /// entity name. For example, searching contact with alias contact matches both an unaliased
        /// contact and one aliased contact.
        /// </summary>
        public static List<Link> FindLinkByLeftObject(string leftTableName, String leftAliasName, List<Link> linksToSearch)
        {
            var list = new List<Link>();

            foreach(var link in linksToSearch)
            {
                var databaseObject = link.LeftDatasource as DataSourceObject;
                if(databaseObject != null && databaseObject.DatabaseObject.NonQualifiedNameNames.Trim() == leftTableName.Trim())
                {
                    if((String.IsNullOrEmpty(link.LeftDatasource.Alias.Trim()) && (String.IsNullOrEmpty(leftAliasName.Trim()) || leftAliasName.Trim() == databaseObject.DatabaseObject.NonQualifiedNameNames.Trim()))
                       || link.LeftDatasource.Alias.Trim() == leftAliasName.Trim())
                    {
                        list.Add(link);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Compares the right side's metadata name with the entity, ignoring surrounding spaces;
        /// aliases play no part.
        /// </summary>
        public static List<Link> FindLinkByRightObject(string rightEntity, List<Link> linksToSearch)
        {
            var list = new List<Link>();

            foreach(var link in linksToSearch)
            {
                if(link.RightDatasource.MetadataObject.NameStr.Trim() == rightEntity.Trim())
                {
                    list.Add(link);
                }
            }

            return list;
        }

        /// <summary>
        /// Each link adds a link entity that joins the left field to the right entity's field. Its
        /// alias is the right side's alias or, when there is none, the entity name. This alias is
        /// the value the recursive FindLinkByLeftObject matches, which is why an unaliased entity
        /// is found by its own name. The link entity then takes its filters and output columns and
        /// recurses into the links that start from it.
        /// </summary>
        private void LoadLinks(LinkEntityHelperCollection helperCollection, List<Link> foundlinks, List<Link> allLinks)
        {
            foreach(var link in foundlinks)
            {
                var rightDataSourceObject = link.RightDatasource as DataSourceObject;

                // Not sure if this is the right conversion.
                var linkEntity = helperCollection.AddLink(link.LeftField.NonQualifiedNameNames, rightDataSourceObject.DatabaseObject.NonQualifiedNameNames, link.RightField.NonQualifiedNameNames, ConvertOperator(link));

                if(link.RightDatasource.Alias.Trim() != String.Empty)
                {
                    linkEntity.Alias = rightDataSourceObject.Alias.Trim();
                }
                else
                {
                    linkEntity.Alias = rightDataSourceObject.DatabaseObject.NonQualifiedNameNames.Trim();
                }

                //Add Filters
                //From Query Builder, get the Fitlers
                var qBranch = FindFirstSelect(_queryBuilder.ResultQueryAST);
                if(qBranch.Where != null)
                {
                    LoadFilter(linkEntity.Criteria, qBranch.Where, rightDataSourceObject.DatabaseObject.NonQualifiedNameNames.Trim(), linkEntity.Alias);
                }

                //From Query Statistics, get the columns
                for(var i = _queryBuilder.QueryStatistics.OutputColumns.Count - 1; i != -1; i--)
                {
                    // The column's alias must equal the right side's alias exactly, so an
                    // unaliased join picks only columns that have an empty alias.
                    if(_queryBuilder.QueryStatistics.OutputColumns[i].ObjectName.Trim() == rightDataSourceObject.DatabaseObject.NonQualifiedNameNames.Trim() && _queryBuilder.QueryStatistics.OutputColumns[i].ObjectAlias.Trim() == rightDataSourceObject.Alias.Trim())
                    {
                        // Skips unaliased columns of the root entity, which CreateQueryBuilder
                        // already added to the main columns. An aliased self-join still gets its
                        // columns.
                        if(_queryBuilder.QueryStatistics.OutputColumns[i].ObjectName.Trim() != _queryExpressionHelper.EntityName || !string.IsNullOrEmpty(_queryBuilder.QueryStatistics.OutputColumns[i].ObjectAlias.Trim()))
                        {
                            linkEntity.Columns.AddColumn(_queryBuilder.QueryStatistics.OutputColumns[i].ColumnName.Trim());
                        }
                    }
                }

                var alllinks = FindLinkByLeftObject(linkEntity.ToEntityName, linkEntity.Alias, allLinks);

                LoadLinks(linkEntity.LinkEntities, alllinks, allLinks);
            }
        }

        /// <summary>
        /// Both sides normal gives Inner, exactly one outer side gives LeftOuter, and both outer
        /// gives Natural.
        /// </summary>
        static JoinOperator ConvertOperator(Link link)
        {
            //Link type, Inner and Left are from right side, and None and Join are from the left side.
            //Linkinfo.nodetype
            // Inner = Right = 0
            // Left = Right = 1
            // None = Left = 0
            // Join = Left = 1
            // BTW... you should not be able to select right and join
            if(link.LeftType == LinkSideType.Inner && link.RightType == LinkSideType.Inner)
            {
                return JoinOperator.Inner;
            }
            if(link.LeftType == LinkSideType.Inner && link.RightType == LinkSideType.Outer)
            {
                return JoinOperator.LeftOuter;
            }
            if(link.LeftType == LinkSideType.Outer && link.RightType == LinkSideType.Inner)
            {
                return JoinOperator.LeftOuter;
            }
            if(link.LeftType == LinkSideType.Outer && link.RightType == LinkSideType.Outer)
            {
                return JoinOperator.Natural;
            }

            //This should not happen, but it is the closest match
            return JoinOperator.Inner;
        }

        /// <summary>
        /// Returns true for binary operators, IS NULL and IS NOT NULL tests, BETWEEN and NOT; every
        /// other expression item returns false.
        /// </summary>
        private bool ExpressionIsOperator(SQLExpressionItem condition)
        {
            if(condition is SQLExpressionOperatorBinary)
            {
                return true;
            }
            if(condition is SQLExpressionNotNull || condition is SQLExpressionIsNull)
            {
                return true;
            }
            if(condition is SQLExpressionBetween)
            {
                return true;
            }
            if(condition is SQLExpressionNot)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Searches depth-first in order. It returns the first SELECT found directly or inside a
        /// nested expression group, and null when there is none.
        /// </summary>
        static SQLSubQuerySelectExpression FindFirstSelect(SQLSubQueryExpressions queryGroup)
        {
            SQLSubQuerySelectExpression selectQuery = null;
            for(var i = 0; i < queryGroup.Count; i++)
            {
                if(queryGroup[i] is SQLSubQuerySelectExpression)
                {
                    //It MAY be the case that a query has a union clause, in this case, ignore unions and do the first select
                    return (SQLSubQuerySelectExpression)queryGroup[i];
                }
                if(queryGroup[i] is SQLSubQueryExpressions)
                {
                    selectQuery = FindFirstSelect((SQLSubQueryExpressions)queryGroup[i]);
                    if(selectQuery != null)
                    {
                        return selectQuery;
                    }
                }
            }

            return selectQuery;
        }

        #endregion
    }
}
