/*
 * Builds preset connector definitions in memory when the setup buttons are clicked. Each handler
 * creates a new RestProvider and passes it, or a return type made from it, into the constructor of
 * every parameter, return type, field and method it builds. The ticketing handler joins the pieces
 * into one graph: a header parameter, a nested JSON response layout, a GET method bound to both,
 * and a group holding that method. It then calls Save on the provider once the graph is complete.
 * The contact handler keeps its parameters and a flat response layout in local variables, and no
 * state carries over from one click to the next.
 */
using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault : PelroTecXtraForm
    {
        IList<RestProvider> _providers;
        List<RestMethodField> _parents = new List<RestMethodField>();
        List<RestMethodField> _added = new List<RestMethodField>();
        RestParameterBase _param;
        RestReturnType _returnType;
        RestReturnTypeField _returnField;
        RestReturnTypeField _returnField1;
        RestReturnTypeField _returnField2;
        RestReturnTypeField _returnField3;
        RestReturnTypeField _returnField4;
        RestMethod _method;
        RestMethodField _methodField;
        RestMethodField _methodField1;
        RestMethodField _methodField2;
        RestSuccessDefinition _definition;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleButton ButtonSetupZendesk;
        private SimpleButton ButtonSetupTimely;
        private SimpleButton ButtonSetupConcur;
        private SimpleButton ButtonSetupHubspot;
        private SimpleButton ButtonSetupCampaignM;
        private LabelControl labelControl1;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private GroupControl groupControl1;
        /// <summary>
        /// InitializeComponent has to run before the form is shown, because it creates the layout
        /// panel, group box, buttons and labels declared as fields above.
        /// </summary>
        public FormSetupDefault()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Builds a contact provider with a set of named request parameters and one flat response
        /// layout, all held in local variables of this handler.
        /// </summary>
        private void simpleButtonHubspot_Click(object sender, EventArgs e)
        {
            // ProviderName is the only property set on the provider here, and every object below
            // is constructed against this one instance.
            RestProvider restProvider = new RestProvider() { ProviderName = "HubSpot" };
            #region Parameters
            // Each parameter pairs a display name (ParameterName) with the key used on the wire
            // (ParameterTechnicalName), for example "HubSpotAPIKey" is shown to the user while
            // "hapikey" is the technical name. All of these are built with IsHeader and
            // IsTimestamp false and ContainsParameters false, so none is marked as a header or a
            // timestamp.
            RestParameter restParameter = new RestParameter(restProvider);
            restParameter.ContainsParameters = false;
            restParameter.DefaultValue = "";
            restParameter.IsHeader = false;
            restParameter.IsTimestamp = false;
            restParameter.ParameterName = "HubSpotAPIKey";
            restParameter.ParameterTechnicalName = "hapikey";
            // The next four parameters (client_id, portalId, redirect_uri, scope) follow the same
            // pattern with no preset value in DefaultValue.
            RestParameter parameter_ClientId = new RestParameter(restProvider);
            parameter_ClientId.ContainsParameters = false;
            parameter_ClientId.DefaultValue = "";
            parameter_ClientId.IsHeader = false;
            parameter_ClientId.IsTimestamp = false;
            parameter_ClientId.ParameterName = "Client Id";
            parameter_ClientId.ParameterTechnicalName = "client_id";
            RestParameter parameter_HubId = new RestParameter(restProvider);
            parameter_HubId.ContainsParameters = false;
            parameter_HubId.DefaultValue = "";
            parameter_HubId.IsHeader = false;
            parameter_HubId.IsTimestamp = false;
            parameter_HubId.ParameterName = "Hub Id";
            parameter_HubId.ParameterTechnicalName = "portalId";
            RestParameter parameter_RedirectUrl = new RestParameter(restProvider);
            parameter_RedirectUrl.ContainsParameters = false;
            parameter_RedirectUrl.DefaultValue = "";
            parameter_RedirectUrl.IsHeader = false;
            parameter_RedirectUrl.IsTimestamp = false;
            parameter_RedirectUrl.ParameterName = "Redirect Url";
            parameter_RedirectUrl.ParameterTechnicalName = "redirect_uri";
            RestParameter parameter_Scopes = new RestParameter(restProvider);
            parameter_Scopes.ContainsParameters = false;
            parameter_Scopes.DefaultValue = "";
            parameter_Scopes.IsHeader = false;
            parameter_Scopes.IsTimestamp = false;
            parameter_Scopes.ParameterName = "Scopes";
            parameter_Scopes.ParameterTechnicalName = "scope";
            // The offset-style parameters (offset, timeOffset, vidOffset) and count carry no
            // preset and are left for the caller to fill in.
            RestParameter parameter_Offset = new RestParameter(restProvider);
            parameter_Offset.ContainsParameters = false;
            parameter_Offset.DefaultValue = "";
            parameter_Offset.IsHeader = false;
            parameter_Offset.IsTimestamp = false;
            parameter_Offset.ParameterName = "List Offset";
            parameter_Offset.ParameterTechnicalName = "offset";
            RestParameter parameter_Property = new RestParameter(restProvider);
            parameter_Property.ContainsParameters = false;
            parameter_Property.DefaultValue = "";
            parameter_Property.IsHeader = false;
            parameter_Property.IsTimestamp = false;
            parameter_Property.ParameterName = "Property";
            parameter_Property.ParameterTechnicalName = "property";
            // Unlike the parameters above, this one ships with a preset DefaultValue, the text
            // "value_only".
            RestParameter parameter_PropertyMode = new RestParameter(restProvider);
            parameter_PropertyMode.ContainsParameters = false;
            parameter_PropertyMode.DefaultValue = "value_only";
            parameter_PropertyMode.IsHeader = false;
            parameter_PropertyMode.IsTimestamp = false;
            parameter_PropertyMode.ParameterName = "Property Mode";
            parameter_PropertyMode.ParameterTechnicalName = "propertyMode";
            // Preset DefaultValue is the text "newest", following the same pattern as
            // propertyMode.
            RestParameter parameter_FormSubmissionMode = new RestParameter(restProvider);
            parameter_FormSubmissionMode.ContainsParameters = false;
            parameter_FormSubmissionMode.DefaultValue = "newest";
            parameter_FormSubmissionMode.IsHeader = false;
            parameter_FormSubmissionMode.IsTimestamp = false;
            parameter_FormSubmissionMode.ParameterName = "Form Submission Mode";
            parameter_FormSubmissionMode.ParameterTechnicalName = "formSubmissionMode";
            // DefaultValue is a string, so the boolean preset is stored as the text "false" rather
            // than a bool; includeDeletes below does the same.
            RestParameter parameter_ListMemberships = new RestParameter(restProvider);
            parameter_ListMemberships.ContainsParameters = false;
            parameter_ListMemberships.DefaultValue = "false";
            parameter_ListMemberships.IsHeader = false;
            parameter_ListMemberships.IsTimestamp = false;
            parameter_ListMemberships.ParameterName = "List Memberships";
            parameter_ListMemberships.ParameterTechnicalName = "showListMemberships";
            RestParameter parameter_TimeOffset = new RestParameter(restProvider);
            parameter_TimeOffset.ContainsParameters = false;
            parameter_TimeOffset.DefaultValue = "";
            parameter_TimeOffset.IsHeader = false;
            parameter_TimeOffset.IsTimestamp = false;
            parameter_TimeOffset.ParameterName = "Time Offset";
            parameter_TimeOffset.ParameterTechnicalName = "timeOffset";
            RestParameter parameter_VidOffset = new RestParameter(restProvider);
            parameter_VidOffset.ContainsParameters = false;
            parameter_VidOffset.DefaultValue = "";
            parameter_VidOffset.IsHeader = false;
            parameter_VidOffset.IsTimestamp = false;
            parameter_VidOffset.ParameterName = "Contact Offset";
            parameter_VidOffset.ParameterTechnicalName = "vidOffset";
            RestParameter parameter_Count = new RestParameter(restProvider);
            parameter_Count.ContainsParameters = false;
            parameter_Count.DefaultValue = "";
            parameter_Count.IsHeader = false;
            parameter_Count.IsTimestamp = false;
            parameter_Count.ParameterName = "Count";
            parameter_Count.ParameterTechnicalName = "count";
            RestParameter parameter_Email = new RestParameter(restProvider);
            parameter_Email.ContainsParameters = false;
            parameter_Email.DefaultValue = "";
            parameter_Email.IsHeader = false;
            parameter_Email.IsTimestamp = false;
            parameter_Email.ParameterName = "Contact Email Address";
            parameter_Email.ParameterTechnicalName = "email";
            RestParameter parameter_IncludeDeleted = new RestParameter(restProvider);
            parameter_IncludeDeleted.ContainsParameters = false;
            parameter_IncludeDeleted.DefaultValue = "false";
            parameter_IncludeDeleted.IsHeader = false;
            parameter_IncludeDeleted.IsTimestamp = false;
            parameter_IncludeDeleted.ParameterName = "Include Deleted Contacts";
            parameter_IncludeDeleted.ParameterTechnicalName = "includeDeletes";
            RestParameter parameter_ContactId = new RestParameter(restProvider);
            parameter_ContactId.ContainsParameters = false;
            parameter_ContactId.DefaultValue = "";
            parameter_ContactId.IsHeader = false;
            parameter_ContactId.IsTimestamp = false;
            parameter_ContactId.ParameterName = "Contact ID";
            parameter_ContactId.ParameterTechnicalName = "contact_id";
            // The contact itself travels as a single parameter whose value is the whole JSON text,
            // under the technical name "contact".
            RestParameter parameter_ContactJson = new RestParameter(restProvider);
            parameter_ContactJson.ContainsParameters = false;
            parameter_ContactJson.DefaultValue = "";
            parameter_ContactJson.IsHeader = false;
            parameter_ContactJson.IsTimestamp = false;
            parameter_ContactJson.ParameterName = "Contact JSON";
            parameter_ContactJson.ParameterTechnicalName = "contact";
            #endregion
            #region Return Types
            // The contact layout is flat: each field is built with only the return type and no
            // parent number, so all nine fields sit at the top level and each sets IncludeInSource
            // to true.
            RestReturnType returnType_ContactList = new RestReturnType(restProvider);
            returnType_ContactList.ReturnTypeName = "Contact List";
            returnType_ContactList.ReturnType = ReturnFormat.json;
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "contact_id", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "email", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "firstname", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "lastname", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "website", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "phone", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "city", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "state", IncludeInSource = true});
            returnType_ContactList.ReturnTypeFields.Add(new RestReturnTypeField(returnType_ContactList){FieldName = "zip", IncludeInSource = true});
            #endregion
        }
        private void simpleButtonConcur_Click(object sender, EventArgs e)
        {

        }
        private void simpleButtonCampaignMonitor_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds and saves a complete ticketing provider. The order matters: each object is
        /// created from its owner and added to the owner's collection before later objects refer to
        /// it, and Save runs only after every link is in place.
        /// </summary>
        private void simpleButtonZendesk_Click(object sender, EventArgs e)
        {
            // A fresh provider is made on every click, so pressing the button twice builds and
            // saves two separate provider graphs.
            RestProvider restProvider = new RestProvider() { ProviderName = "Zendesk" };

            #region Parameters
            // The only provider-level parameter. IsHeader is true and its technical name is
            // Authorization, so it is flagged as a header parameter named Authorization rather
            // than a plain parameter. The same instance is reused when the method is linked to it
            // below, so ProviderParameters and the method share one parameter object.
            RestParameter returnField_CustomerMessage = new RestParameter(restProvider) { ContainsParameters = false, DefaultValue = "Basic <BASE64_CREDENTIALS>", IsHeader = true, IsTimestamp = false, ParameterName = "Authorization", ParameterTechnicalName = "Authorization" };
            restProvider.ProviderParameters.Add(returnField_CustomerMessage);
            #endregion
            #region Default Return Types
            // The return type is added to ProviderReturnTypes straight away, before any fields are
            // attached, and the GET method later points at this same instance.
            RestReturnType returnType_TicketsList = new RestReturnType(restProvider) { ReturnType = ReturnFormat.json, ReturnTypeName = "Ticket List" };
            restProvider.ProviderReturnTypes.Add(returnType_TicketsList);
            // Root of the nested layout. FieldGrouping is List, and unlike the leaf fields it does
            // not set IncludeInSource. Every ticket field below is attached to it by passing its
            // FieldNo into the child's constructor.
            RestReturnTypeField returnField_Tickets = new RestReturnTypeField(returnType_TicketsList){FieldName = "tickets", FieldGrouping = RestReturnTypeGrouping.List};
            returnType_TicketsList.ReturnTypeFields.Add(returnField_Tickets);
            // Child fields use the two-argument constructor: the first argument is the FieldNo of
            // the parent, which is why the parent is added to ReturnTypeFields before its children
            // are created. All leaf fields set IncludeInSource to true. Every field, whatever its
            // depth, goes into the same flat ReturnTypeFields list, and the tree exists only
            // through these parent numbers.
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "external_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "created_at", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "updated_at", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "type", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "subject", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "raw_subject", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "description", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "priority", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "status", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "recipient", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "requester_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "submitter_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "assignee_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "organization_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "group_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "collaborator_ids", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "forum_topic_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "problem_id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "has_incidents", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "due_at", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "tags", IncludeInSource = true});
            // "via" is an intermediate node: it takes tickets as its parent, sets no
            // IncludeInSource, and becomes the parent of channel. That gives a three-level path,
            // tickets then via then channel.
            RestReturnTypeField returnField_Via = new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList) { FieldName = "via" };
            returnType_TicketsList.ReturnTypeFields.Add(returnField_Via);
            // Linked to via through returnField_Via.FieldNo, not to tickets, so it sits one level
            // deeper than the plain ticket fields.
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Via.FieldNo, returnType_TicketsList){FieldName = "channel", IncludeInSource = true});
            // A second intermediate node under tickets, built the same way as via. It groups the
            // rating's id, score and comment.
            RestReturnTypeField returnField_SatisfactionRating = new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList) { FieldName = "satisfaction_rating" };
            returnType_TicketsList.ReturnTypeFields.Add(returnField_SatisfactionRating);
            // The name "id" occurs twice in this layout, once under tickets and once here under
            // satisfaction_rating. The two entries differ only in the parent FieldNo passed to the
            // constructor.
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_SatisfactionRating.FieldNo, returnType_TicketsList){FieldName = "id", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_SatisfactionRating.FieldNo, returnType_TicketsList){FieldName = "score", IncludeInSource = true});
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_SatisfactionRating.FieldNo, returnType_TicketsList){FieldName = "comment", IncludeInSource = true});
            // Although it is added after the satisfaction_rating children, this field's parent
            // argument is returnField_Tickets.FieldNo. Its place in the tree therefore comes from
            // the number passed, not from its position in ReturnTypeFields.
            returnType_TicketsList.ReturnTypeFields.Add(new RestReturnTypeField(returnField_Tickets.FieldNo, returnType_TicketsList){FieldName = "sharing_agreement_ids", IncludeInSource = true});
            #endregion
            #region Default Methods
            // The single GET method. It sends an empty body, declares JSON as its content type,
            // lists several JSON and XML media types in MethodAccepts, and points RestReturnType
            // at the ticket layout built above. ShowAsSource is true.
            RestMethod method_GetTickets = new RestMethod(restProvider) { MethodBody = string.Empty, MethodContentType = "application/json", MethodName = "Get Tickets", MethodUrl = "https://subdomain.zendesk.example/api/v2/tickets.json", RestReturnType = returnType_TicketsList, MethodVerb = "GET", ShowAsSource = true, MethodAccepts = "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml" };
            // The method joins ProviderMethods before any parameter or group is linked to it.
            restProvider.ProviderMethods.Add(method_GetTickets);
            // A RestMethodParameter joins the method to a provider parameter. Both ends must be
            // set on the join object, and the parameter is the same Authorization instance already
            // held in ProviderParameters.
            method_GetTickets.RestMethodParameters.Add(new RestMethodParameter() { RestMethod = method_GetTickets, RestParameter = returnField_CustomerMessage });
            // Groups are owned by the provider like the other pieces, so the group is added to
            // ProviderGroups before any method is associated with it.
            RestProviderGroup group_Tickets = new RestProviderGroup(restProvider) { GroupName = "Tickets" };
            restProvider.ProviderGroups.Add(group_Tickets);
            // The association object is built from both the group and the method, but here it is
            // stored only in the method's RestGroupMethodAssociations collection.
            RestGroupMethodAssociation groupMethodAssociation_GetTickets = new RestGroupMethodAssociation(group_Tickets, method_GetTickets);
            method_GetTickets.RestGroupMethodAssociations.Add(groupMethodAssociation_GetTickets);
            #endregion
            // Save is the last step, called once the parameter, return type, fields, method,
            // method parameter and group association are all attached to this provider.
            restProvider.Save();
        }
    }
}
