/*
 * Creates, assigns and sets the state of CRM records through OrganizationProxy, and builds the
 * mapping lines and attribute tables the connector uses to map data. Most public methods assign
 * OrganizationName first, before any call on the proxy. Map lines and attribute tables combine
 * organization metadata from GetEntity and GetAttributesDataTable with message definitions read
 * from the local store by HQL queries through EntityBase. Message lists are cached per key, so
 * later calls skip the store. SDK request objects can be created from a type name and run through
 * InvokeOrganizationRequest, and the delete handlers remove change-tracking records older than a
 * given number of days.
 */
using lanleRa.PelroTec.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using AssignRequest = Microsoft.Crm.Sdk.Messages.AssignRequest;
using SetStateRequest = Microsoft.Crm.Sdk.Messages.SetStateRequest;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class Helper : IDisposable
    {
        /// <summary>
        /// Creates one record from message.Entity with up to three requests: CreateRequest, then an
        /// optional AssignRequest, then a SetStateRequest when a state was supplied. The entity is
        /// changed in place, because statecode and statuscode are removed from its attributes
        /// before the create.
        /// </summary>
        public void CreateEntity(string organization, MsCrm2011Message message)
        {

            // Saved so the caller identity can be put back at the end of the method after
            // impersonating the record's creator.
            var oldCallerId = OrganizationProxy.CallerId;

            if (message.Entity.Attributes.ContainsKey("createdby"))
            {
                // The requests below run as the user named in createdby, so the record is created
                // on behalf of that user rather than the connection's own identity.
                OrganizationProxy.CallerId = message.Entity.GetAttributeValue<EntityReference>("createdby").Id;
            }

            // Initialise organization helper
            this.OrganizationName = organization;

            // Prepare for flight
            OptionSetValue state = null;
            OptionSetValue status = null;

            // Handle status and state
            if (message.Entity.Attributes.ContainsKey("statecode"))
            {
                // The state is taken out of the attribute set so it is not sent with the create;
                // it is applied afterwards through SetStateRequest.
                state = message.Entity.GetAttributeValue<OptionSetValue>("statecode");
                message.Entity.Attributes.Remove("statecode");
                // Status is read only when a non-null state exists; a statuscode sent without a
                // statecode stays in the attributes and goes with the create.
                if (message.Entity.Attributes.ContainsKey("statuscode") && state != null)
                {
                    status = message.Entity.GetAttributeValue<OptionSetValue>("statuscode");
                    message.Entity.Attributes.Remove("statuscode");
                }
            }

            // Check if ownership changed
            var ownershipChanged = false;
            // Only when at least one of the four ownership keys is present can the flag be set;
            // with none of them it stays false and no AssignRequest is sent.
            if (message.Entity.Attributes.ContainsKey("owninguser") || message.Entity.Attributes.ContainsKey("ownerid") || message.Entity.Attributes.ContainsKey("owningbusinessunit") || message.Entity.Attributes.ContainsKey("owningteam"))
            {
                if (message.Entity.GetAttributeValue<EntityReference>("owninguser") != null)
                {
                    ownershipChanged = true;
                }
                else if (message.Entity.GetAttributeValue<EntityReference>("ownerid") != null)
                {
                    ownershipChanged = true;
                }
                else if (message.Entity.GetAttributeValue<EntityReference>("owningbusinessunit") != null)
                {
                    ownershipChanged = true;
                }
                else if (message.Entity.GetAttributeValue<EntityReference>("owningteam") != null)
                {
                    ownershipChanged = true;
                }
            }

            try
            {
            // Create the entity
            var request = new CreateRequest();
            request.Target = message.Entity;
            // Passes the helper's SuppressDuplicateDetection property as a request parameter, so
            // that property decides whether the server checks for duplicates on this create.
            request["SuppressDuplicateDetection"] = SuppressDuplicateDetection;

            // The response carries the id of the new record, which the assign and the state change
            // below need.
            var response = (CreateResponse)OrganizationProxy.Execute(request);

            // Change ownership
            if (ownershipChanged)
            {
                // The assignee is chosen in the order owninguser, owningbusinessunit, owningteam,
                // and ownerid only when none of the other three keys is present.
                var assignRequest = new AssignRequest();
                assignRequest.Target = new EntityReference(message.Entity.LogicalName, response.id);
                if (message.Entity.Attributes.ContainsKey("owninguser"))
                {
                    assignRequest.Assignee = message.Entity.GetAttributeValue<EntityReference>("owninguser");
                }
                else if (message.Entity.Attributes.ContainsKey("owningbusinessunit"))
                {
                    assignRequest.Assignee = message.Entity.GetAttributeValue<EntityReference>("owningbusinessunit");
                }
                else if (message.Entity.Attributes.ContainsKey("owningteam"))
                {
                    assignRequest.Assignee = message.Entity.GetAttributeValue<EntityReference>("owningteam");
                }
                else
                {
                    assignRequest.Assignee = message.Entity.GetAttributeValue<EntityReference>("ownerid");
                }
                OrganizationProxy.Execute(assignRequest);
            }

            // Handle status and state
            if (state != null)
            {
                // EntityMoniker is built from response.id, so the state is set on the record just
                // created; Status falls back to an option value of -1 when no statuscode came with
                // the state.
                var setRequest = new SetStateRequest()
                {
                    EntityMoniker = new EntityReference(message.Entity.LogicalName, response.id),
                    State = state,
                    Status = status ?? new OptionSetValue(-1)
                };
                try
                {
                    OrganizationProxy.Execute(setRequest);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            }
            finally
            {
            // Reset caller id
            OrganizationProxy.CallerId = oldCallerId;
            }

        }

        /// <summary>
        /// Builds the mapping lines for a map: one root line per named entity, one line per entity
        /// message when advanced is true, and one line per named metadata request. Both entities
        /// and metaData are comma-separated name lists. The result is sorted by Description before
        /// it is returned, so Sequence records the build order, not the final position.
        /// </summary>
        public List<MapLine> GetDefaultMapLines(string organization, string entities, bool advanced, string metaData, Map map)
        {
            // When both lists are empty there is nothing to map, so an empty list is returned
            // without contacting the organization or the store.
            if (string.IsNullOrEmpty(entities) && string.IsNullOrEmpty(metaData))
            {
                return new List<MapLine>();
            }

            var result = new List<MapLine>();
            // A single counter is shared by all lines, giving Sequence, and the LineNumber of
            // non-root lines, consecutive values in build order, e.g. 0 for the first root line
            // and 1 and 2 for its two messages.
            var index = 0;

            // The catch at the end handles any failure in metadata or store access and returns an
            // empty list, never a partial one.
            try
            {

                // EntityRequests
                foreach (var entity in (entities ?? string.Empty).Replace(", ", ",").Split(','))
                {
                    // Before the split, ", " is turned into ",", so "account, contact" yields
                    // account and contact. Other spacing stays part of the name, and empty pieces,
                    // such as the one after a trailing comma, are skipped here.
                    if (!string.IsNullOrEmpty(entity))
                    {

                        // Get the target entity metadata
                        var entityResponse = GetEntity(organization, entity, false);
                        var isActivity = false;
                        // When entityResponse is null, the name adds no lines at all, not even its
                        // root line.
                        if (entityResponse != null)
                        {

                            // Is Target entity an activity definition?
                            isActivity = entityResponse.EntityMetadata.IsActivity.HasValue && entityResponse.EntityMetadata.IsActivity.Value;

                            // Insert root
                            string label;
                            // When DisplayName or its UserLocalizedLabel is missing, the exception
                            // is caught and the logical name is used instead, giving "account
                            // (account)" rather than "Account (account)".
                            try
                            {
                                label = entityResponse.EntityMetadata.DisplayName.UserLocalizedLabel.Label;
                            }
                            catch
                            {
                                label = entityResponse.EntityMetadata.LogicalName;
                            }
                            // Root lines take the entity's ObjectTypeCode as LineNumber, while
                            // message and metadata lines take the running index, so the two kinds
                            // of number can overlap.
                            var entityLine = new MapLine(map)
                            {
                                Description = $"{label} ({entityResponse.EntityMetadata.LogicalName})",
                                Grouped = false,
                                LineNumber = entityResponse.EntityMetadata.ObjectTypeCode.Value,
                                TechnicalName = entityResponse.EntityMetadata.LogicalName,
                                TechnicalValue = string.Empty,
                                Allowed = true,
                                Sequence = index
                            };
                            result.Add(entityLine);
                            index++;

                            // if the entity is specified as advanced, the message mapping should be shown in the list
                            if (advanced)
                            {

                                // Get processes available for target entity
                                var requests = GetEntityProcesses(organization, entity, isActivity);
                                // Each message becomes a line whose TechnicalName joins the entity
                                // and the script name with three underscores, e.g. "account" and
                                // "Assign" give "account___Assign", while TechnicalValue keeps the
                                // request name.
                                foreach (var request in requests)
                                {
                                    try
                                    {
                                        label = entityResponse.EntityMetadata.DisplayName.UserLocalizedLabel.Label;
                                    }
                                    catch
                                    {
                                        label = entityResponse.EntityMetadata.LogicalName;
                                    }
                                    var processLine = new MapLine(map)
                                    {

                                        Description = $"{label} - {request.DisplayName}",
                                        Grouped = false,
                                        LineNumber = index,
                                        TechnicalName = $"{entity}___{request.GetScriptName}",
                                        TechnicalValue = request.RequestName,
                                        Allowed = true,
                                        Sequence = index
                                    };
                                    result.Add(processLine);
                                    index++;
                                }
                            }
                        }
                    }
                }

                // MetadataRequests
                if (!string.IsNullOrEmpty(metaData) && metaData.Replace(", ", ",").Split(',').Count() > 0)
                {
                    // A single cached list of metadata messages serves all organizations, because
                    // GetMetaProcesses is not keyed by organization.
                    var requests = GetMetaProcesses();
                    foreach (var processName in metaData.Replace(", ", ",").Split(','))
                    {
                        // Names are matched exactly against RequestName; names with no match add
                        // no line, and when several messages share a name the first one is used.
                        if (requests.Any(t => t.RequestName == processName))
                        {
                            var request = requests.First(t => t.RequestName == processName);
                            var processLine = new MapLine(map)
                            {
                                Description = request.DisplayName,
                                Grouped = false,
                                LineNumber = index,
                                TechnicalName = request.GetScriptName,
                                TechnicalValue = request.RequestName,
                                Allowed = true,
                                Sequence = index
                            };
                            result.Add(processLine);
                            index++;
                        }
                    }
                }
                // The final order is by the Description text, so lines from entities and metadata
                // requests are interleaved alphabetically.
                return result.OrderBy(t => t.Description).ToList();
            }
            catch
            {
                return new List<MapLine>();
            }
        }

        /// <summary>
        /// Returns the messages for one entity from the local store. They are cached under the key
        /// organization, "Entities", entity, "Messages", so the store is queried only on the first
        /// call for each organization and entity, and later calls read the cache.
        /// </summary>
        public List<eCrmSdkMessage> GetEntityProcesses(string organization, string entity, bool isActivity)
        {

            // Check for cached item
            var itemIdentifier = new List<string>() { organization, "Entities", entity, "Messages" };
            if (!CachedItemExists(itemIdentifier))
            {
                // Initialise organization helper
                OrganizationName = organization;

                // Get processes from transaction queue store
                var query = $"from eCrmSdkMessage where (EntityName='{EscapeQueryValue(entity)}' or EntityName = '') and IsEntityRequest = 1 and Visible = 1 and IsActivityRequest = {(isActivity ? "1" : "0")}";
                // Matches messages bound to this entity or to no entity (an empty EntityName),
                // limited to visible entity requests whose activity flag equals isActivity; quotes
                // in the entity name are doubled before it is placed in the query.
                var requests = EntityBase.GetByQuery<eCrmSdkMessage>(query);
                CacheItem(itemIdentifier, requests);
            }

            // Return cached item
            return (List<eCrmSdkMessage>)GetCachedItem(itemIdentifier);
        }

        /// <summary>
        /// Lists every message marked as a metadata request. The cache key holds no organization,
        /// so after the first call all organizations share the same list.
        /// </summary>
        public List<eCrmSdkMessage> GetMetaProcesses()
        {
            // Check for cached item
            var itemIdentifier = new List<string>() { "MetaProcesses" };
            if (!CachedItemExists(itemIdentifier))
            {
                // Get processes from transaction queue store
                var query = $"from eCrmSdkMessage where IsMetaRequest = 1";
                var requests = EntityBase.GetByQuery<eCrmSdkMessage>(query);
                CacheItem(itemIdentifier, requests);
            }

            // Return cached item
            return (List<eCrmSdkMessage>)GetCachedItem(itemIdentifier);
        }

        /// <summary>
        /// Builds the attribute table for a metadata request from the organization's
        /// sdkmessagerequestfield records. Every row is marked not required and has an empty
        /// TechnicalName.
        /// </summary>
        public DataTable GetMetaProcessAttributesDataTable(string organization, string process)
        {
            var result = SchemaHelper.GetAttributesTable();
            var fields = GetMetaProcessFields(organization, process);
            foreach (var field in fields)
            {
                var row = result.NewRow();
                row["Attribute"] = field.Name;
                // PublicName is preferred, and Name is used when PublicName is null.
                var name = field.PublicName ?? field.Name;
                if (name.Contains("}"))
                {
                    // Only the text after the last closing brace is kept, e.g. "{ns}Target"
                    // becomes "Target".
                    name = name.Substring(name.LastIndexOf("}") + 1);
                }
                row["DisplayName"] = name;
                // Type comes from ClrParser with the SDK namespaces and assembly suffixes removed:
                // "Microsoft.Xrm.Sdk.EntityReference,Microsoft.Xrm.Sdk" becomes "EntityReference"
                // and "System.String" becomes "String". When ClrParser is empty, Parser is used as
                // is, and when both are empty the type is blank.
                row["Type"] = string.IsNullOrEmpty(field.ClrParser) ? string.IsNullOrEmpty(field.Parser) ? "" : field.Parser : field.ClrParser.Replace(",Microsoft.Crm.Sdk", "").Replace(",Microsoft.Xrm.Sdk", "").Replace("Microsoft.Crm.Sdk.", "").Replace("Microsoft.Xrm.Sdk.", "").Replace("System.", ""); ;
                // The Entity column holds the process name, because these rows come from a
                // request, not from an entity.
                row["Entity"] = process;
                row["TechnicalName"] = string.Empty;
                row["Required"] = false;
                result.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Builds the attribute table for an entity message from its stored field definitions. A
        /// field of type Entity is not added as a row itself; instead, every attribute of the
        /// entity it carries is added, with prefixed names.
        /// </summary>
        public DataTable GetProcessAttributesDataTable(string organization, string entity, string process, string name)
        {
            var result = SchemaHelper.GetAttributesTable();
            var fields = GetEntityProcessFields(organization, entity, name, process);
            foreach (var field in fields)
            {
                var row = result.NewRow();
                row["Attribute"] = field.FieldName;
                row["DisplayName"] = field.DisplayName;
                row["Type"] = field.FieldType;
                row["Entity"] = entity;
                row["TechnicalName"] = string.Empty;
                row["Required"] = field.IsRequired;
                if (field.FieldType != eCrmSdkMessageFieldType.Entity)
                {
                    result.Rows.Add(row);
                }
                else
                {
                    // When an Entity field has no EntityName, the attributes of the message's own
                    // entity are added.
                    GetProcessEntityFields(ref result, organization, string.IsNullOrEmpty(field.EntityName) ? entity : field.EntityName);
                }
            }
            return result;
        }

        /// <summary>
        /// Appends one row per attribute of the entity to the caller's table. Attribute and
        /// DisplayName are prefixed with the entity name, e.g. attribute "name" of "contact"
        /// becomes "contact___name" with the display name "contact - name". The name is lowercased
        /// only for the lookup; the prefix keeps the case it was given.
        /// </summary>
        public void GetProcessEntityFields(ref DataTable table, string organization, string entity)
        {
            var fields = GetAttributesDataTable(organization, entity.ToLower());
            foreach (DataRow dataRow in fields.Rows)
            {
                var row = table.NewRow();
                row["Attribute"] = $"{entity}___{dataRow["Attribute"]}";
                row["DisplayName"] = $"{entity} - {dataRow["DisplayName"]}";
                row["Type"] = dataRow["Type"];
                row["Entity"] = dataRow["Entity"];
                row["Required"] = dataRow["Required"];
                row["TechnicalName"] = string.Empty;
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Finds the stored message whose RequestName equals process and whose DisplayName equals
        /// name, then loads all fields whose MessageId is that message's Id. Both values are
        /// quote-escaped because they are placed inside HQL string literals.
        /// </summary>
        public List<eCrmSdkMessageField> GetEntityProcessFields(string organization, string entity, string name, string process)
        {
            // Initialise organization helper
            this.OrganizationName = organization;

            // Get request template
            var request = EntityBase.GetFirstByQuery<eCrmSdkMessage>($"from eCrmSdkMessage where RequestName = '{EscapeQueryValue(process)}' and DisplayName = '{EscapeQueryValue(name)}'");
            return EntityBase.GetByQuery<eCrmSdkMessageField>($"from eCrmSdkMessageField where MessageId = {request.Id}").ToList();

        }

        /// <summary>
        /// Reads the organization's request-field records with all columns, inner-joined to
        /// sdkmessagerequest on sdkmessagerequestid and filtered on that request's name being equal
        /// to process. Each returned record is cast to SdkMessageRequestField.
        /// </summary>
        public List<SdkMessageRequestField> GetMetaProcessFields(string organization, string process)
        {
            // Initialise organization helper
            OrganizationName = organization;

            var result = new List<SdkMessageRequestField>();
            var query = new QueryExpression("sdkmessagerequestfield");
            query.ColumnSet = new ColumnSet(true);
            var link = new LinkEntity("sdkmessagerequestfield", "sdkmessagerequest", "sdkmessagerequestid", "sdkmessagerequestid", JoinOperator.Inner);
            link.LinkCriteria.AddCondition(new ConditionExpression("name", ConditionOperator.Equal, process));
            query.LinkEntities.Add(link);

            var response = OrganizationProxy.RetrieveMultiple(query);
            foreach (var entity in response.Entities)
            {
                result.Add((SdkMessageRequestField)entity);
            }

            return result;
        }

        /// <summary>
        /// Creates an SDK request object from its full type name. Names containing XRMSDK are
        /// looked up in a loaded assembly whose full name contains XRMNAME, and all other names in
        /// one containing CRMNAME. The first matching assembly decides the result, so if it lacks
        /// the type the method returns null without trying further assemblies.
        /// </summary>
        public object GetMessageProcessAssembly(string processName)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in assemblies)
            {
                if (processName.ToLower().Contains(XRMSDK.ToLower()))
                {
                    if (assembly.FullName.ToLower().Contains(XRMNAME.ToLower()))
                    {
                        return (OrganizationRequest)assembly.CreateInstance(processName);
                    }
                }
                else
                {
                    if (assembly.FullName.ToLower().Contains(CRMNAME.ToLower()))
                    {
                        return (OrganizationRequest)assembly.CreateInstance(processName);
                    }
                }
            }

            // Attempt to load correct assembly
            if (processName.ToLower().Contains(XRMSDK.ToLower()))
            {
                // When no matching assembly has been loaded yet, the matching SDK file is loaded
                // from the application base directory, and the type is created from it.
                var assembly = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + "/Microsoft.Xrm.Sdk.dll");
                if (assembly != null)
                {
                    return (OrganizationRequest)assembly.CreateInstance(processName);
                }
            }
            else
            {
                var assembly = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + "/Microsoft.Crm.Sdk.Proxy.dll");
                if (assembly != null)
                {
                    return (OrganizationRequest)assembly.CreateInstance(processName);
                }
            }

            return null;
        }

        /// <summary>
        /// Runs a request that is already built against the named organization and returns the raw
        /// response, which the caller casts to the concrete response type.
        /// </summary>
        public OrganizationResponse InvokeOrganizationRequest(string organization, OrganizationRequest request)
        {
            // Initialise organization helper
            OrganizationName = organization;
            return OrganizationProxy.Execute(request);
        }

        /// <summary>
        /// Reads the configured field mapping between two entities as pairs of source and target
        /// attribute names. Exactly one entitymap must match the source and target names, and it
        /// must have at least one attribute mapping; otherwise an exception names the pair. It uses
        /// whichever organization OrganizationName currently selects.
        /// </summary>
        public IList<KeyValuePair<string, string>> GetMappedColumnSetAttributes(string source, string target)
        {
            var entityQuery = new QueryExpression("entitymap")
            {
                ColumnSet = new ColumnSet(true),
                Criteria = new FilterExpression(LogicalOperator.And)
            };
            entityQuery.Criteria.AddCondition("sourceentityname", ConditionOperator.Equal, source);
            entityQuery.Criteria.AddCondition("targetentityname", ConditionOperator.Equal, target);

            var mapping = OrganizationProxy.RetrieveMultiple(entityQuery);

            if (mapping.Entities.Count == 0)
            {
                throw new Exception($"No mapped fields found for source entity '{source}' and target entity '{target}'");
            }
            else if (mapping.Entities.Count > 1)
            {
                throw new Exception($"Could not identity distinct fields for source entity '{source}' and target entity '{target}'");
            }

            var attributeQuery = new QueryExpression("attributemap")
            {
                ColumnSet = new ColumnSet(),
                Criteria = new FilterExpression(LogicalOperator.And)
            };
            attributeQuery.ColumnSet.AddColumns("sourceattributename", "targetattributename");
            attributeQuery.Criteria.AddCondition("entitymapid", ConditionOperator.Equal, mapping.Entities[0].GetAttributeValue<Guid>("entitymapid"));
            // Only top-level attribute mappings are returned; mappings that have a
            // parentattributemapid are left out.
            attributeQuery.Criteria.AddCondition("parentattributemapid", ConditionOperator.Null);

            var fields = OrganizationProxy.RetrieveMultiple(attributeQuery);

            if (fields.Entities.Count == 0)
            {
                throw new Exception($"No mapped fields found for source entity '{source}' and target entity '{target}'");
            }

            // The pairs keep the order in which the service returned the rows.
            IList<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

            foreach (var field in fields.Entities)
            {
                result.Add(new KeyValuePair<string, string>(field.GetAttributeValue<string>("sourceattributename").ToString(), field.GetAttributeValue<string>("targetattributename").ToString()));
            }

            return result;
        }

        /// <summary>
        /// Deletes change-tracking records that are marked processed and were last modified more
        /// than days ago, sending one DeleteRequest per record. When isManaged is false, the table
        /// new_{tableName}_tracking with the new_processed flag is used; otherwise
        /// ChangeTableName(tableName) with the LANLERA_CHANGE_DATASOURCE_PROCESSED column.
        /// </summary>
        public void HandleDeleteProcessedChangeTransactions(string tableName, int days, string organizationName, bool isManaged)
        {
            // Initialise organization helper
            OrganizationName = organizationName;

            // Remove successful transactions from CRM
            if (!isManaged)
            {
                var query = new QueryExpression($"new_{tableName}_tracking");
                query.Criteria.AddCondition(new ConditionExpression("new_processed", ConditionOperator.Equal, true));
                // The cutoff is the local current time minus days: with days = 0 every processed
                // record is deleted, and with days = 30 the last thirty days of processed records
                // are kept.
                var oldestDate = DateTime.Now.AddDays(-days);
                query.Criteria.AddCondition(new ConditionExpression("modifiedon", ConditionOperator.LessThan, oldestDate));

                var retrieveRequest = new RetrieveMultipleRequest { Query = query };
                var response = (RetrieveMultipleResponse)OrganizationProxy.Execute(retrieveRequest);
                if (response.EntityCollection.Entities.Count > 0)
                {
                    foreach (var entity in response.EntityCollection.Entities)
                    {
                        var request = new DeleteRequest { Target = entity.ToEntityReference() };
                        OrganizationProxy.Execute(request);
                    }
                }
            }
            else
            {
                var query = new QueryExpression(ChangeTableName(tableName));
                query.Criteria.AddCondition(new ConditionExpression(LANLERA_CHANGE_DATASOURCE_PROCESSED, ConditionOperator.Equal, true));
                // The cutoff and the deletion of each record work as in the branch above; only the
                // table and the processed column differ.
                var oldestDate = DateTime.Now.AddDays(-days);
                query.Criteria.AddCondition("modifiedon", ConditionOperator.LessThan, oldestDate);

                var retrieveRequest = new RetrieveMultipleRequest { Query = query };
                var response = (RetrieveMultipleResponse)OrganizationProxy.Execute(retrieveRequest);
                if (response.EntityCollection.Entities.Count > 0)
                {
                    foreach (var entity in response.EntityCollection.Entities)
                    {
                        var request = new DeleteRequest { Target = entity.ToEntityReference() };
                        OrganizationProxy.Execute(request);
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart for records that were never processed: it selects rows whose processed flag
        /// is false and measures their age from createdon rather than modifiedon.
        /// </summary>
        public void HandleDeleteUnProcessedChangeTransactions(string tableName, int days, string organizationName, bool isManaged)
        {
            // Initialise organization helper
            OrganizationName = organizationName;

            // Remove unprocessed transactions from CRM
            if (!isManaged)
            {
                var query = new QueryExpression($"new_{tableName}_tracking");
                query.Criteria.AddCondition(new ConditionExpression("new_processed", ConditionOperator.Equal, false));
                // For example, days = 7 deletes unprocessed records that were created more than
                // seven days before the current local time.
                var oldestDate = DateTime.Now.AddDays(-days);
                query.Criteria.AddCondition(new ConditionExpression("createdon", ConditionOperator.LessThan, oldestDate));

                var retrieveRequest = new RetrieveMultipleRequest { Query = query };
                var response = (RetrieveMultipleResponse)OrganizationProxy.Execute(retrieveRequest);
                if (response.EntityCollection.Entities.Count > 0)
                {
                    foreach (var entity in response.EntityCollection.Entities)
                    {
                        var request = new DeleteRequest { Target = entity.ToEntityReference() };
                        OrganizationProxy.Execute(request);
                    }
                }
            }
            else
            {
                var query = new QueryExpression(ChangeTableName(tableName));
                query.Criteria.AddCondition(new ConditionExpression(LANLERA_CHANGE_DATASOURCE_PROCESSED, ConditionOperator.Equal, false));
                // Uses the same table and column names as the managed branch of the
                // processed-record handler, with the flag value false.
                var oldestDate = DateTime.Now.AddDays(-days);
                query.Criteria.AddCondition("createdon", ConditionOperator.LessThan, oldestDate);

                var retrieveRequest = new RetrieveMultipleRequest { Query = query };
                var response = (RetrieveMultipleResponse)OrganizationProxy.Execute(retrieveRequest);
                if (response.EntityCollection.Entities.Count > 0)
                {
                    foreach (var entity in response.EntityCollection.Entities)
                    {
                        var request = new DeleteRequest { Target = entity.ToEntityReference() };
                        OrganizationProxy.Execute(request);
                    }
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted HQL literal, e.g. "it's"
        /// becomes "it''s"; a null value is returned as null.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
