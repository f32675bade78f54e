/*
 * Registers and removes CRM plug-in processing steps and their images for the Create, Update and
 * Delete messages on one entity, working through OrganizationProxy.
 * PopulateCrmPluginMessageProperties loads the three sdkmessage records into _createMessage,
 * _updateMessage and _deleteMessage, which later supply the message ids and image property names.
 * Registration works as an upsert. GetPluginStep and GetPluginImage return an object that carries
 * an existing record's id, or an empty id, and RegisterPluginStep and RegisterImage then update or
 * create to match. FindCrmMessageIds and FindCrmMessageEntity resolve the sdkmessagefilter records
 * that tie a message to an entity type. Methods that take an organization set OrganizationName
 * before they query.
 */
using CrmSdk;
using lanleRa.PelroTec.Connectors.Crm2011.Properties;
using lanleRa.PelroTec.Engine;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;
using Microsoft.Xrm.Sdk.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using Metadata = Microsoft.Xrm.Sdk.Metadata;
using System.Security;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class Helper : IDisposable
    {
        public enum CrmVersion
        {
            None,
            Crm2011,
            Crm2013,
            Crm2016,
            CrmV9
        }

        public enum EntityListType
        {
            Queryable,
            Updateable
        }
        public static string Crm4Plugin = "lanleRa.PelroTec.Crm.Plugin.GenericPlugin";
        /// <summary>
        /// Logical names of the CRM entities that hold plug-in steps and step images; the step and
        /// image queries below use them as their target entity.
        /// </summary>
        public static string Crm2011PluginStep = "sdkmessageprocessingstep";
        public static string Crm2011PluginStepImage = "sdkmessageprocessingstepimage";


        public static List<string> SuperseededRequests = new List<string> { "AssignUserRolesRole", "DetachFromQueueEmail", "ExecuteCampaignActivity", "ExportAllXml", "ExportCompressedAllXml", "ExportCompressedTranslationsXml", "ExportCompressedXml", "ExportTranslationsXml", "ExportXml", "Handle", "ImportAllXml", "ImportCompressedAllXml", "ImportCompressedTranslationsXmlWithProgress", "ImportCompressedXmlWithProgress", "ImportTranslationsXmlWithProgress", "ImportXml", "ImportXmlWithProgress", "RegisterSolution", "RemoveUserRolesRole", "ResetDataFilters", "Route", "SetStateAccount", "SetStateAppointment", "SetStateBusinessUnit", "SetStateCampaign", "SetStateCampaignActivity", "SetStateContact", "SetStateContract", "SetStateContractDetail", "SetStateDiscountType", "SetStateDynamicEntity", "SetStateEmail", "SetStateFax", "SetStateIncident", "SetStateIncidentResolution", "SetStateInvoice", "SetStateKbArticle", "SetStateLead", "SetStateLetter", "SetStateList", "SetStateMailMergeTemplate", "SetStateOpportunity", "SetStateOpprotunityClose", "SetStateOrderClose", "SetStateOrderClose", "SetStatePhoneCall", "SetStatePriceLevel", "SetStateProduct", "SetStateQuote", "SetStateQuoteClose", "SetStateRelationshipRole", "SetStateSalesOrder", "SetStateSdkMessageProcessingStep", "SetStateServiceAppointment", "SetStateSystemUser", "SetStateTask", "SetStateTransactionCurrency", "SetStateUserQuery", "SetStateWFProcessInstance", "SetStateWorkflow", "UnregisterSolution" };
        public static List<string> DeprecatedRequests = new List<string> { "AddSubstituteProduct", "AssociateEntities", "CompoundUpdate", "DisassociateEntities", "ExecuteFetch", "IsBackOfficeInstalled", "MakeAvailableToOrganizationReport", "MakeAvailableToOrganizationTemplate", "MakeUnavailableToOrganizationReport", "MakeUnavailableToOrganizationTemplate", "RemoteRelated", "SetRelated", "RemoveSubstituteProduct", "RetrieveMembersTeam", "RetrieveSubsidiaryTeamsBusinessUnit", "RetrieveSubsidiaryUsersBusinessUnit", "RetrieveTeamsSystemUser", "RetrieveUserSettingsSystemUser", "UpdateUserSettingsSystemUser" };

        #region Message Handling       
        /// <summary>
        /// Fetches the non-private sdkmessage records named Create, Update or Delete, in name
        /// order, and wraps each in a CrmMessage stored in the matching field. Each message also
        /// gets one ImageMessagePropertyName, which RegisterImage later reads at index 0. If a name
        /// is not returned, its field keeps its earlier value.
        /// </summary>
        private void PopulateCrmPluginMessageProperties(string organization)
        {
            OrganizationName = organization;
            var queryMessage = new QueryExpression("sdkmessage");
            queryMessage.ColumnSet = new ColumnSet("sdkmessageid", "createdon", "modifiedon", "name", "customizationlevel");
            queryMessage.Criteria.AddCondition("isprivate", ConditionOperator.Equal, false);
            // ConditionOperator.In with several values matches a record whose name equals any one
            // of them.
            queryMessage.Criteria.AddCondition("name", ConditionOperator.In, "Create", "Update", "Delete");
            queryMessage.AddOrder("name", OrderType.Ascending);
            EntityCollection messageList = OrganizationProxy.RetrieveMultipleAllPages(queryMessage);

            foreach (var crmMessage in messageList.Entities)
            {               
                if (crmMessage.Attributes["name"].ToString() == "Create")
                {
                    // The image for Create is keyed on the new record's "id" property, whereas
                    // Update and Delete key their images on "Target".
                    _createMessage = new CrmMessage(null, (SdkMessage)crmMessage);
                    _createMessage.ImageMessagePropertyNames.Add(new ImageMessagePropertyName("id", "Created Entity"));
                }
                else if (crmMessage.Attributes["name"].ToString() == "Update")
                {
                    // Of the three messages, only Update is marked as supporting filtered
                    // attributes.
                    _updateMessage = new CrmMessage(null, (SdkMessage)crmMessage) { SupportsFilteredAttributes = true };
                    _updateMessage.ImageMessagePropertyNames.Add(new ImageMessagePropertyName("Target", "Updated Entity"));
                }
                else if (crmMessage.Attributes["name"].ToString() == "Delete")
                {
                    _deleteMessage = new CrmMessage(null, (SdkMessage)crmMessage);
                    _deleteMessage.ImageMessagePropertyNames.Add(new ImageMessagePropertyName("Target", "Deleted Entity"));
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes every step of the given plug-in type that is registered on any message filter
        /// for the entity with secondary type "none". For each step, its images are deleted first
        /// and then the step itself, so no image is left pointing at a removed step. Only the first
        /// page returned by RetrieveMultiple is processed.
        /// </summary>
        private void DeleteStepsAndImages(string organization, PluginType plugin, string entityName)
        {
            OrganizationName = organization;
            var messageIds = FindCrmMessageIds(entityName, "none");

            var query = new QueryExpression(Crm2011PluginStep);
            query.ColumnSet = new ColumnSet("name", "mode", "customizationlevel", "stage", "rank", "sdkmessageid", "sdkmessagefilterid", "plugintypeid", "supporteddeployment", "description", "asyncautodelete", "impersonatinguserid", "configuration", "sdkmessageprocessingstepsecureconfigid", "statecode", "invocationsource", "modifiedon", "createdon", "filteringattributes", "eventhandler");
            query.Criteria.AddCondition("plugintypeid", ConditionOperator.Equal, plugin.PluginTypeId);
            // The filter ids come back as strings and are passed as an array, because In takes its
            // values as separate arguments.
            query.Criteria.AddCondition("sdkmessagefilterid", ConditionOperator.In, messageIds.ToArray());
            EntityCollection stepList = OrganizationProxy.RetrieveMultiple(query);
            foreach (SdkMessageProcessingStep step in stepList.Entities)
            {
                var imageQuery = new QueryExpression(Crm2011PluginStepImage);
                imageQuery.ColumnSet = new ColumnSet("name", "attributes", "customizationlevel", "entityalias", "createdon", "modifiedon", "imagetype", "sdkmessageprocessingstepid", "messagepropertyname", "relatedattributename");
                imageQuery.Criteria.AddCondition("sdkmessageprocessingstepid", ConditionOperator.Equal, step.SdkMessageProcessingStepId);
                EntityCollection imageList = OrganizationProxy.RetrieveMultiple(imageQuery);
                foreach (SdkMessageProcessingStepImage img in imageList.Entities)
                {
                    OrganizationProxy.Execute(new global::Microsoft.Xrm.Sdk.Messages.DeleteRequest()
                    {
                        Target = img.ToEntityReference()
                    });
                }
                OrganizationProxy.Execute(new global::Microsoft.Xrm.Sdk.Messages.DeleteRequest()
                {
                    Target = step.ToEntityReference()
                });
            }
        }

        /// <summary>
        /// Returns the ids of every visible sdkmessagefilter that allows custom steps for the
        /// primary/secondary entity pair, across all messages, because no message condition is
        /// applied. For example, ("account", "none") yields one id per message that accepts custom
        /// steps on account. When nothing matches, the list is empty.
        /// </summary>
        private List<string> FindCrmMessageIds(string primary, string secondary)
        {
            List<string> messageIds = new List<string>();
            var query = new QueryExpression("sdkmessagefilter");
            query.ColumnSet = new ColumnSet("sdkmessagefilterid", "createdon", "modifiedon", "sdkmessageid", "primaryobjecttypecode", "secondaryobjecttypecode", "customizationlevel", "availability");
            query.Criteria.AddCondition("iscustomprocessingstepallowed", ConditionOperator.Equal, true);
            query.Criteria.AddCondition("primaryobjecttypecode", ConditionOperator.Equal, primary);
            query.Criteria.AddCondition("secondaryobjecttypecode", ConditionOperator.Equal, secondary);
            query.Criteria.AddCondition("isvisible", ConditionOperator.Equal, true);
            query.Criteria.FilterOperator = LogicalOperator.And;
            var messageFilters = OrganizationProxy.RetrieveMultiple(query);
            foreach (SdkMessageFilter filter in messageFilters.Entities)
            {
                messageIds.Add(filter.Id.ToString());
            }
            return messageIds;
        }

        /// <summary>
        /// Creates or updates the step that ties the plug-in type to a message on one entity.
        /// GetPluginStep supplies the existing StepId, or Guid.Empty. The remaining settings are
        /// fixed: asynchronous, post-operation, rank 1, server-only deployment, parent invocation,
        /// enabled, no filtering attributes and async jobs kept. The serialised data source travels
        /// as the step's unsecure configuration. The returned step carries its StepId, which
        /// RegisterImage needs to attach an image.
        /// </summary>
        private CrmPluginStep RegisterPluginStep(PluginType type, CrmMessage message, string entityName, string serialisedDataSource)
        {
            var crmstep = GetPluginStep(type, message, entityName);
            crmstep.MessageId = message.MessageId;
            // GetEntityGuid already throws when the metadata request fails; this check also stops
            // registration, before any write, when the metadata carries no id.
            if (!GetEntityGuid(entityName).HasValue) throw new Exception("Failed to find entity guid");
            // MessageEntityId is the sdkmessagefilter id. When no filter matches,
            // FindCrmMessageEntity hands back a newly generated id.
            crmstep.MessageEntityId = FindCrmMessageEntity(entityName, "none", message.MessageId).MessageEntityId;
            crmstep.AssemblyId = type.PluginAssemblyId.Id;
            crmstep.FilteringAttributes = null;
            if (!type.PluginTypeId.HasValue) throw new Exception("Plugin type id has no value");
            crmstep.PluginId = type.PluginTypeId.Value;
            crmstep.ImpersonatingUserId = Guid.Empty;
            // For a type named SyncChangePlugin, entity contact and message Update, the name is
            // "SyncChangePlugin contact Update" and the description is "Update change step for
            // contact entity". A type name without the ChangePlugin suffix gives "real time"
            // instead.
            crmstep.Name = $"{type.Name} {entityName} {message.Name}";
            crmstep.UnsecureConfiguration = serialisedDataSource;
            crmstep.Description = $"{message.Name} {(type.Name.EndsWith("ChangePlugin") ? "change" : "real time")} step for {entityName} entity";
            crmstep.ServiceBusConfigurationId = Guid.Empty;
            crmstep.Mode = CrmPluginStepMode.Asynchronous;
            crmstep.Rank = 1;
            crmstep.Stage = CrmPluginStepStage.PostOperation;
            crmstep.Enabled = true;
            crmstep.Deployment = CrmPluginStepDeployment.ServerOnly;
            crmstep.InvocationSource = CrmPluginStepInvocationSource.Parent;
            crmstep.DeleteAsyncOperationIfSuccessful = false;

            // For an existing step, only the step entity produced by GenerateCrmEntities is sent
            // as an update. Otherwise the step is created, and the new id is stored so that the
            // image can reference it.
            if (crmstep.StepId != Guid.Empty)
            {
                var entities = crmstep.GenerateCrmEntities();
                var update = (SdkMessageProcessingStep)entities["sdkmessageprocessingstep"];
                OrganizationProxy.Update(update);
            }
            else
            {
                crmstep.StepId = OrganizationProxy.Create(RegistrationHelper.RegisterStep(crmstep));
            }

            return crmstep;
        }

        /// <summary>
        /// Finds a step for this message and plug-in type whose joined sdkmessagefilter is the
        /// entity's filter, and returns only the first match's id. Any exception, including reading
        /// PluginTypeId.Value when it has no value, is passed to the caller. When no step matches,
        /// an empty step is returned, which sends the caller down the create path.
        /// </summary>
        private CrmPluginStep GetPluginStep(PluginType type, CrmMessage message, string entityName)
        {
            try
            {
                var query = new QueryExpression(Crm2011PluginStep);
                query.ColumnSet = new ColumnSet("name", "mode", "customizationlevel", "stage", "rank", "sdkmessageid", "sdkmessagefilterid", "plugintypeid", "supporteddeployment", "description", "asyncautodelete", "impersonatinguserid", "configuration", "sdkmessageprocessingstepsecureconfigid", "statecode", "invocationsource", "modifiedon", "createdon", "filteringattributes", "eventhandler");
                query.Criteria = new FilterExpression();
                query.Criteria.AddCondition("sdkmessageid", ConditionOperator.Equal, message.MessageId);
                query.Criteria.AddCondition("plugintypeid", ConditionOperator.Equal, type.PluginTypeId.Value);
                // Inner join from the step to sdkmessagefilter on sdkmessagefilterid, so the link
                // criteria below narrow the steps to one entity's filter.
                var link = new LinkEntity(Crm2011PluginStep, "sdkmessagefilter", "sdkmessagefilterid", "sdkmessagefilterid", JoinOperator.Inner);
                link.LinkCriteria.AddCondition(new ConditionExpression("sdkmessagefilterid", ConditionOperator.Equal, FindCrmMessageEntity(entityName, "none", message.MessageId).MessageEntityId));
                query.LinkEntities.Add(link);

                EntityCollection collection = OrganizationProxy.RetrieveMultiple(query);
                if (collection.Entities.Count > 0)
                {
                    return new CrmPluginStep(null) { StepId = collection.Entities[0].Id };
                }
            }
            catch
            {
                throw;
            }

            return new CrmPluginStep(null);
        }

        /// <summary>
        /// Creates or updates the image named PelroTecImage on the given step. An empty
        /// filterAttributes becomes null, and a null argument also stays null, so in both cases the
        /// image has no attribute list. The image type follows the message: a created record has no
        /// earlier state, so it gets a post-image; a deleted record has no later state, so it gets
        /// a pre-image; Update gets both. Any other message name leaves ImageType untouched. The
        /// message property name comes from the first entry added in
        /// PopulateCrmPluginMessageProperties.
        /// </summary>
        private void RegisterImage(CrmPluginStep step, CrmMessage message, string filterAttributes)
        {
            var image = GetPluginImage(step, message);
            image.AssemblyId = step.AssemblyId;
            image.PluginId = step.PluginId;
            image.StepId = step.StepId;
            image.Attributes = (filterAttributes == string.Empty) ? null : filterAttributes;
            image.EntityAlias = "PelroTecImage";
            image.Name = "PelroTecImage";
            switch (message.Name)
            {
                case "Create":
                    image.ImageType = CrmPluginImageType.PostImage;
                    break;
                case "Update":
                    image.ImageType = CrmPluginImageType.Both;
                    break;
                case "Delete":
                    image.ImageType = CrmPluginImageType.PreImage;
                    break;
            }
            image.MessagePropertyName = message.ImageMessagePropertyNames[0].Name;
            if (image.ImageId != Guid.Empty)
            {
                var entities = image.GenerateCrmEntities();
                var update = (SdkMessageProcessingStepImage)entities["sdkmessageprocessingstepimage"];
                OrganizationProxy.Update(update);
            }
            else
            {
                OrganizationProxy.Create(RegistrationHelper.RegisterImage(image, step));
            }
        }


        /// <summary>
        /// Looks for any image already attached to the step and returns only the first one's id, so
        /// the upsert always targets that first image. If the query fails, the error is passed to
        /// the caller; when no image exists, an empty image is returned and RegisterImage creates a
        /// new one.
        /// </summary>
        private CrmPluginImage GetPluginImage(CrmPluginStep step, CrmMessage message)
        {
            try
            {
                var query = new QueryExpression(Crm2011PluginStepImage);
                query.ColumnSet = new ColumnSet(true);
                query.Criteria = new FilterExpression();
                query.Criteria.AddCondition("sdkmessageprocessingstepid", ConditionOperator.Equal, step.StepId);
                EntityCollection collection = OrganizationProxy.RetrieveMultiple(query);
                if (collection.Entities.Count > 0)
                {
                    return new CrmPluginImage(null) { ImageId = collection.Entities[0].Id };
                }
            }
            catch
            {
                throw;
            }
            return new CrmPluginImage(null);
        }
        /// <summary>
        /// Returns the MetadataId of the entity with the given logical name. Any failure is
        /// rethrown as a plain Exception whose message is prefixed with the reason; the original
        /// exception is not attached.
        /// </summary>
        private Guid? GetEntityGuid(string entity)
        {
            try
            {
                var request = new RetrieveEntityRequest();
                request.LogicalName = entity;
                var response = (RetrieveEntityResponse)OrganizationProxy.Execute(request);
                return response.EntityMetadata.MetadataId;
            }
            catch (Exception ex)
            {
                throw new Exception($"Failed to find entity guid : {ex.Message}");
            }
        }
        /// <summary>
        /// Runs the same filter query as FindCrmMessageIds, narrowed to one message, and wraps the
        /// first match. When nothing matches, it builds a CrmMessageEntity with a fresh Guid and
        /// the current local time as both timestamps, so callers always get a non-null result.
        /// </summary>
        private CrmMessageEntity FindCrmMessageEntity(string primary, string secondary, Guid messageId)
        {
            var query = new QueryExpression("sdkmessagefilter");
            query.ColumnSet = new ColumnSet("sdkmessagefilterid", "createdon", "modifiedon", "sdkmessageid", "primaryobjecttypecode", "secondaryobjecttypecode", "customizationlevel", "availability");
            query.Criteria.AddCondition("sdkmessageid", ConditionOperator.Equal, messageId);
            query.Criteria.AddCondition("iscustomprocessingstepallowed", ConditionOperator.Equal, true);
            query.Criteria.AddCondition("primaryobjecttypecode", ConditionOperator.Equal, primary);
            query.Criteria.AddCondition("secondaryobjecttypecode", ConditionOperator.Equal, secondary);
            query.Criteria.AddCondition("isvisible", ConditionOperator.Equal, true);
            query.Criteria.FilterOperator = LogicalOperator.And;

            DataCollection<Entity> messageFilters = OrganizationProxy.RetrieveMultiple(query).Entities;
            if (messageFilters.Count > 0)
            {
                return new CrmMessageEntity(null, (SdkMessageFilter)messageFilters[0]);
            }
            else
            {
                return new CrmMessageEntity(null, messageId, Guid.NewGuid(), primary, secondary, CrmPluginStepDeployment.ServerOnly, DateTime.Now, DateTime.Now);
            }
        }

        #region Testing
        public void Test()
        {
            ManageStandardeOneChangeObjects("FabrikamInc");
        }
        #endregion
    }
}
