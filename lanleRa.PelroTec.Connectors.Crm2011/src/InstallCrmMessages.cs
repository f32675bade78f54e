/*
 * Writes a fixed catalogue of CRM SDK request types and their parameters into the integration
 * tool's database, updating rows that already exist and inserting the rest. InstallAll must run
 * first: it opens the NHibernate stateless session and loads every stored message and field into
 * two in-memory lists, which all later lookups search instead of querying. CreateMessages then
 * walks the catalogue entry by entry. Each message is saved before its fields, and the Id it
 * returns is the key those fields are stored under. Each row is committed in its own transaction,
 * so a failure partway through keeps the rows already written.
 */
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Messages;
using System.Collections.Generic;
using System.Linq;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// Holds no instance state: the static cache lists and session below are shared by every
    /// method, so only one install run should be in progress at a time.
    /// </summary>
    public static class InstallCrmMessages
    {
        /// <summary>
        /// In-memory copy of every stored message row, loaded by InstallAll and extended after each
        /// successful insert; GetMessage searches only this list, never the database.
        /// </summary>
        private static IList<eCrmSdkMessage> _messages;
        /// <summary>
        /// In-memory copy of every stored field row, searched by GetMessageField on the pair of
        /// message Id and field name.
        /// </summary>
        private static IList<eCrmSdkMessageField> _fields;
        /// <summary>
        /// Stateless session shared by every save in the run; it is assigned only in InstallAll, so
        /// the Create methods depend on that call having happened first.
        /// </summary>
        private static NHibernate.IStatelessSession session;

        #region Methods

        /// <summary>
        /// Entry point for a full install; it prepares the session and both caches in that order
        /// before any row is written.
        /// </summary>
        public static void InstallAll()
        {
            // Opens the stateless session the Create methods write through; without this step the
            // BeginTransaction calls further down have no session to run on.
            session = Engine.SessionFactory.GetSession().OpenStatelessSession();
            // Loads the existing rows once, so a second run finds the same entries by key and
            // updates them rather than adding duplicates.
            _messages = lanleRa.PelroTec.Engine.EntityBase.GetList<eCrmSdkMessage>();
            _fields = lanleRa.PelroTec.Engine.EntityBase.GetList<eCrmSdkMessageField>();
            // Runs only after both caches are filled, because CreateCrmMessage and CreateCrmField
            // look up existing rows in those lists before deciding between update and insert.
            CreateMessages();

        }

        /// <summary>
        /// Create default messaages
        /// </summary>
        public static void CreateMessages()
        {
            // Reused for every entry: each CreateCrmMessage call overwrites it, so the
            // CreateCrmField calls that follow attach to the message just saved, not an earlier
            // one.
            int id;

            #region Messages

            // Arguments after the request type fill Visible, IsEntityRequest, IsMetaRequest and
            // IsActivityRequest in that order; the fields below are then stored against the Id
            // this call returns.
            id = CreateCrmMessage("campaignactivity", "Add Item Campaign Activity", typeof(AddItemCampaignActivityRequest).FullName, true, true, false, false);
            CreateCrmField(id, "CampaignActivityId", "Campaign Activity Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "EntityName", "Entity Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "ItemId", "Item Id", "", eCrmSdkMessageFieldType.Guid, true);

            // A message is keyed by request type and display name together, so editing only the
            // display text here would insert a new message row on the next run instead of updating
            // this one.
            id = CreateCrmMessage("campaign", "Add Item Campaign", typeof(AddItemCampaignRequest).FullName, true, true, false, false);
            CreateCrmField(id, "CampaignId", "Campaign Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "EntityId", "Entity Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "EntityName", "Entity Name", "", eCrmSdkMessageFieldType.String, true);

            // Two entries share the entity "list" but use different request types, so each gets
            // its own message row and its own field set.
            id = CreateCrmMessage("list", "Add Members to a marketing list", typeof(AddListMembersListRequest).FullName, true, true, false, false);
            CreateCrmField(id, "ListId", "List Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "MemberIds", "Member Ids", "", eCrmSdkMessageFieldType.GuidArray, true);

            // A field row is keyed by message Id and field name, so the same names ListId and
            // EntityId can appear under many messages without clashing.
            id = CreateCrmMessage("list", "Add a members to a marketing list", typeof(AddMemberListRequest).FullName, true, true, false, false);
            CreateCrmField(id, "EntityId", "Entity Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ListId", "List Id", "", eCrmSdkMessageFieldType.Guid, true);


            // GuidArray marks a parameter that carries several identifiers at once, here the team
            // members to add.
            id = CreateCrmMessage("team", "Add members to a team", typeof(AddMembersTeamRequest).FullName, true, true, false, false);
            CreateCrmField(id, "MemberIds", "Member Ids", "", eCrmSdkMessageFieldType.GuidArray, true);
            CreateCrmField(id, "TeamId", "Team Id", "", eCrmSdkMessageFieldType.Guid, true);

            // Saved with Visible false; this entry and the access-grant entry further down are the
            // only ones in the catalogue with that flag turned off.
            id = CreateCrmMessage("role", "Add a set of existing privileges to a role", typeof(AddPrivilegesRoleRequest).FullName, false, true, false, false);
            CreateCrmField(id, "Privileges", "Privileges", "", eCrmSdkMessageFieldType.RolePrivilegeArray, true);
            CreateCrmField(id, "RoleId", "Role Id", "", eCrmSdkMessageFieldType.Guid, true);

            // The display text stored for KitId is written exactly as given here; each run
            // overwrites the stored display name with this string.
            id = CreateCrmMessage("product", "Add a product to a kit", typeof(AddProductToKitRequest).FullName, true, true, false, false);
            CreateCrmField(id, "KitId", "Kit Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ProductId", "Product Id", "", eCrmSdkMessageFieldType.Guid, true);


            // An empty entity name stores the message without tying it to one entity; it is also
            // one of three entries flagged as an activity request.
            id = CreateCrmMessage("", "Add recurrence information to an appointment", typeof(AddRecurrenceRequest).FullName, true, true, false, true);
            CreateCrmField(id, "AppointmentId", "Appointment Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.Guid, true);

            // AssociateRequest is registered four times in this catalogue under different display
            // names; since the key includes the display name, each becomes a separate message row
            // with its own fields.
            id = CreateCrmMessage("product", "Adds a substitute product", typeof(AssociateRequest).FullName, true, true, false, false);
            CreateCrmField(id, "RelatedEntities", "Related Entities", "", eCrmSdkMessageFieldType.EntityReferenceCollection, true);
            CreateCrmField(id, "Relationship", "Relationship", "", eCrmSdkMessageFieldType.Relationship, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Optional fields are saved with IsRequired false; here the queue item properties and
            // the source queue may be left out while the destination and target are required.
            id = CreateCrmMessage("queueitem", "Move an item from one queue to another queue", typeof(AddToQueueRequest).FullName, true, true, false, false);
            CreateCrmField(id, "DestinationQueueId", "Destination Queue Id", "", eCrmSdkMessageFieldType.Guid, true);
            // For Entity-typed fields the third argument holds the entity name, here QueueItem;
            // plain values such as Guid or String leave it empty.
            CreateCrmField(id, "QueueItemProperties", "Queue Item Properties", "QueueItem", eCrmSdkMessageFieldType.Entity, false);
            CreateCrmField(id, "SourceQueueId", "Source Queue Id", "", eCrmSdkMessageFieldType.Guid, false);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Both parameters are entity references, so the assignee and the record being assigned
            // are each stored with their entity type rather than as a bare Guid.
            id = CreateCrmMessage("", "assign record to a new owner(user or team)", typeof(AssignRequest).FullName, true, true, false, false);
            CreateCrmField(id, "Assignee", "Assignee", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Second AssociateRequest entry; its fields match the substitute-product entry above
            // but are stored again because they belong to a different message Id.
            id = CreateCrmMessage("", "Link two entities in a many to many relationship", typeof(AssociateRequest).FullName, true, true, false, false);
            CreateCrmField(id, "RelatedEntities", "Related Entities", "", eCrmSdkMessageFieldType.EntityReferenceCollection, true);
            CreateCrmField(id, "Relationship", "Relationship", "", eCrmSdkMessageFieldType.Relationship, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);

            // Saved with IsEntityRequest false while the other three flags stay as listed, unlike
            // most entity-scoped entries that set it true.
            id = CreateCrmMessage("opportunity", "Calculate Actual Value Opportunity", typeof(CalculateActualValueOpportunityRequest).FullName, true, false, false, false);
            CreateCrmField(id, "OpportunityId", "Opportunity Id", "", eCrmSdkMessageFieldType.Guid, true);

            // OptionSetValue marks a parameter that carries an option set choice, here the status
            // to apply when the contract is cancelled.
            id = CreateCrmMessage("contract", "Cancel a contract", typeof(CancelContractRequest).FullName, true, true, false, false);
            CreateCrmField(id, "CancelDate", "Cancel Date", "", eCrmSdkMessageFieldType.DateTime, true);
            CreateCrmField(id, "ContractId", "Contract Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            // The close record is passed as a whole entity of type OrderClose, named in the third
            // argument of the first field.
            id = CreateCrmMessage("salesorder", "Cancel a sales order", typeof(CancelSalesOrderRequest).FullName, true, true, false, false);
            CreateCrmField(id, "OrderClose", "Order Close", "OrderClose", eCrmSdkMessageFieldType.Entity, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            id = CreateCrmMessage("contract", "Copy a contract and line items", typeof(CloneContractRequest).FullName, true, true, false, false);
            CreateCrmField(id, "ContractId", "Contract Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "IncludeCanceledLines", "Include Canceled Lines", "", eCrmSdkMessageFieldType.Boolean, true);

            // Same pattern as the sales-order cancel: an Entity-typed close record named in the
            // third argument plus a required status value.
            id = CreateCrmMessage("incident", "Close an incident", typeof(CloseIncidentRequest).FullName, true, true, false, false);
            CreateCrmField(id, "IncidentResolution", "Incident Resolution", "IncidentResolution", eCrmSdkMessageFieldType.Entity, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);

            id = CreateCrmMessage("quote", "Close a quote", typeof(CloseQuoteRequest).FullName, true, true, false, false);
            CreateCrmField(id, "QuoteClose", "Quote Close", "QuoteClose", eCrmSdkMessageFieldType.Entity, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);

            // Takes only the kit identifier; the reverse conversion below takes only the product
            // identifier.
            id = CreateCrmMessage("product", "Convert a kit to a product", typeof(ConvertKitToProductRequest).FullName, true, true, false, false);
            CreateCrmField(id, "KitId", "Kit Id", "", eCrmSdkMessageFieldType.Guid, true);


            id = CreateCrmMessage("product", "Convert a product to a kit", typeof(ConvertProductToKitRequest).FullName, true, true, false, false);
            CreateCrmField(id, "ProductId", "Product Id", "", eCrmSdkMessageFieldType.Guid, true);

            id = CreateCrmMessage("quote", "Convert a quote to a sales order", typeof(ConvertQuoteToSalesOrderRequest).FullName, true, true, false, false);
            // ColumnSet marks a parameter listing which columns the request works with; it is
            // required for every quote, order and opportunity conversion in this catalogue.
            CreateCrmField(id, "ColumnSet", "Column Set", "", eCrmSdkMessageFieldType.ColumnSet, true);
            CreateCrmField(id, "QuoteId", "Quote Id", "", eCrmSdkMessageFieldType.Guid, true);

            id = CreateCrmMessage("salesorder", "Convert a sales order to an invoice", typeof(ConvertSalesOrderToInvoiceRequest).FullName, true, true, false, false);
            CreateCrmField(id, "ColumnSet", "Column Set", "", eCrmSdkMessageFieldType.ColumnSet, true);
            CreateCrmField(id, "SalesOrderId", "Sales Order Id", "", eCrmSdkMessageFieldType.Guid, true);


            // The stored field name BaseCampaign differs from its display text "Base Campaign Id";
            // lookups match on the field name only.
            id = CreateCrmMessage("campaign", "Copy a campaign", typeof(CopyCampaignRequest).FullName, true, true, false, false);
            CreateCrmField(id, "BaseCampaign", "Base Campaign Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "SaveAsTemplate", "Save as Template", "", eCrmSdkMessageFieldType.Boolean, true);


            id = CreateCrmMessage("list", "Copy members from source to target list without duplicates", typeof(CopyMembersListRequest).FullName, true, true, false, false);
            CreateCrmField(id, "SourceListId", "Source List Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "TargetListId", "Target List Id", "", eCrmSdkMessageFieldType.Guid, true);

            // The entry with the most parameters; all ten are saved one by one, each in its own
            // transaction.
            id = CreateCrmMessage("list", "Create a campaign to distribute an activity to members of a list", typeof(CreateActivitiesListRequest).FullName, true, true, false, false);
            // ActivityEntity marks a parameter that carries an activity record rather than a plain
            // entity.
            CreateCrmField(id, "Activity", "Activity", "", eCrmSdkMessageFieldType.ActivityEntity, true);
            CreateCrmField(id, "FriendlyName", "Campaign Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "ListId", "List Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "Owner", "Owner", "", eCrmSdkMessageFieldType.EntityReference, false);
            // The ownership field uses a type of its own, PropagationOwnershipOptions, rather than
            // a plain option set value.
            CreateCrmField(id, "OwnershipOptions", "Ownership Options", "", eCrmSdkMessageFieldType.PropagationOwnershipOptions, true);
            CreateCrmField(id, "PostWorkflowEvent", "Post Workflow Event", "", eCrmSdkMessageFieldType.Boolean, true);
            // Field names are stored with exactly this spelling and case, so any code reading the
            // field rows has to use the same strings.
            CreateCrmField(id, "Propogate", "Propogate", "", eCrmSdkMessageFieldType.Boolean, true);
            CreateCrmField(id, "QueueId", "Queue Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "TemplateId", "Email Template Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "sendEmail", "Send Email", "", eCrmSdkMessageFieldType.Boolean, true);


            // One of the three activity-flagged entries; IsDeleted is the only optional field
            // here, while the original start date and the target are required.
            id = CreateCrmMessage("appointment", "Create an exception to a recurring appointment", typeof(CreateExceptionRequest).FullName, true, true, false, true);
            CreateCrmField(id, "IsDeleted", "Delete Appointment", "", eCrmSdkMessageFieldType.Boolean, false);
            CreateCrmField(id, "OriginalStartDate", "Original Start Date", "", eCrmSdkMessageFieldType.DateTime, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.ActivityEntity, true);


            // Here Relationship is typed String, while the Associate and Disassociate Record
            // entries type it Relationship; field types are stored per message, so the two
            // definitions stay separate.
            id = CreateCrmMessage("", "Disassociate two entities in a many to many relationship", typeof(DisassociateRequest).FullName, true, true, false, false);
            CreateCrmField(id, "RelatedEntities", "Related Entities", "", eCrmSdkMessageFieldType.EntityReferenceCollection, true);
            CreateCrmField(id, "Relationship", "Relationship Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Target", "Target Record", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Fulfilling uses the same close-record shape as cancelling a sales order but is a
            // different request type, so it gets its own row.
            id = CreateCrmMessage("salesorder", "Fulfill a sales order", typeof(FulfillSalesOrderRequest).FullName, true, true, false, false);
            CreateCrmField(id, "OrderClose", "Order Close", "OrderClose", eCrmSdkMessageFieldType.Entity, true);
            CreateCrmField(id, "Status", "Status Reason", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            // GenerateInvoice, GenerateQuote and GenerateSalesOrder all take an opportunity Id and
            // a column set; only the request type and entity differ.
            id = CreateCrmMessage("invoice", "Generate an invoice from an opportunity", typeof(GenerateInvoiceFromOpportunityRequest).FullName, true, true, false, false);
            CreateCrmField(id, "OpportunityId", "Opportunity Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ColumnSet", "Column Set", "", eCrmSdkMessageFieldType.ColumnSet, true);


            id = CreateCrmMessage("quote", "Generate a quote from an opportunity", typeof(GenerateQuoteFromOpportunityRequest).FullName, true, true, false, false);
            CreateCrmField(id, "OpportunityId", "Opportunity Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ColumnSet", "Column Set", "", eCrmSdkMessageFieldType.ColumnSet, true);


            id = CreateCrmMessage("salesorder", "Generate a sales order from an opportunity", typeof(GenerateSalesOrderFromOpportunityRequest).FullName, true, true, false, false);
            CreateCrmField(id, "OpportunityId", "Opportunity Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ColumnSet", "Column Set", "", eCrmSdkMessageFieldType.ColumnSet, true);


            // Saved with Visible false; its fields match the access-modification entry further
            // down, which stays visible.
            id = CreateCrmMessage("", "Grant a user or team access to a record", typeof(GrantAccessRequest).FullName, false, true, false, false);
            CreateCrmField(id, "PrincipalAccess", "Principal Access", "", eCrmSdkMessageFieldType.PrincipalAccess, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);

            // Lock and unlock entries for invoices and sales orders each take a single required
            // Guid naming the record.
            id = CreateCrmMessage("invoice", "Lock invoice pricing", typeof(LockInvoicePricingRequest).FullName, true, true, false, false);
            CreateCrmField(id, "InvoiceId", "Invoice Id", "", eCrmSdkMessageFieldType.Guid, true);


            id = CreateCrmMessage("salesorder", "Lock sales order pricing", typeof(LockSalesOrderPricingRequest).FullName, true, true, false, false);
            CreateCrmField(id, "SalesOrderId", "Sales Order Id", "", eCrmSdkMessageFieldType.Guid, true);


            id = CreateCrmMessage("opportunity", "Lose opportunity", typeof(LoseOpportunityRequest).FullName, true, true, false, false);
            CreateCrmField(id, "OpportunityClose", "Opportunity Close Entity", "OpportunityClose", eCrmSdkMessageFieldType.Entity, true);
            CreateCrmField(id, "Status", "Status Reason", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            // The first field name contains spaces and is stored and matched exactly as written;
            // changing it would add a new field row and leave the old one in place.
            id = CreateCrmMessage("", "Merge the information from two records", typeof(MergeRequest).FullName, true, true, false, false);
            CreateCrmField(id, "Perform Parenting Checks", "Perform Parenting Checks", "", eCrmSdkMessageFieldType.Boolean, true);
            CreateCrmField(id, "SubordinateId", "Subordinate Id", "", eCrmSdkMessageFieldType.Guid, true);
            // TargetId is typed EntityReference while SubordinateId is a plain Guid.
            CreateCrmField(id, "TargetId", "Target Id", "", eCrmSdkMessageFieldType.EntityReference, true);


            id = CreateCrmMessage("", "Modify access rights on a record for a user or team", typeof(ModifyAccessRequest).FullName, true, true, false, false);
            CreateCrmField(id, "PrincipalAccess", "Principal Access", "", eCrmSdkMessageFieldType.PrincipalAccess, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Publish, reassign, revoke and option-value entries are saved with IsEntityRequest
            // false and IsMetaRequest true.
            id = CreateCrmMessage("", "Publish duplicate rule", typeof(PublishDuplicateRuleRequest).FullName, true, false, true, false);
            CreateCrmField(id, "DuplicateRuleId", "Duplicate Rule Id", "", eCrmSdkMessageFieldType.Guid, true);

            // The solution components to publish are passed as one XML string in ParameterXml.
            id = CreateCrmMessage("", "Publish specified solution components", typeof(PublishXmlRequest).FullName, true, false, true, false);
            CreateCrmField(id, "ParameterXml", "Parameter Xml", "", eCrmSdkMessageFieldType.String, true);

            // The three Create flags and the status are all required; the lead and the related
            // records are passed as entity references.
            id = CreateCrmMessage("lead", "Qualify a lead", typeof(QualifyLeadRequest).FullName, true, true, false, false);
            CreateCrmField(id, "CreateAccount", "Create an Account", "", eCrmSdkMessageFieldType.Boolean, true);
            CreateCrmField(id, "CreateContact", "Create a Contact", "", eCrmSdkMessageFieldType.Boolean, true);
            CreateCrmField(id, "CreateOpportunity", "Create an Opportunity", "", eCrmSdkMessageFieldType.Boolean, true);
            CreateCrmField(id, "LeadId", "Lead Id", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "OpportunityCurrencyId", "Opportunity Currency Id", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "OpportunityCustomerId", "Opportunity Customer Id", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "SourceCampaignId", "Source Campaign Id", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            // MembersId here is named differently from the MemberIds fields on the add and remove
            // member entries.
            id = CreateCrmMessage("list", "Qualify a marketing list", typeof(QualifyMemberListRequest).FullName, true, true, false, false);
            CreateCrmField(id, "ListId", "List Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "MembersId", "Members Ids", "", eCrmSdkMessageFieldType.GuidArray, true);
            CreateCrmField(id, "OverrideorRemove", "Override or Remove", "", eCrmSdkMessageFieldType.Boolean, true);


            // Both principals are entity references, so either a user or a team can be stored as
            // the old or new owner.
            id = CreateCrmMessage("", "Reassign all objects owned by a user or team to another user or team", typeof(ReassignObjectsOwnerRequest).FullName, true, false, true, false);
            CreateCrmField(id, "FromPrincipal", "Old User or Team", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "ToPrincipal", "New User or Team", "", eCrmSdkMessageFieldType.EntityReference, true);


            // The source user is a bare Guid, while the new owner is an entity reference so it can
            // be a user or a team.
            id = CreateCrmMessage("", "Reassign all objects from a user to another user or team", typeof(ReassignObjectsSystemUserRequest).FullName, true, false, true, false);
            CreateCrmField(id, "ReassignPrincipal", "New User or Team", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "UserId", "User Id", "", eCrmSdkMessageFieldType.Guid, true);


            // Unlike adding an item to a campaign activity, removal takes no EntityName field,
            // only the activity and item Ids.
            id = CreateCrmMessage("campaignactivity", "Remove an item from a campaign activity", typeof(RemoveItemCampaignActivityRequest).FullName, true, true, false, false);
            CreateCrmField(id, "CampaignActivityId", "Campaign Activity Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ItemId", "Item Id", "", eCrmSdkMessageFieldType.Guid, true);

            id = CreateCrmMessage("campaign", "Remove an item from a campaign", typeof(RemoveItemCampaignRequest).FullName, true, true, false, false);
            CreateCrmField(id, "CampaignId", "Campaign Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "EntityId", "Entity Id", "", eCrmSdkMessageFieldType.Guid, true);


            id = CreateCrmMessage("list", "Remove a member from a marketing list", typeof(RemoveMemberListRequest).FullName, true, true, false, false);
            CreateCrmField(id, "ListId", "List Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "EntityId", "Entity Id", "", eCrmSdkMessageFieldType.Guid, true);


            id = CreateCrmMessage("team", "Remove members from a team", typeof(RemoveMembersTeamRequest).FullName, true, true, false, false);
            CreateCrmField(id, "MemberIds", "Member Ids", "", eCrmSdkMessageFieldType.GuidArray, true);
            CreateCrmField(id, "TeamId", "Team Id", "", eCrmSdkMessageFieldType.Guid, true);


            // The only field here is optional, so this message can be saved with no required
            // parameters at all.
            id = CreateCrmMessage("systemuser", "Remove the parent for a user record", typeof(RemoveParentRequest).FullName, true, true, false, false);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, false);


            // Removes a single privilege by Id, whereas the add entry above takes a whole
            // RolePrivilegeArray.
            id = CreateCrmMessage("role", "Remove a privilege from a role", typeof(RemovePrivilegeRoleRequest).FullName, true, true, false, false);
            CreateCrmField(id, "PrivilegeId", "Privilege Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "RoleId", "Role Id", "", eCrmSdkMessageFieldType.Guid, true);


            id = CreateCrmMessage("product", "Remove a product from a kit", typeof(RemoveProductFromKitRequest).FullName, true, true, false, false);
            CreateCrmField(id, "KitId", "Kit Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ProductId", "Product Id", "", eCrmSdkMessageFieldType.Guid, true);


            // Takes IncludeCancelledLines, spelled differently from the IncludeCanceledLines field
            // on the copy-contract entry; each is stored as written.
            id = CreateCrmMessage("contract", "Renew a contract", typeof(RenewContractRequest).FullName, true, true, false, false);
            CreateCrmField(id, "ContractId", "Contract Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "IncludeCancelledLines", "Include Cancelled Lines", "", eCrmSdkMessageFieldType.Boolean, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            // Activity-flagged with no entity name; the activity to reschedule is the single
            // required field.
            id = CreateCrmMessage("", "Reschedule an activity", typeof(RescheduleRequest).FullName, true, true, false, true);
            CreateCrmField(id, "Target", "Reschedule Target", "", eCrmSdkMessageFieldType.ActivityEntity, true);


            // The request type is ReviseQuoteRequest; the display name given here is what the
            // catalogue shows for it.
            id = CreateCrmMessage("quote", "Set the state of a quote to draft", typeof(ReviseQuoteRequest).FullName, true, true, false, false);
            CreateCrmField(id, "QuoteId", "Quote Id", "", eCrmSdkMessageFieldType.Guid, true);
            CreateCrmField(id, "ColumnSet", "Columns to copy", "", eCrmSdkMessageFieldType.ColumnSet, true);


            // The display text differs from the revoke request type it names; only the request
            // type and display text together identify the row.
            id = CreateCrmMessage("", "Replace access rights for a user or team", typeof(RevokeAccessRequest).FullName, true, false, true, false);
            CreateCrmField(id, "Revokee", "Revokee User or Team", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "Target", "Target Record", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Fourth AssociateRequest entry, typing Relationship as String and giving the fields
            // different display names from the other three.
            id = CreateCrmMessage("", "Create a relationship between sets of records", typeof(AssociateRequest).FullName, true, true, false, false);
            CreateCrmField(id, "Target", "Target Entity", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "Relationship", "Relationship Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "RelatedEntities", "Related Entities", "", eCrmSdkMessageFieldType.EntityReferenceCollection, true);

            // Status is optional here, so a caller may set only the State value.
            id = CreateCrmMessage("", "Set the state of a record", typeof(SetStateRequest).FullName, true, true, false, false);
            CreateCrmField(id, "EntityMoniker", "Entity Moniker", "", eCrmSdkMessageFieldType.EntityReference, true);
            CreateCrmField(id, "State", "State", "", eCrmSdkMessageFieldType.OptionSetValue, true);
            CreateCrmField(id, "Status", "Status Reason", "", eCrmSdkMessageFieldType.OptionSetValue, false);


            // Mirrors the lock entry: same single InvoiceId field, different request type.
            id = CreateCrmMessage("invoice", "Unlock invoice pricing", typeof(UnlockInvoicePricingRequest).FullName, true, true, false, false);
            CreateCrmField(id, "InvoiceId", "Invoice Id", "", eCrmSdkMessageFieldType.Guid, true);


            id = CreateCrmMessage("salesorder", "Unlock sales order pricing", typeof(UnlockSalesOrderPricingRequest).FullName, true, true, false, false);
            CreateCrmField(id, "SalesOrderId", "Sales Order Id", "", eCrmSdkMessageFieldType.Guid, true);


            // WinOpportunity and WinQuote each pass a close record of the matching type plus a
            // required status.
            id = CreateCrmMessage("opportunity", "Win an opportunity", typeof(WinOpportunityRequest).FullName, true, true, false, false);
            CreateCrmField(id, "OpportunityClose", "Opportunity Close Entity", "OpportunityClose", eCrmSdkMessageFieldType.Entity, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            id = CreateCrmMessage("quote", "Win a quote", typeof(WinQuoteRequest).FullName, true, true, false, false);
            CreateCrmField(id, "QuoteClose", "Quote Close Entity", "QuoteClose", eCrmSdkMessageFieldType.Entity, true);
            CreateCrmField(id, "Status", "Status", "", eCrmSdkMessageFieldType.OptionSetValue, true);


            // The only entry in this catalogue with both IsEntityRequest and IsMetaRequest set
            // true.
            id = CreateCrmMessage("", "Associate Record", typeof(AssociateRequest).FullName, true, true, true, false);
            CreateCrmField(id, "RelatedEntities", "Related Entities", "", eCrmSdkMessageFieldType.EntityReferenceCollection, true);
            CreateCrmField(id, "Relationship", "Relationship", "", eCrmSdkMessageFieldType.Relationship, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Option-value requests target an attribute by entity and attribute logical name, or
            // an option set by name; only the logical names and the value are required.
            id = CreateCrmMessage("", "Delete Option Value", typeof(DeleteOptionValueRequest).FullName, true, false, true, false);
            CreateCrmField(id, "AttributeLogicalName", "Attribute Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "EntityLogicalName", "Entity Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "OptionSetName", "Option Set Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "SolutionUniqueName", "Solution Unique Name", "", eCrmSdkMessageFieldType.String, false);
            // Value is Int32 for delete and update but NullableInt32 for the two insert entries,
            // so the insert requests can be stored with no explicit value.
            CreateCrmField(id, "Value", "Value", "", eCrmSdkMessageFieldType.Int32, true);


            id = CreateCrmMessage("", "Disassociate Record", typeof(DisassociateRequest).FullName, true, true, false, false);
            CreateCrmField(id, "RelatedEntities", "Related Entities", "", eCrmSdkMessageFieldType.EntityReferenceCollection, true);
            CreateCrmField(id, "Relationship", "Relationship", "", eCrmSdkMessageFieldType.Relationship, true);
            CreateCrmField(id, "Target", "Target", "", eCrmSdkMessageFieldType.EntityReference, true);


            // Label uses its own field type and is optional, along with the description, option
            // set name and solution name.
            id = CreateCrmMessage("", "Insert Option Value", typeof(InsertOptionValueRequest).FullName, true, false, true, false);
            CreateCrmField(id, "AttributeLogicalName", "Attribute Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Description", "Description", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "EntityLogicalName", "Entity Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Label", "Label", "", eCrmSdkMessageFieldType.Label, false);
            CreateCrmField(id, "OptionSetName", "Option Set Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "SolutionUniqueName", "Solution Unique Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "Value", "Value", "", eCrmSdkMessageFieldType.NullableInt32, true);


            // Same shape as the option-value insert, plus a required StateCode that places the new
            // status under a state.
            id = CreateCrmMessage("", "Insert Status Value", typeof(InsertStatusValueRequest).FullName, true, false, true, false);
            CreateCrmField(id, "AttributeLogicalName", "Attribute Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Description", "Description", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "EntityLogicalName", "Entity Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Label", "Label", "", eCrmSdkMessageFieldType.Label, false);
            CreateCrmField(id, "OptionSetName", "Option Set Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "SolutionUniqueName", "Solution Unique Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "StateCode", "State Code", "", eCrmSdkMessageFieldType.Int32, true);
            CreateCrmField(id, "Value", "Value", "", eCrmSdkMessageFieldType.NullableInt32, true);


            // MergeLabels is optional and Boolean; it also appears on the state-value update
            // below.
            id = CreateCrmMessage("", "Update Option Value", typeof(UpdateOptionValueRequest).FullName, true, false, true, false);
            CreateCrmField(id, "AttributeLogicalName", "Attribute Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Description", "Description", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "EntityLogicalName", "Entity Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Label", "Label", "", eCrmSdkMessageFieldType.Label, false);
            CreateCrmField(id, "MergeLabels", "Merge Labels", "", eCrmSdkMessageFieldType.Boolean, false);
            CreateCrmField(id, "OptionSetName", "Option Set Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "SolutionUniqueName", "Solution Unique Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "Value", "Value", "", eCrmSdkMessageFieldType.Int32, true);


            // DefaultStatusCode is the only NullableInt32 field that is optional in this
            // catalogue.
            id = CreateCrmMessage("", "Update State Value", typeof(UpdateStateValueRequest).FullName, true, false, true, false);
            CreateCrmField(id, "AttributeLogicalName", "Attribute Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "DefaultStatusCode", "Default Status Code", "", eCrmSdkMessageFieldType.NullableInt32, false);
            CreateCrmField(id, "Description", "Description", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "EntityLogicalName", "Entity Logical Name", "", eCrmSdkMessageFieldType.String, true);
            CreateCrmField(id, "Label", "Label", "", eCrmSdkMessageFieldType.Label, false);
            CreateCrmField(id, "MergeLabels", "Merge Labels", "", eCrmSdkMessageFieldType.Boolean, false);
            CreateCrmField(id, "OptionSetName", "Option Set Name", "", eCrmSdkMessageFieldType.String, false);
            CreateCrmField(id, "Value", "Value", "", eCrmSdkMessageFieldType.Int32, true);

            #endregion

        }

        /// <summary>
        /// Upserts one message row and returns its Id, which the caller must pass to every
        /// CreateCrmField for this message. It finds an existing row in the cache by request type
        /// and display name; every property is then overwritten with the arguments, so the stored
        /// values always follow this catalogue. Example: on a rerun, the lookup for the
        /// campaign-activity request with "Add Item Campaign Activity" finds the stored row,
        /// updates it and returns that row's existing Id.
        /// </summary>
        public static int CreateCrmMessage(string entity, string name, string request, bool visible, bool isEntity, bool isMeta, bool isActivity)
        {
            // Tracks whether the row came from the cache, since a cached row needs an update and a
            // new one needs an insert.
            bool exists = true;
            // The request type is passed as the first lookup argument and the display name as the
            // second, matching the order GetMessage expects.
            eCrmSdkMessage obj = GetMessage(request, name);
            if (obj == null)
            {
                obj = new eCrmSdkMessage();
                exists = false;
            }

            // Every property is set on both paths, so an existing row ends up exactly as if it had
            // been created fresh from these arguments.
            obj.EntityName = entity;
            obj.DisplayName = name;
            obj.RequestName = request;
            obj.Visible = visible;
            obj.IsEntityRequest = isEntity;
            obj.IsMetaRequest = isMeta;
            obj.IsActivityRequest = isActivity;
            // Each call starts and ends its own transaction, so every message is committed
            // separately and an exception stops the run with earlier entries already saved.
            session.BeginTransaction();

            // The update path has no catch block, so a failed update leaves the exception to the
            // caller with the transaction still open.
            if (exists)
            {
                // Updates by the Id the cached row already carries, so the row keeps its Id and
                // the fields stored against it stay linked.
                session.Update(obj);
                session.Transaction.Commit();
                return obj.Id;
            }
            else
            {
                // On insert, obj.Id is read only after the insert, so it holds the identifier the
                // insert assigned.
                try
                {
                    session.Insert(obj);
                    session.Transaction.Commit();
                    // Added to the cache only after the commit succeeds, so later lookups in the
                    // same run find the new row and take the update path.
                    _messages.Add(obj);
                    return obj.Id;
                }
                catch
                {
                    // Any insert failure is passed on to the caller after the rollback, so no
                    // field is stored under the Id of an object that was never stored.
                    session.Transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the cached message whose request type and display name both match exactly
        /// (ordinal, case-sensitive), or null when none does; on an empty cache it always returns
        /// null.
        /// </summary>
        public static eCrmSdkMessage GetMessage(string type, string name)
        {
            // The same predicate is scanned twice, once here and once for the result; a null
            // cache, before InstallAll has run, throws here.
            if (!_messages.Any(t => t.RequestName == type && t.DisplayName == name))
                return null;

            // When several rows share the key, the earliest in list order is returned, so the
            // others are never updated by this code.
            return _messages.First(t => t.RequestName == type && t.DisplayName == name);
        }

        /// <summary>
        /// Upserts one parameter field of a message, keyed by the message Id and field name;
        /// display name, entity name, type and required flag are overwritten on both paths.
        /// </summary>
        public static void CreateCrmField(int id, string name, string display, string entity, eCrmSdkMessageFieldType type, bool required)
        {
            bool exists = true;
            // The pair of message Id and field name is the only key, so a field can only be found
            // again under the same message Id it was first stored with.
            eCrmSdkMessageField obj = GetMessageField(id, name);
            if (obj == null)
            {
                // Only the key values are set at construction; the remaining properties are
                // assigned below for new and existing rows alike.
                obj = new eCrmSdkMessageField { MessageId = id, FieldName = name };
                exists = false;
            }

            obj.DisplayName = display;
            obj.EntityName = entity;
            obj.FieldType = type;
            obj.IsRequired = required;
            // Like messages, each field is committed in its own transaction, so the fields of one
            // message can be saved only in part if the run stops between them.
            session.BeginTransaction();

            if (exists)
            {
                // Updates the cached row in place, so the same object in _fields already holds the
                // new values for later lookups.
                session.Update(obj);
                session.Transaction.Commit();
            }
            else
            {
                try
                {
                    session.Insert(obj);
                    // Added to the cache before the commit, unlike the message path, so the list
                    // already holds the field when the commit runs.
                    _fields.Add(obj);
                    session.Transaction.Commit();
                }
                catch
                {
                    // Insert failures are rolled back and swallowed, so one bad field does not
                    // stop the rest of the catalogue.
                    session.Transaction.Rollback();
                }
            }

        }

        /// <summary>
        /// Returns the cached field matching both the message Id and the exact field name, or null
        /// when none does; when several match, the earliest in list order wins.
        /// </summary>
        public static eCrmSdkMessageField GetMessageField(int id, string name)
        {
            // The predicate runs over the whole list twice; a null list, before InstallAll has
            // run, throws here.
            if (!_fields.Any(t => t.MessageId == id && t.FieldName == name))
                return null;

            return _fields.First(t => t.MessageId == id && t.FieldName == name);
        }
        #endregion

    }
}
