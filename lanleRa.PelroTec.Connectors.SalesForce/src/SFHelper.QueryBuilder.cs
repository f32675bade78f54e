/*
 * Sets up a visual query builder from the CRM's metadata and keeps its SQL in step with the
 * objects placed on its diagram. SetQueryBuilder loads every queryable object into the builder's
 * metadata container, switches to an event-driven metadata provider, and hooks the add, delete and
 * context-menu events. Each object added after the first must be tied to one already present
 * through a parent and relationship picked in a link form, and the resulting join is inserted into
 * the builder's SQL ahead of any WHERE. Two lists are shared state: described objects and stored
 * join strings. The add handler appends to both, the delete handler prunes both, and
 * SetQueryBuilderObjects rebuilds them from a saved query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json;
using System.Linq.Expressions;
using lanleRa.PelroTec.Engine.QueryBuilder;
using System.Drawing;
using System.Text.RegularExpressions;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public partial class SFHelper : IDisposable
    {
        /// <summary>
        /// Static, so every SFHelper instance in the process shares this one table.
        /// </summary>
        public static Hashtable Cache = new Hashtable();

        #region QueryBuilder

        /// <summary>
        /// Call this before the builder is used, because it resets the described-object list and
        /// subscribes the event handlers. Calling it twice on the same builder subscribes each
        /// handler twice.
        /// </summary>
        public void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            queryBuilderSFObjects = new List<DescribeSObjectResult>();
            queryBuilder.SyntaxProvider = new UniversalSyntaxProvider();
            queryBuilder.UseAltNames = false;
            // While the container is filled by hand, the builder runs offline with no metadata
            // provider. Both settings are switched back once loading ends.
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;

            // EndUpdate sits in the finally, so the container leaves update mode even if filling
            // throws.
            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                // Only queryable objects are listed, ordered by label. _serviceError receives the
                // call's error output.
                List<DescribeGlobalSObjectResult> entities = GetDescribeGlobalSObjectResultList(out _serviceError).Where(g => g.queryable).OrderBy(g => g.label).ToList();
                FillMetaDataContainer(queryBuilder.MetadataContainer, entities);
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }
            queryBuilder.OfflineMode = false;
            // From here on, metadata comes through the event provider instead of being loaded up
            // front.
            queryBuilder.MetadataProvider = new EventMetadataProvider();
            
            queryBuilder.UnionNavBarVisible = false;

            // Zero widths hide the aggregate, grouping and sort columns of the criteria list.
            queryBuilder.CriteriaListOptions.AggregateColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingTypeColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortOrderColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortTypeColumnWidth = 0;

            queryBuilder.ValidateContextMenu += new PopupMenuEventHandler(QueryBuilderValidateContextMenu);
            queryBuilder.DiagramObjectAdding += new DiagramObjectAddingEventHandler(queryBuilder_DiagramObjectAdding);
            queryBuilder.DiagramObjectDeleting += new DiagramObjectDeletingEventHandler(queryBuilder_DiagramObjectDeleting);

            // Kept so the add handler can read and rewrite the builder's SQL text.
            _queryBuilder = queryBuilder;
        }

        /// <summary>
        /// Reverses what the add handler recorded for a removed data source. It drops the first
        /// described object whose name equals the source's qualified name, and every stored join
        /// string whose text contains the source's alias.
        /// </summary>
        private void queryBuilder_DiagramObjectDeleting(UnionSubQuery query, DataSource datasource, ref bool abort)
        {
            DescribeSObjectResult removeSFObject = null;
            foreach (DescribeSObjectResult sfObject in queryBuilderSFObjects)
            {
                if (sfObject.name == datasource.MetadataObject.FullName.QualifiedName.Replace("[", "").Replace("]", ""))
                {
                    removeSFObject = sfObject;
                    break;
                }
            }
            if (removeSFObject != null)
            {
                queryBuilderSFObjects.Remove(removeSFObject);
            }
            // Matches are collected first, because removing from _links inside its own foreach
            // would throw.
            List<string> removeLinks = new List<string>();
            foreach (string link in _links)
            {
                if (link.Contains(datasource.Alias.ToString()))
                {
                    removeLinks.Add(link);
                }
            }
            foreach (string link in removeLinks)
            {
                _links.Remove(link);
            }
        }

        /// <summary>
        /// Rebuilds the described-object list from a saved query and clears the join list, so later
        /// adds are checked against the objects the query already uses. A null or empty query
        /// leaves both lists empty.
        /// </summary>
        public void SetQueryBuilderObjects(string query)
        {
            queryBuilderSFObjects = new List<DescribeSObjectResult>();
            _links = new List<string>();
            if (string.IsNullOrEmpty(query))
            {
                return;
            }
            foreach (string sfObjectName in ParseQueryForSFObjects(query))
            {
                try
                {
                    // A name that cannot be described, or whose lookup throws, is skipped and the
                    // rest are still loaded.
                    DescribeSObjectResult sfObject = GetSFObjectByName(sfObjectName.Trim(), out _serviceError);
                    if (sfObject != null)
                    {
                        queryBuilderSFObjects.Add(sfObject);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Pulls object names out of the FROM part of a query. It takes the text from FROM up to
        /// WHERE, or to the end, and strips the brackets. If that text has no "x.y = z.w" pattern,
        /// the whole text is taken as one object. Otherwise the prefix on each side of every such
        /// condition is collected once. For example, "Account INNER JOIN Contact ON Account.Id =
        /// Contact.AccountId" yields Account, then Contact.
        /// </summary>
        private List<string> ParseQueryForSFObjects(string query)
        {
            List<string> objects = new List<string>();
            string fromObjects;
            if (query.IndexOf("WHERE") != -1)
            {
                fromObjects = query.Substring(query.IndexOf("FROM "),
                    query.IndexOf("WHERE ") - query.IndexOf("FROM ")).Replace("[", "").Replace("]", "");
            }
            else
            {
                fromObjects = query.Substring(query.IndexOf("FROM ") + 5).Replace("[", "").Replace("]", "");
            }
            fromObjects = fromObjects.Replace("FROM ", "").Replace("from ", "");
            Regex reg = new Regex(@" \w+.\w+ = \w+.\w+");
            MatchCollection matches = reg.Matches(fromObjects);
            if (matches.Count == 0 && fromObjects != string.Empty)
            {
                objects.Add(fromObjects);
            }
            else 
            {
                foreach (Match match in matches)
                {
                    // Conditions containing true or false literals are skipped, so boolean filters
                    // are not read as joins.
                    if (!match.Value.ToLower().Contains(" true ") && !match.Value.ToLower().Contains(" false "))
                    {
                        // The left prefix is the text before the first dot, and the right prefix
                        // is the text between " = " and the next dot.
                        string forignKey = match.Value.Trim().Substring(0, match.Value.Trim().IndexOf("."));
                        string objectName = match.Value.Trim().Substring(match.Value.Trim().IndexOf(" = ") + 3);
                        objectName = objectName.Substring(0, objectName.IndexOf("."));
                        if (!objects.Contains(forignKey))
                        {
                            objects.Add(forignKey);
                        }
                        if (!objects.Contains(objectName))
                        {
                            objects.Add(objectName);
                        }
                    }
                }
            }
            return objects;
        }

        /// <summary>
        /// Runs when an object is dropped on the diagram. The first object is only recorded. Any
        /// later object must be linked to one already present: the link form yields a parent label
        /// and relationship name, the relationship is looked up among the parent's child
        /// relationships and then its reference fields, and a join is built, checked against
        /// _links, stored and inserted into the SQL. Setting abort keeps the object off the
        /// diagram.
        /// </summary>
        private void queryBuilder_DiagramObjectAdding(SQLFromSource fromobject, System.Drawing.Point pos, ref bool abort)
        {
            if (queryBuilderSFObjects == null)
            {
                queryBuilderSFObjects = new List<DescribeSObjectResult>();
            }
            if (_links == null)
            {
                _links = new List<string>();
            }
            // Brackets are stripped so that the bracketed [Case] table resolves to Case.
            string addedObject = fromobject.MetadataObject.FullName.QualifiedName.Replace("[", "").Replace("]", "");
            DescribeSObjectResult sfAddedObject = GetSFObjectByName(addedObject, out _serviceError);

            if (queryBuilderSFObjects.Count == 0)
            {
                queryBuilderSFObjects.Add(sfAddedObject);
                return;
            }
            string parentName;
            string relationshipName;
            // Only the parentName and relationshipName out values are used, and the form is
            // disposed at once.
            FormSalesForceLinks salesForceLinks = new FormSalesForceLinks(
                queryBuilderSFObjects, addedObject, out parentName, out relationshipName);
            salesForceLinks.Dispose();
            // An empty parent or relationship from the form cancels the add.
            if (string.IsNullOrEmpty(parentName) || string.IsNullOrEmpty(relationshipName))
            {
                abort = true;
                XtraMessageBox.Show(string.Format("the entity {0} will not be added to the query", addedObject),
                    "SalesForce Query", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DescribeSObjectResult sfParentObject = null;
            foreach (DescribeSObjectResult sfObject in queryBuilderSFObjects)
            {
                // The form's parent value is compared with object labels, not API names.
                if (sfObject.label == parentName)
                {
                    sfParentObject = sfObject;
                    break;
                }
            }
            if (sfParentObject == null)
            {
                abort = true;
                XtraMessageBox.Show("Could not find parent object", "SalesForce Query", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ChildRelationship salesForceLink = null;
            if (sfParentObject.childRelationships != null)
            {
                foreach (ChildRelationship sfLink in sfParentObject.childRelationships)
                {
                    if (sfLink.relationshipName == relationshipName)
                    {
                        salesForceLink = sfLink;
                        break;
                    }
                }
            }
            Field foreignKeyField = null;
            // A relationship name that is not a child relationship is looked up instead as a
            // reference field on the parent with that exact name.
            if (salesForceLink == null)
            {
                foreach (Field sfField in sfParentObject.fields.Where(t => t.type == SalesForceEnterpriseService.fieldType.reference))
                {
                    if (sfField.name == relationshipName)
                    {
                        foreignKeyField = sfField;
                        break;
                    }
                }
            }
            // A second instance of an object already in the list needs an alias. The first join of
            // an object uses bracketed names only.
            bool objectAlreadyAdded = queryBuilderSFObjects.Where(x => x.name == addedObject).Count() > 0;
            string soql = string.Empty;
            string asSoql = string.Empty;
            if (!objectAlreadyAdded)
            {
                if (salesForceLink == null)
                {
                    // CreatedBy, LastModifiedBy and Owner join the parent's matching Id field to
                    // the added object's Id. For example, CreatedBy gives "INNER JOIN [User] ON
                    // [Account].CreatedById = [User].Id".
                    switch (relationshipName)
                    {
                        case "CreatedBy":
                            soql = string.Format("INNER JOIN  [{0}] ON [{1}].{2} = [{0}].{3} ",
                                addedObject, sfParentObject.name, "CreatedById", "Id");
                            break;
                        case "LastModifiedBy":
                            soql = string.Format("INNER JOIN  [{0}] ON [{1}].{2} = [{0}].{3} ",
                                addedObject, sfParentObject.name, "LastModifiedById", "Id");
                            break;
                        case "Owner":
                            soql = string.Format("INNER JOIN  [{0}] ON [{1}].[{2}] = {0}.{3} ",
                                addedObject, sfParentObject.name, "OwnerId", "Id");
                            break;
                        default:
                            if (foreignKeyField != null)
                            {
                                soql = string.Format("INNER JOIN [{0}] ON [{1}].{2} = [{0}].{3} ",
                                    addedObject, sfParentObject.name, foreignKeyField.name, "Id");
                            }
                            else
                            {
                                abort = true;
                                XtraMessageBox.Show(string.Format("Failed to create a relationship between {0} and {1}",
                                    sfParentObject.name, addedObject), "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                else
                {
                    // A child relationship joins the parent's Id to the relationship's field on
                    // the added object. For example: "LEFT JOIN [Contact] ON [Account].Id =
                    // [Contact].AccountId".
                    soql = string.Format("LEFT JOIN  [{0}] ON [{1}].{2} = [{3}].{4} ",
                        addedObject, sfParentObject.name, "Id", addedObject, salesForceLink.field);

                }
            }
            else
            {
                // The alias is the object name plus the number of instances already listed. If
                // that alias already appears in the SQL, the lowest unused suffix from 1 upward is
                // taken instead. With one User present, the first try is User1; if the SQL holds
                // User1 but not User2, the alias becomes User2.
                string alias = addedObject + queryBuilderSFObjects.Where(x => x.name == addedObject).Count();
                if (_queryBuilder.SQL.Contains(alias))
                {
                    int i = 1;
                    while (_queryBuilder.SQL.Contains(addedObject + i))
                    {
                        i++;
                    }
                    alias = addedObject + i;
                }
                if (salesForceLink == null)
                {
                    switch (relationshipName)
                    {
                        case "CreatedBy":
                            soql = string.Format("INNER JOIN  {0} {1} ON {2}.{3} = {1}.{4} ",
                                addedObject, alias, sfParentObject.name, "CreatedById", "Id");
                            // asSoql holds the same join without the alias and is compared with
                            // the stored joins alongside soql.
                            asSoql = string.Format("INNER JOIN  [{0}] ON [{1}].{2} = [{0}].{3} ",
                                addedObject, sfParentObject.name, "CreatedById", "Id");
                            break;
                        case "LastModifiedBy":
                            soql = string.Format("INNER JOIN  {0} {1} ON {2}.{3} = {1}.{4} ",
                                addedObject, alias, sfParentObject.name, "LastModifiedById", "Id");
                            asSoql = string.Format("INNER JOIN  [{0}] ON [{1}].{2} = [{0}].{3} ",
                                addedObject, sfParentObject.name, "LastModifiedById", "Id");
                            break;
                        case "Owner":
                            soql = string.Format("INNER JOIN  {0} {1} ON {2}.{3} = {1}.{4} ",
                                addedObject, alias, sfParentObject.name, "OwnerId", "Id");
                            asSoql = string.Format("INNER JOIN  [{0}] ON [{1}].[{2}] = {0}.{3} ",
                                addedObject, sfParentObject.name, "OwnerId", "Id");
                            break;
                        default:
                            if (foreignKeyField != null)
                            {
                                soql = string.Format("INNER JOIN  {0} {1} ON {2}.{3} = {1}.{4} ",
                                    addedObject, alias, sfParentObject.name, foreignKeyField.name, "Id");
                                asSoql = string.Format("INNER JOIN [{0}] ON [{1}].{2} = [{0}].{3} ",
                                    addedObject, sfParentObject.name, foreignKeyField.name, "Id");
                            }
                            else
                            {
                                abort = true;
                                XtraMessageBox.Show(string.Format("Failed to create a relationship between {0} and {1}",
                                    sfParentObject.name, addedObject), "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                else
                {
                    soql = string.Format("INNER JOIN  {0} {1} ON {2}.{3} = {1}.{4} ",
                        addedObject, alias, sfParentObject.name, "Id", salesForceLink.field);

                    asSoql = string.Format("LEFT JOIN  [{0}] ON [{1}].{2} = [{3}].{4} ",
                        addedObject, sfParentObject.name, "Id", addedObject, salesForceLink.field);
                }
            }
            // The same relationship may be joined only once, judged by exact text match against
            // the stored joins.
            if (_links.Contains(soql) || _links.Contains(asSoql))
            {
                abort = true;
                XtraMessageBox.Show("SalesForce Object Query Lanquage (SOQL) does not allow the addition of an entity relationship more than once. Entity " +
                        addedObject + "." + relationshipName + " will not be added",
                    "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only soql is stored; asSoql serves solely for the duplicate check.
            _links.Add(soql);

            string sqlUpdate = _queryBuilder.SQL;
            // The join is inserted before the first "where " (case-insensitive) so existing
            // filters stay last. Without a where, it is appended to the end.
            if (sqlUpdate.ToLower().Contains("where "))
            {
                sqlUpdate = sqlUpdate.Insert(sqlUpdate.ToLower().IndexOf("where "), soql);
            }
            else 
            {
                sqlUpdate = sqlUpdate + " " + soql;
            }

            _queryBuilder.SQL = sqlUpdate;
            // The object is recorded last, so an aborted add never enters the list.
            queryBuilderSFObjects.Add(sfAddedObject);
        }

        /// <summary>
        /// Hides menu entries by fixed position. It hides the first item while a criteria grid cell
        /// is being edited, and the second and third on a union subquery's diagram. The menus must
        /// have at least that many items.
        /// </summary>
        public void QueryBuilderValidateContextMenu(System.Windows.Forms.Control control, ControlOwner owner, System.Windows.Forms.ContextMenu menu)
        {
            if (control is DataGridViewTextBoxEditingControl || control is DataGridViewComboBoxEditingControl)
            {
                if (owner is CriteriaItem)
                {
                    menu.MenuItems[0].Visible = false;
                    return;
                }
            }
            if (control is DiagramPane)
            {
                if (owner is UnionSubQuery)
                {
                    menu.MenuItems[1].Visible = false;
                    menu.MenuItems[2].Visible = false;
                }
            }
        }

        /// <summary>
        /// Adds one table per entity, in list order. No fields are added here.
        /// </summary>
        public void FillMetaDataContainer(MetadataContainer container, List<DescribeGlobalSObjectResult> entities)
        {
            foreach (DescribeGlobalSObjectResult entity in entities)
            {
                AddEntityToMetaData(container, entity.name, entity.label);
            }
        }

        

        /// <summary>
        /// Adds entity to container
        /// </summary>
        /// <param name="container"></param>
        /// <param name="entityName">entity name</param>
        /// <param name="displayName">entity label</param>
        public MetadataTable AddEntityToMetaData(MetadataContainer container, string entityName, string displayName)
        {
            // Case is the only name added in brackets. Callers strip brackets before describing an
            // object, so it still resolves as Case.
            if (entityName == "Case")
            {
                entityName = "[Case]";
            }
            MetadataTable MT = container.AddTable("", entityName, false, null);
            MT.AltName = displayName.Trim();
            return MT;
        }

        /// <summary>
        /// Add all the attributes in a table
        /// </summary>
        /// <param name="dataObject">Entity table</param>
        public void FillMetaDataTable(MetadataObject dataObject)
        {
            // Brackets are stripped before the lookup, and base64 fields are left out of the
            // table.
            DescribeSObjectResult sfObject = GetSFObjectByName(dataObject.FullName.QualifiedName.Replace("[", "").Replace("]", ""), out _serviceError);
            foreach (Field field in sfObject.fields)
            {
                if (field.type != fieldType.base64)
                {
                    AddFieldToTable(dataObject, field.name, field.label, field.type);
                }
            }
            UpdateLinksForSelectedObjects(sfObject);
        }

        public MetadataField AddFieldToTable(MetadataObject table, string attribute, string attributeName, fieldType fieldType)
        {
            MetadataField field = table.Fields.AddField(attribute);
            field.AltName = attributeName;
            // Only a field named exactly Id is marked as the primary key.
            if (field.Name.QualifiedName == "Id")
            {
                field.PrimaryKey = true;
            }
            // Stores the enum member's name as text, for example "reference".
            field.FieldTypeName = fieldType.ToString();

            return field;
        }

        public void UpdateLinksForSelectedObjects(DescribeSObjectResult result)
        {
        }

        #endregion

        public List<string> GetColumnsNamesFromSoql(string query)
        {
            return new List<string>();
        }

        #region Disposable

        /// <summary>
        /// Drops the service reference, then calls ClearCache with false.
        /// </summary>
        public void Dispose()
        {
            _service = null;

            ClearCache(false);
        }

        #endregion

        /// <summary>
        /// The operation requested for an outgoing record, carried by SFSendObject.SFUpdateType.
        /// </summary>
        public enum UpdateType
        {
            create,
            update,
            delete,
            upsert
        }
    }
}
