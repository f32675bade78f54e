/*
 * Sets up and maintains change tracking in a CRM organisation through the shared
 * OrganizationProxy, and every method except PublishChangeComponents assigns OrganizationName
 * before its first proxy call. ManageChangeTable is the entry point for an entity: it calls
 * ManageStandardeOneChangeObjects to make sure the global change-type option set and the change
 * master entity exist, then validates or creates that entity's change table.
 * UpdateChangeMasterRecord and RemoveChangeMasterRecord keep one master record per map, holding
 * the entity name, create/update/delete flags and a fields filter. The remaining methods read,
 * update, delete or publish the tracking records and customizations those tables hold.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;

using CrmSdk;
using Label = Microsoft.Xrm.Sdk.Label;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Crm.Sdk.Messages;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class Helper : IDisposable
    {
        /// <summary>
        /// Deletes the tracking records whose primary key is in forDelete. The key column name is
        /// the table name plus "id", so a table named "x" is filtered on "xid". Records are fetched
        /// first and then deleted one request at a time, with no try block. A failure partway
        /// through leaves the earlier deletions done and lets the exception reach the caller.
        /// </summary>
        public void HandleDeleteSelectedChangeTransactions(string organization, List<string> forDelete, string trackTableName)
        {
            OrganizationName = organization;

            // Find the selected change records
            var condition = new ConditionExpression(trackTableName + "id", ConditionOperator.In, forDelete);
            var query = new FilterExpression(LogicalOperator.And);
            query.Conditions.Add(condition);

            var trackingQuery = new QueryExpression(trackTableName) { Criteria = query };

            // The In condition matches every listed id at once, so a single query gathers all the
            // targets before any delete is sent.
            var trackingResponse = OrganizationProxy.RetrieveMultipleAllPages(trackingQuery);

            if (trackingResponse.Entities.Count > 0)
            {
                foreach (Entity entity in trackingResponse.Entities)
                {
                    var deleteRequest = new DeleteRequest
                    {
                        Target = entity.ToEntityReference()
                    };
                    OrganizationProxy.Execute(deleteRequest);
                }
            }
        }

        /// <summary>
        /// Looks up one tracking record by its id value. The filter column is built from the table
        /// name, so trackTableName "x" queries entity "x" on column "new_xtrackingid".
        /// </summary>
        public Entity GetChangeTrackingRecord(string organization, string trackTableName, string id)
        {
            OrganizationName = organization;

            // Find the change record with the given id
            var condition = new ConditionExpression(String.Format("new_{0}trackingid", trackTableName), ConditionOperator.Equal, id);
            var query = new FilterExpression(LogicalOperator.And);
            query.Conditions.Add(condition);

            var trackingQuery = new QueryExpression(trackTableName) { Criteria = query };

            // Uses a plain RetrieveMultiple and returns the first match, or null when nothing
            // matches, so callers must check for null.
            var trackingResponse = OrganizationProxy.RetrieveMultiple(trackingQuery);

            if (trackingResponse.Entities.Count > 0)
            {
                return trackingResponse.Entities[0];
            }
            return null;
        }

        /// <summary>
        /// Adds or updates the master record for a map, keyed on the map value alone. The first
        /// record with that map is overwritten with the given entity, flags and fields. If none
        /// exists, a new one is created that also stores the map. The display name joins entity and
        /// map, so entity "account" and map "M1" give "account - M1".
        /// </summary>
        public bool UpdateChangeMasterRecord(string organization, string entity, string map, bool isCreate, bool isUpdate, bool isDelete, string fields)
        {
            // Assigned before the proxy is used, as in the other methods that take an
            // organization.
            OrganizationName = organization;
            try
            {
                var query = new QueryExpression(LANLERA_CHANGE_MASTER_TABLE) { ColumnSet = new ColumnSet(true) };
                query.Criteria.AddCondition(new ConditionExpression(LANLERA_CHANGE_MASTER_MAP, ConditionOperator.Equal, map));
                var results = OrganizationProxy.RetrieveMultiple(query);

                if (results.Entities.Count > 0)
                {
                    var e = results.Entities[0];
                    e[LANLERA_CHANGE_MASTER_NAME] = entity + " - " + map;
                    e[LANLERA_CHANGE_MASTER_ENTITY] = entity;
                    e[LANLERA_CHANGE_MASTER_ISCREATE] = isCreate;
                    e[LANLERA_CHANGE_MASTER_ISUPDATE] = isUpdate;
                    e[LANLERA_CHANGE_MASTER_ISDELETE] = isDelete;
                    e[LANLERA_CHANGE_MASTER_FIELDS] = fields;

                    // Update new update request
                    var updateRequest = new UpdateRequest { Target = e };
                    // Passes the helper's SuppressDuplicateDetection setting to CRM as a request
                    // parameter, so duplicate-detection rules apply or not according to that
                    // setting. The create branch below does the same.
                    updateRequest["SuppressDuplicateDetection"] = SuppressDuplicateDetection;

                    // Execute update
                    var response = (UpdateResponse)OrganizationProxy.Execute(updateRequest);
                }
                else
                {
                    // The create branch also writes the map column, because the later lookup keys
                    // on it and the update branch never rewrites it.
                    var e = new Entity(LANLERA_CHANGE_MASTER_TABLE);
                    e[LANLERA_CHANGE_MASTER_NAME] = entity + " - " + map;
                    e[LANLERA_CHANGE_MASTER_MAP] = map;
                    e[LANLERA_CHANGE_MASTER_ENTITY] = entity;
                    e[LANLERA_CHANGE_MASTER_ISCREATE] = isCreate;
                    e[LANLERA_CHANGE_MASTER_ISUPDATE] = isUpdate;
                    e[LANLERA_CHANGE_MASTER_ISDELETE] = isDelete;
                    e[LANLERA_CHANGE_MASTER_FIELDS] = fields;

                    // Create request and create
                    var createRequest = new CreateRequest { Target = e };
                    createRequest["SuppressDuplicateDetection"] = SuppressDuplicateDetection;

                    var response = (CreateResponse)OrganizationProxy.Execute(createRequest);
                }
            }
            catch
            {
                // Failure to update the change master record should not be considered fatal, continued on
            }
            // The catch swallows every exception, so this method returns true whether or not the
            // record was written.
            return true;
        }

        /// <summary>
        /// Deletes the master record for one map on an entity. It reports through the out flags
        /// whether any other map on the same entity still watches creates, updates or deletes.
        /// Example: map A watches creates and map B watches updates and deletes, both on "account".
        /// Removing A deletes A's record and returns moreCreate false, moreUpdate true and
        /// moreDelete true.
        /// </summary>
        public void RemoveChangeMasterRecord(string organization, string entity, string map, out bool moreCreate, out bool moreUpdate, out bool moreDelete)
        {
            OrganizationName = organization;
            // The flags are cleared before the try block, and any failure in the query or a
            // delete is passed on to the caller.
            moreCreate = false;
            moreUpdate = false;
            moreDelete = false;
            try
            {
                var query = new QueryExpression(LANLERA_CHANGE_MASTER_TABLE) { ColumnSet = new ColumnSet(true) };
                query.Criteria.AddCondition(new ConditionExpression(LANLERA_CHANGE_MASTER_ENTITY, ConditionOperator.Equal, entity));
                var results = OrganizationProxy.RetrieveMultiple(query);
                // One pass does two jobs: it deletes records whose map matches, and it ORs the
                // flags of every other map on the entity. Several records for the same map would
                // all be deleted.
                foreach (var e in results.Entities)
                {
                    if (e.Attributes[LANLERA_CHANGE_MASTER_MAP].ToString() == map)
                    {
                        var deleteRequest = new DeleteRequest { Target = e.ToEntityReference() };
                        OrganizationProxy.Execute(deleteRequest);
                    }
                    else
                    {
                        if (e.GetAttributeValue<bool>(LANLERA_CHANGE_MASTER_ISCREATE))
                        {
                            moreCreate = true;
                        }
                        if (e.GetAttributeValue<bool>(LANLERA_CHANGE_MASTER_ISUPDATE))
                        {
                            moreUpdate = true;
                        }
                        if (e.GetAttributeValue<bool>(LANLERA_CHANGE_MASTER_ISDELETE))
                        {
                            moreDelete = true;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Publishes one customization. When isEntity is true it publishes the entity named by
        /// name. Otherwise it always publishes the global change-type option set and ignores name.
        /// It does not assign OrganizationName, so it runs against whatever organization the proxy
        /// was last set to. Exceptions from Execute propagate, and otherwise it returns true.
        /// </summary>
        public bool PublishChangeComponents(string organization, string name, bool isEntity)
        {
            if (isEntity)
            {
                // Create the publish request
                var publish = new PublishXmlRequest
                {
                    ParameterXml = "<importexportxml><entities><entity>" + name + "</entity></entities></importexportxml>"
                };
                OrganizationProxy.Execute(publish);
            }
            else
            {
                // Create the publish request
                var publish = new PublishXmlRequest
                {
                    ParameterXml = "<importexportxml><optionsets><optionset>" + LANLERA_GLOBAL_CHANGE_TYPE + "</optionset></optionsets></importexportxml>"
                };
                OrganizationProxy.Execute(publish);
            }
            return true;
        }

        /// <summary>
        /// Sends the caller's entity as-is in an UpdateRequest, so only the attributes present on
        /// it are written. The entity must carry its id. Errors propagate rather than returning
        /// false.
        /// </summary>
        public bool UpdateCrmChangeRecord(string organization, Entity entity)
        {
            OrganizationName = organization;

            // Perform the update
            var updateRequest = new UpdateRequest
            {
                Target = entity
            };
            OrganizationProxy.Execute(updateRequest);
            return true;
        }

        /// <summary>
        /// Makes sure the shared tracking objects exist. Each region probes for its object, and any
        /// exception from the probe is taken to mean the object is absent, which starts creation.
        /// The creation steps themselves are not guarded, so their failures reach the caller. When
        /// both objects already exist, the method makes only the two lookups and returns true.
        /// </summary>
        public bool ManageStandardeOneChangeObjects(string organization)
        {
            OrganizationName = organization;

            #region `eones_changetype` option set

            try
            {
                // Retrieving an option set that does not exist throws, which sends control to the
                // catch that builds it. The response itself is not used.
                var retrieveRequest = new RetrieveOptionSetRequest { Name = LANLERA_GLOBAL_CHANGE_TYPE };
                var retrieveResponse = (RetrieveOptionSetResponse)OrganizationProxy.Execute(retrieveRequest);
            }
            catch
            {
                var os = new OptionSetMetadata
                {
                    Name = LANLERA_GLOBAL_CHANGE_TYPE,
                    DisplayName = new Label("Change Type", 1033),
                    Description = new Label("Type of change that created this record", 1033),
                    IsGlobal = true,
                    OptionSetType = OptionSetType.Picklist
                };
                // The three options use the CREATE, UPDATE and DELETE constants as their values.
                // Change records refer to those values, so they must not be changed once deployed.
                // Every label uses language code 1033.
                os.Options.Add(new OptionMetadata(new Label("Create", 1033), LANLERA_GLOBAL_CHANGE_TYPE_CREATE));
                os.Options.Add(new OptionMetadata(new Label("Update", 1033), LANLERA_GLOBAL_CHANGE_TYPE_UPDATE));
                os.Options.Add(new OptionMetadata(new Label("Delete", 1033), LANLERA_GLOBAL_CHANGE_TYPE_DELETE));

                var createOptionSetRequest = new CreateOptionSetRequest
                {
                    OptionSet = os,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                // The option set is added to the solution that GetSolution returns for the
                // publisher, then published with isEntity false so it is usable in the UI.
                OrganizationProxy.Execute(createOptionSetRequest);

                // Publish the option set so it's available in the UI for CRUD
                PublishChangeComponents(organization, LANLERA_GLOBAL_CHANGE_TYPE, false);
            }

            #endregion

            #region `eones_change_master` entity

            try
            {
                // Used only for its exception. A missing master entity throws here and the catch
                // creates it.
                GetEntity(organization, LANLERA_CHANGE_MASTER_TABLE, true);
            }
            catch
            {
                // Create the entity
                var entity = new EntityMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_TABLE,
                    IsActivity = false,
                    DisplayName = new Label("lanleRa Change Master", 1033),
                    DisplayCollectionName = new Label("lanleRa Change Master Records", 1033),
                    Description = new Label("Entity to hold lanleRa change records for PelroTec maps", 1033),
                    OwnershipType = OwnershipTypes.UserOwned
                };
                // CreateEntityRequest requires a primary name attribute. Names written by
                // UpdateChangeMasterRecord have the form entity + " - " + map, so that pair has to
                // fit within these 100 characters.
                var prim = new StringAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_NAME,
                    Format = StringFormat.Text,
                    MaxLength = 100,
                    DisplayName = new Label("Change Master Name", 1033),
                    Description = new Label("Change Master Name", 1033),
                };
                var createEntityRequest = new CreateEntityRequest
                {
                    Entity = entity,
                    PrimaryAttribute = prim,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                // The entity must exist before any CreateAttributeRequest can target it, so this
                // call comes first. Each attribute below is a separate request against the new
                // entity.
                var response = (CreateEntityResponse)OrganizationProxy.Execute(createEntityRequest);

                // Create the entity name attribute
                var attributeEntityName = new StringAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_ENTITY,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    MaxLength = 255,
                    Format = StringFormat.Text,
                    DisplayName = new Label("Change Entity", 1033),
                };
                // Holds the logical name of the watched entity. RemoveChangeMasterRecord filters
                // on this column.
                var createEntityNameRequest = new CreateAttributeRequest
                {
                    Attribute = attributeEntityName,
                    EntityName = LANLERA_CHANGE_MASTER_TABLE,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                OrganizationProxy.Execute(createEntityNameRequest);

                // Create the map id attribute
                var attributeMapId = new StringAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_MAP,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    MaxLength = 255,
                    Format = StringFormat.Text,
                    DisplayName = new Label("Map Id", 1033),
                };
                // Holds the map identifier. UpdateChangeMasterRecord looks up and upserts on this
                // column, and RemoveChangeMasterRecord matches against it.
                var create = new CreateAttributeRequest
                {
                    Attribute = attributeMapId,
                    EntityName = LANLERA_CHANGE_MASTER_TABLE,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                OrganizationProxy.Execute(create);

                // Create the fields filter attribute
                var attributeFields = new StringAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_FIELDS,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    MaxLength = 4000,
                    Format = StringFormat.TextArea,
                    DisplayName = new Label("Fields Filter", 1033),
                };
                // The fields filter is a text area of up to 4000 characters.
                // UpdateChangeMasterRecord stores the caller's fields string here unchanged.
                var createInt = new CreateAttributeRequest
                {
                    Attribute = attributeFields,
                    EntityName = LANLERA_CHANGE_MASTER_TABLE,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                OrganizationProxy.Execute(createInt);

                // Create boolean for create
                var createBoolean = new BooleanAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_ISCREATE,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    DefaultValue = false,
                    DisplayName = new Label("Is Create", 1033),
                    OptionSet = new BooleanOptionSetMetadata(
                        new OptionMetadata(new Label("True", 1033), 1),
                        new OptionMetadata(new Label("False", 1033), 0))
                };
                // The three flag attributes map True to 1 and False to 0 and default to false.
                // RemoveChangeMasterRecord reads them with GetAttributeValue<bool>, which also
                // yields false when a value is absent.
                var createBooleanRequest = new CreateAttributeRequest
                {
                    Attribute = createBoolean,
                    EntityName = LANLERA_CHANGE_MASTER_TABLE,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                OrganizationProxy.Execute(createBooleanRequest);

                // Create boolean for update
                var updateBoolean = new BooleanAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_ISUPDATE,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    DefaultValue = false,
                    DisplayName = new Label("Is Update", 1033),
                    OptionSet = new BooleanOptionSetMetadata(
                        new OptionMetadata(new Label("True", 1033), 1),
                        new OptionMetadata(new Label("False", 1033), 0))
                };
                var updateBooleanRequest = new CreateAttributeRequest
                {
                    Attribute = updateBoolean,
                    EntityName = LANLERA_CHANGE_MASTER_TABLE,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                OrganizationProxy.Execute(updateBooleanRequest);

                // Create boolean for delete
                var deleteBoolean = new BooleanAttributeMetadata
                {
                    SchemaName = LANLERA_CHANGE_MASTER_ISDELETE,
                    RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.ApplicationRequired),
                    DefaultValue = false,
                    DisplayName = new Label("Is Delete", 1033),
                    OptionSet = new BooleanOptionSetMetadata(
                        new OptionMetadata(new Label("True", 1033), 1),
                        new OptionMetadata(new Label("False", 1033), 0))
                };
                var deleteBooleanRequest = new CreateAttributeRequest
                {
                    Attribute = deleteBoolean,
                    EntityName = LANLERA_CHANGE_MASTER_TABLE,
                    SolutionUniqueName = GetSolution(organization, GetPublisher(organization)).UniqueName
                };
                OrganizationProxy.Execute(deleteBooleanRequest);

                // Publishing happens once, after all attributes exist, so the entity and its
                // columns become available together.
                PublishChangeComponents(organization, LANLERA_CHANGE_MASTER_TABLE, true);
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Ensures the shared objects exist, then handles the change table for one entity. If the
        /// change table is found, it is checked against the source entity's metadata. Missing
        /// fields show an error dialog and return false, and a complete table returns true. If the
        /// lookup fails, the result comes from CreateChangeTable instead.
        /// </summary>
        public bool ManageChangeTable(string organization, string entity)
        {
            ManageStandardeOneChangeObjects(organization);
            // Starts as null so that a failed lookup, swallowed by the empty catch, takes the
            // creation branch below.
            RetrieveEntityResponse changeEntity = null;
            try
            {
                // Any exception from GetEntity is treated as a missing change table, not only a
                // not-found error.
                changeEntity = GetEntity(organization, ChangeTableName(entity), true);
            }
            catch
            {
                // This is fine as it probably just doesn't exist
            }

            if (changeEntity != null)
            {
                RetrieveEntityResponse entityResponse = GetEntity(organization, entity, true);
                // CheckChangeTable returns the missing field names as one string. Empty means the
                // table is complete, and anything else is appended directly to the dialog message.
                string missing = CheckChangeTable(organization, changeEntity, entity, entityResponse.EntityMetadata);
                if (missing != string.Empty)
                {
                    MessageHelper.Show("Change table validation failed. The following field(s) were missing:" + missing, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            else
            {
                return CreateChangeTable(organization, entity);
            }
        }
    }
}
