/*
 * Turns a SQL statement held by a visual query builder into a CRM QueryExpression and fetch XML,
 * plus a DataTable schema of the columns it returns. The SQL constructor parses the text and uses
 * _helper to register each entity the query uses, with its attributes, in the builder's metadata
 * container. It then parses the text again so names resolve against that metadata.
 * CreateQueryBuilder reads the parsed statement in three steps: it picks the main entity from the
 * FROM clause, collects that entity's output columns, walks the joins recursively through
 * LoadLinks into nested link entities, and loads WHERE conditions through LoadFilter.
 * QueryExpression, FetchXml and GetSchema all run that build on demand and share
 * _queryExpressionHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using lanleRa.PelroTec.Connectors.Crm2011.CrmSdk;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.QueryBuilder;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class CrmQueryBuilderHelper
    {
        private readonly QueryBuilder _queryBuilder;
        /// <summary>
        /// Null until the first build. CreateQueryBuilder replaces it with a fresh instance on
        /// every call, so a call to GetSchema discards any earlier result.
        /// </summary>
        public QueryExpressionHelper _queryExpressionHelper;
        /// <summary>
        /// Filled on the first FetchXml read and kept afterwards, so a later rebuild through
        /// GetSchema does not change the XML returned.
        /// </summary>
        private string _fetchXml;
        private string _fetchXmlResults;
        private readonly string _metaDataUrl;
        private readonly Helper _helper;
        private readonly string _organisation;

        public QueryExpression QueryExpression
        {
            get
            {
                // The query is built once, on first access, and reused on later reads.
                if (_queryExpressionHelper == null)
                    CreateQueryBuilder();

                return _queryExpressionHelper != null ? _queryExpressionHelper.Query : null;
            }
        }

        public string FetchXml
        {
            get
            {
                if (_queryExpressionHelper == null)
                    CreateQueryBuilder();

                if (_fetchXml == null && _queryExpressionHelper != null)
                    _fetchXml = _queryExpressionHelper.FetchXmlQuery.InnerXml;

                return _fetchXml;
            }
        }

        /// <summary>
        /// The SQL has to be parsed before metadata is loaded, because FillMetadataContainer reads
        /// the objects the parser found. _helper is assigned before that call because the fill uses
        /// it.
        /// </summary>
        public CrmQueryBuilderHelper(string organisation, string sql, string metaDataUrl, Helper helper)
        {
            _organisation = organisation;

            _queryBuilder = new QueryBuilder(true)
            {
                SyntaxProvider = new MSSQLSyntaxProvider()
            };
            _metaDataUrl = metaDataUrl;
            //READ THIS: this must be done in order to let the ShortAlias property on SQLQualifiedName to be correctly filled for some reason
            _queryBuilder.SQL = sql;
            _helper = helper;
            FillMetadataContainer();
            // Clearing the SQL and assigning it again makes the builder parse a second time, now
            // with the entity and attribute metadata in place.
            _queryBuilder.SQL = string.Empty;
            _queryBuilder.SQL = sql;
        }

        /// <summary>
        /// Takes a builder that is already loaded. No metadata is filled here, and the metadata URL
        /// stays null.
        /// </summary>
        public CrmQueryBuilderHelper(string organisation, QueryBuilder querybuilder, Helper helper)
        {
            _organisation = organisation;
            _queryBuilder = querybuilder;
            _helper = helper;
        }

        /// <summary>
        /// Walks the parsed query's used objects from last to first. Each one becomes a metadata
        /// table, with one field per row of its attribute table, using the columns Attribute,
        /// DisplayName and Type.
        /// </summary>
        private void FillMetadataContainer()
        {
            for (var i = _queryBuilder.QueryStatistics.UsedDatabaseObjects.Count - 1; i != -1; i--)
            {
                
                DataTable allsourceColumns;
                var table = _queryBuilder.QueryStatistics.UsedDatabaseObjects[i].FullName.NonQualifiedNameNames;
                allsourceColumns = _helper.GetAttributesDataTable(_organisation, table);

                // Entities whose attribute table is null or has no rows are not registered.
                if (allsourceColumns != null && allsourceColumns.Rows.Count > 0)
                {
                    var entity = _helper.GetEntity(_organisation, table, false);
                    string name;
                    // Any exception while reading the localized label, such as a missing
                    // DisplayName or UserLocalizedLabel, falls back to the logical name.
                    try
                    {
                        name = entity.EntityMetadata.DisplayName.UserLocalizedLabel.Label;
                    }
                    catch
                    {
                        name = entity.EntityMetadata.LogicalName;
                    }


                    var tbl = AddCrmEntityToMetaData(_queryBuilder.MetadataContainer, table, name);
                    foreach (DataRow r in allsourceColumns.Rows)
                    {
                        AddCrmAttributeToTable(tbl, r["Attribute"].ToString(), r["DisplayName"].ToString(), r["Type"].ToString());
                    }
                }
            }
    
        }

        public void ClearQueryBuilder()
        {
            _queryBuilder.Dispose();
        }

        /// <summary>
        /// Registers one metadata table per row from the Entity and DisplayName columns. No
        /// attributes are added here.
        /// </summary>
        public static void FillMetaDataContainer(MetadataContainer container, DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                AddCrmEntityToMetaData(container, row["Entity"].ToString(), row["DisplayName"].ToString());
            }

        }

        /// <summary>
        /// Passes an empty first argument to AddTable and stores the trimmed display name as
        /// AltName.
        /// </summary>
        public static MetadataTable AddCrmEntityToMetaData(MetadataContainer container, string entityName,string displayName)
        {
            var tbl = container.AddTable("", entityName, false, null);
            tbl.AltName = displayName.Trim();
            return tbl;
        }

        public static void FillMetaDataTable(MetadataObject metaDataTable, DataTable table)
        {
            // The table needs at least two columns, because the second column's name is passed to
            // RoutineHelper.SortDataTable before any field is added. Rows must carry Attribute,
            // DisplayName and Type.
            RoutineHelper.SortDataTable(table, table.Columns[1].ColumnName);


            foreach (DataRow row in table.Rows)
            {
                AddCrmAttributeToTable(metaDataTable, row["Attribute"].ToString(), row["DisplayName"].ToString(),row["Type"].ToString());
            }
        }

        /// <summary>
        /// The attribute's display name becomes AltName, and its CRM type string is mapped to a
        /// DbType by GetFieldType.
        /// </summary>
        public static MetadataField AddCrmAttributeToTable(MetadataObject table, string attribute, string attributeName, string fieldType)
        {
            var fld = table.Fields.AddField(attribute);
            fld.AltName = attributeName;
            fld.FieldType = GetFieldType(fieldType);
            return fld;
        }

        /// <summary>
        /// Matching ignores case through ToLower, so "Lookup" becomes "lookup" and maps to Guid.
        /// Money and decimal both give Decimal, and any unlisted type gives Object. A null type
        /// throws on ToLower.
        /// </summary>
        public static DbType GetFieldType(string type)
        {
            switch (type.ToLower())
            {
                case "bigint":
                    return DbType.Int64;
                case "boolean":
                    return DbType.Boolean;
                case "customer":
                case "lookup":
                case "owner":
                case "uniqueidentifier":
                    return DbType.Guid;
                case "datetime":
                    return DbType.DateTime;
                case "decimal":
                    return DbType.Decimal;
                case "double":
                    return DbType.Double;
                case "integer":
                case "picklist":
                case "state":
                case "status":
                    return DbType.Int32;
                case "memo":
                case "string":
                    return DbType.String;
                case "money":
                    return DbType.Decimal;
                default:
                    return DbType.Object;
            }
        }

        private void CreateQueryBuilder()
        {
            var selectStatement = _queryBuilder.QueryStatistics;

            var entityName = string.Empty;
            var aliasName = string.Empty;
           

            //Find mainentity
            foreach (var item in _queryBuilder.SubQueries[0].ActiveUnionSubquery.FromClause.Items)
            {
                // The FROM item with no join kind is taken as the main entity, and if several
                // qualify, the last one wins. aliasName takes the SQL alias given to that entity
                // in the FROM clause.
                if (item.JoinKind == null)
                {
                    entityName = item.FromSource.MetadataObject.FullName.QualifiedNameForServer.Trim();
                    aliasName = item.FromSource.Alias == null ? string.Empty : item.FromSource.Alias.Alias.Token.Trim();
                }
            }

            // When no FROM item is unjoined, the first used object becomes the main entity and
            // aliasName stays empty.
            if (string.IsNullOrEmpty(entityName))
            {
                entityName = selectStatement.UsedDatabaseObjects[0].FullName.QualifiedNameForServer.Trim();
            }

            _queryExpressionHelper = new QueryExpressionHelper(entityName);
                        
            #region Build Query
            //Place coulumns in columnstatistics

            //Get Columns form fromclause and place them in columnstatistics
            for (var i = selectStatement.OutputColumns.Count - 1; i != -1; i--)
            {
                // Output columns are scanned from last to first. A column belongs to the main
                // entity when its object name matches and its alias equals aliasName or is empty.
                // Joined columns are picked up later by LoadLinks.
                var qualifiedname = selectStatement.OutputColumns[i].ObjectName.Trim();
                var qualifiedAlias = selectStatement.OutputColumns[i].ObjectAlias.Trim();
                

                if (qualifiedname == entityName)
                {
                    if (qualifiedAlias == aliasName || qualifiedAlias == string.Empty)
                    {
                        //put main entity columns in columnstatistics
                        try
                        {
                            _queryExpressionHelper.Columns.AddColumn(selectStatement.OutputColumns[i].MetadataField.Name.QualifiedNameForServer);
                        }
                        catch (Exception)
                        {
                            // Any failure while adding the column is rethrown as a plain Exception
                            // that names the column and its object.
                            throw new Exception("Field " + selectStatement.OutputColumns[i].ColumnName + " is missing on object " + selectStatement.OutputColumns[i].ObjectName);
                        }
                    }
                }
            }
            //Check Criteria
            var queryToLoad = _queryBuilder.Query;

            // Joins are read only when the query is a single UnionSubQuery with a non-empty FROM
            // clause. A union of several selects adds no link entities.
            if (queryToLoad.Count == 1 && queryToLoad[0] is UnionSubQuery)
            {
                var subQuery = (UnionSubQuery)queryToLoad[0];

                if (subQuery.FromClause.Count > 0)
                {
                    var datasBase = subQuery.FromClause;
                    // Starting from the main entity's name with an empty alias matches only links
                    // whose left side has no SQL alias.
                    var links = FindLinkByLeftObject(_queryExpressionHelper.LinkEntities.FromEntityName, string.Empty, datasBase.Links);
                    //Load all links recursively
                    LoadLinks(_queryExpressionHelper.LinkEntities, links, datasBase.Links);

                  
                }
            }

            // Criteria come from the first SELECT found in the result tree. LoadFilter receives
            // the main entity name and aliasName so it can pick that entity's conditions.
            var select = FindFirstSelect(_queryBuilder.ResultQueryAST);

            if (select.Where != null)
            {
                LoadFilter(_queryExpressionHelper.Criteria, select.Where, entityName, aliasName);
            }

            #endregion
        }

        /// <summary>
        /// Always rebuilds the query first. It then makes one column per main attribute with square
        /// brackets removed, so "[name]" becomes "name", followed by the link entity columns. A
        /// repeated name makes DataTable.Columns.Add throw DuplicateNameException.
        /// </summary>
        public DataTable GetSchema()
        {
            CreateQueryBuilder();
            var dt = new DataTable();

            foreach (string attribute in _queryExpressionHelper.Columns.Attributes)
            {
                dt.Columns.Add(attribute.Replace("[", "").Replace("]",""));
            }
            AddLinkEntityAttributes(ref dt, _queryExpressionHelper.LinkEntities);
            return dt;
        }

        /// <summary>
        /// Adds columns depth first, named prefix.attribute, where the prefix is the link alias or,
        /// when that is empty, the target entity name. For example, alias "c" and attribute
        /// "fullname" give "c.fullname". Brackets are not stripped here.
        /// </summary>
        private void AddLinkEntityAttributes(ref DataTable table, LinkEntityHelperCollection linkedEntities)
        {
            foreach (LinkEntityHelper linkEntity in linkedEntities)
            {
                foreach (var attribute in linkEntity.Columns.Attributes)
                {
                    if (!string.IsNullOrEmpty(linkEntity.Alias))
                    {
                        table.Columns.Add(linkEntity.Alias + "." + attribute);
                    }
                    else
                    {
                        table.Columns.Add(linkEntity.ToEntityName + "." + attribute);
                    }
                }

                AddLinkEntityAttributes(ref table, linkEntity.LinkEntities);
            }

            
        }

        #region Helpers
        /// <summary>
        /// Keeps links whose left side is a plain table object named leftTableName, compared after
        /// trimming. The alias must also fit: either the link's left alias is empty and
        /// leftAliasName is empty or equals the table name, or both aliases are equal. So
        /// ("contact", "contact") matches an unaliased contact link, while ("contact", "c") matches
        /// only a left alias "c".
        /// </summary>
        public static List<Link> FindLinkByLeftObject(string leftTableName, string leftAliasName, List<Link> linksToSearch)
        {
            var foundLinks = new List<Link>();
            foreach (var link in linksToSearch)
            {
                if (link.LeftDatasource is DataSourceObject)
                {
                    var datasource = (DataSourceObject)link.LeftDatasource;
                    if (datasource.DatabaseObject.NonQualifiedNameNames.Trim() == leftTableName.Trim())
                    {
                        if ((string.IsNullOrEmpty(link.LeftDatasource.Alias.Trim()) &&
                             ((string.IsNullOrEmpty(leftAliasName.Trim()) || leftAliasName.Trim() == datasource.DatabaseObject.NonQualifiedNameNames.Trim())))
                            || (link.LeftDatasource.Alias.Trim() == leftAliasName.Trim()))
                        {
                            foundLinks.Add(link);
                        }
                    }
                }
            }

            return foundLinks;
        }

        /// <summary>
        /// Matches only on the right object's NameStr after trimming and ignores aliases, so every
        /// join into the same entity is returned.
        /// </summary>
        public static List<Link> FindLinkByRightObject(string rightEntity, List<Link> linksToSearch)
        {
            var foundLinks = new List<Link>();
            foreach (var link in linksToSearch)
            {
                if (link.RightDatasource.MetadataObject.NameStr.Trim() == rightEntity.Trim())
                {
                    foundLinks.Add(link);
                }
            }

            return foundLinks;
        }

        /// <summary>
        /// For each link, adds a link entity under helperCollection, loads its criteria and
        /// columns, then recurses into the links that start from it. The resulting nesting mirrors
        /// the join chain. Recursion ends only when no link starts from the new entity and alias,
        /// so the joins must not form a cycle.
        /// </summary>
        private void LoadLinks(LinkEntityHelperCollection helperCollection, List<Link> foundlinks, List<Link> allLinks)
        {

            foreach (var link in foundlinks)
            {
                // The right side is expected to be a table object; any other data source type
                // gives null here.
                var rightTable = link.RightDatasource as DataSourceObject;



                var newLink = helperCollection.AddLink(link.LeftField.NonQualifiedNameNames,
                                                              rightTable.DatabaseObject.NonQualifiedNameNames,
                                                              link.RightField.NonQualifiedNameNames,
                                                              ConvertOperator(link),
                                                              rightTable.DatabaseObject.QualifiedName);

                //Set Alias
                if (link.RightDatasource.Alias.Trim() != string.Empty)
                {
                    // The link alias is the SQL alias when one is given, otherwise the entity
                    // name. The recursive search below uses this value as the left alias.
                    newLink.Alias = rightTable.Alias.Trim();
                }
                else
                    newLink.Alias = rightTable.DatabaseObject.NonQualifiedNameNames.Trim();

                //Find Criteria
                var select = FindFirstSelect(_queryBuilder.ResultQueryAST);

                // The whole WHERE clause is passed again for each link. As for the main entity,
                // the link's entity name and alias tell LoadFilter which conditions to take.
                if (select.Where != null)
                {
                    LoadFilter(newLink.Criteria, select.Where, rightTable.DatabaseObject.NonQualifiedNameNames.Trim(), newLink.Alias);
                }



                //Find attributes
                for (var i = _queryBuilder.QueryStatistics.OutputColumns.Count - 1; i != -1; i--)
                {
                    // A column belongs to this link when both its object name and its alias match
                    // the right table. The raw alias is compared, so an unaliased join matches
                    // columns with an empty alias.
                    if (_queryBuilder.QueryStatistics.OutputColumns[i].ObjectName.Trim() == rightTable.DatabaseObject.NonQualifiedNameNames.Trim() &&
                        _queryBuilder.QueryStatistics.OutputColumns[i].ObjectAlias.Trim() == rightTable.Alias.Trim())
                    {
                        // A column of an entity with the main entity's name is added only when it
                        // carries an alias. This keeps the unaliased main-entity columns already
                        // collected by CreateQueryBuilder from being repeated.
                        if (_queryBuilder.QueryStatistics.OutputColumns[i].ObjectName.Trim() != _queryExpressionHelper.EntityName
                            || !string.IsNullOrEmpty(_queryBuilder.QueryStatistics.OutputColumns[i].ObjectAlias.Trim()))
                            newLink.Columns.AddColumn(_queryBuilder.QueryStatistics.OutputColumns[i].ColumnName.Trim());
                    }
                }

                //Find next links 
                var foundLinks = FindLinkByLeftObject(newLink.ToEntityName, newLink.Alias, allLinks);
                LoadLinks(newLink.LinkEntities, foundLinks, allLinks);

            }
        }



        /// <summary>
        /// Mandatory on both sides gives Inner, and one optional side, on either side, gives
        /// LeftOuter. Both optional gives Natural, and any other combination falls back to Inner.
        /// </summary>
        private static JoinOperator ConvertOperator(Link link)
        {
            if (link.LeftType == LinkSideType.Inner && link.RightType == LinkSideType.Inner)
                return JoinOperator.Inner;
            if (link.LeftType == LinkSideType.Inner && link.RightType == LinkSideType.Outer)
                return JoinOperator.LeftOuter;
            if (link.LeftType == LinkSideType.Outer && link.RightType == LinkSideType.Inner)
                return JoinOperator.LeftOuter;
            if (link.LeftType == LinkSideType.Outer && link.RightType == LinkSideType.Outer)
                return JoinOperator.Natural;

            return JoinOperator.Inner;
        }

        /// <summary>
        /// Returns true for binary operators, IS NULL and IS NOT NULL, BETWEEN and NOT expressions;
        /// every other expression gives false.
        /// </summary>
        private bool ExpressionIsOperator(SQLExpressionItem condition)
        {
            if (condition is SQLExpressionOperatorBinary)
                return true;

            if (condition is SQLExpressionNotNull || condition is SQLExpressionIsNull)
                return true;

            if (condition is SQLExpressionBetween)
                return true;

            return condition is SQLExpressionNot;
        }

        /// <summary>
        /// Searches depth first in index order, descending into nested groups, and returns the
        /// first SELECT found. Returns null when the tree holds none.
        /// </summary>
        private static SQLSubQuerySelectExpression FindFirstSelect(SQLSubQueryExpressions queryGroup)
        {
            SQLSubQuerySelectExpression foundItem = null;

            for (var i = 0; i < queryGroup.Count; i++)
            {
                if (queryGroup[i] is SQLSubQuerySelectExpression)
                {
                    return (SQLSubQuerySelectExpression)queryGroup[i];
                }

                if (queryGroup[i] is SQLSubQueryExpressions)
                {
                    foundItem = FindFirstSelect((SQLSubQueryExpressions)queryGroup[i]);

                    if (foundItem != null)
                        return foundItem;
                }
            }

            return foundItem;
        }

        #endregion
    }
}
