/*
 * Stands in for the Dynamics CRM organization service (IOrganizationService) and its event
 * pipeline. Records and entity metadata live in memory; Create, Update, Delete, Retrieve,
 * RetrieveMultiple (QueryExpression, QueryByAttribute, FetchExpression) and Execute of the
 * requests that the plug-ins and the CRM connector send work on them. Plug-in steps registered
 * with RegisterStep run on Create, Update and Delete as CRM runs them: with the context, the
 * named pre/post images and the unsecure configuration; a synchronous step that throws rolls the
 * whole operation back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

namespace CrmStub
{
    public class OrganizationService : IOrganizationService
    {
        Dictionary<string, Dictionary<Guid, Entity>> tables = new Dictionary<string, Dictionary<Guid, Entity>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, EntityMetadata> metadata = new Dictionary<string, EntityMetadata>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, OptionSetMetadataBase> optionSets = new Dictionary<string, OptionSetMetadataBase>(StringComparer.OrdinalIgnoreCase);
        readonly List<PluginStep> steps = new List<PluginStep>();
        int depth;

        public Guid UserId = Guid.NewGuid();
        public Guid OrganizationId = Guid.NewGuid();
        public int LanguageCode = 1033;

        /// <summary>Every line the plug-ins traced, in order; also written to TraceWriter when set.</summary>
        public readonly List<string> TraceLog = new List<string>();
        public System.IO.TextWriter TraceWriter;

        #region Metadata

        /// <summary>Defines an entity as CreateEntityRequest does: id attribute {name}id, the given primary name attribute.</summary>
        public EntityMetadata DefineEntity(string logicalName, string primaryNameAttribute)
        {
            var primary = new StringAttributeMetadata(primaryNameAttribute) { LogicalName = primaryNameAttribute };
            var entity = new EntityMetadata { LogicalName = logicalName, SchemaName = logicalName };
            AddEntity(entity, primary);
            return entity;
        }

        void AddEntity(EntityMetadata entity, StringAttributeMetadata primary)
        {
            if (entity.LogicalName == null) entity.LogicalName = entity.SchemaName.ToLower();
            if (primary.LogicalName == null) primary.LogicalName = primary.SchemaName.ToLower();
            if (metadata.ContainsKey(entity.LogicalName)) throw Fault("An entity with the name {0} already exists.", entity.LogicalName);
            Set(entity, "MetadataId", (Guid?)Guid.NewGuid());
            Set(entity, "PrimaryIdAttribute", entity.LogicalName + "id");
            Set(entity, "PrimaryNameAttribute", primary.LogicalName);
            var id = new UniqueIdentifierAttributeMetadata(entity.LogicalName + "id") { LogicalName = entity.LogicalName + "id" };
            Set(id, "IsPrimaryId", (bool?)true);
            Set(primary, "IsPrimaryName", (bool?)true);
            Set(entity, "Attributes", new AttributeMetadata[0]);
            metadata[entity.LogicalName] = entity;
            tables[entity.LogicalName] = new Dictionary<Guid, Entity>();
            AddAttribute(entity.LogicalName, id);
            AddAttribute(entity.LogicalName, primary);
        }

        Guid AddAttribute(string entityName, AttributeMetadata attribute)
        {
            var entity = GetMetadata(entityName);
            if (attribute.LogicalName == null) attribute.LogicalName = attribute.SchemaName.ToLower();
            Set(attribute, "MetadataId", (Guid?)Guid.NewGuid());
            Set(attribute, "EntityLogicalName", entity.LogicalName);
            Set(entity, "Attributes", entity.Attributes.Concat(new[] { attribute }).ToArray());
            return attribute.MetadataId.Value;
        }

        EntityMetadata GetMetadata(string entityName)
        {
            EntityMetadata entity;
            if (entityName == null || !metadata.TryGetValue(entityName, out entity))
                throw Fault("Could not find an entity with name {0}.", entityName);
            return entity;
        }

        // Metadata properties that the server fills have no public setter in the SDK.
        static void Set(object target, string property, object value)
        {
            target.GetType().GetProperty(property).SetValue(target, value, null);
        }

        #endregion

        #region Plug-in steps

        /// <summary>
        /// Registers a plug-in step as the plug-in registration does: the type is created with its
        /// unsecure configuration (constructor (string, string), (string) or none), and runs on the
        /// message for the entity at the stage, with an image of the given name holding the given
        /// attributes (all when none are named).
        /// </summary>
        public PluginStep RegisterStep(Type pluginType, string unsecureConfiguration, string message, string entityName, int stage = 40, bool asynchronous = false, string imageName = "PelroTecImage", params string[] imageAttributes)
        {
            IPlugin plugin;
            if (pluginType.GetConstructor(new[] { typeof(string), typeof(string) }) != null)
                plugin = (IPlugin)Activator.CreateInstance(pluginType, unsecureConfiguration, null);
            else if (pluginType.GetConstructor(new[] { typeof(string) }) != null)
                plugin = (IPlugin)Activator.CreateInstance(pluginType, unsecureConfiguration);
            else
                plugin = (IPlugin)Activator.CreateInstance(pluginType);
            return RegisterStep(plugin, message, entityName, stage, asynchronous, imageName, imageAttributes);
        }

        public PluginStep RegisterStep(IPlugin plugin, string message, string entityName, int stage = 40, bool asynchronous = false, string imageName = "PelroTecImage", params string[] imageAttributes)
        {
            var step = new PluginStep { Plugin = plugin, Message = message, EntityName = entityName, Stage = stage, Asynchronous = asynchronous, ImageName = imageName, ImageAttributes = imageAttributes.Length == 0 ? null : imageAttributes };
            steps.Add(step);
            return step;
        }

        /// <summary>Runs Create, Update or Delete with the steps registered for it, rolling back when a synchronous step fails.</summary>
        T RunPipeline<T>(string message, string entityName, Guid id, object target, Func<T> operation)
        {
            var matching = steps.Where(s => s.Message == message && string.Equals(s.EntityName, entityName, StringComparison.OrdinalIgnoreCase)).ToList();
            if (depth >= 8) throw Fault("This workflow job was canceled because the workflow that started it included an infinite loop.");
            var snapshot = depth == 0 ? CopyTables() : null;
            depth++;
            try
            {
                Entity pre = null;
                Dictionary<Guid, Entity> table;
                if (message != "Create" && tables.TryGetValue(entityName, out table) && table.ContainsKey(id)) pre = Clone(table[id]);
                foreach (var step in matching.Where(s => s.Stage < 40)) RunStep(step, message, entityName, id, target, pre, null);
                T result = operation();
                if (message == "Create") id = (Guid)(object)result;
                Entity post = message == "Delete" ? null : Clone(tables[entityName][id]);
                // Asynchronous steps at stage 40 or later run inline here, before Create, Update
                // or Delete returns, so their writes are visible at once. CRM instead queues them
                // as system jobs that run after the operation has returned.
                foreach (var step in matching.Where(s => s.Stage >= 40)) RunStep(step, message, entityName, id, target, pre, post);
                return result;
            }
            catch
            {
                if (snapshot != null) tables = snapshot;
                throw;
            }
            finally
            {
                depth--;
            }
        }

        void RunStep(PluginStep step, string message, string entityName, Guid id, object target, Entity pre, Entity post)
        {
            var context = new PluginExecutionContext
            {
                MessageName = message, PrimaryEntityName = entityName, PrimaryEntityId = id, Stage = step.Stage,
                Mode = step.Asynchronous ? 1 : 0, Depth = depth, UserId = UserId, InitiatingUserId = UserId,
                OrganizationId = OrganizationId, OrganizationName = "stub"
            };
            context.InputParameters["Target"] = target;
            if (message == "Create" && step.Stage >= 40) context.OutputParameters["id"] = id;
            if (pre != null && message != "Create") context.PreEntityImages[step.ImageName] = Image(pre, step.ImageAttributes);
            if (post != null) context.PostEntityImages[step.ImageName] = Image(post, step.ImageAttributes);
            try
            {
                step.Plugin.Execute(new ServiceProvider(this, context));
                step.Runs.Add(context);
            }
            catch (Exception ex)
            {
                step.Failures.Add(ex);
                // An asynchronous step runs as a system job after the operation; its failure does not undo it.
                if (!step.Asynchronous) throw;
                Trace("System job failed: " + ex.Message);
            }
        }

        static Entity Image(Entity record, string[] attributes)
        {
            var image = new Entity(record.LogicalName, record.Id);
            foreach (var a in record.Attributes)
                if (attributes == null || attributes.Contains(a.Key)) image[a.Key] = a.Value;
            return image;
        }

        internal void Trace(string line)
        {
            TraceLog.Add(line);
            if (TraceWriter != null) TraceWriter.WriteLine("  trace: " + line);
        }

        #endregion

        #region Records

        public IEnumerable<Entity> Records(string entityName)
        {
            GetMetadata(entityName);
            return tables[entityName].Values.Select(Clone).ToList();
        }

        Dictionary<string, Dictionary<Guid, Entity>> CopyTables()
        {
            var copy = new Dictionary<string, Dictionary<Guid, Entity>>(StringComparer.OrdinalIgnoreCase);
            foreach (var t in tables) copy[t.Key] = t.Value.ToDictionary(r => r.Key, r => Clone(r.Value));
            return copy;
        }

        static Entity Clone(Entity source)
        {
            var copy = new Entity(source.LogicalName, source.Id);
            foreach (var a in source.Attributes) copy[a.Key] = a.Value;
            foreach (var f in source.FormattedValues) copy.FormattedValues[f.Key] = f.Value;
            return copy;
        }

        Dictionary<Guid, Entity> Table(string entityName)
        {
            GetMetadata(entityName);
            return tables[entityName];
        }

        Entity Stored(string entityName, Guid id)
        {
            Entity record;
            if (!Table(entityName).TryGetValue(id, out record))
                throw Fault("{0} With Id = {1} Does Not Exist", entityName, id);
            return record;
        }

        public Guid Create(Entity entity)
        {
            var table = Table(entity.LogicalName);
            Guid id = entity.Id != Guid.Empty ? entity.Id : Guid.NewGuid();
            if (table.ContainsKey(id)) throw Fault("Cannot insert duplicate key.");
            return RunPipeline("Create", entity.LogicalName, id, entity, () =>
            {
                var record = new Entity(entity.LogicalName, id);
                foreach (var a in entity.Attributes) record[a.Key] = a.Value;
                record[GetMetadata(entity.LogicalName).PrimaryIdAttribute] = id;
                record["createdon"] = record["modifiedon"] = DateTime.UtcNow;
                // Only the id, createdon, modifiedon and a default statecode of 0 are filled in.
                // CRM also sets fields such as createdby, modifiedby and statuscode, none of which
                // are added here.
                if (!record.Contains("statecode")) record["statecode"] = new OptionSetValue(0);
                tables[entity.LogicalName].Add(id, record);
                return id;
            });
        }

        public void Update(Entity entity)
        {
            Stored(entity.LogicalName, entity.Id);
            RunPipeline("Update", entity.LogicalName, entity.Id, entity, () =>
            {
                var record = tables[entity.LogicalName][entity.Id];
                foreach (var a in entity.Attributes) record[a.Key] = a.Value;
                record["modifiedon"] = DateTime.UtcNow;
                return true;
            });
        }

        public void Delete(string entityName, Guid id)
        {
            Stored(entityName, id);
            // Only this record is removed. Nothing cascades to related records and nothing checks
            // for records that refer to it, unlike CRM.
            RunPipeline("Delete", entityName, id, new EntityReference(entityName, id), () => tables[entityName].Remove(id));
        }

        public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet)
        {
            return Project(Stored(entityName, id), columnSet);
        }

        internal static Entity Project(Entity record, ColumnSet columns)
        {
            var result = new Entity(record.LogicalName, record.Id);
            foreach (var a in record.Attributes)
                if (columns == null || columns.AllColumns || columns.Columns.Contains(a.Key)) result[a.Key] = a.Value;
            foreach (var f in record.FormattedValues) result.FormattedValues[f.Key] = f.Value;
            return result;
        }

        public EntityCollection RetrieveMultiple(QueryBase query)
        {
            if (query is FetchExpression) query = FetchXml.ToQueryExpression(((FetchExpression)query).Query);
            var byAttribute = query as QueryByAttribute;
            if (byAttribute != null)
            {
                var expression = new QueryExpression(byAttribute.EntityName) { ColumnSet = byAttribute.ColumnSet, PageInfo = byAttribute.PageInfo, TopCount = byAttribute.TopCount };
                for (int i = 0; i < byAttribute.Attributes.Count; i++)
                    expression.Criteria.AddCondition(byAttribute.Attributes[i], ConditionOperator.Equal, byAttribute.Values[i]);
                expression.Orders.AddRange(byAttribute.Orders);
                query = expression;
            }
            if (!(query is QueryExpression)) throw Fault("The query type {0} is not supported.", query.GetType().Name);
            return new QueryEvaluator(n => Table(n).Values).Evaluate((QueryExpression)query);
        }

        public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
        {
            // Associate and Disassociate always throw NotSupportedException in this stub, where
            // CRM would create or remove the relationship link.
            throw new NotSupportedException("Associate is not used by the plug-ins.");
        }

        public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
        {
            throw new NotSupportedException("Disassociate is not used by the plug-ins.");
        }

        #endregion

        #region Execute

        public OrganizationResponse Execute(OrganizationRequest request)
        {
            OrganizationResponse response;
            if (request is CreateRequest)
                response = Respond(new CreateResponse(), "id", Create(((CreateRequest)request).Target));
            else if (request is UpdateRequest)
                { Update(((UpdateRequest)request).Target); response = new UpdateResponse(); }
            else if (request is DeleteRequest)
                { Delete(((DeleteRequest)request).Target.LogicalName, ((DeleteRequest)request).Target.Id); response = new DeleteResponse(); }
            else if (request is RetrieveRequest)
            {
                var r = (RetrieveRequest)request;
                response = Respond(new RetrieveResponse(), "Entity", Retrieve(r.Target.LogicalName, r.Target.Id, r.ColumnSet));
            }
            else if (request is RetrieveMultipleRequest)
                response = Respond(new RetrieveMultipleResponse(), "EntityCollection", RetrieveMultiple(((RetrieveMultipleRequest)request).Query));
            else if (request is FetchXmlToQueryExpressionRequest)
                response = Respond(new FetchXmlToQueryExpressionResponse(), "Query", FetchXml.ToQueryExpression(((FetchXmlToQueryExpressionRequest)request).FetchXml));
            else if (request is AssignRequest)
            {
                var r = (AssignRequest)request;
                // Assign and SetState change the stored record directly, without RunPipeline. No
                // plug-in step registered for these messages runs, and no snapshot is taken for
                // rollback, whereas CRM runs its event pipeline for them.
                var record = Stored(r.Target.LogicalName, r.Target.Id);
                record["ownerid"] = r.Assignee;
                response = new AssignResponse();
            }
            else if (request is SetStateRequest)
            {
                var r = (SetStateRequest)request;
                var record = Stored(r.EntityMoniker.LogicalName, r.EntityMoniker.Id);
                record["statecode"] = r.State;
                record["statuscode"] = r.Status;
                response = new SetStateResponse();
            }
            else if (request is ExecuteMultipleRequest)
                response = ExecuteMultiple((ExecuteMultipleRequest)request);
            else if (request is WhoAmIRequest)
            {
                response = Respond(new WhoAmIResponse(), "UserId", UserId);
                response.Results["OrganizationId"] = OrganizationId;
                // BusinessUnitId is always Guid.Empty here, while CRM returns the calling user's
                // business unit.
                response.Results["BusinessUnitId"] = Guid.Empty;
            }
            else if (request is RetrieveEntityRequest)
                response = Respond(new RetrieveEntityResponse(), "EntityMetadata", GetMetadata(((RetrieveEntityRequest)request).LogicalName));
            else if (request is RetrieveAllEntitiesRequest)
                response = Respond(new RetrieveAllEntitiesResponse(), "EntityMetadata", metadata.Values.ToArray());
            else if (request is RetrieveAttributeRequest)
            {
                var r = (RetrieveAttributeRequest)request;
                var attribute = GetMetadata(r.EntityLogicalName).Attributes.FirstOrDefault(a => a.LogicalName == r.LogicalName);
                if (attribute == null) throw Fault("Could not find attribute {0} on entity {1}.", r.LogicalName, r.EntityLogicalName);
                response = Respond(new RetrieveAttributeResponse(), "AttributeMetadata", attribute);
            }
            else if (request is CreateEntityRequest)
            {
                var r = (CreateEntityRequest)request;
                AddEntity(r.Entity, r.PrimaryAttribute);
                response = Respond(new CreateEntityResponse(), "EntityId", r.Entity.MetadataId.Value);
                response.Results["AttributeId"] = r.PrimaryAttribute.MetadataId.Value;
            }
            else if (request is CreateAttributeRequest)
            {
                var r = (CreateAttributeRequest)request;
                response = Respond(new CreateAttributeResponse(), "AttributeId", AddAttribute(r.EntityName, r.Attribute));
            }
            else if (request is CreateOneToManyRequest)
            {
                var r = (CreateOneToManyRequest)request;
                // Only the lookup attribute is added to the referencing entity. The relationship
                // itself is not stored, and the RelationshipId returned below is a fresh Guid that
                // no later request can find.
                response = Respond(new CreateOneToManyResponse(), "AttributeId", AddAttribute(r.OneToManyRelationship.ReferencingEntity, r.Lookup));
                response.Results["RelationshipId"] = Guid.NewGuid();
            }
            else if (request is CreateOptionSetRequest)
            {
                var r = (CreateOptionSetRequest)request;
                if (optionSets.ContainsKey(r.OptionSet.Name)) throw Fault("An option set with the name {0} already exists.", r.OptionSet.Name);
                Set(r.OptionSet, "MetadataId", (Guid?)Guid.NewGuid());
                optionSets[r.OptionSet.Name] = r.OptionSet;
                response = Respond(new CreateOptionSetResponse(), "OptionSetId", r.OptionSet.MetadataId.Value);
            }
            else if (request is RetrieveOptionSetRequest)
            {
                var r = (RetrieveOptionSetRequest)request;
                OptionSetMetadataBase optionSet;
                if (r.Name == null || !optionSets.TryGetValue(r.Name, out optionSet)) throw Fault("Could not find optionset {0}.", r.Name);
                response = Respond(new RetrieveOptionSetResponse(), "OptionSetMetadata", optionSet);
            }
            else if (request is PublishXmlRequest)
                response = new PublishXmlResponse(); // metadata changes are live at once here, publishing has nothing left to do
            else if (request is RetrieveAvailableLanguagesRequest)
                response = Respond(new RetrieveAvailableLanguagesResponse(), "LocaleIds", new[] { LanguageCode });
            else
                throw Fault("The message {0} is not handled by this organization.", request.RequestName);
            response.ResponseName = request.RequestName;
            return response;
        }

        static OrganizationResponse Respond(OrganizationResponse response, string key, object value)
        {
            response.Results[key] = value;
            return response;
        }

        OrganizationResponse ExecuteMultiple(ExecuteMultipleRequest request)
        {
            var items = new ExecuteMultipleResponseItemCollection();
            bool faulted = false;
            for (int i = 0; i < request.Requests.Count; i++)
            {
                var item = new ExecuteMultipleResponseItem { RequestIndex = i };
                try
                {
                    var r = Execute(request.Requests[i]);
                    if (request.Settings == null || request.Settings.ReturnResponses) item.Response = r;
                }
                catch (FaultException<OrganizationServiceFault> ex)
                {
                    faulted = true;
                    item.Fault = ex.Detail;
                }
                if (item.Response != null || item.Fault != null) items.Add(item);
                if (item.Fault != null && (request.Settings == null || !request.Settings.ContinueOnError)) break;
            }
            var response = Respond(new ExecuteMultipleResponse(), "Responses", items);
            response.Results["IsFaulted"] = faulted;
            return response;
        }

        internal static FaultException<OrganizationServiceFault> Fault(string format, params object[] args)
        {
            string message = string.Format(format, args);
            // The fault carries only the message, so ErrorCode stays 0. Code that branches on
            // CRM's error codes never sees one from this stub.
            return new FaultException<OrganizationServiceFault>(new OrganizationServiceFault { Message = message }, new FaultReason(message));
        }

        #endregion
    }

    public class PluginStep
    {
        public IPlugin Plugin;
        public string Message;
        public string EntityName;
        public int Stage;
        public bool Asynchronous;
        public string ImageName;
        public string[] ImageAttributes;
        public readonly List<IPluginExecutionContext> Runs = new List<IPluginExecutionContext>();
        public readonly List<Exception> Failures = new List<Exception>();
    }
}
