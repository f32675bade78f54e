/*
 * Translates a SQL statement parsed by the QueryBuilder into a QueryExpression tree with a main
 * entity, columns, linked entities and filters, and into its fetch XML. It can then run that fetch
 * XML and turn the results into a DataSet. The SQL constructor parses the text and registers each
 * referenced entity and its attributes in the builder's metadata container through HelperBase
 * lookups. CreateQueryBuilder builds the tree on first access of QueryExpression or FetchXml, and
 * again on every GetSchema call. LoadLinks recurses through the FROM-clause links, and each linked
 * entity also reads the same WHERE clause. The fetch XML and its results are cached in fields
 * after they are first produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using lanleRa.PelroTec.Crm;

using lanleRa.PelroTec.Crm.CrmSdk;
using lanleRa.PelroTec.QueryBuilder;
using System.IO;
using System.Xml.Xsl;
using lanleRa.PelroTec.Engine;
using System.Xml;

namespace lanleRa.PelroTec.Engine
{
    public partial class CrmQueryBuilderHelper
    {

        /// <summary>
        /// Holds the parsed SQL; every statistic, link and AST read below comes from it.
        /// </summary>
        private QueryBuilder.QueryBuilder _queryBuilder;
        /// <summary>
        /// Null until CreateQueryBuilder runs, which is how the two properties know the tree has
        /// not been built yet.
        /// </summary>
        private QueryExpressionHelper _queryExpressionHelper;
        /// <summary>
        /// Filled once from the tree and then reused; a later rebuild in GetSchema does not clear
        /// it.
        /// </summary>
        private string _fetchXml;
        /// <summary>
        /// Filled once by FetchXmlResultsToString and reused by FetchXmlResultsToDataSet.
        /// </summary>
        private string _fetchXmlResults;
        /// <summary>
        /// Set only by the SQL constructor; the constructor that takes a builder leaves it null.
        /// </summary>
        private string _metaDataUrl;

        /// <summary>
        /// Builds the query tree from the builder the first time it is read.
        /// </summary>
        public QueryExpression QueryExpression
        {
            get {
                if (_queryExpressionHelper == null) 
                { 
                    CreateQueryBuilder();
                }

                return _queryExpressionHelper.Query;
            }
        }

        /// <summary>
        /// Takes the InnerXml of the helper's FetchXmlQuery once and caches it, so later changes to
        /// the tree do not show here.
        /// </summary>
        public string FetchXml
        {
            get
            {
                if (_queryExpressionHelper == null)  
                {
                    CreateQueryBuilder();
                }

                if (_fetchXml == null) 
                { 
                    _fetchXml = _queryExpressionHelper.FetchXmlQuery.InnerXml;
                }

                return _fetchXml;
            }
        }

        /// <summary>
        /// Parses the SQL, fills the metadata container for the entities it uses, then assigns the
        /// same text again.
        /// </summary>
        public CrmQueryBuilderHelper(string sql, string metaDataUrl)
        {
            _queryBuilder = new QueryBuilder.QueryBuilder(true);
            _queryBuilder.SyntaxProvider = new UniversalSyntaxProvider();
            _metaDataUrl = metaDataUrl;

            _queryBuilder.SQL = sql;
            FillMetadataContainer();

            // Clearing SQL before setting it back makes the builder take the same text anew once
            // the container holds the entities and fields.
            _queryBuilder.SQL = string.Empty;
            _queryBuilder.SQL = sql;
        }

        /// <summary>
        /// Wraps a builder that is already set up; no metadata lookup happens, so _metaDataUrl
        /// stays null.
        /// </summary>
        public CrmQueryBuilderHelper(QueryBuilder.QueryBuilder querybuilder)
        {
            _queryBuilder = querybuilder;
        }

        /// <summary>
        /// Walks the used database objects from last to first and looks each one up by its
        /// unqualified name. An entity whose lookup returns null, no table or no rows is skipped.
        /// Otherwise the first row's "Entity Name" and "Display Name" become a metadata table, and
        /// every attribute row becomes a field of it.
        /// </summary>
        private void FillMetadataContainer()
        {
            for (int t = _queryBuilder.QueryStatistics.UsedDatabaseObjects.Count - 1; t != -1; t--)
            {

                string crmEntityName = _queryBuilder.QueryStatistics.UsedDatabaseObjects[t].FullName.NonQualifiedNameNames;
                DataSet organizationEntity = HelperBase.RetrieveOrganizationEntity(_metaDataUrl, 
                    crmEntityName);
                if (organizationEntity != null && organizationEntity.Tables.Count > 0 && 
                    organizationEntity.Tables[0].Rows.Count > 0)
                {
                    MetadataTable metaDataTable = AddCrmEntityToMetaData(_queryBuilder.MetadataContainer,
                        organizationEntity.Tables[0].Rows[0]["Entity Name"].ToString(),
                        organizationEntity.Tables[0].Rows[0]["Display Name"].ToString());

                    DataSet entityAttributes = HelperBase.RetrieveEntityAttributes(_metaDataUrl, 
                        organizationEntity.Tables[0].Rows[0]["Entity Name"].ToString());

                    // Each attribute row supplies the field name from "Attribute" and the
                    // alternate name from "Name".
                    foreach (DataRow attrRow in entityAttributes.Tables[0].Rows)
                    {
                        AddCrmAttributeToTable(metaDataTable, attrRow["Attribute"].ToString(),
                            attrRow["Name"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds one metadata table per row, using "Entity Name" and "Display Name"; no fields are
        /// added here.
        /// </summary>
        public static void FillMetaDataContainer(MetadataContainer container, DataTable table)
        {   
            foreach (DataRow row in table.Rows)
            {
                AddCrmEntityToMetaData(container, row["Entity Name"].ToString(),
                    row["Display Name"].ToString());
            }
        }

        /// <summary>
        /// Adds the table under an empty schema name and sets its alternate name to the trimmed
        /// display name.
        /// </summary>
        public static MetadataTable AddCrmEntityToMetaData(MetadataContainer container, string entityName, 
            string displayName)
        {
            MetadataTable metaDataTable;

            metaDataTable = container.AddTable(string.Empty, entityName, false, null);
            metaDataTable.AltName = displayName.Trim();
            return metaDataTable;
        }

        /// <summary>
        /// Passes the table to RoutineHelper.SortDataTable keyed on the name of its second column,
        /// so the table needs at least two columns. Fields are then added in the row order that
        /// results.
        /// </summary>
        public static void FillMetaDataTable(MetadataObject MetaDataTable, DataTable table)
        {
            RoutineHelper.SortDataTable(table, table.Columns[1].ColumnName);
            foreach (DataRow attrRow in table.Rows)
            {

                AddCrmAttributeToTable(MetaDataTable, attrRow["Attribute"].ToString(),
                    attrRow["Name"].ToString());
            }
        }

        /// <summary>
        /// Uses the attribute as the field name and stores attributeName untrimmed as the field's
        /// alternate name.
        /// </summary>
        public static MetadataField AddCrmAttributeToTable(MetadataObject table, string attribute, string attributeName)
        {
            MetadataField metaDataTableField;
            
            metaDataTableField = table.Fields.AddField(attribute);
            metaDataTableField.AltName = attributeName;

            return metaDataTableField;
        }

        /// <summary>
        /// Rebuilds _queryExpressionHelper from the builder's current statistics and AST. The first
        /// used database object is taken as the main entity, so at least one must exist. Only
        /// columns of that entity go into the main column list. Links are read only when the query
        /// is a single UnionSubQuery with a non-empty FROM clause. Criteria come from the first
        /// SELECT found in the result AST.
        /// </summary>
        private void CreateQueryBuilder()
        {
            QueryStatistics qryStats = _queryBuilder.QueryStatistics;
            //-------- Main Query --------
            //Everything in the main query is connected to the only query expression
            string entityName = qryStats.UsedDatabaseObjects[0].FullName.QualifiedNameForServer.Trim();
            _queryExpressionHelper = new QueryExpressionHelper(entityName);            
            
            //-------- Main Query - Columns --------

            //Get dbobject columns
            for (int t = qryStats.UsedDatabaseObjectColumns.Count - 1; t != -1; t--)
            {
                // Columns of other entities are skipped here; LoadLinks adds them to their linked
                // entity.
                if (qryStats.UsedDatabaseObjectColumns[t].ObjectName.Token.Trim() == entityName)
                {
                    _queryExpressionHelper.Columns.AddColumn(qryStats.UsedDatabaseObjectColumns[t].Name.QualifiedNameForServer);                    
                }
            }

            //-------- Main Query - Linked Entities --------
            SubQuery subQry = _queryBuilder.Query;

            if (subQry.Count == 1 && subQry[0] is UnionSubQuery)
            {
                UnionSubQuery unionSQ = (UnionSubQuery)subQry[0];
                if (unionSQ.FromClause.Count > 0)
                {
                    DatasourceGroup unionGrp = unionSQ.FromClause;
                    // The empty alias means only links whose left side is the main entity with no
                    // alias start the link tree.
                    List<Link> foundLinks = FindLinkByLeftObject(_queryExpressionHelper.LinkEntities.FromEntityName,
                        string.Empty, unionGrp.Links);
                    LoadLinks(_queryExpressionHelper.LinkEntities, foundLinks, unionGrp.Links);
                }
            }
            
            //-------- Main Query - Criteria --------
                        
            SQLSubQuerySelectExpression subSel = FindFirstSelect(_queryBuilder.ResultQueryAST);

            // With no WHERE clause the criteria are left as QueryExpressionHelper created them.
            if (subSel.Where != null) 
            { 
                LoadFilter(_queryExpressionHelper.Criteria, subSel.Where, entityName);
            }
        }

        /// <summary>
        /// Rebuilds the tree on every call. Main-entity attributes become columns first, then
        /// linked-entity attributes with a prefix. For example, attribute "name" on a link aliased
        /// "c" becomes column "c_name". DataTable.Columns.Add throws if two columns end up with the
        /// same name.
        /// </summary>
        public DataTable GetSchema()
        {
            CreateQueryBuilder();

            DataTable table = new DataTable();

            foreach (string attribute in _queryExpressionHelper.Columns.Attributes)
            {
                table.Columns.Add(attribute);
            }

            //get attribute for linked entities
            AddLinkEntityAttributes(ref table, _queryExpressionHelper.LinkEntities);
            RoutineHelper.ReplaceInvalidColumnName(table);

            return table;
        }      

        /// <summary>
        /// Walks the link tree depth first, adding each link's columns before those of its own
        /// nested links. Each column is prefixed with the alias when one is set, otherwise with
        /// ToEntityName.
        /// </summary>
        private void AddLinkEntityAttributes(ref DataTable table, LinkEntityHelperCollection linkedEntities)
        {
            foreach (LinkEntityHelper linkedEntity in linkedEntities)
            {
                foreach (string attribute in linkedEntity.Columns.Attributes)
                {
                    if (linkedEntity.Alias != null && linkedEntity.Alias != string.Empty)
                    {
                        table.Columns.Add(linkedEntity.Alias + "_" + attribute);
                    }
                    else
                    {
                        table.Columns.Add(linkedEntity.ToEntityName + "_" + attribute);
                    }

                }
                AddLinkEntityAttributes(ref table, linkedEntity.LinkEntities);

            }
        }

        /// <summary>
        /// Runs the fetch XML once; later calls return the cached string.
        /// </summary>
        public string FetchXmlResultsToString()
        {
            if (_fetchXmlResults == null)
            {
                _fetchXmlResults = HelperBase.RetrieveFetchXmlResults(FetchXml);
            }

            return _fetchXmlResults;
        }



        /// <summary>
        /// Fills the result cache if needed, then converts the cached string.
        /// </summary>
        public DataSet FetchXmlResultsToDataSet()
        {
            FetchXmlResultsToString();

            return TransFormFetchXmlResults(_fetchXmlResults);
        }

        /// <summary>
        /// Loads the XSLT kept in the project resources and applies it to the result XML. The
        /// output is read with DataSet.ReadXml, and the column names are then passed to
        /// RoutineHelper.ReplaceInvalidColumnName.
        /// </summary>
        public static DataSet TransFormFetchXmlResults(string fetchXmlResults)
        {
            DataSet ds = new DataSet();    
            StringReader xsltStringReader = new StringReader(Properties.Resources.xsltcrmqueryresult);
            StringReader xmlStringReader = new StringReader(fetchXmlResults);

            
            
            XmlTextReader xsltXmlReader = new XmlTextReader(xsltStringReader);
            XmlTextReader xmlXmlReader = new XmlTextReader(xmlStringReader);
            // With no resolver, external references in the result XML are not fetched while it is
            // read.
            xmlXmlReader.XmlResolver = null;


            StringWriter sw = new StringWriter();

            // Initialize and load the style sheet
            XslCompiledTransform xslTransform = new XslCompiledTransform();
            xslTransform.Load(xsltXmlReader);
            xslTransform.Transform(xmlXmlReader, null, sw);
            ds.ReadXml(new StringReader(sw.ToString()));

            RoutineHelper.ReplaceInvalidColumnName(ds);
            return ds;
        }
        
        /// <summary>
        /// A link matches only when both the left datasource's unqualified name and its alias equal
        /// the arguments after trimming. An empty leftAliasName therefore matches only left sides
        /// without an alias.
        /// </summary>
        public static List<Link> FindLinkByLeftObject(string leftTableName, string leftAliasName, List<Link> linksToSearch)
        {
            List<Link> foundLinks = new List<Link>();
            foreach (Link l in linksToSearch)
            {
                DataSourceObject dsObj = l.LeftDatasource as DataSourceObject;
                if (dsObj.DatabaseObject.NonQualifiedNameNames.Trim() == leftTableName.Trim())
                {
                    if (l.LeftDatasource.Alias.Trim() == leftAliasName.Trim())
                    {
                        foundLinks.Add(l);
                    }
                }
            }

            return foundLinks;
        }

        /// <summary>
        /// Matches on the right datasource's metadata name alone; aliases are ignored.
        /// </summary>
        public static List<Link> FindLinkByRightObject(string rightEntity, List<Link> linksToSearch)
        {
            List<Link> foundLinks = new List<Link>();
            foreach (Link l in linksToSearch)
            {
                if (l.RightDatasource.MetadataObject.NameStr.Trim() == rightEntity.Trim())
                {
                    foundLinks.Add(l);
                }
            }

            return foundLinks;
        }

        /// <summary>
        /// Adds a link entity for each found link, using the left field, the right entity, the
        /// right field and the join type. It then loads that entity's filter from the same WHERE
        /// clause and its output columns. Finally it recurses into links that start from this
        /// right-hand entity, which ends once no further links match.
        /// </summary>
        private void LoadLinks(LinkEntityHelperCollection helperCollection, List<Link> foundlinks,
            List<Link> allLinks)
        {
            foreach (Link l in foundlinks)
            {
                DataSourceObject dsObj = l.RightDatasource as DataSourceObject;
                LinkEntityHelper helper = helperCollection.AddLink(l.LeftField.NonQualifiedNameNames, 
                    dsObj.DatabaseObject.NonQualifiedNameNames, l.RightField.NonQualifiedNameNames,
                    ConvertOperator(l));

                // The alias falls back to the entity name, so column prefixes always have a
                // non-empty key.
                if (l.RightDatasource.Alias.Trim() != string.Empty)
                {
                    helper.Alias = dsObj.Alias.Trim();
                }
                else
                {
                    helper.Alias = dsObj.DatabaseObject.NonQualifiedNameNames.Trim();
                }

                //Get criteria
                SQLSubQuerySelectExpression subSel = FindFirstSelect(_queryBuilder.ResultQueryAST);

                if (subSel.Where != null)
                {
                    LoadFilter(helper.Criteria, subSel.Where, dsObj.DatabaseObject.NonQualifiedNameNames.Trim());
                }

                //get output query columns

                for (int u = _queryBuilder.QueryStatistics.OutputColumns.Count - 1; u != -1; u--)
                {
                    // Name and alias must both match, so the same entity joined twice under
                    // different aliases gets separate column lists.
                    if (_queryBuilder.QueryStatistics.OutputColumns[u].ObjectName.Trim() == dsObj.DatabaseObject.NonQualifiedNameNames.Trim() && _queryBuilder.QueryStatistics.OutputColumns[u].ObjectAlias.Trim() == dsObj.Alias.Trim())
                    {
                        // Output columns of an entity with the main entity's name are not added to
                        // a link.
                        if (_queryBuilder.QueryStatistics.OutputColumns[u].ObjectName.Trim() != _queryExpressionHelper.EntityName)
                        {
                            helper.Columns.AddColumn(_queryBuilder.QueryStatistics.OutputColumns[u].ColumnName.Trim());
                        }
                    }
                }

                // Uses the raw right-side alias, not the fallback set on helper.Alias. A right
                // side without an alias therefore continues only into links whose left side also
                // has no alias.
                List<Link> tempLinks = FindLinkByLeftObject(helper.ToEntityName, dsObj.Alias.Trim(), allLinks);
                LoadLinks(helper.LinkEntities, tempLinks, allLinks);
            }
        }

        /// <summary>
        /// Maps the two link sides to a join operator. Inner/Inner gives Inner, one outer side in
        /// either order gives LeftOuter, and Outer/Outer gives Natural. Any other combination falls
        /// back to Inner.
        /// </summary>
        private JoinOperator ConvertOperator(Link link)
        {
            if (link.LeftType == LinkSideType.Inner && link.RightType == LinkSideType.Inner)
            {
                return JoinOperator.Inner;
            }

            if (link.LeftType == LinkSideType.Inner && link.RightType == LinkSideType.Outer)
            {
                return JoinOperator.LeftOuter;
            }

            if (link.LeftType == LinkSideType.Outer && link.RightType == LinkSideType.Inner)
            {
                return JoinOperator.LeftOuter;
            }

            if (link.LeftType == LinkSideType.Outer && link.RightType == LinkSideType.Outer)
            {
                return JoinOperator.Natural;
            }

            return JoinOperator.Inner;
        }

        /// <summary>
        /// Returns true for binary operators, IS NULL and IS NOT NULL tests, BETWEEN and NOT, and
        /// false for anything else.
        /// </summary>
        private bool ExpressionIsOperator(SQLExpressionItem condition)
        {
            if (condition is SQLExpressionOperatorBinary) { return true; }
            if (condition is SQLExpressionNotNull || condition is SQLExpressionIsNull) { return true; }
            if (condition is SQLExpressionBetween) { return true; }
            if (condition is SQLExpressionNot) { return true; }
            return false;
        }

        /// <summary>
        /// Searches depth first in index order, descending into nested expression groups. It
        /// returns the first SELECT expression found, or null when there is none.
        /// </summary>
        private SQLSubQuerySelectExpression FindFirstSelect(SQLSubQueryExpressions queryGroup)
        {
            SQLSubQuerySelectExpression rvx = null;
            for (int t = 0; t < queryGroup.Count; t++)
            {
                if (queryGroup[t] is SQLSubQuerySelectExpression)
                {
                    return (SQLSubQuerySelectExpression)(queryGroup[t]);
                }
                else if (queryGroup[t] is SQLSubQueryExpressions)
                {
                    rvx = FindFirstSelect((SQLSubQueryExpressions)(queryGroup[t]));
                    if (rvx != null)
                    {
                        return rvx;
                    }
                }
            }
            return rvx;
        }
    }
}
