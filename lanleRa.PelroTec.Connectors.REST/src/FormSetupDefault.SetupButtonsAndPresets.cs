/*
 * Builds ready-made REST provider presets and keeps the setup buttons in step with the providers
 * already stored. Each Setup button handler loads the stored RestProvider list, runs one Create…
 * routine, then calls CheckProvider. CheckProvider reads the list again and disables the button of
 * every preset whose provider name it finds. Every Create… routine follows the same order: get the
 * provider by name, update its parameters and error definition, mark the response fields of each
 * return type, bind each request method to a URL, return type, parameter and group, then save the
 * provider once. The form-level fields _returnType, _returnField1, _returnField2, _method and
 * _definition hold whichever object is being edited at that moment, so each step reassigns them
 * before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    public partial class FormSetupDefault : PelroTecXtraForm
    {
        /// <summary>
        /// Reloads the stored providers, builds the Campaign Monitor preset, then refreshes every
        /// button's state. The button stays enabled only while no provider named exactly "Campaign
        /// Monitor" is in the stored list.
        /// </summary>
        private void ButtonSetupCampaignM_Click(object sender, EventArgs e)
        {
            _providers = EntityBase.GetList<RestProvider>();
            CreateCampaignMonitorSetup();
            CheckProvider();
        }

        /// <summary>
        /// Uses the same load, create and refresh sequence as the other Setup handlers, here for
        /// the Concur preset. CheckProvider matches it by the exact name "Concur".
        /// </summary>
        private void ButtonSetupConcur_Click(object sender, EventArgs e)
        {
            _providers = EntityBase.GetList<RestProvider>();
            CreateConcurSetup();
            CheckProvider();
        }

        /// <summary>
        /// Uses the same load, create and refresh sequence for the Hubspot preset. The button state
        /// depends on a stored provider named exactly "Hubspot", with a lower-case s.
        /// </summary>
        private void ButtonSetupHubspot_Click(object sender, EventArgs e)
        {
            _providers = EntityBase.GetList<RestProvider>();
            CreateHubspotSetup();
            CheckProvider();
        }

        /// <summary>
        /// CreateTimelySetups is a single call here. Whatever it builds, the button reflects only
        /// whether some stored provider is named exactly "Timely".
        /// </summary>
        private void ButtonSetupTimely_Click(object sender, EventArgs e)
        {
            _providers = EntityBase.GetList<RestProvider>();
            CreateTimelySetups();
            CheckProvider();
        }

        /// <summary>
        /// Uses the same load, create and refresh sequence for the Zendesk preset. The button is
        /// matched against the name "Zendesk".
        /// </summary>
        private void ButtonSetupZendesk_Click(object sender, EventArgs e)
        {
            _providers = EntityBase.GetList<RestProvider>();
            CreateZendeskSetup();
            CheckProvider();
        }

        /// <summary>
        /// Nothing is created on load. The buttons are only set from the stored list, so a window
        /// opened after a preset exists already shows that preset as present.
        /// </summary>
        private void FormSetupDefault_Load(object sender, EventArgs e)
        {
            CheckProvider();
        }

        /// <summary>
        /// Sets each of the five Setup buttons from the stored providers. When the name is found,
        /// the button reads "Provider Exists" and is disabled; otherwise it reads "Setup" and is
        /// enabled. With an empty list, Any is false for every name, so all five buttons end up
        /// enabled with the text "Setup".
        /// </summary>
        private void CheckProvider()
        {
            // Reads the list fresh instead of relying on the copy a click handler loaded, because
            // the create step that just ran may have added a provider.
            _providers = EntityBase.GetList<RestProvider>();
            // Matching is an exact, case-sensitive string comparison. A stored provider named
            // "Campaign monitor" would not match, and this button would stay enabled.
            if (_providers.Any(x => x.ProviderName == "Campaign Monitor"))
            {
                ButtonSetupCampaignM.Text = "Provider Exists";
                ButtonSetupCampaignM.Enabled = false;
            }
            else
            {
                // The else branch resets both text and Enabled. If a provider is no longer in the
                // list, its preset becomes available again the next time this runs.
                ButtonSetupCampaignM.Text = "Setup";
                ButtonSetupCampaignM.Enabled = true;
            }

            if (_providers.Any(x => x.ProviderName == "Hubspot"))
            {
                ButtonSetupHubspot.Text = "Provider Exists";
                ButtonSetupHubspot.Enabled = false;
            }
            else
            {
                ButtonSetupHubspot.Text = "Setup";
                ButtonSetupHubspot.Enabled = true;
            }

            if (_providers.Any(x => x.ProviderName == "Concur"))
            {
                ButtonSetupConcur.Text = "Provider Exists";
                ButtonSetupConcur.Enabled = false;
            }
            else
            {
                ButtonSetupConcur.Text = "Setup";
                ButtonSetupConcur.Enabled = true;
            }

            if (_providers.Any(x => x.ProviderName == "Zendesk"))
            {
                ButtonSetupZendesk.Text = "Provider Exists";
                ButtonSetupZendesk.Enabled = false;
            }
            else
            {
                ButtonSetupZendesk.Text = "Setup";
                ButtonSetupZendesk.Enabled = true;
            }

            // Only these five names are tested. Providers built by the Bill.com, Mailchimp and
            // EventBrite routines in this form have no button state here.
            if (_providers.Any(x => x.ProviderName == "Timely"))
            {
                ButtonSetupTimely.Text = "Provider Exists";
                ButtonSetupTimely.Enabled = false;
            }
            else
            {
                ButtonSetupTimely.Text = "Setup";
                ButtonSetupTimely.Enabled = true;
            }
        }

        /// <summary>
        /// Configures the Bill.com preset. It sets two parameters, marks the Customer return type's
        /// response fields, binds the Read Customer method and saves.
        /// </summary>
        private void CreateBillDotComSetup()
        {
            // All configuration below is applied to this provider object, and this method calls
            // Save only once, at the end.
            var provider = GetProvider("Bill.com");

            var groupList = provider.GetGroupByName("Lists");
            var groupEntry = provider.GetGroupByName("Entries");

            // The two parameters get the same arguments except the third flag, which is true for
            // devKey and false for Id. The last argument repeats each parameter's name.
            var parameter01 = provider.GetParameterByName("devKey");
            parameter01.UpdateParameter(false, "", true, false, "devKey");
            var parameter02 = provider.GetParameterByName("Id");
            parameter02.UpdateParameter(false, "", false, false, "Id");

            // Returns
            _returnType = provider.GetReturnTypeByName("Customer");
            _returnType.UpdateReturnType(ReturnFormat.json);

            // Top-level fields are fetched by name alone and marked with UpdateField(true).
            // response_data is marked the same way and is given no grouping, unlike the list
            // containers in the other presets.
            _returnType.GetFieldByName("response_status").UpdateField(true);
            _returnType.GetFieldByName("response_message").UpdateField(true);
            _returnType.GetFieldByName("response_data").UpdateField(true);

            // response_data is kept in _returnField1 because its FieldNo scopes every lookup
            // below. GetFieldByNameByParent finds a field by both its name and its parent's
            // number, so "id" here means the id inside response_data.
            _returnField1 = _returnType.GetFieldByName("response_data");
            _returnType.GetFieldByNameByParent("entity", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("isActive", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("createdTime", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("updatedTime", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("parentCustomerId", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("companyName", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("contactFirstName", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("contactLastName", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("accNumber", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddress1", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddress2", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddress3", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddress4", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddressCity", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddressState", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddressCountry", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("billAddressZip", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddress1", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddress2", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddress3", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddress4", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddressCity", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddressState", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddressCountry", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shipAddressZip", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("email", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("phone", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("altPhone", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("fax", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("description", _returnField1.FieldNo).UpdateField(true);

            // Method
            _method = provider.GetMethodByName("Read Customer");
            // Arguments in order are an empty string, the request content type, the URL, the
            // return type, the HTTP verb, two flags, the accepted media types and another empty
            // string. The return type is looked up by name rather than taken from _returnType.
            _method.UpdateMethod(string.Empty, "application/json", "https://api/v2/Crud/Read/Customer.json"
                , provider.GetReturnTypeByName("Customer"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , string.Empty);
            // GetParameter attaches the Id parameter configured above to this method.
            // SetGroupAssociation then files the method under the Lists group.
            _method.GetParameter(provider.GetParameterByName("Id"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            // One Save covers the parameter, return type and method changes made above.
            provider.Save();
        }

        /// <summary>
        /// Configures the Mailchimp preset. It sets an error definition, an apikey parameter and
        /// two list return types, Campaigns and Lists, each with a nested object. It then binds one
        /// GET method to each return type and saves.
        /// </summary>
        private void CreateMailChimpSeutp()
        {
            var provider = GetProvider("Mailchimp");

            var groupList = provider.GetGroupByName("Lists");
            var groupCreate = provider.GetGroupByName("Create");
            var groupUpdate = provider.GetGroupByName("Update");
            var groupDelete = provider.GetGroupByName("Delete");

            // The definition text "Rest action failed : {0}" is a composite-format string with one
            // placeholder.
            _definition = provider.GetDefinitionByName("Entity Entry Definition");
            _definition.UpdateDefinition("Rest action failed : {0}");
            // Existing items are cleared before the new ones are added, so the definition ends up
            // with exactly the fourteen entries below.
            _definition.ClearRestDefinitionItems();
            // Several items share one status code: four use 400 BadRequest, two use Unauthorized
            // and three use Forbidden. The argument before last is the longer message, and the
            // last is the short label that tells entries with the same code apart.
            _definition.SetRestDefinitionItem(true, HttpStatusCode.BadRequest, false
                , "Your request could not be processed.", "Bad Request");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.BadRequest, false
                , "The action requested was not valid for this resource.", "Invalid Action");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.BadRequest, false
                , "The resource submitted could not be validated. ", "Invalid Resource");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.BadRequest, false
                , "We encountered an unspecified JSON parsing error.", "JSON Parse Error");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Unauthorized, false
                , "Your API key may be invalid, or you've attempted to access the wrong datacenter.", "API Key Invalid");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Unauthorized, false
                , "Your request did not include an API key.", "API Key Missing");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Forbidden, false
                , "This account has been disabled.", "User Disabled");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Forbidden, false
                , "You are not permitted to access this resource.", "Forbidden");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Forbidden, false
                , "The API key provided is linked to a different datacenter.", "Wrong Datacenter");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.NotFound, false
                , "The requested resource could not be found.", "Resource Not Found");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.MethodNotAllowed, false
                , "The requested method and resource are not compatible. ", "Method Not Allowed");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.RequestUriTooLong, false
                , "The sub-resource requested is nested too deeply.", "Resource Nesting Too Deep");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.InternalServerError, false
                , "An unexpected internal error has occurred. ", "InternalServerError");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.ServiceUnavailable, false
                , "This method has been disabled. ", "Compliance Related");

            // The default value is placeholder text. The parameter name "apikey" matches the
            // {apikey} token in both method URLs below.
            var parameter01 = provider.GetParameterByName("apikey");
            parameter01.UpdateParameter(false, "YOUR_MAILCHIMP_API_KEY", false, false, "apikey");

            // Returns
            _returnType = provider.GetReturnTypeByName("Campaigns");
            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnType.GetFieldByName("total").UpdateField(true);

            // data is set up as a list grouping with UpdateField(false, List) rather than marked
            // as a plain field. Its children below are the per-item fields of each campaign.
            _returnField1 = _returnType.GetFieldByName("data");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("web_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("list_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("folder_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("template_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("content_type", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("content_edited_by", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("title", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("type", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("create_time", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("send_time", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("content_updated_time", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("status", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("from_name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("from_email", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("subject", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("to_name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("archive_url", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("archive_url_long", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("auto_fb_post", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("auto_footer", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("timewarp", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("timewarp_schedule", _returnField1.FieldNo).UpdateField(true);

            // _returnField2 now holds the tracking object inside data, so the following lookups
            // are scoped two levels deep, under data.tracking.
            _returnField2 = _returnType.GetFieldByNameByParent("tracking", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("html_clicks", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("text_clicks", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("opens", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("parent_id", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("is_child", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("tests_sent", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("tests_remain", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("segment_text", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("segment_opts", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("saved_segment", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("comments_total", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("comments_unread", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("summary", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("social_card", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("errors", _returnField2.FieldNo).UpdateField(true);

            // Reassigning _returnType switches every following field lookup to the Lists return
            // type. From here on, the Campaigns fields are reached only by looking them up by name
            // again.
            _returnType = provider.GetReturnTypeByName("Lists");
            _returnType.UpdateReturnType(ReturnFormat.json);
            _returnType.GetFieldByName("total").UpdateField(true);

            // _returnField1 is reassigned to the Lists return type's own data container, so it no
            // longer refers to the Campaigns container.
            _returnField1 = _returnType.GetFieldByName("data");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("web_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("date_created", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("email_type_option", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("use_awesomebar", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("default_from_name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("default_from_email", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("default_subject", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("default_language", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("list_rating", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("subscribe_url_short", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("subscribe_url_long", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("beamer_address", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("visibility", _returnField1.FieldNo).UpdateField(true);

            // stats sits inside each list item, so its counters are looked up by the stats FieldNo
            // rather than the data FieldNo.
            _returnField2 = _returnType.GetFieldByNameByParent("stats", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("member_count", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("unsubscribe_count", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("cleaned_count", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("member_count_since_send", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("unsubscribe_count_since_send", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("cleaned_count_since_send", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("campaign_count", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("grouping_count", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("group_count", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("merge_var_count", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("avg_sub_rate", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("avg_unsub_rate", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("target_sub_rate", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("open_rate", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("click_rate", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("date_last_campaign", _returnField2.FieldNo).UpdateField(true);

            // modules is looked up under _returnField1 again, which places it back at the data
            // item level beside stats, not inside it.
            _returnType.GetFieldByNameByParent("modules", _returnField1.FieldNo).UpdateField(true);

            // Method
            _method = provider.GetMethodByName("Get Campaigns");
            // Campaigns is fetched by name here because _returnType points at Lists, the last
            // return type configured above. Passing _returnType would bind this method to the
            // wrong shape.
            _method.UpdateMethod(string.Empty, "application/json", "https://us11.api.mailchimp.com/2.0/campaigns/list.json?apikey={apikey}"
                , provider.GetReturnTypeByName("Campaigns"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , string.Empty);
            // Attaching the apikey parameter links it to the method whose URL carries the matching
            // {apikey} token.
            _method.GetParameter(provider.GetParameterByName("apikey"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            // Reassigning _method moves on to the second method. It is configured the same way,
            // with the Lists return type.
            _method = provider.GetMethodByName("Get Lists");
            _method.UpdateMethod(string.Empty, "application/json", "https://us11.api.mailchimp.com/2.0/lists/list.json?apikey={apikey}"
                , provider.GetReturnTypeByName("Lists"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , string.Empty);
            _method.GetParameter(provider.GetParameterByName("apikey"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            // Save runs once, after both return types and both methods are set.
            provider.Save();
        }

        /// <summary>
        /// Configures the EventBrite preset. It sets a token parameter, an error definition and
        /// four list return types, Events, Categories, Formats and Timezones, then binds one GET
        /// method to each and saves.
        /// </summary>
        private void CreateEventbrite()
        {
            var provider = GetProvider("EventBrite");

            var groupList = provider.GetGroupByName("Lists");
            var groupCreate = provider.GetGroupByName("Create");
            var groupUpdate = provider.GetGroupByName("Update");
            var groupDelete = provider.GetGroupByName("Delete");

            // The token parameter carries placeholder text as its default. Its name matches the
            // {token} token used in all four method URLs.
            var parameter01 = provider.GetParameterByName("token");
            parameter01.UpdateParameter(false, "YOUR_EVENTBRITE_TOKEN", false, false, "token");

            _definition = provider.GetDefinitionByName("Entity Entry Definition");
            _definition.UpdateDefinition("Rest action failed : {0}");
            // Clearing first leaves exactly the five items below. These include two NotFound
            // entries and two Unauthorized entries, and the Unauthorized messages carry their own
            // {0} slot.
            _definition.ClearRestDefinitionItems();
            _definition.SetRestDefinitionItem(true, HttpStatusCode.NotFound, false
                , "Your request could not be processed.", "The URL you gave is not valid");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.BadRequest, false
                , "Your request could not be processed.", "You cannot both specify a venue and set online event");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.NotFound, false
                , "The requested resource could not be found.", "Not found");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Unauthorized, false
                , "Could not access specified record: {0}", "Your authentication is incorrect.");
            _definition.SetRestDefinitionItem(true, HttpStatusCode.Unauthorized, false
                , "Could not access specified record: {0}", "Your Authentication header is malformed");

            // Returns
            _returnType = provider.GetReturnTypeByName("Events");
            _returnType.UpdateReturnType(ReturnFormat.json);
            // events is the list container, and each child lookup below is scoped to a single
            // event item through its FieldNo.
            _returnField1 = _returnType.GetFieldByName("events");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);

            // name and description are both objects holding text and html. The same field names
            // resolve separately because each lookup uses its parent's FieldNo, so "text" under
            // name is a different field from "text" under description.
            _returnField2 = _returnType.GetFieldByNameByParent("name", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("text", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("html", _returnField2.FieldNo).UpdateField(true);

            _returnField2 = _returnType.GetFieldByNameByParent("description", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("text", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("html", _returnField2.FieldNo).UpdateField(true);

            // After the two nested objects, lookups go back to _returnField1, so id and url are
            // fields of the event itself.
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("url", _returnField1.FieldNo).UpdateField(true);

            // start and end reuse _returnField2 in turn. Each timezone, local and utc lookup is
            // tied to whichever of the two was fetched just before it, so the order of these lines
            // matters.
            _returnField2 = _returnType.GetFieldByNameByParent("start", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("timezone", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("local", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("utc", _returnField2.FieldNo).UpdateField(true);

            _returnField2 = _returnType.GetFieldByNameByParent("end", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("timezone", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("local", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("utc", _returnField2.FieldNo).UpdateField(true);

            _returnType.GetFieldByNameByParent("created", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("changed", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("capacity", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("status", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("currency", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("listed", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("shareable", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("online_event", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("tx_time_limit", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("hide_start_date", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("logo_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("organizer_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("venue_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("category_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("subcategory_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("format_id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("resource_uri", _returnField1.FieldNo).UpdateField(true);

            // logo is a nested object, while logo_id above is a plain field on the event. The id
            // and url here belong to the logo, not to the event.
            _returnField2 = _returnType.GetFieldByNameByParent("logo", _returnField1.FieldNo);
            _returnType.GetFieldByNameByParent("id", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("url", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("aspect_ratio", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("edge_color", _returnField2.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("edge_color_set", _returnField2.FieldNo).UpdateField(true);

            // Categories, Formats and Timezones share one shape: a single top-level list container
            // whose children are all plain fields.
            _returnType = provider.GetReturnTypeByName("Categories");
            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnField1 = _returnType.GetFieldByName("categories");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("resource_uri", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name_localized", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("short_name_localized", _returnField1.FieldNo).UpdateField(true);

            _returnType = provider.GetReturnTypeByName("Formats");
            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnField1 = _returnType.GetFieldByName("formats");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("resource_uri", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("id", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("name_localized", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("short_name", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("short_name_localized", _returnField1.FieldNo).UpdateField(true);

            // Timezones is the last return type configured, so _returnType points at it when the
            // method section starts.
            _returnType = provider.GetReturnTypeByName("Timezones");
            _returnType.UpdateReturnType(ReturnFormat.json);

            _returnField1 = _returnType.GetFieldByName("timezones");
            _returnField1.UpdateField(false, RestReturnTypeGrouping.List);
            _returnType.GetFieldByNameByParent("timezone", _returnField1.FieldNo).UpdateField(true);
            _returnType.GetFieldByNameByParent("label", _returnField1.FieldNo).UpdateField(true);

            // Method
            _method = provider.GetMethodByName("Get Events");
            // All four methods send GET with the same accepted media types. Each takes its return
            // type by name, because _returnType only points at Timezones by now.
            _method.UpdateMethod(string.Empty, "application/json", "https://www.eventbriteapi.com/v3/events/?token={token}"
                , provider.GetReturnTypeByName("Events"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , string.Empty);
            // Every method attaches the same token parameter, matching the {token} token in its
            // URL.
            _method.GetParameter(provider.GetParameterByName("token"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            _method = provider.GetMethodByName("Get Categories");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.eventbriteapi.com/v3/categories/?token={token}"
                , provider.GetReturnTypeByName("Categories"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , string.Empty);
            _method.GetParameter(provider.GetParameterByName("token"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            _method = provider.GetMethodByName("Get Formats");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.eventbriteapi.com/v3/formats/?token={token}"
                , provider.GetReturnTypeByName("Formats"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , string.Empty);
            _method.GetParameter(provider.GetParameterByName("token"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            _method = provider.GetMethodByName("Get Timezones");
            _method.UpdateMethod(string.Empty, "application/json", "https://www.eventbriteapi.com/v3/system/timezones/?token={token}"
                , provider.GetReturnTypeByName("Timezones"), "GET", true, false, "application/json, application/xml, text/json, text/x-json, text/javascript, text/xml"
                , string.Empty);
            _method.GetParameter(provider.GetParameterByName("token"));
            _method.SetGroupAssociation(provider.GetGroupByName("Lists"));

            // Save runs once, after all four return types and all four methods are set.
            provider.Save();
        }
    }
}
